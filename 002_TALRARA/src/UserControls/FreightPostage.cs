#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace TALRARA.UserControls
{
    internal partial class FreightPostage : UserControl
    {
        private readonly List<string> _Codes = new List<string>();

        internal event Action ReasonChanged;

        internal FreightPostage()
        {
            InitializeComponent();
        }

        internal bool Required { get; set; }

        internal void Clear()
        {
            _Codes.Clear();
            cmbReason.Items.Clear();
        }

        internal void AddReason(string code, string description)
        {
            _Codes.Add(code);
            cmbReason.Items.Add(description);
        }

        // The code of the chosen reason; empty when none is chosen.
        internal string GetReason()
        {
            return cmbReason.SelectedIndex == -1 ? string.Empty : _Codes[cmbReason.SelectedIndex];
        }

        internal void SetReason(string code)
        {
            cmbReason.SelectedIndex = _Codes.IndexOf(code.Trim());
        }

        private void CmbReasonSelectedIndexChanged(object sender, EventArgs e)
        {
            if (ReasonChanged != null)
            {
                ReasonChanged();
            }
        }
    }
}

/*
 * A labelled text box for additional info that gives its text trimmed and raises InfoTextChanged,
 * with no arguments, on each text change.
 */
#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace TALRARA.UserControls
{
    internal partial class AddInfo : UserControl
    {
        internal event Action InfoTextChanged;

        internal AddInfo()
        {
            InitializeComponent();
        }

        internal bool Required { get; set; }

        internal string Get_AdditionalInfo()
        {
            return txtInfo.Text.Trim();
        }

        internal void Set_AddInfo(string value)
        {
            txtInfo.Text = value;
        }

        private void TxtInfoTextChanged(object sender, EventArgs e)
        {
            // With no subscriber the event is null, so this check keeps the raise from throwing.
            if (InfoTextChanged != null)
            {
                InfoTextChanged();
            }
        }
    }
}

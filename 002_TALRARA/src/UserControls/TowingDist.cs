/*
 * A labelled text box for the towing distance that gives its text trimmed and raises
 * DistanceTextChanged on each text change.
 */
#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace TALRARA.UserControls
{
    internal partial class TowingDist : UserControl
    {
        internal event Action DistanceTextChanged;

        internal TowingDist()
        {
            InitializeComponent();
        }

        internal bool Required { get; set; }

        internal string Get_Distance()
        {
            // The distance stays text, so no unit or number check is made here.
            return txtDistance.Text.Trim();
        }

        internal void Set_Distance(string value)
        {
            txtDistance.Text = value;
        }

        private void TxtDistanceTextChanged(object sender, EventArgs e)
        {
            if (DistanceTextChanged != null)
            {
                DistanceTextChanged();
            }
        }
    }
}

/*
 * A labelled text box for the rental days that gives its text trimmed and raises DaysTextChanged
 * on each text change.
 */
#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace TALRARA.UserControls
{
    internal partial class RentalDays : UserControl
    {
        internal event Action DaysTextChanged;

        internal RentalDays()
        {
            InitializeComponent();
        }

        internal bool Required { get; set; }

        internal string Get_Days()
        {
            // The days stay text and are not checked to be a number, so "abc" comes back as it is.
            return txtDays.Text.Trim();
        }

        internal void Set_Days(string value)
        {
            txtDays.Text = value;
        }

        private void TxtDaysTextChanged(object sender, EventArgs e)
        {
            if (DaysTextChanged != null)
            {
                DaysTextChanged();
            }
        }
    }
}

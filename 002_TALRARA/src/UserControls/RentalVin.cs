/*
 * A labelled text box for the rental VIN that gives its text trimmed and raises VinTextChanged on
 * each text change.
 */
#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace TALRARA.UserControls
{
    internal partial class RentalVin : UserControl
    {
        internal event Action VinTextChanged;

        internal RentalVin()
        {
            InitializeComponent();
        }

        internal bool Required { get; set; }

        internal string Get_Vin()
        {
            // The VIN is trimmed but not checked for length or characters.
            return txtVin.Text.Trim();
        }

        internal void Set_Vin(string value)
        {
            txtVin.Text = value;
        }

        private void TxtVinTextChanged(object sender, EventArgs e)
        {
            if (VinTextChanged != null)
            {
                VinTextChanged();
            }
        }
    }
}

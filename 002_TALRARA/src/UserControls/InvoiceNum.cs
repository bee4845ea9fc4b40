/*
 * A labelled text box for the invoice number that gives its text trimmed and raises
 * InvoiceTextChanged on each text change.
 */
#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace TALRARA.UserControls
{
    internal partial class InvoiceNum : UserControl
    {
        internal event Action InvoiceTextChanged;

        internal InvoiceNum()
        {
            InitializeComponent();
        }

        internal bool Required { get; set; }

        internal string Get_InvoiceNumber()
        {
            // Trimmed on read but not on write, so after Set_InvoiceNumber(" 12 ") this gives "12"
            // while the box still shows the spaces.
            return txtInvoice.Text.Trim();
        }

        internal void Set_InvoiceNumber(string value)
        {
            txtInvoice.Text = value;
        }

        private void TxtInvoiceTextChanged(object sender, EventArgs e)
        {
            if (InvoiceTextChanged != null)
            {
                InvoiceTextChanged();
            }
        }
    }
}

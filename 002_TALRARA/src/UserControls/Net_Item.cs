/*
 * A labelled amount box whose caption can be changed at run time; it gives its text as a decimal
 * and raises NetItemTextChanged on each text change.
 */
#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace TALRARA.UserControls
{
    internal partial class Net_Item : UserControl
    {
        internal event Action NetItemTextChanged;

        internal Net_Item()
        {
            InitializeComponent();
        }

        // An amount that does not parse counts as 0.
        internal decimal Get_NetItemAmt()
        {
            decimal amount;
            // Parsing follows the current culture, so under en-US "1,234.50" gives 1234.50, while
            // "$5" fails and gives 0. An empty box also gives 0.
            decimal.TryParse(txtAmount.Text, out amount);
            return amount;
        }

        internal void Set_NetItemAmt(string value)
        {
            txtAmount.Text = value;
        }

        internal void Set_Label_Value(string value)
        {
            // The colon is added here, so Set_Label_Value("Parts") shows "Parts:".
            lblNetItem.Text = value + ":";
        }

        private void TxtAmountTextChanged(object sender, EventArgs e)
        {
            if (NetItemTextChanged != null)
            {
                NetItemTextChanged();
            }
        }
    }
}

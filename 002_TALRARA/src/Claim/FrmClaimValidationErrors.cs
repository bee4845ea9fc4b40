#region Using Directives

using System.Windows.Forms;

using TALRARA.DMS;

#endregion

namespace TALRARA.Claim
{
    // Lists what the repair order's validation found: OK saves anyway, Cancel goes back to the
    // repair order.
    partial class FrmClaimValidationErrors : Form
    {
        #region Constructors

        internal FrmClaimValidationErrors()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        internal RepairOrderData RODATA
        {
            set { lstErrors.Items.AddRange(value.VALIDATIONERRORS); }
        }

        #endregion
    }
}

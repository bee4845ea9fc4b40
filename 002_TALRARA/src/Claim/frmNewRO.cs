#region Using Directives

using System.Windows.Forms;

#endregion

namespace TALRARA.Claim
{
    // Asks whether a job card found in the DMS but not yet here is to be keyed by hand: OK
    // creates it, Cancel clears the screen.
    partial class frmNewRO : Form
    {
        #region Constructors

        internal frmNewRO()
        {
            InitializeComponent();
        }

        #endregion
    }
}

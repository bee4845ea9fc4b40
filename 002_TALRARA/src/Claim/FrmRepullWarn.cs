#region Using Directives

using System.Windows.Forms;

#endregion

namespace TALRARA.Claim
{
    // Warns that a re-pull replaces the repair order with the DMS's copy: OK re-pulls.
    partial class FrmRepullWarn : Form
    {
        #region Constructors

        internal FrmRepullWarn()
        {
            InitializeComponent();
        }

        #endregion
    }
}

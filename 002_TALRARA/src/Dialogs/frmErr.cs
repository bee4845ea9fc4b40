/*
 * Declares a window form that does nothing beyond running InitializeComponent when it is
 * constructed.
 */
#region Using Directives

using System.Windows.Forms;

#endregion

namespace TALRARA
{
    partial class frmErr : Form
    {
        #region Constructors

        internal frmErr()
        {
            InitializeComponent();
        }

        #endregion
    }
}

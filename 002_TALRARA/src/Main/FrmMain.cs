#region Using Directives

using System;
using System.Windows.Forms;

using TALRARA.Common;

#endregion

namespace GWM.Main
{
    /// <summary>
    /// The main window: one menu item per job that has no other start.
    /// </summary>
    partial class FrmMain : Form
    {
        #region Constructors

        internal FrmMain()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void FrmMainLoad(object sender, EventArgs e)
        {
            FormManager.CenterForm(this);
        }

        private void MnuExitClick(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}

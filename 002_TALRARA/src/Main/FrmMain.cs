#region Using Directives

using System;
using System.Windows.Forms;

using TALRARA.Common;
using TALRARA.Setup;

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

        private void MnuDealerSetupClick(object sender, EventArgs e)
        {
            using (FrmDealerInfo dealerInfo = new FrmDealerInfo())
                dealerInfo.ShowDialog(this);
        }

        private void MnuSystemSettingsClick(object sender, EventArgs e)
        {
            using (FrmSysSet sysSet = new FrmSysSet())
                sysSet.ShowDialog(this);
        }

        #endregion
    }
}

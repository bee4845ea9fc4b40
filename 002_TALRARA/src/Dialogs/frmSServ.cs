/*
 * Asks for a SQL Server name. OK stores the trimmed text in GWMConfigManager.Settings.ServerName,
 * and the button's OK result then closes the dialog.
 */
#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace TALRARA
{
    partial class frmSServ : Form
    {
        #region Constructors

        internal frmSServ()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void BtnOkClick(object sender, EventArgs e)
        {
            GWMConfigManager.Settings.ServerName = txtServer.Text.Trim();
        }

        #endregion
    }
}

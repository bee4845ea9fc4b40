#region Using Directives

using System;
using System.Windows.Forms;

using TALRARA.Common;

#endregion

namespace TALRARA.PreAuth.Request
{
    /// <summary>
    /// Asks for the OEM user name and password a request is submitted with; Cancel leaves them
    /// empty, so nothing is sent.
    /// </summary>
    partial class frmSubmit : Form
    {
        #region Constructors

        internal frmSubmit()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void FrmSubmitLoad(object sender, EventArgs e)
        {
            CacheManager.Username = string.Empty;
            CacheManager.Password = string.Empty;
        }

        private void TxtCredentialsTextChanged(object sender, EventArgs e)
        {
            btnSubmit.Enabled = txtUserName.Text != string.Empty && txtPassword.Text != string.Empty;
        }

        private void BtnSubmitClick(object sender, EventArgs e)
        {
            CacheManager.Username = txtUserName.Text;
            CacheManager.Password = txtPassword.Text;
        }

        #endregion
    }
}

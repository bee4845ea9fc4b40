/*
 * A password prompt for one section. OK checks the typed text against the section held in
 * PasswordType and closes with Yes or No, while Cancel closes with Cancel.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using TALRARA.Common;

#endregion

namespace TALRARA
{
    partial class frmPass : Form
    {
        #region Constructors

        internal frmPass()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The section whose password is asked for.
        /// </summary>
        internal CacheManager.PasswordType PasswordType { get; set; }

        #endregion

        #region Events

        private void BtnOkClick(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal dialog. PasswordType should be set before OK is
            // pressed, or the enum's default value is checked.
            DialogResult = modComm.CheckPassword(txtPassword.Text, PasswordType) ? DialogResult.Yes : DialogResult.No;
        }

        #endregion
    }
}

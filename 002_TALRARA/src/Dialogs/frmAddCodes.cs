/*
 * Lists the cached authorization codes, with the code type in the title, and on OK stores the
 * chosen code in CacheManager for the caller.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using TALRARA.Common;

#endregion

namespace TALRARA
{
    partial class frmAddCodes : Form
    {
        #region Constructors

        internal frmAddCodes()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void FrmAddCodesLoad(object sender, EventArgs e)
        {
            Text = CacheManager.AddCodesType + " Authorization Code";
            lstCodes.DisplayMember = "AuthDescription";
            lstCodes.ValueMember = "AuthCode";
            lstCodes.DataSource = CacheManager.Authcodes;
            // Binding selects the first row, so clearing the selection means OK without a click
            // yields an empty code.
            lstCodes.SelectedIndex = -1;
        }

        // The chosen code is left for the caller; none chosen leaves it empty.
        private void BtnOkClick(object sender, EventArgs e)
        {
            CacheManager.AddCodesAuthCode = lstCodes.SelectedIndex == -1 ? string.Empty : lstCodes.SelectedValue.ToString().Trim();
        }

        #endregion
    }
}

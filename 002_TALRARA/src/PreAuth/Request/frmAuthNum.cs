#region Using Directives

using System;
using System.Windows.Forms;

using TALRARA.Common;

#endregion

namespace TALRARA.PreAuth.Request
{
    /// <summary>
    /// Shows the authorization number the OEM gave. Print or Preview prints the request; Exit
    /// clears the form without printing; closing it does neither.
    /// </summary>
    partial class frmAuthNum : Form
    {
        #region Constructors

        internal frmAuthNum()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        private static void SetChoice(bool print, bool preview, bool exit)
        {
            CacheManager.PreAuthPrint = print;
            CacheManager.PreAuthPreview = preview;
            CacheManager.PreAuthExit = exit;
        }

        #endregion

        #region Events

        private void BtnPrintClick(object sender, EventArgs e)
        {
            SetChoice(true, false, false);
        }

        private void BtnPreviewClick(object sender, EventArgs e)
        {
            SetChoice(true, true, false);
        }

        private void BtnExitClick(object sender, EventArgs e)
        {
            SetChoice(false, false, true);
        }

        #endregion
    }
}

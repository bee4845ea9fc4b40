/*
 * Shows a fixed-size message dialog whose title, text and icon (error when CacheManager.Error_Flag
 * is set, else warning) are read from CacheManager on Load, so those must be set before showing
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUATALOR
{
    public partial class FrmMess : Form
    {
        public FrmMess()
        {
            InitializeComponent();
        }

        #region Event Handlers

        private void FrmMessLoad(object sender, EventArgs e)
        {
            Text = CacheManager.Error_Title;
            lblMessage.Text = CacheManager.Error_Text;
            picIcon.Image = CacheManager.Error_Flag ? SystemIcons.Error.ToBitmap() : SystemIcons.Warning.ToBitmap();
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}

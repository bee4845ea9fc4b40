/*
 * A fixed-size message dialog whose hidden check boxes act as switches. Callers set them before
 * the form loads, and on load Img_Flag decides whether the icon shows and Warn_Flag picks the
 * warning icon over the information one.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace TALRARA
{
    partial class frmMess : Form
    {
        #region Constructors

        internal frmMess()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void FrmMessLoad(object sender, EventArgs e)
        {
            picIcon.Visible = Img_Flag.Checked;
            picIcon.Image = Warn_Flag.Checked ? SystemIcons.Warning.ToBitmap() : SystemIcons.Information.ToBitmap();
        }

        #endregion
    }
}

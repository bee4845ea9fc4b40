#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace TALRARA.Claim.Edit
{
    // Splits the DMS story of a job into its complaint, cause and correction: the selected story
    // text (all of it when nothing is selected) is appended to the box whose button is pressed.
    partial class FrmJobStorySplit : Form
    {
        #region Constructors

        internal FrmJobStorySplit()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        internal string STORY
        {
            get { return txtStory.Text; }
            set { txtStory.Text = value; }
        }

        internal string COMPLAINT
        {
            get { return txtComplaint.Text; }
        }

        internal string CAUSE
        {
            get { return txtCause.Text; }
        }

        internal string CURE
        {
            get { return txtCure.Text; }
        }

        #endregion

        #region Events

        private void BtnComplaintClick(object sender, EventArgs e)
        {
            AppendStory(txtComplaint);
        }

        private void BtnCauseClick(object sender, EventArgs e)
        {
            AppendStory(txtCause);
        }

        private void BtnCureClick(object sender, EventArgs e)
        {
            AppendStory(txtCure);
        }

        #endregion

        private void AppendStory(TextBox target)
        {
            string text = txtStory.SelectionLength > 0 ? txtStory.SelectedText : txtStory.Text;
            target.Text = (target.Text + " " + text.Trim()).Trim();
        }
    }
}

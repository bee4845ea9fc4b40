/*
 * Sends a chosen file as an attachment of a claim or pre-authorization. A ClsGAttach request is
 * written to the ProcessAttachment XML file. ClsCommunications exchanges it, with the file, for
 * the AcknowledgeAttachment file, which clsRAttach then reads. Send stays disabled until both
 * credential boxes have text.
 */
#region Using Directives

using System;
using System.IO;
using System.Windows.Forms;

using TALRARA.Common;
using TALRARA.Communications;

#endregion

namespace TALRARA.Attachment
{
    /// <summary>
    /// Sends a file to the OEM as an attachment of a claim or of a pre-repair authorization.
    /// </summary>
    partial class FrmAttach : Form
    {
        #region Constructors

        internal FrmAttach()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void FrmAttachLoad(object sender, EventArgs e)
        {
            FormManager.CenterForm(this);
        }

        private void TxtCredentialsTextChanged(object sender, EventArgs e)
        {
            // Both credential boxes share this handler, so editing either re-checks both.
            // Whitespace-only text still counts as filled.
            btnSend.Enabled = txtUserName.Text != string.Empty && txtPassword.Text != string.Empty;
        }

        private void BtnBrowseClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtFile.Text = dialog.FileName;
            }
        }

        private void BtnSendClick(object sender, EventArgs e)
        {
            ClsGAttach request = new ClsGAttach();
            request.AppArea.SenderComponentID = "Dealer Systems - Repair Order";
            request.AppArea.SenderTaskID = "ProcessAttachment";
            request.AppArea.SenderDealerNumberID = GWMConfigManager.Settings.BACCode;
            // The same number goes into both ClaimNumber and PreAuthNum, and only OperationID
            // tells which kind it is.
            request.OperationID = rdoClaim.Checked ? "Warranty Claim" : "Pre-Repair Authorization";
            request.ClaimNumber = txtNumber.Text;
            request.PreAuthNum = txtNumber.Text;
            request.AttachFilePath = txtFile.Text;
            request.AttachFileName = Path.GetFileName(txtFile.Text);
            XmlFileNames.VerifyXmlDirectory();
            CacheManager.Username = txtUserName.Text;
            CacheManager.Password = txtPassword.Text;

            clsRAttach reply = new clsRAttach();
            // The && chain stops at the first step that returns false. If no file is written,
            // nothing is sent, and if the send fails, no reply is loaded. In those cases this
            // method shows no message.
            if (request.CreateFile(XmlFileNames.ProcessAttachment)
                && ClsCommunications.Communications(XmlFileNames.ProcessAttachment, XmlFileNames.AcknowledgeAttachment, request.AttachFilePath, request.AttachFileName)
                && reply.LoadFile(XmlFileNames.AcknowledgeAttachment))
            {
                // Reports the file name and id taken from the reply, not the values entered on the
                // form.
                FormManager.ShowMessageDialog("Attachment Sent", false, false, "The OEM received " + reply.AttachFileName + " as attachment " + reply.AttachId + ".", this);
            }
        }

        #endregion
    }
}

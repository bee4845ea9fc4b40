/*
 * Requests the status of one pre-repair authorization number from the OEM and prints the reply.
 * Request builds a clsGPAStatus message, writes it to an XML file, exchanges it through
 * ClsCommunications and loads the answer into ClsRPAStatus. The button is enabled only while all
 * three fields hold text.
 */
#region Using Directives

using System;
using System.Drawing.Printing;
using System.Windows.Forms;

using TALRARA.Common;
using TALRARA.Communications;

#endregion

namespace TALRARA.PreAuth.Status
{
    /// <summary>
    /// Asks the OEM for the status of a pre-repair authorization number and prints the reply.
    /// </summary>
    partial class FrmPAStatus : Form
    {
        #region Constructors

        internal FrmPAStatus()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void FrmPAStatusLoad(object sender, EventArgs e)
        {
            FormManager.CenterForm(this);
        }

        private void TxtInputTextChanged(object sender, EventArgs e)
        {
            // Only the authorization number is trimmed, so a number made only of spaces keeps the
            // button off, while a user name or password made only of spaces does not.
            btnRequest.Enabled = txtAuthNum.Text.Trim() != string.Empty && txtUserName.Text != string.Empty && txtPassword.Text != string.Empty;
        }

        private void BtnRequestClick(object sender, EventArgs e)
        {
            clsGPAStatus request = new clsGPAStatus();
            request.AppArea.SenderComponentID = "Dealer Systems - Repair Order";
            request.AppArea.SenderTaskID = "GetPreRepairAuthorizationStatus";
            request.AppArea.SenderDealerNumberID = GWMConfigManager.Settings.BACCode;
            // Trimmed the same way as the enable check.
            request.AddRepairOrder(txtAuthNum.Text.Trim());
            XmlFileNames.VerifyXmlDirectory();
            // The credentials go into CacheManager before the exchange and stay there after it.
            CacheManager.Username = txtUserName.Text;
            CacheManager.Password = txtPassword.Text;

            ClsRPAStatus status = new ClsRPAStatus();
            // The three steps short-circuit: if writing, sending or loading fails, nothing is
            // printed and this method shows no message.
            if (request.CreateFile(XmlFileNames.ProcessPreAuthStatus)
                && ClsCommunications.Communications(XmlFileNames.ProcessPreAuthStatus, XmlFileNames.AcknowledgePreAuthStatus, "GetPreRepairAuthorizationStatus")
                && status.LoadFile(XmlFileNames.AcknowledgePreAuthStatus))
            {
                printPAStatus print = new printPAStatus();
                print.summary = status;
                PrintDocument document = print.PrintOrPreview(CacheManager.PrintPreview.Print);
                if (document == null)
                {
                    return;
                }
                document.PrintPage += new PrintPageEventHandler(print.PrtDoc_PrintPage);
                FormManager.PrintDocument(document, this);
            }
        }

        private void BtnExitClick(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}

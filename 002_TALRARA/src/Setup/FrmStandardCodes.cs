/*
 * Lets the user enter a user name and password, then fetches the standard codes when Update is
 * clicked. The click writes a GetStandardCodes request file and exchanges it through
 * ClsCommunications for a reply file. It then looks for ShowStandardCodes elements in the STAR
 * namespace; a reply with none goes to modComm.HandleBod. Each set is loaded through one shared
 * ProcessStandardCodes, and the failures are counted into one closing message.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Xml;

using TALRARA.Common;
using TALRARA.Communications;
using Veltario.TALRARA;

#endregion

namespace TALRARA.Setup
{
    /// <summary>
    /// Fetches the OEM's standard codes and loads each code set into its tables.
    /// </summary>
    partial class FrmStandardCodes : Form
    {
        #region Constructors

        internal FrmStandardCodes()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void FrmStandardCodesLoad(object sender, EventArgs e)
        {
            FormManager.CenterForm(this);
        }

        private void TxtCredentialsTextChanged(object sender, EventArgs e)
        {
            // Only the empty string disables Update, so a field of spaces still enables it.
            btnUpdate.Enabled = txtUserName.Text != string.Empty && txtPassword.Text != string.Empty;
        }

        /// <summary>
        /// The reply holds one ShowStandardCodes document per code set; ProcessCodes takes one
        /// set a call.
        /// </summary>
        private void BtnUpdateClick(object sender, EventArgs e)
        {
            clsSUpdate request = new clsSUpdate();
            request.AppArea.SenderComponentID = "Dealer Systems - Repair Order";
            request.AppArea.SenderTaskID = "GetStandardCodes";
            request.AppArea.SenderDealerNumberID = GWMConfigManager.Settings.BACCode;
            XmlFileNames.VerifyXmlDirectory();
            CacheManager.Username = txtUserName.Text;
            CacheManager.Password = txtPassword.Text;
            // Because of ||, no exchange is tried when the request file cannot be written, and
            // either failure returns without a message from this method.
            if (!request.CreateFile(XmlFileNames.GetStandardCodes)
                || !ClsCommunications.Communications(XmlFileNames.GetStandardCodes, XmlFileNames.ReceivedStandardCodes, "GetStandardCodes"))
                return;

            XmlDocument reply = new XmlDocument();
            reply.Load(XmlFileNames.ReceivedStandardCodes);
            XmlNodeList sets = reply.GetElementsByTagName("ShowStandardCodes", "http://www.starstandards.org/STAR");
            if (sets.Count == 0)
            {
                modComm.HandleBod(reply, "GetStandardCodes", true);
                return;
            }
            ProcessStandardCodes codes = new ProcessStandardCodes();
            int failed = 0;
            foreach (XmlNode node in sets)
            {
                XmlDocument setDoc = new XmlDocument();
                // The deep import makes the set the root of a new document, which is the form
                // ProcessCodes takes; the reply's own nodes stay where they are.
                setDoc.AppendChild(setDoc.ImportNode(node, true));
                if (!codes.ProcessCodes(setDoc, XmlFileNames.ReceivedStandardCodes, DateTime.Now, GWMConfigManager.ConnectionString))
                    failed++;
            }
            // With 5 sets of which 2 fail, the second argument is true and the text reads "2 of 5
            // code sets could not be loaded."
            FormManager.ShowMessageDialog("Standard Codes", failed > 0, false,
                failed == 0 ? "The standard codes were updated." : failed + " of " + sets.Count + " code sets could not be loaded.", this);
        }

        #endregion
    }
}

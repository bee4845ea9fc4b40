#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using TALRARA.Common;
using TALRARA.Communications;
using TALRARA.DMS;

#endregion

namespace TALRARA.Claim.Send
{
    /// <summary>
    /// Lists the repair orders ready to send, each ticked, and sends the ticked ones as claims.
    /// </summary>
    partial class FrmSendClaims : Form
    {
        #region Fields

        private DataTable _Rolist;

        #endregion

        #region Constructors

        internal FrmSendClaims()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        private void LoadRolist()
        {
            // The tick column is typed bool so that the grid shows it as a check box.
            _Rolist = new DataTable();
            _Rolist.Columns.Add("dosend", typeof(bool));
            using (SqlDataReader reader = MSSQLDbHelper.ExecuteReader(SqlConstants.SelectRolistReady, null))
            {
                _Rolist.Load(reader);
            }
            grdRolist.DataSource = _Rolist;
        }

        /// <summary>
        /// Writes the repair order's claim, posts it and reads the receipt. False when a step
        /// fails; the step has told the user.
        /// </summary>
        private bool SendClaim(DataRow row)
        {
            try
            {
                RepairOrderData roData = new RepairOrderData();
                roData.Load(row["ronum"].ToString(), row["roopendate"].ToString(), row["bac"].ToString());
                ClsGCla claim = new ClsGCla();
                claim.AddRepairOrder(roData);
                XmlFileNames.VerifyXmlDirectory();
                using (FileStream stream = File.Create(XmlFileNames.ProcessRepairOrder))
                {
                    claim.WriteXml(stream, "BATCH");
                }
                CacheManager.Username = txtUserName.Text;
                CacheManager.Password = txtPassword.Text;
                return ClsCommunications.Communications(XmlFileNames.ProcessRepairOrder, XmlFileNames.AcknowledgeRepairOrder, "ProcessRepairOrder")
                    && new clsClaimReceipt().LoadFile(XmlFileNames.AcknowledgeRepairOrder);
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, row["ronum"].ToString());
                return false;
            }
        }

        /// <summary>
        /// The sent jobs stay Unaccepted until the transaction summary brings their disposition.
        /// </summary>
        private static void SetSubmitted(DataRow row)
        {
            SqlParameter[] roParm = { MSSQLDbHelper.CreateSqlParameter("@RONum", SqlDbType.VarChar, 20, row["ronum"]),
                                      MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 0, row["roopendate"]),
                                      MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, row["bac"]) };
            SqlParameter[] jobParm = { roParm[0], roParm[1], roParm[2], MSSQLDbHelper.CreateSqlParameter("@OriginalStatus", SqlDbType.VarChar, 1, "R") };
            MSSQLDbHelper.ExecuteSqlUpdate("repairorderjob", new[] { MSSQLDbHelper.CreateSqlParameter("@Status", SqlDbType.VarChar, 1, "U") }, jobParm);
            MSSQLDbHelper.ExecuteSqlUpdate("repairorder", new[] { MSSQLDbHelper.CreateSqlParameter("@ClaimSubmittedDate", SqlDbType.DateTime, 0, DateTime.Now) }, roParm);
            RepairOrderData.SetRepairOrderStatus(row["ronum"].ToString());
        }

        #endregion

        #region Events

        private void FrmSendClaimsLoad(object sender, EventArgs e)
        {
            FormManager.CenterForm(this);
            LoadRolist();
        }

        private void TxtCredentialsTextChanged(object sender, EventArgs e)
        {
            btnSend.Enabled = txtUserName.Text != string.Empty && txtPassword.Text != string.Empty;
        }

        /// <summary>
        /// Sends the ticked repair orders one by one and stops at the first that fails. The sent
        /// ones are printed while their jobs are still ready, then marked submitted.
        /// </summary>
        private void BtnSendClick(object sender, EventArgs e)
        {
            DataTable sent = _Rolist.Clone();
            foreach (DataRow row in _Rolist.Rows)
            {
                if (!(bool)row["dosend"])
                    continue;
                if (!SendClaim(row))
                    break;
                sent.ImportRow(row);
            }

            if (sent.Rows.Count > 0)
            {
                PrintSubmitted print = new PrintSubmitted();
                print.Rolist = sent;
                PrintDocument document = print.PrintOrPreview(CacheManager.PrintPreview.Print);
                document.PrintPage += new PrintPageEventHandler(print.PrtDocPrintPage);
                FormManager.PrintDocument(document, this);
                foreach (DataRow row in sent.Rows)
                {
                    SetSubmitted(row);
                }
            }
            LoadRolist();
        }

        #endregion
    }
}

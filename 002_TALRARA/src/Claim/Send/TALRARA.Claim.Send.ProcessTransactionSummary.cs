/*
 * Reads XML advisory files and gathers their warranty claim dispositions into the REPAIRORDERS
 * table, one row per DocumentId and job number. ProcessPath or ProcessFile must run first: each
 * advisory sets BAC, and each disposition adds or refreshes rows, keeping the data with the later
 * ProcessDate. UpdateGwmDb then writes each row's job status and claim numbers to the
 * repairorderjob and warrantyclaim tables, and afterwards sets the status once per distinct
 * DocumentId. WriteXml can write the gathered table to a file instead of, or as well as, doing the
 * update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using System.Globalization;
using TALRARA.Common;
using TALRARA.DMS;

namespace TALRARA.Claim.Send
{
    internal class ProcessTransactionSummary
    {
        /// <summary>
        /// When true, ProcessFile deletes each file after it has been read. An exception during
        /// processing skips the delete, because the delete comes after the try/finally.
        /// </summary>
        public bool DELETEAFTER;
        /// <summary>
        /// Overwritten by each advisory and copied into the rows of that advisory's dispositions,
        /// so the rows take the BAC of the advisory they came from.
        /// </summary>
        public string BAC = "";
        /// <summary>
        /// Accumulates across every file this instance processes; rows are only added or updated,
        /// never removed.
        /// </summary>
        public DataTable REPAIRORDERS;
        /// <summary>
        /// Name only, without the directory, used in the invalid job number message and the
        /// FilePath column. It is cleared after each file.
        /// </summary>
        private string _WorkingFile = "";

        public ProcessTransactionSummary()
        {
            REPAIRORDERS = CreateDT();
        }

        ~ProcessTransactionSummary()
        {
            REPAIRORDERS.Dispose();
        }

        public void ProcessPath(string path)
        {
            // Only .xml files directly in the folder are read; subfolders are not searched.
            foreach (var fileName in Directory.GetFiles(path, "*.xml"))
            {
                ProcessFile(fileName);
            }
        }

        public void ProcessFile(string fileName)
        {
            var doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            doc.XmlResolver = null;
            doc.Load(fileName);

            _WorkingFile = Path.GetFileName(fileName);

            try
            {
                var nsManager = new XmlNamespaceManager(doc.NameTable);
                nsManager.AddNamespace("s", @"http://www.starstandards.org/STAR");
                nsManager.AddNamespace("gwm", @"http://www.gm.com/2006/GWM");

                XmlNodeList nodes = doc.SelectNodes(
                    "//s:ShowServiceProcessingAdvisory/s:DataArea/s:ServiceProcessingAdvisory", nsManager);

                if (nodes != null)
                {
                    // A file with no advisories returns here, after the finally block runs, so it
                    // is not deleted even when DELETEAFTER is set.
                    if (nodes.Count == 0) return;

                    //
                    // One BAC per file
                    //
                    foreach (XmlNode node in nodes)
                    {
                        ProcessAdvisory(node, nsManager);
                    }
                }
            }
            finally
            {
                _WorkingFile = "";
            }

            if (DELETEAFTER)
            {
                File.Delete(fileName);
            }
        }

        public void ProcessAdvisory(XmlNode value, XmlNamespaceManager xmlNSM)
        {
            if (String.Compare(value.LocalName, "ServiceProcessingAdvisory", StringComparison.OrdinalIgnoreCase) != 0)
                throw new Exception("Invalid element name. Expecting 'ServiceProcessingAdvisory'");

            // A missing SecondaryDealerNumber yields an empty BAC rather than an error.
            BAC = GetNodeValue(value.SelectSingleNode("s:Header/s:SecondaryDealerNumber", xmlNSM));

            XmlNodeList nList = value.SelectNodes("s:Header/s:Disposition", xmlNSM);
            if (nList == null) return;
            if (nList.Count == 0) return;

            foreach (XmlNode node in nList)
            {
                ProcessDisposition(node, xmlNSM);
            }
        }

        public void ProcessDisposition(XmlNode value, XmlNamespaceManager xmlNSM)
        {
            if (String.Compare(value.LocalName, "Disposition", StringComparison.OrdinalIgnoreCase) != 0)
                throw new Exception("Invalid element name. Expecting 'Disposition'");

            // These three values are shared by every warranty claim under this disposition.
            String processDate = GetNodeValue(value.SelectSingleNode("s:ProcessDate", xmlNSM));
            String documentId = GetNodeValue(value.SelectSingleNode("s:RepairOrder/s:DocumentId", xmlNSM));
            String vin = GetNodeValue(value.SelectSingleNode("s:RepairOrder/s:VIN", xmlNSM));

            short jobNumber;
            DataRow dr;

            XmlNode node;
            // Populate the repairorders list
            foreach (XmlNode job in value.SelectNodes("s:RepairOrder/s:WarrantyClaim", xmlNSM))
            {
                node = job.SelectSingleNode("s:Job/s:JobNumber", xmlNSM);
                String jobNum = GetNodeValue(node);

                String claimType = GetNodeValue(job.SelectSingleNode("s:ClaimType", xmlNSM));
                String claimSource = GetNodeValue(job.SelectSingleNode("gwm:ClaimSourceCode", xmlNSM));
                String oemclaimNum = GetNodeValue(job.SelectSingleNode("s:OEMClaimNumber", xmlNSM));
                String oemclaimVersionNum = GetNodeValue(job.SelectSingleNode("gwm:OEMClaimVersionNumber", xmlNSM));
                String toBePaidAmount = GetNodeValue(job.SelectSingleNode("s:ToBePaidAmount", xmlNSM));
                String DispositionStatus = GetNodeValue(job.SelectSingleNode("s:Job/s:DispositionReason/s:DispositionStatus", xmlNSM));
                String DispositionReasonDesc = "";

                //
                // only 1 DispositionReason for reject disposition status.
                // multiple DispositionReasonCodeDesc for accepted and amended.
                //
                foreach (XmlNode reasonNode in job.SelectNodes("s:Job/s:DispositionReason/s:DispositionReasonCodeDesc", xmlNSM))
                {
                    // Reasons are joined with a pipe, so two reasons "A" and "B" become "A|B".
                    if (DispositionReasonDesc.Length > 0) DispositionReasonDesc += @"|";
                    DispositionReasonDesc += GetNodeValue(reasonNode);
                }
                //
                jobNumber = 0;
                // A missing, non-numeric or out-of-range job number, such as 40000, aborts the
                // whole file with an exception naming it.
                if (!Int16.TryParse(jobNum, out jobNumber))
                {
                    throw new Exception("Invalid job number in '" + _WorkingFile + "'.");
                }

                bool newRow = true;
                // The lookup uses the table's composite key. When a document and job repeat,
                // within one file or across files, the existing row is reused.
                dr = REPAIRORDERS.Rows.Find(new object[]{documentId, jobNumber});

                if (dr == null)
                {
                    dr = REPAIRORDERS.NewRow();

                    dr["DocumentId"] = documentId;
                    dr["JobNumber"] = jobNum;

                    REPAIRORDERS.Rows.Add(dr);
                }
                else
                {
                    DateTime oldDate = (DateTime)dr["ProcessDate"];
                    DateTime transDate = Convert.ToDateTime(processDate);

                    // Rows with an older ProcessDate are kept untouched. An equal or later date
                    // overwrites them, so the last file read wins a tie.
                    if (transDate < oldDate)
                    {
                        // don't overwrite newer information
                        newRow = false;
                    }
                }

                // New rows always take this branch, which is what gives them their ProcessDate.
                if (newRow)
                {
                    dr["BAC"] = BAC;
                    dr["ProcessDate"] = processDate;
                    dr["vin"] = vin;
                    dr["ClaimType"] = claimType;
                    dr["ClaimSource"] = claimSource;
                    dr["OEMClaimNumber"] = oemclaimNum;
                    dr["OEMClaimVersionNumber"] = oemclaimVersionNum;
                    dr["ToBePaidAmount"] = toBePaidAmount;
                    dr["DispositionStatus"] = DispositionStatus;
                    dr["DispositionReasonDesc"] = DispositionReasonDesc;
                    dr["FilePath"] = _WorkingFile;
                }
            }
        }

        public void UpdateGwmDb()
        {
            //
            // Update The Repair Order Jobs.
            //
            foreach (DataRow dr in REPAIRORDERS.Rows)
            {
                UpdateGwmDbJob(dr);
            }

            //
            // Update Repair Order Status accordingly.
            //
            UpdateRepairOrderStatus();
        }

        private void UpdateRepairOrderStatus()
        {
            var rdv = REPAIRORDERS.DefaultView;
            // Distinct DocumentIds, so an order with several jobs has its status set only once.
            var dt = rdv.ToTable(true, "documentid");

            foreach (DataRow dr in dt.Rows)
            {
                RepairOrderData.SetRepairOrderStatus(dr["documentid"].ToString());
            }
        }

        private void UpdateGwmDbJob(DataRow drTran)
        {
            String ronum = drTran["documentid"].ToString();
            // The cast relies on JobNumber being an int column, as CreateDT defines it.
            var jobnum = (int)drTran["JobNumber"];

            // The disposition text is mapped to a job status code through CacheManager, and the
            // code is sent as a one-character value.
            String status = CacheManager.GetJobStatusCodeByDispositionStatus(drTran["DispositionStatus"].ToString());
            String claimnum = drTran["OEMClaimNumber"].ToString();
            String claimVerNum = drTran["OEMClaimVersionNumber"].ToString();

            UpdateGwmRepairOrderJob(ronum, jobnum, status);
            UpdateGwmWarrantyClaim(ronum, jobnum, claimnum, claimVerNum);
        }

        private void UpdateGwmRepairOrderJob(string ronum, int jobnum, string status)
        {
            //
            // Update repair order job table with OEM updated data.
            //
            var parameters = new[]
                {
                    MSSQLDbHelper.CreateSqlParameter("@RONum", SqlDbType.VarChar, 20, ronum),
                    MSSQLDbHelper.CreateSqlParameter("@JobNum", SqlDbType.Int, 0, jobnum)
                };

            var ups = new[]
                {
                    MSSQLDbHelper.CreateSqlParameter("@Status", SqlDbType.VarChar, 1, status),
                };

            //
            // Update the GWMDB repair order job
            //
            int affectedRows = MSSQLDbHelper.ExecuteSqlUpdate("repairorderjob", ups, parameters);

            String msg = "Update RepairOrderJob. Rows affected " 
                        + affectedRows.ToString(CultureInfo.InvariantCulture) 
                        + " for '" + ronum + "', job #" 
                        + jobnum.ToString(CultureInfo.InvariantCulture);
        }

        private void UpdateGwmWarrantyClaim(string ronum, int jobnum, string claimnumber, string claimversionnum)
        {
            //
            // Update warranty claim table with OEM updated data.
            //
            var parameters = new[]
                {
                    MSSQLDbHelper.CreateSqlParameter("@RONum", SqlDbType.VarChar, 20, ronum),
                    MSSQLDbHelper.CreateSqlParameter("@JobNum", SqlDbType.Int, 0, jobnum)
                };

            // The claim number and version are sent as VarChar with lengths 12 and 4.
            var ups = new[]
                {
                    MSSQLDbHelper.CreateSqlParameter("@ClaimNumber", SqlDbType.VarChar, 12, claimnumber),
                    MSSQLDbHelper.CreateSqlParameter("@ClaimVersionNum", SqlDbType.VarChar, 4, claimversionnum),
                };

            // update GWM
            int affectedRows = MSSQLDbHelper.ExecuteSqlUpdate("warrantyclaim", ups, parameters);

            String msg = "Update WarrantyClaim. Rows affected " 
                        + affectedRows.ToString(CultureInfo.InvariantCulture)
                        + " for '" + ronum + "', job #"
                        + jobnum.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A missing node reads as an empty string, so optional elements never cause a null
        /// reference.
        /// </summary>
        private String GetNodeValue(XmlNode value)
        {
            if (value == null) return "";
            else return value.InnerText;
        }

        public void WriteXml(String fileName)
        {
            // The table keeps its name, so the rows are written as "repairorders" elements.
            var ds = new DataSet();
            ds.Tables.Add(REPAIRORDERS);
            ds.WriteXml(fileName);
            ds.Dispose();
        }

        private DataTable CreateDT()
        {
            var dt = new DataTable("repairorders");

            dt.Columns.Add("DocumentId");
            dt.Columns.Add("JobNumber", typeof(int));
            dt.Columns.Add("BAC");
            dt.Columns.Add("ProcessDate", typeof(DateTime));
            dt.Columns.Add("VIN");
            dt.Columns.Add("ClaimType");
            dt.Columns.Add("ClaimSource");
            dt.Columns.Add("OEMClaimNumber");
            dt.Columns.Add("OEMClaimVersionNumber");
            dt.Columns.Add("ToBePaidAmount", typeof(decimal));
            dt.Columns.Add("DispositionStatus");
            dt.Columns.Add("DispositionReasonDesc");
            dt.Columns.Add("FilePath");
            // The other string columns keep the default unlimited length; only FilePath is capped
            // at 1024 characters.
            dt.Columns["FilePath"].MaxLength = 1024;

            // The key on DocumentId and JobNumber is what makes the Rows.Find lookup in
            // ProcessDisposition possible and stops one job from getting two rows.
            dt.PrimaryKey = new[] { dt.Columns["DocumentId"], dt.Columns["JobNumber"] };

            return dt;
        }

    }
}

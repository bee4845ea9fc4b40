/*
 * Builds an XML repair-order submission from data-set tables and writes it to a stream. Callers
 * fill ClsGCla through AddRepairOrder, which takes the first row of a RepairOrderData's
 * repair-order table and makes a RepairOrder from it. That order then builds its jobs from the
 * repair, part, labor and net-item tables, and only repair rows whose download status is "R"
 * become jobs. WriteXml later emits the envelope and application area, then each stored order in
 * the order it was added, and each order writes its header followed by its jobs. The submit type
 * "BATCH" adds extended xsi:type attributes and a per-order job count, and IncludeCounts decides
 * whether the total order count is written.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using TALRARA.DMS;
using TALRARA.Common;

namespace TALRARA.Claim
{
    /// <summary>
    /// Summary description for clsGCla.
    /// </summary>
    internal class ClsGCla
    {
        /// <summary>
        /// Shared application-area builder; WriteXml overwrites its sender fields on every call
        /// before writing the area.
        /// </summary>
        private readonly ClsSend _AppArea = new ClsSend();
        /// <summary>
        /// Orders are keyed by insertion position 0, 1, 2…, taken from Count at add time, so
        /// WriteXml can index them with a plain for loop.
        /// </summary>
        private Dictionary<int, RepairOrder> _RepairOrderList = new Dictionary<int, RepairOrder>();
        /// <summary>
        /// When true, WriteXml writes the total order count after the last order; its value at each
        /// AddRepairOrder call is also copied onto that order.
        /// </summary>
        public bool IncludeCounts = true;
        /// <summary>
        /// The output order is fixed: envelope, application area, a DataArea holding an empty
        /// Process element, one RepairOrder element per stored order, then the optional count.
        /// submitType is compared case-sensitively with "BATCH", so any other value, including
        /// null, takes the non-batch path.
        /// </summary>
        internal void WriteXml(Stream output, string submitType)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.NewLineOnAttributes = true;

            // Disposing the writer at the end of the block completes the output; with default
            // settings the stream passed in stays open for the caller.
            using (XmlWriter writer = XmlWriter.Create(output, settings))
            {
                //Write the Packet Header start tag first before we do anyting
                _AppArea.SenderComponentID = "Northwind - Repair Order";

                // We need to call the actual dms files in a seperate app domain because we need to 
                // delete the files after reading them, and if we do this before the files have been released 
                // by the com component (after garbage collection), it would result in file exceptions.
                AppDomain AD = AppDomain.CreateDomain("Read DMS Files");
                // The DMSAccess object is created inside the separate domain and reached through a
                // proxy, so it must be creatable by type name from this assembly; only the country
                // code is read before the domain is unloaded.
                DMSAccess objDMS = (DMSAccess) AD.CreateInstanceAndUnwrap(Assembly.GetExecutingAssembly().FullName, typeof(DMSAccess).FullName);
                _AppArea.SenderDealerCountryCode = objDMS.GetDefaultCountryCode();
                // After the unload objDMS can no longer be used, so every value needed from it has
                // to be read before this line.
                AppDomain.Unload(AD);

                _AppArea.SenderDealerNumberID = GWMConfigManager.Settings.BACCode;
                _AppArea.SenderTaskID = "ProcessRepairOrder";
                // The document start must come before the envelope that WriteStarEnvelope writes.
                writer.WriteStartDocument();
                // The two envelopes differ in schema-location text, and only the non-batch call
                // passes the extra version, language and environment arguments.
                if (submitType == "BATCH")
                    XmlHelper.WriteStarEnvelope("ProcessRepairOrder", "http://www.gm.com/2006/GWM v1.01/GWM_TI_ProcessRepairOrder.xsd", string.Empty, writer);
                else 
                    XmlHelper.WriteStarEnvelope("ProcessRepairOrder", "http://www.gm.com/2006/GWM v1.01\\GWM_TI_ProcessRepairOrder.xsd", "8.1-Lite", "1.01", "en-US", "Production", writer);
                // The application-area timestamp is the local time of the machine writing the
                // file.
                _AppArea.CreateApplicationArea(writer, "http://www.starstandards.org/STAR", DateTime.Now, true);
                // DataArea stays open until the final WriteEndElement, so every order and the
                // count become its children.
                writer.WriteStartElement("DataArea", "http://www.starstandards.org/STAR");
                if (submitType == "BATCH")
                    writer.WriteAttributeString("xsi", "type", null, "gwm:DataAreaExtended");
                writer.WriteStartElement("Process", "http://www.starstandards.org/STAR");
                // Process is closed at once, so it is written as an empty element directly before
                // the orders.
                writer.WriteEndElement();

                // Relies on the keys being exactly 0 to Count-1, which AddRepairOrder guarantees
                // by keying on Count.
                for (int i = 0; i < _RepairOrderList.Count; i++)
                {
                    _RepairOrderList[i].CreateRepairOrder(writer, submitType);
                }
                if (IncludeCounts)
                {
                    // The count element uses a different namespace from the orders and sits inside
                    // DataArea after the last order.
                    writer.WriteStartElement("RepairOrderCount", "http://www.gm.com/2006/GWM");

                    // SEI Format
                    writer.WriteValue((_RepairOrderList.Count.ToString(CultureInfo.InvariantCulture)));
                    writer.WriteEndElement();
                }
                // Closes DataArea.
                writer.WriteEndElement();
                // Pushes any buffered output to the stream before the writer is disposed.
                writer.Flush();
            }
        }

        /// <summary>
        /// Reads only the first row of value.REPAIRORDER, so an empty table throws. The casts need
        /// real bool values and a DateTime OpenDate, and a DBNull in those columns throws an
        /// InvalidCastException. The two empty strings fill the OEM claim number and version
        /// parameters, while CreateWarranty reads those values from each repair row's own columns.
        /// </summary>
        internal void AddRepairOrder(RepairOrderData value)
        {
            DataRow RepairOrderRow = value.REPAIRORDER.Rows[0];

            AddRepairOrder(RepairOrderRow["RO_Num"].ToString(),
                            RepairOrderRow["SecRefNum"].ToString(),
                            RepairOrderRow["BAC"].ToString(),
                            RepairOrderRow["VIN"].ToString(),
                            (bool)RepairOrderRow["OtherOEM"], (DateTime)RepairOrderRow["OpenDate"],
                            RepairOrderRow["AdvisorGMIN"].ToString(), RepairOrderRow["Mileage"].ToString(), RepairOrderRow["MileageUnit"].ToString(),
                            value.REPAIRORDERJOB, value.SERVICEPARTS, value.SERVICELABOR, value.NETITEMS, string.Empty, string.Empty, (bool)RepairOrderRow["FullDebit"], (bool)RepairOrderRow["Adjustment"], RepairOrderRow["AdjustReason"].ToString(),
                            (bool)RepairOrderRow["ForeignTourist"]);
        }

        /// <summary>
        /// Copies the header values onto a new RepairOrder, builds its jobs and then stores it
        /// under the next position key. IncludeCounts is copied at this point, so changing it later
        /// does not reach orders already added.
        /// </summary>
        private void AddRepairOrder(string docID,
                                        string secRefNum,
                                        string dealerBac,
                                        string vehicleVin,
                                        bool otherOEM,
                                        DateTime openDate, string advisor,
                                        string mileage, string mileageuom, DataTable repairs, DataTable parts, DataTable laborTime, DataTable netItems, string oemClaimNum, string oemClaimVersion, bool fullDebit, bool adjustment, string adjustReason, bool foreignTourist)
        {
            // Recreates the dictionary if it has been set to null, so the Add below always has a
            // target.
            if (_RepairOrderList == null) _RepairOrderList = new Dictionary<int, RepairOrder>();
            RepairOrder newRepairOrder = new RepairOrder();
            newRepairOrder.IncludeCounts = this.IncludeCounts;
            newRepairOrder.DocumentID = docID;
            newRepairOrder.SecondaryReferenceNum = secRefNum;
            newRepairOrder.BAC = dealerBac;
            newRepairOrder.VIN = vehicleVin;
            newRepairOrder.OtherOEMVehicle = otherOEM;
            newRepairOrder.JobCardOpenDate = openDate;
            newRepairOrder.ServiceAdvisor = advisor;
            newRepairOrder.MileageIn = mileage;
            newRepairOrder.MileageInUOM = mileageuom;

            // Jobs are built before the order is stored; if AddJobs throws, the order is never
            // added to the list.
            newRepairOrder.AddJobs(repairs, parts, laborTime, netItems, oemClaimNum, oemClaimVersion, fullDebit, adjustment, adjustReason, foreignTourist);

            // The key equals the current count, so the first order gets 0, the second 1, and so on
            // with no gaps.
            _RepairOrderList.Add(_RepairOrderList.Count, newRepairOrder);
        }
    }//End of class ClsGCla

    /// <summary>
    /// An HCS RepairOrder object that is packaged in the SEI Application Area
    /// </summary>
    internal class RepairOrder
    {
        #region Member Fields

        private string _DocumentID = string.Empty;
        private string _SecondaryReferenceNum = string.Empty;
        private string _BAC = string.Empty;
        private string _VIN = string.Empty;
        private bool _OtherOEMVehicle = false;
        /// <summary>
        /// An unset open date stays at DateTime's default and is written as 0001-01-01.
        /// </summary>
        private DateTime _JobCardOpenDate = new DateTime();
        private string _ServiceAdvisor = string.Empty;
        private string _MileageIn = string.Empty;
        private string _MileageInUOM = string.Empty;
        /// <summary>
        /// Jobs are keyed by insertion position in the same way as orders, and CreateRepairOrder
        /// depends on that.
        /// </summary>
        private Dictionary<int, Job> _JobList = new Dictionary<int, Job>();
        public bool IncludeCounts = true;

        #endregion

        #region Properties

        /// <summary>
        /// These properties can only be set; CreateHeader is the only code that reads the values
        /// back.
        /// </summary>
        internal string DocumentID { set { _DocumentID = value; } }
        internal string SecondaryReferenceNum { set { _SecondaryReferenceNum = value; } }
        internal string BAC { set { _BAC = value; } }
        internal string VIN { set { _VIN = value; } }
        internal bool OtherOEMVehicle { set { _OtherOEMVehicle = value; } }
        internal DateTime JobCardOpenDate { set { _JobCardOpenDate = value; } }
        internal string ServiceAdvisor { set { _ServiceAdvisor = value; } }
        internal string MileageIn { set { _MileageIn = value; } }
        internal string MileageInUOM { set { _MileageInUOM = value; } }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the job values into a new array, so changes to the returned array do not touch
        /// the stored list; returns null only if the list itself is null.
        /// </summary>
        internal Job[] Jobs
        {
            get
            {
                if (_JobList == null) return null;
                Job[] temp = new Job[_JobList.Count];
                _JobList.Values.CopyTo(temp, 0);
                return temp;
            }
        }

        /// <summary>
        /// Loops over every repair row and builds a job only when Repair_Download_Status is exactly
        /// "R". For each such row it copies codes and descriptions, attaches parts, labor and net
        /// items matched by the row's line number, fills the warranty data, then sets the
        /// technician and the completion date. Every column named here must exist in the tables, or
        /// the indexer throws.
        /// </summary>
        internal void AddJobs(DataTable repairs,
                                DataTable parts,
                                DataTable laborTime,
                                DataTable netItems, string oemClaimNum, string oemClaimVersion, bool fullDebit, bool adjustment, string adjustReason, bool foreignTourist)
        {

            for (int i = 0; i < repairs.Rows.Count; i++)
            {
                if (repairs.Rows[i]["Repair_Download_Status"].ToString() == "R")
                {
                    if (_JobList == null) _JobList = new Dictionary<int, Job>();
                    Job newJob = new Job();
                    // This line number is the key that AddParts, AddLabor and AddNetItem use to
                    // choose this job's rows.
                    newJob.JobNumber = repairs.Rows[i]["Line_Number"].ToString(); ;
                    newJob.CauseCode = repairs.Rows[i]["Fail_Code"].ToString();
                    newJob.CauseDesc = repairs.Rows[i]["Fail_Description"].ToString();
                    newJob.ComplaintCode = repairs.Rows[i]["Complaint_Code"].ToString();
                    newJob.ComplaintDesc = repairs.Rows[i]["Complaint_Description"].ToString();
                    newJob.CorrectionDesc = repairs.Rows[i]["Correction_Description"].ToString();
                    newJob.AddOnRepairInd = repairs.Rows[i]["Add-On_Repair"].ToString();

                    newJob.AddParts(newJob.JobNumber, parts);

                    // The causal part is set only when at least one part was attached; with no
                    // parts those fields keep the Job defaults.
                    if (newJob.Parts.Length > 0)
                    {
                        newJob.CausalPart = repairs.Rows[i]["Failed_Part"].ToString();
                        newJob.CausalPartDesc = repairs.Rows[i]["Failed_Part_Description"].ToString();
                    }

                    // Besides the labor table, the labor operation, its dependency code and its
                    // extra info come from the repair row itself.
                    newJob.AddLabor(newJob.JobNumber, laborTime, repairs.Rows[i]["Labor_Op"].ToString(), repairs.Rows[i]["LaborOp_Dependency_Code"].ToString(), repairs.Rows[i]["Additional_LaborOp_Info"].ToString());

                    newJob.AddNetItem(newJob.JobNumber, netItems);

                    // The loop index is passed so that CreateWarranty reads the same repair row.
                    CreateWarranty(newJob, repairs, oemClaimNum, oemClaimVersion, i, fullDebit, adjustment, adjustReason, foreignTourist);

                    newJob.Technician = repairs.Rows[i]["TechGMIN"].ToString();

                    DateTime compDate;
                    // Parsing uses the current culture; an empty or unparseable date falls back to
                    // DateTime's default value.
                    if (!DateTime.TryParse(repairs.Rows[i]["Complete_Date"].ToString(), out compDate))
                    {
                        compDate = new DateTime();
                    }
                    newJob.CompletionDate = compDate;

                    _JobList.Add(_JobList.Count, newJob);
                }
            }

        }

        /// <summary>
        /// Writes one RepairOrder element with the header first and then each job in key order, all
        /// in the namespace given to the header.
        /// </summary>
        internal void CreateRepairOrder(XmlWriter writer, string submitType)
        {
            writer.WriteStartElement("RepairOrder", "http://www.starstandards.org/STAR");
            CreateHeader(writer, "http://www.starstandards.org/STAR", submitType);
            for (int i = 0; i < _JobList.Count; i++)
            {
                _JobList[i].CreateJob(writer, "http://www.starstandards.org/STAR");
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Fills newJob's warranty data from repair row x. The claim type picks extra fields:
        /// "ZTPT" adds carrier, receipt number, arrival date and damage code, while "ZPTI" and
        /// "ZPTC" add the original job card, install date and mileage. The oemClaimNum and
        /// oemClaimVersion parameters are not read; the row's columns are used.
        /// </summary>
        internal void CreateWarranty(Job newJob, DataTable repairs, string oemClaimNum, string oemClaimVersion, int x, bool fullDebit, bool adjustment, string adjustReason, bool foreignTourist)
        {
            newJob.WarrantyClaimData.ClaimType = repairs.Rows[x]["Transaction_Type"].ToString();
            // A blank or whitespace-only flag leaves TransactionCatagory as it was.
            if (repairs.Rows[x]["Transaction_Flag"].ToString().Trim() != string.Empty)
            {
                newJob.WarrantyClaimData.TransactionCatagory = repairs.Rows[x]["Transaction_Flag"].ToString();

            }

            if (newJob.WarrantyClaimData.ClaimType == "ZTPT")
            {
                newJob.WarrantyClaimData.TransportCarrier = repairs.Rows[x]["Carrier"].ToString();
                newJob.WarrantyClaimData.ReceiptNumber = repairs.Rows[x]["Receipt_Num"].ToString();
                DateTime arrivalDate;
                // An unparseable receipt date becomes DateTime's default value, as with the
                // completion date.
                if (!DateTime.TryParse(repairs.Rows[x]["Receipt_Date"].ToString(), out arrivalDate))
                {
                    arrivalDate = new DateTime();
                }
                newJob.WarrantyClaimData.VehicleArrivalDate = arrivalDate;
                newJob.WarrantyClaimData.DamageCode = repairs.Rows[x]["Damage_Code"].ToString();

            }

            if (newJob.WarrantyClaimData.ClaimType == "ZPTI"
                || newJob.WarrantyClaimData.ClaimType == "ZPTC")
            {
                newJob.WarrantyClaimData.SparePartInvoice = repairs.Rows[x]["Original_Job_Card_Number"].ToString();
                DateTime installDate;
                if (!DateTime.TryParse(repairs.Rows[x]["Original_Install_Date"].ToString(), out installDate))
                {
                    installDate = new DateTime();
                }
                newJob.WarrantyClaimData.SparePartDate = installDate;
                newJob.WarrantyClaimData.SparePartMilage = repairs.Rows[x]["Original_Install_Milage"].ToString();
            }

            // The version is copied only when the row has a claim number; otherwise both fields
            // keep their defaults.
            if (repairs.Rows[x]["OEMClaimNumber"].ToString() != string.Empty)
            {
                newJob.WarrantyClaimData.OEMClaimNum = repairs.Rows[x]["OEMClaimNumber"].ToString();
                newJob.WarrantyClaimData.OEMClaimVersion = repairs.Rows[x]["OEMClaimVersionNumber"].ToString();
            }

            // If fullDebit and adjustment are both true, both indicators become "1" and the same
            // reason code is assigned twice.
            if (fullDebit == true)
            {
                newJob.WarrantyClaimData.FullDebitInd = "1";
                newJob.WarrantyClaimData.AdjustmentReasonCode = adjustReason;
            }

            if (adjustment == true)
            {
                newJob.WarrantyClaimData.PartialDebitInd = "1";
                newJob.WarrantyClaimData.AdjustmentReasonCode = adjustReason;
            }

            double customer = Convert.ToDouble(repairs.Rows[x]["Cust_Part"]);
            //If there are no customer parts on the repair order we will send an empty Split Amounts field.
            // 0.00 in Split Amounts breaks the schema
            if (customer == 0.00)
                newJob.WarrantyClaimData.SplitAmount = "";
            else
                newJob.WarrantyClaimData.SplitAmount = customer.ToString("#.00");


            // Only these four comment types set anything, and any other value leaves both the auth
            // fields and MiscNotes untouched. "General" puts the trimmed comment into the job's
            // MiscNotes, not into the warranty data.
            switch (repairs.Rows[x]["Comment_Type"].ToString())
            {
                case "GMAuth":
                    newJob.WarrantyClaimData.ServiceMgmtAuthType = "GMAuth";
                    newJob.WarrantyClaimData.AuthRequestInd = "1";
                    newJob.WarrantyClaimData.AuthRequestReason = repairs.Rows[x]["GMAuthComments"].ToString();
                    // The authorization code is stored only when it is not blank.
                    if (repairs.Rows[x]["Authorization_Code"].ToString().Trim() != string.Empty)
                        newJob.WarrantyClaimData.ServiceMgmtAuthCode = repairs.Rows[x]["Authorization_Code"].ToString().Trim();
                    break;
                case "General":
                    if (repairs.Rows[x]["Comments"].ToString().Trim() != string.Empty)
                        newJob.MiscNotes = repairs.Rows[x]["Comments"].ToString().Trim();
                    break;
                case "Self":
                    newJob.WarrantyClaimData.ServiceMgmtAuthType = "Self";
                    // For self authorization the code is stored even when it is blank.
                    newJob.WarrantyClaimData.ServiceMgmtAuthCode = repairs.Rows[x]["Authorization_Code"].ToString().Trim();
                    newJob.WarrantyClaimData.ServiceMgmtAuthReason = repairs.Rows[x]["SelfAuthComments"].ToString().Trim();
                    break;
                case "GMPreAuth":
                    newJob.WarrantyClaimData.ServiceMgmtAuthType = "GMPreAuth";
                    newJob.WarrantyClaimData.ServiceMgmtAuthCode = repairs.Rows[x]["PreAuthNumber"].ToString();
                    newJob.WarrantyClaimData.ServiceMgmtAuthReason = repairs.Rows[x]["PreAuthComments"].ToString();
                    break;
            }

            // Set on every job, whatever the claim or comment type.
            newJob.WarrantyClaimData.ForeignTourist = foreignTourist;

        }

        /// <summary>
        /// Writes the Header element in a fixed order. DocumentId, Dealer, Vehicle, the open date
        /// and ServiceAdvisor are always present. SecondaryReferenceNumber and MileageIn are
        /// skipped when their text is empty, and JobCount appears only in batch mode.
        /// </summary>
        private void CreateHeader(XmlWriter writer, string star, string submitType)
        {
            writer.WriteStartElement("Header", star);
            //The "type" attribute of the Header element is only written when submittype is BATCH
            if (submitType == "BATCH") writer.WriteAttributeString("xsi", "type", null, "gwm:RepairOrderHeaderExtended");
            writer.WriteStartElement("DocumentId", star);
            writer.WriteValue(_DocumentID);
            writer.WriteEndElement();
            if (_SecondaryReferenceNum != string.Empty)
            {
                writer.WriteStartElement("SecondaryReferenceNumber", star);
                writer.WriteValue(_SecondaryReferenceNum);
                writer.WriteEndElement();
            }
            writer.WriteStartElement("Dealer", star);
            writer.WriteStartElement("PartyId", star);
            writer.WriteValue(_BAC);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("Vehicle", star);
            // Vehicle carries the extended xsi:type attribute in both modes, unlike Header.
            writer.WriteAttributeString("xsi", "type", null, "gwm:VehicleExtended");
            writer.WriteStartElement("VIN", star);
            writer.WriteValue(_VIN);
            writer.WriteEndElement();

            #region OtherOEMVehicle

            // Writes 1 when the flag is true and 0 when it is false.
            if (_OtherOEMVehicle == true)
            {
                writer.WriteStartElement("OtherOEMVehicle", "http://www.gm.com/2006/GWM");

                writer.WriteValue(1);
                writer.WriteEndElement();
            }
            else
            {
                writer.WriteStartElement("OtherOEMVehicle", "http://www.gm.com/2006/GWM");
                writer.WriteValue(0);
                writer.WriteEndElement();
            }

            #endregion //OtherOEMVehicle
            writer.WriteEndElement(); //Vehicle
            writer.WriteStartElement("RepairOrderOpenedDate", star);
            // Only the date part is written, so the time of day is dropped.
            writer.WriteValue(_JobCardOpenDate.ToString("yyyy-MM-dd"));
            writer.WriteEndElement();
            writer.WriteStartElement("ServiceAdvisor", star);
            writer.WriteStartElement("PartyId", star);
            writer.WriteValue(_ServiceAdvisor);
            writer.WriteEndElement();
            writer.WriteEndElement();
            // The uom attribute is written with whatever unit was set, even an empty one, whenever
            // the mileage text is not empty.
            if (_MileageIn != string.Empty)
            {
                writer.WriteStartElement("MileageIn", star);
                writer.WriteAttributeString("uom", _MileageInUOM);
                writer.WriteValue(_MileageIn);
                writer.WriteEndElement();
            }
            if (submitType == "BATCH")
            {
                writer.WriteStartElement("JobCount", "http://www.gm.com/2006/GWM");
                // Equals the number of jobs stored, which is the number of repair rows with status
                // "R".
                writer.WriteValue((_JobList.Count.ToString(CultureInfo.InvariantCulture)));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        #endregion


    }//End of class RepairOrder
}

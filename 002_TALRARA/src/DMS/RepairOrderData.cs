/*
 * Holds one repair order in memory as a DataSet of five tables (header, jobs, labor, parts and net
 * items), all tied to one order number, open date and BAC. The three Load methods fill the tables
 * from the live or Archive_ SQL tables through MSSQLDbHelper and then accept changes, so later
 * edits show up as row states. GetKeyValues copies the header's key values into fields, and
 * CalcTotals sums the job line totals. Callers change jobs and their child rows through the job
 * and per-job Get/Remove/Import helpers. Save validates, updates the header, inserts, updates or
 * deletes jobs by row state, rebuilds the child tables by delete-and-reinsert, and then accepts
 * changes. Static helpers derive an order status from job statuses, look up debit reason text and
 * delete whole orders or single jobs.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;

namespace TALRARA.DMS
{
    /// <summary>
    /// Represents internal (in memory) dataset for a DMS repair order.
    /// </summary>  
    [Serializable]
    internal class RepairOrderData : ICloneable
    {
        /// <summary>
        /// Clear adds five tables to this set under the names repairorder, repairs, parts, labor
        /// and netitems. The table properties look them up by those names, so a table that Clear
        /// did not add would make its property return null.
        /// </summary>
        private readonly DataSet _RepairOrder = new DataSet("RepairOrder");
        /// <summary>
        /// _RONum, _VIN, _BAC and _ROOpenDate are the key values. Load sets the first three from
        /// its arguments, then GetKeyValues replaces all four with the header row's stored values.
        /// ValidateRo and SaveRepairOrderTransportation read these fields directly.
        /// </summary>
        private string _RONum = "";
        private string _VIN = "";
        private string _BAC = "";
        private DateTime _ROOpenDate;
        /// <summary>
        /// Null after Clear and whenever ValidateRo finds nothing. Otherwise it holds one message
        /// per problem, in the order the checks ran.
        /// </summary>
        private string[] _ValidationErrors;
        private decimal _TotalClaim;
        /// <summary>
        /// SaveRepairOrderJob sets this from each live job's Labor_Time. After a save it holds the
        /// value of the last live job visited, or 0 if that text did not parse.
        /// </summary>
        private decimal _BaseTime;

        public RepairOrderData()
        {
            // Clear builds the five empty tables, so a new instance already exposes every table
            // property with its schema and no rows.
            Clear();
        }

        #region ICloneable

        //Inplement the ICloneable interface - Only needed if we clone the object to put them into a different thread
        //Inplement the ICloneable interface in each of the inner objects              
        public object Clone()
        {
            // The constructor of the new instance has already built empty tables. They are dropped
            // and replaced by copies, so the clone shares no DataTable with this object.
            RepairOrderData newRoData = new RepairOrderData();
            newRoData._RepairOrder.Tables.Clear();
            foreach (DataTable dt in _RepairOrder.Tables)
            {
                // DataTable.Copy carries schema, rows and row states. Unsaved added or deleted
                // jobs therefore stay Added or Deleted in the clone, and a Save on the clone sends
                // the same changes.
                newRoData._RepairOrder.Tables.Add(dt.Copy());
            }
            newRoData._RONum = _RONum;
            newRoData._VIN = _VIN;
            newRoData._BAC = _BAC;
            newRoData._ROOpenDate = _ROOpenDate;
            // The array is copied, so editing one object's error list cannot change the other's;
            // null stays null.
            newRoData._ValidationErrors = _ValidationErrors == null ? null : (string[])_ValidationErrors.Clone();
            newRoData._TotalClaim = _TotalClaim;
            newRoData._BaseTime = _BaseTime;
            return newRoData;
        }

        #endregion

        /// <summary>
        /// Repair order number.
        /// </summary>
        public string RONUM { get { return _RONum; } }

        /// <summary>
        /// Repair order Bac number.
        /// </summary>
        public string BAC { get { return _BAC; } }

        /// <summary>
        /// Vehicle Indentification Number (VIN).
        /// </summary>
        public string VIN { get { return _VIN; } }

        /// <summary>
        /// Repair order date.
        /// </summary>
        public DateTime ROOPENDATE { get { return _ROOpenDate; } }

        /// <summary>
        /// Contains repair order header information.
        /// </summary>
        public DataTable REPAIRORDER { get { return _RepairOrder.Tables["repairorder"]; } }

        /// <summary>
        /// Contains repair items within a repair order.
        /// </summary>
        public DataTable REPAIRORDERJOB { get { return _RepairOrder.Tables["repairs"]; } }

        /// <summary>
        /// Contains labor used on repair jobs.
        /// </summary>
        public DataTable SERVICELABOR { get { return _RepairOrder.Tables["labor"]; } }

        /// <summary>
        /// Contains parts used on repair jobs.
        /// </summary>
        public DataTable SERVICEPARTS { get { return _RepairOrder.Tables["parts"]; } }

        /// <summary>
        /// Contains net items used on repair jobs.
        /// </summary>
        public DataTable NETITEMS { get { return _RepairOrder.Tables["netitems"]; } }

        /// <summary>
        /// Null until ValidateRo finds at least one problem. Clear, and so every Load, resets it to
        /// null.
        /// </summary>
        public string[] VALIDATIONERRORS { get { return _ValidationErrors; } }

        #region Properties/Methods for creating repair order datasets (data tables > collections)

        /// <summary>
        /// Resets the object to an empty order: the key strings become blank, the date becomes
        /// today, and every table is replaced with a fresh empty one. DataTable references a caller
        /// took earlier from the table properties still point at the old detached tables. They must
        /// be fetched again after Clear or any Load.
        /// </summary>
        internal void Clear()
        {
            _RONum = "";
            _ROOpenDate = DateTime.Today;
            _BAC = "";
            _VIN = "";
            _ValidationErrors = null;
            _RepairOrder.Tables.Clear();
            // The order in which tables are added does not matter to the properties, which find
            // tables by name.
            _RepairOrder.Tables.Add(CreateRepairOrderDT());
            _RepairOrder.Tables.Add(CreateRepairDT());
            _RepairOrder.Tables.Add(CreatePartsDT());
            _RepairOrder.Tables.Add(CreateLaborDT());
            _RepairOrder.Tables.Add(CreateNetItemsDT());
        }

        /// <summary>
        /// Header table schema. Columns added with only a name are strings, which
        /// SetDataTableDefaultValues defaults to empty. OpenDate and ClaimSubmittedDate get no
        /// default and start as DBNull.
        /// </summary>
        internal DataTable CreateRepairOrderDT()
        {
            DataTable dt = new DataTable("repairorder");
            dt.Columns.Add("RO_Num");
            dt.Columns.Add("SecRefNum");
            dt.Columns.Add("BAC");
            dt.Columns.Add("VIN");
            dt.Columns.Add("OtherOEM", typeof(bool));
            dt.Columns.Add("OpenDate", typeof(DateTime));
            dt.Columns.Add("AdvisorNum");
            dt.Columns.Add("AdvisorGMIN");
            dt.Columns.Add("Mileage");
            dt.Columns.Add("MileageUnit");
            dt.Columns.Add("ForeignTourist", typeof(bool));
            dt.Columns.Add("FullDebit", typeof(bool));
            dt.Columns.Add("Adjustment", typeof(bool));
            dt.Columns.Add("AdjustReason");
            dt.Columns.Add("Name");
            dt.Columns.Add("FirstName");
            dt.Columns.Add("MiddleInitial");
            dt.Columns.Add("LastName");
            dt.Columns.Add("HomePhone");
            dt.Columns.Add("LastPhone");
            dt.Columns.Add("VehicleYear");
            dt.Columns.Add("VehicleMake");
            dt.Columns.Add("VehicleModel");
            dt.Columns.Add("ServiceBody");
            dt.Columns.Add("ROStatus");         // this is a complex status based upon the statuses of the jobs            
            dt.Columns.Add("ClaimSubmitted", typeof(bool));
            dt.Columns.Add("ClaimSubmittedDate", typeof(DateTime));

            // With RO_Num as primary key there can be at most one header row per number, and a
            // null number is rejected. The loaders and savers only ever use Rows[0].
            dt.PrimaryKey = new DataColumn[] { dt.Columns["RO_Num"] };
            SetDataTableDefaultValues(ref dt);
            return dt;
        }

        /// <summary>
        /// Job table schema, one row per repair line. Most columns are read from repairorderjob in
        /// LoadRepairOrderJobs. Carrier through Damage_Code, the Original_Install columns,
        /// Cust_Part, Authorization_Code, PreAuthNumber and the OEM claim columns are filled later
        /// from the transportation and warrantyclaim rows.
        /// </summary>
        internal DataTable CreateRepairDT()
        {
            DataTable dt = new DataTable("repairs");
            dt.Columns.Add("RO_Num");
            dt.Columns.Add("BAC");
            dt.Columns.Add("Line_Number", typeof(int));
            dt.Columns.Add("Repair_Download_Status");
            dt.Columns.Add("Open_Date", typeof(DateTime));
            dt.Columns.Add("Complete_Date", typeof(DateTime));
            dt.Columns.Add("Claim_Type");
            dt.Columns.Add("Transaction_Type");
            dt.Columns.Add("Part_Count", typeof(int));
            dt.Columns.Add("Failed_Part"); // failed part code
            dt.Columns.Add("Failed_Part_Description"); // failed part desc
            dt.Columns.Add("Fail_Code");
            dt.Columns.Add("Fail_Description");
            dt.Columns.Add("Complaint_Code");
            dt.Columns.Add("Complaint_Description");
            dt.Columns.Add("Correction_Description");
            dt.Columns.Add("Labor_Op");
            dt.Columns.Add("Tech_No");
            dt.Columns.Add("TechGMIN");
            dt.Columns.Add("Labor_Time", typeof(double));
            dt.Columns.Add("Other_Time", typeof(double));
            dt.Columns.Add("Authorization_Code");
            dt.Columns.Add("Authorization_Authorizer");
            dt.Columns.Add("Comment_Type");
            dt.Columns.Add("WaiveDeductible", typeof(bool));
            dt.Columns.Add("Comments");
            dt.Columns.Add("SelfAuthComments");
            dt.Columns.Add("GMAuthComments");
            dt.Columns.Add("PreAuthComments");
            dt.Columns.Add("Labor_Level");
            dt.Columns.Add("Complaint");        // complaint # (from 1 to 5)
            dt.Columns.Add("Cause");            // cause # (from 1 to 5)
            dt.Columns.Add("Cure");             // cure # (from 1 to 5)
            dt.Columns.Add("Add-On_Repair", typeof(bool));
            dt.Columns.Add("Transaction_Flag");
            dt.Columns.Add("Carrier");
            dt.Columns.Add("Receipt_Date", typeof(DateTime));
            dt.Columns.Add("Receipt_Num");
            dt.Columns.Add("Damage_Code");
            dt.Columns.Add("Cust_Part", typeof(decimal));
            dt.Columns.Add("LaborOp_Dependency_Code");
            dt.Columns.Add("Additional_LaborOp_Info");
            dt.Columns.Add("Original_Job_Card_Number");
            dt.Columns.Add("Original_Install_Date", typeof(DateTime));
            dt.Columns.Add("Original_Install_Milage", typeof(int));
            dt.Columns.Add("Original_Install_MileageUnit");
            dt.Columns.Add("PreAuthNumber");
            dt.Columns.Add("LaborRate", typeof(decimal));
            dt.Columns.Add("OrigJobNum", typeof(int));
            dt.Columns.Add("OEMClaimNumber");
            dt.Columns.Add("OEMClaimVersionNumber");
            // LineTotal is a string column. CalcTotals parses it, and SaveRepairOrderJob sends 0
            // in its place when it is blank.
            dt.Columns.Add("LineTotal");

            // The composite key (RO_Num, Line_Number) rejects a second job with the same line
            // number on the same order. This is why new jobs take GetNextJobNumber's
            // highest-plus-one.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["RO_Num"], dt.Columns["Line_Number"] };
            SetDataTableDefaultValues(ref dt);
            return dt;
        }

        /// <summary>
        /// Parts, labor and net items have no primary key. Each row belongs to the job whose
        /// Line_Number it carries, and the per-job helpers and the savers select rows by that
        /// number.
        /// </summary>
        internal DataTable CreatePartsDT()
        {
            DataTable dt = new DataTable("parts");
            dt.Columns.Add("Line_Number", typeof(int));
            dt.Columns.Add("Item_ID");
            dt.Columns.Add("Item_Quantity", typeof(int));
            dt.Columns.Add("Item_Group");
            dt.Columns.Add("Failed_Part", typeof(bool));
            dt.Columns.Add("Pay_Type");
            dt.Columns.Add("Part_Cost", typeof(double));
            dt.Columns.Add("Other_OEM_Part", typeof(bool));
            dt.Columns.Add("Part_Source_Code");
            dt.Columns.Add("Agent_Trade", typeof(bool));
            dt.Columns.Add("Serial_Numbers");

            SetDataTableDefaultValues(ref dt);
            return dt;
        }

        /// <summary>
        /// RONum, ROOpenDate and BAC are filled on load, but SaveRepairOrderLabor writes the order
        /// key arguments instead. Only Line_Number ties a labor row to its job when it is saved.
        /// </summary>
        internal DataTable CreateLaborDT()
        {
            DataTable dt = new DataTable("labor");
            dt.Columns.Add("Line_Number", typeof(int));
            dt.Columns.Add("RONum");
            dt.Columns.Add("ROOpenDate", typeof(DateTime));
            dt.Columns.Add("BAC");
            dt.Columns.Add("Time_Type");
            dt.Columns.Add("Time_Code");
            dt.Columns.Add("Time", typeof(decimal));
            dt.Columns.Add("TimeComment");

            SetDataTableDefaultValues(ref dt);
            return dt;
        }

        /// <summary>
        /// Cost, distance and rental-day values are plain string columns here.
        /// SaveRepairOrderNetItems passes them to Money and Int parameters.
        /// </summary>
        internal DataTable CreateNetItemsDT()
        {
            DataTable dt = new DataTable("netitems");
            dt.Columns.Add("Line_Number", typeof(int));

            dt.Columns.Add("Service_Code");
            dt.Columns.Add("Description");
            dt.Columns.Add("Total_Cost");
            dt.Columns.Add("Invoice_Number");
            dt.Columns.Add("Additional_Info");
            dt.Columns.Add("Towing_Distance");
            dt.Columns.Add("Rental_Days");
            dt.Columns.Add("Rental_Reason");
            dt.Columns.Add("Rental_Vin");

            SetDataTableDefaultValues(ref dt);
            return dt;
        }

        /// <summary>
        /// A two-column table for item serial numbers, built and defaulted like the others. It is
        /// not one of the five tables that Clear adds to the DataSet.
        /// </summary>
        internal DataTable CreateSerialDT()
        {
            DataTable dt = new DataTable("serial");
            dt.Columns.Add("Item_ID");
            dt.Columns.Add("Serial_Numbers");

            SetDataTableDefaultValues(ref dt);
            return dt;
        }

        /// <summary>
        /// Gives each string, bool and numeric column a default, so rows from NewRow start with "",
        /// false or 0 instead of DBNull. Casts such as (int)dr["Line_Number"] or
        /// (bool)dr["WaiveDeductible"] rely on this for rows created in memory. Columns of other
        /// types, such as DateTime, keep DBNull.
        /// </summary>
        internal void SetDataTableDefaultValues(ref DataTable dt)
        {
            foreach (DataColumn dc in dt.Columns)
            {
                // DataType.Name is the short type name. For example, typeof(string) gives String,
                // which upper-cases to STRING and matches the first case.
                switch (dc.DataType.Name.ToUpper())
                {
                    case "STRING":
                    case "SYSTEM.STRING":
                        dc.DefaultValue = "";
                        break;
                    case "BOOLEAN":
                    case "SYSTEM.BOOLEAN":
                        dc.DefaultValue = false;
                        break;
                    case "INT32":
                    case "SYSTEM.INT32":
                    case "DOUBLE":
                    case "SYSTEM.DOUBLE":
                    case "DECIMAL":
                    case "SYSTEM.DECIMAL":
                        // Int32, Double and Decimal columns share the zero default. A job made
                        // from NewRow therefore has Line_Number 0 until a number is assigned.
                        dc.DefaultValue = 0;
                        break;
                }
            }
        }
        #endregion

        #region RO Repair/Job specific methods

        /// <summary>
        /// Creates a blank job with the next free line number, this order's number and today's
        /// date, and returns that number. The row is Added, so the next Save inserts it rather than
        /// updating it.
        /// </summary>
        internal int AddJob()
        {
            // DMSAccess is created in a separate AppDomain and used through the returned proxy
            // only to read LaborLevel. The domain is unloaded after the row has been added.
            AppDomain newDom = AppDomain.CreateDomain("Read DMS Files");
            DMSAccess dms = (DMSAccess)newDom.CreateInstanceAndUnwrap(Assembly.GetExecutingAssembly().FullName, typeof(DMSAccess).FullName);

            int jobNumber = GetNextJobNumber();
            DataRow dr = REPAIRORDERJOB.NewRow();
            dr["Line_Number"] = jobNumber;
            dr["RO_Num"] = RONUM;
            dr["Open_Date"] = DateTime.Today;
            // The completion date starts equal to the open date, which is today.
            dr["Complete_Date"] = dr["Open_Date"];
            dr["Labor_Level"] = dms.LaborLevel();
            dr["Add-On_Repair"] = true;
            // An order number longer than five characters marks the new job ZPTC, which ZTPC()
            // later detects so ValidateRo skips the VIN length check. For example, a six-character
            // number gets ZPTC, while a five-character one leaves Transaction_Type at its empty
            // default.
            if (RONUM.Length > 5)
            {
                dr["Transaction_Type"] = "ZPTC";
            }

            REPAIRORDERJOB.Rows.Add(dr);
            AppDomain.Unload(newDom);
            return jobNumber;
        }

        /// <summary>
        /// Adds a row built by the caller and gives it the next line number. The row must come from
        /// REPAIRORDERJOB.NewRow, because a DataRow can only join the table that created it.
        /// Because the row is already in the table when GetNextJobNumber runs, its own current
        /// number takes part in the maximum. Example: with jobs 1 and 2 and a new row still at its
        /// default 0, the new row gets 3.
        /// </summary>
        internal int AddJob(DataRow value)
        {
            REPAIRORDERJOB.Rows.Add(value);
            value["Line_Number"] = GetNextJobNumber();
            return (int)value["Line_Number"];
        }

        /// <summary>
        /// Marks the job data row as deleted (for database synchronization).
        /// </summary>
        /// <param name="lineNumber">Job line number</param>
        internal void RemoveJob(int lineNumber)
        {
            // Only the first live row with the number is deleted. Delete removes a row Added since
            // the last accept outright, but only marks a loaded row Deleted. SaveRepairOrderJob
            // later finds such rows and removes them and their child rows from the database.
            foreach (DataRow dr in REPAIRORDERJOB.Rows)
            {
                // Deleted rows are skipped, because reading a current value from a Deleted row
                // throws.
                if (dr.RowState != DataRowState.Deleted && (int)dr["Line_Number"] == lineNumber)
                {
                    dr.Delete();
                    break;
                }
            }
        }

        /// <summary>
        /// Returns one more than the highest Line_Number among live jobs, or 1 when there are none.
        /// Example: jobs 1 and 3 plus a deleted 4 give 3 + 1 = 4, so a deleted job's number can be
        /// handed out again before the save.
        /// </summary>
        private int GetNextJobNumber()
        {
            int jobNumber = 0;
            foreach (DataRow dr in REPAIRORDERJOB.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if ((int)dr["Line_Number"] > jobNumber)
                        jobNumber = (int)dr["Line_Number"];
                }
            }
            jobNumber = jobNumber + 1;
            return jobNumber;
        }
        #endregion

        #region Repair order methods

        /// <summary>
        /// Loads repair order into in-memory representaion of the repair order tables.
        /// </summary>
        internal void Load(string ro, string roOpenDate, string Bac)
        {
            // Clear runs first so rows from an earlier order do not mix with this one. The key
            // fields are set before the loaders because every query filters on RONUM, ROOPENDATE
            // and BAC.
            Clear();

            // The number is trimmed for the queries, but GetKeyValues later replaces _RONum with
            // the value stored in the header row.
            _RONum = ro.Trim();
            // A date string that does not parse becomes new DateTime(), i.e. DateTime.MinValue,
            // and that value is what every loader query then filters on.
            if (!DateTime.TryParse(roOpenDate, out _ROOpenDate)) _ROOpenDate = new DateTime();
            // The loaders run in a fixed order. The header row must exist before the warranty
            // claim loader writes to Rows[0]. Job rows must exist before the warranty claim and
            // transportation loaders, which only fill rows found by GetJobDataRow and skip data
            // for jobs that are not loaded.
            _BAC = Bac;

            // Get REPAIRORDER data row (1)
            LoadRepairOrder();
            // Get REPAIRORDERJOB data rows
            LoadRepairOrderJobs();
            // Get REPAIRORDERLABOR data rows
            LoadRepairOrderLabor();
            // Get REPAIRORDERPARTS data rows
            LoadRepairOrderParts();
            // Get REPAIRORDERNETITEMS data rows
            LoadRepairOrderNetItems();
            // Get REPAIRORDER->warranty claim data
            LoadRepairOrderWarrantyClaim();
            // Get REPAIRORDER->transportation data
            LoadRepairOrderTransportation();

            // Accept all changes
            _RepairOrder.AcceptChanges();

            // The AcceptChanges just above leaves every loaded row Unchanged, which is how Save
            // later tells new and removed jobs from loaded ones. GetKeyValues then takes the keys
            // from the loaded header, and CalcTotals totals the line totals.
            GetKeyValues();
            CalcTotals();
        }

        /// <summary>
        /// Loads repair order into in-memory representaion of the repair order tables.
        /// </summary>
        internal void LoadArchive(string ro, string roOpenDate, string Bac)
        {
            // Same sequence as Load, but each loader reads the Archive_ counterpart of its table.
            // Save still writes to the live tables, so saving an archived order writes it there.
            Clear();

            _RONum = ro.Trim();
            if (!DateTime.TryParse(roOpenDate, out _ROOpenDate)) _ROOpenDate = new DateTime();
            _BAC = Bac;

            // Get REPAIRORDER data row (1)
            LoadRepairOrderArchive();
            // Get REPAIRORDERJOB data rows
            LoadRepairOrderJobsArchive();
            // Get REPAIRORDERLABOR data rows
            LoadRepairOrderLaborArchive();
            // Get REPAIRORDERPARTS data rows
            LoadRepairOrderPartsArchive();
            // Get REPAIRORDERNETITEMS data rows
            LoadRepairOrderNetItemsArchive();
            // Get REPAIRORDER->warranty claim data
            LoadRepairOrderWarrantyClaimArchive();
            // Get REPAIRORDER->transportation data
            LoadRepairOrderTransportationArchive();
            // Accept all changes
            _RepairOrder.AcceptChanges();

            // As in Load, keys and the claim total come from the archived rows after their changes
            // are accepted.
            GetKeyValues();
            CalcTotals();
        }

        /// <summary>
        /// Loads BASIC repair order info for 'Baseline' Repair order structures.
        /// </summary>        
        internal void LoadBasicLineData(string ro, string roOpenDate, string Bac)
        {
            // Loads only the header and job rows. Labor, parts and net items stay empty, and each
            // job's warranty and transportation columns keep their defaults. Save on an object
            // loaded this way deletes the order's stored labor, parts and net item rows and writes
            // none back.
            Clear();

            _RONum = ro.Trim();
            if (!DateTime.TryParse(roOpenDate, out _ROOpenDate)) _ROOpenDate = new DateTime();
            _BAC = Bac;

            // Get REPAIRORDER data row (1)
            LoadRepairOrder();
            // Get REPAIRORDERJOB data rows
            LoadRepairOrderJobs();
            // Accept all changes
            _RepairOrder.AcceptChanges();

            GetKeyValues();
            CalcTotals();
        }

        /// <summary>
        /// Reads the header row into REPAIRORDER, and only the first matching row is read. Values
        /// are copied as they come, so database NULLs become DBNull in the row.
        /// </summary>
        private void LoadRepairOrder()
        {
            SqlParameter[] parms = {
                                       MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, RONUM),
                                       MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOPENDATE),
                                       MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, BAC)
                                   };
            SqlDataReader sdr = MSSQLDbHelper.ExecuteReader("SELECT * FROM [repairorder] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC", parms);
            // A wrong number, date or BAC gives no rows, and the exception names the order number
            // before anything is added to the table.
            if (!sdr.HasRows) throw new Exception("Invalid repair order number. '" + RONUM + "'");
            sdr.Read();
            DataRow dr = REPAIRORDER.NewRow();
            dr["RO_Num"] = sdr["ronum"];            // Repair order #
            dr["OpenDate"] = sdr["roopendate"];     // Repair order Open date
            dr["SecRefNum"] = sdr["referencenum"];       // Seconary reference #, used for rental car #
            dr["BAC"] = sdr["bac"];
            dr["VIN"] = sdr["vin"];
            dr["OtherOEM"] = sdr["otheroemvehicle"];
            dr["AdvisorNum"] = sdr["serviceadvisorid"];
            dr["AdvisorGMIN"] = sdr["serviceadvisorgmin"];
            dr["Mileage"] = sdr["milagein"];
            dr["MileageUnit"] = sdr["milageinunit"];
            dr["Name"] = sdr["name"];
            dr["FirstName"] = sdr["firstname"];
            dr["MiddleInitial"] = sdr["middleinit"];
            dr["LastName"] = sdr["lastname"];       // Last name of owner
            dr["HomePhone"] = sdr["homephone"];     // home phone of owner
            dr["LastPhone"] = sdr["workphone"];      // Work phone of owner
            dr["VehicleYear"] = sdr["vehicleyear"];
            dr["VehicleMake"] = sdr["vehiclemake"];
            dr["VehicleModel"] = sdr["vehiclemodel"];
            dr["ServiceBody"] = sdr["servicebody"];
            dr["ROStatus"] = sdr["rostatus"];

            // added so we know if this is a tourist repair order
            dr["ForeignTourist"] = sdr["ForeignTourist"];

            // ClaimSubmitted is derived, not stored: a non-null claimsubmitteddate means true plus
            // that date, and NULL means false with a DBNull date.
            if (sdr.IsDBNull(sdr.GetOrdinal("claimsubmitteddate")))
            {
                dr["ClaimSubmitted"] = false;
                dr["ClaimSubmittedDate"] = DBNull.Value;
            }
            else
            {
                dr["ClaimSubmitted"] = true;
                dr["ClaimSubmittedDate"] = sdr["claimsubmitteddate"];
            }


            // Adding the row enforces the RO_Num primary key of the header table.
            REPAIRORDER.Rows.Add(dr);
            sdr.Close();
        }

        /// <summary>
        /// Adds one job row per repairorderjob row of the order, with jobnum as Line_Number. The
        /// transportation and warranty columns keep their defaults until those loaders run.
        /// </summary>
        private void LoadRepairOrderJobs()
        {
            SqlParameter[] parms = {
                                       MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, RONUM),
                                       MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOPENDATE),
                                       MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, BAC)

                                   };
            string query = "SELECT * FROM [repairorderjob] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC";
            SqlDataReader sdr = MSSQLDbHelper.ExecuteReader(query, parms);
            while (sdr.Read())
            {
                DataRow dr = REPAIRORDERJOB.NewRow();
                dr["Line_Number"] = sdr["jobnum"];
                dr["RO_Num"] = sdr["ronum"];
                dr["Open_Date"] = sdr["roopendate"];
                dr["Complete_Date"] = sdr["completiondate"];
                dr["BAC"] = sdr["bac"];
                dr["Transaction_Type"] = sdr["transactiontype"];
                dr["Fail_Code"] = sdr["causecode"];
                dr["Fail_Description"] = sdr["causedesc"];
                dr["Complaint_Code"] = sdr["complaintcode"];
                dr["Complaint_Description"] = sdr["complaintdesc"];
                dr["Correction_Description"] = sdr["correctiondesc"];
                dr["Comments"] = sdr["miscnotes"];
                dr["SelfAuthComments"] = sdr["selfauthnotes"];
                dr["PreAuthComments"] = sdr["preauthnotes"];
                dr["GMAuthComments"] = sdr["authnotes"];
                dr["Comment_Type"] = sdr["miscnotestype"];
                dr["Failed_Part"] = sdr["causalpartid"];
                dr["Failed_Part_Description"] = sdr["causalpartdesc"];
                dr["Add-On_Repair"] = sdr["addonrepairind"];
                dr["Complete_Date"] = sdr["completiondate"];
                dr["Labor_Op"] = sdr["laborop"];
                dr["Labor_Time"] = sdr["labortime"];
                dr["Other_Time"] = sdr["othertime"];
                dr["Repair_Download_Status"] = sdr["status"];
                dr["Claim_Type"] = sdr["claimtype"];
                dr["Labor_Level"] = sdr["laborlevel"];
                dr["Tech_No"] = sdr["technum"];
                dr["TechGMIN"] = sdr["techgmin"];
                dr["LaborOp_Dependency_Code"] = sdr["laboropdepend"];
                dr["Additional_LaborOp_Info"] = sdr["AddLaborOpInfo"];
                dr["LaborRate"] = sdr["laborrate"];
                dr["OrigJobNum"] = sdr["origjobnum"];

                // This was added so that if user prints PDF, claim will read this.
                dr["LineTotal"] = sdr["linetotal"];

                // A blank or NULL laborlevel becomes A, because DBNull.ToString() is also the
                // empty string.
                if (dr["Labor_Level"].ToString() == "") dr["Labor_Level"] = "A";

                // Adding enforces the (RO_Num, Line_Number) key, so two stored rows with the same
                // jobnum would throw here.
                REPAIRORDERJOB.Rows.Add(dr);
            }
            sdr.Close();
        }

        /// <summary>
        /// Copies every servicelabor row of the order into SERVICELABOR, keeping its key columns.
        /// </summary>
        private void LoadRepairOrderLabor()
        {
            SqlParameter[] parms = {
                                       MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, RONUM),
                                       MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOPENDATE),
                                       MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, BAC)

                                   };
            SqlDataReader sdr = MSSQLDbHelper.ExecuteReader("SELECT * FROM [servicelabor] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC", parms);
            while (sdr.Read())
            {
                DataRow dr = SERVICELABOR.NewRow();
                // jobnum becomes Line_Number, the link that GetLaborForJob, RemoveLaborForJob and
                // GetJobLaborDataRowByType filter on.
                dr["Line_Number"] = sdr["jobnum"];
                dr["RONum"] = sdr["ronum"];
                // The explicit cast requires a non-null ROOpenDate; casting DBNull to DateTime
                // throws InvalidCastException.
                dr["ROOpenDate"] = (DateTime)sdr["ROOpenDate"];
                dr["BAC"] = sdr["bac"];
                dr["Time_Type"] = sdr["laboroperationidtype"];
                dr["Time"] = sdr["laborallowancehours"];
                dr["Time_Code"] = sdr["laboroperationid"];
                dr["TimeComment"] = sdr["laboroperationcomment"];

                SERVICELABOR.Rows.Add(dr);
            }
            sdr.Close();
        }

        /// <summary>
        /// Copies serviceparts rows into SERVICEPARTS. Part_Source_Code is not read, so it stays at
        /// its empty default after a load.
        /// </summary>
        private void LoadRepairOrderParts()
        {
            SqlParameter[] parms = {
                                       MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, RONUM),
                                       MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOPENDATE),
                                       MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, BAC)

                                   };

            SqlDataReader sdr = MSSQLDbHelper.ExecuteReader("SELECT * FROM [serviceparts] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC", parms);
            while (sdr.Read())
            {
                DataRow dr = SERVICEPARTS.NewRow();
                dr["Line_Number"] = sdr["jobnum"];
                dr["Item_ID"] = sdr["itemid"];
                dr["Item_Quantity"] = sdr["itemqty"];
                dr["Part_Cost"] = Convert.ToDouble(sdr["partsprice"]);
                dr["Agent_Trade"] = sdr["agenttradeflag"];
                dr["Other_OEM_Part"] = sdr["otheroempart"];
                dr["Failed_Part"] = sdr["causalflag"];
                dr["Serial_Numbers"] = sdr["serialnumbers"];

                SERVICEPARTS.Rows.Add(dr);
            }
            sdr.Close();
        }

        /// <summary>
        /// Writes carrier, receipt and damage values onto existing job rows instead of adding rows.
        /// A row whose jobnum has no live job is skipped, and several rows for one job leave the
        /// last one's values.
        /// </summary>
        private void LoadRepairOrderTransportation()
        {
            SqlParameter[] parms = {
                                       MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, RONUM),
                                       MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOPENDATE),
                                       MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, BAC)

                                   };
            SqlDataReader sdr = MSSQLDbHelper.ExecuteReader("SELECT * FROM [transportation] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC", parms);
            while (sdr.Read())
            {
                // The cast requires jobnum to come back as a non-null int.
                DataRow dr = GetJobDataRow((int)sdr["jobnum"]);
                if (dr != null)
                {
                    dr["Carrier"] = sdr["TransportationCarrier"];
                    dr["Receipt_Num"] = sdr["receiptnum"];
                    dr["Receipt_Date"] = sdr["vehiclearrivaldate"];
                    dr["Damage_Code"] = sdr["damagecode"];
                }
            }
            sdr.Close();
        }

        /// <summary>
        /// Each warrantyclaim row updates the single header row's debit fields and the matching
        /// job's claim fields. Because every row writes the header, the last row read decides
        /// FullDebit, Adjustment and AdjustReason when jobs differ.
        /// </summary>
        private void LoadRepairOrderWarrantyClaim()
        {
            SqlParameter[] parms = {
                                       MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, RONUM),
                                       MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOPENDATE),
                                       MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, BAC)

                                   };
            SqlDataReader sdr = MSSQLDbHelper.ExecuteReader("SELECT * FROM [warrantyclaim] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC", parms);
            while (sdr.Read())
            {
                DataRow dr = REPAIRORDER.Rows[0];
                // GetBoolean accepts 1, Y, T, TRUE or YES, in any case and with surrounding
                // spaces; anything else is false. The string casts require both columns to be
                // non-null text.
                dr["FullDebit"] = GetBoolean((string)sdr["fulldebitind"]);
                dr["Adjustment"] = GetBoolean((string)sdr["PartialDebitInd"]);

                // The stored code is replaced by display text from LookupAdjustReason, which opens
                // its own connection for each row. Example: code AB with description X becomes "AB
                // - X". When the lookup finds nothing, the column becomes empty.
                string adjustReason = LookupAdjustReason(sdr["DebitReasonCode"].ToString());
                dr["AdjustReason"] = adjustReason;

                dr = GetJobDataRow((int)sdr["jobnum"]);
                if (dr != null)
                {
                    dr["Original_Install_Date"] = sdr["sparepartdate"];
                    dr["Original_Job_Card_Number"] = sdr["sparepartinvoicenum"];
                    dr["Original_Install_Milage"] = sdr["sparepartmilage"];
                    dr["Original_Install_MileageUnit"] = sdr["SparePartMilageUnits"];
                    dr["Cust_Part"] = sdr["cust_part"];
                    dr["Transaction_Flag"] = sdr["claimcategory"].ToString();

                    // WaiveDeductible is only set to true here, when the job's Comment_Type equals
                    // the auth type tested and the trimmed authcode is J; otherwise it keeps its
                    // default false. Both branches store authcode in Authorization_Code.
                    // Comment_Type must already be loaded, which the jobs-first order in Load
                    // ensures.
                    if (dr["Comment_Type"].ToString().Trim() == "GMAuth" && sdr["authcode"].ToString().Trim() == "J")
                    {
                        dr["WaiveDeductible"] = true;
                        dr["Authorization_Code"] = sdr["authcode"];
                    }
                    else
                    {
                        dr["Authorization_Code"] = sdr["authcode"];
                    }
                    dr["PreAuthNumber"] = sdr["preauthnumber"];
                    dr["OEMClaimNumber"] = sdr["claimnumber"];
                    dr["OEMClaimVersionNumber"] = sdr["claimversionnum"];
                }
            }
            sdr.Close();
        }

        /// <summary>
        /// Maps servicenetitems rows to NETITEMS. The single AdditionalInfo column carries two
        /// meanings. For service code NIC it goes to Rental_Reason and Additional_Info is blank;
        /// for any other code it goes to Additional_Info and Rental_Reason is blank.
        /// SaveRepairOrderNetItems makes the reverse choice, so each field survives a load and
        /// save.
        /// </summary>
        private void LoadRepairOrderNetItems()
        {
            SqlParameter[] parms = {
                                       MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, RONUM),
                                       MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOPENDATE),
                                       MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, BAC)

                                   };
            SqlDataReader sdr = MSSQLDbHelper.ExecuteReader("SELECT * FROM [servicenetitems] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC", parms);
            while (sdr.Read())
            {
                DataRow dr = NETITEMS.NewRow();
                dr["Line_Number"] = sdr["JobNum"];
                dr["Service_Code"] = sdr["ServiceCode"];
                dr["Description"] = sdr["description"];
                dr["Total_Cost"] = sdr["TotalCost"];
                dr["Invoice_Number"] = sdr["InvoiceNum"];
                if (sdr["ServiceCode"].ToString() != "NIC")
                    dr["Additional_Info"] = sdr["AdditionalInfo"];
                else
                    dr["Additional_Info"] = string.Empty;
                dr["Towing_Distance"] = sdr["TowingDistance"];
                dr["Rental_Days"] = sdr["RentalDays"];
                dr["Rental_Vin"] = sdr["RentalVin"];
                if (sdr["ServiceCode"].ToString() != "NIC")
                    dr["Rental_Reason"] = string.Empty;
                else
                    dr["Rental_Reason"] = sdr["AdditionalInfo"];
                NETITEMS.Rows.Add(dr);
            }
            sdr.Close();
        }

        /// <summary>
        /// Mirrors LoadRepairOrder against Archive_repairorder, with the same not-found exception
        /// and the same ClaimSubmitted rule.
        /// </summary>
        private void LoadRepairOrderArchive()
        {
            SqlParameter[] parms = {
                                       MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, RONUM),
                                       MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOPENDATE),
                                       MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, BAC)
                                   };
            SqlDataReader sdr = MSSQLDbHelper.ExecuteReader("SELECT * FROM [Archive_repairorder] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC", parms);
            if (!sdr.HasRows) throw new Exception("Invalid repair order number. '" + RONUM + "'");
            sdr.Read();
            DataRow dr = REPAIRORDER.NewRow();
            dr["RO_Num"] = sdr["ronum"];            // Repair order #
            dr["OpenDate"] = sdr["roopendate"];     // Repair order Open date
            dr["SecRefNum"] = sdr["referencenum"];       // Seconary reference #, used for rental car #
            dr["BAC"] = sdr["bac"];
            dr["VIN"] = sdr["vin"];
            dr["OtherOEM"] = sdr["otheroemvehicle"];
            dr["AdvisorNum"] = sdr["serviceadvisorid"];
            dr["AdvisorGMIN"] = sdr["serviceadvisorgmin"];
            dr["Mileage"] = sdr["milagein"];
            dr["MileageUnit"] = sdr["milageinunit"];
            dr["Name"] = sdr["name"];
            dr["FirstName"] = sdr["firstname"];
            dr["MiddleInitial"] = sdr["middleinit"];
            dr["LastName"] = sdr["lastname"];       // Last name of owner
            dr["HomePhone"] = sdr["homephone"];     // home phone of owner
            dr["LastPhone"] = sdr["workphone"];      // Work phone of owner
            dr["VehicleYear"] = sdr["vehicleyear"];
            dr["VehicleMake"] = sdr["vehiclemake"];
            dr["VehicleModel"] = sdr["vehiclemodel"];
            dr["ServiceBody"] = sdr["servicebody"];
            dr["ROStatus"] = sdr["rostatus"];

            // added so we know if this is a tourist repair order
            dr["ForeignTourist"] = sdr["ForeignTourist"];

            if (sdr.IsDBNull(sdr.GetOrdinal("claimsubmitteddate")))
            {
                dr["ClaimSubmitted"] = false;
                dr["ClaimSubmittedDate"] = DBNull.Value;
            }
            else
            {
                dr["ClaimSubmitted"] = true;
                dr["ClaimSubmittedDate"] = sdr["claimsubmitteddate"];
            }


            REPAIRORDER.Rows.Add(dr);
            sdr.Close();
        }

        /// <summary>
        /// Reads Archive_repairorderjob with the same column mapping and blank labor level default
        /// as LoadRepairOrderJobs.
        /// </summary>
        private void LoadRepairOrderJobsArchive()
        {
            SqlParameter[] parms = {
                                       MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, RONUM),
                                       MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOPENDATE),
                                       MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, BAC)

                                   };
            string query = "SELECT * FROM [Archive_repairorderjob] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC";
            SqlDataReader sdr = MSSQLDbHelper.ExecuteReader(query, parms);
            while (sdr.Read())
            {
                DataRow dr = REPAIRORDERJOB.NewRow();
                dr["Line_Number"] = sdr["jobnum"];
                dr["RO_Num"] = sdr["ronum"];
                dr["Open_Date"] = sdr["roopendate"];
                dr["Complete_Date"] = sdr["completiondate"];
                dr["BAC"] = sdr["bac"];
                dr["Transaction_Type"] = sdr["transactiontype"];
                dr["Fail_Code"] = sdr["causecode"];
                dr["Fail_Description"] = sdr["causedesc"];
                dr["Complaint_Code"] = sdr["complaintcode"];
                dr["Complaint_Description"] = sdr["complaintdesc"];
                dr["Correction_Description"] = sdr["correctiondesc"];
                dr["Comments"] = sdr["miscnotes"];
                dr["SelfAuthComments"] = sdr["selfauthnotes"];
                dr["PreAuthComments"] = sdr["preauthnotes"];
                dr["GMAuthComments"] = sdr["authnotes"];
                dr["Comment_Type"] = sdr["miscnotestype"];
                dr["Failed_Part"] = sdr["causalpartid"];
                dr["Failed_Part_Description"] = sdr["causalpartdesc"];
                dr["Add-On_Repair"] = sdr["addonrepairind"];
                dr["Complete_Date"] = sdr["completiondate"];
                dr["Labor_Op"] = sdr["laborop"];
                dr["Labor_Time"] = sdr["labortime"];
                dr["Other_Time"] = sdr["othertime"];
                dr["Repair_Download_Status"] = sdr["status"];
                dr["Claim_Type"] = sdr["claimtype"];
                dr["Labor_Level"] = sdr["laborlevel"];
                dr["Tech_No"] = sdr["technum"];
                dr["TechGMIN"] = sdr["techgmin"];
                dr["LaborOp_Dependency_Code"] = sdr["laboropdepend"];
                dr["Additional_LaborOp_Info"] = sdr["AddLaborOpInfo"];
                dr["LaborRate"] = sdr["laborrate"];
                dr["OrigJobNum"] = sdr["origjobnum"];

                // This was added so that if user prints PDF, claim will read this.
                dr["LineTotal"] = sdr["linetotal"];

                if (dr["Labor_Level"].ToString() == "") dr["Labor_Level"] = "A";

                REPAIRORDERJOB.Rows.Add(dr);
            }
            sdr.Close();
        }

        /// <summary>
        /// Copies Archive_servicelabor rows as LoadRepairOrderLabor does, including the requirement
        /// that ROOpenDate is non-null for the cast.
        /// </summary>
        private void LoadRepairOrderLaborArchive()
        {
            SqlParameter[] parms = {
                                       MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, RONUM),
                                       MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOPENDATE),
                                       MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, BAC)

                                   };
            SqlDataReader sdr = MSSQLDbHelper.ExecuteReader("SELECT * FROM [Archive_servicelabor] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC", parms);
            while (sdr.Read())
            {
                DataRow dr = SERVICELABOR.NewRow();
                dr["Line_Number"] = sdr["jobnum"];
                dr["RONum"] = sdr["ronum"];
                dr["ROOpenDate"] = (DateTime)sdr["ROOpenDate"];
                dr["BAC"] = sdr["bac"];
                dr["Time_Type"] = sdr["laboroperationidtype"];
                dr["Time"] = sdr["laborallowancehours"];
                dr["Time_Code"] = sdr["laboroperationid"];
                dr["TimeComment"] = sdr["laboroperationcomment"];

                SERVICELABOR.Rows.Add(dr);
            }
            sdr.Close();
        }

        private void LoadRepairOrderPartsArchive()
        {
            SqlParameter[] parms = {
                                       MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, RONUM),
                                       MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOPENDATE),
                                       MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, BAC)

                                   };

            SqlDataReader sdr = MSSQLDbHelper.ExecuteReader("SELECT * FROM [Archive_serviceparts] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC", parms);
            while (sdr.Read())
            {
                DataRow dr = SERVICEPARTS.NewRow();
                dr["Line_Number"] = sdr["jobnum"];
                dr["Item_ID"] = sdr["itemid"];
                dr["Item_Quantity"] = sdr["itemqty"];
                dr["Part_Cost"] = Convert.ToDouble(sdr["partsprice"]);
                dr["Agent_Trade"] = sdr["agenttradeflag"];
                dr["Other_OEM_Part"] = sdr["otheroempart"];
                dr["Failed_Part"] = sdr["causalflag"];
                dr["Serial_Numbers"] = sdr["serialnumbers"];

                SERVICEPARTS.Rows.Add(dr);
            }
            sdr.Close();
        }

        /// <summary>
        /// Same per-job merge as LoadRepairOrderTransportation, reading Archive_transportation and
        /// skipping rows with no live job.
        /// </summary>
        private void LoadRepairOrderTransportationArchive()
        {
            SqlParameter[] parms = {
                                       MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, RONUM),
                                       MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOPENDATE),
                                       MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, BAC)

                                   };
            SqlDataReader sdr = MSSQLDbHelper.ExecuteReader("SELECT * FROM [Archive_transportation] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC", parms);
            while (sdr.Read())
            {
                DataRow dr = GetJobDataRow((int)sdr["jobnum"]);
                if (dr != null)
                {
                    dr["Carrier"] = sdr["TransportationCarrier"];
                    dr["Receipt_Num"] = sdr["receiptnum"];
                    dr["Receipt_Date"] = sdr["vehiclearrivaldate"];
                    dr["Damage_Code"] = sdr["damagecode"];
                }
            }
            sdr.Close();
        }

        /// <summary>
        /// Same header and job updates as LoadRepairOrderWarrantyClaim, reading
        /// Archive_warrantyclaim. The reason text still comes from the AdjustmentReasonCodes lookup
        /// in the configured language.
        /// </summary>
        private void LoadRepairOrderWarrantyClaimArchive()
        {
            SqlParameter[] parms = {
                                       MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, RONUM),
                                       MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOPENDATE),
                                       MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, BAC)

                                   };
            SqlDataReader sdr = MSSQLDbHelper.ExecuteReader("SELECT * FROM [Archive_warrantyclaim] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC", parms);
            while (sdr.Read())
            {
                DataRow dr = REPAIRORDER.Rows[0];
                dr["FullDebit"] = GetBoolean((string)sdr["fulldebitind"]);
                dr["Adjustment"] = GetBoolean((string)sdr["PartialDebitInd"]);

                string adjustReason = LookupAdjustReason(sdr["DebitReasonCode"].ToString());
                dr["AdjustReason"] = adjustReason;

                dr = GetJobDataRow((int)sdr["jobnum"]);
                if (dr != null)
                {
                    dr["Original_Install_Date"] = sdr["sparepartdate"];
                    dr["Original_Job_Card_Number"] = sdr["sparepartinvoicenum"];
                    dr["Original_Install_Milage"] = sdr["sparepartmilage"];
                    dr["Original_Install_MileageUnit"] = sdr["SparePartMilageUnits"];
                    dr["Cust_Part"] = sdr["cust_part"];
                    dr["Transaction_Flag"] = sdr["claimcategory"].ToString();

                    if (dr["Comment_Type"].ToString().Trim() == "GMAuth" && sdr["authcode"].ToString().Trim() == "J")
                    {
                        dr["WaiveDeductible"] = true;
                        dr["Authorization_Code"] = sdr["authcode"];
                    }
                    else
                    {
                        dr["Authorization_Code"] = sdr["authcode"];
                    }
                    dr["PreAuthNumber"] = sdr["preauthnumber"];
                    dr["OEMClaimNumber"] = sdr["claimnumber"];
                    dr["OEMClaimVersionNumber"] = sdr["claimversionnum"];
                }
            }
            sdr.Close();
        }

        /// <summary>
        /// Archive_servicenetitems mapping with the same NIC split of AdditionalInfo into
        /// Rental_Reason or Additional_Info.
        /// </summary>
        private void LoadRepairOrderNetItemsArchive()
        {
            SqlParameter[] parms = {
                                       MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, RONUM),
                                       MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 25, ROOPENDATE),
                                       MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 25, BAC)

                                   };
            SqlDataReader sdr = MSSQLDbHelper.ExecuteReader("SELECT * FROM [Archive_servicenetitems] WHERE [ronum]=@RONUM AND [roopendate] = @OPENDATE AND BAC = @BAC", parms);
            while (sdr.Read())
            {
                DataRow dr = NETITEMS.NewRow();
                dr["Line_Number"] = sdr["JobNum"];
                dr["Service_Code"] = sdr["ServiceCode"];
                dr["Description"] = sdr["description"];
                dr["Total_Cost"] = sdr["TotalCost"];
                dr["Invoice_Number"] = sdr["InvoiceNum"];
                if (sdr["ServiceCode"].ToString() != "NIC")
                    dr["Additional_Info"] = sdr["AdditionalInfo"];
                else
                    dr["Additional_Info"] = string.Empty;
                dr["Towing_Distance"] = sdr["TowingDistance"];
                dr["Rental_Days"] = sdr["RentalDays"];
                dr["Rental_Vin"] = sdr["RentalVin"];
                if (sdr["ServiceCode"].ToString() != "NIC")
                    dr["Rental_Reason"] = string.Empty;
                else
                    dr["Rental_Reason"] = sdr["AdditionalInfo"];
                NETITEMS.Rows.Add(dr);
            }
            sdr.Close();
        }
        #endregion

        #region RO Save methods

        /// <summary>
        /// Writes the in-memory order back to the live tables. origBAC finds the rows as currently
        /// stored and BAC is the value written, so an order can move to a new BAC. ValidateRo fills
        /// VALIDATIONERRORS, but its count is not checked here, so the writes run whether or not
        /// errors were found.
        /// </summary>
        internal void Save(string origBAC, string RONum, string ROOpenDate, string BAC)
        {
            ValidateRo();
            // CalcTotals refreshes _TotalClaim so the header update carries the current sum of
            // line totals.
            CalcTotals();
            // Header first, then jobs. SaveRepairOrderJob deletes removed jobs and drops their
            // local child rows before the labor, parts and net item savers rewrite those tables
            // from memory. The warranty claim and transportation savers then write one row per job
            // that is still live.
            SaveRepairOrder(origBAC, RONum, ROOpenDate, BAC);
            SaveRepairOrderJob(origBAC, RONum, ROOpenDate, BAC);
            SaveRepairOrderLabor(origBAC, RONum, ROOpenDate, BAC);
            SaveRepairOrderParts(origBAC, RONum, ROOpenDate, BAC);
            SaveRepairOrderNetItems(origBAC, RONum, ROOpenDate, BAC);
            SaveRepairOrderWarrantyClaim(origBAC, RONum, ROOpenDate, BAC);
            // After the last saver, the AcceptChanges that follows turns Added jobs into Unchanged
            // and drops Deleted ones. Without it, a second Save would insert the same jobs again
            // and repeat the job deletes.
            SaveRepairOrderTransportation(origBAC, RONum, ROOpenDate, BAC);
            // accept changes to the changed PIR data rows
            _RepairOrder.AcceptChanges();
        }

        /// <summary>
        /// Updates the one header row. roParm holds the key (order number, open date and original
        /// BAC) and p the new values. These include the new BAC and a status recomputed from the
        /// in-memory jobs by GetRepairOrderStatus, so the header's own ROStatus column is not what
        /// gets written.
        /// </summary>
        private void SaveRepairOrder(string origBAC, string RONum, string ROOpenDate, string BAC)
        {
            // Rows[0] requires a loaded header row; on an object without one this throws
            // IndexOutOfRangeException.
            DataRow dr = REPAIRORDER.Rows[0];
            SqlParameter[] roParm = { MSSQLDbHelper.CreateSqlParameter("@RONum", SqlDbType.VarChar, 20, RONum), 
                                        MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime,0, ROOpenDate), 
                                        MSSQLDbHelper.CreateSqlParameter("@OriginalBac", SqlDbType.VarChar,11, origBAC)
                                    };
            SqlParameter[] p = { MSSQLDbHelper.CreateSqlParameter("@ReferenceNum", SqlDbType.VarChar, 11, dr["SecRefNum"]),
									MSSQLDbHelper.CreateSqlParameter("@VIN", SqlDbType.VarChar, 20, dr["VIN"]), 
                                    MSSQLDbHelper.CreateSqlParameter("@OtherOEMVehicle", SqlDbType.Bit, 11, dr["OtherOEM"]), 
                                    MSSQLDbHelper.CreateSqlParameter("@ServiceAdvisorID", SqlDbType.VarChar, 9, dr["AdvisorNum"]), 
                                    MSSQLDbHelper.CreateSqlParameter("@MilageIn", SqlDbType.Int, 11, dr["Mileage"]), 
                                    MSSQLDbHelper.CreateSqlParameter("@MilageInUnit", SqlDbType.VarChar, 1,dr["MileageUnit"] ),
                                    MSSQLDbHelper.CreateSqlParameter("@Name", SqlDbType.VarChar, 30, dr["Name"]), 
                                    MSSQLDbHelper.CreateSqlParameter("@FirstName", SqlDbType.VarChar, 10, dr["FirstName"]), 
                                    MSSQLDbHelper.CreateSqlParameter("@MiddleInit", SqlDbType.VarChar, 1, dr["MiddleInitial"]), 
                                    MSSQLDbHelper.CreateSqlParameter("@LastName", SqlDbType.VarChar, 15, dr["LastName"]), 
                                    MSSQLDbHelper.CreateSqlParameter("@HomePhone", SqlDbType.VarChar, 14, dr["HomePhone"]), 
                                    MSSQLDbHelper.CreateSqlParameter("@WorkPhone", SqlDbType.VarChar, 14, dr["LastPhone"]), 
                                    MSSQLDbHelper.CreateSqlParameter("@VehicleYear", SqlDbType.VarChar, 4, dr["VehicleYear"]),
                                    MSSQLDbHelper.CreateSqlParameter("@VehicleMake", SqlDbType.VarChar, 10, dr["VehicleMake"]),
                                    MSSQLDbHelper.CreateSqlParameter("@ServiceBody", SqlDbType.VarChar, 1, dr["ServiceBody"]), 
                                    MSSQLDbHelper.CreateSqlParameter("@ROStatus", SqlDbType.VarChar, 50, GetRepairOrderStatus(REPAIRORDERJOB)),
									MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, BAC),
                                    MSSQLDbHelper.CreateSqlParameter("@VehicleModel", SqlDbType.VarChar, 20, dr["VehicleModel"]),
                                    MSSQLDbHelper.CreateSqlParameter("@ServiceAdvisorGMIN", SqlDbType.VarChar, 20, dr["AdvisorGMIN"]),
                					MSSQLDbHelper.CreateSqlParameter("@ClaimTotal", SqlDbType.Money, 0, _TotalClaim),
                    				MSSQLDbHelper.CreateSqlParameter("@ForeignTourist", SqlDbType.Bit, 0, dr["ForeignTourist"]),
                                    null
								};
            // Because roParm is the key, a stored header whose BAC differs from origBAC is not
            // changed by this update.
            MSSQLDbHelper.ExecuteSqlUpdate("repairorder", p, roParm);
        }

        /// <summary>
        /// Syncs jobs by row state. Deleted rows are deleted in the database, Added rows are
        /// inserted, and every other live row, Unchanged or Modified, is updated, so every loaded
        /// job is rewritten on every save.
        /// </summary>
        private void SaveRepairOrderJob(string origBAC, string RONum, string ROOpenDate, string BAC)
        {
            SqlParameter[] roParm;
            SqlParameter[] p;

            // Delete job rows marked for deletion.
            DataRow[] dra = REPAIRORDERJOB.Select("", "", DataViewRowState.Deleted);
            // Select with DataViewRowState.Deleted returns only loaded rows marked by RemoveJob.
            // Added rows that were deleted are already gone from the table, so nothing is sent for
            // them.
            if (dra.Length > 0)
            {
                for (int i = 0; i < dra.Length; i++)
                {
                    // A Deleted row has no current version, so its line number must be read from
                    // DataRowVersion.Original.
                    int lineNum = (int)dra[i]["Line_Number", DataRowVersion.Original];
                    // DeleteJob removes the job from each job-level table, keyed by the original
                    // BAC. The local child rows are removed next, so the delete-and-reinsert
                    // savers that follow do not write them back under a job that no longer exists.
                    DeleteJob(RONUM, lineNum, ROOpenDate, origBAC, null);
                    // Remove any labors, parts and net items associated with this job
                    RemoveLaborForJob(lineNum);
                    RemovePartsForJob(lineNum);
                    RemoveNetItemsForJob(lineNum);
                }
            }

            foreach (DataRow dr in REPAIRORDERJOB.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    // _BaseTime takes this job's Labor_Time. Text that does not parse, including
                    // the empty text of DBNull, gives 0.
                    if (!decimal.TryParse(dr["Labor_Time"].ToString(), out _BaseTime))
                        _BaseTime = 0;

                    // Update key for this job: order number, this job's line number, open date and
                    // original BAC.
                    roParm = new SqlParameter[] {MSSQLDbHelper.CreateSqlParameter("@RONum", SqlDbType.VarChar, 20,RONum), 
                                            MSSQLDbHelper.CreateSqlParameter("@JobNum", SqlDbType.Int, 0,dr["Line_Number"]), 
                                                MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 0,ROOpenDate),
                                                MSSQLDbHelper.CreateSqlParameter("@OriginalBac", SqlDbType.VarChar, 11, origBAC)
                                        };
                    // Value parameters shared by insert and update. LineTotal is sent as 0 when it
                    // is blank or only spaces, and the currency is always sent empty.
                    p = new SqlParameter[] {MSSQLDbHelper.CreateSqlParameter("@TransactionType", SqlDbType.VarChar, 4, dr["Transaction_Type"]),
											   MSSQLDbHelper.CreateSqlParameter("@CauseCode", SqlDbType.VarChar, 4, dr["Fail_Code"]), 
											   MSSQLDbHelper.CreateSqlParameter("@CauseDesc", SqlDbType.VarChar, 4000, dr["Fail_Description"]), 
											   MSSQLDbHelper.CreateSqlParameter("@ComplaintCode", SqlDbType.VarChar, 4, dr["Complaint_Code"]), 
											   MSSQLDbHelper.CreateSqlParameter("@ComplaintDesc", SqlDbType.VarChar, 4000, dr["Complaint_Description"]), 
											   MSSQLDbHelper.CreateSqlParameter("@CorrectionDesc", SqlDbType.VarChar, 4000, dr["Correction_Description"]), 
											   MSSQLDbHelper.CreateSqlParameter("@MiscNotes", SqlDbType.VarChar, 4000, dr["Comments"]), 
											   MSSQLDbHelper.CreateSqlParameter("@SelfAuthNotes", SqlDbType.VarChar, 250, dr["SelfAuthComments"]), 
											   MSSQLDbHelper.CreateSqlParameter("@AuthNotes", SqlDbType.VarChar, 250, dr["GMAuthComments"]), 
											   MSSQLDbHelper.CreateSqlParameter("@PreAuthNotes", SqlDbType.VarChar, 250, dr["PreAuthComments"]), 
											   MSSQLDbHelper.CreateSqlParameter("@CausalPartID", SqlDbType.VarChar, 18, dr["Failed_Part"]),
											   MSSQLDbHelper.CreateSqlParameter("@CausalPartDesc", SqlDbType.VarChar, 250, dr["Failed_Part_Description"]), 
											   MSSQLDbHelper.CreateSqlParameter("@AddOnRepairInd", SqlDbType.Bit, 0, dr["Add-On_Repair"]), 
											   MSSQLDbHelper.CreateSqlParameter("@CompletionDate", SqlDbType.DateTime, 0, dr["Complete_Date"]), 
											   MSSQLDbHelper.CreateSqlParameter("@LaborTime", SqlDbType.Decimal, 0, dr["Labor_Time"]), 
											   MSSQLDbHelper.CreateSqlParameter("@OtherTime", SqlDbType.Decimal, 0, dr["Other_Time"]),
											   MSSQLDbHelper.CreateSqlParameter("@Status", SqlDbType.VarChar, 1, dr["Repair_Download_Status"]), 
											   MSSQLDbHelper.CreateSqlParameter("@ClaimType", SqlDbType.VarChar, 1, dr["Claim_Type"]), 
											   MSSQLDbHelper.CreateSqlParameter("@LaborLevel", SqlDbType.VarChar, 1, dr["Labor_Level"]), 
											   MSSQLDbHelper.CreateSqlParameter("@TechNum", SqlDbType.VarChar, 20, dr["Tech_No"]), 
											   MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, BAC), 
											   MSSQLDbHelper.CreateSqlParameter("@LaborOpDepend", SqlDbType.VarChar, 5, dr["LaborOp_Dependency_Code"]), 
											   MSSQLDbHelper.CreateSqlParameter("@AddLaborOpInfo", SqlDbType.VarChar, 256, dr["Additional_LaborOp_Info"]), 
											   MSSQLDbHelper.CreateSqlParameter("@MiscNotesType", SqlDbType.VarChar, 50, dr["Comment_Type"]), 
											   MSSQLDbHelper.CreateSqlParameter("@LaborRate", SqlDbType.Money, 0, dr["LaborRate"]), 
											   MSSQLDbHelper.CreateSqlParameter("@TechGMIN", SqlDbType.VarChar, 20, dr["TechGMIN"]),
											   MSSQLDbHelper.CreateSqlParameter("@LineTotal", SqlDbType.Money, 0, (dr["LineTotal"].ToString().Trim() != "") ? dr["LineTotal"] : (object)0),
											   MSSQLDbHelper.CreateSqlParameter("@LineTotalCurr", SqlDbType.VarChar, 10, ""),
											   MSSQLDbHelper.CreateSqlParameter("@LaborOp", SqlDbType.VarChar, 20, dr["Labor_Op"]),
											   MSSQLDbHelper.CreateSqlParameter("@OrigJobNum", SqlDbType.Int, 0, dr["OrigJobNum"])
																																  };
                    // Only jobs added since the last AcceptChanges are inserted. An insert needs
                    // the key columns that p lacks, so p1 supplies order number, job number and
                    // open date, while BAC is already in p.
                    if (dr.RowState == DataRowState.Added)
                    {
                        SqlParameter[] p1 = { MSSQLDbHelper.CreateSqlParameter("@RONum", SqlDbType.VarChar, 20, RONum), 
												MSSQLDbHelper.CreateSqlParameter("@JobNum", SqlDbType.Int, 0, dr["Line_Number"]), 
												MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 0, ROOpenDate) 
											};
                        // The insert array is p followed by p1: 30 value parameters and 3 key
                        // parameters give an array of 33.
                        SqlParameter[] insertParms = new SqlParameter[p.Length + p1.Length];
                        p.CopyTo(insertParms, 0);
                        p1.CopyTo(insertParms, p.Length);
                        MSSQLDbHelper.ExecuteSqlInsert("repairorderjob", insertParms, null);
                    }
                    else
                    {
                        // Rows are found by origBAC through roParm while p writes the new BAC, so
                        // a BAC change moves each job row.
                        MSSQLDbHelper.ExecuteSqlUpdate("repairorderjob", p, roParm);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the order's labor rows wholesale. All stored rows under the original BAC are
        /// deleted, then every in-memory row is inserted under the new BAC. LaborId numbers rows
        /// across the whole order in table order, not per job. Example: two rows for job 1 and one
        /// for job 2 get LaborId 1, 2 and 3.
        /// </summary>
        private void SaveRepairOrderLabor(string origBAC, string roNum, string roOpenDate, string BAC)
        {
            SqlParameter[] parm = { MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, roNum), 
                                      MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 0, roOpenDate),
                                      MSSQLDbHelper.CreateSqlParameter("@Bac", SqlDbType.VarChar, 11, origBAC)
                                  };
            // Deleting under origBAC and inserting under BAC leaves no labor rows under the old
            // BAC after a BAC change.
            MSSQLDbHelper.ExecuteSqlDelete("servicelabor", parm);
            int lId = 0;
            foreach (DataRow dr in SERVICELABOR.Rows)
            {
                lId++;
                SqlParameter[] p = { MSSQLDbHelper.CreateSqlParameter("@JobNum", SqlDbType.Int, 0, dr["Line_Number"]), 
                                       MSSQLDbHelper.CreateSqlParameter("@RONum", SqlDbType.VarChar, 20, roNum), 
                                       MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 0, roOpenDate), 
                                       MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, BAC), 
                                       MSSQLDbHelper.CreateSqlParameter("@LaborOperationIDType", SqlDbType.VarChar, 20, dr["Time_Type"]), 
                                       MSSQLDbHelper.CreateSqlParameter("@LaborOperationId", SqlDbType.VarChar, 9, dr["Time_Code"]), 
                                       MSSQLDbHelper.CreateSqlParameter("@LaborAllowanceHours", SqlDbType.Decimal, 0, dr["Time"]), 
                                       MSSQLDbHelper.CreateSqlParameter("@LaborOperationComment", SqlDbType.VarChar, 50, dr["TimeComment"]),
                                       MSSQLDbHelper.CreateSqlParameter("@LaborId", SqlDbType.Int, 0, lId)
                    									};
                MSSQLDbHelper.ExecuteSqlInsert("servicelabor", p, null);
            }
        }

        /// <summary>
        /// Same delete-and-reinsert scheme as labor: the original BAC for the delete and the new
        /// BAC for the inserts, without a row sequence number. PriceCurr is always sent empty, and
        /// Part_Source_Code is whatever the row holds.
        /// </summary>
        private void SaveRepairOrderParts(string origBAC, string RONum, string ROOpenDate, string BAC)
        {
            SqlParameter[] parm = { MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, RONum), 
				MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime,0, ROOpenDate), 
				MSSQLDbHelper.CreateSqlParameter("@Bac", SqlDbType.VarChar, 11, origBAC)};
            MSSQLDbHelper.ExecuteSqlDelete("serviceparts", parm);
            foreach (DataRow dr in SERVICEPARTS.Rows)
            {
                SqlParameter[] p = { MSSQLDbHelper.CreateSqlParameter("@JobNum", SqlDbType.Int, 0, dr["Line_Number"]), 
                                       MSSQLDbHelper.CreateSqlParameter("@RONum", SqlDbType.VarChar, 20, RONum), 
                                       MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 0, ROOpenDate), 
                                       MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, BAC), 
                                       MSSQLDbHelper.CreateSqlParameter("@ItemID", SqlDbType.VarChar, 18, dr["Item_ID"]), 
                                       MSSQLDbHelper.CreateSqlParameter("@ItemQty", SqlDbType.Int, 0, dr["Item_Quantity"]), 
                                       MSSQLDbHelper.CreateSqlParameter("@PartsPrice", SqlDbType.Money, 0, dr["Part_Cost"]), 
                                       MSSQLDbHelper.CreateSqlParameter("@PriceCurr", SqlDbType.VarChar, 50, ""),
                                       MSSQLDbHelper.CreateSqlParameter("@PartSourceCode", SqlDbType.VarChar, 11, dr["Part_Source_Code"]),
                                       MSSQLDbHelper.CreateSqlParameter("@OtherOEMPart", SqlDbType.VarChar, 11, dr["Other_OEM_Part"]), 
                                       MSSQLDbHelper.CreateSqlParameter("@CausalFlag", SqlDbType.Bit, 0, dr["Failed_Part"]), 
                                       MSSQLDbHelper.CreateSqlParameter("@SerialNumbers", SqlDbType.VarChar, 256, dr["Serial_Numbers"]), 
                                       MSSQLDbHelper.CreateSqlParameter("@AgentTradeFlag", SqlDbType.Bit, 0, dr["Agent_Trade"])
							};
                MSSQLDbHelper.ExecuteSqlInsert("serviceparts", p, null);
            }
        }

        /// <summary>
        /// Delete-and-reinsert of net items. For service code NIC, AdditionalInfo receives
        /// Rental_Reason; for other codes it receives Additional_Info. This reverses the split made
        /// when loading.
        /// </summary>
        private void SaveRepairOrderNetItems(string origBAC, string RONum, string ROOpenDate, string BAC)
        {
            SqlParameter[] parm = { MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, RONum), 
				MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime,0, ROOpenDate), 
				MSSQLDbHelper.CreateSqlParameter("@Bac", SqlDbType.VarChar,11, origBAC)
				};
            MSSQLDbHelper.ExecuteSqlDelete("servicenetitems", parm);
            foreach (DataRow dr in NETITEMS.Rows)
            {
                SqlParameter[] p = { MSSQLDbHelper.CreateSqlParameter("@JobNum", SqlDbType.Int, 0, dr["Line_Number"]), 
									   MSSQLDbHelper.CreateSqlParameter("@RONum", SqlDbType.VarChar, 20, RONum), 
									   MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 0, ROOpenDate), 
									   MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, BAC), 
									   MSSQLDbHelper.CreateSqlParameter("@ServiceCode", SqlDbType.VarChar, 18, dr["Service_Code"]), 
									   MSSQLDbHelper.CreateSqlParameter("@Description", SqlDbType.VarChar, 50, dr["Description"]), 
									   MSSQLDbHelper.CreateSqlParameter("@TotalCost", SqlDbType.Money, 0, dr["Total_Cost"]), 
									   MSSQLDbHelper.CreateSqlParameter("@InvoiceNum", SqlDbType.VarChar, 50, dr["Invoice_Number"]),
									   (dr["Service_Code"].ToString()=="NIC")?
									   MSSQLDbHelper.CreateSqlParameter("@AdditionalInfo", SqlDbType.VarChar, 50, dr["Rental_Reason"]):
									   MSSQLDbHelper.CreateSqlParameter("@AdditionalInfo", SqlDbType.VarChar, 50, dr["Additional_Info"]),
									   MSSQLDbHelper.CreateSqlParameter("@TowingDistance", SqlDbType.Int, 0, dr["Towing_Distance"]), 
									   MSSQLDbHelper.CreateSqlParameter("@RentalDays", SqlDbType.Int, 0, dr["Rental_Days"]), 
									   MSSQLDbHelper.CreateSqlParameter("@RentalVin", SqlDbType.VarChar, 50, dr["Rental_Vin"])
									};
                MSSQLDbHelper.ExecuteSqlInsert("servicenetitems", p, null);
            }
        }

        private void SaveRepairOrderWarrantyClaim(string origBAC, string RONum, string ROOpenDate, string BAC)
        {
            SqlParameter[] parms = { MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, RONum), 
									   MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime,0, ROOpenDate), 
									   MSSQLDbHelper.CreateSqlParameter("@Bac", SqlDbType.VarChar,11, origBAC)
									   };
            // Warranty claim rows are fully rebuilt, one per live job, with claim number and
            // version taken from each job's OEM columns.
            MSSQLDbHelper.ExecuteSqlDelete("warrantyclaim", parms);
            // The header's FullDebit, Adjustment and AdjustReason are written onto every job's
            // claim row, so each row carries the same debit values. AdjustReason holds display
            // text whose first three characters are the code padded by LookupAdjustReason, and it
            // goes to a three-character parameter.
            DataRow dr1 = REPAIRORDER.Rows[0];
            foreach (DataRow dr in REPAIRORDERJOB.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    // The auth code depends on Comment_Type. Self sends the job's
                    // Authorization_Code. The other auth type with WaiveDeductible set sends J,
                    // which the loader maps back to WaiveDeductible. Anything else sends an empty
                    // string. PreAuthNumber is kept only for the pre-auth type. Columns not
                    // tracked here are sent as empty strings.
                    SqlParameter[] p = { MSSQLDbHelper.CreateSqlParameter("@JobNum", SqlDbType.Int, 0, dr["Line_Number"]), 
											MSSQLDbHelper.CreateSqlParameter("@RONum", SqlDbType.VarChar, 20, RONum), 
											MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 0, ROOpenDate), 
											MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, BAC), 
											MSSQLDbHelper.CreateSqlParameter("@ClaimNumber", SqlDbType.VarChar, 12, dr["OEMClaimNumber"].ToString()), 
											null,
											MSSQLDbHelper.CreateSqlParameter("@FullDebitInd", SqlDbType.VarChar, 1, dr1["FullDebit"]),
											MSSQLDbHelper.CreateSqlParameter("@PartialDebitInd", SqlDbType.VarChar, 1, dr1["Adjustment"]),
											MSSQLDbHelper.CreateSqlParameter("@DebitReasonCode", SqlDbType.VarChar, 3, dr1["AdjustReason"]),
											MSSQLDbHelper.CreateSqlParameter("@SparePartDate", SqlDbType.DateTime, 0, dr["Original_Install_Date"]),
											MSSQLDbHelper.CreateSqlParameter("@SparePartInvoiceNum", SqlDbType.VarChar, 20, dr["Original_Job_Card_Number"]),
											MSSQLDbHelper.CreateSqlParameter("@SparePartMilage", SqlDbType.Int, 0, dr["Original_Install_Milage"]),
											MSSQLDbHelper.CreateSqlParameter("@SparePartMilageUnits", SqlDbType.VarChar, 1, dr["Original_Install_MileageUnit"]),
											MSSQLDbHelper.CreateSqlParameter("@Cust_Part", SqlDbType.Money, 0, dr["Cust_Part"]),
											MSSQLDbHelper.CreateSqlParameter("@AuthorizationRequestReason", SqlDbType.VarChar, 250,""),
											MSSQLDbHelper.CreateSqlParameter("@ClaimCategory", SqlDbType.VarChar, 4, dr["Transaction_Flag"]),
											(dr["Comment_Type"].ToString()=="Self")?
											MSSQLDbHelper.CreateSqlParameter("@AuthCode", SqlDbType.VarChar, 30, dr["Authorization_Code"]):
                                            (dr["Comment_Type"].ToString()=="GMAuth" && (bool)dr["WaiveDeductible"])?
                                            MSSQLDbHelper.CreateSqlParameter("@AuthCode", SqlDbType.VarChar, 30, "J"):
                                            MSSQLDbHelper.CreateSqlParameter("@AuthCode", SqlDbType.VarChar, 30, string.Empty),
											(dr["Comment_Type"].ToString()=="GMPreAuth")?
											MSSQLDbHelper.CreateSqlParameter("@PreAuthNumber", SqlDbType.VarChar, 30, dr["PreAuthNumber"]):
											MSSQLDbHelper.CreateSqlParameter("@PreAuthNumber", SqlDbType.VarChar, 30, string.Empty),
											MSSQLDbHelper.CreateSqlParameter("@ClaimVersionNum", SqlDbType.VarChar, 4, dr["OEMClaimVersionNumber"]),
											MSSQLDbHelper.CreateSqlParameter("@ClaimType", SqlDbType.VarChar, 4,""),
											MSSQLDbHelper.CreateSqlParameter("@AdditionalCreditInd", SqlDbType.VarChar, 1, ""),
											MSSQLDbHelper.CreateSqlParameter("@AdjustmentReasonCode", SqlDbType.VarChar, 3,""),											
											MSSQLDbHelper.CreateSqlParameter("@AuthorizationRequestInd", SqlDbType.VarChar, 1,"")
									   };
                    MSSQLDbHelper.ExecuteSqlInsert("warrantyclaim", p, null);
                }
            }
        }

        /// <summary>
        /// Rebuilds transportation as one row per live job, including jobs without carrier data.
        /// The delete and inserts take the order number from _RONum, and the inserts take the open
        /// date from _ROOpenDate, the fields set by GetKeyValues. The RONum and ROOpenDate
        /// arguments are not used for those values here.
        /// </summary>
        private void SaveRepairOrderTransportation(string origBAC, string RONum, string ROOpenDate, string BAC)
        {

            SqlParameter[] parms = { MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, _RONum), 
									   MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime,0, ROOpenDate), 
									   MSSQLDbHelper.CreateSqlParameter("@Bac", SqlDbType.VarChar,11, origBAC)
									   };
            // Every stored transportation row of the order under the original BAC is removed
            // before the per-job inserts.
            MSSQLDbHelper.ExecuteSqlDelete("transportation", parms);

            foreach (DataRow dr in REPAIRORDERJOB.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    SqlParameter[] p = { MSSQLDbHelper.CreateSqlParameter("@JobNum", SqlDbType.Int, 0, dr["Line_Number"]), 
									   MSSQLDbHelper.CreateSqlParameter("@RONum", SqlDbType.VarChar, 20, _RONum), 
									   MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime,0, _ROOpenDate), 
									   MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, BAC),
									   MSSQLDbHelper.CreateSqlParameter("@ClaimNumber", SqlDbType.VarChar, 0,""),
									   MSSQLDbHelper.CreateSqlParameter("@TransportationCarrier", SqlDbType.VarChar, 0,dr["Carrier"]),
									   MSSQLDbHelper.CreateSqlParameter("@ReceiptNum", SqlDbType.VarChar, 0,dr["Receipt_Num"]),
									   MSSQLDbHelper.CreateSqlParameter("@VehicleArrivalDate", SqlDbType.VarChar, 0,dr["Receipt_Date"]),
									   MSSQLDbHelper.CreateSqlParameter("@DamageCode", SqlDbType.VarChar, 0,dr["Damage_Code"])
									   };
                    MSSQLDbHelper.ExecuteSqlInsert("transportation", p, null);
                }
            }
        }
        #endregion

        #region Validation functions (on save method name provides the data table)

        /// <summary>
        /// Collects error messages, stores them in _ValidationErrors and returns their count; 0
        /// means none, and VALIDATIONERRORS is then null. Keys are refreshed from the header row
        /// first, so the checks see the header's values rather than the arguments Load was given.
        /// </summary>
        internal int ValidateRo()
        {
            _ValidationErrors = null;
            ArrayList al = new ArrayList();
            GetKeyValues();

            // Blank or all-space keys count as missing.
            if (_RONum.Trim() == "")
            {
                al.Add("Missing repair order number.");
            }
            if (_BAC.Trim() == "")
            {
                al.Add("Missing BAC code.");
            }
            if (_ROOpenDate.ToString().Trim() == "")
            {
                al.Add("Missing repair order open date.");
            }
            // The VIN must be at least 17 characters unless some live job is ZPTC. For example, a
            // 10-character VIN passes only when ZTPC() is true.
            if (_VIN.Length < 17 && !ZTPC())
            {
                al.Add("Missing VIN.");
            }

            // Sums Cust_Part over live jobs. Each value is unboxed as decimal, so the column must
            // hold a decimal and not DBNull.
            decimal detailCustPart = new decimal(0);
            // Calc total cust part from jobs
            for (int j = 0; j < REPAIRORDERJOB.Rows.Count; j++)
            {
                if (REPAIRORDERJOB.Rows[j].RowState != DataRowState.Deleted)
                {
                    detailCustPart = detailCustPart + (decimal)REPAIRORDERJOB.Rows[j]["Cust_Part"];
                }
            }

            // see if there are any duductibles - header level
            SqlConnection cn = new SqlConnection(GWMConfigManager.ConnectionString);
            // Errors from the deductible query are passed to modComm.HandleException and not
            // rethrown, so validation goes on to the job checks. The finally blocks close the
            // reader and the connection either way.
            try
            {
                cn.Open();
                // The batch sums DeductibleAmount for this order into a variable and returns it as
                // one row. SUM over no rows yields NULL, which the DBNull test below handles.
                SqlCommand cmd = new SqlCommand("DECLARE @DEDUCT_AMT money; \r\n" +
                                                                "SELECT @DEDUCT_AMT = SUM(DeductibleAmount) \r\n" +
                                                                "FROM Deductible WHERE RONum = @RONUM AND ROOpenDate = @OPENDATE AND BAC = @BAC \r\n" +
                                                                "SELECT 'ReturnStatus' = @DEDUCT_AMT;", cn);
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, _RONum));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, _ROOpenDate));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _BAC));
                SqlDataReader dr = cmd.ExecuteReader();
                try
                {
                    if (dr.HasRows)
                    {
                        dr.Read();
                        // The DBNull test comes first because GetDecimal throws on a NULL value.
                        if (dr[0] != DBNull.Value)
                        {
                            dr.GetDecimal(0);
                        }
                    }
                }
                catch (Exception e)
                {
                    modComm.HandleException(e, "Validate");
                }
                finally
                {
                    dr.Close();
                }
            }
            catch (Exception e)
            {
                modComm.HandleException(e, "Validate");
            }
            finally
            {
                cn.Close();
            }
            // repair level validation
            ValidateRoJobs(ref al);

            // return
            if (al.Count > 0)
            {
                // ToArray(typeof(string)) yields a string[] because every entry added is a string
                // message.
                _ValidationErrors = (string[])al.ToArray(typeof(string));
                return _ValidationErrors.Length;
            }
            return 0;
        }

        /// <summary>
        /// Adds one message per live job with an empty Labor_Op, for example "Missing LaborOp on
        /// Job #2.", and returns how many messages it added. A job with a message has
        /// Repair_Download_Status cleared, which GetRepairOrderStatus counts with the
        /// ready-to-print statuses. Because Save validates first, the cleared status is the one
        /// written.
        /// </summary>
        private int ValidateRoJobs(ref ArrayList al)
        {
            int count1 = al.Count;
            foreach (DataRow dr in REPAIRORDERJOB.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    int count = al.Count;
                    if (dr["Labor_Op"].ToString() == "")
                    {
                        al.Add("Missing LaborOp on Job #" + dr["Line_Number"].ToString() + ".");
                    }

                    // Comparing with the count taken before this job's checks means more checks
                    // can be added above, and the status is still cleared only for jobs that
                    // produced a message.
                    if (al.Count > count)
                    {
                        dr["Repair_Download_Status"] = "";
                    }
                }
            }
            return al.Count - count1;
        }

        /// <summary>
        /// True when at least one live job has Transaction_Type exactly ZPTC (case-sensitive), as
        /// AddJob sets for long order numbers. Loaded jobs carry their stored transactiontype.
        /// </summary>
        internal bool ZTPC()
        {
            bool isZTPC = false;
            foreach (DataRow dr in REPAIRORDERJOB.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if (dr["Transaction_Type"].ToString() == "ZPTC")
                    {
                        isZTPC = true;
                    }
                }
            }
            return isZTPC;
        }
        #endregion

        #region Methods

        /// <summary>
        /// DataSet.WriteXml with only a file name writes the rows of all five tables as XML without
        /// a schema.
        /// </summary>
        internal void WriteDataSetXml(string fileName)
        {
            _RepairOrder.WriteXml(fileName);
        }

        /// <summary>
        /// Returns copies of the job's labor rows in a new table with the labor schema, so a caller
        /// can edit them without touching SERVICELABOR. ImportRow keeps each row's values and
        /// state, and the filter text is built from the int, for example Line_Number=3.
        /// </summary>
        internal DataTable GetLaborForJob(int lineNumber)
        {
            DataTable dtLabor = CreateLaborDT();
            DataRow[] jobLabor = SERVICELABOR.Select("Line_Number=" + lineNumber.ToString());

            for (int i = 0; i < jobLabor.Length; i++)
            {
                dtLabor.ImportRow(jobLabor[i]);
            }

            return dtLabor;
        }

        /// <summary>
        /// Rows.Remove drops rows outright instead of marking them Deleted. This suits labor, which
        /// is saved by deleting and reinserting all rows, so no per-row delete is needed.
        /// </summary>
        internal void RemoveLaborForJob(int lineNumber)
        {
            // iterate backwards to allow deletion of rows without changing the array indexing
            for (int i = SERVICELABOR.Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = SERVICELABOR.Rows[i];
                if (lineNumber == (int)dr["Line_Number"])
                {
                    SERVICELABOR.Rows.Remove(dr);
                }
            }
        }

        /// <summary>
        /// Copies every row of dtLabor into SERVICELABOR under lineNumber. Line_Number is set on
        /// the caller's rows before import, so the passed table changes too. Existing rows for that
        /// job are kept, so replacing rather than adding needs RemoveLaborForJob first.
        /// </summary>
        internal void ImportLaborForJob(int lineNumber, DataTable dtLabor)
        {
            foreach (DataRow dr in dtLabor.Rows)
            {
                dr["Line_Number"] = lineNumber;
                SERVICELABOR.ImportRow(dr);
            }
        }

        /// <summary>
        /// Detached copies of the job's parts in a new parts-schema table; Select leaves out
        /// Deleted rows by default.
        /// </summary>
        internal DataTable GetPartsForJob(int lineNumber)
        {
            DataTable dtParts = CreatePartsDT();
            DataRow[] jobParts = SERVICEPARTS.Select("Line_Number=" + lineNumber.ToString());

            for (int i = 0; i < jobParts.Length; i++)
            {
                dtParts.ImportRow(jobParts[i]);
            }

            return dtParts;
        }

        /// <summary>
        /// Removes the job's parts outright, walking backwards so removals do not shift rows not
        /// yet visited. SaveRepairOrderJob also calls this for deleted jobs.
        /// </summary>
        internal void RemovePartsForJob(int lineNumber)
        {
            // iterate backwards to allow deletion of rows without changing the array indexing
            for (int i = SERVICEPARTS.Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = SERVICEPARTS.Rows[i];
                if (lineNumber == (int)dr["Line_Number"])
                {
                    SERVICEPARTS.Rows.Remove(dr);
                }
            }
        }

        /// <summary>
        /// Imports the caller's part rows under lineNumber, after setting their Line_Number.
        /// Deleted rows are skipped, because setting a value on a Deleted row throws.
        /// </summary>
        internal void ImportPartsForJob(int lineNumber, DataTable dtParts)
        {
            foreach (DataRow dr in dtParts.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    dr["Line_Number"] = lineNumber;
                    SERVICEPARTS.ImportRow(dr);
                }
            }
        }
        /// <summary>
        /// Detached copies of the job's net items in a new table with the net item schema, ready to
        /// edit and import back.
        /// </summary>
        internal DataTable GetNetItemsForJob(int lineNumber)
        {
            DataTable dtNetItems = CreateNetItemsDT();
            DataRow[] jobNetItems = NETITEMS.Select("Line_Number=" + lineNumber.ToString());

            for (int i = 0; i < jobNetItems.Length; i++)
            {
                dtNetItems.ImportRow(jobNetItems[i]);
            }

            return dtNetItems;
        }

        /// <summary>
        /// Removes the job's net items outright. Since net items are saved by delete and reinsert,
        /// removed rows simply stop being written.
        /// </summary>
        internal void RemoveNetItemsForJob(int lineNumber)
        {
            // iterate backwards to allow deletion of rows without changing the array indexing
            for (int i = NETITEMS.Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = NETITEMS.Rows[i];
                if (lineNumber == (int)dr["Line_Number"])
                {
                    NETITEMS.Rows.Remove(dr);
                }
            }
        }

        /// <summary>
        /// Imports the caller's net item rows under lineNumber, skipping Deleted rows and changing
        /// Line_Number on the caller's rows before copying.
        /// </summary>
        internal void ImportNetItemsForJob(int lineNumber, DataTable dtNetItems)
        {
            foreach (DataRow dr in dtNetItems.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    dr["Line_Number"] = lineNumber;
                    NETITEMS.ImportRow(dr);
                }
            }
        }
        #endregion

        #region Claim Calculation

        /// <summary>
        /// Recomputes _TotalClaim as the sum of LineTotal over non-deleted jobs, counting text that
        /// does not parse as 0. Example: totals "12.50", "" and "abc" give 12.50.
        /// </summary>
        internal void CalcTotals()
        {
            CalcClear();

            foreach (DataRow drJob in _RepairOrder.Tables["repairs"].Rows)
            {
                // Comparing the state's name is the same test as RowState != DataRowState.Deleted.
                if (drJob.RowState.ToString() != "Deleted")
                {
                    decimal i = 0;
                    // decimal.TryParse uses the current culture, so the decimal separator in
                    // stored totals must match it.
                    if (!decimal.TryParse(drJob["LineTotal"].ToString(), out i))
                        i = 0;
                    _TotalClaim += i;
                }
            }
        }

        /// <summary>
        /// Zeroes the total; CalcTotals calls this first so repeated calls do not add up.
        /// </summary>
        internal void CalcClear()
        {
            _TotalClaim = 0;
        }
        #endregion

        #region Helper functions

        /// <summary>
        /// Upper-cases and trims before matching, so " yes " is true while "N", "0" or "" are
        /// false. A null argument throws on ToUpper.
        /// </summary>
        private bool GetBoolean(string value)
        {
            value = value.ToUpper().Trim();
            switch (value)
            {
                case "1":
                case "Y":
                case "T":
                case "TRUE":
                case "YES":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Resets the key fields to blank strings and today. If there is a header row, it then
        /// copies RO_Num, BAC, OpenDate and VIN from it. The casts require those header values to
        /// be non-null; a NULL vin, bac or roopendate from the database makes the cast throw.
        /// </summary>
        private void GetKeyValues()
        {
            _RONum = "";
            _BAC = "";
            _ROOpenDate = System.DateTime.Today;
            _VIN = "";

            if (REPAIRORDER.Rows.Count == 0)
                return;

            DataRow dr = REPAIRORDER.Rows[0];
            _RONum = (string)dr["RO_Num"];
            _BAC = (string)dr["BAC"];
            _ROOpenDate = (DateTime)dr["OpenDate"];
            _VIN = (string)dr["VIN"];
        }

        /// <summary>
        /// Returns the DataRow for the specified repair order job.
        /// </summary>
        internal DataRow GetJobDataRow(int lineNumber)
        {
            // Linear scan for the first live job with the line number. It returns null when there
            // is none, and the transportation and warranty loaders then skip the data.
            foreach (DataRow dr in REPAIRORDERJOB.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if ((int)dr["Line_Number"] == lineNumber)
                    {
                        return dr;
                    }
                }
            }
            return null;
        }

        internal DataRow GetJobBaseLabor(int lineNumber)
        {
            // Shortcut for the job's labor row whose Time_Type is BASE, in any letter case.
            return GetJobLaborDataRowByType(lineNumber, "BASE");
        }

        internal DataRow GetJobLaborDataRowByType(int lineNumber, string laborType)
        {
            // Returns the first labor row for the job whose Time_Type equals laborType ignoring
            // case, or null. The string cast requires Time_Type to be non-null; rows from NewRow
            // have the empty default.
            foreach (DataRow dr in SERVICELABOR.Rows)
            {
                if ((int)dr["Line_Number"] == lineNumber && String.Compare((string)dr["Time_Type"], laborType, true) == 0)
                {
                    return dr;
                }
            }
            return null;
        }

        /// <summary>
        /// Recomputes and stores ROStatus in the database for every header row with this number. It
        /// reads job statuses from the database, not from an in-memory object.
        /// </summary>
        internal static void SetRepairOrderStatus(string ronum)
        {
            // The order-number parameter is created once and reused, first for the header query
            // and then as the first key parameter of each per-header update.
            SqlParameter[] numParm = { MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, ronum) };
            // Orders of other dealers or open dates may share the number, so each one takes the
            // status of its own jobs.
            foreach (DataRow ro in MSSQLDbHelper.ExecuteDataTable("SELECT [roopendate], [bac] FROM [repairorder] WHERE [ronum]=@RONUM", numParm).Rows)
            {
                // Each header is matched with its own jobs using the open date and BAC from that
                // header row.
                SqlParameter[] roParm = { numParm[0],
                                          MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 0, ro["roopendate"]),
                                          MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, ro["bac"]) };
                // The status column is aliased to Repair_Download_Status, the name
                // GetRepairOrderStatus reads, so the same rule serves database rows and in-memory
                // job tables.
                DataTable dt = MSSQLDbHelper.ExecuteDataTable("SELECT [jobnum], [status] AS [Repair_Download_Status] FROM [repairorderjob] WHERE [ronum]=@RONUM AND [roopendate]=@ROOpenDate AND [bac]=@BAC", roParm);
                string rostatus = GetRepairOrderStatus(dt);
                // A one-character parameter is enough for the P, R or empty value that
                // GetRepairOrderStatus returns.
                SqlParameter[] p = { MSSQLDbHelper.CreateSqlParameter("@ROSTATUS", SqlDbType.VarChar, 1, rostatus) };
                MSSQLDbHelper.ExecuteSqlUpdate("repairorder", p, roParm);
            }
        }

        /// <summary>
        /// Counts live jobs by Repair_Download_Status, trimmed and upper-cased, then picks the
        /// order status: P when every live job is P, else R when any job is R, else empty. Example:
        /// statuses P, P, R give three jobs, two P and one R, so the result is R. With no live jobs
        /// both counts are zero, so the result is P. Other letters count only toward the total.
        /// </summary>
        internal static string GetRepairOrderStatus(System.Data.DataTable repairorderjob)
        {
            string rostatus = "";
            int i = 0; // i=number of jobs
            int c = 0; // c=ready to print
            int n = 0; // n=GM review
            int p = 0; // p=printed
            int e = 0; // e=error
            int u = 0; // u=uploaded
            foreach (DataRow dr in repairorderjob.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    i++;
                    switch (dr["Repair_Download_Status"].ToString().Trim().ToUpper())
                    {
                        case "":
                        case "A":
                        case "H":
                        case "N":
                            c++;
                            break;
                        case "R":
                            n++;
                            break;
                        case "P":
                            p++;
                            break;
                        case "E":
                            e++;
                            break;
                        case "U":
                            u++;
                            break;
                    }
                }
            }

            // check if all jobs are printed other wise check if >0 that are in GM review
            //  otherwise blanks ready to print
            if (i == p)
            {
                rostatus = "P";
            }
            else if (n > 0)
            {
                rostatus = "R";
            }
            else if (u > 0)
            {
                rostatus = "";
            }
            else
            {
                rostatus = "";
            }

            return rostatus;
        }

        /// <summary>
        /// Returns "code - description" for the debit reason code in the configured language, with
        /// the code padded to three characters. Example: code A and description X give "A   - X".
        /// It returns an empty string when no row matches, or after a database error has been
        /// passed to modComm.HandleException.
        /// </summary>
        internal static string LookupAdjustReason(string AdjustmentCode)
        {
            string strReason = string.Empty;
            SqlConnection cn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("SELECT DebitReasonCode, ReasonDescription FROM AdjustmentReasonCodes WHERE \r\n" +
                                                         "LanguageCode = @LANGUAGE AND DebitReasonCode = @DEBITREASON", cn);
                // The language code comes from configuration, so the description text follows the
                // configured language.
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@LANGUAGE", SqlDbType.VarChar, 10, GWMConfigManager.Settings.LanguageCode));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@DEBITREASON", SqlDbType.VarChar, 5, AdjustmentCode));
                SqlDataReader dr = cmd.ExecuteReader();
                try
                {
                    if (dr.HasRows)
                    {
                        dr.Read();
                        StringBuilder reason = new StringBuilder();

                        reason.Append(dr[0].ToString().PadRight(3));
                        reason.Append(" - ");
                        reason.Append(dr[1].ToString());

                        strReason = reason.ToString();
                    }
                }
                catch (Exception e)
                {
                    modComm.HandleException(e, "LookupAdjustReason");
                }
                finally
                {
                    dr.Close();
                }
            }
            catch (Exception e)
            {
                modComm.HandleException(e, "LookupAdjustReason");
            }
            finally
            {
                cn.Close();
            }
            return strReason;
        }
        #endregion

        #region delete methods
        /// <summary>
        /// Deletes a whole order outside any transaction by passing null to the four-argument
        /// overload.
        /// </summary>
        internal static void Delete(string ro, string opendate, string bac)
        {
            Delete(ro, opendate, bac, null);
        }

        /// <summary>
        /// Removes every row for the order from nine tables with one DELETE per table, run under st
        /// when one is given. Null arguments become empty strings, and the open date is sent as
        /// text of up to 50 characters.
        /// </summary>
        internal static void Delete(string rolist, string opendate, string bac, SqlTransaction st)
        {
            // Job-level tables come first, then the header repairorder, then sublets and
            // deductible.
            string[] delTables = { "repairorderjob", "serviceparts", "servicelabor", "servicenetitems", "warrantyclaim", "transportation", "repairorder", "sublets", "deductible" };
            for (int i = 0; i < delTables.Length; i++)
            {
                // A fresh parameter array is created for each statement.
                SqlParameter[] parms = { MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, rolist ?? ""),
                                           MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.VarChar, 50, opendate ?? ""),
                                           MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, bac ?? "")
                                       };
                string strSql = "DELETE FROM [" + delTables[i] + "] WHERE [ronum] = @RONUM AND [roopendate] = @OPENDATE AND [bac] = @BAC";
                MSSQLDbHelper.ExecuteNonQuery(strSql, parms, st);
            }
        }

        /// <summary>
        /// Deletes one job's rows from seven tables, keyed by order number, job number, open date
        /// and original BAC. The header, the deductible rows and other jobs are left alone, and the
        /// same parameter array is passed to every statement.
        /// </summary>
        internal static void DeleteJob(string ro, int lineNumber, string ROOpenDate, string origBAC, SqlTransaction st)
        {
            string[] delTables = { "repairorderjob", "serviceparts", "servicelabor", "servicenetitems", "warrantyclaim", "transportation", "sublets" };
            SqlParameter[] parms = { MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, ro), 
									   MSSQLDbHelper.CreateSqlParameter("@JOBNUM", SqlDbType.Int, 0, lineNumber), 
									   MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 11, ROOpenDate), 
									   MSSQLDbHelper.CreateSqlParameter("@OriginalBac", SqlDbType.VarChar,11, origBAC)
									   };
            for (int i = 0; i < delTables.Length; i++)
            {
                string strSql = "DELETE FROM [" + delTables[i] + "] WHERE [ronum]=@RONUM AND [jobnum]=@JOBNUM AND [ROOpenDate] = @ROOpenDate AND BAC = @OriginalBac";
                MSSQLDbHelper.ExecuteNonQuery(strSql, parms, st);
            }
        }
        #endregion
    }
}

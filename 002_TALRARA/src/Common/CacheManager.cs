/*
 * Keeps lookup tables and values shared across the application in static fields. LoadCachedTables
 * builds the job status, net item code and mileage unit tables from fixed values and reads the
 * sublet-to-net-item mapping from the database. LoadServiceCodes reads eight code tables filtered
 * by language, and UnloadServiceCodes empties them again. The lookup methods search the cached
 * tables by primary key, so the matching load must run before they are called. A keyed Hashtable
 * stores arbitrary objects, and the other fields hold RO, sublet, pre-authorization, send and
 * status values that other code sets and reads.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Data;


using System.Data.SqlClient;

namespace TALRARA.Common
{
    /// <summary>
    /// Every member is static, so every caller in the process sees and changes the same values.
    /// Apart from the load and unload methods, nothing in this class resets them.
    /// </summary>
    static class CacheManager
    {
        /// <summary>
        /// Readonly fixes only the reference. Entries are added and removed through the Dynamic
        /// Table methods below and stay until they are removed.
        /// </summary>
        private static readonly Hashtable DynamicTable = new Hashtable();

        //************************************************************************
        //  Security Vars
        //************************************************************************
        internal static bool PasswordRequired = false;
        internal static bool ChangePasswords = false;
        internal static string MasterPass = string.Empty;
        internal static string PasswordString = string.Empty;
        public enum PasswordType
        {
            DeletePassword,
            SystemSettingsPassword,
            ActiviationPassword,
            SetupPassword
        }

        #region "Dynamic Table Methods"
        /// <summary>
        /// The existing entry is removed first because Hashtable.Add throws ArgumentException on a
        /// duplicate key. A second call with the same key therefore replaces the value. Hashtable
        /// rejects a null key.
        /// </summary>
        internal static void AddDynamicData(string key, object value)
        {
            RemoveDynamicData(key);
            DynamicTable.Add(key, value);
        }
        /// <summary>
        /// Does nothing when the key is absent.
        /// </summary>
        internal static void RemoveDynamicData(string key)
        {
            if (DynamicTable.ContainsKey(key))
                DynamicTable.Remove(key);
        }
        /// <summary>
        /// Returns null both when the key is missing and when null was stored under it, so the
        /// result cannot tell the two apart. Callers cast the object back to the type that was
        /// stored.
        /// </summary>
        internal static object GetDynamicData(string key)
        {
            if (DynamicTable.ContainsKey(key))
                return DynamicTable[key];

            return null;
        }
        #endregion

        #region "Load cached tables"
        /// <summary>
        /// The four loads run in this order. If the sublet query throws, LoadMileageUOM never runs
        /// and Mileageuom keeps its previous value.
        /// </summary>
        internal static void LoadCachedTables()
        {
            LoadJobStatus();
            LoadNetItemCodes();
            LoadSubletCodes();
            LoadMileageUOM();

        }
        #endregion 

        #region "Variables"
        //  Job sheet stuff
        internal static DataTable JOBSTATUS = null;
        /// <summary>
        /// These tables stay null until LoadCachedTables runs, so the lookup methods that search
        /// them need that call first.
        /// </summary>
        internal static DataTable Netitemcodes = null;
        internal static DataTable Subletnetitems = null;
        internal static DataTable Mileageuom = null;
        #endregion

        #region "job status"
        /// <summary>
        /// Builds a value/display table keyed on value, and the empty-string code maps to Working.
        /// Because value is the primary key, LoadDataRow updates a row whose key already exists
        /// instead of adding a second row.
        /// </summary>
        private static void LoadJobStatus()
        {
            DataTable oStatusTab = new DataTable();
            oStatusTab.Columns.Add("value");
            oStatusTab.Columns.Add("display");

            oStatusTab.PrimaryKey = new DataColumn[] { oStatusTab.Columns["value"] };
            oStatusTab.LoadDataRow(new object[] { "", "Working" }, LoadOption.OverwriteChanges);
            oStatusTab.LoadDataRow(new object[] { "R", "Ready" }, LoadOption.OverwriteChanges);
            oStatusTab.LoadDataRow(new object[] { "A", "Accepted" }, LoadOption.OverwriteChanges);
            oStatusTab.LoadDataRow(new object[] { "P", "Paid" }, LoadOption.OverwriteChanges);
            oStatusTab.LoadDataRow(new object[] { "E", "Rejected" }, LoadOption.OverwriteChanges);
            oStatusTab.LoadDataRow(new object[] { "U", "Unaccepted" }, LoadOption.OverwriteChanges);
            oStatusTab.LoadDataRow(new object[] { "N", "Pending" }, LoadOption.OverwriteChanges);
            oStatusTab.LoadDataRow(new object[] { "H", "Hold" }, LoadOption.OverwriteChanges);
            oStatusTab.AcceptChanges();

            JOBSTATUS = oStatusTab;
        }
        #endregion

        #region "Net Item Codes"
        /// <summary>
        /// Holds the fixed three-character net item codes with their descriptions, keyed on
        /// netitemcode for GetNetItemDescriptionByCode. Passing true to LoadDataRow accepts each
        /// row as it is loaded.
        /// </summary>
        private static void LoadNetItemCodes()
        {
            DataTable oNetitemTab = new DataTable();
            oNetitemTab.Columns.Add("netitemcode");
            oNetitemTab.Columns.Add("netitemdescription");

            oNetitemTab.PrimaryKey = new DataColumn[] { oNetitemTab.Columns["netitemcode"] };

            oNetitemTab.LoadDataRow(new object[] { "NIR", "Customer Reimbursement" }, true);
            oNetitemTab.LoadDataRow(new object[] { "NIF", "Freight and Postage" }, true);
            oNetitemTab.LoadDataRow(new object[] { "NIA", "Administrative Allowance (net item)" }, true);
            oNetitemTab.LoadDataRow(new object[] { "NIM", "Miscellaneous" }, true);
            oNetitemTab.LoadDataRow(new object[] { "NBB", "Buyback" }, true);
            oNetitemTab.LoadDataRow(new object[] { "NS1", "Shuttle - one way" }, true);
            oNetitemTab.LoadDataRow(new object[] { "NS2", "Shuttle - two way" }, true);
            oNetitemTab.LoadDataRow(new object[] { "NPT", "Public Transportation" }, true);
            oNetitemTab.LoadDataRow(new object[] { "NIP", "Paint Material" }, true);
            oNetitemTab.LoadDataRow(new object[] { "NIE", "Part Expedite" }, true);
            oNetitemTab.LoadDataRow(new object[] { "NIT", "Towing" }, true);
            oNetitemTab.LoadDataRow(new object[] { "NIC", "Car Rental / Hire" }, true);
            oNetitemTab.LoadDataRow(new object[] { "NIS", "Sublet" }, true);

            oNetitemTab.AcceptChanges();

            Netitemcodes = oNetitemTab;
        }
        #endregion

        #region "Sublet Codes"
        /// <summary>
        /// Unlike the other tables loaded by LoadCachedTables, this one comes from the
        /// SubletCodeNetItems database table. Both columns are declared before Load, with
        /// subletcode as the primary key. The reader's columns therefore fill them by name, and
        /// rows that share a subletcode are merged into one row rather than added twice.
        /// </summary>
        internal static void LoadSubletCodes()
        {
            DataTable SubletTab = new DataTable();
            SubletTab.Columns.Add("subletcode");
            SubletTab.Columns.Add("netitemcode");
            SubletTab.PrimaryKey = new DataColumn[] { SubletTab.Columns["subletcode"] };

            string s_SQL = "SELECT [subletcode],[netitemcode] FROM [SubletCodeNetItems]";
            SqlDataReader dr_Sublets = MSSQLDbHelper.ExecuteReader(s_SQL, null);
            SubletTab.Load(dr_Sublets);
            // Load has already consumed every row, so Close only releases the reader.
            dr_Sublets.Close();

            Subletnetitems = SubletTab;
        }
        #endregion

        #region "Code Caches"

        /// <summary>
        /// Finds the row whose value column equals the code and returns its display text. An
        /// unknown code returns string.Empty. Example: R gives Ready, an empty string gives
        /// Working, and X gives string.Empty. JOBSTATUS must already be loaded.
        /// </summary>
        internal static string GetJobStatusDisplayByCode(string value)
        {
            DataRow row = JOBSTATUS.Rows.Find(value);

            if (row == null)
            {
                return string.Empty;
            }

            return row["display"].ToString();
        }

        /// <summary>
        /// Trims and lowercases the text first, so matching ignores case and surrounding spaces,
        /// and value must not be null. Example: " Accepted and Paid " becomes "accepted and paid"
        /// and returns P. Both pending texts return N, and no text returns R or H. Any other text
        /// returns string.Empty, which GetJobStatusDisplayByCode turns into Working.
        /// </summary>
        internal static string GetJobStatusCodeByDispositionStatus(string value)
        {
            value = value.Trim().ToLower();

            switch (value)
            {
                case "unaccepted": return "U";
                case "accepted and paid": return "P";
                case "accepted": return "A";
                case "rejected": return "E";
                case "pending": return "N";
                case "pending invoice verification": return "N";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Finds the description by primary key in Netitemcodes and returns string.Empty for an
        /// unknown code. Example: NIT gives Towing.
        /// </summary>
        internal static string GetNetItemDescriptionByCode(string value)
        {
            DataRow row = Netitemcodes.Rows.Find(value);

            if (row == null)
            {
                return string.Empty;
            }

            return row["netitemdescription"].ToString();
        }

        /// <summary>
        /// Fixed unit table with K and M, where the display repeats the code. Like JOBSTATUS, it is
        /// keyed on value.
        /// </summary>
        private static void LoadMileageUOM()
        {
            DataTable oMileageTab = new DataTable();
            oMileageTab.Columns.Add("value");
            oMileageTab.Columns.Add("display");

            oMileageTab.PrimaryKey = new DataColumn[] { oMileageTab.Columns["value"] };
            oMileageTab.LoadDataRow(new object[] { "K", "K" }, LoadOption.OverwriteChanges);
            oMileageTab.LoadDataRow(new object[] { "M", "M" }, LoadOption.OverwriteChanges);

            oMileageTab.AcceptChanges();

            Mileageuom = oMileageTab;
        }

        /// <summary>
        /// These eight tables stay null until LoadServiceCodes runs. Each load replaces its field
        /// with the table that MSSQLDbHelper.ExecuteDataTable returns.
        /// </summary>
        internal static DataTable Transactiontype = null;
        internal static DataTable Causecodes = null;
        internal static DataTable Complaintcategory = null;
        internal static DataTable Complaintcodes = null;
        internal static DataTable Authcodes = null;
        internal static DataTable Netitemtypes = null;
        internal static DataTable Rentalreasons = null;
        internal static DataTable Freightpostage = null;

        /// <summary>
        /// Only LoadNetItemTypes uses bac. Each load reads the language code from settings when it
        /// is called, so calling this method again after the language setting changes fetches the
        /// tables for the new language.
        /// </summary>
        internal static void LoadServiceCodes(string bac)
        {
            LoadTransactionType();
            LoadCauseCodes();
            LoadComplaintCategory();
            LoadComplaintCodes();
            LoadAuthCodes();
            LoadNetItemTypes(bac);
            LoadRentalReasons();
            LoadFreightPostage();
        }

        /// <summary>
        /// Clear removes the rows but keeps each table object and its columns, so the fields stay
        /// non-null after unloading. LoadServiceCodes must run first, because every field here
        /// starts as null.
        /// </summary>
        internal static void UnloadServiceCodes()
        {
            Transactiontype.Clear();
            Causecodes.Clear();
            Complaintcategory.Clear();
            Complaintcodes.Clear();
            Authcodes.Clear();
            Netitemtypes.Clear();
            Rentalreasons.Clear();
            Freightpostage.Clear();
        }

        private static void LoadTransactionType()
        {
            SqlParameter[] paramArray = new SqlParameter[1];
            paramArray[0] = MSSQLDbHelper.CreateSqlParameter("@LANGUAGE", SqlDbType.VarChar, 10, GWMConfigManager.Settings.LanguageCode);
            Transactiontype = MSSQLDbHelper.ExecuteDataTable("SELECT TransactionCode, Description FROM TransactionCodes WHERE LanguageCode = @LANGUAGE", paramArray);
        }

        private static void LoadCauseCodes()
        {
            SqlParameter[] paramArray = new SqlParameter[1];
            paramArray[0] = MSSQLDbHelper.CreateSqlParameter("@LANGUAGE", SqlDbType.VarChar, 10, GWMConfigManager.Settings.LanguageCode);
            Causecodes = MSSQLDbHelper.ExecuteDataTable("SELECT CauseCode, CauseDescription FROM CauseCodes WHERE LanguageCode = @LANGUAGE", paramArray);
        }

        private static void LoadComplaintCategory()
        {
            SqlParameter[] paramArray = new SqlParameter[1];
            paramArray[0] = MSSQLDbHelper.CreateSqlParameter("@LANGUAGE", SqlDbType.VarChar, 10, GWMConfigManager.Settings.LanguageCode);
            // The line break and spaces inside the SQL text are only whitespace to SQL Server and
            // do not change the query.
            Complaintcategory = MSSQLDbHelper.ExecuteDataTable("SELECT CompCode, CompDescription FROM ComplaintCodeCatagory WHERE \r\n" +
                                                     "                                                     LanguageCode = @LANGUAGE", paramArray);
        }

        private static void LoadComplaintCodes()
        {
            SqlParameter[] paramArray = new SqlParameter[1];
            paramArray[0] = MSSQLDbHelper.CreateSqlParameter("@LANGUAGE", SqlDbType.VarChar, 10, GWMConfigManager.Settings.LanguageCode);
            Complaintcodes = MSSQLDbHelper.ExecuteDataTable("SELECT CompCode, CompDescription, CatagoryCode FROM ComplaintCodes WHERE LanguageCode = @LANGUAGE", paramArray);
        }

        private static void LoadAuthCodes()
        {
            SqlParameter[] paramArray = new SqlParameter[1];
            paramArray[0] = MSSQLDbHelper.CreateSqlParameter("@LANGUAGE", SqlDbType.VarChar, 10, GWMConfigManager.Settings.LanguageCode);
            Authcodes = MSSQLDbHelper.ExecuteDataTable("SELECT AuthCode, AuthDescription FROM AuthorizationCodes WHERE \r\n" +
                                                           "                                                           LanguageCode = @LANGUAGE", paramArray);
        }

        /// <summary>
        /// The language stays a bound parameter. The business unit string returned by
        /// modComm.GetBACBusinessUnits for bac, however, is placed as text between the parentheses
        /// of the IN clause, so it must already be a valid SQL value list.
        /// </summary>
        private static void LoadNetItemTypes(string bac)
        {
            SqlParameter[] paramArray = new SqlParameter[1];
            paramArray[0] = MSSQLDbHelper.CreateSqlParameter("@LANGUAGE", SqlDbType.VarChar, 10, GWMConfigManager.Settings.LanguageCode);

            string s_SQL = string.Format(
                "SELECT NetItemCode, NetItemDescription, FieldActiveStatus, TransactionType FROM NetItemFields \r\n" +
                                                 "                                                 WHERE LanguageCode = @LANGUAGE AND BusinessUnit in ({0})", modComm.GetBACBusinessUnits(bac));

            Netitemtypes = MSSQLDbHelper.ExecuteDataTable(s_SQL, paramArray);
        }
        #endregion

        #region "rental reason"
        /// <summary>
        /// Internal rather than private, so Rentalreasons can be refreshed without reloading the
        /// other codes. It selects RentalReason before RentalReasonCode, the reverse of the
        /// code-then-description order used by the other queries.
        /// </summary>
        internal static void LoadRentalReasons()
        {
            SqlParameter[] paramArray = new SqlParameter[1];
            paramArray[0] = MSSQLDbHelper.CreateSqlParameter("@LANGUAGE", SqlDbType.VarChar, 10, GWMConfigManager.Settings.LanguageCode);
            Rentalreasons = MSSQLDbHelper.ExecuteDataTable("SELECT RentalReason, RentalReasonCode FROM RentalReasons WHERE LanguageCode = @LANGUAGE",
                paramArray);
        }
        #endregion
        #region "Freight and Postage"
        private static void LoadFreightPostage()
        {
            SqlParameter[] paramArray = new SqlParameter[1];
            paramArray[0] = MSSQLDbHelper.CreateSqlParameter("@LANGUAGE", SqlDbType.VarChar, 10, GWMConfigManager.Settings.LanguageCode);
            Freightpostage = MSSQLDbHelper.ExecuteDataTable("SELECT FPCode, FPDescription FROM FreightPostageCodes WHERE LanguageCode = @LANGUAGE", paramArray);
        }
        #endregion

        #region "Users"

        internal static string Username = string.Empty;
        internal static string Password = string.Empty;

        #endregion

        #region "Submit ROs"

        /// <summary>
        /// These values start empty and keep whatever was last assigned, because nothing in this
        /// class clears them.
        /// </summary>
        internal static string TransSumROOpenDate = string.Empty;
        internal static string TransSumRONum = string.Empty;
        internal static string TransSumBAC = string.Empty;
        internal static string TransSumProcessDate = string.Empty;
        internal static string TransSumVIN = string.Empty;
        internal static string TransSumOdometer = string.Empty;

        #endregion

        #region "Pre Authorize"
        internal static readonly string PreAuthTransCode = string.Empty;
        internal static bool PreAuthPrint = false;
        public enum PrintPreview
        {
            Print,
            Preview
        }
        internal static bool PreAuthPreview = false;
        internal static string PreAuthAuthNum = string.Empty;
        internal static bool PreAuthExit = false;

        #endregion

        #region "Add Net Items"
        internal static string AddNetItemNetItem = string.Empty;
        internal static string AddNetItemAmt = string.Empty;
        internal static string AddNetItemServiceCode = string.Empty;
        #endregion

        #region "Add Codes"
        internal static string AddCodesAuthCode = string.Empty;
        internal static string AddCodesType = string.Empty;
        #endregion

        #region "SUBLETS"
        /// <summary>
        /// These start as empty tables rather than null, so they can be read before any data is
        /// added. SubletNetItems is a separate field from Subletnetitems, which LoadSubletCodes
        /// fills.
        /// </summary>
        internal static DataTable SubletUnassignedSublets = new DataTable();
        internal static DataTable SubletNetItems = new DataTable();
        #endregion

        #region "Select RO"
        internal static bool FromSummary = false;
        internal static string JobCardNum = string.Empty;
        internal static bool FromROList = false;
        internal static bool LookupROUsed = false;
        /// <summary>
        /// new DateTime() equals DateTime.MinValue, and OpenDate keeps that value until an open
        /// date is assigned.
        /// </summary>
        internal static DateTime OpenDate = new DateTime();
        internal static string Year = string.Empty;
        internal static string Make = string.Empty;
        internal static string Model = string.Empty;
        internal static string Name = string.Empty;
        #endregion

        #region "Send RO's"
        internal static bool SendErrors = false;
        internal static bool RenameRos = false;
        internal static bool UploadROs = false;
        internal static bool Sure = false;
        /// <summary>
        /// Both counters start at zero, and nothing here resets them.
        /// </summary>
        internal static int FileCount = 0;
        internal static int FilesProcessed = 0;
        #endregion

        #region "Form Select RO"
        internal static string FrmSelectRORONum = string.Empty;
        /// <summary>
        /// An empty table, not null, until other code fills or replaces it.
        /// </summary>
        internal static DataTable FrmSelectROROList = new DataTable();
        internal static string FrmSelectROOpenDate = string.Empty;
        internal static string FrmSelectROBAC = string.Empty;
        #endregion

        #region "Form Status"
        /// <summary>
        /// A single StringBuilder shared by every caller. Appended text stays until some code
        /// clears it.
        /// </summary>
        internal static StringBuilder UpdateStatus = new StringBuilder();
        internal static bool StatusChanged = true;
        #endregion
    }
}

/*
 * Links a set of record files under a data path to SQL Server tables for repair orders. OpenData
 * must run first: it opens the files, reads dealer settings from the ASD and ASGMWP records, and
 * fills the labor-rate and sublet-code tables. The list methods then build RO DataTables from the
 * ASROGW file and from SQL, and MergeRoLists joins them on RO number plus open-date text.
 * MoveRoFromAsrogwToMSSQL positions every related file on one RO and writes its header, jobs,
 * labor, parts, net items and sublets in one SQL transaction. Most methods read whichever record
 * each file handle last loaded, so the order of positioning calls decides what they see.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Safe.Veltario.Common;

namespace TALRARA
{
    /// <summary>
    /// Holds eleven RenlavioFile handles whose current-record buffers act as shared state between
    /// methods. A FidGet call returns a field of the record the handle last read, so a method is
    /// only correct after the right Posn and Read calls have run, in OpenData, PosnRenlavioToRo or
    /// the method itself. Tables cached in fields (_LabRates, _SubletCodes, _RoListASROGW) persist
    /// across calls until they are rebuilt.
    /// </summary>
    internal class DMSIGM
    {
        /// <summary>
        /// Joined to each data file name with a "\\" separator inside OpenData, so it needs no
        /// trailing backslash.
        /// </summary>
        private string _DataPath = "";
        /// <summary>
        /// Concatenated directly with "AD\\S\\&lt;name&gt;.FID" in OpenData, so the value must
        /// already end with a path separator or the definition paths run together.
        /// </summary>
        private string _AdPath = "";
        /// <summary>
        /// Set in OpenData from GetLtgPath and used as the folder for GML_LOP.DAT and its
        /// definition file, so it must be set before that file is opened.
        /// </summary>
        private string _LtgPath = "";
        private string _LtgPath2 = "";
        /// <summary>
        /// Trimmed text copy of the ASD "UPH" field, exposed through the UPH property;
        /// GetTimeFromUnits reads the ASD field itself instead of this copy.
        /// </summary>
        private string _UPH = "";
        private string _DealerName = "";
        private string _LaborLevel = "";
        /// <summary>
        /// Dealer code from GMBAC slot 0 with leading zeros stripped; it stands in for the BAC of
        /// any ASROGW record whose BAC field is blank or all zeros.
        /// </summary>
        private string _PrimaryDealerCode = "";
        /// <summary>
        /// Dealer code from GMBAC slot 1; OpenData sets it to empty when it equals the primary
        /// code, so a non-empty value always differs from the primary.
        /// </summary>
        private string _SecondaryDealerCode = "";
        private string _ROBAC = "";
        /// <summary>
        /// True when the ASD "CUS" field equals "C" in any case; the GetDefault helpers repeat the
        /// same test against the live ASD record.
        /// </summary>
        private bool _IsCDN = false;
        /// <summary>
        /// These handles are created once with the object and reused: OpenData opens them,
        /// CloseData closes them, and reopening goes through CloseData first. Each has its own
        /// cursor and record buffer, so positioning one never moves another.
        /// </summary>
        private RenlavioFile _RenlavioASD = new RenlavioFile();
        private RenlavioFile _RenlavioASROGW = new RenlavioFile();
        private RenlavioFile _RenlavioASROM = new RenlavioFile();
        private RenlavioFile _RenlavioASROD = new RenlavioFile();
        private RenlavioFile _RenlavioASROMH = new RenlavioFile();
        private RenlavioFile _RenlavioASRODH = new RenlavioFile();
        private RenlavioFile _RenlavioASC = new RenlavioFile();
        private RenlavioFile _RenlavioASGMWP = new RenlavioFile();
        /// <summary>
        /// Opened from the LTG path rather than the data path, and the only handle whose open
        /// failure OpenData tolerates; GetLopDescription checks ISOPEN before using it.
        /// </summary>
        private RenlavioFile _RenlavioGMLLOP = new RenlavioFile();
        private RenlavioFile _RenlavioASLLV = new RenlavioFile();
        private RenlavioFile _RenlavioASSLD = new RenlavioFile();

        /// <summary>
        /// Copy of the last list built by GetRoListFromASROGW; IsRoInASROGW fills it lazily and
        /// searches it, and it is not refreshed when records are later deleted.
        /// </summary>
        private DataTable _RoListASROGW;
        /// <summary>
        /// Copy of the last list built by GetRoListFromMSSQL, kept separately from the returned
        /// table.
        /// </summary>
        private DataTable _RoListMSSQL;
        /// <summary>
        /// Labor-rate table keyed by upper-case labor level; stays null until OpenData calls
        /// LoadLaborRates, and GetLaborRate relies on it.
        /// </summary>
        private DataTable _LabRates;
        /// <summary>
        /// Sublet-code table keyed by SLCD, filled by LoadSubletCodes at the end of OpenData.
        /// </summary>
        private DataTable _SubletCodes;

        /// <summary>
        /// Selects the column group in GetLaborRate: S picks the CPSR, WCSR or INSR columns and B
        /// picks CPBR, WCBR or INBR.
        /// </summary>
        public enum _SB
        {
            S,
            B
        }

        public enum _CWI
        {
            C,
            W,
            I
        }

        /// <summary>
        /// Leaves both paths empty, so DATAPATH and ADPATH must be set before OpenData, or the file
        /// paths start with "\\" and "AD\\S\\" and resolve relative to the current location.
        /// </summary>
        public DMSIGM()
        {

        }

        /// <summary>
        /// Sets only the data path; ADPATH still has to be assigned before OpenData.
        /// </summary>
        public DMSIGM(string DataPath)
        {
            DATAPATH = DataPath;
        }

        /// <summary>
        /// Runs CloseData when the garbage collector finalizes the object, at a time the program
        /// does not control, so callers that need the files released promptly should call CloseData
        /// themselves.
        /// </summary>
        ~DMSIGM()
        {
            CloseData();
        }


        public string DATAPATH
        {
            get
            {
                return _DataPath;
            }
            set
            {
                _DataPath = value;
            }
        }

        /// <summary>
        /// Must end with a separator: with "root\\" the ASD definition path becomes
        /// "root\\AD\\S\\ASD.FID", while "root" would give "rootAD\\S\\ASD.FID".
        /// </summary>
        public string ADPATH
        {
            get
            {
                return _AdPath;
            }
            set
            {
                _AdPath = value;
            }
        }

        /// <summary>
        /// Trimmed "NM" field of the ASD record; empty until OpenData has read that record.
        /// </summary>
        public string DEALERNAME
        {
            get
            {
                return _DealerName;
            }
        }

        /// <summary>
        /// Already stripped of leading zeros by TrimLeadingZeros, so "00123" from GMBAC slot 0 is
        /// exposed as "123".
        /// </summary>
        public string PRIMARYDEALERCODE
        {
            get
            {
                return _PrimaryDealerCode;
            }
        }

        /// <summary>
        /// Empty when GMBAC slot 1 matched slot 0 after zero stripping, as well as when slot 1 is
        /// blank.
        /// </summary>
        public string SECONDARYDEALERCODE
        {
            get
            {
                return _SecondaryDealerCode;
            }
        }

        public bool ISCDN
        {
            get
            {
                return _IsCDN;
            }
        }

        /// <summary>
        /// Null until OpenData has run; afterwards the same table instance GetLaborRate searches,
        /// so rows changed through this property change later rate lookups.
        /// </summary>
        public DataTable LABORRATES
        {
            get
            {
                return _LabRates;
            }
        }

        /// <summary>
        /// Result of RenlavioGeneral.GetTapePath for the data path and the ASGMWP "LTGDRV" field,
        /// set in OpenData.
        /// </summary>
        public string LTGPATH
        {
            get
            {
                return _LtgPath;
            }
        }

        public string UPH
        {
            get
            {
                return _UPH;
            }
        }

        /// <summary>
        /// Null until OpenData runs LoadSubletCodes; primary key SLCD.
        /// </summary>
        public DataTable SUBLETCODES
        {
            get
            {
                return _SubletCodes;
            }
        }

        /// <summary>
        /// Trimmed ASD "DCLT" value; GetLaborRate falls back to it when called with a null labor
        /// level.
        /// </summary>
        public string LABORLEVEL
        {
            get
            {
                return _LaborLevel;
            }
        }

        /// <summary>
        /// Derives the BAC of whatever ASROGW record is currently loaded: the field is trimmed and
        /// its leading zeros removed, and an empty result falls back to the primary dealer code.
        /// For example "000456" gives "456", while "0000" or blank gives _PrimaryDealerCode. The
        /// answer is only meaningful after ASROGW has been positioned on an RO.
        /// </summary>
        public string ROBAC()
        {
            string _strBAC = string.Empty;

            if ( (_RenlavioASROGW.FidGet( "BAC" ).Trim()).TrimStart( new char[] { '0' } ) == "" )
            {
                _strBAC = _PrimaryDealerCode;
            }
            else
            {
                _strBAC = (_RenlavioASROGW.FidGet( "BAC" ).Trim()).TrimStart( new char[] { '0' } );
            }

            return _strBAC;
        }

        /// <summary>
        /// Opens every data file and reads the dealer settings; any open or read failure throws an
        /// Exception whose message ends with the file name, except GML_LOP, which is simply closed.
        /// The fourth argument of each Open is a distinct number per handle and is passed through
        /// unchanged.
        /// </summary>
        public void OpenData()
        {
            _RenlavioASROGW.WINDOWNAME = "TALRARA";
            // Closing first lets OpenData be called repeatedly, as ReloadPossible and GetJobStory
            // do, without reopening handles that are still open.
            CloseData();

            // ASD is opened with the AVBFM_INPUT1 mode while every other file in this method uses
            // AVBFM_IOUPDATE1.
            if (_RenlavioASD.Open(_DataPath + "\\ASD.DAT", _AdPath + "AD\\S\\ASD.FID", "", 11, AVBFILEMODES.AVBFM_INPUT1, AVBFILEFLAGS.AVBFF_NONE) != 0)
            {
                throw (new Exception(_RenlavioASD.ERRORMESSAGE + " (ASD.DAT)"));
            }

            if (_RenlavioASGMWP.Open(_DataPath + "\\ASGMWP.DAT", _AdPath + "AD\\S\\ASGMWP.FID", "", 12, AVBFILEMODES.AVBFM_IOUPDATE1, AVBFILEFLAGS.AVBFF_NONE) != 0)
            {
                throw (new Exception(_RenlavioASGMWP.ERRORMESSAGE + " (ASGMWP.DAT)"));
            }

            // Loads the first ASD record into the buffer; every ASD FidGet in this class,
            // including the CUS and UPH reads in the helpers, depends on this read.
            if (_RenlavioASD.Read(AVBREADWRITEFLAGS.AVBRW_SINGLELOCK) != 0)
            {
                throw (new Exception(_RenlavioASD.ERRORMESSAGE + " (ASD.DAT)"));
            }

            // ASGMWP must be read before GetLtgPath and the GMBAC reads below, which all take
            // their values from this record.
            if (_RenlavioASGMWP.Read(AVBREADWRITEFLAGS.AVBRW_SINGLELOCK) != 0)
            {
                throw (new Exception(_RenlavioASGMWP.ERRORMESSAGE + " (ASGMWP.DAT)"));
            }

            _DealerName = _RenlavioASD.FidGet( "NM" ).Trim();
            // Must come after the ASGMWP read because GetLtgPath reads LTGDRV from that record,
            // and before GML_LOP is opened because that open uses the result.
            _LtgPath = GetLtgPath();
            _LtgPath2 = _RenlavioASGMWP.FidGet( "LTGDRV" ).Trim();
            // GMBAC is a repeating field: index 0 feeds the primary code and index 1 the secondary
            // code, each trimmed and then stripped of leading zeros.
            _PrimaryDealerCode = TrimLeadingZeros( _RenlavioASGMWP.FidGet( "GMBAC", 0 ).Trim() );
            _SecondaryDealerCode = TrimLeadingZeros( _RenlavioASGMWP.FidGet( "GMBAC", 1 ).Trim() );

            _LaborLevel = _RenlavioASD.FidGet( "DCLT" ).Trim();
            
            _UPH = _RenlavioASD.FidGet( "UPH" ).Trim();

            // When both slots hold the same code, or both are blank, only the primary is kept so
            // callers never see the same code twice.
            if( _PrimaryDealerCode == _SecondaryDealerCode )
            {
                _SecondaryDealerCode = "";
            }

            // Case-insensitive compare, so "c" and "C" both mark the dealer as
            // Canadian-configured; any other value, including blank, clears the flag.
            if (string.Compare(_RenlavioASD.FidGet("CUS"), "C", true) == 0)
            {
                _IsCDN = true;
            }
            else
            {
                _IsCDN = false;
            }

            if (_RenlavioASROGW.Open(_DataPath + "\\ASROGW.DAT", _AdPath + "AD\\S\\ASROGW.FID", "", 21, AVBFILEMODES.AVBFM_IOUPDATE1, AVBFILEFLAGS.AVBFF_NONE) != 0)
            {
                throw (new Exception(_RenlavioASROGW.ERRORMESSAGE + " (ASROGW.DAT)"));
            }

            if (_RenlavioASROM.Open(_DataPath + "\\ASROM.DAT", _AdPath + "AD\\S\\ASROM.FID", "", 22, AVBFILEMODES.AVBFM_IOUPDATE1, AVBFILEFLAGS.AVBFF_NONE) != 0)
            {
                throw (new Exception(_RenlavioASROM.ERRORMESSAGE + " (ASROM.DAT)"));
            }

            if (_RenlavioASROD.Open(_DataPath + "\\ASROD.DAT", _AdPath + "AD\\S\\ASROD.FID", "", 23, AVBFILEMODES.AVBFM_IOUPDATE1, AVBFILEFLAGS.AVBFF_NONE) != 0)
            {
                throw (new Exception(_RenlavioASROD.ERRORMESSAGE + " (ASROD.DAT)"));
            }
            
            if( _RenlavioASROMH.Open( _DataPath + "\\ASROMH.DAT", _AdPath + "AD\\S\\ASROMH.FID", "", 24, AVBFILEMODES.AVBFM_IOUPDATE1, AVBFILEFLAGS.AVBFF_NONE) != 0 )
            {
                throw (new Exception(_RenlavioASROMH.ERRORMESSAGE + " (ASROMH.DAT)"));
            }

            if( _RenlavioASRODH.Open( _DataPath + "\\ASRODH.DAT", _AdPath + "AD\\S\\ASRODH.FID", "", 25, AVBFILEMODES.AVBFM_IOUPDATE1, AVBFILEFLAGS.AVBFF_NONE) != 0 )
            {
                throw (new Exception(_RenlavioASRODH.ERRORMESSAGE + " (ASRODH.DAT)"));
            }

            if (_RenlavioASC.Open(_DataPath + "\\ASC.DAT", _AdPath + "AD\\S\\ASC.FID", "", 29, AVBFILEMODES.AVBFM_IOUPDATE1, AVBFILEFLAGS.AVBFF_NONE) != 0)
            {
                throw (new Exception(_RenlavioASC.ERRORMESSAGE + " (ASC.DAT)"));
            }

            // A failed open here is not fatal: the handle is closed and GetLopDescription returns
            // empty descriptions instead of throwing.
            if (_RenlavioGMLLOP.Open(_LtgPath + "\\GML_LOP.DAT", _LtgPath + "\\AD\\GML_LOP.FID", "", 30, AVBFILEMODES.AVBFM_IOUPDATE1, AVBFILEFLAGS.AVBFF_NONE) != 0)
            {
                _RenlavioGMLLOP.Close();
            }

            if (_RenlavioASLLV.Open(_DataPath + "\\ASLLV.DAT", _AdPath + "AD\\S\\ASLLV.FID", "", 31, AVBFILEMODES.AVBFM_IOUPDATE1, AVBFILEFLAGS.AVBFF_NONE) != 0)
            {
                throw (new Exception(_RenlavioASLLV.ERRORMESSAGE + " (ASLLV.DAT)"));
            }

            if (_RenlavioASSLD.Open(_DataPath + "\\ASSLD.DAT", _AdPath + "AD\\S\\ASSLD.FID", "", 32, AVBFILEMODES.AVBFM_IOUPDATE1, AVBFILEFLAGS.AVBFF_NONE) != 0)
            {
                throw (new Exception(_RenlavioASSLD.ERRORMESSAGE + " (ASSLD.DAT)"));
            }
            
            // Both loaders scan ASLLV and ASSLD from the first record, so they have to run after
            // those files are opened; a duplicate key in either file makes Rows.Add throw and
            // aborts OpenData.
            LoadLaborRates();
            LoadSubletCodes();
        }

        /// <summary>
        /// Closes all eleven handles in turn without resetting the cached DataTables or the dealer
        /// fields, which keep their last values until OpenData runs again.
        /// </summary>
        public void CloseData()
        {
            _RenlavioASD.Close();
            _RenlavioASROGW.Close();
            _RenlavioASROM.Close();
            _RenlavioASROD.Close();
            _RenlavioASROMH.Close();
            _RenlavioASRODH.Close();
            _RenlavioASC.Close();
            _RenlavioASGMWP.Close();
            _RenlavioGMLLOP.Close();
            _RenlavioASLLV.Close();
            _RenlavioASSLD.Close();
        }

        #region ROList DataTable Methods
        /// <summary>
        /// Builds the RO list by reading ASROGW sequentially until Read returns nonzero. No Posn
        /// precedes the loop, so rows come from the handle's current place onward. The result is
        /// copied into _RoListASROGW for IsRoInASROGW.
        /// </summary>
        public DataTable GetRoListFromASROGW()
        {
            DataTable dt = CreateRoListDataTable();
            DataRow dr = null;
            string asrodlstat;

            // BeginLoadData suspends constraint checks and index upkeep while rows are added;
            // EndLoadData below re-enables them and fails if two rows share RO number and
            // open-date text.
            dt.BeginLoadData();

            while ( _RenlavioASROGW.Read() == 0 )
            {
                asrodlstat = _RenlavioASROGW.FidGet( "DLSTAT" );
                // Any other status, including blank and "R", is loaded, so the list holds every RO
                // not yet submitted.
                if( asrodlstat != "D" )  //if DLStatus equal 'D' (Submitted), do not need to load 
                {
                    dr = dt.NewRow();

                    dr["RO_Num"] = _RenlavioASROGW.FidGet( "RO" ).Trim();
                    dr["SB"] = _RenlavioASROGW.FidGet( "SB" ).Trim();
                    // Dates become "MM/dd/yy" text because Open_Date is half of the primary key,
                    // and MergeRoLists matches rows from the two sources on this exact text.
                    dr["Open_Date"] = _RenlavioASROGW.FidGetDate( "ROMO", "RODAY", "ROYR" ).ToString( "MM/dd/yy" );
                    dr["Close_Date"] = _RenlavioASROGW.FidGetDate( "CMO", "CDAY", "CYR" ).ToString( "MM/dd/yy" );
                    dr["Year"] = _RenlavioASROGW.FidGet( "YEAR" ).Trim();
                    dr["Make"] = _RenlavioASROGW.FidGet( "MAK" ).Trim();
                    dr["Model"] = _RenlavioASROGW.FidGet( "MODEL" ).Trim();
                    dr["Name"] = _RenlavioASROGW.FidGet( "NAME" ).Trim();
                    // The "#.00" format drops a zero integer part, so 0 becomes ".00" and 12.5
                    // becomes "12.50".
                    dr["TotalClaim"] = _RenlavioASROGW.FidGetDbl( "TOTCLM" ).ToString( "#.00" );
                    dr["DL_Status"] = _RenlavioASROGW.FidGet( "DLSTAT" ).Trim();
                    dr["DLStatDesc"] = GetRoStatusDescription( (string)dr["DL_Status"] );
                    // File rows are flagged in_asrogw and given cnt_w 1; in_mssql and the other
                    // counts keep their column defaults of false and 0.
                    dr["in_asrogw"] = true;
                    dr["cnt_w"] = 1;

                    dt.Rows.Add( dr );
                }
            }
            dt.EndLoadData();
            _RoListASROGW = dt.Copy();

            return dt;
        }

        /// <summary>
        /// Lists the ROs for one BAC inserted in the last 90 days, with per-status job counts
        /// computed in SQL by correlated subqueries on repairorderjob. Results are copied into
        /// _RoListMSSQL as well as returned.
        /// </summary>
        public DataTable GetRoListFromMSSQL(string BAC)
        {
            DataTable dt = CreateRoListDataTable();
            DataRow dr;

            SqlParameter[] parameters = new SqlParameter[2];
            parameters[0] = MSSQLDbHelper.CreateSqlParameter( "@BAC", SqlDbType.VarChar, 6, BAC );
            // The cutoff is today's date minus 90 days at midnight; the query keeps only rows
            // whose InsertedDate is strictly later.
            parameters[1] = MSSQLDbHelper.CreateSqlParameter( "@AYEARAGO", SqlDbType.DateTime, 0, DateTime.Today.AddDays(-90).Date );
            SqlDataReader dr_sql;

            string sql;
            // Job counts by status: cnt_w counts blank, A and H; cnt_r counts r when the RO status
            // is not D; cnt_s counts r when the RO status is D; cnt_e counts e or u; cnt_n and
            // cnt_p count n and p. An RO with no jobs gets zero in every column.
            sql = "select [ro].[ronum] as [ronum],"
                        + "servicebody,"
                        + "roopendate,"
                        + "vehicleyear,"
                        + "vehiclemake,"
                        + "vehiclemodel,"
                        + "name,"
                        + "[ro].[rostatus] as [rostatus],"
                        + "(select count([roj].[jobnum]) from [repairorderjob] as [roj] where [roj].[ronum]=[ro].[ronum] and [roj].[status] in ('','A','H')) as [cnt_w],"
                        + "(select count([roj].[jobnum]) from [repairorderjob] as [roj] where [roj].[ronum]=[ro].[ronum] and [roj].[status]='r' and [ro].[rostatus] != 'D') as [cnt_r],"
                        + "(select count([roj].[jobnum]) from [repairorderjob] as [roj] where [roj].[ronum]=[ro].[ronum] and [roj].[status]='r' and [ro].[rostatus] = 'D') as [cnt_s],"
                        + "(select count([roj].[jobnum]) from [repairorderjob] as [roj] where [roj].[ronum]=[ro].[ronum] and [roj].[status] in ('e','u')) as [cnt_e],"
                        + "(select count([roj].[jobnum]) from [repairorderjob] as [roj] where [roj].[ronum]=[ro].[ronum] and [roj].[status]='n') as [cnt_n],"
                        + "(select count([roj].[jobnum]) from [repairorderjob] as [roj] where [roj].[ronum]=[ro].[ronum] and [roj].[status]='p') as [cnt_p]"
                    + " from [repairorder] as [ro]"
                    + " where BAC = @BAC and InsertedDate > @AYEARAGO"
                    + " order by [ronum]";
            dr_sql = MSSQLDbHelper.ExecuteReader( sql, parameters );

            dt.BeginLoadData();

            while( dr_sql.Read() )
            {
                dr = dt.NewRow();

                dr["RO_Num"] = dr_sql["ronum"];
                dr["SB"] = dr_sql["servicebody"];
                // The open date is formatted the same way as in GetRoListFromASROGW so the
                // composite key matches across sources; a null roopendate makes Convert.ToDateTime
                // throw.
                dr["Open_Date"] = Convert.ToDateTime( dr_sql["roopendate"] ).ToString( "MM/dd/yy" );
                // The query returns no close date, so the open date is reused to keep the column
                // filled.
                dr["Close_Date"] = dr["Open_Date"];
                dr["Year"] = dr_sql["vehicleyear"];
                dr["Make"] = dr_sql["vehiclemake"];
                dr["Model"] = dr_sql["vehiclemodel"];
                dr["Name"] = dr_sql["name"];
                // SQL rows carry no claim total, so the column is left as an empty string rather
                // than formatted like the file rows.
                dr["TotalClaim"] = "";
                dr["DL_Status"] = dr_sql["rostatus"];
                dr["DLStatDesc"] = GetRoStatusDescription( (string)dr["DL_Status"] );
                // Only in_mssql is set; in_asrogw keeps its default false until MergeRoLists
                // combines flags.
                dr["in_mssql"] = true;
                dr["cnt_w"] = dr_sql["cnt_w"];
                dr["cnt_r"] = dr_sql["cnt_r"];
                dr["cnt_s"] = dr_sql["cnt_s"];
                dr["cnt_e"] = dr_sql["cnt_e"];
                dr["cnt_n"] = dr_sql["cnt_n"];
                dr["cnt_p"] = dr_sql["cnt_p"];
                
                dt.Rows.Add( dr );
            }
            dr_sql.Close();
            dt.EndLoadData();
            _RoListMSSQL = dt.Copy();

            return dt;
        }

        /// <summary>
        /// Starts from all rows of dt_primary, then walks dt_secondary and looks each row up by
        /// RO_Num and Open_Date. Unmatched rows are imported whole; matched rows keep the primary's
        /// values and only OR the two source flags. For example an RO present in both lists with
        /// the same open-date text ends up as one row with in_asrogw and in_mssql both true, and
        /// its counts taken from the primary.
        /// </summary>
        public DataTable MergeRoLists(DataTable dt_primary, DataTable dt_secondary)
        {
            DataTable dt = CreateRoListDataTable();
            DataRow dr;

            // Load through a reader copies the primary's rows into the fresh table, which has the
            // composite key that Rows.Find below needs.
            dt.Load(dt_primary.CreateDataReader());

            foreach (DataRow row_secondary in dt_secondary.Rows)
            {
                dr = dt.Rows.Find(new object[] { row_secondary["RO_Num"], row_secondary["Open_Date"] });
                if (dr == null)
                {
                    // ImportRow copies the row's values and state, so a secondary-only RO keeps
                    // its own flags and counts.
                    dt.ImportRow(row_secondary);
                }
                else
                {
                    dr["in_asrogw"] = (bool)dr["in_asrogw"] || (bool)row_secondary["in_asrogw"];
                    dr["in_mssql"] = (bool)dr["in_mssql"] || (bool)row_secondary["in_mssql"];
                }
            }

            return dt;
        }

        /// <summary>
        /// Every list method builds its result from this schema so MergeRoLists can combine tables
        /// from either source. Columns without a type hold strings, and the flag and count defaults
        /// keep rows filled from one source free of nulls.
        /// </summary>
        public DataTable CreateRoListDataTable()
        {
            #region Create the RO LIST DataTable
            DataTable dt = new DataTable( "ROLIST" );
            dt.Columns.Add("RO_Num");
            dt.Columns.Add("SB");
            dt.Columns.Add("Open_Date");
            dt.Columns.Add("Close_Date");
            dt.Columns.Add("Year");
            dt.Columns.Add("Make");
            dt.Columns.Add("Model");
            dt.Columns.Add("Name");
            dt.Columns.Add("TotalClaim");
            dt.Columns.Add("DL_Status");
            dt.Columns.Add("DLStatDesc");
            dt.Columns.Add("in_asrogw", typeof(bool));
            dt.Columns.Add("in_mssql", typeof(bool));
            dt.Columns.Add("cnt_w", typeof(int));
            dt.Columns.Add("cnt_r", typeof(int));
            dt.Columns.Add("cnt_s", typeof(int));
            dt.Columns.Add("cnt_e", typeof(int));
            dt.Columns.Add("cnt_n", typeof(int));
            dt.Columns.Add("cnt_p", typeof(int));
            dt.Columns["in_asrogw"].DefaultValue = false;
            dt.Columns["in_mssql"].DefaultValue = false;
            dt.Columns["cnt_w"].DefaultValue = 0;
            dt.Columns["cnt_r"].DefaultValue = 0;
            dt.Columns["cnt_s"].DefaultValue = 0;
            dt.Columns["cnt_e"].DefaultValue = 0;
            dt.Columns["cnt_n"].DefaultValue = 0;
            dt.Columns["cnt_p"].DefaultValue = 0;
            // The key pairs RO number with open-date text, so the same RO number on two different
            // open dates gives two rows.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["RO_Num"], dt.Columns["Open_Date"] };
            #endregion

            return dt;
        }

        /// <summary>
        /// Lazily loads the ASROGW list on first use, then compares RO_Num text exactly. Stored
        /// numbers are trimmed, so a padded ro argument never matches, and ROs with status D were
        /// never loaded, so they return false.
        /// </summary>
        internal bool IsRoInASROGW(string ro)
        {
            if (_RoListASROGW == null)
            {
                GetRoListFromASROGW();
            }
            foreach (DataRow row in _RoListASROGW.Rows)
            {
                if (row["RO_Num"].ToString() == ro)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Data Update Methods

        /// <summary>
        /// Copies one RO from the record files into SQL tables and commits, then deletes the ASROGW
        /// record when modComm.CanSend allows. Steps: load caches, position all files on the RO,
        /// validate it, fill a missing BAC, map job lines, insert the header and deductible, then
        /// per job a job row, transportation row, warranty-claim row and labor rows, then parts,
        /// net items and sublets. Any exception rolls the whole transaction back and is rethrown.
        /// </summary>
        public void MoveRoFromAsrogwToMSSQL(string ro, SqlTransaction mssql_trans = null)
        {
            SqlParameter[] parameters;
            // A caller-supplied transaction is used as is, otherwise a new one is created; either
            // way this method commits it on success and rolls it back on failure.
            mssql_trans = mssql_trans ?? MSSQLDbHelper.CreateSqlTransaction();
            RenlavioFile files_asrom;
            RenlavioFile files_asrod;

            Hashtable ht_parts = new Hashtable();
            string htkey = "";

            string asrogwComplaint;
            string asrogwCorrection;
            string asrogwCause;
            DataTable dt_jobs = null;
            int curJobNumber = 0;
            DataTable dt_subnet;

            try
            {
                Common.CacheManager.LoadCachedTables();
                // A copy of the cached sublet-net-item table, looked up by sublet code in the
                // net-item section below.
                dt_subnet = Common.CacheManager.Subletnetitems.Copy();

                _RenlavioASROGW.LOGLEVEL = APGLOGLEVEL.APGLL_VALUE;
                // Positions ASROGW, ASROMH, ASROM and ASC on this RO; a nonzero error number left
                // by those reads aborts before any SQL write.
                PosnRenlavioToRo(ro);
                if (_RenlavioASROGW.ERRORNUMBER != 0)
                {
                    throw (new Exception(_RenlavioASROGW.ERRORMESSAGE + " (ASROGW.DAT)"));
                }

                // Both lookups compare the RO with the records just read, so they must follow
                // PosnRenlavioToRo; they return the ASROM/ASROD pair or the ASROMH/ASRODH pair.
                files_asrom = GetRenlavioAsrom(ro);
                files_asrod = GetRenlavioAsrod(ro);
                
                if (files_asrom == null)
                {
                    throw (new Exception("RO not found."));
                }
                // Positioning uses greater-or-equal, so a missing RO can leave the next higher RO
                // in the buffer; this exact trimmed compare rejects that case.
                if (_RenlavioASROGW.FidGet("RO").Trim() != ro)
                {
                    throw (new Exception("RO not found."));
                }

                // A blank BAC is filled in the ASROGW record buffer with the primary dealer code,
                // and each later BAC read in this method picks it up.
                if (_RenlavioASROGW.FidGet("BAC").Trim() == "")
                {
                    _RenlavioASROGW.FidPut(_PrimaryDealerCode, "BAC");
                }

                #region Create data for ASROD <--> MSSQL joblist lookup table
                // Maps ASROGW job slots to detail-line numbers: each of the twelve LRWI slots
                // whose value is "W" in any case gets the next sequential gwjobnum, and rodjobnum
                // is the slot index plus one. With W in slots 1 and 4 (zero-based) the rows are gw
                // 1 to rod 2 and gw 2 to rod 5.
                int i_rodjobcnt = 0;
                dt_jobs = CreateJobListDT();
                for (int i = 0; i < 12; i++)
                {
                    if (string.Compare(files_asrom.FidGet("LRWI", i), "W", true) == 0)
                    {
                        DataRow drow = dt_jobs.NewRow();
                        i_rodjobcnt++;
                        drow["gwjobnum"] = i_rodjobcnt;
                        drow["rodjobnum"] = i + 1;
                        dt_jobs.Rows.Add(drow);
                    }
                }
                #endregion

                #region RO Header Info

                // Parameters are placed by index; ExecuteSqlInsert receives the array and the
                // table name "RepairOrder".
                parameters = new SqlParameter[23];
                parameters[0] = MSSQLDbHelper.CreateSqlParameter("@RONum", SqlDbType.VarChar, 20, _RenlavioASROGW.FidGet("RO").Trim());
                parameters[1] = MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 50, _RenlavioASROGW.FidGetDate("ROMO", "RODAY", "ROYR"));
                parameters[2] = MSSQLDbHelper.CreateSqlParameter("@ReferenceNum", SqlDbType.VarChar, 11, "");

                // Leading zeros are stripped here and in every later BAC parameter, matching the
                // zero-stripped dealer codes used elsewhere.
                parameters[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _RenlavioASROGW.FidGet("BAC").Trim().TrimStart(new char[] { '0' }));

                parameters[4] = MSSQLDbHelper.CreateSqlParameter("@VIN", SqlDbType.VarChar, 20, _RenlavioASROGW.FidGet("VIN").Trim());
                // GetBoolean accepts 1, Y, T, TRUE or YES in any case as true; anything else,
                // including blank, becomes false.
                parameters[5] = MSSQLDbHelper.CreateSqlParameter("@OtherOEMVehicle", SqlDbType.Bit, 50, GetBoolean(_RenlavioASROGW.FidGet("NONGM").Trim()));
                parameters[6] = MSSQLDbHelper.CreateSqlParameter("@ServiceAdvisorID", SqlDbType.VarChar, 9, _RenlavioASROGW.FidGet("ADVC"));
                parameters[7] = MSSQLDbHelper.CreateSqlParameter("@MilageIn", SqlDbType.Int, 50, _RenlavioASROGW.FidGetInt("ODOM"));
                parameters[8] = MSSQLDbHelper.CreateSqlParameter("@MilageInUnit", SqlDbType.VarChar, 1, GetDefaultMileageUnit());

                parameters[11] = MSSQLDbHelper.CreateSqlParameter("@Name", SqlDbType.VarChar, 30, _RenlavioASROGW.FidGet("NAME").Trim());

                // The customer name parts come from the ASC record PosnRenlavioToRo positioned by
                // the header's VENO field; when that read failed the record was cleared with
                // RClear.
                parameters[12] = MSSQLDbHelper.CreateSqlParameter("@FirstName", SqlDbType.VarChar, 10, _RenlavioASC.FidGet("FN").Trim());
                parameters[13] = MSSQLDbHelper.CreateSqlParameter("@MiddleInit", SqlDbType.VarChar, 1, _RenlavioASC.FidGet("MI").Trim());
                parameters[14] = MSSQLDbHelper.CreateSqlParameter("@LastName", SqlDbType.VarChar, 15, _RenlavioASC.FidGet("LN").Trim());

                // Phone numbers are built by joining the three raw parts without trimming or
                // separators.
                parameters[15] = MSSQLDbHelper.CreateSqlParameter("@HomePhone", SqlDbType.VarChar, 14, files_asrom.FidGet("PA") + files_asrom.FidGet("PX") + files_asrom.FidGet("PN"));
                parameters[16] = MSSQLDbHelper.CreateSqlParameter("@WorkPhone", SqlDbType.VarChar, 14, files_asrom.FidGet("WPA") + files_asrom.FidGet("WPX") + files_asrom.FidGet("WPN"));
                
                parameters[17] = MSSQLDbHelper.CreateSqlParameter("@VehicleYear", SqlDbType.VarChar, 4, _RenlavioASROGW.FidGet("YEAR").Trim());
                parameters[18] = MSSQLDbHelper.CreateSqlParameter("@VehicleMake", SqlDbType.VarChar, 10, _RenlavioASROGW.FidGet("MAK").Trim());
                parameters[19] = MSSQLDbHelper.CreateSqlParameter("@ServiceBody", SqlDbType.VarChar, 1, _RenlavioASROGW.FidGet("SB").Trim());
                parameters[20] = MSSQLDbHelper.CreateSqlParameter("@ROStatus", SqlDbType.VarChar, 50, _RenlavioASROGW.FidGet("DLSTAT").Trim());
                parameters[21] = MSSQLDbHelper.CreateSqlParameter("@VehicleModel", SqlDbType.VarChar, 20, _RenlavioASROGW.FidGet("MODEL").Trim());

                // The advisor code is formatted as two digits before the lookup, so 7 becomes
                // "07". GetAdvisorEmployeeId opens its own connection outside this transaction and
                // returns an empty string when no row matches.
                parameters[22] = MSSQLDbHelper.CreateSqlParameter("@ServiceAdvisorGMIN", SqlDbType.VarChar, 20, GetAdvisorEmployeeId( _RenlavioASROGW.FidGetInt( "ADVC" ).ToString( "00" ), _RenlavioASROGW.FidGet( "BAC" ).Trim().TrimStart( new char[] { '0' } ) ) );

                MSSQLDbHelper.ExecuteSqlInsert( "RepairOrder", parameters, mssql_trans );
                #endregion

                #region Deductables
                // A Deductible row is written only when WDED is positive; zero or negative amounts
                // produce no row.
                if (_RenlavioASROGW.FidGetDbl("WDED") > 0)
                {
                    parameters = new SqlParameter[4];
                    parameters[0] = MSSQLDbHelper.CreateSqlParameter("@RONum", SqlDbType.VarChar, 20, _RenlavioASROGW.FidGet("RO").Trim());
                    parameters[1] = MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 0, _RenlavioASROGW.FidGetDate("ROMO", "RODAY", "ROYR"));
                    parameters[2] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _RenlavioASROGW.FidGet("BAC").Trim().TrimStart(new char[] { '0' }));
                    parameters[3] = MSSQLDbHelper.CreateSqlParameter("@DeductibleAmount", SqlDbType.Money, 0, _RenlavioASROGW.FidGetDbl("WDED"));

                    MSSQLDbHelper.ExecuteSqlInsert("Deductible", parameters, mssql_trans);
                }
                #endregion

                #region RO Job Info
                for (int x = 0; x < 12; x++)
                {
                    if (_RenlavioASROGW.FidGetInt( "TN", x ) != 0)
                    {
                        DataRow dr = dt_jobs.Rows.Find(x + 1);
                        if (dr == null)
                        {
                            // With no mapped line the detail buffer is cleared, and the job is
                            // written with JobNum and OrigJobNum 0.
                            files_asrod.RClear();
                        }
                        else
                        {
                            files_asrod.Posn(files_asrom.FidGet("RO") + GetJobNumberString(((int)dr["rodjobnum"])));
                            if (files_asrod.Read((AVBREADWRITEFLAGS.AVBRW_SINGLELOCK)) != 0)
                            {
                                files_asrod.RClear();
                            }
                        }

                        asrogwComplaint = files_asrod.FidGet("COMP").Trim()
                                        + Environment.NewLine + files_asrod.FidGet("STRY", 0).Trim()
                                        + Environment.NewLine + files_asrod.FidGet("STRY", 1).Trim()
                                        + Environment.NewLine + files_asrod.FidGet("STRY", 2).Trim()
                                        ;
                        asrogwCause = files_asrod.FidGet("STRY", 3).Trim()
                                        + Environment.NewLine + files_asrod.FidGet("STRY", 4).Trim()
                                        + Environment.NewLine + files_asrod.FidGet("STRY", 5).Trim()
                                        + Environment.NewLine + files_asrod.FidGet("STRY", 6).Trim()
                                        ;
                        asrogwCorrection = files_asrod.FidGet("STRY", 7).Trim()
                                        + Environment.NewLine + files_asrod.FidGet("STRY", 8).Trim()
                                        + Environment.NewLine + files_asrod.FidGet("STRY", 9).Trim()
                                        + Environment.NewLine + files_asrod.FidGet("STRY", 10).Trim()
                                        + Environment.NewLine + files_asrod.FidGet("STRY", 11).Trim()
                                        ;

                        #region Remove any CRLFs at beginning and end of string
                        asrogwComplaint = RemoveLeadingTrailingCRLF(asrogwComplaint);
                        asrogwCause = RemoveLeadingTrailingCRLF(asrogwCause);
                        asrogwCorrection = RemoveLeadingTrailingCRLF(asrogwCorrection);
                        #endregion


                        parameters = new SqlParameter[27];
                        if (dr == null)
                        {
                            parameters[0] = MSSQLDbHelper.CreateSqlParameter("@JobNum", SqlDbType.Int, 0, 0);
                        }
                        else
                        {
                            parameters[0] = MSSQLDbHelper.CreateSqlParameter( "@JobNum", SqlDbType.Int, 0, dr["rodjobnum"] );
                        }
                        parameters[1] = MSSQLDbHelper.CreateSqlParameter( "@RONum", SqlDbType.VarChar, 20, _RenlavioASROGW.FidGet("RO").Trim() );
                        parameters[2] = MSSQLDbHelper.CreateSqlParameter( "@ROOpenDate", SqlDbType.DateTime, 50, _RenlavioASROGW.FidGetDate("ROMO", "RODAY", "ROYR") );

                        parameters[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _RenlavioASROGW.FidGet("BAC").Trim().TrimStart(new char[] { '0' }));

                        parameters[4] = MSSQLDbHelper.CreateSqlParameter("@TransactionType", SqlDbType.VarChar, 4, "ZREG");
                        parameters[5] = MSSQLDbHelper.CreateSqlParameter( "@CauseCode", SqlDbType.VarChar, 4, files_asrod.FidGet("TC", 0).Trim() );
                        parameters[6] = MSSQLDbHelper.CreateSqlParameter( "@CauseDesc", SqlDbType.VarChar, 4000, asrogwCause );
                        parameters[7] = MSSQLDbHelper.CreateSqlParameter( "@ComplaintCode", SqlDbType.VarChar, 4, files_asrod.FidGet("CCC", 0).Trim() );
                        parameters[8] = MSSQLDbHelper.CreateSqlParameter( "@ComplaintDesc", SqlDbType.VarChar, 4000, asrogwComplaint );
                        parameters[9] = MSSQLDbHelper.CreateSqlParameter( "@CorrectionDesc", SqlDbType.VarChar, 4000, asrogwCorrection );
                        parameters[10] = MSSQLDbHelper.CreateSqlParameter("@MiscNotes", SqlDbType.VarChar, 4000, "");
                        parameters[11] = MSSQLDbHelper.CreateSqlParameter( "@CausalPartId", SqlDbType.VarChar, 18, _RenlavioASROGW.FidGet( "FALPAR", x ).Trim() );
                        parameters[12] = MSSQLDbHelper.CreateSqlParameter("@CausalPartDesc", SqlDbType.VarChar, 4000, "");
                        // Any exception while reading PSTCCPRN is swallowed and treated as "not an
                        // add-on repair"; only the exact text "1" sets the flag.
                        bool ao = false;
                        try
                        {
                            if (files_asrod.FidGet("PSTCCPRN") == "1")
                            {
                                ao = true;
                            }
                        }
                        catch
                        {
                            ao = false;
                        }
                        parameters[13] = MSSQLDbHelper.CreateSqlParameter("@AddOnRepairInd", SqlDbType.Bit, 1, ao);
                        parameters[14] = MSSQLDbHelper.CreateSqlParameter("@CompletionDate", SqlDbType.DateTime, 50, _RenlavioASROGW.FidGetDate("CMO", "CDAY", "CYR"));
                        // LTIM and OTIM hold units, not hours; GetTimeFromUnits turns them into
                        // hours using the dealer's UPH setting.
                        parameters[15] = MSSQLDbHelper.CreateSqlParameter("@LaborTime", SqlDbType.Decimal, 50, GetTimeFromUnits(_RenlavioASROGW.FidGetInt("LTIM", x)));
                        parameters[16] = MSSQLDbHelper.CreateSqlParameter("@OtherTime", SqlDbType.Decimal, 50, GetTimeFromUnits(_RenlavioASROGW.FidGetInt("OTIM", x)));
                        parameters[17] = MSSQLDbHelper.CreateSqlParameter("@Status", SqlDbType.VarChar, 1, "");
                        parameters[18] = MSSQLDbHelper.CreateSqlParameter( "@ClaimType", SqlDbType.VarChar, 1, _RenlavioASROGW.FidGet("CLMTYP", x).Trim() );
                        parameters[19] = MSSQLDbHelper.CreateSqlParameter( "@LineTotal", SqlDbType.Money, 50, _RenlavioASROGW.FidGetDbl( "LTOT", x ) );
                        parameters[20] = MSSQLDbHelper.CreateSqlParameter("@LineTotalCurr", SqlDbType.VarChar, 50, GetDefaultCurrencyCode());
                        parameters[21] = MSSQLDbHelper.CreateSqlParameter( "@LaborLevel", SqlDbType.VarChar, 1, _RenlavioASROGW.FidGet("LRLV", x).Trim() );
                        // TechNum takes the raw field while TechGMIN below formats the same field
                        // as a two-digit number for the AdvisorTechInfo lookup.
                        parameters[22] = MSSQLDbHelper.CreateSqlParameter("@TechNum", SqlDbType.VarChar, 20, _RenlavioASROGW.FidGet("TN", x));

                        parameters[23] = MSSQLDbHelper.CreateSqlParameter("@LaborRate", SqlDbType.Money, 0, _RenlavioASROGW.FidGetDbl("LRAT", x));
                        // The job's labor operation is slot 0 of the detail SCD field, the same
                        // slot later written as the BASE labor row.
                        parameters[24] = MSSQLDbHelper.CreateSqlParameter("@LaborOp", SqlDbType.VarChar, 20, files_asrod.FidGet("SCD", 0));

                        parameters[25] = MSSQLDbHelper.CreateSqlParameter("@TechGMIN", SqlDbType.VarChar, 20, GetTechEmployeeId( _RenlavioASROGW.FidGetInt( "TN", x ).ToString( "00" ), _RenlavioASROGW.FidGet( "BAC" ).Trim().TrimStart( new char[] { '0' } ) ) );

                        if (dr == null)
                        {
                            parameters[26] = MSSQLDbHelper.CreateSqlParameter("@OrigJobNum", SqlDbType.Int, 0, 0);
                        }
                        else
                        {
                            parameters[26] = MSSQLDbHelper.CreateSqlParameter( "@OrigJobNum", SqlDbType.Int, 0, dr["rodjobnum"] );
                        }

                        MSSQLDbHelper.ExecuteSqlInsert("RepairOrderJob", parameters, mssql_trans);


                        // One Transportation row per job, carrying the header-level carrier,
                        // receipt and arrival date plus the damage code of this slot.
                        parameters = new SqlParameter[9];
                        if (dr == null)
                        {
                            parameters[0] = MSSQLDbHelper.CreateSqlParameter("@JobNum", SqlDbType.Int, 0, 0);
                        }
                        else
                        {
                            parameters[0] = MSSQLDbHelper.CreateSqlParameter("@JobNum", SqlDbType.Int, 0, dr["rodjobnum"]);
                        }
                        parameters[1] = MSSQLDbHelper.CreateSqlParameter("@RONum", SqlDbType.VarChar, 20, _RenlavioASROGW.FidGet("RO").Trim());
                        parameters[2] = MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 0, _RenlavioASROGW.FidGetDate("ROMO", "RODAY", "ROYR"));
                        parameters[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _RenlavioASROGW.FidGet("BAC").Trim().TrimStart(new char[] { '0' }));


                        parameters[4] = MSSQLDbHelper.CreateSqlParameter("@ClaimNumber", SqlDbType.VarChar, 12, "");

                        parameters[5] = MSSQLDbHelper.CreateSqlParameter("@TransportationCarrier", SqlDbType.VarChar, 2, _RenlavioASROGW.FidGet("TCCD").Trim());
                        parameters[6] = MSSQLDbHelper.CreateSqlParameter("@ReceiptNum", SqlDbType.VarChar, 50, _RenlavioASROGW.FidGet("TDRN").Trim());
                        parameters[7] = MSSQLDbHelper.CreateSqlParameter("@VehicleArrivalDate", SqlDbType.DateTime, 0, _RenlavioASROGW.FidGetDate("DRMO", "DRDAY", "DRYR"));
                        parameters[8] = MSSQLDbHelper.CreateSqlParameter( "@DamageCode", SqlDbType.VarChar, 5, _RenlavioASROGW.FidGet("TVDCD", x).Trim() );

                        MSSQLDbHelper.ExecuteSqlInsert("Transportation", parameters, mssql_trans);


                        // One warrantyclaim row per job with blank codes, zero indicators and a
                        // null spare-part date; only the key columns and the default mileage unit
                        // carry data.
                        parameters = new SqlParameter[20];
                        if (dr == null)
                        {
                            parameters[0] = MSSQLDbHelper.CreateSqlParameter("@JobNum", SqlDbType.Int, 0, 0);
                        }
                        else
                        {
                            parameters[0] = MSSQLDbHelper.CreateSqlParameter( "@JobNum", SqlDbType.Int, 0, dr["rodjobnum"] );
                        }
                        parameters[1] = MSSQLDbHelper.CreateSqlParameter( "@RONum", SqlDbType.VarChar, 20, _RenlavioASROGW.FidGet("RO").Trim() );
                        parameters[2] = MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 0, _RenlavioASROGW.FidGetDate("ROMO", "RODAY", "ROYR"));

                        parameters[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _RenlavioASROGW.FidGet("BAC").Trim().TrimStart(new char[] { '0' }));


                        parameters[4] = MSSQLDbHelper.CreateSqlParameter("@ClaimNumber", SqlDbType.VarChar, 12, "");

                        parameters[5] = MSSQLDbHelper.CreateSqlParameter("@ClaimType", SqlDbType.VarChar, 4, "");
                        parameters[6] = MSSQLDbHelper.CreateSqlParameter("@ClaimVersionNum", SqlDbType.VarChar, 4, "");
                        parameters[7] = MSSQLDbHelper.CreateSqlParameter("@AdditionalCreditInd", SqlDbType.VarChar, 1, "0");
                        parameters[8] = MSSQLDbHelper.CreateSqlParameter("@FullDebitInd", SqlDbType.VarChar, 1, "0");
                        parameters[9] = MSSQLDbHelper.CreateSqlParameter("@PartialDebitInd", SqlDbType.VarChar, 1, "0");
                        parameters[10] = MSSQLDbHelper.CreateSqlParameter("@DebitReasonCode", SqlDbType.VarChar, 3, "");
                        parameters[11] = MSSQLDbHelper.CreateSqlParameter("@AdjustmentReasonCode", SqlDbType.VarChar, 3, "");
                        parameters[12] = MSSQLDbHelper.CreateSqlParameter("@SparePartDate", SqlDbType.DateTime, 0, DBNull.Value);
                        parameters[13] = MSSQLDbHelper.CreateSqlParameter("@SparePartInvoiceNum", SqlDbType.VarChar, 20, "");
                        parameters[14] = MSSQLDbHelper.CreateSqlParameter("@SparePartMilage", SqlDbType.Int, 0, 0);
                        parameters[15] = MSSQLDbHelper.CreateSqlParameter("@SparePartMilageUnits", SqlDbType.VarChar, 1, GetDefaultMileageUnit());
                        parameters[16] = MSSQLDbHelper.CreateSqlParameter("@AuthorizationRequestInd", SqlDbType.VarChar, 1, "0");
                        parameters[17] = MSSQLDbHelper.CreateSqlParameter("@AuthorizationRequestReason", SqlDbType.VarChar, 250, "");
                        parameters[18] = MSSQLDbHelper.CreateSqlParameter("@ClaimCategory", SqlDbType.VarChar, 4, "");
                        parameters[19] = MSSQLDbHelper.CreateSqlParameter("@Cust_Part", SqlDbType.Money, 0, 0);

                        MSSQLDbHelper.ExecuteSqlInsert("warrantyclaim", parameters, mssql_trans);


                        #region RepariOrderJob Save
                        // Per-job accumulators: dblLaborTime pools uncoded time and OTIM, and the
                        // five dblLtCl totals collect time for the SLA, SLD, SLP, SLS and SLT
                        // codes.
                        double dblTotalTime = 0;

                        int iLaborOpCnt = 0;
                        double dblLaborTime = 0;
                        double dblOtherTime = 0;
                        double dblLtClaim = 0;
                        double dblLtClDealer = 0;
                        double dblLtClInt = 0;
                        double dblLtClSfty = 0;
                        double dblLtClTP = 0;


                        // Detail slots 1 to 23 are only examined when the job has a detail line;
                        // an unmapped job gets at most the base and pooled rows below.
                        if (dr != null)
                        {
                            #region Other Labor Operations
                            // Slot 0 is skipped here because it is written as the BASE labor row
                            // afterwards.
                            for (int iCtr = 1; iCtr < 24; iCtr++)
                            {
                                // Matching is on the trimmed, upper-cased code, so " sla" counts
                                // toward the SLA total.
                                switch ((files_asrod.FidGet("SCD", iCtr).Trim()).ToUpper())
                                {
                                    case "SLA":
                                        dblLtClSfty = dblLtClSfty + GetTimeFromUnits(files_asrod.FidGetInt("LTIM", iCtr));
                                        break;
                                    case "SLD":
                                        dblLtClDealer = dblLtClDealer + GetTimeFromUnits(files_asrod.FidGetInt("LTIM", iCtr));
                                        break;
                                    case "SLP":
                                        dblLtClTP = dblLtClTP + GetTimeFromUnits(files_asrod.FidGetInt("LTIM", iCtr));
                                        break;
                                    case "SLS":
                                        dblLtClInt = dblLtClInt + GetTimeFromUnits(files_asrod.FidGetInt("LTIM", iCtr));
                                        break;
                                    case "SLT":
                                        dblLtClaim = dblLtClaim + GetTimeFromUnits(files_asrod.FidGetInt("LTIM", iCtr));
                                        break;
                                    default:
                                        // A slot with a non-blank code and zero or positive time
                                        // gets its own OTHER row, numbered by iLaborOpCnt from 1.
                                        // A blank code with positive time is pooled instead: at
                                        // UPH 10, 12 units add 1.2 hours to dblLaborTime. Blank
                                        // code with zero time is ignored.
                                        if (GetTimeFromUnits(files_asrod.FidGetInt("LTIM", iCtr)) > 0 || files_asrod.FidGet("SCD", iCtr).Trim() != string.Empty)
                                        {
                                            if ((GetTimeFromUnits(files_asrod.FidGetInt("LTIM", iCtr)) > 0 && files_asrod.FidGet("SCD", iCtr).Trim() != string.Empty)
                                                || (files_asrod.FidGet("SCD", iCtr).Trim() != string.Empty && GetTimeFromUnits(files_asrod.FidGetInt("LTIM", iCtr)) == 0))
                                            {
                                                iLaborOpCnt = iLaborOpCnt + 1;
                                                parameters = new SqlParameter[9];
                                                if (dr == null)
                                                {
                                                    parameters[0] = MSSQLDbHelper.CreateSqlParameter("@LINENUM", SqlDbType.Int, 0, 0);
                                                }
                                                else
                                                {
                                                    parameters[0] = MSSQLDbHelper.CreateSqlParameter( "@LINENUM", SqlDbType.Int, 0, dr["rodjobnum"] );
                                                }
                                                parameters[1] = MSSQLDbHelper.CreateSqlParameter( "@RONUM", SqlDbType.VarChar, 20, _RenlavioASROGW.FidGet("RO").Trim() );
                                                parameters[2] = MSSQLDbHelper.CreateSqlParameter( "@OPENDATE", SqlDbType.DateTime, 50, _RenlavioASROGW.FidGetDate("ROMO", "RODAY", "ROYR") );

                                                parameters[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _RenlavioASROGW.FidGet("BAC").Trim().TrimStart(new char[] { '0' }));

                                                parameters[4] = MSSQLDbHelper.CreateSqlParameter("@LABOROPTYPE", SqlDbType.VarChar, 20, "OTHER");
                                                parameters[5] = MSSQLDbHelper.CreateSqlParameter( "@LABOROP", SqlDbType.VarChar, 9, files_asrod.FidGet("SCD", iCtr) );
                                                parameters[6] = MSSQLDbHelper.CreateSqlParameter( "@HOURS", SqlDbType.Decimal, 50, GetTimeFromUnits(files_asrod.FidGetInt("LTIM", iCtr)) );
                                                parameters[7] = MSSQLDbHelper.CreateSqlParameter("@COMMENTS", SqlDbType.VarChar, 50, "");
                                                parameters[8] = MSSQLDbHelper.CreateSqlParameter("@LaborId", SqlDbType.Int, 0, iLaborOpCnt);

                                                MSSQLDbHelper.ExecuteNonQuery("INSERT INTO ServiceLabor (JobNum, RONum, ROOpenDate, BAC, LaborOperationIDType, \r\n                                                     LaborOperationID, LaborAllowanceHours, LaborOperationComment, LaborId) VALUES (@LINENUM, \r\n                                                     @RONUM, @OPENDATE, @BAC, @LABOROPTYPE, @LABOROP, @HOURS, @COMMENTS, @LaborId)", parameters, mssql_trans);
                                            }
                                            else
                                            {
                                                dblLaborTime = dblLaborTime + GetTimeFromUnits(files_asrod.FidGetInt("LTIM", iCtr));
                                            }
                                        }
                                        break;
                                }
                            }
                            #endregion
                        }

                        #region Base Labor Oprations
                        // The BASE row is written when slot 0 has nonzero time or a code, with
                        // LaborId 1 and a comment from GML_LOP for the ASROGW LOP of this slot,
                        // cut to 50 characters.
                        dblTotalTime = GetTimeFromUnits(files_asrod.FidGetInt("LTIM", 0));
                        if (dblTotalTime != 0 || files_asrod.FidGet("SCD", 0).Trim() != "")
                        {
                            parameters = new SqlParameter[9];
                            if (dr == null)
                            {
                                parameters[0] = MSSQLDbHelper.CreateSqlParameter("@LINENUM", SqlDbType.Int, 0, 0);
                            }
                            else
                            {
                                parameters[0] = MSSQLDbHelper.CreateSqlParameter( "@LINENUM", SqlDbType.Int, 0, dr["rodjobnum"] );
                            }
                            parameters[1] = MSSQLDbHelper.CreateSqlParameter( "@RONUM", SqlDbType.VarChar, 20, _RenlavioASROGW.FidGet("RO").Trim() );
                            parameters[2] = MSSQLDbHelper.CreateSqlParameter( "@OPENDATE", SqlDbType.DateTime, 50, _RenlavioASROGW.FidGetDate("ROMO", "RODAY", "ROYR") );

                            parameters[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _RenlavioASROGW.FidGet("BAC").Trim().TrimStart(new char[] { '0' }));

                            parameters[4] = MSSQLDbHelper.CreateSqlParameter("@LABOROPTYPE", SqlDbType.VarChar, 20, "BASE");
                            parameters[5] = MSSQLDbHelper.CreateSqlParameter( "@LABOROP", SqlDbType.VarChar, 9, files_asrod.FidGet("SCD", 0) );
                            parameters[6] = MSSQLDbHelper.CreateSqlParameter("@HOURS", SqlDbType.Decimal, 50, dblTotalTime);
                            parameters[7] = MSSQLDbHelper.CreateSqlParameter("@COMMENTS", SqlDbType.VarChar, 50, GetLopDescription(_RenlavioASROGW.FidGet("LOP", x).Trim(), 50));
                            parameters[8] = MSSQLDbHelper.CreateSqlParameter("@LaborId", SqlDbType.Int, 0, 1);

                            MSSQLDbHelper.ExecuteNonQuery("INSERT INTO ServiceLabor (JobNum, RONum, ROOpenDate, BAC, LaborOperationIDType, \r\n                                                     LaborOperationID, LaborAllowanceHours, LaborOperationComment, LaborId) VALUES (@LINENUM, \r\n                                                     @RONUM, @OPENDATE, @BAC, @LABOROPTYPE, @LABOROP, @HOURS, @COMMENTS, @LaborId)", parameters, mssql_trans);
                        }
                        #endregion

                        #region Set Up Totals
                        // Slot 0 OTIM joins the pooled time so it lands in the single uncoded
                        // OTHER row below.
                        if (GetTimeFromUnits(files_asrod.FidGetInt("OTIM", 0)) != 0)
                        {
                            dblLaborTime = dblLaborTime + GetTimeFromUnits(files_asrod.FidGetInt("OTIM", 0));
                        }

                        // The pooled row has an empty labor op and the next LaborId after the
                        // coded OTHER rows, so with two coded rows it gets LaborId 3.
                        if (dblLaborTime != 0)
                        {
                            iLaborOpCnt = iLaborOpCnt + 1;
                            parameters = new SqlParameter[9];
                            if (dr == null)
                            {
                                parameters[0] = MSSQLDbHelper.CreateSqlParameter("@LINENUM", SqlDbType.Int, 0, 0);
                            }
                            else
                            {
                                parameters[0] = MSSQLDbHelper.CreateSqlParameter( "@LINENUM", SqlDbType.Int, 0, dr["rodjobnum"] );
                            }
                            parameters[1] = MSSQLDbHelper.CreateSqlParameter( "@RONUM", SqlDbType.VarChar, 20, _RenlavioASROGW.FidGet("RO").Trim() );
                            parameters[2] = MSSQLDbHelper.CreateSqlParameter( "@OPENDATE", SqlDbType.DateTime, 50, _RenlavioASROGW.FidGetDate("ROMO", "RODAY", "ROYR") );

                            parameters[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _RenlavioASROGW.FidGet("BAC").Trim().TrimStart(new char[] { '0' }));

                            parameters[4] = MSSQLDbHelper.CreateSqlParameter("@LABOROPTYPE", SqlDbType.VarChar, 20, "OTHER");
                            parameters[5] = MSSQLDbHelper.CreateSqlParameter("@LABOROP", SqlDbType.VarChar, 9, "");
                            parameters[6] = MSSQLDbHelper.CreateSqlParameter("@HOURS", SqlDbType.Decimal, 50, dblLaborTime);
                            parameters[7] = MSSQLDbHelper.CreateSqlParameter("@COMMENTS", SqlDbType.VarChar, 50, "");
                            parameters[8] = MSSQLDbHelper.CreateSqlParameter("@LaborId", SqlDbType.Int, 0, iLaborOpCnt);

                            MSSQLDbHelper.ExecuteNonQuery("INSERT INTO ServiceLabor (JobNum, RONum, ROOpenDate, BAC, LaborOperationIDType, \r\n                                                     LaborOperationID, LaborAllowanceHours, LaborOperationComment, LaborId) VALUES (@LINENUM, \r\n                                                     @RONUM, @OPENDATE, @BAC, @LABOROPTYPE, @LABOROP, @HOURS, @COMMENTS, @LaborId)", parameters, mssql_trans);
                        }

                        // Each nonzero coded total gets one row whose LaborOperationIDType is the
                        // code itself, with an empty op and LaborId 1.
                        if (dblLtClSfty != 0)
                        {
                            parameters = new SqlParameter[9];
                            if (dr == null)
                            {
                                parameters[0] = MSSQLDbHelper.CreateSqlParameter("@LINENUM", SqlDbType.Int, 0, 0);
                            }
                            else
                            {
                                parameters[0] = MSSQLDbHelper.CreateSqlParameter( "@LINENUM", SqlDbType.Int, 0, dr["rodjobnum"] );
                            }
                            parameters[1] = MSSQLDbHelper.CreateSqlParameter( "@RONUM", SqlDbType.VarChar, 20, _RenlavioASROGW.FidGet("RO").Trim() );
                            parameters[2] = MSSQLDbHelper.CreateSqlParameter( "@OPENDATE", SqlDbType.DateTime, 50, _RenlavioASROGW.FidGetDate("ROMO", "RODAY", "ROYR") );
                            
                            parameters[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _RenlavioASROGW.FidGet("BAC").Trim().TrimStart(new char[] { '0' }));

                            parameters[4] = MSSQLDbHelper.CreateSqlParameter("@LABOROPTYPE", SqlDbType.VarChar, 20, "SLA");
                            parameters[5] = MSSQLDbHelper.CreateSqlParameter("@LABOROP", SqlDbType.VarChar, 9, "");
                            parameters[6] = MSSQLDbHelper.CreateSqlParameter("@HOURS", SqlDbType.Decimal, 50, dblLtClSfty);
                            parameters[7] = MSSQLDbHelper.CreateSqlParameter("@COMMENTS", SqlDbType.VarChar, 50, "");
                            parameters[8] = MSSQLDbHelper.CreateSqlParameter("@LaborId", SqlDbType.Int, 0, 1);

                            MSSQLDbHelper.ExecuteNonQuery("INSERT INTO ServiceLabor (JobNum, RONum, ROOpenDate, BAC, LaborOperationIDType, \r\n                                                     LaborOperationID, LaborAllowanceHours, LaborOperationComment, LaborId) VALUES (@LINENUM, \r\n                                                     @RONUM, @OPENDATE, @BAC, @LABOROPTYPE, @LABOROP, @HOURS, @COMMENTS, @LaborId)", parameters, mssql_trans);

                        }

                        if (dblLtClaim != 0)
                        {
                            parameters = new SqlParameter[9];
                            if (dr == null)
                            {
                                parameters[0] = MSSQLDbHelper.CreateSqlParameter("@LINENUM", SqlDbType.Int, 0, 0);
                            }
                            else
                            {
                                parameters[0] = MSSQLDbHelper.CreateSqlParameter( "@LINENUM", SqlDbType.Int, 0, dr["rodjobnum"] );
                            }
                            parameters[1] = MSSQLDbHelper.CreateSqlParameter( "@RONUM", SqlDbType.VarChar, 20, _RenlavioASROGW.FidGet("RO").Trim() );
                            parameters[2] = MSSQLDbHelper.CreateSqlParameter( "@OPENDATE", SqlDbType.DateTime, 50, _RenlavioASROGW.FidGetDate("ROMO", "RODAY", "ROYR") );

                            parameters[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _RenlavioASROGW.FidGet("BAC").Trim().TrimStart(new char[] { '0' }));

                            parameters[4] = MSSQLDbHelper.CreateSqlParameter("@LABOROPTYPE", SqlDbType.VarChar, 20, "SLT");
                            parameters[5] = MSSQLDbHelper.CreateSqlParameter("@LABOROP", SqlDbType.VarChar, 9, "");
                            parameters[6] = MSSQLDbHelper.CreateSqlParameter("@HOURS", SqlDbType.Decimal, 50, dblLtClaim);
                            parameters[7] = MSSQLDbHelper.CreateSqlParameter("@COMMENTS", SqlDbType.VarChar, 50, "");
                            parameters[8] = MSSQLDbHelper.CreateSqlParameter("@LaborId", SqlDbType.Int, 0, 1);

                            MSSQLDbHelper.ExecuteNonQuery("INSERT INTO ServiceLabor (JobNum, RONum, ROOpenDate, BAC, LaborOperationIDType, \r\n                                                     LaborOperationID, LaborAllowanceHours, LaborOperationComment, LaborId) VALUES (@LINENUM, \r\n                                                     @RONUM, @OPENDATE, @BAC, @LABOROPTYPE, @LABOROP, @HOURS, @COMMENTS, @LaborId)", parameters, mssql_trans);
                        }

                        if (dblLtClDealer != 0)
                        {
                            parameters = new SqlParameter[9];
                            if (dr == null)
                            {
                                parameters[0] = MSSQLDbHelper.CreateSqlParameter("@LINENUM", SqlDbType.Int, 0, 0);
                            }
                            else
                            {
                                parameters[0] = MSSQLDbHelper.CreateSqlParameter( "@LINENUM", SqlDbType.Int, 0, dr["rodjobnum"] );
                            }
                            parameters[1] = MSSQLDbHelper.CreateSqlParameter( "@RONUM", SqlDbType.VarChar, 20, _RenlavioASROGW.FidGet("RO").Trim() );
                            parameters[2] = MSSQLDbHelper.CreateSqlParameter( "@OPENDATE", SqlDbType.DateTime, 50, _RenlavioASROGW.FidGetDate("ROMO", "RODAY", "ROYR") );

                            parameters[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _RenlavioASROGW.FidGet("BAC").Trim().TrimStart(new char[] { '0' }));

                            parameters[4] = MSSQLDbHelper.CreateSqlParameter("@LABOROPTYPE", SqlDbType.VarChar, 20, "SLD");
                            parameters[5] = MSSQLDbHelper.CreateSqlParameter("@LABOROP", SqlDbType.VarChar, 9, "");
                            parameters[6] = MSSQLDbHelper.CreateSqlParameter("@HOURS", SqlDbType.Decimal, 50, dblLtClDealer);
                            parameters[7] = MSSQLDbHelper.CreateSqlParameter("@COMMENTS", SqlDbType.VarChar, 50, "");
                            parameters[8] = MSSQLDbHelper.CreateSqlParameter("@LaborId", SqlDbType.Int, 0, 1);

                            MSSQLDbHelper.ExecuteNonQuery("INSERT INTO ServiceLabor (JobNum, RONum, ROOpenDate, BAC, LaborOperationIDType, \r\n                                                     LaborOperationID, LaborAllowanceHours, LaborOperationComment, LaborId) VALUES (@LINENUM, \r\n                                                     @RONUM, @OPENDATE, @BAC, @LABOROPTYPE, @LABOROP, @HOURS, @COMMENTS, @LaborId)", parameters, mssql_trans);
                        }

                        if (dblLtClTP != 0)
                        {
                            parameters = new SqlParameter[9];
                            if (dr == null)
                            {
                                parameters[0] = MSSQLDbHelper.CreateSqlParameter("@LINENUM", SqlDbType.Int, 0, 0);
                            }
                            else
                            {
                                parameters[0] = MSSQLDbHelper.CreateSqlParameter( "@LINENUM", SqlDbType.Int, 0, dr["rodjobnum"] );
                            }
                            parameters[1] = MSSQLDbHelper.CreateSqlParameter( "@RONUM", SqlDbType.VarChar, 20, _RenlavioASROGW.FidGet("RO").Trim() );
                            parameters[2] = MSSQLDbHelper.CreateSqlParameter( "@OPENDATE", SqlDbType.DateTime, 50, _RenlavioASROGW.FidGetDate("ROMO", "RODAY", "ROYR") );

                            parameters[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _RenlavioASROGW.FidGet("BAC").Trim().TrimStart(new char[] { '0' }));

                            parameters[4] = MSSQLDbHelper.CreateSqlParameter("@LABOROPTYPE", SqlDbType.VarChar, 20, "SLP");
                            parameters[5] = MSSQLDbHelper.CreateSqlParameter("@LABOROP", SqlDbType.VarChar, 9, "");
                            parameters[6] = MSSQLDbHelper.CreateSqlParameter("@HOURS", SqlDbType.Decimal, 50, dblLtClTP);
                            parameters[7] = MSSQLDbHelper.CreateSqlParameter("@COMMENTS", SqlDbType.VarChar, 50, "");
                            parameters[8] = MSSQLDbHelper.CreateSqlParameter("@LaborId", SqlDbType.Int, 0, 1);

                            MSSQLDbHelper.ExecuteNonQuery("INSERT INTO ServiceLabor (JobNum, RONum, ROOpenDate, BAC, LaborOperationIDType, \r\n                                                     LaborOperationID, LaborAllowanceHours, LaborOperationComment, LaborId) VALUES (@LINENUM, \r\n                                                     @RONUM, @OPENDATE, @BAC, @LABOROPTYPE, @LABOROP, @HOURS, @COMMENTS, @LaborId)", parameters, mssql_trans);
                        }

                        if (dblLtClInt != 0)
                        {
                            parameters = new SqlParameter[9];
                            if (dr == null)
                            {
                                parameters[0] = MSSQLDbHelper.CreateSqlParameter("@LINENUM", SqlDbType.Int, 0, 0);
                            }
                            else
                            {
                                parameters[0] = MSSQLDbHelper.CreateSqlParameter( "@LINENUM", SqlDbType.Int, 0, dr["rodjobnum"] );
                            }
                            parameters[1] = MSSQLDbHelper.CreateSqlParameter( "@RONUM", SqlDbType.VarChar, 20, _RenlavioASROGW.FidGet("RO").Trim() );
                            parameters[2] = MSSQLDbHelper.CreateSqlParameter( "@OPENDATE", SqlDbType.DateTime, 50, _RenlavioASROGW.FidGetDate("ROMO", "RODAY", "ROYR") );

                            parameters[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _RenlavioASROGW.FidGet("BAC").Trim().TrimStart(new char[] { '0' }));

                            parameters[4] = MSSQLDbHelper.CreateSqlParameter("@LABOROPTYPE", SqlDbType.VarChar, 20, "SLS");
                            parameters[5] = MSSQLDbHelper.CreateSqlParameter("@LABOROP", SqlDbType.VarChar, 9, "");
                            parameters[6] = MSSQLDbHelper.CreateSqlParameter("@HOURS", SqlDbType.Decimal, 50, dblLtClInt);
                            parameters[7] = MSSQLDbHelper.CreateSqlParameter("@COMMENTS", SqlDbType.VarChar, 50, "");
                            parameters[8] = MSSQLDbHelper.CreateSqlParameter("@LaborId", SqlDbType.Int, 0, 1);

                            MSSQLDbHelper.ExecuteNonQuery("INSERT INTO ServiceLabor (JobNum, RONum, ROOpenDate, BAC, LaborOperationIDType, \r\n                                                     LaborOperationID, LaborAllowanceHours, LaborOperationComment, LaborId) VALUES (@LINENUM, \r\n                                                     @RONUM, @OPENDATE, @BAC, @LABOROPTYPE, @LABOROP, @HOURS, @COMMENTS, @LaborId)", parameters, mssql_trans);
                        }
                        #endregion
                        #endregion
                    }
                }
                #endregion

                #region ServiceParts


                // Tracks part rows already inserted for this RO so repeated slots for the same job
                // and part update one row instead of inserting a duplicate.
                ht_parts.Clear();
                string soper;

                // Scans the thirty-six part slots and skips any with a blank part number or zero
                // quantity, which also keeps the unit-price division below away from a zero
                // quantity.
                for (int x = 0; x < 36; x++)
                {
                    if ( (_RenlavioASROGW.FidGet( "PART", x ).Trim() != "") && (_RenlavioASROGW.FidGetInt( "PQTY", x ) != 0) )
                    {
                        // WOPL holds the job character; GetJobNumber maps "1" to "9" and X, Y, Z
                        // to 1 to 12 and anything else to 1, and that number is then looked up as
                        // a gwjobnum in the job map.
                        curJobNumber = GetJobNumber(_RenlavioASROGW.FidGet("WOPL", x));
                        DataRow dr = dt_jobs.Rows.Find(curJobNumber);

                        parameters = new SqlParameter[10];
                        if (dr == null)
                        {
                            parameters[0] = MSSQLDbHelper.CreateSqlParameter("@LINENUM", SqlDbType.Int, 0, 0);
                        }
                        else
                        {
                            parameters[0] = MSSQLDbHelper.CreateSqlParameter("@LINENUM", SqlDbType.Int, 0, dr["rodjobnum"]);
                        }
                        parameters[1] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, _RenlavioASROGW.FidGet("RO").Trim());
                        parameters[2] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 11, _RenlavioASROGW.FidGetDate("ROMO", "RODAY", "ROYR"));
                        parameters[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _RenlavioASROGW.FidGet("BAC").Trim().TrimStart(new char[] { '0' }));

                        // Parts flagged "P" in FP are stored with a "PU" prefix, so the same part
                        // number bought and taken from stock become different items.
                        if (_RenlavioASROGW.FidGet("FP", x).Trim() != "P")
                        {
                            parameters[4] = MSSQLDbHelper.CreateSqlParameter("@ITEMID", SqlDbType.VarChar, 18, _RenlavioASROGW.FidGet("PART", x).Trim());
                        }
                        else //asrogw_fp = "P", means new purchased parts
                        {
                            parameters[4] = MSSQLDbHelper.CreateSqlParameter("@ITEMID", SqlDbType.VarChar, 18, "PU" + _RenlavioASROGW.FidGet("PART", x).Trim());
                        }
                        parameters[5] = MSSQLDbHelper.CreateSqlParameter("@QTY", SqlDbType.Int, 50, _RenlavioASROGW.FidGetInt("PQTY", x));
                        // The stored price is per unit: PSAL 45.00 with PQTY 3 gives 15.00.
                        parameters[6] = MSSQLDbHelper.CreateSqlParameter("@PRICE", SqlDbType.Money, 9, (_RenlavioASROGW.FidGetDbl("PSAL", x) / _RenlavioASROGW.FidGetInt("PQTY", x)));
                        parameters[7] = MSSQLDbHelper.CreateSqlParameter("@PRICECURR", SqlDbType.VarChar, 50, GetDefaultCurrencyCode());
                        parameters[8] = MSSQLDbHelper.CreateSqlParameter("@SOURCE", SqlDbType.VarChar, 1, "M");
                        parameters[9] = MSSQLDbHelper.CreateSqlParameter("@OTHEROEM", SqlDbType.VarChar, 1, "0");


                        //SPI for this Repair Line might have already happened
                        if (_RenlavioASROGW.FidGet("FP", x).Trim() != "P")
                        {
                            // Key format is the integer WOPL, a bar and the item id as written
                            // above, so "2|ABC" and "2|PUABC" stay separate entries.
                            htkey = _RenlavioASROGW.FidGetInt("WOPL", x) + "|" + _RenlavioASROGW.FidGet("PART", x).Trim();
                        }
                        else //asrogw_fp = "P", means new purchased parts
                        {
                            htkey = _RenlavioASROGW.FidGetInt("WOPL", x) + "|PU" + _RenlavioASROGW.FidGet("PART", x).Trim();
                        }
                        if (ht_parts.ContainsKey(htkey))
                        {
                            // A repeat adds this slot's quantity to the existing row and replaces
                            // its price with this slot's unit price.
                            MSSQLDbHelper.ExecuteNonQuery("UPDATE [serviceparts] SET [itemqty]=[itemqty]+@QTY, [partsprice]=@PRICE \r\n                                                          WHERE [jobnum]=@LINENUM AND [ronum]=@RONUM \r\n                                                          AND [roopendate]=@OPENDATE AND [bac]=@BAC AND [itemid]=@ITEMID", parameters, mssql_trans);
                        }
                        else
                        {
                            MSSQLDbHelper.ExecuteNonQuery("INSERT INTO ServiceParts (JobNum, RONum, ROOpenDate, BAC, ItemID, ItemQty, \r\n                                                    PartsPrice, PriceCurr, PartSourceCode, OtherOEMPart) VALUES (@LINENUM, \r\n                                                    @RONUM, @OPENDATE, @BAC, @ITEMID, @QTY, @PRICE, @PRICECURR, @SOURCE, @OTHEROEM)", parameters, mssql_trans);
                            ht_parts.Add(htkey, htkey);
                        }


                    }
                }
                #endregion

                #region ServiceNetItems and Sublets

                // Only the five sublet slots whose SLRWI is "W" are copied. A code found in the
                // net-item cache with a non-blank net item code becomes a servicenetitems row;
                // every other code becomes a Sublets row.
                for (int x = 0; x < 5; x++)
                {
                    if ( files_asrom.FidGet( "SLRWI", x ).Trim() == "W" )
                    {
                        // Here the job number from SLOPL is written directly, without translating
                        // it through the job map as the parts section does.
                        curJobNumber = GetJobNumber(files_asrom.FidGet("SLOPL", x).Trim());
                        soper = files_asrom.FidGet("SLCODE", x).Trim();
                        DataRow drow = dt_subnet.Rows.Find(soper);
                        string snetitem = "";
                        if (drow != null)
                        {
                            snetitem = drow["netitemcode"].ToString();
                        }
                        if (snetitem != "")
                        {
                            // The check runs in the transaction, so it sees the rows written or
                            // deleted in it.
                            if (!NetItemExists(curJobNumber, 
                                        files_asrom.FidGet("RO").Trim(), 
                                        files_asrom.FidGetDate("ROMO", "RODAY", "ROYR"), 
                                        _RenlavioASROGW.FidGet("BAC").Trim().TrimStart( new char[] { '0' } ),
                                        snetitem, mssql_trans))
                            {
                                parameters = new SqlParameter[12];
                                parameters[0] = MSSQLDbHelper.CreateSqlParameter("@JobNum", SqlDbType.Int, 0, curJobNumber);
                                parameters[1] = MSSQLDbHelper.CreateSqlParameter("@RONum", SqlDbType.VarChar, 20, files_asrom.FidGet("RO").Trim());
                                parameters[2] = MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 0, files_asrom.FidGetDate("ROMO", "RODAY", "ROYR"));
                                parameters[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _RenlavioASROGW.FidGet("BAC").Trim().TrimStart( new char[] { '0' } ));

                                parameters[4] = MSSQLDbHelper.CreateSqlParameter("@ServiceCode", SqlDbType.VarChar, 50, snetitem);
                                // The description comes from the cache by net item code, and the
                                // sublet sale amount is stored as the total cost.
                                parameters[5] = MSSQLDbHelper.CreateSqlParameter("@Description", SqlDbType.VarChar, 50, Common.CacheManager.GetNetItemDescriptionByCode(snetitem));
                                parameters[6] = MSSQLDbHelper.CreateSqlParameter("@TotalCost", SqlDbType.Money, 0, files_asrom.FidGetDbl("SLSAL", x));
                                parameters[7] = MSSQLDbHelper.CreateSqlParameter("@InvoiceNum", SqlDbType.VarChar, 50, files_asrom.FidGet("SLPOS", x).Trim());
                                parameters[8] = MSSQLDbHelper.CreateSqlParameter("@AdditionalInfo", SqlDbType.VarChar, 50, "");
                                parameters[9] = MSSQLDbHelper.CreateSqlParameter("@TowingDistance", SqlDbType.Int, 0, 0);
                                parameters[10] = MSSQLDbHelper.CreateSqlParameter("@RentalDays", SqlDbType.Int, 0, files_asrom.FidGetInt("SLDRD", x));
                                parameters[11] = MSSQLDbHelper.CreateSqlParameter("@RentalVin", SqlDbType.VarChar, 20, "");

                                MSSQLDbHelper.ExecuteSqlInsert("servicenetitems", parameters, mssql_trans);
                            }
                        }
                        else
                        {
                            SubletExits(curJobNumber, 
                                        files_asrom.FidGet("RO").Trim(), 
                                        files_asrom.FidGetDate("ROMO", "RODAY", "ROYR"),
                                        _RenlavioASROGW.FidGet("BAC").Trim().TrimStart( new char[] { '0' } ),
                                        x+1, mssql_trans);

                            parameters = new SqlParameter[10];
                            parameters[0] = MSSQLDbHelper.CreateSqlParameter("@LINENUM", SqlDbType.Int, 11, curJobNumber);
                            parameters[1] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, files_asrom.FidGet("RO").Trim());
                            parameters[2] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 11, files_asrom.FidGetDate("ROMO", "RODAY", "ROYR"));
                            parameters[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _RenlavioASROGW.FidGet("BAC").Trim().TrimStart( new char[] { '0' } ));

                            // SubNum is the one-based sublet slot, so slot 0 is stored as 1.
                            parameters[4] = MSSQLDbHelper.CreateSqlParameter("@SUBNUM", SqlDbType.Int, 18, (x + 1));
                            parameters[5] = MSSQLDbHelper.CreateSqlParameter("@VENDOR", SqlDbType.VarChar, 19, files_asrom.FidGet("SLVEN", x).Trim());
                            parameters[6] = MSSQLDbHelper.CreateSqlParameter("@LABOROP", SqlDbType.VarChar, 9, files_asrom.FidGet("SLOP", x).Trim());
                            parameters[7] = MSSQLDbHelper.CreateSqlParameter("@COST", SqlDbType.Money, 50, files_asrom.FidGetDbl("SLCOS", x));
                            parameters[8] = MSSQLDbHelper.CreateSqlParameter("@SALE", SqlDbType.Money, 50, files_asrom.FidGetDbl("SLSAL", x));
                            parameters[9] = MSSQLDbHelper.CreateSqlParameter("@STATUS", SqlDbType.Bit, 1, 0);
                            

                            MSSQLDbHelper.ExecuteNonQuery("INSERT INTO Sublets (JobNum, RONum, ROOpenDate, BAC, SubNum, SubVendor, SubLaborOp, \r\n                                               SubCost, SubSale, AssignedStatus) VALUES (@LINENUM, @RONUM, @OPENDATE, @BAC, @SUBNUM, \r\n                                               @VENDOR, @LABOROP, @COST, @SALE, @STATUS)", parameters, mssql_trans);
                        }
                    }
                }
                #endregion

                // Commit comes before the delete, so the ASROGW record is removed only once the
                // SQL rows are stored.
                mssql_trans.Commit();

                // When CanSend returns false the record stays in ASROGW, so IsRoInASROGW and later
                // list builds still report it.
                if( modComm.CanSend() )
                {
                    _RenlavioASROGW.Delete();
                }
            }
            catch (Exception ex)
            {
                // Every SQL write shares this transaction (with a re-pull's delete), so a failure
                // anywhere undoes the header, jobs, labor, parts, net items and sublets together.
                mssql_trans.Rollback();
                // The new exception keeps the original message and carries the original as its
                // inner exception.
                throw ( new Exception( ex.Message, ex ) );
            }
        }

        /// <summary>
        /// Maps a detail-line character to the warranty job number by scanning the map: with a row
        /// gw 2 to rod 5, "5" returns "2". Returns an empty string when no row matches.
        /// </summary>
        private string GetAsrogwJobNum(DataTable joblist, string rodjobnum)
        {
            int intJobNum = GetJobNumber(rodjobnum);

            foreach (DataRow drow in joblist.Rows)
            {
                if ((int)drow["rodjobnum"] == intJobNum)
                {
                    return drow["gwjobnum"].ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// Reverse of GetAsrogwJobNum: with a row gw 2 to rod 5, "2" returns "5", and an unmatched
        /// number gives an empty string.
        /// </summary>
        private string GetAsrodJobNum(DataTable joblist, string gwjobnum)
        {
            int intJobNum = GetJobNumber(gwjobnum);

            foreach (DataRow drow in joblist.Rows)
            {
                if ((int)drow["gwjobnum"] == intJobNum)
                {
                    return drow["rodjobnum"].ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// Keyed on gwjobnum so Rows.Find(int) in MoveRoFromAsrogwToMSSQL can look up a job slot
        /// directly.
        /// </summary>
        private DataTable CreateJobListDT()
        {
            DataTable dtjoblist = new DataTable();
            dtjoblist.Columns.Add("gwjobnum", typeof(int));
            dtjoblist.Columns.Add("rodjobnum", typeof(int));
            dtjoblist.Columns["rodjobnum"].DefaultValue = 0;
            dtjoblist.PrimaryKey = new DataColumn[] { dtjoblist.Columns["gwjobnum"] };

            return dtjoblist;
            
        }
        
        /// <summary>
        /// Reports whether a ServiceNetItems row with this job, RO, open date, BAC and service code
        /// exists. The command runs on the transaction's own connection inside that transaction, so
        /// rows inserted earlier in it are visible. Errors go to modComm.HandleException and the
        /// method then returns false.
        /// </summary>
        private bool NetItemExists(int JobNum, string RONum, DateTime ROOpenedDate, string BAC, string ServiceCode, SqlTransaction trans)
        {
            SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString);

            try
            {
                connection.Open();
                SqlCommand spCommand = new SqlCommand("SELECT * FROM ServiceNetItems WHERE JobNum = @LINENUM AND RONum = @RONUM AND \r\n                  ROOpenDate = @OPENDATE AND BAC = @BAC AND ServiceCode = @SERVICECODE", trans.Connection, trans);
                spCommand.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.Int, 0, JobNum));
                spCommand.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));
                spCommand.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.DateTime, 0, ROOpenedDate));
                spCommand.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
                spCommand.Parameters.Add(DbHelper.CreateParameter("@SERVICECODE", SqlDbType.VarChar, 50, ServiceCode));

                SqlDataReader reader = spCommand.ExecuteReader();
                try
                {
                    // HasRows is true as soon as one matching row exists; the rows are not read,
                    // and the reader is closed in the finally block before the value is returned.
                    return reader.HasRows;
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, "NetItemExists");
                }
                finally
                {
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "NetItemExists");
            }
            finally
            {
                connection.Close();
            }
            return false;
        }

        /// <summary>
        /// Same pattern as NetItemExists for the Sublets table, matching on the sublet number
        /// instead of a service code; errors are handled the same way and give false.
        /// </summary>
        private bool SubletExits(int JobNum, string RONum, DateTime ROOpenedDate, string BAC, int SubletNum, SqlTransaction trans)
        {
            SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString);

            try
            {
                connection.Open();
                SqlCommand spCommand = new SqlCommand("SELECT * FROM Sublets WHERE JobNum = @LINENUM AND RONum = @RONUM AND \r\n                  ROOpenDate = @OPENDATE AND BAC = @BAC AND SubNum = @SUBNUM", trans.Connection, trans);
                spCommand.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.Int, 0, JobNum));
                spCommand.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));
                spCommand.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.DateTime, 0, ROOpenedDate));
                spCommand.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
                spCommand.Parameters.Add(DbHelper.CreateParameter("@SUBNUM", SqlDbType.Int, 0, SubletNum));

                SqlDataReader reader = spCommand.ExecuteReader();
                try
                {
                    return reader.HasRows;
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, "NetItemExists");
                }
                finally
                {
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "NetItemExists");
            }
            finally
            {
                connection.Close();
            }
            return false;
        }

        /// <summary>
        /// Loads the records for one RO: each file is positioned at the first key at or after the
        /// RO padded to six characters, and a failed read clears that buffer with RClear. ASROMH is
        /// read first and ASROM second, so when both reads succeed ASROM supplies the VENO used to
        /// position ASC. For example "123" is padded to "123   ".
        /// </summary>
        private void PosnRenlavioToRo(string ro)
        {
            RenlavioFile file_asrom = null;

            // PadRight only lengthens; an RO longer than six characters is used unchanged.
            _RenlavioASROGW.Posn(ro.PadRight(6), AVBPOSNFLAGS.AVBPF_GE);
            if (_RenlavioASROGW.Read(AVBREADWRITEFLAGS.AVBRW_LOCKREAD) != 0)
            {
                _RenlavioASROGW.RClear();
            }

            _RenlavioASROMH.Posn(ro.PadRight(6), AVBPOSNFLAGS.AVBPF_GE);
            if (_RenlavioASROMH.Read(AVBREADWRITEFLAGS.AVBRW_LOCKREAD) != 0)
            {
                _RenlavioASROMH.RClear();
            }
            else
            {
                file_asrom = _RenlavioASROMH;
            }

            _RenlavioASROM.Posn(ro.PadRight(6), AVBPOSNFLAGS.AVBPF_GE);
            if (_RenlavioASROM.Read(AVBREADWRITEFLAGS.AVBRW_LOCKREAD) != 0)
            {
                _RenlavioASROM.RClear();
            }
            else
            {
                file_asrom = _RenlavioASROM;
            }

            if (file_asrom != null)
            {
                // With no header record found, ASC is cleared instead of positioned, so customer
                // fields read later come from an empty buffer.
                _RenlavioASC.Posn(file_asrom.FidGet("VENO"), 1, "", AVBPOSNFLAGS.AVBPF_GE);
                if (_RenlavioASC.Read(AVBREADWRITEFLAGS.AVBRW_LOCKREAD) != 0)
                {
                    _RenlavioASC.RClear();
                }
            }
            else
            {
                _RenlavioASC.RClear();
            }
        }

        /// <summary>
        /// Depends on the ASGMWP record already being read, since LTGDRV comes from its buffer.
        /// </summary>
        private string GetLtgPath()
        {
            return RenlavioGeneral.GetTapePath( _DataPath, _RenlavioASGMWP.FidGet( "LTGDRV" ).Trim() );
        }

        /// <summary>
        /// Compares trimmed RO text case-insensitively against the records currently loaded, so it
        /// only works after PosnRenlavioToRo; returns null when neither header holds the RO.
        /// </summary>
        private RenlavioFile GetRenlavioAsrom(string ro)
        {
            // ASROM is checked before ASROMH. GetRenlavioAsrod follows the same order so the detail
            // file always pairs with its header file.
            if( string.Compare( ro.Trim(), _RenlavioASROM.FidGet( "RO" ).Trim(),true ) == 0 )
            {
                return _RenlavioASROM;
            }
            if( string.Compare ( ro.Trim(), _RenlavioASROMH.FidGet( "RO" ).Trim(), true ) == 0 )
            {
                return _RenlavioASROMH;
            }

            return null;
        }

        /// <summary>
        /// Returns ASROD for an ASROM match and ASRODH for an ASROMH match, or null when neither
        /// header holds the RO.
        /// </summary>
        private RenlavioFile GetRenlavioAsrod(string ro)
        {
            if( string.Compare( ro.Trim(), _RenlavioASROM.FidGet( "RO" ).Trim(),true ) == 0 )
            {
                return _RenlavioASROD;
            }
            if( string.Compare ( ro.Trim(), _RenlavioASROMH.FidGet( "RO" ).Trim(), true ) == 0 )
            {
                return _RenlavioASRODH;
            }

            return null;
        }

        /// <summary>
        /// Case-insensitive: "r" and "R" give "Ready", "d" and "D" give "Submitted"; any other
        /// status, including blank, gives an empty description.
        /// </summary>
        private string GetRoStatusDescription(string value)
        {
            switch (value.ToLower())
            {
                case "r":
                    return "Ready";
                case "d":
                    return "Submitted";
            }
            return "";
        }

        /// <summary>
        /// Looks up the advisor's EmpGMIN for one BAC on its own connection, outside any
        /// transaction. If several rows match, the last one read wins; with no match or after a
        /// handled error the result is an empty string.
        /// </summary>
        public string GetAdvisorEmployeeId(string id, string bac)
        {
            string value = string.Empty;

            SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString);

            try
            {
                connection.Open();
                SqlCommand sqlCommand = new SqlCommand("SELECT * FROM AdvisorTechInfo WHERE BAC = @BAC AND EmpType = @EMPTYPE AND EmpId = @EMPID", connection);
                sqlCommand.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, bac));
                sqlCommand.Parameters.Add(DbHelper.CreateParameter("@EMPTYPE", SqlDbType.VarChar, 1, "A"));
                sqlCommand.Parameters.Add(DbHelper.CreateParameter("@EMPID", SqlDbType.VarChar, 5, id));

                SqlDataReader reader = sqlCommand.ExecuteReader();
                try
                {
                    while (reader.Read())
                    {
                        value = reader[ "EmpGMIN" ].ToString().Trim();
                    }
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, "GetAdvisorEmployeeId");
                }
                finally
                {
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "GetAdvisorEmployeeId");
            }
            finally
            {
                connection.Close();
            }
            return value;
        }

        /// <summary>
        /// Same lookup as GetAdvisorEmployeeId with EmpType "T", used for technician numbers
        /// formatted as two digits.
        /// </summary>
        public string GetTechEmployeeId(string id, string bac)
        {
            string value = string.Empty;

            SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString);

            try
            {
                connection.Open();
                SqlCommand sqlCommand = new SqlCommand("SELECT * FROM AdvisorTechInfo WHERE BAC = @BAC AND EmpType = @EMPTYPE AND EmpId = @EMPID", connection);
                sqlCommand.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, bac));
                sqlCommand.Parameters.Add(DbHelper.CreateParameter("@EMPTYPE", SqlDbType.VarChar, 1, "T"));
                sqlCommand.Parameters.Add(DbHelper.CreateParameter("@EMPID", SqlDbType.VarChar, 5, id));

                SqlDataReader reader = sqlCommand.ExecuteReader();
                try
                {
                    while (reader.Read())
                    {
                        value = reader[ "EmpGMIN" ].ToString().Trim();
                    }
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, "GetTechEmployeeId");
                }
                finally
                {
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "GetTechEmployeeId");
            }
            finally
            {
                connection.Close();
            }
            return value;
        }

        #endregion

        #region Helper Methods
        /// <summary>
        /// Reads CUS from the live ASD record on each call: "C" in any case gives kilometres,
        /// anything else miles.
        /// </summary>
        internal string GetDefaultMileageUnit()
        {
            if (string.Compare(_RenlavioASD.FidGet("CUS"), "C", true) == 0)
                return "K";
            else
                return "M";
        }

        /// <summary>
        /// Same CUS test as the mileage unit: "C" gives CAD, anything else USD.
        /// </summary>
        internal string GetDefaultCurrencyCode()
        {
            if (string.Compare(_RenlavioASD.FidGet("CUS"), "C", true) == 0)
                return "CAD";
            else
                return "USD";
        }

        internal string GetDefaultCountryCode()
        {
            if (string.Compare(_RenlavioASD.FidGet("CUS"), "C", true) == 0)
                return "CA";
            else
                return "US";
        }

        /// <summary>
        /// Reads UPH from the ASD record on each call instead of _UPH, so ASD must still be open
        /// with its record loaded. The formula reduces to units divided by UPH.
        /// </summary>
        internal double GetTimeFromUnits(int units)
        {
            // With UPH 10 one unit is 6 minutes, so 15 units gives (6 * 15) / 60 = 1.5 hours.
            return ((60.0 / _RenlavioASD.FidGetInt("UPH")) * (double)units) / 60;
        }

        /// <summary>
        /// Returns the description of the first of the thirty-six ASROGW part slots whose part
        /// number matches case-insensitively, or an empty string when none does.
        /// </summary>
        private string GetPartDesc(string pn)
        {
            for (int x = 0; x < 36; x++)
            {
                if (string.Compare(pn, _RenlavioASROGW.FidGet("PART", x).Trim(), true) == 0)
                {
                    return _RenlavioASROGW.FidGet("PDES", x).Trim();
                }
            }

            return "";
        }

        /// <summary>
        /// Returns an empty string when GML_LOP failed to open or the read fails. Otherwise it
        /// positions at the first key at or after the op padded to ten characters and returns that
        /// record's trimmed description, cut to maxLength characters.
        /// </summary>
        internal string GetLopDescription(string lop, int maxLength)
        {
            if (!_RenlavioGMLLOP.ISOPEN)
            {
                return "";
            }

            _RenlavioGMLLOP.Posn(lop.PadRight(10), AVBPOSNFLAGS.AVBPF_GE);
            if (_RenlavioGMLLOP.Read(AVBREADWRITEFLAGS.AVBRW_LOCKREAD) != 0)
            {
                return "";
            }

            string value = _RenlavioGMLLOP.FidGet("DESC").Trim();

            if (value.Length > maxLength)
            {
                value = value.Substring(0, maxLength);
            }
            return value;
        }

        /// <summary>
        /// Turns a job character into a number: "1" to "9" parse as themselves, X, Y and Z in any
        /// case give 10, 11 and 12, and anything else, including "0" or blank, gives 1. int.Parse
        /// accepts the surrounding spaces the switch trims away.
        /// </summary>
        internal int GetJobNumber(string repair)
        {
            switch (repair.Trim().ToUpper())
            {
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                    return int.Parse(repair);
                case "X":
                    return 10;
                case "Y":
                    return 11;
                case "Z":
                    return 12;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Inverse of GetJobNumber for 1 to 12: 10 gives "X", 11 "Y", 12 "Z"; any other value falls
        /// back to "1".
        /// </summary>
        internal string GetJobNumberString(int repair)
        {
            switch (repair)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    return repair.ToString();
                case 10:
                    return "X";
                case 11:
                    return "Y";
                case 12:
                    return "Z";
                default:
                    return "1";
            }
        }

        /// <summary>
        /// Reads every ASLLV record from the first into a table keyed by upper-cased labor level,
        /// with DESC built as "LEVEL - description". Each rate field is repeating, and the slot is
        /// chosen per record by its effective date. A duplicate level makes Rows.Add throw.
        /// </summary>
        internal DataTable LoadLaborRates()
        {
            DataTable dt = new DataTable("asllv");
            DataRow dr;
            DateTime dtEffDate;
            int sb;

            dt.Columns.Add("LLV");
            dt.Columns.Add("DESC");
            dt.Columns.Add("CPSR", typeof(decimal));
            dt.Columns.Add("WCSR", typeof(decimal));
            dt.Columns.Add("INSR", typeof(decimal));
            dt.Columns.Add("CPBR", typeof(decimal));
            dt.Columns.Add("WCBR", typeof(decimal));
            dt.Columns.Add("INBR", typeof(decimal));
            dt.PrimaryKey = new DataColumn[] { dt.Columns["LLV"] };

            _RenlavioASLLV.Posn("", AVBPOSNFLAGS.AVBPF_FIRST);
            while (_RenlavioASLLV.Read() == 0)
            {
                dr = dt.NewRow();
                dr["LLV"] = _RenlavioASLLV.FidGet("LLV").Trim().ToUpper();
                dr["DESC"] = _RenlavioASLLV.FidGet("LLV").Trim().ToUpper() + " - " + _RenlavioASLLV.FidGet("DESC").Trim();

                // The record's effective date decides which rate slot applies: a date after the
                // code's cutoff and not later than today selects slot 1, while a future, missing
                // or earlier date selects slot 0.
                dtEffDate = _RenlavioASLLV.FidGetDatePacked("EFDT", false, 1);
                if (dtEffDate > new DateTime(1977, 12, 31)
                    && dtEffDate <= DateTime.Today)
                {
                    sb = 1;
                }
                else
                {
                    sb = 0;
                }

                dr["CPSR"] = _RenlavioASLLV.FidGetDbl("CPSR", sb);
                dr["WCSR"] = _RenlavioASLLV.FidGetDbl("WCSR", sb);
                dr["INSR"] = _RenlavioASLLV.FidGetDbl("INSR", sb);
                dr["CPBR"] = _RenlavioASLLV.FidGetDbl("CPBR", sb);
                dr["WCBR"] = _RenlavioASLLV.FidGetDbl("WCBR", sb);
                dr["INBR"] = _RenlavioASLLV.FidGetDbl("INBR", sb);
                dt.Rows.Add(dr);
            }

            _LabRates = dt;
            return dt;
        }

        /// <summary>
        /// Picks one of six rate columns from the labor level, service/body choice and pay type. A
        /// null level falls back to LABORLEVEL when that is set; an unknown level returns 0. For
        /// example ("a", S, W) finds row "A" and returns its WCSR rate.
        /// </summary>
        internal decimal GetLaborRate(string llv, _SB sb, _CWI cwi)
        {
            if (llv != null)
            {
                llv = llv.Trim().ToUpper();
            }
            else if(_LaborLevel.Trim() != string.Empty)
            {
                llv = _LaborLevel.Trim().ToUpper();
            }

            DataRow dr = _LabRates.Rows.Find( llv );
            if ( dr == null )
            {
                return 0;
            }

            if (sb == _SB.S && cwi == _CWI.C)
            {
                return (decimal)dr["CPSR"];
            }
            else if (sb == _SB.S && cwi == _CWI.I)
            {
                return (decimal)dr["INSR"];
            }
            else if (sb == _SB.S && cwi == _CWI.W)
            {
                return (decimal)dr["WCSR"];
            }
            else if (sb == _SB.B && cwi == _CWI.C)
            {
                return (decimal)dr["CPBR"];
            }
            else if (sb == _SB.B && cwi == _CWI.I)
            {
                return (decimal)dr["INBR"];
            }
            else if (sb == _SB.B && cwi == _CWI.W)
            {
                return (decimal)dr["WCBR"];
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads every ASSLD record into a table keyed by trimmed sublet code; a duplicate code
        /// makes Rows.Add throw.
        /// </summary>
        internal void LoadSubletCodes()
        {
            DataTable dt = new DataTable("assld");
            DataRow dr;

            dt.Columns.Add("SLCD");
            dt.Columns.Add("SLVEN");
            dt.PrimaryKey = new DataColumn[] { dt.Columns["SLCD"] };

            _RenlavioASSLD.Posn("", AVBPOSNFLAGS.AVBPF_FIRST);
            while (_RenlavioASSLD.Read() == 0)
            {
                dr = dt.NewRow();
                dr["SLCD"] = _RenlavioASSLD.FidGet("SLCD").Trim();
                dr["SLVEN"] = _RenlavioASSLD.FidGet("SLVEN").Trim();
                dt.Rows.Add(dr);
            }

            _SubletCodes = dt;
        }

        /// <summary>
        /// Strips only leading "0" characters, so "00120" becomes "120" and "000" becomes an empty
        /// string.
        /// </summary>
        internal string TrimLeadingZeros(string value)
        {
            while( value.StartsWith( "0" ) )
            {
                value = value.Substring( 1 );
            }

            return value;
        }

        /// <summary>
        /// Reopens all data (reloading the cached tables), positions ASROGW at or after the RO and
        /// compares its BAC and open date with the caller's values, closing the data on every path.
        /// The open date is parsed from month, day and year text, and the caller's OpenDate has to
        /// match DateTime.ToString() under the current culture, time part included. A blank BAC
        /// compares as the primary dealer code.
        /// </summary>
        public bool ReloadPossible(string ro, string OpenDate, string BAC)
        {
            string _BAC = string.Empty;
            DateTime _dtOpenDate;

            OpenData();
            _RenlavioASROGW.Posn(ro.PadRight(6), AVBPOSNFLAGS.AVBPF_GE);
            if (_RenlavioASROGW.Read(AVBREADWRITEFLAGS.AVBRW_LOCKREAD) != 0)
            {
                CloseData();
                return false;
            }

            // When the date fields do not parse, MinValue is used, which matches only a caller
            // passing MinValue's own text.
            if( !DateTime.TryParse( _RenlavioASROGW.FidGet( "ROMO" ) + "/" + _RenlavioASROGW.FidGet( "RODAY" ) + "/" + _RenlavioASROGW.FidGet( "ROYR" ), out _dtOpenDate ) )
            {
                _dtOpenDate = DateTime.MinValue;
            }

            if (_RenlavioASROGW.FidGet("BAC").Trim() != string.Empty)
            {
                _BAC = (_RenlavioASROGW.FidGet("BAC").ToString().Trim()).TrimStart(new char[] { '0' });
            }
            else
            {
                _BAC = _PrimaryDealerCode;
            }

            if (_BAC == BAC && _dtOpenDate.ToString() == OpenDate)
            {
                CloseData();
                return true;
            }
            else
            {
                CloseData();
                return false;
            }
        }

        /// <summary>
        /// Accepts 1, Y, T, TRUE and YES after trimming and upper-casing; every other value,
        /// including blank, is false.
        /// </summary>
        private static bool GetBoolean(string value)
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
        /// Reopens the data, positions on the RO and reads the detail line for lineNumber, clamping
        /// values below 1 to 1. The result is COMP followed by each non-blank story line, joined
        /// with single spaces. Exceptions, such as a null detail handle when neither header holds
        /// the RO, are swallowed and leave the text built so far.
        /// </summary>
        internal string GetJobStory(string ro, int lineNumber)
        {
            string value = "";

            OpenData();
            PosnRenlavioToRo(ro);

            RenlavioFile _RenlavioAsrod = GetRenlavioAsrod(ro);

            if (lineNumber < 1)
            {
                lineNumber = 1;
            }

            try
            {
                // Line numbers above 9 become X, Y or Z through GetJobNumberString, and values
                // past 12 fall back to line "1".
                _RenlavioAsrod.Posn(ro.PadRight(6) + GetJobNumberString(lineNumber), AVBPOSNFLAGS.AVBPF_GE);
                if (_RenlavioAsrod.Read(AVBREADWRITEFLAGS.AVBRW_LOCKREAD) != 0)
                {
                    return "";
                }
                value = _RenlavioAsrod.FidGet("COMP").Trim();
                for (int i = 0; i < 12; i++)
                {
                    if (_RenlavioAsrod.FidGet("STRY", i).Trim() != "")
                    {
                        value = value + " " + _RenlavioAsrod.FidGet("STRY", i).Trim();
                    }
                }
            }
            catch
            {
            }

            CloseData();

            return value.Trim();
        }

        /// <summary>
        /// Strips any run of '\r' and '\n' characters from both ends and leaves inner line breaks
        /// and other whitespace alone. For example "\r\nA\r\nB\r\n" becomes "A\r\nB", and a string
        /// of only line breaks becomes empty.
        /// </summary>
        internal string RemoveLeadingTrailingCRLF(string value)
        {
            if (value.Length == 0)
            {
                return "";
            }

            char[] c = value.ToCharArray();
            char[] newArray;
            
            //remove leading \n or \r characters
            while (c[0] == '\n' || c[0] == '\r')
            { 
                newArray = new char[c.Length - 1];
                Array.Copy(c, 1, newArray, 0, c.Length - 1);
                c = newArray;
                
                // Stops when the array is empty so the next c[0] check never indexes past the end.
                if (c.Length == 0)
                {
                    return "";
                }
            }

            //remove trailing \n or \r characters
            while (c[c.Length - 1] == '\n' || c[c.Length - 1] == '\r')
            {
                newArray = new char[c.Length - 1];
                Array.Copy(c, newArray, c.Length - 1);
                c = newArray;
                
                if (c.Length == 0)
                {
                    return "";
                }
            }

            return new string(c);
        }
        #endregion

    }
}

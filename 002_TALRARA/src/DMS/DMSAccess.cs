/*
 * Reads settings and records from a DMS's file-based data and copies some of them into a SQL
 * Server database. Each method first calls GetWorkingFolders, which reads the data folder from a
 * ppip file on the startup drive and caches that path and a parent path in static fields shared by
 * every instance. Most methods then point the shared static DMSIGM at those paths and wrap a
 * single query between OpenData and CloseData; the others open RenlavioFile records directly and
 * close them in a finally block. Fill_AdvisorTechInfo rebuilds the dealer's AdvisorTechInfo rows,
 * LoadNewROsFromDMS and Reload_RO_From_DMS move ROs from ASROGW into SQL, and
 * WriteFactoryReceivable appends a claim record to AAWREC.DAT.
 */
namespace TALRARA.DMS
{
	using System;
	using System.Windows.Forms;
	using System.IO;
	using System.Data.SqlClient;
	using System.Data;
	using Safe.Veltario.Common;


	class DMSAccess : MarshalByRefObject
	{
		/// <summary>
		/// Data folder path read from the DATPAT field. It stays empty until GetWorkingFolders
		/// succeeds, and is then reused for the life of the process.
		/// </summary>
		private static string _data = string.Empty;
		/// <summary>
		/// Path built from _data by dropping its last two backslash-separated pieces, ending in a
		/// backslash; the FID paths below are built on it.
		/// </summary>
		private static string _ad = string.Empty;
		/// <summary>
		/// Single shared instance. Because it is static, every caller overwrites DATAPATH and
		/// ADPATH on it before calling OpenData.
		/// </summary>
		private static DMSIGM _dmsigm = new DMSIGM();

        internal string DATA
        {
            get
            {
                return _data;
            }
        }

        internal string AD
        {
            get { return _ad; }
        }

        internal static DMSIGM DMSIGM
        {
            get { return _dmsigm; }
        }

        /// <summary>
        /// Looks up the folders only while both cached paths are empty, so the ppip file is read at
        /// most once after a successful run. If the read throws, the fields stay empty and the next
        /// call tries again.
        /// </summary>
        internal void GetWorkingFolders()
		{
            // Takes the first two characters of the startup path, for example "C:" from
            // "C:\Program\Bin", so ppip is always looked for under that drive's asip folder.
            string driveletter = Application.StartupPath.Substring(0, 2);

			if (string.IsNullOrEmpty(_data) && string.IsNullOrEmpty(_ad))
			{
				RenlavioFile PPIP = new RenlavioFile();

				try
				{
					PPIP.FILENUM = 0;
					PPIP.FIDFILE = driveletter + @"\asip\ppip.fid";
					PPIP.DATFILE = driveletter + @"\asip\ppip.inf";
					PPIP.FILEMODE = AVBFILEMODES.AVBINPUTOUTPUT;
					PPIP.Open();
					PPIP.FirstRecord(0);

					// A failed Open or FidGet throws from here; the finally block still closes the
					// file and the exception reaches the caller.
					_data = PPIP.FidGet("DATPAT", 0).Trim();
					string[] tempval = _data.Split('\\');

					// Keeps all but the last two pieces. For example, "D:\DMS\DATA\" splits into
					// "D:", "DMS", "DATA" and "", so j runs 0..1 and _ad becomes "D:\DMS\".
					for (int j = 0; j <= tempval.Length - 3; j++)
					{
						_ad = _ad + tempval[j] + "\\";
					}
				}
				finally
				{
					PPIP.Close();
					PPIP = null;
				}
			}
		}

		/// <summary>
		/// Same pattern as the accessors below: refresh paths, open DMSIGM, read one value, close
		/// it again.
		/// </summary>
		internal string LTGPath()
		{
			GetWorkingFolders();

			DMSIGM.DATAPATH = _data;
			DMSIGM.ADPATH = _ad;
			DMSIGM.OpenData();

			var path = DMSIGM.LTGPATH;

			DMSIGM.CloseData();

			return path;
		}

		/// <summary>
		/// Reads the first record of the adm file and returns the first six characters of its SER
		/// field, trimmed. SER must hold at least six characters, or Substring throws.
		/// </summary>
		internal string Get_ACCT_Num()
		{
			string strReturn = null;

			GetWorkingFolders();

			RenlavioFile _RenlavioADM = new RenlavioFile();
			
			try
			{
				_RenlavioADM.FILENUM = 1;
				// This path, like the later "AD\..." paths, relies on _ad ending in a backslash.
				_RenlavioADM.FIDFILE = _ad + @"AD\FF\adm.fid";
				_RenlavioADM.DATFILE = _data + @"adm.dat";
				_RenlavioADM.FILEMODE = AVBFILEMODES.AVBINPUT;
				_RenlavioADM.Open();
				_RenlavioADM.FirstRecord(-1);
				strReturn = _RenlavioADM.FidGet("SER", 0).Substring(0, 6).Trim();
			}
			finally {
				_RenlavioADM.Close();
				_RenlavioADM = null;
			}

			return strReturn;
		}

		internal string GetDefaultCountryCode()
		{

			GetWorkingFolders();

			DMSIGM.DATAPATH = _data;
			DMSIGM.ADPATH = _ad;
			DMSIGM.OpenData();

			var code = DMSIGM.GetDefaultCountryCode();

			DMSIGM.CloseData();

			return code;

		}

		internal string GetDefaultMileageUnit()
		{

			GetWorkingFolders();

			DMSIGM.DATAPATH = _data;
			DMSIGM.ADPATH = _ad;
			DMSIGM.OpenData();

			var unit = DMSIGM.GetDefaultMileageUnit();

			DMSIGM.CloseData();

			return unit;

		}

		internal bool IsCanadian()
		{

			GetWorkingFolders();

			DMSIGM.DATAPATH = _data;
			DMSIGM.ADPATH = _ad;
			DMSIGM.OpenData();

			var cdn = DMSIGM.ISCDN;

			DMSIGM.CloseData();

			return cdn;

		}

		internal string LaborLevel()
		{	

			GetWorkingFolders();

			DMSIGM.DATAPATH = _data;
			DMSIGM.ADPATH = _ad;
			DMSIGM.OpenData();

			var level = DMSIGM.LABORLEVEL;

			DMSIGM.CloseData();

			return level;
		}
		
		internal DataTable LaborRates()
		{
			GetWorkingFolders();

			DMSIGM.DATAPATH = _data;
			DMSIGM.ADPATH = _ad;
			DMSIGM.OpenData();

			// Copy gives the caller its own table with the same rows, independent of the one
			// DMSIGM holds once CloseData runs.
			var dt = DMSIGM.LABORRATES.Copy();

			DMSIGM.CloseData();

			return dt;
		}

		internal string UPH()
		{
			GetWorkingFolders();

			DMSIGM.DATAPATH = _data;
			DMSIGM.ADPATH = _ad;
			DMSIGM.OpenData();

			var uph = DMSIGM.UPH;

			DMSIGM.CloseData();

			return uph;
		}

		internal DataTable SubletCodes()
		{
			GetWorkingFolders();

			DMSIGM.DATAPATH = _data;
			DMSIGM.ADPATH = _ad;
			DMSIGM.OpenData();

			var dt = DMSIGM.SUBLETCODES.Copy();

			DMSIGM.CloseData();

			return dt;
		}

		internal DataTable ROListFromASROGW()
		{
			GetWorkingFolders();

			DMSIGM.DATAPATH = _data;
			DMSIGM.ADPATH = _ad;
			DMSIGM.OpenData();

			var dt = DMSIGM.GetRoListFromASROGW();

			DMSIGM.CloseData();

			return dt;

		}

		internal DataTable ROListFromMSSQL(string bac)
		{			
			GetWorkingFolders();

			DMSIGM.DATAPATH = _data;
			DMSIGM.ADPATH = _ad;
			// The connection string is set before OpenData because the MSSQL query goes through
			// MSSQLDbHelper.
			MSSQLDbHelper.CONNECTIONSTRING = GWMConfigManager.ConnectionString;
			DMSIGM.OpenData();

			var dt = DMSIGM.GetRoListFromMSSQL(bac);

			DMSIGM.CloseData();

			return dt;

		}

		/// <summary>
		/// Opens the tech, advisor and employee ID files, then rebuilds the AdvisorTechInfo rows
		/// for the configured BAC. Advisors are written on one connection and techs on a second.
		/// Neither the delete nor the inserts run in a transaction, and an error in the advisor
		/// phase is reported but does not stop the tech phase. A failure to open any file throws
		/// before SQL is touched; the finally block closes all three files either way.
		/// </summary>
		internal void Fill_AdvisorTechInfo(){

			RenlavioFile _RenlavioASTEK = new RenlavioFile();
			RenlavioFile _RenlavioASADV = new RenlavioFile();
			RenlavioFile _RenlavioASEMPID = new RenlavioFile();

			GetWorkingFolders();

			try
			{
			if (_RenlavioASTEK.Open(_data + @"\ASTEK.DAT", _ad + @"AD\S\ASTEK.FID", "", 26, AVBFILEMODES.AVBINPUTOUTPUT, AVBFILEFLAGS.NONE) != 0)
			{
				throw (new Exception(_RenlavioASTEK.ERRORMESSAGE + " (ASRTEK.DAT)"));
			}

			if (_RenlavioASADV.Open(_data + @"\ASADV.DAT", _ad + @"AD\S\ASADV.FID", "", 27, AVBFILEMODES.AVBINPUTOUTPUT, AVBFILEFLAGS.NONE) != 0)
			{
				throw (new Exception(_RenlavioASADV.ERRORMESSAGE + " (ASADV.DAT)"));
			}

			// ASEMPIDN.DAT is used when it exists and ASEMPID.DAT otherwise. GetAdvisorEmployeeId
			// and GetTechEmployeeId repeat this check so that their key format matches the file
			// that was opened.
			if (File.Exists(_data + @"\ASEMPIDN.DAT"))
			{
				if (_RenlavioASEMPID.Open(_data + @"\ASEMPIDN.DAT", _ad + @"AD\S\ASEMPIDN.FID", "", 28, AVBFILEMODES.AVBINPUTOUTPUT, AVBFILEFLAGS.NONE) != 0)
				{
					throw (new Exception(_RenlavioASEMPID.ERRORMESSAGE + " (ASEMPIDN.DAT)"));
				}
			}
			else if (_RenlavioASEMPID.Open(_data + @"\ASEMPID.DAT", _ad + @"AD\S\ASEMPID.FID", "", 28, AVBFILEMODES.AVBINPUTOUTPUT, AVBFILEFLAGS.NONE) != 0)
			{
				throw (new Exception(_RenlavioASEMPID.ERRORMESSAGE + " (ASEMPID.DAT)"));
			}

			using (SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString))
			{
				try
				{
					connection.Open();

					// The dealer's rows are replaced by the DMS lists.
					SqlCommand delete = new SqlCommand("DELETE FROM AdvisorTechInfo WHERE BAC = @BAC", connection);
					delete.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, GWMConfigManager.Settings.BACCode));
					delete.ExecuteNonQuery();

					// The loop stops when Read returns nonzero, so each advisor record gets
					// exactly one INSERT.
					_RenlavioASADV.Posn("", AVBPOSNFLAGS.AVBGENERIC);
					while (_RenlavioASADV.Read() == 0)
					{
						// Advisors are inserted with EmpType "A" and a two-digit EmpID, for
						// example 7 becomes "07".
						SqlCommand cmd = new SqlCommand(
							@"INSERT INTO AdvisorTechInfo (BAC, EmpID, EmpType, EmpName, EmpGMIN) VALUES 
                                                        (@BAC, @EMPID, @EMPTYPE, @EMPNAME, @EMPGMIN)", connection);

						cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, GWMConfigManager.Settings.BACCode));
						cmd.Parameters.Add(DbHelper.CreateParameter("@EMPID", SqlDbType.VarChar, 5, _RenlavioASADV.FidGetInt("ADVC").ToString("00")));
						cmd.Parameters.Add(DbHelper.CreateParameter("@EMPTYPE", SqlDbType.VarChar, 1, "A"));
						cmd.Parameters.Add(DbHelper.CreateParameter("@EMPNAME", SqlDbType.VarChar, 25, _RenlavioASADV.FidGet("ADVN").Trim()));
						// The employee ID is looked up with the same ADVC code. If no match is
						// found it is stored as an empty string, not as NULL.
						cmd.Parameters.Add(DbHelper.CreateParameter("@EMPGMIN", SqlDbType.VarChar, 20, GetAdvisorEmployeeId(_RenlavioASADV.FidGetInt("ADVC"), _RenlavioASEMPID)));

						cmd.ExecuteNonQuery();
					}
				}
				catch (Exception ex)
				{
					modComm.HandleException(ex, "UpdateSublet");
				}
				finally {
					connection.Close();
				}
			}//using

			// No delete here, because the advisor phase above has already cleared this BAC's rows;
			// techs are added alongside the new advisor rows.
			using (SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString))
			{
				try
				{
					connection.Open();

					_RenlavioASTEK.Posn("", AVBPOSNFLAGS.AVBGENERIC);

                    while (_RenlavioASTEK.Read() == 0)
					{
						SqlCommand cmd = new SqlCommand(
							@"INSERT INTO AdvisorTechInfo (BAC, EmpID, EmpType, EmpName, EmpGMIN) VALUES 
                                                        (@BAC, @EMPID, @EMPTYPE, @EMPNAME, @EMPGMIN)", connection);

						cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, GWMConfigManager.Settings.BACCode));
						cmd.Parameters.Add(DbHelper.CreateParameter("@EMPID", SqlDbType.VarChar, 5, _RenlavioASTEK.FidGetInt("TECC").ToString("00")));
						// Techs are stored with EmpType "T", so an advisor and a tech with the
						// same two-digit EmpID stay distinct rows.
						cmd.Parameters.Add(DbHelper.CreateParameter("@EMPTYPE", SqlDbType.VarChar, 1, "T"));
						cmd.Parameters.Add(DbHelper.CreateParameter("@EMPNAME", SqlDbType.VarChar, 25, _RenlavioASTEK.FidGet("TECN").Trim()));
						cmd.Parameters.Add(DbHelper.CreateParameter("@EMPGMIN", SqlDbType.VarChar, 20, GetTechEmployeeId(_RenlavioASTEK.FidGetInt("TECC"), _RenlavioASEMPID)));

						cmd.ExecuteNonQuery();
					}
				}
				catch (Exception ex)
				{
					modComm.HandleException(ex, "UpdateSublet");
				}
				finally
				{
					connection.Close();
				}
			}//using

			}
			finally
			{
				_RenlavioASTEK.Close();
				_RenlavioASADV.Close();
				_RenlavioASEMPID.Close();
			}
		}

		/// <summary>
		/// Builds the lookup key in the format of whichever file is present. For id 7 that is
		/// "A07GM" on key 1 of ASEMPIDN, or "GM07" on key 3 of ASEMPID. Returns an empty string
		/// when Read reports no record.
		/// </summary>
		private string GetAdvisorEmployeeId(int id, RenlavioFile _RenlavioASEMPID)
		{
			if (File.Exists(_data + @"\ASEMPIDN.DAT"))
			{
				_RenlavioASEMPID.Posn("A" + id.ToString("00") + "GM", 1, "", AVBPOSNFLAGS.AVBDIRECT);
			}
			else
			{
				_RenlavioASEMPID.Posn("GM" + id.ToString("00"), 3, "", AVBPOSNFLAGS.AVBDIRECT);
			}

			if (_RenlavioASEMPID.Read(AVBREADWRITEFLAGS.AVBEXCLUSIVE) != 0)
			{
				return "";
			}
			else
			{
				return _RenlavioASEMPID.FidGet("EMPID").Trim();
			}
		}

		/// <summary>
		/// Same lookup as GetAdvisorEmployeeId, with the tech forms: "T07GM" on key 1 of ASEMPIDN,
		/// or "GM07" on key 2 of ASEMPID.
		/// </summary>
		private string GetTechEmployeeId(int id, RenlavioFile _RenlavioASEMPID)
		{
			if (File.Exists(_data + @"\ASEMPIDN.DAT"))
			{
				_RenlavioASEMPID.Posn("T" + id.ToString("00") + "GM", 1, "", AVBPOSNFLAGS.AVBDIRECT);
			}
			else
			{
				_RenlavioASEMPID.Posn("GM" + id.ToString("00"), 2, "", AVBPOSNFLAGS.AVBDIRECT);
			}

			if (_RenlavioASEMPID.Read(AVBREADWRITEFLAGS.AVBEXCLUSIVE) != 0)
			{
				return "";
			}
			else
			{
				return _RenlavioASEMPID.FidGet("EMPID").Trim();
			}
		}

		internal string GetJobStory(string ro, int JobNum)
		{
			GetWorkingFolders();

			DMSIGM.DATAPATH = _data;
			DMSIGM.ADPATH = _ad;
			DMSIGM.OpenData();

			var jobstory = DMSIGM.GetJobStory(ro, JobNum);

			DMSIGM.CloseData();

			return jobstory;
		}

		internal decimal GetLaborRate(string laborlevel, DMSIGM._SB sb, DMSIGM._CWI paytype)
		{
			GetWorkingFolders();

			DMSIGM.DATAPATH = _data;
			DMSIGM.ADPATH = _ad;
			DMSIGM.OpenData();

			var LaborRate = DMSIGM.GetLaborRate(laborlevel, sb, paytype);

			DMSIGM.CloseData();

			return LaborRate;
		}

		/// <summary>
		/// Removes the listed ROs from ASROGW.DAT. Each RO is padded to six characters to form the
		/// direct key, and a record is deleted only when its RO field, trimmed, equals the trimmed
		/// list entry. An exception stops the loop, so later entries are skipped; it is passed to
		/// HandleException and the file is still closed.
		/// </summary>
		internal void DeleteROs(string[] rolist)
		{
			GetWorkingFolders();

			RenlavioFile _RenlavioASROGW = new RenlavioFile();

			if (_RenlavioASROGW.Open(_data + @"\ASROGW.DAT", _ad + @"AD\S\ASROGW.FID", "", 3,
								   AVBFILEMODES.AVBINPUTOUTPUT, AVBFILEFLAGS.NONE) != 0)
			{
				throw (new Exception(_RenlavioASROGW.ERRORMESSAGE + " (ASROGW.DAT)"));
			}
            
            try
            {
                for (int i = 0; i < rolist.Length; i++)
                {
                    _RenlavioASROGW.Posn(rolist[i].PadRight(6), AVBPOSNFLAGS.AVBDIRECT);
                    if (_RenlavioASROGW.Read(AVBREADWRITEFLAGS.AVBEXCLUSIVE) == 0)
                    {
                        if (_RenlavioASROGW.FidGet("RO").Trim() == rolist[i].Trim())
                        {
                            _RenlavioASROGW.Delete();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "Cleanup ASROGW");
            }
            finally
            {
                _RenlavioASROGW.Close();
            }
        }

		/// <summary>
		/// Returns true when RONum is found in ASROM, or failing that in ASROMH, and its open date
		/// falls in the last 365 days without being in the future. If either file fails to open,
		/// the result is false.
		/// </summary>
		internal bool DMS_ROExists(string RONum)
		{
			GetWorkingFolders();

			RenlavioFile _RenlavioASROM = new RenlavioFile();
			RenlavioFile _RenlavioASROMH = new RenlavioFile();

			string strRO = string.Empty;
			DateTime dtOD;

			DMSIGM.CloseData();

			try
			{
			if (_RenlavioASROM.Open(_data + @"\ASROM.DAT", _ad + @"AD\S\ASROM.FID", "", 4,
									   AVBFILEMODES.AVBINPUTOUTPUT, AVBFILEFLAGS.NONE) != 0)
				return false;

			if (_RenlavioASROMH.Open(_data + @"\ASROMH.DAT", _ad + @"AD\S\ASROMH.FID", "", 5,
									  AVBFILEMODES.AVBINPUTOUTPUT, AVBFILEFLAGS.NONE) != 0)
				return false;

			// Whether the record matches is decided by comparing its RO field with RONum, not by
			// the return value of Read.
			_RenlavioASROM.Posn(RONum.PadRight(6));
			_RenlavioASROM.Read();
			strRO = _RenlavioASROM.FidGet("RO", 0).Trim();

			if (strRO == RONum)
			{
				var openMonth = _RenlavioASROM.FidGet("CMO", 0).Trim();
				var openDay = _RenlavioASROM.FidGet("CDAY", 0).Trim();
				var openYear = _RenlavioASROM.FidGet("CYR", 0).Trim();

				// The date is built as month/day/year and parsed with the current culture. An
				// unparsable date becomes DateTime.MinValue, which is outside the window and so
				// counts as no match.
				if (!DateTime.TryParse(openMonth + '/' + openDay + '/' + openYear, out dtOD))
				{
					dtOD = new DateTime();
				}

				if (dtOD.Date <= DateTime.Today.Date)
				{
					// The window is strict: an RO opened 364 days ago returns true, and one opened
					// exactly 365 days ago does not.
					if (dtOD.Date > DateTime.Today.AddDays(-365).Date)
					{
						DMSIGM.CloseData();
						return true;
					}
				}
			}

			// Reached when ASROM has no match or its date is outside the window; the same test is
			// repeated against ASROMH.
			_RenlavioASROMH.Posn(RONum.PadRight(6));
			_RenlavioASROMH.Read();
			strRO = _RenlavioASROMH.FidGet("RO", 0).Trim();

			if (strRO == RONum)
			{
				var openMonth = _RenlavioASROMH.FidGet("CMO", 0).Trim();
				var openDay = _RenlavioASROMH.FidGet("CDAY", 0).Trim();
				var openYear = _RenlavioASROMH.FidGet("CYR", 0).Trim();

				if (!DateTime.TryParse(openMonth + '/' + openDay + '/' + openYear, out dtOD))
				{
					dtOD = new DateTime();
				}

				if (dtOD.Date <= DateTime.Today.Date)
				{
					if (dtOD.Date > DateTime.Today.AddDays(-365).Date)
					{
						DMSIGM.CloseData();
						return true;
					}
				}
			}

			DMSIGM.CloseData();
			return false;
			}
			finally
			{
				_RenlavioASROM.Close();
				_RenlavioASROMH.Close();
			}
		}

		/// <summary>
		/// Reads the ASROGW RO list once, then handles each row that NewROFromDMS does not find in
		/// RepairOrder under DMSIGM.ROBAC(), skipping rows whose DL_Status is "D". Each such RO is
		/// moved to SQL with its own OpenData/CloseData pair. A failure for one RO is logged and
		/// reported without stopping the loop. Because NewROFromDMS also returns false when its
		/// query fails, an RO that cannot be checked is treated as new.
		/// </summary>
		internal void LoadNewROsFromDMS()
		{
			GetWorkingFolders();

			DMSIGM.DATAPATH = _data;
			DMSIGM.ADPATH = _ad;

			MSSQLDbHelper.CONNECTIONSTRING = GWMConfigManager.ConnectionString;

			try
			{
				DMSIGM.OpenData();
                var ROList = DMSIGM.GetRoListFromASROGW();
                DMSIGM.CloseData();

				for (int i = 0; i < ROList.Rows.Count; i++)
				{
					if (!NewROFromDMS(ROList.Rows[i]["RO_Num"].ToString(), ROList.Rows[i]["Open_Date"].ToString(), DMSIGM.ROBAC()))
					{
						if (ROList.Rows[i]["DL_Status"].ToString() != "D")
						{
							try
							{
								DMSIGM.OpenData();
								DMSIGM.MoveRoFromAsrogwToMSSQL(ROList.Rows[i]["RO_Num"].ToString());
								DMSIGM.CloseData();
							}
							catch (Exception Ex)
							{                               
								WriteErrorLog(ROList.Rows[i]["RO_Num"].ToString(), ROList.Rows[i]["Open_Date"].ToString(), DMSIGM.ROBAC(), Ex);
								modComm.HandleException(Ex, ROList.Rows[i]["RO_Num"].ToString() + ' ' + ROList.Rows[i]["Open_Date"].ToString(), false);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				modComm.HandleException(ex, "");
			}

		}

		/// <summary>
		/// Appends one entry to ROLoadErrors.txt, a relative path, so the file lands in the
		/// process's current directory. The entry holds a timestamp line, BAC padded to 15 and RO
		/// padded to 55 followed by the open date, the exception message, and blank lines. Failures
		/// while logging are reported and not rethrown.
		/// </summary>
		private void WriteErrorLog(string RONum, string OpenDate, string BAC, Exception ErrorMess)
		{
			try
			{
				System.IO.TextWriter LoadErrorLog = new System.IO.StreamWriter("ROLoadErrors.txt", true);

				System.Text.StringBuilder Data = new System.Text.StringBuilder();

				Data.AppendLine(DateTime.Now.ToString());
				Data.Append(BAC.PadRight(15));
				Data.Append(RONum.PadRight(55));
				Data.AppendLine(OpenDate);
				Data.AppendLine(ErrorMess.Message.ToString());
				Data.AppendLine(String.Empty);

				LoadErrorLog.WriteLine(Data.ToString());
				LoadErrorLog.Close();
			}
			catch (Exception loadErrorEx)
			{
				modComm.HandleException(loadErrorEx, "LoadErrorReport", false);
			}
		}
		
		/// <summary>
		/// Deletes the RO stored under _OriginalBAC and reloads it from the DMS, unless it is stored
		/// under bac already. The reload commits the delete with it, or rolls both back; false means
		/// nothing changed. An empty ro only runs the delete.
		/// </summary>
		internal bool Reload_RO_From_DMS(string ro, string roOpenDate, string bac, string _OriginalBAC)
		{

			GetWorkingFolders();

			DMSIGM.ADPATH = _ad;
			DMSIGM.DATAPATH = _data;
			MSSQLDbHelper.CONNECTIONSTRING = GWMConfigManager.ConnectionString;

			bool deletesuccessful = false;
			DMSIGM.OpenData();

			bool reload = ro != "" && (bac == _OriginalBAC || !NewROFromDMS(ro, roOpenDate, bac));
			// The transaction is created after the connection string and DMSIGM paths are set. The
			// row is deleted under _OriginalBAC, while the existence check above used bac.
			SqlTransaction trans = MSSQLDbHelper.CreateSqlTransaction();
			try
			{
				RepairOrderData.Delete(ro, roOpenDate, _OriginalBAC, trans);
				if (reload)
					DMSIGM.MoveRoFromAsrogwToMSSQL(ro, trans);
				else
					trans.Commit();
				// Set only once the move, or the commit on the delete-only path, has returned
				// without throwing.
				deletesuccessful = true;
			}
			catch (Exception ex)
			{
				// A failed reload has rolled the transaction back already.
				if (trans.Connection != null)
					trans.Rollback();
                modComm.HandleException(ex, "Repull: " + ro);
			}

			DMSIGM.CloseData();

			return deletesuccessful;
		}

		/// <summary>
		/// Returns true only when RepairOrder has a row matching the RO number, open date and BAC,
		/// all sent as VarChar parameters. It returns false both when no row matches and when
		/// opening or querying fails; the error is reported in that case.
		/// </summary>
		private bool NewROFromDMS(string RONum, string OpenDate, string BAC)
		{
			using (SqlConnection cn = new SqlConnection(GWMConfigManager.ConnectionString))
			{
				try
				{
					cn.Open();
					SqlCommand cmd = new SqlCommand(@"SELECT * FROM RepairOrder WHERE RONum = @RONUM AND ROOpenDate = @OPENDATE AND BAC = @BAC", cn);

					cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
					cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));
					cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 25, OpenDate));

					using (SqlDataReader dr = cmd.ExecuteReader())
					{

						try
						{
							return dr.HasRows;
						}
						catch (Exception ex)
						{
                            modComm.HandleException(ex, RONum + ' ' + OpenDate + ' ' + BAC);
						}
					}//using
				}
				catch (Exception ex)
				{                    
					modComm.HandleException(ex, RONum + ' ' + OpenDate + ' ' + BAC);
				}
				finally {
					cn.Close();
				}
			} //using

			return false;
		}

		/// <summary>
		/// Thin wrapper: DMSIGM.ReloadPossible decides, bracketed by OpenData and CloseData.
		/// </summary>
		internal bool ReloadPossible(string ro, string roOpenDate, string bac)
		{

			GetWorkingFolders();

			DMSIGM.ADPATH = _ad;
			DMSIGM.DATAPATH = _data;
			DMSIGM.OpenData();

			bool _bReturn = DMSIGM.ReloadPossible(ro, roOpenDate, bac);

			DMSIGM.CloseData();

			return _bReturn;
		}

		/// <summary>
		/// Creates AAWREC.DAT with Make if it is missing, or opens it otherwise; a failure there
		/// throws to the caller. A record is written only when status is exactly "Accepted and
		/// Paid". A failed write, or any exception while filling the record, goes to
		/// HandleException and is not rethrown, so the caller cannot tell whether a record was
		/// written.
		/// </summary>
		internal void WriteFactoryReceivable(string processDate, string roNum, string roOpenedDate, string bac, string jobNum, string oemClaimNum,
		  string versionNum, string status, decimal adjustedAmt, decimal taxAmt, decimal deductibleAmt, decimal approvedAmt, decimal laborAmt,
		  decimal partsAmt, decimal otherAmt, decimal partsHandlingAmt, string claimType, bool partReturnInd)
		{

			GetWorkingFolders();

			// Trailing backslashes are removed so "\\AAWREC.DAT" adds exactly one separator; for
			// example "D:\DMS\DATA\" becomes "D:\DMS\DATA".
			string datPath = _data.TrimEnd('\\');

			string adPath = _ad;

			Safe.Veltario.Common.ApogeeFile AAWREC = Safe.Veltario.Common.ApogeeFileManager.GetNextInstance();

			if (!File.Exists(datPath + "\\AAWREC.DAT")) //////// FACTORY RECEIVABLE \\\\\\\\
			{
				if (AAWREC.Make(datPath + "\\AAWREC.DAT", adPath + "\\AD\\FF\\AAWREC.FID", "", Safe.Veltario.Common.AVBFILEMODES.AVBINPUTOUTPUT, Safe.Veltario.Common.AVBFILEFLAGS.NONE) != 0)
				{
					AAWREC.Close();
					throw (new Exception(AAWREC.ERRORMESSAGE + " (AAWREC.DAT)"));
				}
			}
			else if (AAWREC.Open(datPath + "\\AAWREC.DAT", adPath + "\\AD\\FF\\AAWREC.FID", "", Safe.Veltario.Common.AVBFILEMODES.AVBINPUTOUTPUT, Safe.Veltario.Common.AVBFILEFLAGS.NONE) != 0)
			{
				AAWREC.Close();
				throw (new Exception(AAWREC.ERRORMESSAGE + " (" + datPath + "AAWREC.DAT)"));
			}


			try
			{
                DateTime ProcDate;
				DateTime RODate;

				if (AAWREC.ISOPEN && status == "Accepted and Paid")
				{
					if (!DateTime.TryParse(processDate, out ProcDate))
					{
						ProcDate = new DateTime();
					}

					if (!DateTime.TryParse(roOpenedDate, out RODate))
					{
						RODate = new DateTime();
					}

					AAWREC.RClear();

					AAWREC.FidPut(oemClaimNum.PadRight(23), "CLMNO");
					// Leading zeros are dropped before padding to two characters, for example "05"
					// becomes "5 ".
					AAWREC.FidPut(((String)versionNum.TrimStart('0')).PadRight(2), "VER");
					AAWREC.FidPut(roNum.PadRight(11), "RO");
					AAWREC.FidPut(jobNum.PadRight(2), "JOB");
					// Dates are stored as JdPack seconds counts, padded to ten characters.
					AAWREC.FidPut(JdPack(RODate, true).ToString().PadRight(10), "RODATE");
					AAWREC.FidPut(JdPack(ProcDate, true).ToString().PadRight(10), "PDATE");
					AAWREC.FidPut(bac.PadRight(6), "BAC");
					// Amounts use two decimals, right-aligned in nine characters; for example
					// 123.4 becomes "   123.40".
					AAWREC.FidPut((string.Format("{0:0.00}", approvedAmt)).PadLeft(9), "PAID");
					AAWREC.FidPut((string.Format("{0:0.00}", adjustedAmt)).PadLeft(9), "ADJ");
					AAWREC.FidPut((string.Format("{0:0.00}", laborAmt)).PadLeft(9), "LAB");
					AAWREC.FidPut((string.Format("{0:0.00}", partsAmt)).PadLeft(9), "PAR");
					AAWREC.FidPut((string.Format("{0:0.00}", otherAmt)).PadLeft(9), "SUB");
					AAWREC.FidPut((string.Format("{0:0.00}", partsHandlingAmt)).PadLeft(9), "HAN");
					AAWREC.FidPut((string.Format("{0:0.00}", taxAmt)).PadLeft(9), "TAX");
					AAWREC.FidPut((string.Format("{0:0.00}", deductibleAmt)).PadLeft(9), "DED");
					AAWREC.FidPut(claimType.PadRight(4), "TYPE");
                    AAWREC.FidPut(partReturnInd ? "Y" : "N", "RET");
					AAWREC.FidPut("N", "POST");

					if (AAWREC.Write() != 0)
					{
						AAWREC.Close();	
						throw (new Exception(AAWREC.ERRORMESSAGE + " (" + AAWREC.DATFILE + ")"));
					}
				}
			}
			catch (Exception ex)
			{
                modComm.HandleException(ex, roNum + ' ' + roOpenedDate + ' ' + bac, false);
			}

			AAWREC.Close();
		}

		/// <summary>
		/// Counts from 12/31/1977 midnight. With
		/// precise set it returns whole seconds, otherwise whole days. For example, 1/1/1978 gives
		/// 86400 seconds or 1 day. In seconds, Int32 overflows for dates after about 2046, and
		/// Convert.ToInt32 then throws.
		/// </summary>
		internal static int JdPack(DateTime dt, bool precise)
		{
			// Dates before the base give negative counts, and Truncate rounds toward zero. For
			// example, 12/30/1977 midnight gives -86400 seconds or -1 day, and noon that day gives
			// 0 days.
			TimeSpan ts = dt - new DateTime(1977, 12, 31);
			if (precise)
				return Convert.ToInt32(Math.Truncate(ts.TotalSeconds));
			else
				return Convert.ToInt32(Math.Truncate(ts.TotalDays));

		}
	}
}

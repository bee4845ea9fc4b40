/*
 * Checks a version manifest and updates both the installed program and its SQL Server database.
 * VersionInfoService, whose signature fits a BackgroundWorker DoWork handler, calls GetVersionData
 * to fill the static target versions and URLs. It then compares the GWM.exe file version and the
 * VersionData date against them, calling UpdateGwm or UpdateDb on a mismatch. Both download a zip
 * through DownloadUpdate and extract it, and UpdateDb then has RunScripts execute each newer SQL
 * script in its own transaction. Failures go to a local log file, to the Exceptions table where
 * possible, and some to the user through CacheManager and FrmMess.
 */
using System;
using System.Net;
using System.IO;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using System.Security.Permissions;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace QUATALOR
{
    /// <summary>
    /// All members are static, so the fields below are shared by every instance and persist between
    /// runs in the same process.
    /// </summary>
    class VersionInfo : BackgroundWorker
    {

        #region Private Fields

        /// <summary>
        /// This is a relative path, so the log is created in the process's current working
        /// directory, not necessarily under RootPath.
        /// </summary>
        private const string LogFile = "GWMUpdateLog.txt";
        
        private const string PType = "@TYPE";
        private const string PMessage = "@MESSAGE";
        private const string PFullmess = "@FULLMESSAGE";
        private const string PNow = "@NOW";
        private const string PAdditionalinfo = "@ADDITIONALINFO";

        /// <summary>
        /// When the VersionData table does not exist, no result set is returned. The caller then
        /// sees no rows and skips the database update.
        /// </summary>
        private const string SqlFindversion = "IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.tables WHERE table_name = 'VersionData') " +
            "SELECT DbVer FROM VersionData WHERE AppName = 'ZALDETIA_GWM' ";
        /// <summary>
        /// Values are bound as parameters, so exception text is never spliced into the SQL.
        /// </summary>
        private const string SqlInsertexcept = "INSERT INTO Exceptions (ErrorType, ErrorMessage, ErrorProcessMessage, AdditionalInfo, ErrorDate) " +
            "VALUES (@TYPE, @MESSAGE, @FULLMESSAGE, @ADDITIONALINFO, @NOW)";

        #endregion
        
        #region Private Static Fields

        /// <summary>
        /// These are filled by GetVersionData from the manifest. A value with no matching manifest
        /// entry keeps its earlier value, or the default of null or DateTime.MinValue.
        /// </summary>
        private static string _currAppVer;
        private static string _currAppUrl;
        private static DateTime _currDbVer;
        private static string _currDbUrl;

        /// <summary>
        /// Holds the date read from the database's VersionData row. It stays MinValue until a row
        /// is read and then keeps that value for later runs.
        /// </summary>
        private static DateTime _dbVer = DateTime.MinValue;

        /// <summary>
        /// Takes the first two characters of the startup path, such as "C:" from "C:\Apps", so
        /// every install path below is built on that drive root.
        /// </summary>
        private static readonly string RootPath = Application.StartupPath.Substring(0, 2);
        private static readonly string SqlDir = Application.StartupPath.Substring(0, 2) + "\\ASIP\\VALRABEX\\GWM\\SQL\\";

        #endregion
        
        #region Static Methods

        /// <summary>
        /// Exceptions are written to the log instead of being rethrown, so the handler normally
        /// returns without an error for the worker.
        /// </summary>
        internal static void VersionInfoService(Object sender, DoWorkEventArgs args)
        {
            try
            {
                // get version data
                GetVersionData();

                // update application
                if (FileVersionInfo.GetVersionInfo(RootPath + "\\ASIP\\VALRABEX\\GWM\\GWM.exe").FileVersion != _currAppVer)
                {
                    // The version check is plain string inequality, so any difference, newer or
                    // older, triggers a download. A missing GWM.exe throws, which sends control to
                    // the outer catch and skips the database check as well.
                    UpdateGwm();
                }

                // update database
                if (File.Exists(RootPath + "\\ASIP\\VALRABEX\\GWM\\GWM.xml") && !String.IsNullOrEmpty(GWMConfigManager.Settings.ServerName))
                {

                    // The database step runs only when GWM.xml exists and a server name is
                    // configured. If opening this connection fails, the error sits outside the
                    // inner try, so it is only logged to file.
                    SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString);

                    connection.Open();
                    
                    try
                    {
                        SqlCommand findCommand = new SqlCommand(SqlFindversion, connection);
                        SqlDataReader reader = findCommand.ExecuteReader();

                        // HasRows is false when the table is missing or has no row for this
                        // application name, and in that case nothing is updated.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            // GetDateTime throws when DbVer is NULL or not a date/time column, and
                            // that failure is handled by the catch below.
                            _dbVer = reader.GetDateTime(0);

                            if (_dbVer != _currDbVer)
                            {
                                // UpdateDb runs while this reader is still open. RunScripts opens
                                // its own connections for the scripts and does not use this one.
                                UpdateDb();
                            }
                        }

                        reader.Close();
                    }
                    catch (Exception ex)
                    {
                        // The failure is recorded over a separate connection. If this Open throws,
                        // the exception reaches the outer catch and goes only to the log file.
                        SqlConnection connection2 = new SqlConnection(GWMConfigManager.ConnectionString);
                        connection2.Open();

                        SqlCommand expCommand = new SqlCommand(SqlInsertexcept, connection2);

                        expCommand.Parameters.Add(DbHelper.CreateParameter(PType,
                          SqlDbType.Char, 500,
                          ex.GetType().Name));

                        // Single quotes are removed from the stored message and full text.
                        expCommand.Parameters.Add(DbHelper.CreateParameter(PMessage,
                          SqlDbType.Char, 500,
                          ex.Message.Replace("\'", String.Empty)));

                        // Size 0 on a Text parameter leaves its length to be inferred from the
                        // value.
                        expCommand.Parameters.Add(DbHelper.CreateParameter(PFullmess,
                          SqlDbType.Text, 0,
                          ex.ToString().Replace("\'", String.Empty)));

                        expCommand.Parameters.Add(DbHelper.CreateParameter(PNow,
                          SqlDbType.DateTime, 0,
                          DateTime.Now));

                        // AdditionalInfo "UPDATER" marks rows written by the update check.
                        // RunScripts stores the failing script's path in this column instead.
                        expCommand.Parameters.Add(DbHelper.CreateParameter(PAdditionalinfo,
                          SqlDbType.VarChar, 500,
                          "UPDATER"));

                        try
                        {
                            expCommand.ExecuteNonQuery();
                        }
                        catch (Exception ex2)
                        {
                            // If the insert itself fails, only this second error reaches the log
                            // file, and the original exception is not logged.
                            WriteLog(ex2.ToString());
                        }
                        finally
                        {
                            connection2.Close();
                        }

                        // The exception type is matched by name. Only a SqlException shows the
                        // error dialog, and any other failure is recorded without telling the
                        // user.
                        if (ex.GetType().Name == "SqlException")
                        {
                            CacheManager.Error_Flag = true;
                            CacheManager.Error_Text = "Database update failed.  Call VeltaRio";
                            CacheManager.Error_Title = "Update Failed";

                            FrmMess Err = new FrmMess();
                            Err.ShowDialog();
                        }
                        
                        connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures from the manifest fetch, the file version lookup and connection
                // opening, and writes them to the log file only.
                WriteLog(ex.ToString());
            }
        }

        private static void GetVersionData()
        {
            XmlDocument doc = new XmlDocument();
            
            // get version data from appSettings
            string url = ConfigurationManager.AppSettings["AppVersionUrl"];
            // The manifest location comes from the AppVersionUrl setting. XmlTextReader accepts
            // either a URL or a file path there.
            XmlTextReader reader = new XmlTextReader(url);
            reader.DtdProcessing = DtdProcessing.Ignore;
            doc.Load(reader);

            // Each Application element supplies AppName, VersionNum and URL children, matched by
            // local name. Unknown children are ignored, and missing ones leave that value empty.
            XmlNodeList xNodelst = doc.GetElementsByTagName("Application");
            if (xNodelst.Count > 0)
            {
                // When several elements share an AppName, the later one overwrites the earlier
                // values.
                foreach (XmlNode xNode in xNodelst)
                {
                    string appName = String.Empty;
                    string vers = String.Empty;
                    string updateLoc = String.Empty;

                    foreach (XmlNode xChild in xNode)
                    {
                        switch (xChild.LocalName)
                        {
                            case "AppName":
                                appName = xChild.InnerText;
                                break;
                            case "VersionNum":
                                vers = xChild.InnerText;
                                break;
                            case "URL":
                                updateLoc = xChild.InnerText;
                                break;
                        }
                    }

                    bool result;
                    // A missing BetaEnvironment setting, or one that is not "true" or "false" in
                    // any letter case, counts as false. The setting is re-read for each
                    // Application element.
                    if (!(Boolean.TryParse(ConfigurationManager.AppSettings["BetaEnvironment"], out result)))
                    {
                        result = false;
                    }
                    if (result)
                    {
                        // In beta mode only the GWM_Beta and GWM_DB_Beta entries are used, and
                        // otherwise only GWM and GWM_DB. Any other AppName is skipped.
                        switch (appName)
                        {
                            case "GWM_Beta":
                                _currAppVer = vers;
                                _currAppUrl = updateLoc;
                                break;
                            case "GWM_DB_Beta":
                                // DateTime.Parse uses the current culture and throws
                                // FormatException on an unparsable value. That ends GetVersionData
                                // and, through the caller's outer catch, the whole check.
                                _currDbVer = DateTime.Parse(vers);
                                _currDbUrl = updateLoc;
                                break;
                        }
                    }
                    else
                    {
                        switch (appName)
                        {
                            case "GWM":
                                _currAppVer = vers;
                                _currAppUrl = updateLoc;
                                break;
                            case "GWM_DB":
                                _currDbVer = DateTime.Parse(vers);
                                _currDbUrl = updateLoc;
                                break;
                        }
                    }
                }
            }
        }
        private static void UpdateGwm()
        {
            try
            {
                // The saved file name is whatever follows the last '/'. For example, a URL ending
                // in /pkg/GwmUpdate.zip saves as GwmUpdate.zip in the program folder. With no '/',
                // LastIndexOf returns -1 and the whole URL becomes the name, while a null URL
                // throws and is only logged.
                int index = _currAppUrl.LastIndexOf('/');
                string fileName = _currAppUrl.Substring(index + 1);
                string updateFileLoc = RootPath + "\\ASIP\\VALRABEX\\GWM\\" + fileName;

                if (DownloadUpdate(_currAppUrl, updateFileLoc))
                {
                    try
                    {
                        // The package is unpacked directly into the program folder. Download
                        // failures were already shown by DownloadUpdate, so only extraction
                        // failures are reported here.
                        FastZip fastZip = new FastZip();
                        fastZip.ExtractZip(updateFileLoc, RootPath + "\\ASIP\\VALRABEX\\GWM\\", null);
                    }
                    catch (Exception)
                    {
                        CacheManager.Warning_Flag = true;
                        CacheManager.Error_Text = "Updates could not be installed.";
                        CacheManager.Error_Title = "Update Failed";

                        FrmMess Warn = new FrmMess();
                        Warn.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog(ex.ToString());
            }
        }
        private static void UpdateDb()
        {
            try
            {
                int index = _currDbUrl.LastIndexOf('/');
                string fileName = _currDbUrl.Substring(index + 1);
                string updateFileLoc = RootPath + "\\ASIP\\VALRABEX\\GWM\\" + fileName;

                // The && short-circuits, so scripts are unpacked only after a successful download
                // and run only after a successful unpack.
                if (DownloadUpdate(_currDbUrl, updateFileLoc) && UnzipDbScripts(updateFileLoc))
                {
                    RunScripts();
                }
            }
            catch (Exception ex)
            {
                WriteLog(ex.ToString());
            }
        }
        private static bool UnzipDbScripts(string updateFileLoc)
        {
            try
            {
                FastZip fastZip = new FastZip();
                // Scripts are unpacked into the SQL folder under the program folder, which is the
                // same path as SqlDir that RunScripts reads.
                fastZip.ExtractZip(updateFileLoc, RootPath + "\\ASIP\\VALRABEX\\GWM\\SQL\\", null);
            }
            catch (Exception)
            {
                CacheManager.Warning_Flag = true;
                CacheManager.Error_Text = "Sql updates could not be installed.";
                CacheManager.Error_Title = "Update Failed";

                FrmMess Warn = new FrmMess();
                Warn.ShowDialog();

                // Returning false after the warning keeps UpdateDb from calling RunScripts.
                return false;
            }
            return true;
        }

        #region Helper Methods

        /// <summary>
        /// Returns true only after DownloadFile completes. An empty URL returns false without any
        /// message, while a null URL reaches DownloadFile, throws, and ends in the warning path.
        /// </summary>
        private static bool DownloadUpdate(string updateUrl, string updateFileLoc)
        {
            WebClient Client = new WebClient();

            try
            {
                if (updateUrl != String.Empty)
                {
                    Client.DownloadFile(updateUrl, updateFileLoc);
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {
                // Any download error, such as a network fault or an unwritable target, shows this
                // warning and is not logged.
                CacheManager.Warning_Flag = true;
                CacheManager.Error_Text = "Updates could not be downloaded at this time.";
                CacheManager.Error_Title = "Download Failed";

                FrmMess Warn = new FrmMess();
                Warn.ShowDialog();

                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs every file in SqlDir whose sorted name comes after the file named for the current
        /// database date. Each script runs in its own transaction, and the loop stops at the first
        /// one that fails.
        /// </summary>
        private static void RunScripts()
        {
            // Repeats the caller's comparison, so the method does nothing when the dates already
            // match.
            if (_dbVer != _currDbVer)
            {
                try
                {
                    // When the folder has to be created it holds no scripts, so nothing runs on
                    // this pass.
                    if (!Directory.Exists(SqlDir))
                    {
                        Directory.CreateDirectory(SqlDir);
                    }
                    else
                    {
                        // Each path is rebuilt from SqlDir plus the file name, so entries compare
                        // exactly with the strings built below. Names in yyyy-MM-dd form sort
                        // chronologically as text.
                        string[] fileSqlPath = Array.ConvertAll(Directory.GetFiles(SqlDir), f => SqlDir + Path.GetFileName(f));
                        Array.Sort(fileSqlPath);

                        // find the pos of the file we last ran then run all others
                        int fileCount = Array.IndexOf(fileSqlPath, SqlDir + _dbVer.ToString("yyyy-MM-dd") + ".txt");

                        // IndexOf returns -1 when no file matches the database date, so the loop
                        // starts at index 0 and runs every script. For example, with 4 files and a
                        // match at index 1, indexes 2 and 3 run, and the loop ends once fileCount
                        // + 1 reaches 4.
                        while ((fileCount + 1) <= (fileSqlPath.Length - 1))
                        {
                            // CreateGWMDB.txt is skipped wherever it sorts. Any other file name
                            // after the match is executed.
                            if (fileSqlPath[fileCount + 1] != SqlDir + "CreateGWMDB.txt")
                            {
                                StreamReader file = File.OpenText(fileSqlPath[fileCount + 1]);
                                string fileName = fileSqlPath[fileCount + 1];

                                // read in all the update script at once
                                string fullScript = file.ReadToEnd();

                                // Each script gets a fresh connection and transaction. A failure
                                // rolls back only that script, and scripts committed earlier stay
                                // applied.
                                SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString);
                                connection.Open();

                                SqlTransaction transaction = connection.BeginTransaction();
                                // The whole file is sent as one batch. Scripts must not contain GO
                                // lines, because GO is a client-tool separator that SQL Server
                                // rejects.
                                SqlCommand insertCommand = new SqlCommand(fullScript, connection);
                                insertCommand.Transaction = transaction;

                                try
                                {
                                    insertCommand.ExecuteNonQuery();
                                    transaction.Commit();
                                }
                                catch (Exception ex)
                                {
                                    WriteLog(ex.ToString());

                                    transaction.Rollback();

                                    SqlConnection connection2 = new SqlConnection(GWMConfigManager.ConnectionString);
                                    connection2.Open();

                                    SqlCommand expCommand = new SqlCommand(SqlInsertexcept, connection2);

                                    expCommand.Parameters.Add(DbHelper.CreateParameter(PType,
                                      SqlDbType.Char, 500,
                                      ex.GetType().Name));

                                    expCommand.Parameters.Add(DbHelper.CreateParameter(PMessage,
                                      SqlDbType.Char, 500,
                                      ex.Message.Replace("\'", String.Empty)));

                                    expCommand.Parameters.Add(DbHelper.CreateParameter(PFullmess,
                                      SqlDbType.Text, 0,
                                      ex.ToString().Replace("\'", String.Empty)));

                                    expCommand.Parameters.Add(DbHelper.CreateParameter(PNow,
                                      SqlDbType.DateTime, 0,
                                      DateTime.Now));

                                    // Stores the failing script's full path, so the Exceptions row
                                    // identifies which file broke.
                                    expCommand.Parameters.Add(DbHelper.CreateParameter(PAdditionalinfo,
                                      SqlDbType.VarChar, 500,
                                      fileName));

                                    try
                                    {
                                        expCommand.ExecuteNonQuery();
                                    }
                                    catch (Exception ex2)
                                    {
                                        WriteLog(ex2.ToString());
                                    }
                                    finally
                                    {
                                        connection2.Close();
                                    }

                                    // As in VersionInfoService, only a SqlException, matched by
                                    // type name, shows the error dialog.
                                    if (ex.GetType().Name == "SqlException")
                                    {
                                        CacheManager.Error_Flag = true;
                                        CacheManager.Error_Text = "Database update failed.  Call VeltaRio";
                                        CacheManager.Error_Title = "Update Failed";

                                        FrmMess Err = new FrmMess();
                                        Err.ShowDialog();
                                    }
                                    
                                    connection.Close();
                                    // Stops at the first failed script, so later scripts are not
                                    // attempted in this run.
                                    break;
                                }
                            }
                            // Advances past both skipped and successfully committed files.
                            fileCount++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Handles errors outside a single script's execution, such as directory
                    // listing, file reading or connection opening. These are logged and recorded
                    // with "UPDATER" but show no dialog. If connection2.Open throws here, the
                    // exception leaves RunScripts and is logged by UpdateDb.
                    WriteLog(ex.ToString());

                    SqlConnection connection2 = new SqlConnection(GWMConfigManager.ConnectionString);
                    connection2.Open();

                    SqlCommand expCommand = new SqlCommand(SqlInsertexcept, connection2);

                    expCommand.Parameters.Add(DbHelper.CreateParameter(PType,
                      SqlDbType.Char, 500,
                      ex.GetType().Name));

                    expCommand.Parameters.Add(DbHelper.CreateParameter(PMessage,
                      SqlDbType.Char, 500,
                      ex.Message.Replace("\'", String.Empty)));

                    expCommand.Parameters.Add(DbHelper.CreateParameter(PFullmess,
                      SqlDbType.Text, 0,
                      ex.ToString().Replace("\'", String.Empty)));

                    expCommand.Parameters.Add(DbHelper.CreateParameter(PNow,
                      SqlDbType.DateTime, 0,
                      DateTime.Now));

                    expCommand.Parameters.Add(DbHelper.CreateParameter(PAdditionalinfo,
                      SqlDbType.VarChar, 500,
                      "UPDATER"));

                    try
                    {
                        expCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex2)
                    {
                        WriteLog(ex2.ToString());
                    }
                    finally
                    {
                        connection2.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Appends a timestamp line and then the message, creating the file if it does not exist.
        /// An IO error here is not caught inside this method and propagates to the caller.
        /// </summary>
        private static void WriteLog(string message)
        {
            TextWriter fileLog = new StreamWriter(LogFile, true);
            {
                // The timestamp is written in the current culture's default date and time format.
                fileLog.WriteLine(DateTime.Now);
                fileLog.WriteLine(message);
                fileLog.Close();
            }
        }

        #endregion
        #endregion
    }
}

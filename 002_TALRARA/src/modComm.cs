/*
 * Static helpers shared by the forms. They locate the working data folders, report and log
 * exceptions and BOD error replies, make sure the configured SQL database can be opened (creating
 * it from a script when needed), and read or store per-section passwords and a few settings from
 * that database. The query helpers open a fresh connection from GWMConfigManager.ConnectionString
 * and close it in a finally block. They route any failure to HandleException, which shows a dialog
 * and then records the error through ErrorTrackingManager. Because errors are handled inside,
 * those helpers return a fallback such as false, a default code list or -365 instead of throwing.
 * gADFolder is filled only after GetWorkingFolders has run.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using TALRARA.Common;
using TALRARA.DMS;

namespace TALRARA
{
    internal class modComm
    {
        #region Constants

        // BOD Errors
        private const string NO_INTERNET = "System.Net.WebException";
        /// <summary>
        /// Each of these holds the leading text of an exception's ToString output: the full type
        /// name, optionally followed by ": " and the message.
        /// </summary>
        private const string CHECK_TIME = "System.Web.Services.Protocols.SoapException: Runtime error";
        private const string USERNAME_INVALID = "System.Web.Services.Protocols.SoapException: Forbidden";

        // Messages
        private const string ERR_CONNECTION = "Connection Error";
        private const string ERRMSG_INTERNETNOTAVAILABLE = "Internet Connection Not Available";

        private const string ERR_COMMUNICATIONS = "Communications Error";
        private const string ERRMSG_CPUCLOCK = "Please be sure that your computer's clock is set correctly and try again.";
        private const string ERRMSG_DEALERWORLDCREDS = "Please re-enter your Dealerworld username and password on the Local Parameter Setup screen and try again.";

        private const string ERR_SOAPEXCEPTION = "SoapException";
        private const string ERRMSG_CONTACTASI = "An error has occured contact VeltaRio.";

        #endregion

        #region Members

        /// <summary>
        /// _dataFolder and _adFolder stay null until GetWorkingFolders fills them, and the
        /// properties below expose them read-only.
        /// </summary>
        private static string _dataFolder;
        private static string _adFolder;
        private static System.Timers.Timer Clock;
        private static DateTime _StartTime;

        #endregion

        #region Properties

        internal static string gDataFolder
        {
            get
            {
                return _dataFolder;
            }
        }

        internal static string gADFolder
        {
            get
            {
                return _adFolder;
            }
        }

        #endregion

        #region Methods

        internal static void GetWorkingFolders()
        {
            // The lookup runs only while both fields are null. Once either folder has been set,
            // later calls return at once. If both DATA and AD come back null, the next call
            // repeats the lookup.
            if (_dataFolder == null && _adFolder == null)
            {
                // DMSAccess is created inside a new application domain, and that domain is
                // unloaded at the end. DATA and AD therefore have to be read from the object
                // before Unload is called.
                AppDomain newDom = AppDomain.CreateDomain("Read DMS Files");
                DMSAccess dmsa = (DMSAccess)newDom.CreateInstanceAndUnwrap(System.Reflection.Assembly.GetExecutingAssembly().FullName, typeof(DMSAccess).FullName);

                dmsa.GetWorkingFolders();

                _dataFolder = dmsa.DATA;
                _adFolder = dmsa.AD;

                AppDomain.Unload(newDom);
            }
        }

        /// <summary>
        /// Shows a dialog chosen by exception type, then logs the exception. The check compares
        /// only the simple type name, so any exception class named FileNotFoundException gets the
        /// short communications message, and every other exception shows its full ToString text.
        /// </summary>
        internal static void HandleException(Exception ex, string orderNumber)
        {
            // Handle all errors in one standard way
            if (ex.GetType().Name == "FileNotFoundException")
            {
                FormManager.ShowMessageDialog(ERR_COMMUNICATIONS, false, false, "GM Communications Error", null);
            }
            else
            {
                FormManager.ShowErrorDialog(ERRMSG_CONTACTASI, ex.ToString(), null);
            }

            // Log The Exception In The Database
            try
            {
                GmException gmException = new GmException();

                gmException.ExceptionType = ex.GetType().Name;
                // Single quotes are removed from both the message and the full text before
                // logging, so "can't open" is stored as "cant open".
                gmException.Message = ex.Message.Replace("'", string.Empty);
                gmException.ErrorProcessMessage = ex.ToString().Replace("'", string.Empty);
                gmException.DealerOrderNumber = orderNumber;
                // Batch is always "None" on this path. The orderNumber is stored as given, which
                // is why callers without an order pass a label such as "Password Check".
                gmException.Batch = "None";

                ErrorTrackingManager.InsertException(gmException);
            }
            catch
            {
                // We still want to display the error if there is a problem writing to the db, just ignore it
            }
        }

        /// <summary>
        /// Behaves like the two-argument overload, except that the dialog is skipped when
        /// displayMessage is false. The exception is logged either way.
        /// </summary>
        internal static void HandleException(Exception ex, string orderNumber, bool displayMessage)
        {
            if (displayMessage)
            {
                // Handle all errors in one standard way
                if (ex.GetType().Name == "FileNotFoundException")
                {
                    FormManager.ShowMessageDialog(ERR_COMMUNICATIONS, false, false, "GM Communications Error", null);
                }
                else
                {
                    FormManager.ShowErrorDialog(ERRMSG_CONTACTASI, ex.ToString(), null);
                }
            }

            // Log The Exception In The Database
            try
            {
                GmException gmException = new GmException();

                gmException.ExceptionType = ex.GetType().Name;
                gmException.Message = ex.Message.Replace("'", string.Empty);
                gmException.ErrorProcessMessage = ex.ToString().Replace("'", string.Empty);
                gmException.DealerOrderNumber = orderNumber;
                gmException.Batch = "None";

                ErrorTrackingManager.InsertException(gmException);
            }
            catch
            {
                // We still want to display the error if there is a problem writing to the db, just ignore it
            }
        }

        /// <summary>
        /// Closes any wait form, extracts the error text and time from the reply document through
        /// ReadBOD, optionally shows them, and stores the error through ErrorTrackingManager.
        /// </summary>
        internal static void HandleBod(XmlDocument Doc, string OrderNum, bool _DisplayError)
        {
            // Close the progress bar if it exists
            FormManager.CloseWaitForm();

            // Get the errors from the doc
            BODError bodError = ReadBOD(Doc, OrderNum);

            if (_DisplayError)
            {
                // Create the Error Dialog
                frmBOD frmError = new frmBOD();
                // Display the error message
                frmError.lblMessage.Text = string.Concat("Error Description: ", bodError.Description, "\r\n", bodError.DocumentDateTime);

                // Look for the okay button untill it is pressed
                frmError.DialogResult = DialogResult.None;
                // ShowDialog runs again whenever the form closes with any result other than OK, so
                // closing the window by other means reopens it. The loop ends only once
                // DialogResult is OK.
                while (frmError.DialogResult != DialogResult.OK)
                {
                    frmError.ShowDialog();
                }
            }

            try
            {
                // Insert the BOD error into the database
                ErrorTrackingManager.InsertBODError(bodError);
            }
            catch (Exception ex)
            {
                // A failure to store the BOD error goes to HandleException with the same order
                // number. That call shows its own dialog and tries to log the failure.
                HandleException(ex, OrderNum);
            }
        }

        /// <summary>
        /// Overload for an error that arrives as plain text rather than a reply document. Its time
        /// stamp is the current local time formatted with the current culture, whereas ReadBOD's
        /// fallback uses the invariant culture.
        /// </summary>
        internal static void HandleBod(string BodMessage, bool _DisplayError)
        {
            // Close the progress bar if it exists
            FormManager.CloseWaitForm();

            // Build the error from the message
            BODError bodError = new BODError();
            bodError.Description = BodMessage;
            bodError.DocumentDateTime = DateTime.Now.ToString();

            if (_DisplayError)
            {
                // Create the Error Dialog
                frmBOD frmError = new frmBOD();
                // Display the error message
                frmError.lblMessage.Text = string.Concat("Error Description: ", bodError.Description, "\r\n", bodError.DocumentDateTime);

                // Look for the okay button untill it is pressed
                frmError.DialogResult = DialogResult.None;
                while (frmError.DialogResult != DialogResult.OK)
                {
                    frmError.ShowDialog();
                }
            }

            try
            {
                // Insert the BOD error into the database
                ErrorTrackingManager.InsertBODError(bodError);
            }
            catch (Exception ex)
            {
                // No order number is known here, so the logged exception carries an empty
                // DealerOrderNumber.
                HandleException(ex, string.Empty);
            }
        }

        /// <summary>
        /// Unlike HandleBod, this method has no flag to suppress the dialog: the error is always
        /// shown before it is stored.
        /// </summary>
        internal static void HandleAttachBod(XmlDocument Doc)
        {
            // Close the progress bar if it exists
            FormManager.CloseWaitForm();

            // Get the errors from the doc
            BODError bodError = ReadAttachBOD(Doc);

            // Create the Error Dialog
            frmBOD frmError = new frmBOD();
            // Display the error message
            frmError.lblMessage.Text = string.Concat("Error Description: ", bodError.Description, "\r\n", bodError.DocumentDateTime);

            // Look for the okay button untill it is pressed
            frmError.DialogResult = DialogResult.None;
            while (frmError.DialogResult != DialogResult.OK)
            {
                frmError.ShowDialog();
            }

            try
            {
                // Insert the BOD error into the database
                ErrorTrackingManager.InsertBODError(bodError);
            }
            catch (Exception ex)
            {
                HandleException(ex, "AttachError");
            }
        }

        /// <summary>
        /// Takes the description from the first source found, in this order: an l7:detailmessage
        /// element, a GmProxyFault reply assembled from its parts, a det:detailmessage element,
        /// otherwise an empty string. GetElementsByTagName matches the qualified name including its
        /// prefix, so the same element under a different prefix is not found.
        /// </summary>
        private static BODError ReadBOD(XmlDocument doc, string orderNumber)
        {
            BODError returnValue = new BODError();

            try
            {
                // Check the XML Document for the error Message
                if (doc.GetElementsByTagName("l7:detailmessage")[0] != null)
                {
                    returnValue.Description = doc.GetElementsByTagName("l7:detailmessage")[0].InnerText;
                }
                else if (doc.GetElementsByTagName("GmProxyFault")[0] != null)
                {
                    // Builds the text from whichever of Fault, FaultNumber and MoreInformation are
                    // present. For Fault "Timeout" and FaultNumber "17" the text is "Timeout 17"
                    // followed by a line break. MoreInformation, when present, is appended as a
                    // further line.
                    StringBuilder description = new StringBuilder();

                    if (doc.GetElementsByTagName("Fault")[0] != null) description.Append(doc.GetElementsByTagName("Fault")[0].InnerText);
                    if (doc.GetElementsByTagName("FaultNumber")[0] != null)
                    {
                        if (description.Length > 0)
                        {
                            description.Append(" ");
                        }
                        description.AppendLine(doc.GetElementsByTagName("FaultNumber")[0].InnerText);
                    }
                    if (doc.GetElementsByTagName("MoreInformation")[0] != null) description.AppendLine(doc.GetElementsByTagName("MoreInformation")[0].InnerText);

                    returnValue.Description = description.ToString();
                }
                else if (doc.GetElementsByTagName("det:detailmessage")[0] != null)
                {
                    returnValue.Description = doc.GetElementsByTagName("det:detailmessage")[0].InnerText;
                }
                else
                {
                    returnValue.Description = string.Empty;
                }

                // Check the XML Document for the error time
                if (doc.GetElementsByTagName("s:DocumentDateTime")[0] != null)
                {
                    returnValue.DocumentDateTime = doc.GetElementsByTagName("s:DocumentDateTime")[0].InnerText;
                }
                else
                {
                    // With no DocumentDateTime in the reply, the current time is used, formatted
                    // with the invariant culture (month/day/year followed by hours, minutes and
                    // seconds).
                    returnValue.DocumentDateTime = DateTime.Now.ToString(CultureInfo.InvariantCulture);
                }
            }
            catch (Exception ex)
            {
                // If an exception is thrown partway through, the partially filled BODError is
                // still returned, with any field not yet set left at its default.
                HandleException(ex, orderNumber);
            }

            return returnValue;
        }

        /// <summary>
        /// Uses the SOAP faultstring element as the description. The time is always the current
        /// time, because nothing in the reply is consulted for it.
        /// </summary>
        private static BODError ReadAttachBOD(XmlDocument doc)
        {
            BODError returnValue = new BODError();

            try
            {
                // Check the XML Document for the error Message
                if (doc.GetElementsByTagName("faultstring")[0] != null)
                {
                    returnValue.Description = doc.GetElementsByTagName("faultstring")[0].InnerText;
                }
                else
                {
                    returnValue.Description = string.Empty;
                }

                returnValue.DocumentDateTime = DateTime.Now.ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                HandleException(ex, "ReadAttachBod");
            }

            return returnValue;
        }

        /// <summary>
        /// Returns false for allowed characters (anything char.IsNumber accepts, plus backspace)
        /// and true for all others, so true means reject. char.IsNumber also accepts numeric
        /// characters outside the 48–57 range listed above, such as superscript digits or fraction
        /// characters.
        /// </summary>
        internal static bool NumbersOnly(char pstrChar)
        {
            // Key Codes Allowed 48 - 57 & 8
            // Numeric Characters (48 - 57)
            // Backspace (8)

            if (char.IsNumber(pstrChar) || pstrChar == '\b')
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Uses the same inverted result as NumbersOnly: false for letters, numbers and backspace,
        /// true otherwise. char.IsLetter also accepts lower-case and non-ASCII letters, not only
        /// codes 65–90.
        /// </summary>
        internal static bool AlphaNumeric(char pstrChar)
        {
            // Key Codes Allowed 48 - 57, 65 - 90 & 8
            // Numeric Characters (48 - 57)
            // Alpha Characters (65 - 90)
            // Backspace (8)

            if ((char.IsNumber(pstrChar) || char.IsLetter(pstrChar)) || pstrChar == '\b')
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Tries up to three times to open GWMConfigManager.ConnectionString and returns on the
        /// first success. After a failure it either creates the database on the configured server
        /// or, when no server name is set, finds or asks for one and saves it. The connection
        /// string is read again on the next attempt, so a newly saved server name is picked up.
        /// After the third failure frmClose is shown.
        /// </summary>
        internal static void DBExists()
        {
            // Test The Connection
            SqlConnection sqlConn = new SqlConnection();

            for (int count = 1; count <= 3; count++)
            {
                try
                {
                    // Test the connection
                    sqlConn = new SqlConnection(GWMConfigManager.ConnectionString);

                    sqlConn.Open();

                    return;
                }
                catch
                {
                    try
                    {
                        // If the sql server was sent try to create it.
                        if (GWMConfigManager.Settings.ServerName != null)
                        {
                            // Creation path: the SHOWLOADFORM cache flag is set and LoadingThread
                            // is started. The server is then opened with the DbUser and DbPassword
                            // app settings and no database named, GWM_DB is created, and the
                            // script file is run batch by batch.
                            try
                            {
                                // Show the loading form
                                CacheManager.AddDynamicData("SHOWLOADFORM", true);
                                LoadingThread theLoadingThread = new LoadingThread();
                                theLoadingThread.RunWorkerAsync();
                                // Application.DoEvents lets pending window messages run before the
                                // blocking database work begins on this thread.
                                Application.DoEvents();

                                // Create a connection to the database
                                StringBuilder builder = new StringBuilder();
                                builder.Append("Data Source=");
                                builder.Append(GWMConfigManager.Settings.ServerName);
                                // Connects as the DbUser login to the server's default database,
                                // because GWM_DB does not exist yet when this runs.
                                builder.Append(";User ID=" + ConfigurationManager.AppSettings["DbUser"] + ";Password=" + ConfigurationManager.AppSettings["DbPassword"]);

                                // Connect to the server
                                SqlConnection sqlMasterConnection = new SqlConnection(builder.ToString());
                                sqlMasterConnection.Open();

                                // Create the database
                                StreamReader file = File.OpenText("SQL\\CreateGWMDB.txt");
                                string line = file.ReadToEnd();
                                // CREATE DATABASE runs first and on its own, outside any
                                // transaction, before any batch from the script file.
                                SqlCommand command = new SqlCommand("CREATE DATABASE GWM_DB", sqlMasterConnection);

                                command.ExecuteNonQuery();

                                // Now add the rest of it until we get to the go statement
                                int goStart = 0;
                                string sql = string.Empty;

                                while (line.Length > 0)
                                {
                                    // Splits the script at each occurrence of "GO" and runs the
                                    // text before it. Skipping goStart + 4 drops the two letters
                                    // plus the next two characters, such as a CR LF pair. For
                                    // "A\r\nGO\r\nB" the first pass runs "A\r\n" and leaves "B",
                                    // which the next pass runs whole. A "GO" at position 0 is not
                                    // taken as a separator, so the remaining text is then sent as
                                    // one batch.
                                    goStart = line.IndexOf("GO");

                                    if (goStart > 0)
                                    {
                                        sql = line.Substring(0, goStart);
                                        line = line.Substring(goStart + 4);
                                    }
                                    else
                                    {
                                        sql = line;
                                        line = string.Empty;
                                    }

                                    SqlCommand cmd = new SqlCommand(sql, sqlMasterConnection);
                                    // Each batch gets its own transaction. A failing batch is
                                    // rolled back, the setup error is shown, Application.Exit is
                                    // requested and no further batches run, while batches already
                                    // committed stay in place.
                                    SqlTransaction trans = sqlMasterConnection.BeginTransaction();

                                    cmd.Transaction = trans;

                                    try
                                    {
                                        cmd.ExecuteNonQuery();
                                        trans.Commit();
                                    }
                                    catch (Exception)
                                    {
                                        trans.Rollback();
                                        FormManager.ShowMessageDialog("Database Setup Error", false, false, "Error setting up the GWM Database.  Call VeltaRio DCS Support", null);
                                        Application.Exit();
                                        break;
                                    }
                                }

                                sqlMasterConnection.Close();

                                // After a five-second pause, the SHOWLOADFORM flag set before
                                // LoadingThread was started is removed from the cache.
                                System.Threading.Thread.Sleep(5000);
                                CacheManager.RemoveDynamicData("SHOWLOADFORM");
                            }
                            catch
                            {
                                FormManager.ShowMessageDialog("Database Setup Error", false, false, "Error setting up the GWM Database.  Call VeltaRio DCS Support", null);
                                Application.Exit();
                            }
                        }
                        else
                        {
                            // Check if we have a sql server ini on the AD drive
                            try
                            {
                                // No server name is configured. If GetWorkingFolders has not run,
                                // gADFolder is null and the path becomes the relative
                                // "AD\sqlserver.ini" under the current directory.
                                if (File.Exists(gADFolder + "AD\\sqlserver.ini"))
                                {
                                    StreamReader reader = File.OpenText(gADFolder + "AD\\sqlserver.ini");
                                    string data = reader.ReadToEnd();

                                    // A non-blank file supplies the server name exactly as read,
                                    // including any surrounding whitespace or trailing line break,
                                    // and that name is saved to the configuration.
                                    if (data.Trim() != string.Empty)
                                    {
                                        GWMConfigManager.Settings.ServerName = data;
                                        GWMConfigManager.SaveToFile();
                                        reader.Close();
                                    }
                                    else
                                    {
                                        reader.Close();

                                        // Blank file: frmSServ is shown, and the ServerName found
                                        // in GWMConfigManager.Settings once the dialog closes is
                                        // written back to sqlserver.ini as UTF-8, replacing the
                                        // old content.
                                        frmSServ frmSql = new frmSServ();
                                        frmSql.ShowDialog();

                                        // Create a Stream of Bytes To Write
                                        FileStream fsBytes = new FileStream(gADFolder + "AD\\sqlserver.ini", FileMode.Create);

                                        UTF8Encoding EncodedText = new UTF8Encoding();
                                        byte[] _writeBytes = EncodedText.GetBytes(GWMConfigManager.Settings.ServerName);

                                        // Write the bytes to the file
                                        fsBytes.Write(_writeBytes, 0, _writeBytes.Length);
                                        fsBytes.Close();
                                    }
                                }
                                else
                                {
                                    // Missing file: the same dialog runs, and the file is created
                                    // holding the resulting server name.
                                    frmSServ frmSql = new frmSServ();
                                    frmSql.ShowDialog();

                                    // Create a Stream of Bytes To Write
                                    FileStream fsBytes = new FileStream(gADFolder + "AD\\sqlserver.ini", FileMode.Create);

                                    UTF8Encoding EncodedText = new UTF8Encoding();
                                    byte[] _writeBytes = EncodedText.GetBytes(GWMConfigManager.Settings.ServerName);

                                    // Write the bytes to the file
                                    fsBytes.Write(_writeBytes, 0, _writeBytes.Length);
                                    fsBytes.Close();
                                }
                                sqlConn.ConnectionString = GWMConfigManager.ConnectionString;

                                // Show the loading form
                                CacheManager.AddDynamicData("SHOWLOADFORM", true);
                                LoadingThread theLoadingThread = new LoadingThread();
                                theLoadingThread.RunWorkerAsync();
                                Application.DoEvents();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure outside the inner handlers shows the setup error and
                        // requests application exit. Control still continues to the attempt-count
                        // check below.
                        FormManager.ShowMessageDialog("Database Setup Error", false, false, "Error setting up the GWM Database.  Call VeltaRio DCS Support", null);
                        Application.Exit();
                    }
                }

                // This check is reached only after a failed attempt, because success returns from
                // inside the try. On the third failure frmClose is shown modally.
                if (count >= 3)
                {
                    frmClose theClose = new frmClose();
                    theClose.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Looks up the stored password for the section and compares it with enteredPassword by
        /// exact, case-sensitive equality. When the section has no row yet, a row holding "NONE" is
        /// inserted and false is returned, so a later call that enters "NONE" would match. Any
        /// database error is shown and logged, and the result stays false.
        /// </summary>
        internal static bool CheckPassword(string enteredPassword, CacheManager.PasswordType section)
        {
            // Check if the password is correct for this section
            bool blnCorrect = false;

            // Add parameters and connection
            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                conn.Open();

                SqlCommand command = new SqlCommand("EXECUTE Select_SetupData @SECTION_NAME = @SECTION", conn);

                // Maps each password type to the section name stored in the database.
                // SystemSettingsPassword is stored as "SystemSettings", not under its enum name.
                switch (section)
                {
                    case CacheManager.PasswordType.DeletePassword:
                        command.Parameters.Add(DbHelper.CreateParameter("@SECTION", SqlDbType.VarChar, 50, "DeletePassword"));
                        break;

                    case CacheManager.PasswordType.SetupPassword:
                        command.Parameters.Add(DbHelper.CreateParameter("@SECTION", SqlDbType.VarChar, 50, "SetupPassword"));
                        break;

                    case CacheManager.PasswordType.SystemSettingsPassword:
                        command.Parameters.Add(DbHelper.CreateParameter("@SECTION", SqlDbType.VarChar, 50, "SystemSettings"));
                        break;
                }

                SqlDataReader sqlReturnData = command.ExecuteReader();

                try
                {
                    if (sqlReturnData.HasRows)
                    {
                        sqlReturnData.Read();
                        // Only the first returned row is compared. A DBNull in Pass converts to an
                        // empty string.
                        if (sqlReturnData["Pass"].ToString() == enteredPassword)
                        {
                            blnCorrect = true;
                        }
                    }
                    else
                    {
                        // InsertPassword opens its own connection, so it can run while this reader
                        // is still open on conn.
                        InsertPassword(section, "NONE");
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex, "Password Check");
                }
                finally
                {
                    sqlReturnData.Close();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex, "Password Check");
            }
            finally
            {
                conn.Close();
            }

            return blnCorrect;
        }

        /// <summary>
        /// Returns true only when the section's stored password is anything other than the "NONE"
        /// marker. A missing row is created with "NONE" and reported as not required.
        /// </summary>
        internal static bool PasswordRequired(CacheManager.PasswordType section)
        {
            // Check if a password is set for this section
            bool blnCorrect = false;

            // Add parameters and connection
            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                conn.Open();

                SqlCommand command = new SqlCommand("EXECUTE Select_SetupData @SECTION_NAME = @SECTION", conn);

                switch (section)
                {
                    case CacheManager.PasswordType.DeletePassword:
                        command.Parameters.Add(DbHelper.CreateParameter("@SECTION", SqlDbType.VarChar, 50, "DeletePassword"));
                        break;

                    case CacheManager.PasswordType.SetupPassword:
                        command.Parameters.Add(DbHelper.CreateParameter("@SECTION", SqlDbType.VarChar, 50, "SetupPassword"));
                        break;

                    case CacheManager.PasswordType.SystemSettingsPassword:
                        command.Parameters.Add(DbHelper.CreateParameter("@SECTION", SqlDbType.VarChar, 50, "SystemSettings"));
                        break;
                }

                SqlDataReader sqlReturnData = command.ExecuteReader();

                try
                {
                    if (sqlReturnData.HasRows)
                    {
                        sqlReturnData.Read();
                        if (sqlReturnData["Pass"].ToString() != "NONE")
                        {
                            blnCorrect = true;
                        }
                    }
                    else
                    {
                        InsertPassword(section, "NONE");
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex, "Password Check");
                }
                finally
                {
                    sqlReturnData.Close();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex, "Password Check");
            }
            finally
            {
                conn.Close();
            }

            return blnCorrect;
        }

        /// <summary>
        /// Calls Insert_SetupData with the section name and the password, each passed to
        /// DbHelper.CreateParameter as VarChar with length 50. Errors are shown and logged rather
        /// than thrown.
        /// </summary>
        internal static void InsertPassword(CacheManager.PasswordType section, string password)
        {
            // Add Password to Row
            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                conn.Open();

                SqlCommand command = new SqlCommand("EXECUTE Insert_SetupData @SECTION_NAME = @SECTION, @PASS_TEXT = @PASS", conn);

                switch (section)
                {
                    case CacheManager.PasswordType.DeletePassword:
                        command.Parameters.Add(DbHelper.CreateParameter("@SECTION", SqlDbType.VarChar, 50, "DeletePassword"));
                        break;

                    case CacheManager.PasswordType.SetupPassword:
                        command.Parameters.Add(DbHelper.CreateParameter("@SECTION", SqlDbType.VarChar, 50, "SetupPassword"));
                        break;

                    case CacheManager.PasswordType.SystemSettingsPassword:
                        command.Parameters.Add(DbHelper.CreateParameter("@SECTION", SqlDbType.VarChar, 50, "SystemSettings"));
                        break;
                }

                command.Parameters.Add(DbHelper.CreateParameter("@PASS", SqlDbType.VarChar, 50, password));

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                HandleException(ex, "InsertPassword");
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Encodes a flag as the single letter "T" or "F".
        /// </summary>
        internal static string GetBooleanString(bool value)
        {
            if (value)
            {
                return "T";
            }
            else
            {
                return "F";
            }
        }

        /// <summary>
        /// Walks the control tree and clears DataBindings on text boxes, check boxes, combo boxes,
        /// masked text boxes and the date-time editor. The test uses the exact runtime type, so a
        /// class derived from one of these is treated as a container and only its children are
        /// searched. Children of a matched control are never visited.
        /// </summary>
        internal static void ClearBindings(Control c)
        {
            // Check each control
            foreach (Control thisControl in c.Controls)
            {
                // Check to see if this control is one we can clear
                Type controlType = thisControl.GetType();

                if (controlType == typeof(TextBox))
                {
                    // We have found a Text Box Control
                    thisControl.DataBindings.Clear();
                }
                else if (controlType == typeof(CheckBox))
                {
                    // We have found a Check Box Control
                    thisControl.DataBindings.Clear();
                }
                else if (controlType == typeof(ComboBox))
                {
                    // We have found a Combo Box Control
                    thisControl.DataBindings.Clear();
                }
                else if (controlType == typeof(MaskedTextBox))
                {
                    // We have found a Masked Text Box Control
                    thisControl.DataBindings.Clear();
                }
                else if (controlType == typeof(Infragistics.Win.UltraWinEditors.UltraDateTimeEditor))
                {
                    thisControl.DataBindings.Clear();
                }
                else
                {
                    // If this control has children check them as well
                    if (thisControl.HasChildren)
                    {
                        ClearBindings(thisControl);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the CanSend column from the first VersionData row for this application. Returns
        /// false when there is no row, when the value is DBNull (GetBoolean throws, and the error
        /// is shown and logged), or when the query fails.
        /// </summary>
        internal static bool CanSend()
        {
            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                conn.Open();

                SqlCommand command = new SqlCommand("SELECT CanSend FROM VersionData WHERE AppName = 'ZALDETIA_GWM'", conn);

                SqlDataReader sqlReturnData = command.ExecuteReader();
                try
                {
                    if (sqlReturnData.HasRows)
                    {
                        sqlReturnData.Read();
                        // Returning inside the try still runs both finally blocks, so the reader
                        // and the connection are closed.
                        return sqlReturnData.GetBoolean(0);
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex, "CanSend");
                }
                finally
                {
                    sqlReturnData.Close();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex, "CanSend");
            }
            finally
            {
                conn.Close();
            }

            return false;
        }

        /// <summary>
        /// Returns the business unit codes for a BAC as a quoted, comma-separated list taken from
        /// the second column of each matching row, so rows with codes 10 and 20 give "'10', '20'".
        /// With no rows, or on error, it falls back to "'3000'" when the configured country is "CA"
        /// and to "'1000'" otherwise.
        /// </summary>
        internal static string GetBACBusinessUnits(string BAC)
        {
            StringBuilder returnVal = new StringBuilder();

            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                conn.Open();

                SqlCommand command = new SqlCommand("SELECT * FROM BAC_BusinessUnits WHERE BAC = @BAC", conn);

                // The BAC is passed as a VarChar parameter of length 11.
                command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));

                SqlDataReader sqlReturnData = command.ExecuteReader();
                try
                {
                    if (sqlReturnData.HasRows)
                    {
                        while (sqlReturnData.Read())
                        {
                            // Build the list of BusinessUnitCodes
                            if (returnVal.ToString().Trim() == string.Empty)
                            {
                                // An empty builder marks the first row. Even an empty code there
                                // yields "''", which is not blank, so the country fallback no
                                // longer applies.
                                returnVal = new StringBuilder("'");
                                returnVal.Append(sqlReturnData[1].ToString());
                                returnVal.Append("'");
                            }
                            else
                            {
                                returnVal.Append(", ");
                                returnVal.Append("'");
                                returnVal.Append(sqlReturnData[1].ToString());
                                returnVal.Append("'");
                            }
                        }
                    }
                    else
                    {
                        returnVal = new StringBuilder();
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex, "BAC Codes");
                }
                finally
                {
                    sqlReturnData.Close();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex, "BAC Codes");
            }
            finally
            {
                conn.Close();
            }

            // If nothing was returned return the Header Code
            if (returnVal.ToString().Trim() == string.Empty)
            {
                // The fallback depends only on GWMConfigManager.Settings.Country, matched exactly
                // against "CA".
                switch (GWMConfigManager.Settings.Country)
                {
                    case "CA":
                        returnVal = new StringBuilder("'3000'");
                        break;
                    default:
                        returnVal = new StringBuilder("'1000'");
                        break;
                }
            }

            return returnVal.ToString();
        }

        /// <summary>
        /// Reads LookupDays from the same VersionData row as CanSend. Returns -365 when there is no
        /// row or the read fails, and errors are logged under the "CanSend" label.
        /// </summary>
        internal static int LookupDays()
        {
            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                conn.Open();

                SqlCommand command = new SqlCommand("SELECT LookupDays FROM VersionData WHERE AppName = 'ZALDETIA_GWM'", conn);

                SqlDataReader sqlReturnData = command.ExecuteReader();
                try
                {
                    if (sqlReturnData.HasRows)
                    {
                        sqlReturnData.Read();
                        return sqlReturnData.GetInt32(0);
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex, "CanSend");
                }
                finally
                {
                    sqlReturnData.Close();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex, "CanSend");
            }
            finally
            {
                conn.Close();
            }

            return -365;
        }

        /// <summary>
        /// Returns a thumbnail at most newSize pixels wide that keeps the aspect ratio, with
        /// integer division truncating. For an 800×400 image and newSize 200, the height is 400 ×
        /// 200 / 800 = 100, giving 200×100. An image already narrower than newSize keeps its own
        /// width, so it is never enlarged.
        /// </summary>
        internal static System.Drawing.Image ResizeImage(int newSize, System.Drawing.Image originalImage)
        {
            // If the width is already smaller than the new size, leave it alone
            if (originalImage.Width <= newSize)
            {
                newSize = originalImage.Width;
            }

            // Calculate the height of the new image
            int newHeight = originalImage.Height * newSize / originalImage.Width;

            // Make sure this didnt calculate a height larger than the width
            if (newHeight > newSize)
            {
                // This branch is reached only when the scaled height exceeds the target width,
                // that is, for images taller than they are wide.
                newSize = originalImage.Width * newSize / originalImage.Height;
                newHeight = newSize;
            }

            // GetThumbnailImage is called with no abort callback and a zero callback data pointer.
            return originalImage.GetThumbnailImage(newSize, newHeight, null, IntPtr.Zero);
        }

        #endregion
    }
}

using System;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using VeltaRio.Utilities.ZipHelper;
using ZaldetiaFTP;
using TALRARA.DMS;
using TALRARA.Common;

namespace TALRARA
{
    internal class ExceptionTracker
    {
        private const string  DAT_DMS				= "ADM.DAT";

        private const string  ERRTRACKING			= "ErrorTracking";
        private const string  ERR_FINDACCOUNTNUMBER	= "Error finding account number";
        private const string  ERR_FINDDATADIRECTORY	= "Failed to find account number in data directory";

        private const string  DIRECTORY_COMM			= "Comm";
        private const string  TRACEFILE_INPUT		= "InputTrace.webinfo";
        private const string  TRACEFILE_OUTPUT		= "OutputTrace.webinfo";
        private const string  FILE_BODERRORS		= "BODErrors.xml";
        private const string  FILE_EXCEPTIONS		= "Exceptions.xml";
        private const string  FILE_ZIP				= "{0}_{1}.zip";
        private const string  XML_BODERRORLIST		= "BODErrorList";
        private const string  XML_BODERROR			= "BODError";
        private const string  XML_EXCEPTIONLIST		= "ExceptionList";
        private const string  XML_EXCEPTION			= "Exception";
        private const string  KEY_ZIP				= "<ZIP_KEY>";
        private const string  FTP_SERVER			= "ftp.vendor.example";
        private const string  FTP_USERNAME			= "<FTP_USERNAME>";
        private const string  FTP_PASSWORD			= "<FTP_PASSWORD>";

        internal static void SendExceptionsToZALDETIA()
        {
            // Read the DMS data file to determine the AccountNumber.
            AppDomain dmsDataDomain;
            DMSAccess dmsDataAccess;

            dmsDataDomain = AppDomain.CreateDomain("Read DMS Files");
            // DMSAccess is created in a separate AppDomain so that any assemblies or file handles
            // it loads while reading the data file are released when that domain is unloaded.
            dmsDataAccess = (DMSAccess)dmsDataDomain.CreateInstanceAndUnwrap(Assembly.GetExecutingAssembly().FullName, typeof(DMSAccess).FullName);

            string fileAccountNumber = dmsDataAccess.Get_ACCT_Num();

            // The account number is read before the domain is unloaded; calls on the unwrapped
            // proxy after the unload would fail.
            AppDomain.Unload(dmsDataDomain);

            // If the AccountNumber could not be determined then display an error.
            if (fileAccountNumber == null)
            {
                // Nothing is collected or sent without an account number, because it forms the
                // first part of the zip file name.
                FormManager.ShowErrorDialog(ERR_FINDACCOUNTNUMBER, ERR_FINDDATADIRECTORY, null);
                return;
            }


            // Get the install directory.
            string currentDirectory = Path.GetDirectoryName(Application.ExecutablePath);

            // Generate a list of local files to compress.
            StringCollection localFiles = new StringCollection();

            // Any failure while building, zipping or uploading is passed to
            // modComm.HandleException and does not propagate to the caller.
            try
            {
                // Add the BOD Error file.
                string bodErrorsFileName = CreateBodErrorsFile(currentDirectory);
                // A file is added only if it exists on disk, so a trace file that was never
                // written is skipped rather than breaking the zip step.
                if ((bodErrorsFileName.Length > 0) && (File.Exists(bodErrorsFileName)))
                {
                    localFiles.Add(bodErrorsFileName);
                }

                // Add the Exception file.
                string exceptionsFileName = CreateExceptionsFile(currentDirectory);
                if ((exceptionsFileName.Length > 0) && (File.Exists(exceptionsFileName)))
                {
                    localFiles.Add(exceptionsFileName);
                }

                // Add the Trace file.
                string traceFileInput = CopyWebTraceFile(currentDirectory, TRACEFILE_INPUT);
                // The trace files are not copied; the path points at the live trace file in the
                // install directory, so the cleanup in the finally block below deletes that file
                // after each send.
                if ((traceFileInput.Length > 0) && (File.Exists(traceFileInput)))
                {
                    localFiles.Add(traceFileInput);
                }

                // Add the Trace file.
                string traceFileOutput = CopyWebTraceFile(currentDirectory, TRACEFILE_OUTPUT);
                if ((traceFileOutput.Length > 0) && (File.Exists(traceFileOutput)))
                {
                    localFiles.Add(traceFileOutput);
                }

                // Zip and send the files.
                if (localFiles.Count > 0)
                {
                    // Zip files into a zip file.
                    string zipFile = CreateZipFile(fileAccountNumber, currentDirectory, localFiles);
                    if ((zipFile.Length > 0) && (File.Exists(zipFile)))
                    {
                        // The zip file is deleted whether or not the upload succeeds, so a failed
                        // send leaves no zip behind on the dealer's PC.
                        try
                        {
                            // FTP put zip file to the server.
                            SendFileFTP(zipFile);
                        }
                        finally
                        {
                            // Delete zip file located on Dealer's PC.
                            if ((zipFile.Length > 0) && (File.Exists(zipFile)))
                            {
                                File.Delete(zipFile);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the upload also reach this handler, because the inner block has
                // only a finally and no catch.
                modComm.HandleException(ex, ERRTRACKING);
            }
            finally
            {
                // Delete local files.
                DeleteLocalFiles(localFiles);
            }
        }

        /// <summary>
        /// Create the file to contain the BODErrors.
        /// </summary>
        /// <param name="currentDirectory">The current directory.</param>
        /// <returns>The file name of the file which was created.</returns>
        private static string CreateBodErrorsFile(string currentDirectory)
        {
            // Calculate the filename.
            string fileName = Path.Combine(currentDirectory, FILE_BODERRORS);
            // Any earlier file is removed first, so the output holds only the errors found by this
            // call.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            // Retrieve the list of BOD errors.
            Dictionary<int, BODError> bodErrors = ErrorTrackingManager.FindAllBodErrors();

            // The root element is written even when the dictionary is empty, so the file always
            // exists and is always added to the zip.
            using (StreamWriter streamWriter = new StreamWriter(fileName))
            {
                using (XmlTextWriter writer = new XmlTextWriter(streamWriter))
                {
                    writer.Indentation = 2;
                    writer.Formatting = Formatting.Indented;

                    writer.WriteStartElement(XML_BODERRORLIST);

                    // Each BODError writes its own attributes inside an element opened and closed
                    // here; WriteXml adds attributes only.
                    foreach (BODError bodError in bodErrors.Values)
                    {
                        writer.WriteStartElement(XML_BODERROR);
                        bodError.WriteXml(writer);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    writer.Flush();
                }
            }

            return fileName;
        }

        /// <summary>
        /// Create the file to contain the exceptions.
        /// </summary>
        /// <param name="currentDirectory">The current directory.</param>
        /// <returns>The file name of the file which was created.</returns>
        private static string CreateExceptionsFile(string currentDirectory)
        {
            // Calculate the filename.
            string fileName = Path.Combine(currentDirectory, FILE_EXCEPTIONS);
            // Any earlier file is removed first, so the output holds only the exceptions found by
            // this call.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            // Retrieve the list of exceptions.
            Dictionary<int, GmException> exceptions = ErrorTrackingManager.FindAllExceptions();

            // The root element is written even when there are no exceptions, so the file always
            // exists and is always added to the zip.
            using (StreamWriter streamWriter = new StreamWriter(fileName))
            {
                using (XmlTextWriter writer = new XmlTextWriter(streamWriter))
                {
                    writer.Indentation = 2;
                    writer.Formatting = Formatting.Indented;

                    writer.WriteStartElement(XML_EXCEPTIONLIST);

                    foreach (GmException exception in exceptions.Values)
                    {
                        writer.WriteStartElement(XML_EXCEPTION);
                        exception.WriteXml(writer);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    writer.Flush();
                }
            }

            return fileName;
        }

        /// <summary>
        /// This only builds a path; it never copies or creates a file, so the caller has to check
        /// that the file exists.
        /// </summary>
        private static string CopyWebTraceFile(string currentDirectory, string traceFileName)
        {
            // No program maintanence of trace file so read from fileName but use same traceFileName.
            string fileName = string.Empty;

            // Calculate the filename.
            fileName = Path.Combine(currentDirectory, traceFileName);
            return fileName;
        }

        /// <summary>
        /// Create a compressed zip file based upon the fileList.
        /// </summary>
        /// <param name="accountNumber">The account number, to create unique file names.</param>
        /// <param name="currentDirectory">The current directory where the file can be stored.</param>
        /// <param name="fileList">The list of files to compress.</param>
        /// <returns>The name of the zip file.</returns>
        private static string CreateZipFile(string accountNumber, string currentDirectory, StringCollection fileList)
        {
            string fileName = string.Empty;
            // An empty list gives an empty name, which the caller treats as meaning no zip was
            // made.
            if (fileList.Count > 0)
            {
                // Calculate the zip file name.
                fileName = Path.Combine(currentDirectory, string.Format(FILE_ZIP, accountNumber, DateTime.Now.ToString("MMddyyyyhhmmss"))); // unique file name.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }


                FileInfo [] files = new FileInfo[fileList.Count];
                for (int i = 0; i <= fileList.Count - 1; i++)
                {
                    files[i] = new FileInfo(fileList[i]);
                }

                ZipHelper helper = new ZipHelper();
                // Every file is zipped under KEY_ZIP; the two flags are passed to ZipHelper
                // unchanged.
                helper.ZipFiles(fileName, files, false, true);
            }
            return fileName;
        }

        /// <summary>
        /// Delete local files which were temporary.
        /// </summary>
        /// <param name="fileList">The list of files to delete.</param>
        private static void DeleteLocalFiles(StringCollection fileList)
        {
            for (int i = 0; i <= fileList.Count - 1; i++)
            {
                // The existence check keeps a file that was already removed, or never written,
                // from causing an exception during cleanup.
                if ((fileList[i].Length > 0) && (File.Exists(fileList[i])))
                {
                    File.Delete(fileList[i]);
                }
            }
        }

        /// <summary>
        /// Send a zip file to the FTP server.
        /// </summary>
        /// <param name="zipFile">The name of the zip file to send.</param>
        private static void SendFileFTP(string zipFile)
        {
            // The client is created only when there is a file to upload, so a missing file means
            // nothing is sent.
            if ((zipFile.Length > 0) && (File.Exists(zipFile)))
            {
                ZaldetiaFtpClient ftpClient = new ZaldetiaFtpClient();
                try
                {
                    ftpClient.Server = ConfigurationManager.AppSettings["FtpServer"] ?? FTP_SERVER;
                    ftpClient.Username = FTP_USERNAME;
                    ftpClient.Password = FTP_PASSWORD;
                    // This value is passed unchanged to ZaldetiaFtpClient; the unit is set by that
                    // client.
                    ftpClient.Timeout = 180;

                    ftpClient.Login();

                    ftpClient.Upload(zipFile);
                }
                finally
                {
                    // Close runs even when Login or Upload throws, so the connection is always
                    // released.
                    ftpClient.Close();
                    ftpClient = null;
                }
            }
        }
    }

    /// <summary>
    /// Class to hold BODError data which was encountered during interchange processing.
    /// </summary>
    internal class BODError : IXmlSerializable
    {
        // xml attribute
        private const string XML_ERRORINDEX = "errorIndex";
        private const string XML_DESCRIPTION = "description";
        private const string XML_DOCUMENTDATETIME = "documentDateTime";

        private int _errorIndex;
        private string _description;
        private string _documentDateTime;
        private DateTime _errorDate;

        /// <summary>
        /// Create a new instance of a BODError and initialize values.
        /// </summary>
        internal BODError()
        {
            _errorIndex = 0;
            _description = null;
            _documentDateTime = null;

            _errorDate = DateTime.MinValue;
        }

        /// <summary>
        /// Create a new instance of a BODError and initialize values from a given XmlReader.
        /// </summary>
        /// <param name="reader">A given XmlReader.</param>
        internal BODError(XmlReader reader)
        {
            _errorIndex = 0;
            _description = null;
            _documentDateTime = null;

            _errorDate = DateTime.MinValue;

            this.ReadXml(reader);
        }

        /// <summary>
        /// Index of the BOD Message which caused the error.
        /// </summary>
        public int ErrorIndex
        {
            get { return _errorIndex; }
            set { _errorIndex = value; }
        }

        /// <summary>
        /// Description of the BOD Error.
        /// </summary>
        public string Description
        {
            get
            {
                if (_description == null)
                {
                    return string.Empty;
                }
                else
                {
                    // A description of "-" is read back as empty, the same as a missing one.
                    if (_description == "-")
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return _description;
                    }
                }
            }
            set
            {
                if (value == null)
                {
                    _description = null;
                }
                else
                {
                    // The setter trims the value, so text read back from XML can differ from the
                    // text first given by surrounding whitespace.
                    _description = value.Trim();
                } 
            }
        }

        /// <summary>
        /// DocumentDateTime from the BOD Message which caused the error.
        /// </summary>
        public string DocumentDateTime
        {
            get
            {
                if (_documentDateTime == null)
                {
                    return string.Empty;
                }
                else
                {
                    return _documentDateTime;
                }
            }
            set
            {
                if (value == null)
                {
                    _documentDateTime = null;
                }
                else
                {
                    _documentDateTime = value.Trim();
                }
            }
        }

        /// <summary>
        /// The datetime the error occurred.
        /// </summary>
        public DateTime ErrorDate
        {
            get { return _errorDate; }
            set { _errorDate = value; }
        }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void WriteXml(XmlWriter writer)
        {
            // attribute - errorIndex
            writer.WriteAttributeString(XML_ERRORINDEX, _errorIndex.ToString());

            // attribute - description
            writer.WriteAttributeString(XML_DESCRIPTION, this.Description);

            // attribute - documentDateTime
            writer.WriteAttributeString(XML_DOCUMENTDATETIME, this.DocumentDateTime);

            // DateTime.MinValue means the date was never set and is written as an empty attribute;
            // ReadXml turns an empty or unparsable value back into MinValue.
            if (_errorDate == DateTime.MinValue)
            {
                writer.WriteAttributeString("errorDate", "");
            }
            else
            {
                // The date uses the current culture's format, and ReadXml parses it with that
                // culture too, so moving a file between machines with different culture settings
                // can change or lose the date.
                writer.WriteAttributeString("errorDate", _errorDate.ToString());
            }
        }

        public void ReadXml(XmlReader reader)
        {
            // attribute - errorIndex
            if (!Int32.TryParse(reader.GetAttribute(XML_ERRORINDEX), out _errorIndex))
            {
                _errorIndex = 0;
            }
            // Assignment goes through the properties, so missing attributes become null and
            // present ones are trimmed.
            this.Description = reader.GetAttribute(XML_DESCRIPTION);
            this.DocumentDateTime = reader.GetAttribute(XML_DOCUMENTDATETIME);
            if (!DateTime.TryParse(reader.GetAttribute("errorDate"), out _errorDate))
            {
                _errorDate = DateTime.MinValue;
            }
        }
        #endregion
    }

    /// <summary>
    /// Class to hold GmException data which was encountered during interchange processing.
    /// </summary>
    internal class GmException : IXmlSerializable
    {
        // xml attributes
        private const string  XML_EXCEPTIONID = "exceptionID";
        private const string  XML_TYPE		  = "exceptionType";
        private const string  XML_MESSAGE	  = "message";

        private int _exceptionID;
        private string _type;
        private string _message;
        private string _errorProcessMessage;
        private string _dealerOrderNumber;
        private DateTime _errorDate;
        private string _batch;

        /// <summary>
        /// Create a new instance of an Exception and initialize values.
        /// </summary>
        internal GmException()
        {
            _exceptionID = 0;
            _type = null;
            _message = null;
            _errorProcessMessage = null;
            _dealerOrderNumber = null;

            _errorDate = DateTime.MinValue;
            _batch = null;
        }

        /// <summary>
        /// Create a new instance of an Exception and initialize values from a given XmlReader.
        /// </summary>
        /// <param name="reader">A given XmlReader.</param>
        internal GmException(XmlReader reader)
        {
            _exceptionID = 0;
            _type = null;
            _message = null;
            _errorProcessMessage = null;
            _dealerOrderNumber = null;

            _errorDate = DateTime.MinValue;
            _batch = null;

            this.ReadXml(reader);
        }

        /// <summary>
        /// ExceptionID value are generated.
        /// </summary>
        public int ExceptionID
        {
            get { return _exceptionID; }
            set { _exceptionID = value; }
        }

        /// <summary>
        /// The GmExceptionType.
        /// </summary>
        public string ExceptionType
        {
            get
            {
                if (_type == null)
                {
                    return string.Empty;
                }
                else
                {
                    return _type;
                }
            }
            set 
            {
                if (value == null)
                {
                    _type = null;
                }
                else
                {
                    _type = value.Trim();
                }
            }
        }

        /// <summary>
        /// The exception message.
        /// </summary>
        public string Message
        {
            get
            {
                if (_message == null)
                {
                    return string.Empty;
                }
                else
                {
                    return _message;
                }
            }
            set 
            {
                if (value == null)
                {
                    _message = null;
                }
                else
                {
                    _message = value.Trim();
                }
            }
        }

        /// <summary>
        /// The message of the process which encountered the exception.
        /// </summary>
        public string ErrorProcessMessage
        {
            get
            {
                if (_errorProcessMessage == null)
                {
                    return string.Empty;
                }
                else
                {
                    return _errorProcessMessage;
                }
            }
            set
            {
                if (value == null)
                {
                    _errorProcessMessage = null;
                }
                else
                {
                    _errorProcessMessage = value.Trim();
                }
            }
        }

        /// <summary>
        /// The dealer order number from the POADocument which caused the exception.
        /// </summary>
        public string DealerOrderNumber
        {
            get
            {
                if (_dealerOrderNumber == null)
                {
                    return string.Empty;
                }
                else
                {
                    return _dealerOrderNumber;
                }
            }
            set
            {
                if (value == null)
                {
                    _dealerOrderNumber = null;
                }
                else
                {
                    _dealerOrderNumber = value.Trim();
                }
            }
        }

        /// <summary>
        /// The datetime the exception occurred.
        /// </summary>
        public DateTime ErrorDate
        {
            get { return _errorDate; }
            set { _errorDate = value; }
        }

        /// <summary>
        /// The batch ID which was being processed when the exception occurred.
        /// </summary>
        public string Batch
        {
            get
            {
                if (_batch == null)
                {
                    return string.Empty;
                }
                else
                {
                    return _batch;
                }
            }
            set 
            {
                if (value == null)
                {
                    _batch = null;
                }
                else
                {
                    _batch = value.Trim();
                }
            }
        }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void WriteXml(XmlWriter writer)
        {
            // attribute - exceptionID
            writer.WriteAttributeString(XML_EXCEPTIONID, _exceptionID.ToString());

            // attribute - exceptionType
            writer.WriteAttributeString(XML_TYPE, this.ExceptionType);

            // attribute - message
            writer.WriteAttributeString(XML_MESSAGE, this.Message);

            // attribute - errorProcessMessage
            writer.WriteAttributeString("errorProcessMessage", this.ErrorProcessMessage);

            // attribute - dealerOrderNumber
            writer.WriteAttributeString("dealerOrderNumber", this.DealerOrderNumber);

            // attribute - errorDate
            if (_errorDate == DateTime.MinValue)
            {
                // DateTime.MinValue means the date was never set and is written as an empty
                // attribute; ReadXml turns it back into MinValue.
                writer.WriteAttributeString("errorDate", "");
            }
            else
            {
                // The date is written in the current culture's format and parsed back with that
                // culture in ReadXml.
                writer.WriteAttributeString("errorDate", _errorDate.ToString());
            }

            // attribute - batch
            writer.WriteAttributeString("batch", this.Batch);
        }

        public void ReadXml(XmlReader reader)
        {
            // attribute - exceptionID
            if (!Int32.TryParse(reader.GetAttribute(XML_EXCEPTIONID), out _exceptionID))
            {
                _exceptionID = 0;
            }
            // Assignment goes through the properties, so missing attributes become null and
            // present ones are trimmed.
            this.ExceptionType = reader.GetAttribute(XML_TYPE);
            this.Message = reader.GetAttribute(XML_MESSAGE);
            this.ErrorProcessMessage = reader.GetAttribute("errorProcessMessage");
            this.DealerOrderNumber = reader.GetAttribute("dealerOrderNumber");
            if (!DateTime.TryParse(reader.GetAttribute("errorDate"), out _errorDate))
            {
                _errorDate = DateTime.MinValue;
            }
            this.Batch = reader.GetAttribute("batch");
        }
        #endregion
    }
}

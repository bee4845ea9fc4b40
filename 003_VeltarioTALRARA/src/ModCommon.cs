/*
 * Finds the program's working folders once and keeps them in static properties, and records
 * exceptions through ErrorTrackingManager. GetWorkingFolders opens a fixed file read-only and
 * reads the DATPAT field of its first record as the data folder. It then derives a second folder
 * by dropping the last two path segments, and the process exits if the field is blank.
 * HandleException copies an exception's type, message and full text into a GmException for
 * insertion. BODError and GmException are data holders whose string properties trim on set and
 * read back an empty string instead of null.
 */
using Safe.Veltario.Common;

using System;

namespace Veltario.TALRARA
{
    internal class ModCommon
    {
        #region Variable

        /// <summary>
        /// Built up by GetWorkingFolders by appending segments. It stays null until then, and also
        /// stays null if the data folder has fewer than three backslash-separated parts.
        /// </summary>
        private static string _ADFolder = null;

        #endregion

        static ModCommon()
        {
            GDataFolder = null;
        }

        #region "Methods"
        /// <summary>
        /// Set only by GetWorkingFolders and null until that method has run, so callers must run it
        /// before reading this or GADFolder.
        /// </summary>
        internal static string GDataFolder { get; private set; }
        internal static string GADFolder
        {
            get
            {
                return _ADFolder;
            }
        }

        /// <summary>
        /// The body runs only while both folders are still null, so once GDataFolder is set, later
        /// calls on any instance do nothing.
        /// </summary>
        internal void GetWorkingFolders()
        {
            if (GDataFolder == null && _ADFolder == null)
            {
                ApogeeFile renlavioFile = ApogeeFileManager.GetNextInstance();

                try
                {
                    renlavioFile.FIDFILE = @"c:\asip\ppip.fid";
                    renlavioFile.DATFILE = @"c:\asip\ppip.inf";
                    // The file is opened for reading only, and the finally block closes it even
                    // when opening or reading throws.
                    renlavioFile.FILEMODE = AVBFILEMODES.AREAD;

                    renlavioFile.Open();
                    renlavioFile.FirstRecord();

                    // Only the first record is read, and the value is trimmed before it is stored.
                    GDataFolder = renlavioFile.FidGet("DATPAT", 0).Trim();

                    // A blank value ends the whole process with exit code 1 instead of returning
                    // to the caller.
                    if (GDataFolder.Trim().Length == 0)
                        Environment.Exit(1);

                    string[] patchParts = GDataFolder.Split(new char[] { '\\' });

                    // Keeps all parts except the last two, each followed by a backslash. Example:
                    // "D:\a\b\c" splits into four parts, so i runs from 0 to 1 and the result is
                    // "D:\a\". With a trailing backslash, "D:\a\b\" also splits into four parts,
                    // the last one empty, and gives the same result.
                    for (int i = 0; i <= patchParts.Length - 3; i++)
                    {
                        _ADFolder += patchParts[i] + @"\";
                    }
                }
                finally
                {
                    renlavioFile.Close();
                }
            }
        }

        /// <summary>
        /// Single quotes are removed from the message and full text before insertion, and
        /// ExceptionID and ErrorDate keep their constructor defaults. Any exception from building
        /// or inserting the record is caught and dropped, so calling this from a catch block never
        /// throws a second exception.
        /// </summary>
        internal static void HandleException(System.Exception ex, string addInfo, string connString)
        {
            try
            {
                GmException exp = new GmException
                {
                    ExceptionType = ex.GetType().Name,
                    Message = ex.Message.Replace("'", string.Empty),
                    ErrorProcessMessage = ex.ToString().Replace("'", string.Empty),
                    AddInfo = addInfo
                };

                ErrorTrackingManager.InsertException(exp, connString);
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }

    /// <summary>
    /// Error details whose string properties trim on set and return an empty string for null.
    /// Description, Note and ReasonCode also read a stored "-" as empty; for example, setting Note
    /// to " - " stores "-" and reads back "".
    /// </summary>
    internal class BODError
    {
        public int ErrorIndex { get; set; }

        private string _ErrorProcessMessage = null;
        public string ErrorProcessMessage
        {
            get
            {
                if (_ErrorProcessMessage == null)
                    return string.Empty;
                else
                    return _ErrorProcessMessage;
            }
            set
            {
                _ErrorProcessMessage = value == null ? null : value.Trim();
            }
        }

        private string _Description = null;
        public string Description
        {
            get
            {
                if (_Description == null)
                    return string.Empty;
                else
                    return _Description == "-" ? string.Empty : _Description;
            }
            set
            {
                _Description = value == null ? null : value.Trim();
            }
        }

        private string _Note = null;
        public string Note
        {
            get
            {
                if (_Note == null)
                    return string.Empty;
                else if (_Note == "-")
                    return string.Empty;
                else
                    return _Note;
            }
            set
            {
                _Note = value == null ? null : value.Trim();
            }
        }

        private string _ReasonCode = null;
        public string ReasonCode
        {
            get
            {
                if (_ReasonCode == null)
                    return string.Empty;
                else
                    return _ReasonCode == "-" ? string.Empty : _ReasonCode;
            }
            set
            {
                _ReasonCode = value == null ? null : value.Trim();
            }
        }

        private string _AddInfo = null;
        public string AddInfo
        {
            get
            {
                if (_AddInfo == null)
                    return string.Empty;
                else
                    return _AddInfo;
            }
            set
            {
                _AddInfo = value == null ? null : value.Trim();
            }
        }

        public DateTime ErrorDate { get; set; }

        /// <summary>
        /// ErrorDate starts at DateTime.MinValue until a caller sets it.
        /// </summary>
        internal BODError()
        {
            ErrorIndex = 0;
            _ErrorProcessMessage = null;
            _Description = null;
            _Note = null;
            _ReasonCode = null;
            _AddInfo = null;
            ErrorDate = DateTime.MinValue;
        }
    }

    /// <summary>
    /// The record passed to ErrorTrackingManager.InsertException. Like BODError, its strings trim
    /// on set and read back as empty instead of null, but it has no "-" rule.
    /// </summary>
    internal class GmException
    {
        public int ExceptionID { get; set; }

        private string _TYPE = null;
        public string ExceptionType
        {
            get
            {
                if (_TYPE == null)
                    return string.Empty;
                else
                    return _TYPE;
            }
            set
            {
                _TYPE = value == null ? null : value.Trim();
            }
        }

        private string _MESSAGE = null;
        public string Message
        {
            get
            {
                if (_MESSAGE == null)
                    return string.Empty;
                else
                    return _MESSAGE;
            }
            set
            {
                _MESSAGE = value == null ? null : value.Trim();
            }
        }

        private string _ErrorProcessMessage = null;
        public string ErrorProcessMessage
        {
            get
            {
                if (_ErrorProcessMessage == null)
                    return string.Empty;
                else
                    return _ErrorProcessMessage;
            }
            set
            {
                _ErrorProcessMessage = value == null ? null : value.Trim();
            }
        }

        private string _AddInfo = null;
        public string AddInfo
        {
            get
            {
                if (_AddInfo == null)
                    return string.Empty;
                else
                    return _AddInfo;
            }
            set
            {
                _AddInfo = value == null ? null : value.Trim();
            }
        }

        public DateTime ErrorDate { get; set; }

        internal GmException()
        {
            ExceptionID = 0;
            _TYPE = null;
            _MESSAGE = null;
            _ErrorProcessMessage = null;
            _AddInfo = null;
            ErrorDate = DateTime.MinValue;
        }
    }
}

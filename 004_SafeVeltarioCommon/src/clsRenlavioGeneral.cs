/*
 * Static helpers that work out sibling, parent and relative directories from a backslash-separated
 * data path, set and append to a log file, label the running OS and read an assembly's version.
 * Log settings live in static fields on ModAvb32 and are shared by the whole process. SetLogLevel
 * and SetLogFile therefore act as global configuration that WriteLog reads on every call.
 */
using System;
using System.IO;
using System.Reflection;

namespace Safe.Veltario.Common
{
    /// <summary>
    /// WriteLog only checks for NONE; any other value turns logging on.
    /// </summary>
    public enum APGLOGLEVEL
    {
        NONE = 0,
        LEVEL1 = 1,
        LEVEL2 = 2,
        LEVEL3 = 3,
        APGLL_VALUE = 4
    }

    public class RenlavioGeneral
    {
        #region PATH ROUTINES

        /// <summary>
        /// Drops one trailing backslash and returns the path as is if its last segment is AD (any
        /// case). Otherwise it swaps that segment for AD, so "C:\Data\Files\" gives "C:\Data\AD".
        /// An empty path throws, and so does one without a backslash unless it is just "AD".
        /// </summary>
        public static string GetAdPath(string DataPath)
        {
            int f = 0;
            string s = null;

            if (DataPath.Substring(DataPath.Length - 1, 1) == @"\")
                DataPath = DataPath.Substring(0, DataPath.Length - 1);

            f = DataPath.LastIndexOf(@"\");
            s = DataPath.Substring(f + 1);
            if (string.Compare(s, "AD", true) == 0)
            {
                return DataPath;
            }
            else
            {
                return DataPath.Substring(0, f) + "\\AD";
            }
        }

        /// <summary>
        /// Returns the parent directory with a trailing backslash, so "C:\Data\Files\" gives
        /// "C:\Data\". DataPath needs at least one backslash, or Substring throws.
        /// </summary>
        public static string GetRootPath(string DataPath)
        {
            int f = 0;

            if (DataPath.Substring(DataPath.Length - 1, 1) == @"\")
                DataPath = DataPath.Substring(0, DataPath.Length - 1);

            f = DataPath.LastIndexOf(@"\");
            
            return DataPath.Substring(0, f) + "\\";
        }

        /// <summary>
        /// A blank or one-character TapePath gives "".
        /// </summary>
        public static string GetTapePath(string DataPath, string TapePath)
        {
            TapePath = TapePath.Trim();
            if (TapePath.Length < 2) return "";

            // A drive prefix is cut off, so its letter is ignored and the rest is treated as
            // rooted: with DataPath "C:\Data\Files", "D:\Tape" gives "C:\Data\Tape".
            if (TapePath.Length >= 3 && TapePath.Substring(1, 2) == @":\")
            {
                TapePath = TapePath.Substring(2);
            }

            if (TapePath.Substring(0, 1) == @"\")
            {
                return GetRootPath(DataPath) + TapePath.Substring(1);
            }
            else
            {
                // A relative path goes under DataPath, so "Tape" gives "C:\Data\Files\Tape".
                return DataPath + "\\" + TapePath;
            }
        }

        #endregion

        #region LOG FILE ROUTINES

        public static void SetLogLevel(APGLOGLEVEL LogLevel)
        {
            ModAvb32.mLogLevel = LogLevel;
        }

        public static void SetLogFile(string LogFile)
        {
            // Stored trimmed and upper-cased, and each WriteLog call opens this path.
            ModAvb32.mLogFile = LogFile.Trim().ToUpper();
        }

        public static void WriteLog(string Text)
        {
            if (ModAvb32.mLogLevel == APGLOGLEVEL.NONE)
                return;

            StreamWriter f = null; ;

            try
            {
                // The file is opened in append mode, and closed again on every call.
                f = new StreamWriter(ModAvb32.mLogFile, true);
                // hh is a 12-hour clock with no AM/PM marker.
                f.WriteLine(DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss") + " | " + Text.TrimEnd());
                f.Close();
            }
            catch (Exception)
            {
                // ignore error
            }
            finally
            {
                f = null;
            }

        }

        #endregion

        #region WINDOWS ROUTINES

        public static string GetWindowsVersion()
        {
            string s = "{unknown}";
            OperatingSystem os = new OperatingSystem(System.Environment.OSVersion.Platform, System.Environment.OSVersion.Version);

            switch (os.Platform)
            {
                case PlatformID.Unix:
                    s = "UNIX";
                    break;
                case PlatformID.Win32NT:

                    // NT majors not listed here, such as 6 and later, leave "{unknown}".
                    switch (os.Version.Major)
                    {
                        case 3:
                            s = "WINNT351";
                            break;
                        case 4:
                            s = "WINNT40";
                            break;
                        case 5:
                            switch (os.Version.Minor)
                            {
                                case 0:
                                    s = "W2K";
                                    break;
                                case 1:
                                    s = "WINXP";
                                    break;
                                case 2:
                                    s = "W2K3";
                                    break;
                            }

                            break;
                    }

                    break;
                case PlatformID.Win32S:
                    s = "WIN32";
                    break;
                case PlatformID.Win32Windows:

                    // Windows 9x is told apart by minor version only: 0, 10 and 90.
                    switch (os.Version.Minor)
                    {
                        case 0:
                            s = "WIN95";
                            break;
                        case 10:
                            s = "WIN98";
                            break;
                        case 90:
                            s = "WINME";
                            break;
                    }

                    break;
                case PlatformID.WinCE:
                    s = "WINCE";
                    break;
            }
            return s;
        }

        #endregion

        #region DLL ROUTINES

        public static Version GetAssemblyVersion(string AssemblyFile)
        {
            // Reads the version from the file's assembly metadata. A file that is missing or not
            // an assembly throws.
            AssemblyName an = AssemblyName.GetAssemblyName(AssemblyFile);
            return an.Version;
        }

        #endregion
    }

}

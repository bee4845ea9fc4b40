/*
 * Loads a GwmSettings object from GWM.xml beside the executing assembly, writes it back, and
 * builds a SQL Server connection string from it. The static constructor fixes the file path once,
 * and the Settings getter reads the file on first access into a shared static field that every
 * later caller reuses. SaveToFile writes only that cached object, so nothing is saved unless
 * Settings was read first. ConnectionString goes through Settings, so it also triggers the load.
 */
using System;
using System.Configuration;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Data.SqlClient;

namespace QUATALOR
{
    internal class GWMConfigManager
    {

        #region GWMConfigManager Private Fields

        private const string GWMFILE = "GWM.xml";
        // The login and its password are the DbUser and DbPassword settings.
        private const string CONNECTSTRING = "Data Source={0};Initial Catalog=GWM_DB;User ID={1};" +
          "Password={2};Connection Timeout=15";

        private static GwmSettings _settings;

        private static string configFile;

        #endregion

        #region Static Constructor

        static GWMConfigManager()
        {
            // For an assembly at C:\app\Q.exe, the path becomes C:\app\GWM.xml.
            configFile = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            configFile = Path.Combine(configFile, GWMFILE);
        }

        #endregion

        #region Public Properties

        internal static GwmSettings Settings
        {
            get
            {
                // The file is read at most once, because _settings is only assigned while null.
                ReadConfigFile();
                return _settings;
            }
        }
        internal static bool SaveToFile()
        {
            // False means the settings were never loaded, so there is nothing to write.
            if (_settings == null) return false;

            // Passing false overwrites the file rather than appending to it.
            using (StreamWriter writerText = new StreamWriter(configFile, false))
            {
                XmlTextWriter writer = new XmlTextWriter(writerText);

                try
                {
                    writer.Formatting = Formatting.Indented;
                    writer.Indentation = 2;

                    _settings.WriteXml(writer);

                    writer.Flush();
                }
                catch (Exception xmlEx)
                {
                    // Only the message of the caught exception is carried over, not the exception
                    // itself.
                    throw new Exception("Error saving changes to GWM.xml config file : " + xmlEx.Message);
                }
                finally
                {
                    writer.Close();
                }
            }

            return true;
        }
        internal static string ConnectionString
        {
            get
            {
                // A missing server name yields an empty string instead of a string with a blank
                // Data Source.
                if (((Settings.ServerName == null) || (Settings.ServerName.Length == 0))) return string.Empty;

                return string.Format(CONNECTSTRING, Settings.ServerName, ConfigurationManager.AppSettings["DbUser"], ConfigurationManager.AppSettings["DbPassword"]);
            }
        }

        #endregion

        #region Private Methods

        private static void ReadConfigFile()
        {

            if (_settings == null)
            {
                // This is assigned before parsing, so a missing file leaves default settings
                // cached, and a failed read keeps whatever was already filled in.
                _settings = new GwmSettings();

                if (File.Exists(configFile))
                {
                    using (StreamReader readerText = new StreamReader(configFile))
                    {
                        XmlTextReader reader = new XmlTextReader(readerText);

                        try
                        {
                            reader.WhitespaceHandling = WhitespaceHandling.None;

                            // Skips the XML declaration so ReadXml starts at the root element.
                            reader.MoveToContent();

                            _settings.ReadXml(reader);
                        }
                        finally
                        {
                            reader.Close();
                        }
                    }
                }
            }
        }

        #endregion
    }
}

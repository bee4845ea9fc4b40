using System.Configuration;
using System.IO;
using System.Reflection;
using System.Xml;

namespace TALRARA
{
    class GWMConfigManager
    {
        private const string GWMFILE = "GWM.xml";
        // The login and its password are the DbUser and DbPassword settings.
        private const string CONNECTSTRING = "Data Source={0};Initial Catalog=GWM_DB;User ID={1};Password={2};Connection Timeout=15";

        private static GwmSettings _settings;
        private static string configFile;

        /// <summary>
        /// Gets a reference to the dataset containing the config file data.
        /// </summary>
        internal static GwmSettings Settings
        {
            get
            {
                ReadConfigFile();
                return _settings;
            }
        }

        /// <summary>
        /// Persistes the current settings to disk.
        /// </summary>
        /// <returns><b>True</b> if the save is successful; <b>False</b> otherwise.</returns>
        internal static bool SaveToFile()
        {
            if (_settings == null)
                return false;

            using (StreamWriter fileWriter = new StreamWriter(configFile, false))
            using (XmlTextWriter xmlWriter = new XmlTextWriter(fileWriter))
            {
                try
                {
                    // Write the formatted xml to the file.
                    xmlWriter.Formatting = System.Xml.Formatting.Indented;
                    xmlWriter.Indentation = 2;
                    _settings.WriteXml(xmlWriter);
                    xmlWriter.Flush();
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception(
                        "Error saving changes to GWM.xml config file : " + ex.Message);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the database connection for the database utilized in the stored procedures.
        /// </summary>
        internal static string ConnectionString
        {
            get
            {
                if (Settings.ServerName == null || Settings.ServerName.Length == 0)
                    return string.Empty;
                return string.Format(CONNECTSTRING, Settings.ServerName, ConfigurationManager.AppSettings["DbUser"], ConfigurationManager.AppSettings["DbPassword"]);
            }
        }

        /// <summary>
        /// Opens the configuration file and loads the content into
        /// the LoadedSettings dataset.
        /// </summary>
        private static void ReadConfigFile()
        {
            if (_settings == null)
            {
                _settings = new GwmSettings();
                if (File.Exists(configFile))
                {
                    using (StreamReader fileReader = new StreamReader(configFile))
                    using (XmlTextReader xmlReader = new XmlTextReader(fileReader))
                        try
                        {
                            xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                            xmlReader.MoveToContent();
                            _settings.ReadXml(xmlReader);
                        }
                        finally
                        {
                            xmlReader.Close();
                        }
                }
            }
        }

        // Static Constructor
        static GWMConfigManager()
        {
            configFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (configFile != null) configFile = Path.Combine(configFile, GWMFILE);
        }
    }
}

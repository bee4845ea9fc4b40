#region Using Directives

using System;
using System.Windows.Forms;

using GWM.Main;
using TALRARA.Common;
using TALRARA.Setup;

#endregion

namespace TALRARA
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Start-up: the DMS folders, then the database (created on the first run).
            modComm.GetWorkingFolders();
            modComm.DBExists();

            // The dealer set-up is asked for until the BAC, name, language and country are known.
            GwmSettings settings = GWMConfigManager.Settings;
            if (string.IsNullOrEmpty(settings.BACCode) || string.IsNullOrEmpty(settings.DealershipName)
                || string.IsNullOrEmpty(settings.LanguageCode) || string.IsNullOrEmpty(settings.Country))
            {
                using (FrmDealerInfo dealerInfo = new FrmDealerInfo())
                    dealerInfo.ShowDialog();
            }
            CacheManager.RemoveDynamicData("SHOWLOADFORM");
            CacheManager.LoadCachedTables();

            FormManager.MainForm = new FrmMain();
            Application.Run(FormManager.MainForm);
        }
    }
}

#region Using Directives

using System;
using System.Windows.Forms;

using GWM.Main;
using TALRARA.Common;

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

            FormManager.MainForm = new FrmMain();
            Application.Run(FormManager.MainForm);
        }
    }
}

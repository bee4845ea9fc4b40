using System;
using System.Threading;
using System.Windows.Forms;

namespace QUATALOR
{
    static class Program
    {
        #region Entry Point

        /// <summary>
        /// Runs the version check and the updates on a VersionInfo worker and ends when it is done.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            VersionInfo versionInfo = new VersionInfo();
            versionInfo.DoWork += VersionInfo.VersionInfoService;
            versionInfo.RunWorkerAsync();

            while (versionInfo.IsBusy)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        #endregion
    }
}

/*
 * Drives the updater's background worker against an install laid out at
 * "<drive>/ASIP/VALRABEX/GWM/" on the test host's drive. The constructor empties the SQL folder
 * and copies the program assembly in as GWM.exe. Each test then builds zips in a temp folder,
 * writes a VersionInfo.xml manifest in the current directory that names the application and
 * database versions and their zip paths, and runs the worker to completion. The application test
 * offers a higher exe version. The database test offers date-named scripts, one of which fails,
 * and checks which ones took effect, the logged error and the message shown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using QUATALOR;
using TALRARA;
using Xunit;

namespace GWM.Tests
{
    /// <summary>
    /// The updater's worker against an install laid out under the test host's own drive.
    /// </summary>
    public class UpdaterTests
    {
        /// <summary>
        /// Keeps only the drive letter and colon, e.g. "D:" from "D:\build\bin", giving
        /// "D:/ASIP/VALRABEX/GWM/".
        /// </summary>
        private static readonly string GwmDir = Application.StartupPath.Substring(0, 2) + "/ASIP/VALRABEX/GWM/";
        private static readonly string Work = Path.Combine(Path.GetTempPath(), "gwm-updater-tests");

        public UpdaterTests()
        {
            if (Directory.Exists(GwmDir + "SQL"))
                Directory.Delete(GwmDir + "SQL", true);
            Directory.CreateDirectory(GwmDir + "SQL");
            Directory.CreateDirectory(Work);
            // The install's exe is the real program assembly, so it has a genuine file version
            // that the database test reads back.
            File.Copy(typeof(modComm).Assembly.Location, GwmDir + "GWM.exe", true);
        }

        [Fact]
        public void NewerApplicationIsUnzippedOverTheInstall()
        {
            // This test removes GWM.xml, while the database test writes a minimal one, so each
            // starts from a known state of that file.
            File.Delete(GwmDir + "GWM.xml");
            string zip = MakeZip("GWMUpdate.zip", "ReadMe.txt", "new build");
            WriteManifest("9.9.9.9", zip, "2020-01-01", "");

            RunUpdater();

            Assert.Equal("new build", File.ReadAllText(GwmDir + "ReadMe.txt"));
        }

        [Fact]
        public void NewerDatabaseRunsOnlyTheLaterScriptsAndLogsAFailure()
        {
            TestDb.Ensure();
            // Gives the updater's config the server name TestDb set, so its scripts reach the same
            // database the assertions read.
            QUATALOR.GWMConfigManager.Settings.ServerName = TALRARA.GWMConfigManager.Settings.ServerName;
            File.WriteAllText(GwmDir + "GWM.xml", "<SetupInfo/>");
            string zip = MakeZip("GWMDbUpdate.zip",
                "2020-01-01.txt", "INSERT INTO SetupData (Section, Pass) VALUES ('Upd-2020-01-01', 'x')",
                "2020-06-01.txt", "INSERT INTO SetupData (Section, Pass) VALUES ('Upd-2020-06-01', 'x')",
                "2021-01-01.txt", "INSERT INTO NoSuchTable (Section) VALUES ('Upd-2021-01-01')",
                "2021-06-01.txt", "INSERT INTO SetupData (Section, Pass) VALUES ('Upd-2021-06-01', 'x')");
            // Reusing the exe's own version means nothing newer is offered for the application,
            // leaving only the database path.
            WriteManifest(System.Diagnostics.FileVersionInfo.GetVersionInfo(GwmDir + "GWM.exe").FileVersion, "", "2021-06-01", zip);
            string shown = null;
            // The watcher polls for the message form while RunUpdater blocks this thread; the
            // 30-second Join matches its 300 polls of 100 ms.
            Thread watcher = new Thread(() => shown = CloseMessageWhenShown());
            watcher.Start();

            RunUpdater();
            watcher.Join(30000);

            DataTable sections = MSSQLDbHelper.ExecuteDataTable("SELECT Section FROM SetupData WHERE Section LIKE 'Upd-%'", null);
            // Expected trace: 2020-01-01 is skipped, 2020-06-01 runs, 2021-01-01 fails on the
            // missing table, and 2021-06-01 never takes effect.
            Assert.Equal(new[] { "Upd-2020-06-01" }, sections.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray());
            // The failed script's file name ends the key the error was logged under.
            Assert.Contains(ErrorTrackingManager.FindAllExceptions().Values, e => e.DealerOrderNumber.EndsWith("2021-01-01.txt"));
            Assert.Equal("Database update failed.  Call VeltaRio", shown);
        }

        private static void RunUpdater()
        {
            VersionInfo versionInfo = new VersionInfo();
            versionInfo.DoWork += VersionInfo.VersionInfoService;
            versionInfo.RunWorkerAsync();
            // RunWorkerAsync returns at once; polling IsBusy makes the call wait for the worker to
            // finish.
            while (versionInfo.IsBusy)
                Thread.Sleep(100);
        }

        private static string CloseMessageWhenShown()
        {
            for (int i = 0; i < 300; i++)
            {
                FrmMess message = Application.OpenForms.OfType<FrmMess>().FirstOrDefault();
                if (message != null && message.Visible)
                {
                    // The form belongs to another thread, so both reading the label and closing go
                    // through Invoke.
                    string text = (string)message.Invoke(new Func<string>(() => message.Controls["lblMessage"].Text));
                    message.Invoke(new Action(message.Close));
                    return text;
                }
                Thread.Sleep(100);
            }
            // If no message appears within about 30 seconds, null is returned and the message
            // assertion fails.
            return null;
        }

        private static string MakeZip(string name, params string[] namesAndTexts)
        {
            string path = Path.Combine(Work, name);
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
            {
                // Arguments come in name/text pairs, so an odd count would index past the end.
                for (int i = 0; i < namesAndTexts.Length; i += 2)
                {
                    zip.PutNextEntry(new ZipEntry(namesAndTexts[i]));
                    byte[] text = System.Text.Encoding.ASCII.GetBytes(namesAndTexts[i + 1]);
                    zip.Write(text, 0, text.Length);
                }
            }
            return path;
        }

        private static void WriteManifest(string appVersion, string appUrl, string dbVersion, string dbUrl)
        {
            // The updater leaves its reader of the manifest to the finalizer.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // The relative path puts the manifest in the current directory; the side that is not
            // being updated gets an empty URL.
            File.WriteAllText("VersionInfo.xml", string.Format(
                "<Versions><Application><AppName>GWM</AppName><VersionNum>{0}</VersionNum><URL>{1}</URL></Application>" +
                "<Application><AppName>GWM_DB</AppName><VersionNum>{2}</VersionNum><URL>{3}</URL></Application></Versions>",
                appVersion, appUrl, dbVersion, dbUrl));
        }
    }
}

/*
 * Runs the DMS access code against the shipped DMS data set and against records appended to its
 * DAT files. Each DMS call goes through Dms, which makes a new AppDomain, runs SetUpDomain and any
 * extra setup inside it, creates DMSAccess there for the lambda and unloads the domain afterwards,
 * so no domain settings carry from one call to the next. Asrogw and NewRo write test records as
 * pipe-separated key=value lines under random repair order numbers. Results are read back from the
 * SQL tables through Rows, or from the DAT files.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Safe.Veltario.Common;
using TALRARA;
using TALRARA.DMS;
using Xunit;

namespace GWM.Tests
{
    /// <summary>
    /// The DMS jobs, each called through its own "Read DMS Files" AppDomain as the program calls
    /// them, against the shipped DMS data set and records the tests add with repair order numbers
    /// of their own.
    /// </summary>
    public class DmsTests
    {
        /// <summary>
        /// Bac goes into the settings of each DMS domain. Numbers gives repair order and code
        /// numbers; Next(900000, 999999) returns 900000 to 999998, since its upper bound is
        /// exclusive.
        /// </summary>
        private const string Bac = "DMSBAC";
        private static readonly Random Numbers = new Random();

        /// <summary>
        /// What GWM.xml beside the program gives a DMS AppDomain (the database server and the BAC),
        /// and a user who answers its error dialogs.
        /// </summary>
        private static void SetUpDomain()
        {
            // Runs inside the DMS domain through DoCallBack, so these statics belong to that
            // domain. Setting GWMConfigManager.Settings in the calling domain would not reach the
            // DMSAccess created there.
            TestDb.Ensure();
            GWMConfigManager.Settings.BACCode = Bac;
            // A WinForms Timer only ticks while the thread pumps messages, and a modal dialog's
            // own loop does that. On each tick, every modal form gets DialogResult OK, so a DMS
            // error dialog cannot hold the call open.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => { foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) dialog.DialogResult = DialogResult.OK; };
            timer.Start();
        }

        /// <summary>
        /// Passed to Dms as setUp, so it runs in the DMS domain after SetUpDomain. Under en-GB the
        /// current culture reads and writes dates day first.
        /// </summary>
        private static void DayFirstDates()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
        }

        private static T Dms<T>(Func<DMSAccess, T> call, CrossAppDomainDelegate setUp = null)
        {
            AppDomain domain = AppDomain.CreateDomain("Read DMS Files");
            try
            {
                // SetUpDomain goes first, so a caller's setUp can change what it set. Both run
                // before DMSAccess is created in the domain.
                domain.DoCallBack(SetUpDomain);
                if (setUp != null)
                    domain.DoCallBack(setUp);
                // Creates DMSAccess from its own assembly inside the new domain and hands the
                // unwrapped object to call. The call's result is returned before the finally
                // unloads the domain.
                return call((DMSAccess)domain.CreateInstanceAndUnwrap(typeof(DMSAccess).Assembly.FullName, typeof(DMSAccess).FullName));
            }
            finally
            {
                // Unloading in finally also runs when call throws. A failing call therefore leaves
                // no domain, dialog timer or domain setting behind for the next one.
                AppDomain.Unload(domain);
            }
        }

        private static string DataFile(string name)
        {
            // AVB_ROOT must be set: GetEnvironmentVariable gives null for an unset variable, and
            // Path.Combine throws ArgumentNullException on it.
            return Path.Combine(Environment.GetEnvironmentVariable("AVB_ROOT"), "ASIP", "DATA", name);
        }

        private static DataTable Rows(string sql, params object[] values)
        {
            TestDb.Ensure();
            // Values bind by position to @p0, @p1 and so on; Rows(sql, ro, opened) binds ro to @p0
            // and opened to @p1. Callers also use it for INSERT statements and ignore the table it
            // returns.
            return MSSQLDbHelper.ExecuteDataTable(sql, values.Select((v, i) => new SqlParameter("@p" + i, v)).ToArray());
        }

        /// <summary>
        /// Writes a warranty repair order waiting for the program (ASROGW) under the given number.
        /// </summary>
        private static void Asrogw(string ro, DateTime opened, string name)
        {
            // Appends rather than rewrites, so calling it again for an imported number sends the
            // same order once more, as the repull tests do. Date parts are written unpadded: an
            // order opened on the 7th of March 2025 gives ROMO=3|RODAY=7|ROYR=2025.
            File.AppendAllText(DataFile("ASROGW.DAT"), "DLSTAT=R|RO=" + ro + "|SB=S|ROMO=" + opened.Month + "|RODAY=" + opened.Day + "|ROYR=" + opened.Year
                + "|YEAR=2025|MAK=BUICK|MODEL=ENCLAVE|NAME=" + name + "|BAC=112233|VIN=5GAEVBKW0SJ100001|ADVC=03|ODOM=1200"
                + "|TN=07|LTIM=15|CLMTYP=W|LTOT=180.00|LRLV=A|LRAT=120.00|LOP=J6342|PART=11112222|PQTY=2|WOPL=1|PSAL=50.00|PDES=FILTER\n");
        }

        /// <summary>
        /// Writes a new repair order: waiting for the program, its header (ASROM, with the given
        /// sublet items) and its one job (ASROD); returns its number.
        /// </summary>
        private static string NewRo(DateTime opened, string name, string sublet = "")
        {
            // A fresh random number on each call makes it unlikely that an order already left in
            // the DAT files or tables is reused.
            string ro = Numbers.Next(900000, 999999).ToString();
            Asrogw(ro, opened, name);
            // The closing date fields repeat the opening date. The sublet text is appended as is,
            // so callers start it with a pipe, as in |SLRWI=W|…|SLSAL=75.00; the default empty
            // string adds nothing.
            File.AppendAllText(DataFile("ASROM.DAT"), "RO=" + ro + "|ROMO=" + opened.Month + "|RODAY=" + opened.Day + "|ROYR=" + opened.Year
                + "|CMO=" + opened.Month + "|CDAY=" + opened.Day + "|CYR=" + opened.Year + "|VENO=5001|LRWI=W" + sublet + "\n");
            File.AppendAllText(DataFile("ASROD.DAT"), "RO=" + ro + "|LINE=1|COMP=RATTLE AT IDLE|STRY[3]=LOOSE HEAT SHIELD|STRY[7]=TIGHTENED HEAT SHIELD|SCD=J6342|LTIM=15\n");
            return ro;
        }

        [Fact]
        public void AccountNumberIsTheStartOfAdmSer()
        {
            Assert.Equal("445566", Dms(d => d.Get_ACCT_Num()));
        }

        [Fact]
        public void DealerInfoReadsAdm()
        {
            // Runs in the calling domain rather than through Dms, so SetUpDomain's settings and
            // dialog timer do not apply here.
            modComm.GetWorkingFolders();
            DealerInfo dealer = new DealerInfo();
            dealer.Load(modComm.gDataFolder);

            Assert.Equal(new[] { "445566", "SAMPLE MOTORS", "100 MAIN STREET", "SPRINGFIELD, IL 62701", "217-555-0100" },
                new[] { dealer.ACNO, dealer.NM, dealer.AD, dealer.CS, dealer.PH });
        }

        [Fact]
        public void NewRepairOrdersAreImportedAndLeaveTheDms()
        {
            string ro = NewRo(DateTime.Today.AddDays(-3), "PAT OWNER");

            // LoadNewROsFromDMS gives no value, so the lambda returns 0 to fit Dms<T>.
            // WriteFactoryReceivable is called the same way further down.
            Dms(d => { d.LoadNewROsFromDMS(); return 0; });

            DataRow header = Rows("SELECT * FROM RepairOrder WHERE RONum = @p0", ro).Rows[0];
            Assert.Equal(new object[] { "112233", "PAT OWNER", "JOHN", "SMITH", "M", 1200 },
                new[] { header["BAC"], header["Name"], header["FirstName"], header["LastName"], header["MilageInUnit"], header["MilageIn"] });
            DataRow job = Rows("SELECT * FROM RepairOrderJob WHERE RONum = @p0", ro).Rows[0];
            // LaborTime 1.5 is the LTIM=15 written by NewRo.
            Assert.Equal(new object[] { 1, "RATTLE AT IDLE", "LOOSE HEAT SHIELD", "TIGHTENED HEAT SHIELD", 1.5m },
                new[] { job["JobNum"], job["ComplaintDesc"], job["CauseDesc"], job["CorrectionDesc"], job["LaborTime"] });
            DataRow labor = Rows("SELECT * FROM ServiceLabor WHERE RONum = @p0", ro).Rows[0];
            Assert.Equal(new object[] { "BASE", "J6342", 1.5m, "WATER PUMP REPLACE" },
                new[] { labor["LaborOperationIDType"], labor["LaborOperationID"], labor["LaborAllowanceHours"], labor["LaborOperationComment"] });
            DataRow part = Rows("SELECT * FROM ServiceParts WHERE RONum = @p0", ro).Rows[0];
            // The record's PSAL=50.00 with PQTY=2 is expected as a PartsPrice of 25, that is 50
            // divided by 2.
            Assert.Equal(new object[] { "11112222", 2, 25m }, new[] { part["ItemID"], part["ItemQty"], part["PartsPrice"] });
            // A successful import takes the order's record out of ASROGW.DAT. The pipes around the
            // number stop it from matching inside a longer number.
            Assert.DoesNotContain("|RO=" + ro + "|", File.ReadAllText(DataFile("ASROGW.DAT")));
        }

        [Fact]
        public void ChangedRepairOrderIsPulledAgain()
        {
            DateTime opened = DateTime.Today.AddDays(-5);
            // A towing sublet on the job, which the dealer files as a net item.
            string code = "TOW" + Numbers.Next(100000, 999999);
            // A random code avoids a duplicate SubletCodeNetItems row when the test runs again.
            // The code maps to net item code NIT.
            Rows("INSERT INTO SubletCodeNetItems (subletcode, netitemcode) VALUES (@p0, 'NIT')", code);
            // The sublet fields ride on the ASROM header. Its SLSAL=75.00 must come back as the
            // net item's TotalCost of 75.
            string ro = NewRo(opened, "FIRST NAME", "|SLRWI=W|SLOPL=1|SLCODE=" + code + "|SLSAL=75.00");
            Dms(d => { d.LoadNewROsFromDMS(); return 0; });
            // The DMS sends the order again, changed.
            Asrogw(ro, opened, "SECOND NAME");

            // Each check gets its own domain. The order must first be found, then a reload
            // allowed, and only then is it reloaded, given its opening date as text and the BAC.
            Assert.True(Dms(d => d.DMS_ROExists(ro)));
            Assert.True(Dms(d => d.ReloadPossible(ro, opened.ToString(), "112233")));
            Assert.True(Dms(d => d.Reload_RO_From_DMS(ro, opened.ToString(), "112233", "112233")));

            Assert.Equal("SECOND NAME", Rows("SELECT Name FROM RepairOrder WHERE RONum = @p0", ro).Rows[0]["Name"]);
            // The reload replaces the order's jobs rather than adding to them, so there is still
            // one job. Single also requires exactly one net item.
            Assert.Equal(1, Rows("SELECT * FROM RepairOrderJob WHERE RONum = @p0", ro).Rows.Count);
            Assert.Equal(75m, Rows("SELECT TotalCost FROM ServiceNetItems WHERE RONum = @p0", ro).Rows.Cast<DataRow>().Single()["TotalCost"]);
        }

        [Fact]
        public void FailedRepullKeepsTheRepairOrder()
        {
            DateTime opened = DateTime.Today.AddDays(-4);
            string ro = Numbers.Next(900000, 999999).ToString();
            // Inserted straight into RepairOrder with no ASROM or ASROD record. The order is then
            // waiting in ASROGW, but the DMS holds no header for it.
            Rows("INSERT INTO RepairOrder (RONum, ROOpenDate, BAC, Name) VALUES (@p0, @p1, '112233', 'KEPT')", ro, opened);
            // The DMS sends the order again, but no longer holds its header.
            Asrogw(ro, opened, "SECOND NAME");

            // The reload reports false and must leave the existing row, name and all, as it was.
            Assert.False(Dms(d => d.Reload_RO_From_DMS(ro, opened.ToString(), "112233", "112233")));

            Assert.Equal("KEPT", Rows("SELECT Name FROM RepairOrder WHERE RONum = @p0", ro).Rows[0]["Name"]);
        }

        [Fact]
        public void LaborRatesTakeTheRatesInEffect()
        {
            DataTable rates = Dms(d => d.LaborRates());

            // Rows.Find only works when the returned table has a primary key; here rows are looked
            // up by rate level.
            Assert.Equal(new object[] { "A - STANDARD", 120m, 140m }, new[] { rates.Rows.Find("A")["DESC"], rates.Rows.Find("A")["WCSR"], rates.Rows.Find("A")["CPBR"] });
            Assert.Equal(120m, Dms(d => d.GetLaborRate("a", DMSIGM._SB.S, DMSIGM._CWI.W)));
            Assert.Equal(98m, Dms(d => d.GetLaborRate("B", DMSIGM._SB.B, DMSIGM._CWI.I)));
        }

        [Fact]
        public void JobStoryJoinsComplaintAndStoryLines()
        {
            // The complaint and story lines are joined with single spaces. Order 100234 is asked
            // for job 1, and order 100235 for job 0.
            Assert.Equal("ENGINE OVERHEATS CUSTOMER STATES ENGINE RUNS HOT WATER PUMP LEAKING AT SHAFT SEAL REPLACED WATER PUMP REFILLED AND TESTED COOLING SYSTEM",
                Dms(d => d.GetJobStory("100234", 1)));
            Assert.Equal("FLUID LEAK UNDER VEHICLE TRANSMISSION PAN GASKET LEAKING REPLACED PAN GASKET", Dms(d => d.GetJobStory("100235", 0)));
        }

        [Fact]
        public void LaborTimeGuideFolderAndUnitsPerHour()
        {
            Assert.Equal(@"C:\ASIP\LTG\", Dms(d => d.LTGPath()));
            Assert.Equal("10", Dms(d => d.UPH()));
        }

        [Fact]
        public void DealerDefaultsComeFromTheDealerSetup()
        {
            Assert.Equal(new object[] { "US", "M", false, "A" },
                Dms(d => new object[] { d.GetDefaultCountryCode(), d.GetDefaultMileageUnit(), d.IsCanadian(), d.LaborLevel() }));
        }

        [Fact]
        public void PaidClaimIsWrittenAsFactoryReceivable()
        {
            string ro = Numbers.Next(900000, 999999).ToString();

            // The first call's amounts map, in order, to ADJ 5.00, TAX 1.25, DED 50.00, PAID
            // 123.45, LAB 60.00, PAR 40.00, SUB 10.00 and HAN 3.00, and true becomes RET=Y. The
            // second call, a rejected claim under version 2, must write no line; the Single below
            // checks that.
            Dms(d => { d.WriteFactoryReceivable("12/10/2026", ro, "12/01/2026", "112233", "1", "CL" + ro, "01", "Accepted and Paid",
                                                 5m, 1.25m, 50m, 123.45m, 60m, 40m, 10m, 3m, "ZREG", true); return 0; });
            Dms(d => { d.WriteFactoryReceivable("12/10/2026", ro, "12/01/2026", "112233", "2", "CL" + ro, "01", "Rejected",
                                                 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, "ZREG", false); return 0; });

            string[] written = File.ReadAllLines(DataFile("AAWREC.DAT")).Where(l => l.Contains("|RO=" + ro)).ToArray();
            // RODATE and PDATE are whole seconds from the same base day, so the paid date lies
            // nine days, 777600 seconds, after the repair order date. Amounts are right-aligned in
            // nine characters with two decimals, so 123.45 is written as three spaces and 123.45.
            Assert.Equal("CLMNO=CL" + ro + "|VER=1|RO=" + ro + "|JOB=1|RODATE=" + (new DateTime(2026, 12, 1) - new DateTime(1977, 12, 31)).TotalSeconds
                + "|PDATE=" + (new DateTime(2026, 12, 10) - new DateTime(1977, 12, 31)).TotalSeconds
                + "|BAC=112233|PAID=   123.45|ADJ=     5.00|LAB=    60.00|PAR=    40.00|SUB=    10.00|HAN=     3.00|TAX=     1.25|DED=    50.00|TYPE=ZREG|RET=Y|POST=N",
                Assert.Single(written));

            // A dealer whose regional dates put the day first gets the receivable as well.
            string dayFirstRo = Numbers.Next(900000, 999999).ToString();
            // Here the dates are year-month-day strings and the domain runs under en-GB. Only one
            // line for the new order is required, not its field values.
            Dms(d => { d.WriteFactoryReceivable("2026-12-10", dayFirstRo, "2026-12-01", "112233", "1", "CL" + dayFirstRo, "01", "Accepted and Paid",
                                                 0m, 0m, 0m, 10m, 10m, 0m, 0m, 0m, "ZREG", false); return 0; }, DayFirstDates);
            Assert.Single(File.ReadAllLines(DataFile("AAWREC.DAT")), l => l.Contains("|RO=" + dayFirstRo + "|"));
        }
    }
}

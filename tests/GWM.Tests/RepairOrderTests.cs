/*
 * Drives the repair-order screen FrmJobHe in a live WinForms session against the database and the
 * DMS data files under AVB_ROOT/ASIP/DATA. Fixtures are made directly: NewBac adds a BAC with one
 * technician, NewRo and NewJob insert orders and jobs in SQL, and DmsRo and Asrogw append
 * bar-delimited records to the DMS files, which the screen imports when it opens. Tests key a job
 * card through Find, answer each step's modal dialogs through Answer, and reach the form's private
 * RepairOrderData by reflection. They then check the controls, that data or the tables. Ready has
 * to run before any fixture, and NewBac calls it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinTabControl;
using TALRARA;
using TALRARA.Claim;
using TALRARA.Common;
using TALRARA.DMS;
using Xunit;

namespace GWM.Tests
{
    /// <summary>
    /// The repair-order screen, driven through its handlers: repair orders imported from the DMS
    /// or keyed by hand, found, saved, listed, re-pulled, debited, previewed and deleted. In the
    /// "SetupData" collection because it reads the standard codes and the delete password that
    /// tests there change.
    /// </summary>
    [Collection("SetupData")]
    public class RepairOrderTests
    {
        /// <summary>
        /// Shared by every fixture that needs a number. The ranges chosen below keep hand-made and
        /// DMS repair-order numbers apart.
        /// </summary>
        private static readonly Random Numbers = new Random();
        /// <summary>
        /// Setting DialogResult on a modal dialog closes it with that result, so this answers a
        /// message or confirmation with OK.
        /// </summary>
        private static readonly Action<Form> Ok = dialog => dialog.DialogResult = DialogResult.OK;
        /// <summary>
        /// Set only after Ready has loaded the codes, refreshed the cache and written GWM.xml. It
        /// stays false if any of those steps throws.
        /// </summary>
        private static bool _Ready;

        private static void Sql(string sql, params object[] values)
        {
            using (SqlConnection cn = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                cn.Open();
                SqlCommand cm = new SqlCommand(sql, cn);
                for (int i = 0; i < values.Length; i++)
                    cm.Parameters.AddWithValue("@p" + i, values[i]);
                cm.ExecuteNonQuery();
            }
        }

        private static DataTable Rows(string sql, params object[] values)
        {
            // Uses the same positional @p names as Sql, but reads through the program's
            // MSSQLDbHelper into a table.
            return MSSQLDbHelper.ExecuteDataTable(sql, values.Select((v, i) => new SqlParameter("@p" + i, v)).ToArray());
        }

        /// <summary>
        /// The database, the standard codes of the OEM service's data file (loaded once through
        /// 003's loader) and GWM.xml beside the program, which the DMS AppDomains read.
        /// </summary>
        private static void Ready()
        {
            // Ensure runs every time; only the part below runs once.
            TestDb.Ensure();
            if (_Ready)
                return;
            XmlDocument reply = new XmlDocument();
            reply.Load(Path.Combine(Path.GetDirectoryName(typeof(RepairOrderTests).Assembly.Location), "../../../../../stubs/OemService/StandardCodes.xml"));
            foreach (XmlNode node in reply.GetElementsByTagName("ShowStandardCodes", "http://www.starstandards.org/STAR"))
            {
                XmlDocument set = new XmlDocument();
                set.AppendChild(set.ImportNode(node, true));
                new Veltario.TALRARA.ProcessStandardCodes().ProcessCodes(set, "StandardCodes.xml", DateTime.Now, GWMConfigManager.ConnectionString);
            }
            // The cache is filled only after the codes are in the database, so the screens see the
            // codes just loaded. GWM.xml is then written from the current settings.
            CacheManager.LoadCachedTables();
            GWMConfigManager.SaveToFile();
            _Ready = true;
        }

        /// <summary>
        /// A BAC of its own (business unit 1000, one technician).
        /// </summary>
        private static string NewBac()
        {
            Ready();
            // Next excludes its upper bound, so the BAC runs from 100000 to 999998.
            string bac = Numbers.Next(100000, 999999).ToString();
            Sql("INSERT INTO BACInfo (BAC, LanguageCode, BusinessUnit) VALUES (@p0, 'en-US', '1000')", bac);
            Sql("INSERT INTO BAC_BusinessUnits (BAC, BusinessUnit) VALUES (@p0, '1000')", bac);
            // One technician, employee 07 of type T, which the DMS staff test expects to see
            // listed once.
            Sql("INSERT INTO AdvisorTechInfo (BAC, EmpID, EmpType, EmpName, EmpGMIN) VALUES (@p0, '07', 'T', 'TECH', 'G07')", bac);
            return bac;
        }

        /// <summary>
        /// A repair order in the database (a new number unless one is given).
        /// </summary>
        private static string NewRo(string bac, DateTime opened, string vin = "1G1ZD5ST0RF123456", string ro = null)
        {
            // Five digits, from 20000 to 99998. Passing ro lets a second order reuse a number with
            // another open date and VIN.
            ro = ro ?? Numbers.Next(20000, 99999).ToString();
            // Only the number, open date, BAC and VIN vary. MilageIn starts at 0, and the
            // validation test checks that it is still 0 after a cancelled save.
            Sql("INSERT INTO RepairOrder (RONum, ROOpenDate, ReferenceNum, BAC, VIN, OtherOEMVehicle, ServiceAdvisorID, MilageIn, MilageInUnit, Name, FirstName, MiddleInit, LastName, HomePhone, WorkPhone, VehicleYear, VehicleMake, VehicleModel, ServiceBody, ROStatus, ServiceAdvisorGMIN, ForeignTourist) "
                + "VALUES (@p0, @p1, '', @p2, @p3, 0, '', 0, 'M', 'JOHN Q SMITH', 'JOHN', 'Q', 'SMITH', '', '', '2024', 'CHEVROLET', 'MALIBU', '', '', '', 0)", ro, opened, bac, vin);
            return ro;
        }

        private static void NewJob(string bac, string ro, DateTime opened, int line, string laborOp, string status, decimal lineTotal)
        {
            // The open date is stored both as ROOpenDate and as CompletionDate, and every job is a
            // ZREG one.
            Sql("INSERT INTO RepairOrderJob (RONum, ROOpenDate, BAC, JobNum, TransactionType, LaborOp, Status, LineTotal, CompletionDate) VALUES (@p0, @p1, @p2, @p3, 'ZREG', @p4, @p5, @p6, @p1)",
                ro, opened, bac, line, laborOp, status, lineTotal);
        }

        private static string DataFile(string name)
        {
            // AVB_ROOT must be set, because Path.Combine throws on a null part.
            return Path.Combine(Environment.GetEnvironmentVariable("AVB_ROOT"), "ASIP", "DATA", name);
        }

        /// <summary>
        /// A repair order the DMS holds (its header and one job), waiting for the program
        /// (ASROGW) unless told otherwise; returns its number.
        /// </summary>
        private static string DmsRo(string bac, DateTime opened, bool waiting = true)
        {
            // Six digits from 300000, so these numbers never meet the five-digit ones NewRo makes.
            string ro = Numbers.Next(300000, 399999).ToString();
            // With waiting false only the header and job records are written, so the order is in
            // the DMS but not waiting to be imported, which the hand-keyed test relies on.
            if (waiting)
                Asrogw(ro, bac, opened, 1200);
            // Each record is key=value pairs split by bars, one record per line. Month, day and
            // year are written without padding, and the open date fills both date groups.
            File.AppendAllText(DataFile("ASROM.DAT"), "RO=" + ro + "|ROMO=" + opened.Month + "|RODAY=" + opened.Day + "|ROYR=" + opened.Year
                + "|CMO=" + opened.Month + "|CDAY=" + opened.Day + "|CYR=" + opened.Year + "|VENO=5001|LRWI=W\n");
            File.AppendAllText(DataFile("ASROD.DAT"), "RO=" + ro + "|LINE=1|COMP=RATTLE AT IDLE|SCD=J6342|LTIM=15\n");
            return ro;
        }

        private static void Asrogw(string ro, string bac, DateTime opened, int odometer)
        {
            // Each call appends a new record for the order. Calling it again for an existing
            // number sends a changed copy, as the re-pull test does with a new odometer reading.
            File.AppendAllText(DataFile("ASROGW.DAT"), "DLSTAT=R|RO=" + ro + "|SB=S|ROMO=" + opened.Month + "|RODAY=" + opened.Day + "|ROYR=" + opened.Year
                + "|YEAR=2025|MAK=BUICK|MODEL=ENCLAVE|NAME=PAT OWNER|BAC=" + bac + "|VIN=5GAEVBKW0SJ100001|ADVC=03|ODOM=" + odometer
                + "|TN=07|LTIM=15|CLMTYP=W|LTOT=180.00|LRLV=A|LRAT=120.00|LOP=J6342|PART=11112222|PQTY=2|WOPL=1|PSAL=50.00|PDES=FILTER\n");
        }

        private static T Get<T>(Control form, string name) where T : Control
        {
            // Searches at any depth and casts the first match; no match throws.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static RepairOrderData Data(FrmJobHe form)
        {
            // Reads the form's private _RoData field, so tests can inspect and change the loaded
            // order directly.
            return (RepairOrderData)typeof(FrmJobHe).GetField("_RoData", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Opens the screen, which imports what waits in the DMS.
        /// </summary>
        private static FrmJobHe Open()
        {
            FrmJobHe form = new FrmJobHe();
            form.Show();
            return form;
        }

        /// <summary>
        /// Keys a job card number and leaves the box.
        /// </summary>
        private static void Find(FrmJobHe form, string ro)
        {
            Get<TextBox>(form, "txtJobCard").Text = ro;
            // The leave handler is invoked directly with a null sender, running it without moving
            // focus.
            typeof(FrmJobHe).GetMethod("TxtJobCardLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the action and answers, in turn, the modal dialogs it opens; any further dialog is
        /// cancelled. Each answer must be the last of its dialog.
        /// </summary>
        private static void Answer(Action action, params Action<Form>[] answers)
        {
            // Answers are used in the order the dialogs appear. Once they run out, each further
            // dialog is cancelled.
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            List<Form> answered = new List<Form>();
            // A WinForms timer ticks through this thread's message loop, which a modal dialog
            // keeps running while action blocks, so every 100 ms a tick can find the dialog and
            // answer it.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only visible modal forms of this thread that have not been answered qualify,
                    // so a dialog that is still closing is not answered twice.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !f.InvokeRequired && f.Modal && f.Visible && !answered.Contains(f));
                    if (dialog == null)
                        return;
                    answered.Add(dialog);
                    if (queue.Count > 0)
                        queue.Dequeue()(dialog);
                    else
                        dialog.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                action();
            }
            // Every answer given must have been used, so a dialog that never appeared fails the
            // test.
            Assert.Empty(queue);
        }

        private static void Click(Form form, string button)
        {
            // Passes no answers, so any dialog the click raises is cancelled.
            Answer(() => Get<Button>(form, button).PerformClick());
        }

        private static Action<Form> Pick(Func<DataRowView, bool> row)
        {
            return dialog =>
            {
                // Both the picker for matching orders and the order list use a grid named grdROs.
                // The matching row is made current, and Single fails unless exactly one row
                // matches.
                DataGridView grid = (DataGridView)dialog.Controls.Find("grdROs", true)[0];
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => row((DataRowView)r.DataBoundItem)).Cells[0];
                ((Button)dialog.AcceptButton).PerformClick();
            };
        }

        [Fact]
        public void RepairOrderWaitingInTheDmsIsImportedWhenTheScreenOpens()
        {
            string bac = NewBac();
            string ro = DmsRo(bac, DateTime.Today.AddDays(-3));
            using (FrmJobHe form = Open())
            {
                Find(form, ro);

                // The imported BAC is read together with the vehicle year, make and model from the
                // DMS record.
                Assert.Equal(bac + " 2025 BUICK ENCLAVE", Get<ComboBox>(form, "cmbBAC").Text + " " + Get<TextBox>(form, "txtCustInfo").Text);
                // Job 1 was imported with the labour operation the DMS records carry.
                Assert.Equal("J6342", Data(form).GetJobDataRow(1)["Labor_Op"]);
            }
        }

        [Fact]
        public void DmsTechniciansAndAdvisorsAreListedOnceAndAJobSavesWithOne()
        {
            string bac = NewBac();
            DateTime opened = DateTime.Today.AddDays(-3);
            string ro = DmsRo(bac, opened);
            string dealerBac = GWMConfigManager.Settings.BACCode;
            try
            {
                // The screen reads the DMS staff for the dealer's BAC in GWM.xml, each time it opens.
                GWMConfigManager.Settings.BACCode = bac;
                GWMConfigManager.SaveToFile();
                // A first open reads the staff and is disposed. The second open reads them again,
                // so any duplicates added by re-reading would show in the lists.
                Open().Dispose();
                using (FrmJobHe form = Open())
                {
                    Find(form, ro);
                    Assert.Equal("[03] SAM ADVISOR", string.Join(",", Get<ComboBox>(form, "cmbGMIN").Items.Cast<DataRowView>().Select(r => r["NAME"])));
                    string[] techs = null;
                    // EditJob is private and takes the line number. It opens the job screen
                    // modally, and the answer below fills that screen in.
                    Answer(() => typeof(FrmJobHe).GetMethod("EditJob", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { 1 }), job =>
                    {
                        ComboBox tech = Get<ComboBox>(job, "cmbCCC_TechNum");
                        techs = tech.Items.Cast<DataRowView>().Select(r => r["NAME"].ToString()).ToArray();
                        // Technician 12 came only from the DMS, not from NewBac; the saved
                        // TechGMIN checks that this choice was kept.
                        tech.SelectedIndex = tech.FindString("[12]");
                        // What the DMS job lacks, keyed as the user would.
                        Get<ComboBox>(job, "cmbCCC_CustCompCategory").SelectedIndex = 0;
                        Get<ComboBox>(job, "cmbCCC_CustCompCode").SelectedIndex = 0;
                        Get<ComboBox>(job, "cmbCCC_CauseCode").SelectedIndex = 0;
                        Get<RichTextBox>(job, "txtCCC_CauseDescription").Text = "Loose heat shield.";
                        Get<RichTextBox>(job, "txtCCC_CorrectionDescription").Text = "Tightened the heat shield.";
                        Get<TextBox>(job, "txtP_CausalPart").Text = "11112222";
                        // CanSave is called directly after keying, so the save button's state
                        // reflects fields that were set by code.
                        job.GetType().GetMethod("CanSave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(job, null);
                        UltraTabControl tabs = Get<UltraTabControl>(job, "tabClaimEntry");
                        tabs.SelectedTab = tabs.Tabs[5];
                        Get<Button>(job, "btnSave").PerformClick();
                        // Closing the job screen if Save left it open lets EditJob return.
                        if (job.Visible)
                            job.Close();
                    });
                    // Sorted, so only the two names matter. 07 appears once even though it is both
                    // in the database and in the DMS staff.
                    Assert.Equal(new[] { "[07] PAT TECHNICIAN", "[12] LEE MECHANIC" }, techs.OrderBy(t => t));
                    Click(form, "btnSave");
                }
            }
            finally
            {
                // Restores the dealer's BAC in memory and in GWM.xml, even if the test fails.
                GWMConfigManager.Settings.BACCode = dealerBac;
                GWMConfigManager.SaveToFile();
            }

            // Three staff rows: the technician NewBac added, plus the advisor and second
            // technician read from the DMS, with no duplicates from opening twice.
            Assert.Equal(3, Rows("SELECT * FROM AdvisorTechInfo WHERE BAC = @p0", bac).Rows.Count);
            // The job's Status and TechGMIN, joined by a space.
            Assert.Equal("R T1200002", string.Join(" ", Rows("SELECT Status, TechGMIN FROM RepairOrderJob WHERE RONum = @p0 AND BAC = @p1", ro, bac).Rows[0].ItemArray));
        }

        [Fact]
        public void JobCardUsedTwiceIsPickedFromTheList()
        {
            string bac = NewBac();
            string ro = NewRo(bac, DateTime.Today.AddDays(-2));
            // Same number, opened 40 days back with a different VIN, so the job card matches two
            // orders.
            NewRo(bac, DateTime.Today.AddDays(-40), "1G1ZD5ST0RF000040", ro);
            using (FrmJobHe form = Open())
            {
                // Find raises the picker. The row whose open date, in column 1, is more than ten
                // days old is the older order.
                Answer(() => Find(form, ro), Pick(r => (DateTime)r[1] < DateTime.Today.AddDays(-10)));

                // This VIN belongs only to the older order, so it shows that order was loaded.
                Assert.Equal("1G1ZD5ST0RF000040", Get<TextBox>(form, "txtVIN").Text);
            }
        }

        [Fact]
        public void RepairOrderOnlyInTheDmsIsKeyedByHand()
        {
            string bac = NewBac();
            DateTime opened = DateTime.Today.AddDays(-1);
            // Not waiting, so opening the screen imports nothing for this order.
            string ro = DmsRo(bac, opened, false);
            string dealerBac = GWMConfigManager.Settings.BACCode;
            try
            {
                GWMConfigManager.Settings.BACCode = bac;
                using (FrmJobHe form = Open())
                {
                    // The first dialog gets OK. The second is the entry form for a new order,
                    // which is filled in and accepted.
                    Answer(() => Find(form, ro), Ok, dialog =>
                    {
                        Get<DateTimePicker>(dialog, "dtOpenDate").Value = opened;
                        Get<TextBox>(dialog, "txtName").Text = "KEYED OWNER";
                        Get<TextBox>(dialog, "txtYear").Text = "2023";
                        Get<TextBox>(dialog, "txtMake").Text = "GMC";
                        Get<TextBox>(dialog, "txtModel").Text = "SIERRA";
                        ((Button)dialog.AcceptButton).PerformClick();
                    });

                    Assert.Equal("2023 GMC SIERRA", Get<TextBox>(form, "txtCustInfo").Text);
                    Assert.Equal(opened, form.dtOpenDate.DateTime);
                }
                // The keyed order is already in the database after the form is disposed.
                Assert.Equal("KEYED OWNER", Rows("SELECT Name FROM RepairOrder WHERE RONum = @p0 AND BAC = @p1", ro, bac).Rows[0][0]);
            }
            finally
            {
                // Only the in-memory BAC was changed here, so it is restored without rewriting the
                // file.
                GWMConfigManager.Settings.BACCode = dealerBac;
            }
        }

        [Fact]
        public void JobIsAddedThroughTheJobScreen()
        {
            string bac = NewBac();
            string ro = NewRo(bac, DateTime.Today.AddDays(-1));
            // Job 1 already exists, so the added job becomes the second line.
            NewJob(bac, ro, DateTime.Today.AddDays(-1), 1, "J6342", "", 100m);
            using (FrmJobHe form = Open())
            {
                Find(form, ro);
                Answer(() => Get<Button>(form, "btnAdd").PerformClick(), job =>
                {
                    UltraTabControl tabs = Get<UltraTabControl>(job, "tabClaimEntry");
                    // The tabs are visited in order before their fields are keyed, as a user would
                    // do.
                    tabs.SelectedTab = tabs.Tabs[1];
                    ComboBox category = Get<ComboBox>(job, "cmbCCC_CustCompCategory");
                    category.SelectedIndex = category.FindString("10");
                    ComboBox cause = Get<ComboBox>(job, "cmbCCC_CauseCode");
                    cause.SelectedIndex = cause.FindString("F062");
                    Get<RichTextBox>(job, "txtCCC_CompDescription").Text = "Engine noise when cold.";
                    Get<RichTextBox>(job, "txtCCC_CauseDescription").Text = "Water pump bearing worn.";
                    Get<RichTextBox>(job, "txtCCC_CorrectionDescription").Text = "Replaced the water pump.";
                    ComboBox tech = Get<ComboBox>(job, "cmbCCC_TechNum");
                    tech.SelectedIndex = tech.FindString("[07]");
                    tabs.SelectedTab = tabs.Tabs[2];
                    Get<TextBox>(job, "txtL_LaborCode").Text = "N2020";
                    Get<UltraMaskedEdit>(job, "txtL_BaseLaborTime").Value = 1.5m;
                    tabs.SelectedTab = tabs.Tabs[3];
                    Get<RichTextBox>(job, "txtP_CausalPartDesc").Text = "Water pump";
                    job.GetType().GetMethod("CanSave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(job, null);
                    tabs.SelectedTab = tabs.Tabs[5];
                    Get<Button>(job, "btnSave").PerformClick();
                    if (job.Visible)
                        job.Close();
                });

                // Labor_Op of both jobs in row order: the existing J6342, then the added N2020.
                Assert.Equal("J6342 N2020", string.Join(" ", Data(form).REPAIRORDERJOB.Rows.Cast<DataRow>().Select(r => r["Labor_Op"])));
            }
        }

        [Fact]
        public void RepairOrderIsSavedAndLoadedAgain()
        {
            string bac = NewBac();
            string ro = NewRo(bac, DateTime.Today.AddDays(-1));
            using (FrmJobHe form = Open())
            {
                Find(form, ro);
                RepairOrderData data = Data(form);
                for (int line = 1; line <= 2; line++)
                {
                    // AddJob returns the new line number, 1 and then 2.
                    Assert.Equal(line, data.AddJob());
                    data.GetJobDataRow(line)["Labor_Op"] = "J634" + line;
                    data.GetJobDataRow(line)["LineTotal"] = "100.00";
                    DataTable labor = data.GetLaborForJob(line);
                    // Rows are added by position, so the values must follow the column order of
                    // the table GetLaborForJob returns. Import writes them back to the job.
                    labor.Rows.Add(line, ro, null, bac, "BASE", "J634" + line, 1.5m, "");
                    data.ImportLaborForJob(line, labor);
                    DataTable parts = data.GetPartsForJob(line);
                    // Part rows are also added by position. Quantity 2, cost 48.25 and the
                    // failed-part flag true are read back after the reload.
                    parts.Rows.Add(line, "1111000" + line, 2, "", true, "", 48.25, false, "", false, "");
                    data.ImportPartsForJob(line, parts);
                    DataTable items = data.GetNetItemsForJob(line);
                    items.Rows.Add(line, "NIC", "Car Rental", "150.00", "INV-" + line, "", "0", "3", "02", "");
                    data.ImportNetItemsForJob(line, items);
                }
                Get<TextBox>(form, "txtOdometer").Text = "4321";
                // Save ends by clearing the job card, which the next assertion checks.
                Click(form, "btnSave");
                Assert.Equal("", Get<TextBox>(form, "txtJobCard").Text);
            }

            using (FrmJobHe form = Open())
            {
                Find(form, ro);
                RepairOrderData data = Data(form);
                Assert.Equal("4321", Get<TextBox>(form, "txtOdometer").Text);
                // Each job is formatted as line, labor op and total to two places, so 100.00 reads
                // back the same whatever type the column holds.
                Assert.Equal(new[] { "1 J6341 100.00", "2 J6342 100.00" }, data.REPAIRORDERJOB.Rows.Cast<DataRow>().Select(r => string.Format("{0} {1} {2:0.00}", r["Line_Number"], r["Labor_Op"], Convert.ToDecimal(r["LineTotal"]))));
                Assert.Equal(new[] { "1 BASE J6341 1.50", "2 BASE J6342 1.50" }, data.SERVICELABOR.Rows.Cast<DataRow>().Select(r => string.Format("{0} {1} {2} {3:0.00}", r["Line_Number"], r["Time_Type"], r["Time_Code"], r["Time"])));
                Assert.Equal(new[] { "1 11110001 2 48.25 True", "2 11110002 2 48.25 True" }, data.SERVICEPARTS.Rows.Cast<DataRow>().Select(r => string.Format("{0} {1} {2} {3:0.00} {4}", r["Line_Number"], r["Item_ID"], r["Item_Quantity"], r["Part_Cost"], r["Failed_Part"])));
                Assert.Equal(new[] { "1 NIC 150.00 INV-1 3 02", "2 NIC 150.00 INV-2 3 02" }, data.NETITEMS.Rows.Cast<DataRow>().Select(r => string.Format("{0} {1} {2:0.00} {3} {4} {5}", r["Line_Number"], r["Service_Code"], Convert.ToDecimal(r["Total_Cost"]), r["Invoice_Number"], r["Rental_Days"], r["Rental_Reason"])));
            }
        }

        [Fact]
        public void RepairOrderIsDeletedOnlyWithTheDeletePassword()
        {
            string bac = NewBac();
            DateTime opened = DateTime.Today.AddDays(-1);
            string ro = NewRo(bac, opened);
            NewJob(bac, ro, opened, 1, "J6342", "", 100m);
            // Ten hex characters from a GUID give a fresh delete password on each run.
            string password = Guid.NewGuid().ToString("N").Substring(0, 10);
            Func<string, Action<Form>> enter = text => dialog =>
            {
                ((frmPass)dialog).txtPassword.Text = text;
                ((Button)dialog.AcceptButton).PerformClick();
            };
            // The password is stored in SetupData, which the collection shares. The finally block
            // sets it back to NONE so other tests see it as before.
            Sql("UPDATE SetupData SET Pass = @p0 WHERE Section = 'DeletePassword'", password);
            try
            {
                using (FrmJobHe form = Open())
                {
                    Find(form, ro);
                    // A wrong password, the real one plus an X, is answered and then OK on the
                    // next dialog; the order must still exist afterwards.
                    Answer(() => Get<Button>(form, "btnDelete").PerformClick(), enter(password + "X"), Ok);
                    Assert.Equal(1, Rows("SELECT * FROM RepairOrder WHERE RONum = @p0 AND BAC = @p1", ro, bac).Rows.Count);

                    // With the right password, two further dialogs are accepted, and then both the
                    // order and its job rows are gone.
                    Answer(() => Get<Button>(form, "btnDelete").PerformClick(), enter(password), Ok, Ok);
                }
                Assert.Equal(0, Rows("SELECT * FROM RepairOrder WHERE RONum = @p0 AND BAC = @p1", ro, bac).Rows.Count);
                Assert.Equal(0, Rows("SELECT * FROM RepairOrderJob WHERE RONum = @p0 AND BAC = @p1", ro, bac).Rows.Count);
            }
            finally
            {
                Sql("UPDATE SetupData SET Pass = 'NONE' WHERE Section = 'DeletePassword'");
            }
        }

        [Fact]
        public void ChangedRepairOrderIsPulledAgainFromTheDms()
        {
            string bac = NewBac();
            DateTime opened = DateTime.Today.AddDays(-2);
            string ro = DmsRo(bac, opened);
            using (FrmJobHe form = Open())
            {
                // The DMS sends the order again, with a new odometer reading.
                Asrogw(ro, bac, opened, 1300);
                Find(form, ro);
                // The warning panel shows that a newer DMS copy of the order is waiting.
                Assert.True(Get<Panel>(form, "panWarning").Visible);

                // Accepting the re-pull takes the newer record's odometer and hides the warning.
                Answer(() => Get<Button>(form, "btnRepull").PerformClick(), dialog => ((Button)dialog.AcceptButton).PerformClick());

                Assert.Equal("1300", Get<TextBox>(form, "txtOdometer").Text);
                Assert.False(Get<Panel>(form, "panWarning").Visible);
            }
        }

        [Fact]
        public void RepairOrderListOpensTheChosenOne()
        {
            string bac = NewBac();
            string ro = NewRo(bac, DateTime.Today.AddDays(-5));
            using (FrmJobHe form = Open())
            {
                // The list is matched on both number and BAC, because other tests' orders fill it
                // too.
                Answer(() => Get<Button>(form, "btnROList").PerformClick(), Pick(r => r["RONum"].ToString() == ro && r["BAC"].ToString() == bac));

                Assert.Equal(ro, Get<TextBox>(form, "txtJobCard").Text);
                // An order opened from the list has a fixed open date.
                Assert.True(form.dtOpenDate.ReadOnly);
            }
        }

        [Fact]
        public void SubmittedClaimIsAdjustedWithItsReason()
        {
            string bac = NewBac();
            DateTime opened = DateTime.Today.AddDays(-20);
            string ro = NewRo(bac, opened);
            // Job status R plus a claim submitted ten days ago make this an order whose claim was
            // already sent.
            NewJob(bac, ro, opened, 1, "J6342", "R", 100m);
            Sql("UPDATE RepairOrder SET ClaimSubmittedDate = @p0 WHERE RONum = @p1 AND BAC = @p2", DateTime.Today.AddDays(-10), ro, bac);
            using (FrmJobHe form = Open())
            {
                Find(form, ro);
                CheckBox fullDebit = Get<CheckBox>(form, "chkFullDebit");
                CheckBox adjustment = Get<CheckBox>(form, "chkAdjustment");
                ComboBox reason = Get<ComboBox>(form, "cmbAdjustReason");
                // Checking full debit, then adjustment, each raises a dialog answered with OK.
                // Checking adjustment then clears full debit.
                Answer(() => fullDebit.Checked = true, Ok);
                Answer(() => adjustment.Checked = true, Ok);
                Assert.False(fullDebit.Checked);
                // Reason index 1 is the value that has to survive the save and the reload.
                reason.SelectedIndex = 1;
                Click(form, "btnSave");
            }

            using (FrmJobHe form = Open())
            {
                // Finding this order raises a dialog, which is accepted with OK.
                Answer(() => Find(form, ro), Ok);

                Assert.True(Get<CheckBox>(form, "chkAdjustment").Checked);
                Assert.False(Get<CheckBox>(form, "chkFullDebit").Checked);
                Assert.Equal(1, Get<ComboBox>(form, "cmbAdjustReason").SelectedIndex);
            }
        }

        [Fact]
        public void ClaimPreviewRunsOnToASecondPage()
        {
            string bac = NewBac();
            DateTime opened = DateTime.Today.AddDays(-1);
            string ro = NewRo(bac, opened);
            // Six jobs are enough to run past the first page.
            for (int line = 1; line <= 6; line++)
                NewJob(bac, ro, opened, line, "J6342", "", 100m);
            using (FrmJobHe form = Open())
            {
                Find(form, ro);
                PrintDocument document = null;
                Answer(() => Get<Button>(form, "btnPreview").PerformClick(), dialog =>
                {
                    // The document is kept before the preview closes, then printed again below
                    // into a controller that only records pages.
                    document = ((PrintPreviewDialog)dialog).Document;
                    dialog.Close();
                });

                PreviewPrintController pages = new PreviewPrintController();
                document.PrintController = pages;
                document.Print();
                // Six jobs give two pages.
                Assert.Equal(2, pages.GetPreviewPageInfo().Length);
            }
        }

        [Fact]
        public void SaveStopsAtValidationErrorsUnlessConfirmed()
        {
            string bac = NewBac();
            // The eight-character VIN, together with a job that has no labor op, gives two
            // validation errors.
            string ro = NewRo(bac, DateTime.Today.AddDays(-1), "SHORTVIN");
            NewJob(bac, ro, DateTime.Today.AddDays(-1), 1, "", "R", 100m);
            using (FrmJobHe form = Open())
            {
                Find(form, ro);
                Get<TextBox>(form, "txtOdometer").Text = "777";
                string[] errors = null;
                // Reads the messages from the errors dialog's lstErrors box.
                Action<Form> read = dialog => errors = ((ListBox)dialog.Controls.Find("lstErrors", true)[0]).Items.Cast<string>().ToArray();

                // Cancelling the errors dialog stops the save, so MilageIn keeps the 0 that NewRo
                // stored.
                Answer(() => Get<Button>(form, "btnSave").PerformClick(), dialog => { read(dialog); dialog.DialogResult = DialogResult.Cancel; });
                Assert.Equal(new[] { "Missing VIN.", "Missing LaborOp on Job #1." }, errors);
                Assert.Equal(0, Rows("SELECT MilageIn FROM RepairOrder WHERE RONum = @p0 AND BAC = @p1", ro, bac).Rows[0][0]);

                // Confirming with OK saves despite the errors, so 777 is stored.
                Answer(() => Get<Button>(form, "btnSave").PerformClick(), Ok);
                Assert.Equal(777, Rows("SELECT MilageIn FROM RepairOrder WHERE RONum = @p0 AND BAC = @p1", ro, bac).Rows[0][0]);
            }
        }

        [Fact]
        public void ShortVinIsAcceptedOnlyWithAZptcJob()
        {
            string bac = NewBac();
            DateTime opened = DateTime.Today.AddDays(-1);
            string ro = NewRo(bac, opened, "SHORTVIN");
            NewJob(bac, ro, opened, 1, "J6342", "", 100m);
            RepairOrderData data = new RepairOrderData();
            // Loads without a form; the open date is passed as a string.
            data.Load(ro, opened.ToString(), bac);
            // ValidateRo returns the number of errors, and VALIDATIONERRORS lists them.
            Assert.Equal(1, data.ValidateRo());
            Assert.Equal(new[] { "Missing VIN." }, data.VALIDATIONERRORS);

            // A ZPTC job makes the short VIN acceptable, so no errors remain.
            data.GetJobDataRow(1)["Transaction_Type"] = "ZPTC";
            Assert.Equal(0, data.ValidateRo());
        }

        [Fact]
        public void ClaimTotalAndStatusFollowTheJobsLeft()
        {
            string bac = NewBac();
            DateTime opened = DateTime.Today.AddDays(-1);
            string ro = NewRo(bac, opened);
            NewJob(bac, ro, opened, 1, "J6341", "R", 100.5m);
            NewJob(bac, ro, opened, 2, "J6342", "P", 50m);
            NewJob(bac, ro, opened, 3, "J6343", "E", 30m);
            // Only job 3 has a labor row, so its removal shows up in ServiceLabor.
            Sql("INSERT INTO ServiceLabor (RONum, ROOpenDate, BAC, JobNum, LaborId, LaborOperationIDType, LaborOperationID, LaborAllowanceHours) VALUES (@p0, @p1, @p2, 3, 1, 'BASE', 'J6343', 1.0)", ro, opened, bac);
            RepairOrderData data = new RepairOrderData();
            data.Load(ro, opened.ToString(), bac);

            // Removed in memory only; the following Save writes the change.
            data.RemoveJob(3);
            data.Save(bac, ro, opened.ToString(), bac);

            DataRow header = Rows("SELECT ClaimTotal, ROStatus FROM RepairOrder WHERE RONum = @p0 AND BAC = @p1", ro, bac).Rows[0];
            // The claim total is 100.50 + 50 = 150.50 from the two jobs left, without job 3's 30,
            // and the order status reads R.
            Assert.Equal("150.50 R", string.Format("{0:0.00} {1}", header["ClaimTotal"], header["ROStatus"]));
            // Removing job 3 also removed its labor row.
            Assert.Equal(0, Rows("SELECT * FROM ServiceLabor WHERE RONum = @p0 AND BAC = @p1", ro, bac).Rows.Count);
            Assert.Equal(2, Rows("SELECT * FROM RepairOrderJob WHERE RONum = @p0 AND BAC = @p1", ro, bac).Rows.Count);
        }
    }
}

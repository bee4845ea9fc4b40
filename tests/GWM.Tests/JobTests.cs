/*
 * Drives the job form FrmJob as the repair-order screen would and checks what it leaves in
 * RepairOrderData. NewRo loads the standard codes once through Codes, inserts order 12345 dated
 * today under a fresh BAC with one technician, and loads it. NewJob adds a job line with a
 * transaction type and shows the form on it. Controls are then set by name through Get, tabs
 * switched by index, buttons pressed, private form methods invoked through Call and modal dialogs
 * answered through Answer. The job, labour, part and net item rows are read back from
 * RepairOrderData.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinTabControl;
using TALRARA;
using TALRARA.Claim;
using TALRARA.Common;
using TALRARA.DMS;
using TALRARA.UserControls;
using Xunit;

namespace GWM.Tests
{
    /// <summary>
    /// The job screen, driven the way the repair-order screen drives it: a new job line on a
    /// repair order keyed by hand, edited tab by tab. In the "SetupData" collection because the
    /// standard codes it needs are reloaded by the OEM tests.
    /// </summary>
    [Collection("SetupData")]
    public class JobTests
    {
        /// <summary>
        /// Static, so the standard codes load on the first successful Codes call only, and later
        /// tests in the process reuse them.
        /// </summary>
        private static bool _CodesLoaded;

        private static void Sql(string sql, params object[] values)
        {
            // Opens its own connection for each statement. Values bind by position to @p0, @p1 and
            // so on, and AddWithValue takes the SQL type from the .NET value.
            using (SqlConnection cn = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                cn.Open();
                SqlCommand cm = new SqlCommand(sql, cn);
                for (int i = 0; i < values.Length; i++)
                    cm.Parameters.AddWithValue("@p" + i, values[i]);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The standard codes of the OEM service's data file, loaded once through 003's loader.
        /// </summary>
        private static void Codes()
        {
            // Ensure runs before the flag check, so calls that skip the loading still get the test
            // database.
            TestDb.Ensure();
            if (_CodesLoaded)
                return;
            XmlDocument reply = new XmlDocument();
            // The data file is reached by climbing five folders up from the assembly's folder to
            // the one holding stubs, so the build output must stay at that depth.
            reply.Load(Path.Combine(Path.GetDirectoryName(typeof(JobTests).Assembly.Location), "../../../../../stubs/OemService/StandardCodes.xml"));
            // ProcessCodes takes a whole document, so each ShowStandardCodes element in the STAR
            // namespace is deep-copied into a document of its own.
            foreach (XmlNode node in reply.GetElementsByTagName("ShowStandardCodes", "http://www.starstandards.org/STAR"))
            {
                XmlDocument set = new XmlDocument();
                set.AppendChild(set.ImportNode(node, true));
                new Veltario.TALRARA.ProcessStandardCodes().ProcessCodes(set, "StandardCodes.xml", DateTime.Now, GWMConfigManager.ConnectionString);
            }
            // The cache is reloaded once all sets are in, so CacheManager lookups see the new
            // codes. The flag is set last, so a load that throws is tried again on the next call.
            CacheManager.LoadCachedTables();
            _CodesLoaded = true;
        }

        /// <summary>
        /// A repair order keyed by hand, with its own BAC (business unit 1000, one technician).
        /// </summary>
        private static RepairOrderData NewRo()
        {
            Codes();
            // Every NewRo reuses order 12345 and today's date, so a fresh BAC keeps their rows
            // apart. It is the first ten hex digits of a new GUID, upper-cased, such as
            // 3F2A9C0B1D.
            string bac = Guid.NewGuid().ToString("N").Substring(0, 10).ToUpper();
            Sql("INSERT INTO BAC_BusinessUnits (BAC, BusinessUnit) VALUES (@p0, '1000')", bac);
            // Technician 07 with GMIN G07 is the one FillRegular picks as [07] and the saved job
            // carries as TechGMIN.
            Sql("INSERT INTO AdvisorTechInfo (BAC, EmpID, EmpType, EmpName, EmpGMIN) VALUES (@p0, '07', 'T', 'TECH', 'G07')", bac);
            // @p0 is the BAC and @p1 today, and ROOpenDate must match the date given to Load
            // below.
            Sql("INSERT INTO RepairOrder (RONum, ROOpenDate, ReferenceNum, BAC, VIN, OtherOEMVehicle, ServiceAdvisorID, MilageIn, MilageInUnit, Name, FirstName, MiddleInit, LastName, HomePhone, WorkPhone, VehicleYear, VehicleMake, VehicleModel, ServiceBody, ROStatus, ServiceAdvisorGMIN, ForeignTourist) "
                + "VALUES ('12345', @p1, '', @p0, '1G1ZD5ST0RF123456', 0, '', 0, 'M', 'JOHN Q SMITH', '', '', '', '', '', '2024', 'CHEVROLET', 'MALIBU', '', '', '', 0)", bac, DateTime.Today);
            RepairOrderData ro = new RepairOrderData();
            ro.Load("12345", DateTime.Today.ToString(), bac);
            return ro;
        }

        /// <summary>
        /// Adds a job line of the given transaction type to the repair order and opens it as the
        /// repair-order screen does.
        /// </summary>
        private static FrmJob NewJob(RepairOrderData ro, string transactionType)
        {
            CacheManager.LoadServiceCodes(ro.BAC);
            // AddJob returns the new line's number; on a fresh order it is read back as job 1.
            int line = ro.AddJob();
            ro.GetJobDataRow(line)["Transaction_Type"] = transactionType;
            FrmJob form = new FrmJob();
            form.Repairorderdata = ro;
            form.LINENUMBER = line;
            // Show rather than ShowDialog, so the controls exist and the caller keeps running;
            // each test disposes the form with using.
            form.Show();
            return form;
        }

        private static T Get<T>(Form form, string name) where T : Control
        {
            // Searches nested containers too and takes the first match. A missing name throws
            // IndexOutOfRangeException, and a control of another type throws InvalidCastException.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Select(ComboBox combo, string prefix)
        {
            // FindString matches the first item starting with the prefix, ignoring case. With no
            // match it gives -1, which clears the selection instead of failing.
            combo.SelectedIndex = combo.FindString(prefix);
        }

        private static void Tab(Form form, int index)
        {
            UltraTabControl tabs = Get<UltraTabControl>(form, "tabClaimEntry");
            // Tabs go by position: complaint, cause and correction are filled on 1, labour on 2,
            // parts on 3 and net items on 4, and totals are read and the job saved on 5.
            tabs.SelectedTab = tabs.Tabs[index];
        }

        private static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        private static object Call(Form form, string method, params object[] args)
        {
            // Finds a private instance method by name alone. With overloads, GetMethod throws
            // AmbiguousMatchException; with no match it returns null, and the Invoke call then
            // throws.
            return form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        /// <summary>
        /// Runs the action and hands each modal dialog it opens to the answer, once it is shown.
        /// </summary>
        private static void Answer(Action action, Action<Form> answer)
        {
            // Ticks run only while a message loop turns, which the dialog's modal loop does while
            // action is blocked showing it. The first visible modal form stops the timer before
            // answer runs, so only one dialog is answered. If action shows none, answer never runs
            // and the timer is disposed when action returns.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    answer(dialog);
                }
            };
            timer.Start();
            action();
            timer.Dispose();
        }

        /// <summary>
        /// Fills what a regular warranty job needs on the complaint/cause/correction and labour
        /// tabs, and the causal part description.
        /// </summary>
        private static void FillRegular(FrmJob form)
        {
            Tab(form, 1);
            Select(Get<ComboBox>(form, "cmbCCC_CustCompCategory"), "10");
            Select(Get<ComboBox>(form, "cmbCCC_CauseCode"), "F062");
            Get<RichTextBox>(form, "txtCCC_CompDescription").Text = "Engine noise when cold.";
            Get<RichTextBox>(form, "txtCCC_CauseDescription").Text = "Water pump bearing worn.";
            Get<RichTextBox>(form, "txtCCC_CorrectionDescription").Text = "Replaced the water pump.";
            Select(Get<ComboBox>(form, "cmbCCC_TechNum"), "[07]");
            Tab(form, 2);
            Get<TextBox>(form, "txtL_LaborCode").Text = "J6342";
            Get<UltraMaskedEdit>(form, "txtL_BaseLaborTime").Value = 1.5m;
            Tab(form, 3);
            Get<RichTextBox>(form, "txtP_CausalPartDesc").Text = "Water pump";
            // Calling the private CanSave refreshes whether btnSave is enabled, as the transport
            // damage test shows.
            Call(form, "CanSave");
        }

        [Fact]
        public void JobIsAddedWithItsEntries()
        {
            RepairOrderData ro = NewRo();
            using (FrmJob form = NewJob(ro, "ZREG"))
            {
                FillRegular(form);
                // Pre-repair authorisation is picked by its display text and saved as comment type
                // GMPreAuth with the number PA123.
                Select(Get<ComboBox>(form, "cmbG_CommentsType"), "GM Pre-Repair Authorization");
                Get<TextBox>(form, "txtG_PreAuthNum").Text = "PA123";
                Tab(form, 5);
                Click(form, "btnSave");
            }

            DataRow job = ro.GetJobDataRow(1);
            // Category 10 with cause F062 is expected back as complaint code C101, and technician
            // [07] as GMIN G07.
            Assert.Equal("ZREG C101 J6342 G07", job["Transaction_Type"] + " " + job["Complaint_Code"] + " " + job["Labor_Op"] + " " + job["TechGMIN"]);
            Assert.Equal("GMPreAuth PA123", job["Comment_Type"] + " " + job["PreAuthNumber"]);
            Assert.Equal(1.5m, ro.GetJobLaborDataRowByType(1, "BASE")["Time"]);
            // 180 is 1.5 base hours at 120 an hour, the same rate that gives 288.00 for 2.4 hours
            // in the other-labour test.
            Assert.Equal(180m, Convert.ToDecimal(job["LineTotal"]));
        }

        [Fact]
        public void StoryIsSplitIntoComplaintCauseAndCorrection()
        {
            using (FrmJob form = NewJob(NewRo(), "ZREG"))
            {
                string[] parts = { "Noise when cold.", "Pump bearing worn.", "Replaced pump." };
                string[] boxes = { "txtCCC_CompDescription", "txtCCC_CauseDescription", "txtCCC_CorrectionDescription" };
                Tab(form, 1);
                // The whole story goes into the complaint box, with its parts joined by spaces,
                // before it is split.
                Get<RichTextBox>(form, boxes[0]).Text = string.Join(" ", parts);
                Answer(() => Click(form, "btnSplitStory"), dialog =>
                {
                    TextBox story = (TextBox)dialog.Controls.Find("txtStory", true)[0];
                    string[] buttons = { "btnComplaint", "btnCause", "btnCure" };
                    for (int i = 0; i < 3; i++)
                    {
                        // Each part is selected in the dialog's story by its position, then sent
                        // to complaint, cause or cure in that order.
                        story.Select(story.Text.IndexOf(parts[i]), parts[i].Length);
                        ((Button)dialog.Controls.Find(buttons[i], true)[0]).PerformClick();
                    }
                    dialog.AcceptButton.PerformClick();
                });

                Assert.Equal(parts, boxes.Select(b => Get<RichTextBox>(form, b).Text));
            }
        }

        [Fact]
        public void OtherLabourTimeAddsUpAndIsSavedWithTheBaseTime()
        {
            RepairOrderData ro = NewRo();
            using (FrmJob form = NewJob(ro, "ZREG"))
            {
                FillRegular(form);
                Tab(form, 2);
                // Two other-labour entries, N2020 at 0.4 and T1000 at 0.3, are each saved to the
                // list.
                foreach (string[] other in new[] { new[] { "N2020", "0.4" }, new[] { "T1000", "0.3" } })
                {
                    Get<TextBox>(form, "txtL_OtherLaborOp").Text = other[0];
                    Get<UltraMaskedEdit>(form, "txtL_OtherTime").Value = other[1];
                    Click(form, "btnL_Save");
                }
                // An entry picked from the list is amended in place.
                Get<ListBox>(form, "lbL_OtherTimeList").SelectedIndex = 0;
                // With the first entry selected, 0.6 replaces its 0.4, so the list keeps two
                // entries.
                Get<UltraMaskedEdit>(form, "txtL_OtherTime").Value = "0.6";
                Click(form, "btnL_Save");
                Assert.Equal(2, Get<ListBox>(form, "lbL_OtherTimeList").Items.Count);
                Tab(form, 5);
                // 1.5 base + 0.6 + 0.3 = 2.4 hours, and 2.4 × 120 = 288.00.
                Assert.Equal("288.00", Get<TextBox>(form, "txtPR_Labor").Text);
                Click(form, "btnSave");
            }

            // The labour rows come back in order: the base time, then the amended first entry,
            // then the second entry.
            Assert.Equal(new[] { "BASE 1.5", "Other 0.6", "Other 0.3" }, ro.GetLaborForJob(1).Rows.Cast<DataRow>().Select(r => r["Time_Type"] + " " + r["Time"]));
        }

        [Fact]
        public void PartIsSavedAsTheCausalPart()
        {
            RepairOrderData ro = NewRo();
            using (FrmJob form = NewJob(ro, "ZREG"))
            {
                FillRegular(form);
                Tab(form, 3);
                // The part is marked causal before it is saved, and the job's Failed_Part is
                // expected to take its number.
                Get<CheckBox>(form, "chkP_CausalPart").Checked = true;
                Get<MaskedTextBox>(form, "txtP_PartNum").Text = "12345678";
                Get<MaskedTextBox>(form, "txtP_PartQty").Text = "2";
                Get<UltraMaskedEdit>(form, "txtP_Cost").Value = 48.25m;
                Click(form, "btnP_Save");
                Tab(form, 5);
                // 2 × 48.25 = 96.50.
                Assert.Equal("96.50", Get<TextBox>(form, "txtPR_Parts").Text);
                Click(form, "btnSave");
            }

            DataRow part = ro.GetPartsForJob(1).Rows.Cast<DataRow>().Single();
            Assert.Equal("12345678 2 48.25 True", part["Item_ID"] + " " + part["Item_Quantity"] + " " + part["Part_Cost"] + " " + part["Failed_Part"]);
            Assert.Equal("12345678", ro.GetJobDataRow(1)["Failed_Part"]);
        }

        [Fact]
        public void NetItemIsSavedOnceItsRequiredFieldsAreFilled()
        {
            RepairOrderData ro = NewRo();
            using (FrmJob form = NewJob(ro, "ZREG"))
            {
                FillRegular(form);
                Tab(form, 4);
                Select(Get<UltraComboEditor>(form, "cmbNI_NetItemType"), "Car Rental");
                Control.ControlCollection fields = Get<Panel>(form, "panNetItems").Controls;
                // Car Rental puts its own field controls into panNetItems; each is found by type
                // and filled through its setter.
                fields.OfType<Net_Item>().Single().Set_NetItemAmt("150");
                fields.OfType<InvoiceNum>().Single().Set_InvoiceNumber("INV-77");
                fields.OfType<RentalDays>().Single().Set_Days("3");
                // Amount, invoice and days alone leave save disabled; the rental reason is the
                // last field needed.
                Assert.False(Get<Button>(form, "btnNI_Save").Enabled);
                fields.OfType<TALRARA.UserControls.RentalReason>().Single().SetReason("02");
                Assert.True(Get<Button>(form, "btnNI_Save").Enabled);
                Click(form, "btnNI_Save");
                Click(form, "btnSave");
            }

            DataRow item = ro.GetNetItemsForJob(1).Rows.Cast<DataRow>().Single();
            Assert.Equal("NIC 150.00 INV-77 3 02", item["Service_Code"] + " " + item["Total_Cost"] + " " + item["Invoice_Number"] + " " + item["Rental_Days"] + " " + item["Rental_Reason"]);
        }

        [Fact]
        public void SubletIsAssignedToANetItem()
        {
            RepairOrderData ro = NewRo();
            // An unassigned sublet (AssignedStatus 0) on job 1 of this order, costing 50 and sold
            // at 65.
            Sql("INSERT INTO Sublets (JobNum, RONum, ROOpenDate, BAC, SubNum, SubVendor, SubLaborOp, SubCost, SubSale, AssignedStatus) VALUES (1, '12345', @p1, @p0, 1, 'ACME TOWING', '', 50, 65, 0)", ro.BAC, DateTime.Today);
            using (FrmJob form = NewJob(ro, "ZREG"))
            {
                FillRegular(form);
                Tab(form, 4);
                // The warning panel shows while the sublet is unassigned and must hide once it is
                // assigned.
                Assert.True(Get<Panel>(form, "panWarning").Visible);
                Answer(() => Click(form, "btnNI_Assign"), dialog =>
                {
                    ((ListBox)dialog.Controls.Find("lstSublets", true)[0]).SelectedIndex = 0;
                    // In the dialog, the first sublet is picked and assigned to Towing, and the
                    // dialog is then closed by hand.
                    Select((ComboBox)dialog.Controls.Find("cmbNetItem", true)[0], "Towing");
                    ((Button)dialog.Controls.Find("btnAssign", true)[0]).PerformClick();
                    dialog.Close();
                });

                Assert.False(Get<Panel>(form, "panWarning").Visible);
                // Net item lines have a fixed width: the name is padded to 60 characters and the
                // amount right-aligned in 20. The amount is the sale price 65.00, not the cost 50.
                Assert.Equal("Towing".PadRight(60) + "65.00".PadLeft(20), Get<ListBox>(form, "lboNetItems").Items.Cast<string>().Single());
                Tab(form, 5);
                Click(form, "btnSave");
            }

            // The repair order is saved as the repair-order screen saves it.
            ro.Save(ro.BAC, "12345", DateTime.Today.ToString(), ro.BAC);
            // Towing is stored under service code NIT for this BAC, at the 65.00 sale price.
            DataRow item = MSSQLDbHelper.ExecuteDataTable("SELECT ServiceCode, TotalCost FROM ServiceNetItems WHERE BAC = @BAC", new[] { new SqlParameter("@BAC", ro.BAC) }).Rows.Cast<DataRow>().Single();
            Assert.Equal("NIT 65.00", string.Format("{0} {1:0.00}", item[0], item[1]));
        }

        [Fact]
        public void AttachmentIsAskedForByTheClaimCategoryRule()
        {
            using (FrmJob form = NewJob(NewRo(), "ZREG"))
            {
                CheckBox goodwill = Get<CheckBox>(form, "chkG_Flag1");
                // The goodwill box is tagged GW. Checking it must make the attachment panel
                // visible on tab 5, where it was hidden before.
                Assert.Equal("GW", goodwill.Tag);
                Tab(form, 5);
                Assert.False(Get<Panel>(form, "panAttachment").Visible);
                Tab(form, 0);
                goodwill.Checked = true;
                Tab(form, 5);
                Assert.True(Get<Panel>(form, "panAttachment").Visible);
            }
        }

        [Fact]
        public void PaintCostIsAddedToOrReplacesThePaintMaterial()
        {
            using (FrmJob form = NewJob(NewRo(), "ZREG"))
            {
                ListBox items = Get<ListBox>(form, "lboNetItems");
                // The first cost, 45.00, is taken with no dialog.
                Call(form, "ProcessPaintCost", "45.00");
                // A second cost asks how to handle it; OK adds it, giving 45 + 20 = 65.00 on the
                // single paint line.
                Answer(() => Call(form, "ProcessPaintCost", "20.00"), dialog => dialog.DialogResult = DialogResult.OK);
                Assert.EndsWith(" 65.00", items.Items.Cast<string>().Single());
                // Yes replaces the paint cost instead, leaving 10.00 as the only line.
                Answer(() => Call(form, "ProcessPaintCost", "10.00"), dialog => dialog.DialogResult = DialogResult.Yes);
                Assert.EndsWith(" 10.00", items.Items.Cast<string>().Single());
            }
        }

        [Fact]
        public void TransportDamageNeedsItsDeliveryFieldsAndHasNoPartsTab()
        {
            using (FrmJob form = NewJob(NewRo(), "ZTPT"))
            {
                // For ZTPT the labour and net item tabs are enabled, but the parts tab (3) is not.
                UltraTabControl tabs = Get<UltraTabControl>(form, "tabClaimEntry");
                Assert.True(tabs.Tabs[2].Enabled);
                Assert.False(tabs.Tabs[3].Enabled);
                Assert.True(tabs.Tabs[4].Enabled);
                Tab(form, 2);
                Get<TextBox>(form, "txtL_LaborCode").Text = "T1000";
                Get<UltraMaskedEdit>(form, "txtL_BaseLaborTime").Value = 1.0m;
                Tab(form, 0);
                Get<TextBox>(form, "txtG_Carrier").Text = "CARRIER";
                Get<TextBox>(form, "txtG_DamageCode").Text = "D1";
                Get<UltraDateTimeEditor>(form, "dtG_ReceiptDate").Value = DateTime.Today;
                Call(form, "CanSave");
                // With carrier, damage code and receipt date but no receipt number, save stays
                // disabled; adding the receipt number alone enables it.
                Assert.False(Get<Button>(form, "btnSave").Enabled);
                Get<TextBox>(form, "txtG_ReceiptNum").Text = "R-1";
                Call(form, "CanSave");
                Assert.True(Get<Button>(form, "btnSave").Enabled);
            }
        }
    }
}

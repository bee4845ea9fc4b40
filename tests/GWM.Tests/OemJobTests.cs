using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using TALRARA;
using TALRARA.Attachment;
using TALRARA.Claim.Send;
using TALRARA.Common;
using TALRARA.Communications;
using TALRARA.Setup;
using Xunit;

namespace GWM.Tests
{
    /// <summary>
    /// The OEM message jobs against the OEM service, DMS and FTP stand-ins. In the "SetupData"
    /// collection because the summary test sets the dealer's BAC in the shared settings.
    /// </summary>
    [Collection("SetupData")]
    public class OemJobTests
    {
        /// <summary>
        /// The program writes its messages under XML\ of the current folder, which the install
        /// has; under Mono the program's own VerifyXmlDirectory makes a folder named "XML\".
        /// </summary>
        static OemJobTests()
        {
            // This runs once, before the first test of the class; CreateDirectory does nothing
            // when the folder already exists.
            Directory.CreateDirectory("XML");
        }

        private static string Unique()
        {
            // The "N" format gives 32 hex digits without dashes, and the first six are
            // upper-cased: a Guid beginning 3f9a1c0b gives "3F9A1C". This serves as RO number, BAC
            // and file-name part.
            return Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
        }

        private static object Scalar(string sql, params object[] values)
        {
            using (SqlConnection cn = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                cn.Open();
                SqlCommand cm = new SqlCommand(sql, cn);
                for (int i = 0; i < values.Length; i++)
                    cm.Parameters.AddWithValue("@p" + i, values[i]);
                return cm.ExecuteScalar();
            }
        }

        /// <summary>
        /// A ready repair order of the BAC, with one ready warranty job per line number given, each
        /// with two parts at 40.00 and 1.5 hours of labour.
        /// </summary>
        private static string ReadyRo(string bac, params int[] jobs)
        {
            string ro = Unique();
            // The same date is bound again as each job's CompletionDate (@p1), and the reply in
            // the receivable test gives it as RepairOrderOpenedDate.
            DateTime opened = DateTime.Today.AddDays(-3);
            // The mileage 1200 in unit 'M' is what the summary test expects back as Odometer and
            // OdometerUnits.
            Scalar("INSERT INTO RepairOrder (RONum, ROOpenDate, BAC, VIN, MilageIn, MilageInUnit, Name, ROStatus) VALUES (@p0, @p1, @p2, '1G1ZT51806F100001', 1200, 'M', 'Pat Owner', 'R')", ro, opened, bac);
            foreach (int job in jobs)
            {
                // LineTotal 80.00 equals the part row inserted next: ItemQty 2 times PartsPrice
                // 40.00.
                Scalar("INSERT INTO RepairOrderJob (RONum, ROOpenDate, BAC, JobNum, TransactionType, Status, LineTotal, LaborOp, CompletionDate) VALUES (@p0, @p1, @p2, @p3, 'ZREG', 'R', 80.00, 'N2010', @p1)", ro, opened, bac, job);
                Scalar("INSERT INTO ServiceParts (RONum, ROOpenDate, BAC, JobNum, ItemID, ItemQty, PartsPrice) VALUES (@p0, @p1, @p2, @p3, '12345678', 2, 40.00)", ro, opened, bac, job);
                Scalar("INSERT INTO ServiceLabor (RONum, ROOpenDate, BAC, JobNum, LaborId, LaborOperationIDType, LaborOperationID, LaborAllowanceHours) VALUES (@p0, @p1, @p2, @p3, 1, 'BASE', 'N2010', 1.5)", ro, opened, bac, job);
                // ClaimNumber starts empty; the summary test checks that it is filled in once the
                // transaction summary is processed.
                Scalar("INSERT INTO WarrantyClaim (RONum, ROOpenDate, BAC, JobNum, ClaimNumber, ClaimType, Cust_Part) VALUES (@p0, @p1, @p2, @p3, '', 'ZREG', 0)", ro, opened, bac, job);
            }
            return ro;
        }

        private static string Bac()
        {
            string bac = Unique();
            // Unlike the bare Unique BAC used by the first test, this one has a BACInfo row.
            Scalar("INSERT INTO BACInfo (BAC, LanguageCode, BusinessUnit) VALUES (@p0, 'en-US', '')", bac);
            return bac;
        }

        /// <summary>
        /// Runs the action, answering OK to each modal dialog it opens on this thread; returns
        /// each dialog's type and texts.
        /// </summary>
        private static List<string> Answer(Action action)
        {
            List<string> seen = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            // This is the WinForms timer, so it ticks on this thread, and only while a message
            // loop runs. Each modal dialog's ShowDialog runs such a loop while the action is
            // blocked in it.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Modal leaves out the tested form itself, which is opened with Show.
                    // InvokeRequired leaves out forms of other threads. answered.Add is false for
                    // a form already handled, so a dialog that is still closing is not recorded
                    // twice. ToList snapshots the list before any dialog is answered.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.InvokeRequired && answered.Add(f)).ToList())
                    {
                        seen.Add(dialog.GetType().Name + ": " + Texts(dialog));
                        // Setting DialogResult on a modal form makes its ShowDialog return OK once
                        // control is back in the dialog's loop.
                        dialog.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                // The action runs on the calling thread; if it opens no dialog, the timer never
                // ticks and the list comes back empty.
                action();
            }
            return seen;
        }

        private static string Texts(Control control)
        {
            // Depth-first: the control's own text, then each child's texts, joined by spaces. A
            // dialog "Error" holding only a label "Failed" gives "Error Failed ", with a trailing
            // space.
            return control.Text + " " + string.Join(" ", control.Controls.Cast<Control>().Select(Texts));
        }

        /// <summary>
        /// Sends the given ready repair orders, and no other, from the send-claims window.
        /// </summary>
        private static List<string> SendClaims(params string[] ros)
        {
            using (FrmSendClaims form = new FrmSendClaims())
            {
                // Show raises the form's Load before the grid's DataSource is read below.
                form.Show();
                // A row's dosend is true only when its ronum is one of ros, so orders left by
                // other tests are unticked and stay unsent.
                foreach (DataRow row in ((DataTable)form.grdRolist.DataSource).Rows)
                    row["dosend"] = ros.Contains(row["ronum"].ToString());
                form.txtUserName.Text = "testuser";
                form.txtPassword.Text = "testpass";
                return Answer(form.btnSend.PerformClick);
            }
        }

        private static string[] Receivables(string ro)
        {
            string data = Path.Combine(Environment.GetEnvironmentVariable("AVB_ROOT"), "ASIP", "DATA");
            // The name is compared upper-cased, so aawrec.dat and AAWREC.DAT are both found.
            // Without such a file, the order has no receivables.
            string file = Directory.GetFiles(data).FirstOrDefault(f => Path.GetFileName(f).ToUpper() == "AAWREC.DAT");
            // An order's records are the lines containing "|RO=" followed by its number, found by
            // substring match.
            return file == null ? new string[0] : File.ReadAllLines(file).Where(l => l.Contains("|RO=" + ro)).ToArray();
        }

        private static string Field(string record, string name)
        {
            // Takes the first '|'-separated field that begins with name= and returns the rest,
            // trimmed: PAID in "JOB=1|PAID=115.00 " gives "115.00". First throws when no field has
            // that name.
            return record.Split('|').First(f => f.StartsWith(name + "=")).Substring(name.Length + 1).Trim();
        }

        [Fact]
        public void ReadyRepairOrdersAreSentPrintedAndMarkedSubmitted()
        {
            TestDb.Ensure();
            // A bare BAC, with no BACInfo row.
            string bac = Unique();
            string[] ros = { ReadyRo(bac, 1), ReadyRo(bac, 1) };
            // An earlier, printed order of the same number keeps its own status.
            DateTime earlier = DateTime.Today.AddDays(-30);
            // This order has the same RONum and BAC but was opened 30 days earlier, with status
            // 'P'. The queries below tell the two apart by ROOpenDate.
            Scalar("INSERT INTO RepairOrder (RONum, ROOpenDate, BAC, ROStatus) VALUES (@p0, @p1, @p2, 'P')", ros[0], earlier, bac);
            Scalar("INSERT INTO RepairOrderJob (RONum, ROOpenDate, BAC, JobNum, Status) VALUES (@p0, @p1, @p2, 1, 'P')", ros[0], earlier, bac);

            List<string> dialogs = SendClaims(ros);

            // The receipt goes to the printer through the print dialog (Mono's PrintDialog form).
            Assert.Equal(new[] { "DialogForm" }, dialogs.Select(d => d.Split(':')[0]));
            string claims = File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("STANDIN_DIR"), "oem", "claims.txt"));
            foreach (string ro in ros)
            {
                Assert.Contains("\t" + ro + "\t", claims);
                // Once sent, the newer order's job is 'U', its ROStatus is empty and
                // ClaimSubmittedDate holds a date.
                Assert.Equal("U", Scalar("SELECT Status FROM RepairOrderJob WHERE RONum = @p0 AND ROOpenDate > @p1", ro, earlier));
                Assert.Equal("", Scalar("SELECT ROStatus FROM RepairOrder WHERE RONum = @p0 AND ROOpenDate > @p1", ro, earlier));
                Assert.IsType<DateTime>(Scalar("SELECT ClaimSubmittedDate FROM RepairOrder WHERE RONum = @p0 AND ROOpenDate > @p1", ro, earlier));
            }
            // The earlier order with the same number is left at 'P', so the send changed only the
            // newer one.
            Assert.Equal("P", Scalar("SELECT ROStatus FROM RepairOrder WHERE RONum = @p0 AND ROOpenDate = @p1", ros[0], earlier));
            // The vehicle is the OEM's own.
            Assert.Matches("OtherOEMVehicle[^>]*>0<", File.ReadAllText(XmlFileNames.ProcessRepairOrder));
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheLoginMessage()
        {
            TestDb.Ensure();
            XmlFileNames.VerifyXmlDirectory();
            // Writes the GetStandardCodes request that Communications then posts.
            new clsSUpdate().CreateFile(XmlFileNames.GetStandardCodes);
            CacheManager.Username = "testuser";
            CacheManager.Password = "wrong";
            bool sent = true;

            // sent starts true, so the assertion below proves that Communications itself returned
            // false.
            List<string> dialogs = Answer(() => sent = ClsCommunications.Communications(XmlFileNames.GetStandardCodes, XmlFileNames.ReceivedStandardCodes, "GetStandardCodes"));

            Assert.False(sent);
            // Exactly one dialog appears, and it carries the login message.
            Assert.Contains("The username or password was entered incorrectly.", Assert.Single(dialogs));
        }

        /// <summary>
        /// Posts a request from a domain of its own, whose appSettings point the OEM service at a
        /// closed port (appSettings cannot be changed in a running domain).
        /// </summary>
        public class ClosedPortSend : MarshalByRefObject
        {
            /// <summary>
            /// Set by the lambda inside the other domain and read through the proxy after Send
            /// returns.
            /// </summary>
            public bool Sent;

            public List<string> Send()
            {
                // Static state is per domain, so the database setup and the credentials are made
                // again inside this domain.
                TestDb.Ensure();
                new clsSUpdate().CreateFile(XmlFileNames.GetStandardCodes);
                CacheManager.Username = "testuser";
                CacheManager.Password = "testpass";
                return Answer(() => Sent = ClsCommunications.Communications(XmlFileNames.GetStandardCodes, XmlFileNames.ReceivedStandardCodes, "GetStandardCodes"));
            }
        }

        [Fact]
        public void NoConnectionIsReportedAndLogged()
        {
            TestDb.Ensure();
            // The count is taken before the send, so the final check demands exactly one new
            // WebException row.
            int logged = Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Exceptions WHERE ErrorType = 'WebException'"));
            string config = Path.GetTempFileName();
            // Copies the test assembly's config, replacing the OEM service URL wherever it appears
            // with loopback port 9, where nothing is expected to listen, so the request fails.
            File.WriteAllText(config, File.ReadAllText(typeof(OemJobTests).Assembly.Location + ".config").Replace(ConfigurationManager.AppSettings["OemProxyUrl"], "http://127.0.0.1:9/"));
            // The new domain shares the base folder, so it loads the same assemblies, but it reads
            // the temporary config.
            AppDomain domain = AppDomain.CreateDomain("Closed port", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            // The object is built in the new domain; the caller holds a proxy, and Send runs
            // there.
            ClosedPortSend send = (ClosedPortSend)domain.CreateInstanceAndUnwrap(typeof(ClosedPortSend).Assembly.FullName, typeof(ClosedPortSend).FullName);
            List<string> dialogs = send.Send();
            bool sent = send.Sent;
            // Sent is read before the unload, because the proxy stops working once its domain is
            // unloaded.
            AppDomain.Unload(domain);

            Assert.False(sent);
            // The only dialog is a form whose type name starts with frmErr.
            Assert.StartsWith("frmErr", Assert.Single(dialogs));
            Assert.Equal(logged + 1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Exceptions WHERE ErrorType = 'WebException'")));
        }

        /// <summary>
        /// A file the OEM service stand-in reads, as shipped in its folder.
        /// </summary>
        private static string Stub(string name)
        {
            // Climbs five folders from the test assembly's folder into stubs/OemService, so it
            // depends on the build output staying at that depth.
            return Path.Combine(Path.GetDirectoryName(typeof(OemJobTests).Assembly.Location), "../../../../../stubs/OemService", name);
        }

        [Fact]
        public void TransactionSummaryStoresTheDispositionsOfTheSentClaims()
        {
            TestDb.Ensure();
            string bac = Bac();
            // The first order has jobs 1 and 2 and the second only job 1, so there are three jobs
            // in all.
            string[] ros = { ReadyRo(bac, 1, 2), ReadyRo(bac, 1) };
            SendClaims(ros);
            string defaultBac = GWMConfigManager.Settings.BACCode;
            List<string> dialogs;
            try
            {
                // Restored in finally, so later tests see the default BAC even when this one
                // fails.
                GWMConfigManager.Settings.BACCode = bac;
                using (FrmTransSum form = new FrmTransSum())
                {
                    form.Show();
                    form.txtUserName.Text = "testuser";
                    form.txtPassword.Text = "testpass";
                    // Request fetches the summary and Print All prints it; the dialogs of both
                    // clicks are collected.
                    dialogs = Answer(form.btnRequest.PerformClick);
                    dialogs.AddRange(Answer(form.btnPrintAll.PerformClick));
                }
            }
            finally
            {
                GWMConfigManager.Settings.BACCode = defaultBac;
            }

            // All three dialogs are print dialogs, and there are no others, so no error dialog
            // appeared.
            Assert.Equal(3, dialogs.Count(d => d.StartsWith("DialogForm")));
            Assert.Equal(3, dialogs.Count);
            foreach (string ro in ros)
            {
                // Every sent order is accepted and paid, its job goes to 'P', it gets a claim
                // number, and each of its receivables carries that number as CLMNO.
                Assert.Equal("Accepted and Paid", Scalar("SELECT Status FROM DispositionReasons WHERE RONum = @p0", ro));
                Assert.Equal("P", Scalar("SELECT Status FROM RepairOrderJob WHERE RONum = @p0", ro));
                string claim = (string)Scalar("SELECT ClaimNumber FROM WarrantyClaim WHERE RONum = @p0", ro);
                Assert.NotEqual("", claim);
                Assert.All(Receivables(ro), r => Assert.Equal(claim, Field(r, "CLMNO")));
                Assert.Equal(1200, Convert.ToInt32(Scalar("SELECT Odometer FROM TransactionSummary WHERE RONum = @p0", ro)));
                Assert.Equal("M", Scalar("SELECT OdometerUnits FROM TransactionSummary WHERE RONum = @p0", ro));
            }
            // The two-job claim is paid the sum of its jobs, each with its labour at the dealer's rate.
            decimal rate = decimal.Parse(File.ReadLines(Stub("laborrates.txt")).Single(l => l.StartsWith("*:")).Substring(2), CultureInfo.InvariantCulture);
            // Two jobs of 1.5 hours at the '*:' rate from laborrates.txt: at a rate of 100.00 this
            // gives 2 × 1.5 × 100.00 = 300.00. The 40.00 parts are not in the expected sum.
            Assert.Equal(2 * 1.5m * rate, Scalar("SELECT ToBePaidAmt FROM TransactionSummary WHERE RONum = @p0", ros[0]));
            // The two-job order gets one receivable per job.
            Assert.Equal(2, Receivables(ros[0]).Length);
        }

        [Fact]
        public void ReceivableIsWrittenOnlyForAcceptedAndPaidLinesWithTheirAdjustments()
        {
            TestDb.Ensure();
            string bac = Bac();
            // Opened three days ago, which matches the RepairOrderOpenedDate in the reply below.
            string ro = ReadyRo(bac, 1, 2);
            // The slots are {0} job number, {1} approved amount, {2} adjustment elements and {3}
            // disposition status.
            string job = "<s:Job><s:JobNumber>{0}</s:JobNumber><s:ApprovedAmount>{1}</s:ApprovedAmount>{2}<s:DispositionReason><s:DispositionStatus>{3}</s:DispositionStatus></s:DispositionReason></s:Job>";
            string adjustments = "<s:AdjustmentReason><s:AdjustedReason>Deductible</s:AdjustedReason><s:AdjustedAmount>50.00</s:AdjustedAmount></s:AdjustmentReason>"
                + "<s:AdjustmentReason><s:AdjustedReason>Customer Participation</s:AdjustedReason><s:AdjustedAmount>25.00</s:AdjustedAmount></s:AdjustmentReason>"
                + "<s:AdjustmentReason><s:AdjustedReason>Parts Price</s:AdjustedReason><s:AdjustedAmount>10.00</s:AdjustedAmount></s:AdjustmentReason>";
            string reply = Path.GetTempFileName();
            // A STAR ShowServiceProcessingAdvisory for this BAC and order. Job 1 is accepted and
            // paid 115.00 with the three adjustments; job 2 is rejected at 0.00.
            File.WriteAllText(reply, "<s:ShowServiceProcessingAdvisory xmlns:s=\"http://www.starstandards.org/STAR\"><s:DataArea><s:ServiceProcessingAdvisory><s:Header>"
                + "<s:SecondaryDealerNumber>" + bac + "</s:SecondaryDealerNumber><s:Disposition><s:ProcessDate>" + DateTime.Today.ToString("yyyy-MM-dd") + "</s:ProcessDate>"
                + "<s:RepairOrder><s:DocumentId>" + ro + "</s:DocumentId><s:RepairOrderOpenedDate>" + DateTime.Today.AddDays(-3).ToString("yyyy-MM-dd") + "</s:RepairOrderOpenedDate>"
                + "<s:WarrantyClaim><s:ClaimType>ZREG</s:ClaimType><s:OEMClaimNumber>C" + ro + "</s:OEMClaimNumber><s:OEMClaimVersionNumber>1</s:OEMClaimVersionNumber>"
                + string.Format(job, 1, "115.00", adjustments, "Accepted and Paid") + string.Format(job, 2, "0.00", "", "Rejected")
                + "</s:WarrantyClaim></s:RepairOrder></s:Disposition></s:Header></s:ServiceProcessingAdvisory></s:DataArea></s:ShowServiceProcessingAdvisory>");
            clsRTransSum summary = new clsRTransSum();

            Assert.True(summary.LoadFile(reply));
            // Processing the summary must open no dialog at all.
            Assert.Empty(Answer(() => modTransSum.ProcessTransSummary(summary)));

            // The paid job goes to 'P' and the rejected job to 'E'.
            Assert.Equal("P", Scalar("SELECT Status FROM RepairOrderJob WHERE RONum = @p0 AND JobNum = 1", ro));
            Assert.Equal("E", Scalar("SELECT Status FROM RepairOrderJob WHERE RONum = @p0 AND JobNum = 2", ro));
            // Only the accepted and paid job gets a receivable.
            string record = Assert.Single(Receivables(ro));
            // DED is Deductible plus Customer Participation, 50.00 + 25.00 = 75.00, and ADJ is the
            // Parts Price adjustment of 10.00, beside PAID 115.00 for JOB 1.
            Assert.Equal(new[] { "1", "115.00", "75.00", "10.00" }, new[] { "JOB", "PAID", "DED", "ADJ" }.Select(f => Field(record, f)));
        }

        [Fact]
        public void AttachmentIsSentAndItsReplyRead()
        {
            TestDb.Ensure();
            string file = Path.Combine(Path.GetTempPath(), "photo" + Unique() + ".jpg");
            File.WriteAllBytes(file, new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 });
            List<string> dialogs;
            using (FrmAttach form = new FrmAttach())
            {
                form.Show();
                // The claim number is entered as text with its leading zeros.
                form.txtNumber.Text = "00000042";
                form.txtFile.Text = file;
                form.txtUserName.Text = "testuser";
                form.txtPassword.Text = "testpass";
                dialogs = Answer(form.btnSend.PerformClick);
            }

            // The single dialog names the file and an eight-digit attachment number.
            Assert.Matches("The OEM received " + Path.GetFileName(file) + @" as attachment \d{8}\.", Assert.Single(dialogs));
        }

        [Fact]
        public void StandardCodesReplaceTheCodeTables()
        {
            TestDb.Ensure();
            string stale = "Z" + Unique();
            // An en-US code that the update must remove.
            Scalar("INSERT INTO TransactionCodes (TransactionCode, LanguageCode, Description) VALUES (@p0, 'en-US', 'gone after the update')", stale);
            List<string> dialogs;
            using (FrmStandardCodes form = new FrmStandardCodes())
            {
                form.Show();
                form.txtUserName.Text = "testuser";
                form.txtPassword.Text = "testpass";
                // The update runs twice, and each run must report success on its own.
                dialogs = Answer(form.btnUpdate.PerformClick);
                dialogs.AddRange(Answer(form.btnUpdate.PerformClick));
            }

            Assert.Equal(2, dialogs.Count);
            Assert.All(dialogs, d => Assert.Contains("The standard codes were updated.", d));
            // Null, because the stale row is gone.
            Assert.Null(Scalar("SELECT Description FROM TransactionCodes WHERE TransactionCode = @p0", stale));
            // The French description shows that the update loaded the fr-CA rows too.
            Assert.Equal("Garantie régulière", Scalar("SELECT Description FROM TransactionCodes WHERE TransactionCode = 'ZREG' AND LanguageCode = 'fr-CA'"));
        }

        [Fact]
        public void ChangedAttachRulesReplaceTheOldOnesOnTheNextUpdate()
        {
            TestDb.Ensure();
            // The changed copy is written here and deleted in finally.
            string changed = Path.Combine(Environment.GetEnvironmentVariable("STANDIN_DIR"), "oem", "StandardCodes.xml");
            // The Net Item values of rule 2, sorted so the comparisons do not depend on row order.
            Func<IEnumerable<object>> netItems = () => MSSQLDbHelper.ExecuteDataTable("SELECT FieldValue FROM ClaimAttachRules_DataElement_Value WHERE RuleId = 2 AND FieldName = 'Net Item' ORDER BY FieldValue", null).Rows.Cast<DataRow>().Select(r => r[0]);
            // Opens the form, logs in, clicks Update and demands a single success dialog.
            Action update = () =>
            {
                using (FrmStandardCodes form = new FrmStandardCodes())
                {
                    form.Show();
                    form.txtUserName.Text = "testuser";
                    form.txtPassword.Text = "testpass";
                    Assert.Contains("The standard codes were updated.", Assert.Single(Answer(form.btnUpdate.PerformClick)));
                }
            };
            try
            {
                update();
                Assert.Equal(new[] { "NIC", "NIT" }, netItems());

                // The OEM service hands out the data file of its data folder first.
                File.WriteAllText(changed, File.ReadAllText(Stub("StandardCodes.xml")).Replace("<Values>NIC</Values><Values>NIT</Values>", "<Values>NIF</Values>"));
                update();
                // After the change only NIF is left, so the old values were replaced rather than
                // merged.
                Assert.Equal(new[] { "NIF" }, netItems());
            }
            finally
            {
                // Deleting the changed file and updating again restores the shipped rule values
                // for other tests, even when an assertion above failed.
                File.Delete(changed);
                update();
            }
        }

        [Fact]
        public void DiagnosticsAreZippedAndUploaded()
        {
            TestDb.Ensure();
            string id = Unique();
            // The same id in both messages lets the zip's Exceptions.xml be checked for these two
            // entries.
            modComm.HandleException(new InvalidOperationException("first " + id), "Diagnostics", false);
            modComm.HandleException(new InvalidOperationException("second " + id), "Diagnostics", false);
            string ftp = Path.Combine(Environment.GetEnvironmentVariable("STANDIN_DIR"), "ftp");
            // The FTP folder is listed first, so the upload shows as the one new file.
            string[] before = Directory.GetFiles(ftp);

            // The upload must run without any dialog.
            List<string> dialogs = Answer(ExceptionTracker.SendExceptionsToZALDETIA);

            Assert.Empty(dialogs);
            string zip = Assert.Single(Directory.GetFiles(ftp).Except(before));
            using (ZipFile archive = new ZipFile(zip))
            {
                // Sorted by name, the zip holds exactly BODErrors.xml and Exceptions.xml.
                Assert.Equal(new[] { "BODErrors.xml", "Exceptions.xml" }, archive.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n));
                string exceptions = new StreamReader(archive.GetInputStream(archive.GetEntry("Exceptions.xml"))).ReadToEnd();
                Assert.Contains("first " + id, exceptions);
                Assert.Contains("second " + id, exceptions);
            }
        }
    }
}

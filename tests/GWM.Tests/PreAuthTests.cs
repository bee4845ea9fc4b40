/*
 * Drives the pre-authorisation screen FrmPreAuth, and the status screen FrmPAStatus, through their
 * controls and private handlers in a live WinForms session against the database in
 * GWMConfigManager.ConnectionString. Each test opens a form through NewForm. NewForm first loads
 * the standard codes, once per run, and then gives the form a fresh BAC by swapping the shared
 * BACCode setting only while the form loads. Fill keys a full request. Answer and Submit run a
 * click while a timer answers the modal dialogs it raises, so that the click can return. Results
 * are read back from controls, the database and the preauths.txt file under STANDIN_DIR.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using TALRARA;
using TALRARA.Common;
using TALRARA.PreAuth.Request;
using TALRARA.PreAuth.Status;
using TALRARA.UserControls;
using Xunit;

namespace GWM.Tests
{
    /// <summary>
    /// The pre-authorisation screen and the status request, against the SQL Server and OEM
    /// service stand-ins. In the "SetupData" collection because it sets the dealer's BAC in the
    /// shared settings and needs the standard codes the OEM tests reload.
    /// </summary>
    [Collection("SetupData")]
    public class PreAuthTests
    {
        /// <summary>
        /// Static, so the codes load once per test run in this process. It is set only after every
        /// code set has been processed, so if loading throws it stays false and the next test tries
        /// again.
        /// </summary>
        private static bool _CodesLoaded;

        static PreAuthTests()
        {
            // Runs once, before the class is first used. The path is relative to the working
            // directory, and CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory("XML");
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

        private static string Unique()
        {
            // A GUID in N format is 32 hex digits; the first 8 are kept and upper-cased, so each
            // BAC or job card made here differs between tests and runs.
            return Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
        }

        /// <summary>
        /// The standard codes of the OEM service's data file, loaded once through 003's loader.
        /// </summary>
        private static void Codes()
        {
            // Ensure runs on every call, before the flag is checked, so the database is prepared
            // even when the codes were already loaded.
            TestDb.Ensure();
            if (_CodesLoaded)
                return;
            XmlDocument reply = new XmlDocument();
            // The data file is found by walking five folders up from the test assembly's folder,
            // so the build output layout decides whether the path resolves.
            reply.Load(Path.Combine(Path.GetDirectoryName(typeof(PreAuthTests).Assembly.Location), "../../../../../stubs/OemService/StandardCodes.xml"));
            // Each ShowStandardCodes element in that namespace is copied into a document of its
            // own, as the root, before it is passed to ProcessCodes. One file may therefore hold
            // several code sets.
            foreach (XmlNode node in reply.GetElementsByTagName("ShowStandardCodes", "http://www.starstandards.org/STAR"))
            {
                XmlDocument set = new XmlDocument();
                set.AppendChild(set.ImportNode(node, true));
                new Veltario.TALRARA.ProcessStandardCodes().ProcessCodes(set, "StandardCodes.xml", DateTime.Now, GWMConfigManager.ConnectionString);
            }
            _CodesLoaded = true;
        }

        /// <summary>
        /// The screen opened for a BAC of its own (business unit 1000), the dealer's BAC while it
        /// loads.
        /// </summary>
        private static FrmPreAuth NewForm()
        {
            Codes();
            string bac = Unique();
            // The BACInfo row leaves BusinessUnit empty, while BAC_BusinessUnits ties the BAC to
            // unit 1000. That is the single unit the load test expects to see in the business-unit
            // list.
            Scalar("INSERT INTO BACInfo (BAC, LanguageCode, BusinessUnit) VALUES (@p0, 'en-US', '')", bac);
            Scalar("INSERT INTO BAC_BusinessUnits (BAC, BusinessUnit) VALUES (@p0, '1000')", bac);
            // BACCode is swapped only around Show, because the form reads it while loading. The
            // finally block puts the dealer's value back even if loading throws, so other tests in
            // the collection see it unchanged.
            string dealerBac = GWMConfigManager.Settings.BACCode;
            FrmPreAuth form = new FrmPreAuth();
            try
            {
                GWMConfigManager.Settings.BACCode = bac;
                form.Show();
            }
            finally
            {
                GWMConfigManager.Settings.BACCode = dealerBac;
            }
            return form;
        }

        private static T Get<T>(Form form, string name) where T : Control
        {
            // Searches child controls at every depth and casts the first match to T. If nothing
            // matches, the index throws.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Select(ComboBox combo, string prefix)
        {
            // FindString matches the start of an item's text. With no match it returns -1, which
            // clears the selection instead of failing.
            combo.SelectedIndex = combo.FindString(prefix);
        }

        private static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        private static object Call(Form form, string method)
        {
            // Calls a private instance handler by name with the form as sender, as its event
            // would, passing EventArgs.Empty as the second argument.
            return form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the action and hands each modal dialog it opens on this thread to the answer, in
        /// turn; returns the dialogs' type names.
        /// </summary>
        private static string[] Answer(Action action, Action<Form> answer)
        {
            // Dialogs already passed to the answer are remembered, so a dialog that is still open
            // on a later tick is not answered twice.
            var seen = new System.Collections.Generic.List<Form>();
            // A WinForms timer ticks through this thread's message loop. A modal dialog keeps its
            // own loop running while action blocks, so every 100 ms a tick can find the dialog and
            // answer it.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // InvokeRequired being false limits the search to forms created on this
                    // thread. Only visible modal forms that have not been seen qualify.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !f.InvokeRequired && !seen.Contains(f));
                    if (dialog != null)
                    {
                        seen.Add(dialog);
                        answer(dialog);
                    }
                };
                timer.Start();
                action();
            }
            // The type names come out in the order the dialogs were found, and the tests compare
            // that order.
            return seen.Select(f => f.GetType().Name).ToArray();
        }

        /// <summary>
        /// Keys a whole request for the job card: every section, two parts and a car rental.
        /// </summary>
        private static void Fill(FrmPreAuth form, string jobCard)
        {
            // The business unit is set first, because the load test shows that the net item types
            // offered depend on it.
            Get<UltraComboEditor>(form, "cmbBusinessUnit").Value = "1000";
            Get<TextBox>(form, "txtJobCard").Text = jobCard;
            Get<TextBox>(form, "txtContactName").Text = "Pat Owner";
            Get<MaskedTextBox>(form, "txtPhone").Text = "5551234567";
            // Cut to 17 characters: eleven fixed ones, then the job card, then zeros. An
            // eight-character job card keeps only its first six characters. A four-character card
            // such as 4711 is kept whole and followed by two zeros.
            Get<TextBox>(form, "txtVIN").Text = ("1G1ZT51806F" + jobCard + "000000").Substring(0, 17);
            Get<TextBox>(form, "txtOdometer").Text = "1200";
            Get<TextBox>(form, "txtLaborCode").Text = "J6342";
            Get<UltraMaskedEdit>(form, "txtBaseTime").Value = 1.5m;
            Select(Get<ComboBox>(form, "cmbLaborRate"), "STD");
            Select(Get<ComboBox>(form, "cmbCCC_CustCompCategory"), "10");
            Select(Get<ComboBox>(form, "cmbCCC_CauseCode"), "F062");
            Get<RichTextBox>(form, "txtCCC_CompDescription").Text = "Engine noise when cold.";
            Get<RichTextBox>(form, "txtCCC_CauseDescription").Text = "Water pump bearing worn.";
            Get<RichTextBox>(form, "txtCCC_CorrectionDescription").Text = "Replace the water pump.";
            Get<RichTextBox>(form, "txtComments").Text = "Customer waiting.";
            // Each part number is keyed into the single part box and saved before the next, so the
            // parts list ends with two entries.
            foreach (string part in new[] { "12345678", "87654321" })
            {
                Get<MaskedTextBox>(form, "txtP_PartNum").Text = part;
                Click(form, "btnP_Save");
            }
            Select(Get<UltraComboEditor>(form, "cmbNI_NetItemType"), "Car Rental");
            // Selecting Car Rental fills panNetItems with the entry controls for that type. Each
            // of the four used below must appear exactly once, or Single throws.
            Control.ControlCollection fields = Get<Panel>(form, "panNetItems").Controls;
            fields.OfType<Net_Item>().Single().Set_NetItemAmt("150");
            fields.OfType<InvoiceNum>().Single().Set_InvoiceNumber("INV-77");
            fields.OfType<RentalDays>().Single().Set_Days("3");
            fields.OfType<TALRARA.UserControls.RentalReason>().Single().SetReason("02");
            Click(form, "btnNI_Save");
            // These totals make 180 + 96.50 + the 150 car rental = 426.50, which is the total the
            // reopen test expects.
            Get<UltraMaskedEdit>(form, "txtLaborTotal").Value = 180m;
            Get<UltraMaskedEdit>(form, "txtPartsTotal").Value = 96.5m;
        }

        /// <summary>
        /// Submits the keyed request as testuser, answers the number with the given button and
        /// any preview by closing it; returns the number shown and the dialogs seen.
        /// </summary>
        private static string Submit(FrmPreAuth form, string button, out string[] dialogs)
        {
            // Stays null unless a frmAuthNum dialog appears.
            string number = null;
            dialogs = Answer(() => Click(form, "btnSubmit"), dialog =>
            {
                // frmSubmit asks for credentials; filling it in and submitting lets the request go
                // on to the number dialog.
                if (dialog is frmSubmit)
                {
                    ((frmSubmit)dialog).txtUserName.Text = "testuser";
                    ((frmSubmit)dialog).txtPassword.Text = "testpass";
                    ((frmSubmit)dialog).btnSubmit.PerformClick();
                }
                else if (dialog is frmAuthNum)
                {
                    // The number is read before the button is clicked, because the click may close
                    // the dialog.
                    number = ((frmAuthNum)dialog).txtAuthNum.Text;
                    Get<Button>(dialog, button).PerformClick();
                }
                else
                {
                    dialog.Close();
                }
            });
            return number;
        }

        [Fact]
        public void LoadFillsTheListsAndTheBusinessUnitSelectsTheNetItemTypes()
        {
            using (FrmPreAuth form = NewForm())
            {
                Assert.StartsWith("ZREG", Get<ComboBox>(form, "cmbTransactionType").Text);
                Assert.Contains("STD  - Standard Warranty Rate", Get<ComboBox>(form, "cmbLaborRate").Items.Cast<string>());
                Assert.Contains("F062 - Leaking", Get<ComboBox>(form, "cmbCCC_CauseCode").Items.Cast<string>());
                // Assert.Contains on a string checks for a substring, so the first category only
                // has to contain "10 - ".
                Assert.Contains("10 - ", Get<ComboBox>(form, "cmbCCC_CustCompCategory").Items[0].ToString());
                Assert.Equal("1000", Get<ComboBox>(form, "cmbBusinessUnit").Items.Cast<Infragistics.Win.ValueListItem>().Single().DataValue);
                // A US dealer's screen opens on the US business unit.
                Assert.Equal("1000", Get<UltraComboEditor>(form, "cmbBusinessUnit").Value);

                // Sorted before comparing, so only the set of three types is checked, not their
                // order in the list.
                Assert.Equal(new[] { "Car Rental", "Freight and Postage", "Towing" },
                    Get<ComboBox>(form, "cmbNI_NetItemType").Items.Cast<object>().Select(i => i.ToString()).OrderBy(t => t));
            }
        }

        [Fact]
        public void SavedRequestIsOpenedWithItsPartsAndNetItem()
        {
            string jobCard = Unique();
            using (FrmPreAuth form = NewForm())
            {
                Fill(form, jobCard);
                // Answer returns the dialog types it saw, so this also checks that saving raises
                // exactly one message dialog.
                Assert.Equal(new[] { "frmMess" }, Answer(() => Click(form, "btnSave"), dialog => dialog.Close()));
            }

            using (FrmPreAuth form = NewForm())
            {
                // Open is clicked twice. Any dialog other than the picker gets OK, so a question
                // raised on the second open is accepted.
                for (int open = 0; open < 2; open++)
                {
                    Answer(() => Click(form, "btnOpen"), dialog =>
                    {
                        if (dialog is FrmOpenPreAuth)
                        {
                            DataGridView saved = ((FrmOpenPreAuth)dialog).grdSaved;
                            // The saved grid is searched by RONum for this job card. Single fails
                            // the test if the card appears zero times or more than once.
                            saved.CurrentCell = saved.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["RONum"].Value.ToString() == jobCard).Cells[0];
                            ((FrmOpenPreAuth)dialog).btnOk.PerformClick();
                        }
                        else
                        {
                            dialog.DialogResult = DialogResult.OK;
                        }
                    });
                }

                Assert.Equal(jobCard, Get<TextBox>(form, "txtJobCard").Text);
                // A job card loaded from a saved request can no longer be edited.
                Assert.True(Get<TextBox>(form, "txtJobCard").ReadOnly);
                // The phone comes back through its mask, so 5551234567 reads as (555)123-4567, and
                // the base time 1.5m reads as 1.5.
                Assert.Equal("Pat Owner (555)123-4567 1200 J6342 1.5", string.Join(" ", new[] { "txtContactName", "txtPhone", "txtOdometer", "txtLaborCode", "txtBaseTime" }.Select(n => Get<Control>(form, n).Text.Trim())));
                Assert.StartsWith("C101", Get<ComboBox>(form, "cmbCCC_CustCompCode").Text);
                Assert.StartsWith("F062", Get<ComboBox>(form, "cmbCCC_CauseCode").Text);
                Assert.Equal(new[] { "12345678", "87654321" }, Get<ListBox>(form, "lbP_Parts").Items.Cast<object>().Select(p => p.ToString()).OrderBy(p => p));
                // One net-item line: the type padded right to 60 characters, then the amount
                // padded left to 20, giving an 80-character row.
                Assert.Equal("Car Rental".PadRight(60) + "150.00".PadLeft(20), Get<ListBox>(form, "lboNetItems").Items.Cast<string>().Single());
                // 426.50 is labor 180 + parts 96.50 + the 150 rental. EndsWith ignores any label
                // in front of it.
                Assert.EndsWith(" 426.50", Get<Control>(form, "txtTotal").Text);
            }
        }

        [Fact]
        public void JobCardSavedBeforeIsOfferedAndOpened()
        {
            string jobCard = Unique();
            string bac;
            using (FrmPreAuth form = NewForm())
            {
                Fill(form, jobCard);
                Answer(() => Click(form, "btnSave"), dialog => dialog.Close());
                // The BAC of the saved request is read back from the form so the second form can
                // select the same one.
                bac = Get<ComboBox>(form, "cmbBAC").Text;
            }

            using (FrmPreAuth form = NewForm())
            {
                Select(Get<ComboBox>(form, "cmbBAC"), bac);
                Get<TextBox>(form, "txtJobCard").Text = jobCard;
                // Leaving the job-card box with a known card offers the saved request, and
                // answering Yes loads it.
                Answer(() => Call(form, "TxtJobCardLeave"), dialog => dialog.DialogResult = DialogResult.Yes);

                Assert.Equal("Pat Owner", Get<TextBox>(form, "txtContactName").Text);
                Assert.Equal(2, Get<ListBox>(form, "lbP_Parts").Items.Count);
                // A second leave with the same card raises no dialog, so the offer is not repeated
                // once the request is loaded.
                Assert.Empty(Answer(() => Call(form, "TxtJobCardLeave"), dialog => dialog.Close()));
            }
        }

        [Fact]
        public void AuthorizationCodesAreAddedOnceAndDeleted()
        {
            using (FrmPreAuth form = NewForm())
            {
                // The steps add SM, add WD, add SM again and delete SM. WD is left alone only if
                // the second SM did not add a duplicate that survives the single delete.
                foreach (string[] step in new[] { new[] { "btnAddCode", "SM" }, new[] { "btnAddCode", "WD" }, new[] { "btnAddCode", "SM" }, new[] { "btnDeleteCode", "SM" } })
                {
                    Answer(() => Click(form, step[0]), dialog =>
                    {
                        if (dialog is frmAddCodes)
                        {
                            ((frmAddCodes)dialog).lstCodes.SelectedValue = step[1];
                            dialog.AcceptButton.PerformClick();
                        }
                        else
                        {
                            dialog.Close();
                        }
                    });
                }

                Assert.Equal("WD", Get<TextBox>(form, "txtAuthCode").Text);
            }
        }

        [Fact]
        public void SubmittedRequestIsNumberedPrintedSavedAndCleared()
        {
            string jobCard = Unique();
            using (FrmPreAuth form = NewForm())
            {
                Fill(form, jobCard);
                Assert.True(Get<Button>(form, "btnSubmit").Enabled);
                string[] dialogs;

                string number = Submit(form, "btnPreview", out dialogs);

                // With the preview button chosen, submitting raises the credentials dialog, the
                // number dialog and a print preview, in that order.
                Assert.Equal(new[] { "frmSubmit", "frmAuthNum", "PrintPreviewDialog" }, dialogs);
                // This job card's record is found by its tab-delimited field in preauths.txt; the
                // record's first field is the issued number.
                string[] issued = File.ReadAllLines(Path.Combine(Environment.GetEnvironmentVariable("STANDIN_DIR"), "oem", "preauths.txt")).Single(l => l.Contains("\t" + jobCard + "\t")).Split('\t');
                Assert.Equal(issued[0], number);
                // SubmittedDate must now hold a date, showing the request was saved on submit, and
                // the empty job card shows the form was reset.
                Assert.IsType<DateTime>(Scalar("SELECT SubmittedDate FROM PreAuthDetails WHERE RONum = @p0", jobCard));
                Assert.Equal("", Get<TextBox>(form, "txtJobCard").Text);
            }
        }

        [Fact]
        public void ClearEmptiesTheRequestAndItsLists()
        {
            using (FrmPreAuth form = NewForm())
            {
                Fill(form, "424242");

                Click(form, "btnClear");

                // The joined text is empty only if all five controls are empty.
                Assert.Equal("", string.Join("", new[] { "txtJobCard", "txtVIN", "txtContactName", "txtLaborCode", "txtAuthCode" }.Select(n => Get<Control>(form, n).Text)));
                Assert.Empty(Get<ListBox>(form, "lbP_Parts").Items);
                Assert.Empty(Get<ListBox>(form, "lboNetItems").Items);
            }
        }

        [Fact]
        public void ExitReleasesTheCodesAndCloses()
        {
            // Not in a using block, because Exit itself is expected to dispose the form.
            FrmPreAuth form = NewForm();

            Click(form, "btnExit");

            Assert.True(form.IsDisposed);
            // Exit also empties the cached transaction types.
            Assert.Equal(0, CacheManager.Transactiontype.Rows.Count);
        }

        [Fact]
        public void StatusOfTheNumberGivenIsAskedForAndPrinted()
        {
            string jobCard = Unique();
            string number;
            using (FrmPreAuth form = NewForm())
            {
                Fill(form, jobCard);
                string[] submitted;
                // btnExit on the number dialog closes it without a preview.
                number = Submit(form, "btnExit", out submitted);
            }

            string[] dialogs;
            using (FrmPAStatus form = new FrmPAStatus())
            {
                form.Show();
                form.txtAuthNum.Text = number;
                form.txtUserName.Text = "testuser";
                form.txtPassword.Text = "testpass";
                // The status request raises one DialogForm, which is closed here. Its reply is
                // then read from the acknowledgement file.
                dialogs = Answer(form.btnRequest.PerformClick, dialog => dialog.Close());
            }

            Assert.Equal(new[] { "DialogForm" }, dialogs);
            ClsRPAStatus status = new ClsRPAStatus();
            // LoadFile reads the file the request left behind. The single repair order in it must
            // carry the issued number, the job card and Approved.
            Assert.True(status.LoadFile(XmlFileNames.AcknowledgePreAuthStatus));
            ClsRPAStatus.RepairOrder order = status.RepairData.Single();
            Assert.Equal(number + " " + jobCard + " Approved", order.AuthorizationNum + " " + order.RONum + " " + order.StatusText);
        }

        [Fact]
        public void SaveNeedsTheGeneralDataOfAJobCardOpenedWithinSixtyDays()
        {
            using (FrmPreAuth form = NewForm())
            {
                Button save = Get<Button>(form, "btnSave");
                UltraDateTimeEditor opened = Get<UltraDateTimeEditor>(form, "dtOpenDate");
                Get<UltraComboEditor>(form, "cmbBusinessUnit").Value = "1000";
                Get<TextBox>(form, "txtJobCard").Text = "4711";
                Get<TextBox>(form, "txtContactName").Text = "Pat Owner";
                Get<MaskedTextBox>(form, "txtPhone").Text = "5551234567";
                Get<TextBox>(form, "txtVIN").Text = "1G1ZT51806F100001";
                // Save stays disabled until the odometer, the last general field, is keyed.
                Assert.False(save.Enabled);
                Get<TextBox>(form, "txtOdometer").Text = "1200";
                Assert.True(save.Enabled);

                // The open date must be less than 60 days old: 60 days back disables Save, and 59
                // days back enables it.
                opened.DateTime = DateTime.Today.AddDays(-60);
                Assert.False(save.Enabled);
                opened.DateTime = DateTime.Today.AddDays(-59);
                Assert.True(save.Enabled);
            }
        }

        [Fact]
        public void SubmitNeedsEverySectionButAFieldActionNeedsNoComplaintOrCause()
        {
            using (FrmPreAuth form = NewForm())
            {
                Button submit = Get<Button>(form, "btnSubmit");
                Fill(form, "4711");
                Assert.True(submit.Enabled);
                // Clearing any one section, here the cause description, disables Submit.
                Get<RichTextBox>(form, "txtCCC_CauseDescription").Text = "";
                Assert.False(submit.Enabled);

                // Switching to ZFAT clears the complaint code and enables Submit again, although
                // the complaint code and the cause description are still empty.
                Select(Get<ComboBox>(form, "cmbTransactionType"), "ZFAT");

                Assert.Equal(-1, Get<ComboBox>(form, "cmbCCC_CustCompCode").SelectedIndex);
                Assert.True(submit.Enabled);
            }
        }
    }
}

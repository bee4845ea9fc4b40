/*
 * Drives the WinForms set-up screens (dealer info, system settings and the main menu) through
 * their own buttons, then checks the results in the database, in GWM.xml or on the screens. Each
 * test first calls TestDb.Ensure so the program points at the test server. Sql and BacExists each
 * open their own connection for one statement. When a click opens modal dialogs, the click is
 * wrapped in a using block around Answer, whose timer fills in or closes each dialog while the
 * click is still running. Tests that change shared passwords or settings put them back in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using TALRARA;
using TALRARA.Common;
using TALRARA.Setup;
using Xunit;

namespace GWM.Tests
{
    /// <summary>
    /// The set-up screens. The tests that change the section passwords share the "SetupData"
    /// collection, so they run one after another.
    /// </summary>
    [Collection("SetupData")]
    public class SetupTests
    {
        /// <summary>
        /// Setting DialogResult on a modal form closes it, and its ShowDialog returns OK to the
        /// code that opened it.
        /// </summary>
        private static readonly Action<Form> Ok = dialog => dialog.DialogResult = DialogResult.OK;

        /// <summary>
        /// GWM.xml is looked for next to the assembly that holds GWMConfigManager, which is where
        /// the save tests expect the settings file to be.
        /// </summary>
        private static string GwmXml
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(GWMConfigManager).Assembly.Location), "GWM.xml"); }
        }

        /// <summary>
        /// Gives the first 10 hex digits of a new GUID in upper case, such as "3F2A9C01B7". Tests
        /// use it for BAC codes, dealer names and passwords, so data from earlier runs does not
        /// clash.
        /// </summary>
        private static string Unique()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 10).ToUpper();
        }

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

        /// <summary>
        /// Returns true when BACInfo has at least one row with exactly this code.
        /// </summary>
        private static bool BacExists(string bac)
        {
            using (SqlConnection cn = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                cn.Open();
                SqlCommand cm = new SqlCommand("SELECT BAC FROM BACInfo WHERE BAC = @p0", cn);
                cm.Parameters.AddWithValue("@p0", bac);
                using (SqlDataReader reader = cm.ExecuteReader())
                    return reader.HasRows;
            }
        }

        /// <summary>
        /// Searches every nested control for one with this Name and takes the first match, so a
        /// wrong name throws. PerformClick runs the click handler on this thread before returning.
        /// </summary>
        private static void Click(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        /// <summary>
        /// Answers, in turn, the modal dialogs the next click opens on this thread; any further
        /// dialog is cancelled.
        /// </summary>
        private static Timer Answer(params Action<Form>[] answers)
        {
            // Answers are used in the order given, one for each new dialog found.
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            // Dialogs answered here can stay open across several ticks, so this list keeps each
            // one from being answered twice.
            List<Form> answered = new List<Form>();
            // Ticks come through the message loop that a modal ShowDialog runs, so dialogs opened
            // by the click are handled while the click is still blocked.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only visible modal forms created on this thread count, which skips the form
                // under test and any form on another thread.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !f.InvokeRequired && !answered.Contains(f)).ToList())
                {
                    answered.Add(dialog);
                    if (queue.Count > 0)
                        queue.Dequeue()(dialog);
                    else
                        dialog.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            // The caller disposes the timer in a using block, which stops the answering once the
            // click returns.
            return timer;
        }

        private static Action<Form> Password(string text)
        {
            // The password is typed and the dialog's AcceptButton is clicked, so the dialog's own
            // check decides what happens next.
            return dialog =>
            {
                ((frmPass)dialog).txtPassword.Text = text;
                dialog.AcceptButton.PerformClick();
            };
        }

        [Fact]
        public void BacIsSavedWithItsBusinessUnitsAndReadBack()
        {
            TestDb.Ensure();
            string bac = Unique();
            string[] units = { bac + "A", bac + "B" };
            foreach (string unit in units)
                Sql("INSERT INTO BusinessUnits (GroupCode, UnitCode, UnitDescription) VALUES ('GUS', @p0, @p0)", unit);

            using (FrmDealerInfo form = new FrmDealerInfo())
            {
                form.Show();
                // Items are rows whose CODE column is compared with the two new units; every other
                // item is unchecked.
                for (int i = 0; i < form.clboBusinessUnit.Items.Count; i++)
                    form.clboBusinessUnit.SetItemChecked(i, units.Contains(((DataRowView)form.clboBusinessUnit.Items[i])["CODE"].ToString()));
                form.txtBACCode.Text = bac;
                Click(form, "btnSaveBAC");
            }

            using (FrmDealerInfo form = new FrmDealerInfo())
            {
                form.Show();
                // The BAC list shows each code as two spaces plus the code padded to 13, such as "
                // 3F2A9C01B7   ". Selecting that entry loads the BAC into the fields.
                form.lboBACs.SelectedIndex = form.lboBACs.Items.IndexOf("  " + bac.PadRight(13));
                Assert.Equal(bac, form.txtBACCode.Text);
                // units is already in A, B order, so the checked codes are sorted to match it.
                Assert.Equal(units, form.clboBusinessUnit.CheckedItems.Cast<DataRowView>().Select(r => r["CODE"].ToString()).OrderBy(c => c));
            }
        }

        [Fact]
        public void BacIsDeletedOnlyWithTheDeletePassword()
        {
            TestDb.Ensure();
            string bac = Unique();
            string password = Unique();
            // An empty BusinessUnit is enough for the row to exist and be deleted.
            Sql("INSERT INTO BACInfo (BAC, LanguageCode, BusinessUnit) VALUES (@p0, 'en-US', '')", bac);
            Sql("UPDATE SetupData SET Pass = @p0 WHERE Section = 'DeletePassword'", password);
            try
            {
                using (FrmDealerInfo form = new FrmDealerInfo())
                {
                    form.Show();
                    form.txtBACCode.Text = bac;

                    // The lower-case password is refused, so the BAC row must still be there. Ok
                    // answers whatever dialog follows the password.
                    using (Answer(Password(password.ToLower()), Ok))
                        Click(form, "btnDeleteBAC");
                    Assert.True(BacExists(bac));

                    using (Answer(Password(password), Ok))
                        Click(form, "btnDeleteBAC");
                    Assert.False(BacExists(bac));
                }
            }
            finally
            {
                // The section password goes back to 'NONE' even when an assertion fails, because
                // later tests read the same row.
                Sql("UPDATE SetupData SET Pass = 'NONE' WHERE Section = 'DeletePassword'");
            }
        }

        [Fact]
        public void SystemSettingsOpenFromTheMenuOnlyWithTheirPassword()
        {
            TestDb.Ensure();
            string password = Unique();
            Sql("UPDATE SetupData SET Pass = @p0 WHERE Section = 'SystemSettings'", password);
            try
            {
                using (Form main = new GWM.Main.FrmMain())
                {
                    main.Show();
                    // The menu item is a non-public field of the main form, so it is read by
                    // reflection.
                    ToolStripItem item = (ToolStripItem)main.GetType().GetField("mnuSystemSettings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
                    List<Type> shown = new List<Type>();
                    // Records the type of each dialog that follows the password and closes it, so
                    // the test sees which screen opened.
                    Action<Form> note = dialog => { shown.Add(dialog.GetType()); dialog.Close(); };

                    using (Answer(Password(password.ToLower()), note))
                        item.PerformClick();
                    // A wrong password leads to a frmMess message and not to the settings screen.
                    Assert.Equal(new[] { typeof(frmMess) }, shown);

                    shown.Clear();
                    using (Answer(Password(password), note))
                        item.PerformClick();
                    Assert.Equal(new[] { typeof(FrmSysSet) }, shown);
                }
            }
            finally
            {
                Sql("UPDATE SetupData SET Pass = 'NONE' WHERE Section = 'SystemSettings'");
            }
        }

        [Fact]
        public void DealerDetailsAreSavedToGwmXml()
        {
            TestDb.Ensure();
            string name = Unique();
            // A Canadian postal code is shown again with its letters.
            using (FrmDealerInfo form = new FrmDealerInfo())
            {
                form.Show();
                form.txtDlrName.Text = name;
                // With Canada selected, the postal code is kept with its letters, and the next
                // form must show it unchanged.
                form.cmbCountry.SelectedItem = "Canada";
                form.txtZip.Text = "K1A 0B1";
                using (Answer(Ok))
                    Click(form, "btnSaveDealer");
            }
            using (FrmDealerInfo form = new FrmDealerInfo())
            {
                form.Show();
                Assert.Equal("K1A 0B1", form.txtZip.Text);
            }

            using (FrmDealerInfo form = new FrmDealerInfo())
            {
                form.Show();
                form.txtDlrName.Text = name;
                form.txtLineOne.Text = "1 Main Street";
                form.txtCity.Text = "Detroit";
                form.txtState.Text = "MI";
                form.cmbCountry.SelectedItem = "United States";
                using (Answer(Ok))
                    Click(form, "btnSaveDealer");
            }

            // The saved file is read back with the program's own GwmSettings.ReadXml, ignoring
            // whitespace.
            GwmSettings saved = new GwmSettings();
            using (XmlReader reader = XmlReader.Create(GwmXml, new XmlReaderSettings { IgnoreWhitespace = true }))
                saved.ReadXml(reader);
            // The country is stored as "US" although "United States" was selected, and the
            // language as "en-US".
            Assert.Equal(new[] { name, "1 Main Street", "Detroit", "MI", "US", "en-US" },
                new[] { saved.DealershipName, saved.Address1, saved.City, saved.State, saved.Country, saved.LanguageCode });
        }

        [Fact]
        public void ExitIsRefusedWhileTheDealerSetupIsIncomplete()
        {
            TestDb.Ensure();
            // Settings is the program's shared object, so the BAC code and dealer name are saved
            // here and restored in finally.
            GwmSettings settings = GWMConfigManager.Settings;
            string bac = settings.BACCode;
            string name = settings.DealershipName;
            string message = null;
            try
            {
                settings.BACCode = string.Empty;
                settings.DealershipName = "Dealer";
                using (FrmDealerInfo form = new FrmDealerInfo())
                {
                    form.Show();
                    // The refusal message is taken from the frmMess label before the dialog is
                    // closed.
                    using (Answer(dialog => { message = ((frmMess)dialog).lblMessage.Text; dialog.Close(); }))
                        form.btnExit.PerformClick();
                    Assert.True(form.Visible);
                    Assert.EndsWith("required: Default BAC Code", message);

                    settings.BACCode = Unique();
                    // Once a BAC code is set, exit closes the form without a dialog, so no Answer
                    // timer is needed.
                    form.btnExit.PerformClick();
                    Assert.False(form.Visible);
                }
            }
            finally
            {
                settings.BACCode = bac;
                settings.DealershipName = name;
            }
        }

        [Fact]
        public void SystemSettingsSaveServerPasswordsAndLookupDays()
        {
            TestDb.Ensure();
            string password = Unique();
            try
            {
                using (FrmSysSet form = new FrmSysSet())
                {
                    form.Show();
                    // The D, S and U suffixes keep the three passwords distinct, so each check
                    // proves that its own field was saved.
                    form.txtDeletePassword.Text = password + "D";
                    form.txtSystemSettingsPassword.Text = password + "S";
                    form.txtSetupPassword.Text = password + "U";
                    form.txtLookupDays.Text = "123";
                    using (Answer(Ok))
                        Click(form, "btnSave");
                }

                Assert.True(modComm.CheckPassword(password + "D", CacheManager.PasswordType.DeletePassword));
                Assert.True(modComm.CheckPassword(password + "S", CacheManager.PasswordType.SystemSettingsPassword));
                Assert.True(modComm.CheckPassword(password + "U", CacheManager.PasswordType.SetupPassword));
                // The 123 days typed in are read back as -123.
                Assert.Equal(-123, modComm.LookupDays());
                Assert.Contains("<ServerName>" + GWMConfigManager.Settings.ServerName + "</ServerName>", File.ReadAllText(GwmXml));
            }
            finally
            {
                // Every section password is reset to 'NONE' and the lookup back to -365 days.
                Sql("UPDATE SetupData SET Pass = 'NONE'");
                Sql("UPDATE VersionData SET LookupDays = -365");
            }
        }

        [Fact]
        public void F1ShowsTheScreensHelp()
        {
            TestDb.Ensure();
            Dictionary<Form, string> screens = new Dictionary<Form, string>
            {
                { new FrmSysSet(), "System Settings." },
                { new FrmDealerInfo(), "Dealer Setup." }
            };
            foreach (KeyValuePair<Form, string> screen in screens)
            {
                using (Form form = screen.Key)
                {
                    form.Show();
                    // OnKeyUp is protected, so it is called by reflection with an F1 key event.
                    typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new KeyEventArgs(Keys.F1) });
                    // The help form created most recently on this thread is taken as the one F1
                    // opened.
                    frmHelp help = Application.OpenForms.OfType<frmHelp>().Last(f => !f.InvokeRequired);
                    Assert.StartsWith(screen.Value, help.txtHelp.Text);
                    help.Close();
                }
            }
        }
    }
}

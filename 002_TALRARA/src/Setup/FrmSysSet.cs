/*
 * Edits the SQL server name, three passwords and the history-day count. On load, the server name
 * comes from GWMConfigManager settings, the passwords from the Select_All_SetupData procedure, and
 * the day count from modComm.LookupDays. Save then writes each group on its own: the server name
 * to the config file, each password through Update_SetupData, and the days to VersionData. Each
 * write catches and reports its own errors, so a failure in one does not stop the ones after it.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using TALRARA.Common;


#endregion

namespace TALRARA.Setup
{
    partial class FrmSysSet : Form
    {
        #region Secondary Class

        /// <summary>
        /// Holds the rows from Select_All_SetupData, read as Section and Pass columns;
        /// LookupPasswords clears it before each fill, so rows from an earlier load do not linger.
        /// </summary>
        private readonly DataTable _Passwords = new DataTable();

        #endregion

        #region Constructors

        internal FrmSysSet()
        {
            InitializeComponent();
        }
        #endregion
        #region Methods

        /// <summary>
        /// F1 is marked handled and opens help keyed by this form's Name; any other key goes to the
        /// base handler.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                e.Handled = true;
                FormManager.ShowVeltaRioHelp(Name);
            }
            else
            {
                e.Handled = false;
                base.OnKeyUp(e);
            }
        }

        #endregion

        #region Events

        private void FrmSysSetLoad(object sender, EventArgs e)
        {
            FormManager.CenterForm(this);

            txtServer.Text = GWMConfigManager.Settings.ServerName;

            // Passwords and preferences are loaded only after the designer controls exist, since
            // both write straight into text boxes.
            DisplayPasswords();
            DisplayPreferences();
        }

        private void BtnExitClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The three saves run in sequence with no rollback, so the server can be saved while a
        /// later password or day update fails.
        /// </summary>
        private void BtnSaveClick(object sender, EventArgs e)
        {
            UpdateServer();
            SavePasswords();
            SaveLookupDays();
        }

        private void TxtServerTextChanged(object sender, EventArgs e)
        {
            // Only an exactly empty box disables Save; text made only of spaces still enables it.
            btnSave.Enabled = txtServer.Text != string.Empty;
        }

        private void TextBox2KeyPress(object sender, KeyPressEventArgs e)
        {
            // A true result from NumbersOnly suppresses the keystroke in the history-days box.
            e.Handled = modComm.NumbersOnly(e.KeyChar);
        }

        private void TxtDeletePasswordLeave(object sender, EventArgs e)
        {
            // A blank box is reset to the same NONE placeholder that SetPasswordDefaults uses, so
            // clearing the box saves NONE rather than an empty string.
            if (txtDeletePassword.Text.Trim() == string.Empty)
            {
                txtDeletePassword.Text = "NONE";
            }
        }

        private void TxtSystemSettingsPasswordLeave(object sender, EventArgs e)
        {
            if (txtSystemSettingsPassword.Text.Trim() == string.Empty)
            {
                txtSystemSettingsPassword.Text = "NONE";
            }
        }

        private void TxtSetupPasswordLeave(object sender, EventArgs e)
        {
            if (txtSetupPassword.Text.Trim() == string.Empty)
            {
                txtSetupPassword.Text = "NONE";
            }
        }
        #endregion

        #region Update

        private void UpdateServer()
        {
            // The in-memory setting changes before the file write, so if SaveToFile throws, the
            // new name stays in memory for the rest of the session.
            GWMConfigManager.Settings.ServerName = txtServer.Text;

            try
            {
                GWMConfigManager.SaveToFile();
                FormManager.ShowMessageDialog("Save Completed", false, true, "Server Updated Successfully.", this);
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "System Setup");
            }
        }

        #endregion

        #region Display

        private void DisplayPasswords()
        {
            LookupPasswords();
            // Defaults go in first, so if the lookup fails or returns no matching row, each box
            // still shows NONE.
            SetPasswordDefaults();
            SetActualPasswords();
        }

        private void DisplayPreferences()
        {
            // LookupDays is kept negative; for example, -30 becomes " 30" after Replace and then
            // "30" after Trim.
            txtLookupDays.Text = modComm.LookupDays().ToString().Replace('-', ' ').Trim();
        }
        #endregion

        #region Lookup

        private void LookupPasswords()
        {
            var cn = new SqlConnection(GWMConfigManager.ConnectionString);
            _Passwords.Rows.Clear();

            try
            {
                cn.Open();

                var cm = new SqlCommand("EXECUTE Select_All_SetupData", cn);

                try
                {
                    var da = new SqlDataAdapter(cm);
                    da.Fill(_Passwords);
                }
                catch (Exception exc)
                {
                    // Fill errors are reported here without rethrowing, which leaves _Passwords
                    // empty or partly filled.
                    modComm.HandleException(exc, "BAC Codes");
                }
            }
            catch (Exception exc)
            {
                modComm.HandleException(exc, "BAC Codes");
            }
            finally
            {
                cn.Close();
            }
        }

        #endregion

        #region Password Display

        private void SetPasswordDefaults()
        {
            txtDeletePassword.Text = "NONE";
            txtSystemSettingsPassword.Text = "NONE";
            txtSetupPassword.Text = "NONE";
        }

        private void SetActualPasswords()
        {
            for (var i = 0; i < _Passwords.Rows.Count; i++)
            {
                // Section names not listed here are ignored, and if a section appears more than
                // once, the last row wins.
                switch (_Passwords.Rows[i]["Section"].ToString())
                {
                    case "DeletePassword":
                        txtDeletePassword.Text = _Passwords.Rows[i]["Pass"].ToString();
                        break;
                    case "SystemSettings":
                        txtSystemSettingsPassword.Text = _Passwords.Rows[i]["Pass"].ToString();
                        break;
                    case "SetupPassword":
                        txtSetupPassword.Text = _Passwords.Rows[i]["Pass"].ToString();
                        break;
                }
            }
        }
        #endregion

        #region Password Stuff

        private void SavePasswords()
        {
            Update_Password(CacheManager.PasswordType.DeletePassword, txtDeletePassword.Text);
            Update_Password(CacheManager.PasswordType.SetupPassword, txtSetupPassword.Text);
            Update_Password(CacheManager.PasswordType.SystemSettingsPassword, txtSystemSettingsPassword.Text);
        }

        private void Update_Password(CacheManager.PasswordType section, string pass)
        {
            var cn = new SqlConnection(GWMConfigManager.ConnectionString);

            try
            {
                cn.Open();

                // The section strings must match the ones SetActualPasswords reads back; note that
                // SystemSettingsPassword maps to "SystemSettings".
                var cm = new SqlCommand("EXECUTE Update_SetupData @SECTION_NAME = @SECTION, @PASS_TEXT = @PASS", cn);

                // If a PasswordType has no case here, @SECTION is never added, so the command
                // fails and HandleException reports it.
                switch (section)
                {
                    case CacheManager.PasswordType.DeletePassword:
                        cm.Parameters.Add(DbHelper.CreateParameter("@SECTION", SqlDbType.VarChar, 50, "DeletePassword"));
                        break;
                    case CacheManager.PasswordType.SetupPassword:
                        cm.Parameters.Add(DbHelper.CreateParameter("@SECTION", SqlDbType.VarChar, 50, "SetupPassword"));
                        break;
                    case CacheManager.PasswordType.SystemSettingsPassword:
                        cm.Parameters.Add(DbHelper.CreateParameter("@SECTION", SqlDbType.VarChar, 50, "SystemSettings"));
                        break;
                }

                cm.Parameters.Add(DbHelper.CreateParameter("@PASS", SqlDbType.VarChar, 50, pass));
                cm.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                modComm.HandleException(exc, "UpdatePassword");
            }
            finally
            {
                cn.Close();
            }
        }

        #endregion

        #region Preferences Stuff

        private void SaveLookupDays()
        {
            Update_LookupDays(txtLookupDays.Text);
        }

        private void Update_LookupDays(string daysText)
        {
            int days;

            // The stored value is the negated entry: "30" becomes "-30", which parses to -30. An
            // empty box gives "-", which fails to parse and falls back to -365. An entry of "0"
            // gives "-0", which parses to 0.
            if (!int.TryParse("-" + daysText, out days))
            {
                days = -365;
            }

            var cn = new SqlConnection(GWMConfigManager.ConnectionString);

            try
            {
                cn.Open();

                // Only the VersionData row whose AppName matches this literal is updated; if no
                // row matches, nothing changes and no error is raised.
                var cm = new SqlCommand("UPDATE VersionData SET LookupDays = @DAYS WHERE AppName = 'ZALDETIA_GWM'", cn);

                cm.Parameters.Add(DbHelper.CreateParameter("@DAYS", SqlDbType.Int, 0, days));

                cm.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                modComm.HandleException(exc, "UpdatePassword");
            }
            finally
            {
                cn.Close();
            }
        }

        #endregion
    }
}

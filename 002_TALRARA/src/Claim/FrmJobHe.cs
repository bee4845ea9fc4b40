/*
 * Drives the job header screen of a warranty claim: the user picks or types a repair order (RO)
 * number, and the form finds it in the database, or in the DMS when the database has no match,
 * then loads, shows and saves its header fields. A single RepairOrderData instance holds the
 * loaded RO; BindData ties the header controls to its REPAIRORDER table, and the job grid shows a
 * copy of REPAIRORDERJOB that FrmJob edits through the same instance. Clear_Fields resets the
 * controls and the data and sets _FieldsCleared, and every load path (LookupRO, the R/O list, New
 * ZPTC, Repull) ends in LoadData. Every DMS call goes through a DMSAccess created in a new
 * AppDomain that is unloaded afterwards. Save and Exit both go through SaveData, which runs
 * validation before writing.
 */
using System;
using System.Windows.Forms;
using TALRARA.Common;
using System.Text;
using System.Data.SqlClient;
using TALRARA.DMS;
using System.Data;
using System.Drawing.Printing;
using TALRARA.Claim.Edit;
using PrintPreview = TALRARA.Common.CacheManager.PrintPreview;

namespace TALRARA.Claim
{
	public partial class FrmJobHe : Form
	{
        /// <summary>
        /// The one RO being edited; it is created once in the constructor and handed to FrmJob and
        /// FrmClaimValidationErrors, so their edits land in the same tables this form binds to.
        /// </summary>
        private readonly RepairOrderData _RoData;

        /// <summary>
        /// True right after Clear_Fields and false once an RO is loaded; handlers test it to skip a
        /// second clear and to decide whether typing over the job card number should first ask the
        /// user to confirm losing changes.
        /// </summary>
        private bool _FieldsCleared;

        /// <summary>
        /// The job card text when the box gained focus; LookupRO compares against it so that
        /// leaving the box without changing the number does not reload the RO.
        /// </summary>
        private string _PreviousRO = string.Empty;
        /// <summary>
        /// BAC the loaded RO had when it was loaded; Save, Delete and Repull pass it along with the
        /// current combo value, and cmbBAC_SelectedIndexChanged reverts to it when a new BAC would
        /// duplicate an existing RO.
        /// </summary>
        private string _OriginalBAC = string.Empty;

		/// <summary>
		/// Builds the designer controls, then turns on user painting with double buffering to
		/// reduce flicker, and creates the shared RepairOrderData.
		/// </summary>
		public FrmJobHe()
		{
			InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            // The field is readonly, so this instance lives as long as the form; loading another
            // RO refills it rather than replacing it.
            _RoData = new RepairOrderData();
        }

        /// <summary>
        /// F1 anywhere on the form opens the help keyed by this form's Name; every other key goes
        /// on to the normal handling.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                e.Handled = true;
                FormManager.ShowVeltaRioHelp(this.Name);
            }
            else
            {
                e.Handled = false;
                base.OnKeyUp(e);
            }
        }

		/// <summary>
		/// Startup order matters: service codes are loaded for the current BAC, new ROs are pulled
		/// from the DMS while UploadROs is true, and only then are the fields cleared and, when
		/// opened from the summary screen, the passed job card looked up.
		/// </summary>
		private void FrmJobHeLoad(object sender, EventArgs e)
		{
			// Uses _RoData.BAC as it stands before any RO has been loaded.
			CacheManager.LoadServiceCodes(_RoData.BAC);

            FormManager.CenterForm(this);

            // UploadROs is raised only around the DMS load and lowered right after it, so the flag
            // marks exactly that window.
            CacheManager.UploadROs = true;

            FormManager.ShowWaitForm();
            // The DMS reads run through a DMSAccess instance created in a separate AppDomain; the
            // domain is unloaded as soon as the two calls return, while the wait form stays up.
            System.AppDomain ad = System.AppDomain.CreateDomain("Read DMS Files");

            DMSAccess remoteDMSAccess = (DMSAccess)ad.CreateInstanceAndUnwrap(System.Reflection.Assembly.GetExecutingAssembly().FullName
                                                                        , typeof(DMSAccess).FullName);
            remoteDMSAccess.LoadNewROsFromDMS();
            remoteDMSAccess.Fill_AdvisorTechInfo();

            AppDomain.Unload(ad);

            FormManager.CloseWaitForm();

            CacheManager.UploadROs = false;

            // Clear_Fields also fills the BAC, advisor and mileage unit lists, so it has to run
            // after Fill_AdvisorTechInfo has refreshed the advisor data.
            Clear_Fields();
            txtJobCard.Text = string.Empty;
            // When the summary screen opened this form, its job card number is looked up right
            // away; _PreviousRO is still empty, so LookupRO treats the number as changed.
            if (CacheManager.FromSummary)
            {
                txtJobCard.Text = CacheManager.JobCardNum;
                LookupRO();
            }
            // The hand-off values are reset so a later opening of this form does not look up the
            // same RO again.
            CacheManager.JobCardNum = string.Empty;
            CacheManager.FromSummary = false;

            txtJobCard.Focus();
        }

        /// <summary>
        /// Focus is set again once the form is shown, because a Focus call made during Load can be
        /// lost before the form is visible.
        /// </summary>
        private void FrmJobHeShown(object sender, EventArgs e)
        {
            txtJobCard.Focus();
        }

		#region Private Events
		
		/// <summary>
		/// Does nothing until an RO is loaded; otherwise _RoData adds a job and returns its line
		/// number, which EditJob opens in FrmJob.
		/// </summary>
		private void BtnAddClick(object sender, EventArgs e)
		{
            if (_RoData.RONUM == "")
                return;

            int lineNumber = _RoData.AddJob();
            EditJob(lineNumber);			
		}

		/// <summary>
		/// Unloads the service codes and then saves; when SaveData returns false because the user
		/// cancelled on validation errors, the form stays open.
		/// </summary>
		private void BtnExitClick(object sender, EventArgs e)
		{
            CacheManager.UnloadServiceCodes();
            try
            {
                // The open date goes in as the editor's DateTime.ToString() text and the BAC as
                // the combo text, together with the BAC the RO was loaded under.
                if (!SaveData(_OriginalBAC, txtJobCard.Text, dtOpenDate.Value.ToString(), cmbBAC.Text))
                    return;

                Close();
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "");
            }
        }

        /// <summary>
        /// Opens the RO list and loads the chosen RO. Typing a job card number first raises a
        /// warning that unsaved changes will be lost.
        /// </summary>
        private void BtnROListClick(object sender, EventArgs e)
        {
            try
            {
                if (txtJobCard.Text != string.Empty)
                {
                    if (MessageBox.Show("Are you sure you want to exit without saving your changes?",
                                    "EXIT",
                                    MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Question) == DialogResult.Cancel)
                        return;
                }

                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                string roNum = "";
                string roOpenDate = "";
                string bac = "";

                // The three selected values are read before the list form is disposed; an empty
                // value means nothing was chosen.
                using (FrmROList frmRoList = new FrmROList())
                {
                    frmRoList.ShowDialog(this);

                    roNum = frmRoList.SELECTEDRONUM.Trim();
                    roOpenDate = frmRoList.SELECTEDROOPENDATE.Trim();
                    bac = frmRoList.SELECTEDBAC.Trim();

                    frmRoList.Dispose();
                }

                // Nothing was chosen: the open date is made editable and the remembered BAC is
                // dropped, and the current screen is left as it is.
                if (roNum == "" || roOpenDate == "" || bac == "")
                {
                    dtOpenDate.ReadOnly = false;
                    _OriginalBAC = "";
                    return;
                }

                // FromROList stays true only while LoadData runs and is lowered again after it.
                CacheManager.FromROList = true;

                // Clear_Fields caps the open date editor at today; the cap is lifted first so the
                // loaded RO's open date can be bound without being limited by it.
                dtOpenDate.MaxDate = DateTime.Parse("12/12/9998");

                LoadData(roNum, roOpenDate, bac);

                txtCustInfo.Focus();

                // A date that came with a chosen RO is part of its identity and is not edited
                // here.
                dtOpenDate.ReadOnly = true;

                // Taken after LoadData, so it is the BAC bound from the loaded row.
                _OriginalBAC = cmbBAC.Text;

                CacheManager.FromROList = false;

                _FieldsCleared = false;
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "");
            }
        }

		/// <summary>
		/// Resets everything, including the remembered BAC, without saving.
		/// </summary>
		private void BtnClearClick(object sender, EventArgs e)
		{
            Clear_Fields();
            txtJobCard.Text = string.Empty;
            _OriginalBAC = "";
            txtJobCard.Focus();
		}

		/// <summary>
		/// Saves and, only when the save went through, clears the form for the next job card; a
		/// cancel on validation errors keeps the data on screen.
		/// </summary>
		private void BtnSaveClick(object sender, EventArgs e)
        {
            try
            {
                if (!SaveData(_OriginalBAC, txtJobCard.Text, dtOpenDate.Value.ToString(), cmbBAC.Text))
                    return;

                Clear_Fields();
                txtJobCard.Text = string.Empty;

                txtJobCard.Focus();
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, txtJobCard.Text);
            }
		}

		/// <summary>
		/// Deletes the loaded RO, identified by number, open date (as a short date) and the BAC it
		/// was loaded under, inside one transaction. The two branches differ only in whether a
		/// delete password is asked for first.
		/// </summary>
		private void BtnDeleteClick(object sender, EventArgs e)
		{
            // When no delete password is required, a plain confirmation is enough.
            if (!modComm.PasswordRequired(CacheManager.PasswordType.DeletePassword))
            {
                if (MessageBox.Show("Are you sure you want to delete this repair order?",
                "DELETE",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) == DialogResult.Cancel)
                    return;

                // The delete is committed only if RepairOrderData.Delete returns without throwing;
                // any exception rolls it back and shows the error text.
                SqlTransaction myTransaction = (SqlTransaction)MSSQLDbHelper.CreateSqlTransaction();

                try
                {
                    RepairOrderData.Delete(_RoData.RONUM, _RoData.ROOPENDATE.ToShortDateString(), _OriginalBAC, myTransaction);

                    myTransaction.Commit();
                    MessageBox.Show("Repair order deleted successfully.", "DELETE", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
                    FormManager.ShowErrorDialog("An error occured trying to delete this repair order.", ex.ToString(), this);
                }

                // The form is cleared after the attempt whether it succeeded or failed.
                if (!_FieldsCleared)
                    Clear_Fields();

                txtJobCard.Text = string.Empty;
            }
            else
            {
                // The password dialog reports a correct password with DialogResult.Yes; any other
                // result ends in the incorrect password message and nothing is deleted.
                frmPass secPass = new frmPass();
                secPass.PasswordType = CacheManager.PasswordType.DeletePassword;
                if (secPass.ShowDialog(this) == DialogResult.Yes)
                {
                    if (MessageBox.Show("Are you sure you want to delete this repair order?",
                    "DELETE",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question) == DialogResult.Cancel)
                        return;

                    SqlTransaction myTransaction = (SqlTransaction)MSSQLDbHelper.CreateSqlTransaction();

                    try
                    {
                        RepairOrderData.Delete(_RoData.RONUM, _RoData.ROOPENDATE.ToShortDateString(), _OriginalBAC, myTransaction);

                        myTransaction.Commit();
                        MessageBox.Show("Repair order deleted successfully.", "DELETE", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    catch (Exception ex)
                    {
                        myTransaction.Rollback();
                        FormManager.ShowErrorDialog("An error occured trying to delete this repair order.", ex.ToString(), this);
                    }

                    if (!_FieldsCleared)
                        Clear_Fields();

                    txtJobCard.Text = string.Empty;
                }
                else
                {
                    FormManager.ShowMessageDialog("Password Incorrect", false, false, "Password Incorrect.  Delete could not be completed.", this);
                }
            }
		}

        /// <summary>
        /// Builds a print document from the current screen values, lets the user pick a printer,
        /// and prints with PrintClaim's page handler.
        /// </summary>
        private void BtnPrintClick(object sender, EventArgs e)
        {
            PrintClaim prs = new PrintClaim();
            // GenerateReport returns null when building the report throws, after reporting the
            // error.
            PrintDocument pd = GenerateReport(false, prs);

            pd.PrintPage += new PrintPageEventHandler(prs.PrtDocPrintPage);
            printDocument1 = pd;

            if (printDocument1 != null)
            {
                // Only the printer name is copied from the dialog; other settings chosen there are
                // not applied to the document.
                if (printDialog1.ShowDialog() == DialogResult.OK)
                {
                    pd.PrinterSettings.PrinterName = printDialog1.PrinterSettings.PrinterName;
                    pd.Print();
                }
            }
            else
            {
                FormManager.ShowMessageDialog("No Data", false, false, "No claim data to print", this);
            }
        }

        /// <summary>
        /// Same report as Print, but built in preview mode and shown in the print preview dialog
        /// with all pages selected.
        /// </summary>
        private void BtnPreviewClick(object sender, EventArgs e)
        {
            PrintClaim prs = new PrintClaim();
            printDocument1 = GenerateReport(true, prs);
            printDocument1.PrintPage += new PrintPageEventHandler(prs.PrtDocPrintPage);
            
            if (printDocument1 != null)
            {
                ultraPrintPreviewDialog1.Document = printDocument1;
                ultraPrintPreviewDialog1.Document.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.AllPages;
                ultraPrintPreviewDialog1.ShowDialog(this);
            }
            else
            {

                FormManager.ShowMessageDialog("No Data", false, false, "No claim data to print", this);
            }

        }

        /// <summary>
        /// Reloads the RO from the DMS after a warning form; the panel that shows this button is
        /// made visible by LoadData only when ReloadPossible reports a change in the DMS.
        /// </summary>
        private void BtnRepullClick(object sender, EventArgs e)
        {
            FrmRepullWarn frmRepull = new FrmRepullWarn();
            frmRepull.ShowDialog();

            // Anything other than OK in the warning form leaves the RO as it is.
            if (frmRepull.DialogResult == DialogResult.OK)
            {
                AppDomain ad = System.AppDomain.CreateDomain("Read DMS Files");

                DMSAccess remoteDMSAccess = (DMSAccess)ad.CreateInstanceAndUnwrap(System.Reflection.Assembly.GetExecutingAssembly().FullName
                                                                    , typeof(DMSAccess).FullName);            

                // Gets both the current and the original BAC; when the reload succeeds, the RO is
                // loaded again from the database with the current job card, date and BAC.
                if (remoteDMSAccess.Reload_RO_From_DMS(txtJobCard.Text, dtOpenDate.Value.ToString(), cmbBAC.Text, _OriginalBAC))
                {
                    // The date cap from Clear_Fields is lifted before the reload, as on every load
                    // path.
                    dtOpenDate.MaxDate = DateTime.Parse("12/12/9998");

                    LoadData(txtJobCard.Text, dtOpenDate.Value.ToString(), cmbBAC.Text);

                    txtCustInfo.Focus();

                    CacheManager.FromROList = false;
                }

                AppDomain.Unload(ad);
            }
        }

        /// <summary>
        /// Creates a ZPTC repair order through the add-info dialog and then loads it like any other
        /// RO.
        /// </summary>
        private void BtnNewZptcClick(object sender, EventArgs e)
        {
            // The BAC is read before the dialog, since a cancelled dialog calls Clear_Fields,
            // which resets the BAC combo.
            string businessCode = cmbBAC.Text;
            NewZPTCRO();

            // NewZPTCRO puts the new number into the job card box and the open date into the
            // editor; after a cancel the box is empty and the method stops here.
            string roNum = txtJobCard.Text;
            string roOpenDate = dtOpenDate.DateTime.ToShortDateString();
            GC.Collect();

            if (roNum == "")
                return;

            // The date cap is lifted so the new RO's open date can be bound.
            dtOpenDate.MaxDate = DateTime.Parse("12/12/9998");

            LoadData(roNum, roOpenDate, businessCode);

            _OriginalBAC = cmbBAC.Text;
            _FieldsCleared = false;
            CacheManager.FromROList = false;
        }

        /// <summary>
        /// Full Debit and Adjustment exclude each other: checking one unchecks the other, which
        /// fires that box's handler too, and both handlers end in ReasonRequired so the reason
        /// controls follow the final state.
        /// </summary>
        private void chkFullDebit_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFullDebit.Checked)
                chkAdjustment.Checked = false;
            ReasonRequired();
        }

        private void chkAdjustment_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAdjustment.Checked)
                chkFullDebit.Checked = false;
            ReasonRequired();
        }

        /// <summary>
        /// Runs whenever the BAC selection changes, including changes made by binding and by
        /// Clear_Fields.
        /// </summary>
        private void cmbBAC_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeping the original BAC is never a conflict; any other BAC is checked for an
            // existing RepairOrder row with the same number and open date.
            if (cmbBAC.Text != _OriginalBAC)
            {
                // A match counts as a duplicate only when LookupRO did not itself select this RO
                // from the database (LookupROUsed false).
                if (NewROFromDMS(txtJobCard.Text, dtOpenDate.Value.ToString(), cmbBAC.Text) && !CacheManager.LookupROUsed)
                {
                    FormManager.ShowMessageDialog("Duplicate RO", false, false, "This RO Num and Open Date have already been used for this BAC.", this);
                    // Setting Text back fires this handler again, but with the original BAC the
                    // check is skipped.
                    cmbBAC.Text = _OriginalBAC;
                }
            }
        }

        /// <summary>
        /// Remembers the number on entry so LookupRO and KeyUp can tell whether it has changed.
        /// </summary>
        private void txtJobCard_Enter(object sender, EventArgs e)
        {
            _PreviousRO = txtJobCard.Text;
        }

        /// <summary>
        /// Leaving the box is what triggers the lookup; LookupRO does nothing unless the text
        /// differs from the value on entry.
        /// </summary>
        private void TxtJobCardLeave(object sender, EventArgs e)
        {
            LookupRO();
        }

        /// <summary>
        /// Typing over the job card number of a loaded RO clears the form, so stale data never sits
        /// under a different number.
        /// </summary>
        private void txtJobCard_KeyUp(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter; it and keystrokes that leave the text as it was on entry are
            // ignored.
            if (e.KeyValue != 13 && txtJobCard.Text != _PreviousRO)
            {
                // Emptying the box also forgets the previous number, so a later non-empty value
                // counts as new and no confirmation is asked for it.
                if (txtJobCard.Text == "")
                    _PreviousRO = "";

                // Once Clear_Fields has run, _FieldsCleared is true, so later keystrokes in the
                // same edit neither prompt nor clear again.
                if (!_FieldsCleared)
                {
                    // Confirmation is asked only when the box still has text and the number on
                    // entry was not empty; cancelling leaves the loaded data in place.
                    if (txtJobCard.Text != string.Empty && _PreviousRO != "")
                    {
                        if (MessageBox.Show("Are you sure you want to exit without saving your changes?",
                                                "EXIT",
                                                MessageBoxButtons.OKCancel,
                                                MessageBoxIcon.Question) == DialogResult.Cancel)
                            return;
                    }
                    Clear_Fields();
                }
            }
        }

        /// <summary>
        /// e.Handled takes the helper's result; a true value stops the character from reaching the
        /// odometer box.
        /// </summary>
        private void txtOdometer_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = modComm.NumbersOnly(e.KeyChar);
        }

        /// <summary>
        /// Same filtering as the odometer, here with the helper for the reference number.
        /// </summary>
        private void txtReferenceNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = modComm.AlphaNumeric(e.KeyChar);
        }

        #endregion Private Events

        #region Private Methods

        /// <summary>
        /// Common end of every load path: reads the RO into _RoData, binds the controls, sets up
        /// the resubmission controls, enables the buttons that need a loaded RO, and asks the DMS
        /// whether the RO has changed there.
        /// </summary>
        private void LoadData(string ro, string roOpenDate, string bac)
		{
            this.Cursor = Cursors.WaitCursor;
            // The wait cursor covers only the database load, not the binding or the DMS check.
            _RoData.Load(ro, roOpenDate, bac);
            this.Cursor = Cursors.Default;
			
            BindData();
            // Must follow BindData, because it reads the first REPAIRORDER row that Load just
            // filled.
            Resubmit();

			btnSave.Enabled = true;
			btnPrint.Enabled = true;
			btnPreview.Enabled = true;
			btnDelete.Enabled = true;

            //Check if RO has changed in DMS
            System.AppDomain ad = System.AppDomain.CreateDomain("Read DMS Files");

            // The check reads the job card, date and BAC back from the controls, which now show
            // the bound row; a true result shows the repull warning panel.
            DMSAccess remoteDMSAccess = (DMSAccess)ad.CreateInstanceAndUnwrap(System.Reflection.Assembly.GetExecutingAssembly().FullName
                                                                        , typeof(DMSAccess).FullName);
            if (remoteDMSAccess.ReloadPossible(txtJobCard.Text, dtOpenDate.Value.ToString(), cmbBAC.Text))
            {
                panWarning.Visible = true;
            }
            else
            {
                panWarning.Visible = false;
            }

            AppDomain.Unload(ad);
		}

        /// <summary>
        /// Returns true when there is nothing to save or the save finished, and false only when the
        /// user cancels on the validation errors form; exceptions from the save itself reach the
        /// caller's catch.
        /// </summary>
        private bool SaveData(string origBAC, string RONum, string ROOpenDate, string BAC)
        {
            // No RO loaded means nothing to save, so Exit and Save go ahead.
            if (_RoData.RONUM == "")
                return true;

            // Values that the bindings do not write into the row are set here before validation:
            // the advisor GMIN is looked up from the advisor number and the RO's BAC.
            DataRow r = _RoData.REPAIRORDER.Rows[0];
            r["AdvisorGMIN"] = GetAdvisorGMIN((string)_RoData.REPAIRORDER.Rows[0]["AdvisorNum"], _RoData.BAC);
            // Mono's binding never writes SelectedItem back, so the chosen reason is taken here.
            r["AdjustReason"] = cmbAdjustReason.Text;

            // A positive count from ValidateRo opens the error list; any result other than Cancel
            // there goes on to save anyway.
            if (_RoData.ValidateRo() > 0)
            {
                using (FrmClaimValidationErrors frm = new FrmClaimValidationErrors())
                {
                    frm.RODATA = _RoData;
                    if (frm.ShowDialog(this) == DialogResult.Cancel)
                        return false;
                }
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Both the original and the current BAC are passed, together with the number and
                // open date text from the controls.
                _RoData.Save(origBAC, RONum, ROOpenDate, BAC);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            return true;
        }

        /// <summary>
        /// Finds the GMIN of the advisor (EmpType "A") with this employee id under this BAC. With
        /// no match the result is an empty string; with several matches the last row read wins.
        /// Errors are reported and also give an empty string.
        /// </summary>
        private string GetAdvisorGMIN(string id, string bac)
        {
            string gmin = string.Empty;

            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                conn.Open();
                // Values are passed as typed parameters sized to the columns: 11 characters for
                // the BAC, 1 for the type and 5 for the id.
                SqlCommand cmd = new SqlCommand("SELECT * FROM AdvisorTechInfo WHERE BAC = @BAC AND EmpType = @EMPTYPE AND EmpId = @EMPID", conn);
                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, bac));
                cmd.Parameters.Add(DbHelper.CreateParameter("@EMPTYPE", SqlDbType.VarChar, 1, "A"));
                cmd.Parameters.Add(DbHelper.CreateParameter("@EMPID", SqlDbType.VarChar, 5, id));

                SqlDataReader r = cmd.ExecuteReader();
                try
                {
                    while (r.Read())
                    {
                        gmin = r["EmpGMIN"].ToString().Trim();
                    }
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, "GetAdvisorGMIN");
                }
                finally
                {
                    r.Close();
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "GetAdvisorGMIN");
            }
            finally
            {
                conn.Close();
            }

            return gmin;
        }

		/// <summary>
		/// Binds each header control to a column of the REPAIRORDER table; with OnPropertyChanged
		/// every edit goes into the table at once, so SaveData and FrmJob see it without a separate
		/// read-back.
		/// </summary>
		private void BindData()
		{
			// The old bindings are removed first; adding a second binding for the same control
			// property raises an exception in WinForms.
			ClearBindings();

            // Text and Checked are bound for text boxes and check boxes, SelectedValue for the
            // advisor and mileage unit lists, which match on their ValueMember columns, and
            // SelectedItem for the adjustment reason.
            cmbBAC.DataBindings.Add("Text", _RoData.REPAIRORDER, "BAC", false, DataSourceUpdateMode.OnPropertyChanged);
			txtJobCard.DataBindings.Add("Text", _RoData.REPAIRORDER, "RO_Num", false, DataSourceUpdateMode.OnPropertyChanged);
			txtFirstName.DataBindings.Add("Text", _RoData.REPAIRORDER, "FirstName", false, DataSourceUpdateMode.OnPropertyChanged);
			txtLastName.DataBindings.Add("Text", _RoData.REPAIRORDER, "LastName", false, DataSourceUpdateMode.OnPropertyChanged);
			txtMiddleName.DataBindings.Add("Text", _RoData.REPAIRORDER, "MiddleInitial", false, DataSourceUpdateMode.OnPropertyChanged);
			txtHomePhone.DataBindings.Add("Text", _RoData.REPAIRORDER, "HomePhone", false, DataSourceUpdateMode.OnPropertyChanged);
			txtWorkPhone.DataBindings.Add("Text", _RoData.REPAIRORDER, "LastPhone", false, DataSourceUpdateMode.OnPropertyChanged);
			txtReferenceNum.DataBindings.Add("Text", _RoData.REPAIRORDER, "SecRefNum", false, DataSourceUpdateMode.OnPropertyChanged);
            dtOpenDate.DataBindings.Add("Text", _RoData.REPAIRORDER, "OpenDate", false, DataSourceUpdateMode.OnPropertyChanged);
			txtVIN.DataBindings.Add("Text", _RoData.REPAIRORDER, "VIN", false, DataSourceUpdateMode.OnPropertyChanged);
			txtOdometer.DataBindings.Add("Text", _RoData.REPAIRORDER, "Mileage", false, DataSourceUpdateMode.OnPropertyChanged);
            chkOtherOEMVehicle.DataBindings.Add("Checked", _RoData.REPAIRORDER, "OtherOEM", false, DataSourceUpdateMode.OnPropertyChanged);
			cmbGMIN.DataBindings.Add("SelectedValue", _RoData.REPAIRORDER, "AdvisorNum", false, DataSourceUpdateMode.OnPropertyChanged);
            cmbMileageUOM.DataBindings.Add("SelectedValue", _RoData.REPAIRORDER, "MileageUnit", false, DataSourceUpdateMode.OnPropertyChanged);
            chkForeignTourist.DataBindings.Add("Checked", _RoData.REPAIRORDER, "ForeignTourist", false, DataSourceUpdateMode.OnPropertyChanged);
            chkFullDebit.DataBindings.Add("Checked", _RoData.REPAIRORDER, "FullDebit", false, DataSourceUpdateMode.OnPropertyChanged);
            chkAdjustment.DataBindings.Add("Checked", _RoData.REPAIRORDER, "Adjustment", false, DataSourceUpdateMode.OnPropertyChanged);
            cmbAdjustReason.DataBindings.Add("SelectedItem", _RoData.REPAIRORDER, "AdjustReason", false, DataSourceUpdateMode.OnPropertyChanged);

            // The grid is refreshed after the header bindings so it shows the jobs of the RO just
            // loaded.
            RefreshJobs();

            // The vehicle text is not bound; year, make and model of the first row are joined with
            // single spaces, and a null column adds nothing, so a missing make leaves two spaces
            // in a row.
            DataRow r = _RoData.REPAIRORDER.Rows[0];
            txtCustInfo.Text = r["VehicleYear"] 
                            + " "
                            + r["VehicleMake"]
                            + " "
                            + r["VehicleModel"];
		}

		/// <summary>
		/// Grid rows come from a copy of the jobs table, so the grid's extra columns and cell
		/// values never reach _RoData; clearing DataSource first makes the grid rebind and raise
		/// InitializeLayout and InitializeRow again.
		/// </summary>
		private void RefreshJobs()
		{
            grdJobs.DataSource = null;
            grdJobs.DataSource = _RoData.REPAIRORDERJOB.Copy();
		}

		/// <summary>
		/// Detaches the grid and then has modComm remove this form's bindings; BindData and
		/// Clear_Fields both call it before rebinding or resetting data.
		/// </summary>
		internal void ClearBindings()
		{
            grdJobs.DataSource = null;
			modComm.ClearBindings(this);
		}

		/// <summary>
		/// Opens a job in FrmJob modally while this form is hidden. FrmJob works on the same
		/// RepairOrderData, so the grid is rebuilt from it once the dialog closes.
		/// </summary>
		private void EditJob(int lineNumber)
		{
            Cursor.Current = Cursors.WaitCursor;
            // The form is hidden before the dialog opens and shown again only after the grid has
            // been refreshed.
            this.Visible = false;

            FrmJob frmJob = new FrmJob();
			frmJob.Repairorderdata = _RoData;
			frmJob.LINENUMBER = lineNumber;

            frmJob.ShowDialog(this);

			RefreshJobs();

            this.Visible = true;
			frmJob.Dispose();
		}
		
        /// <summary>
        /// Reloads every BAC code from BACInfo into the combo and then selects the BAC from the
        /// settings; errors are reported and leave the list as far as it was filled.
        /// </summary>
        private void Fill_Bac_List()
        {
            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                conn.Open();
                // Items are cleared inside the try, after the connection opened, so a failed open
                // leaves the previous list in place.
                cmbBAC.Items.Clear();
                SqlCommand cmd = new SqlCommand("SELECT BAC FROM BACInfo ", conn);
                SqlDataReader r = cmd.ExecuteReader();
                try
                {
                    while (r.Read())
                    {
                        cmbBAC.Items.Add(r["BAC"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, "BAC Codes");
                }
                finally
                {
                    r.Close();
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "BAC Codes");
            }
            finally
            {
                conn.Close();
            }

            cmbBAC.SelectedItem = GWMConfigManager.Settings.BACCode;

        }

        /// <summary>
        /// Fills the adjustment reasons for the configured language as "code - description". Errors
        /// are reported and leave whatever was added.
        /// </summary>
        private void Fill_AdjustReasons()
        {
            try
            {
                // Cleared on every call because ReasonRequired calls this each time a box is
                // checked.
                cmbAdjustReason.Items.Clear();

                SqlParameter[] p = new SqlParameter[1];
                p[0] = MSSQLDbHelper.CreateSqlParameter("@LANGUAGE", SqlDbType.VarChar, 10, GWMConfigManager.Settings.LanguageCode);

                SqlDataReader r = MSSQLDbHelper.ExecuteReader(@"SELECT DebitReasonCode, ReasonDescription FROM AdjustmentReasonCodes WHERE 
                                                     LanguageCode = @LANGUAGE", p);
                while (r.Read())
                {
                    StringBuilder sb = new StringBuilder();
                    // Codes are padded to three characters so descriptions line up: code "A1" and
                    // description "Parts" give "A1  - Parts".
                    sb.Append(r[0].ToString().PadRight(3));
                    sb.Append(" - ");
                    sb.Append(r[1].ToString());
                    this.cmbAdjustReason.Items.Add(sb.ToString());
                }
                r.Close();
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "Adjust Reason");
            }
        }

        /// <summary>
        /// Binds the mileage unit list to a copy of the cached units; the "value" column is what
        /// SelectedValue matches against the RO's MileageUnit column.
        /// </summary>
        private void Fill_MileageUOM()
        {
            // The designer turns sorting on; it is switched off before the table is attached so
            // the list keeps the table's order.
            cmbMileageUOM.Sorted = false;
            cmbMileageUOM.DataSource = null;
            cmbMileageUOM.ValueMember = "value";
            cmbMileageUOM.DisplayMember = "display";
            cmbMileageUOM.DataSource = CacheManager.Mileageuom.Copy();
        }

        /// <summary>
        /// Builds the advisor list for the BAC in the settings, not the RO's BAC, from
        /// AdvisorTechInfo rows of EmpType "A".
        /// </summary>
        private void Fill_GMIN_List()
        {
            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
            // Three string columns: ID is the value matched against the RO's AdvisorNum, NAME is
            // displayed and GMIN is kept with the row.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("NAME");
            dt.Columns.Add("GMIN");

            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT * FROM AdvisorTechInfo WHERE BAC = @BAC AND EmpType = @EMPTYPE", conn);
                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, GWMConfigManager.Settings.BACCode));
                cmd.Parameters.Add(DbHelper.CreateParameter("@EMPTYPE", SqlDbType.VarChar, 1, "A"));

                SqlDataReader r = cmd.ExecuteReader();
                try
                {
                    while (r.Read())
                    {
                        DataRow newRow = dt.NewRow();
                        newRow["ID"] = r["EmpID"].ToString();
                        // Display text puts the id in brackets before the name: id "101" and name
                        // "X" give "[101] X".
                        newRow["NAME"] = "[" + r["EmpID"].ToString() + "] " + r["EmpName"].ToString();
                        newRow["GMIN"] = r["EmpGMIN"].ToString();
                        dt.Rows.Add(newRow);
                    }
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, "Fill_GMIN_List");
                }
                finally
                {
                    r.Close();
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "Fill_GMIN_List");
            }
            finally
            {
                conn.Close();
            }

            // A copy of the table is bound after clearing the old source, with ID as value and
            // NAME as display.
            cmbGMIN.DataSource = null;
            cmbGMIN.DataSource = dt.Copy();
            cmbGMIN.Sorted = false;
            cmbGMIN.ValueMember = "ID";
            cmbGMIN.DisplayMember = "NAME";
        }

		/// <summary>
		/// Resets the form to the state with no RO: bindings removed, data cleared, lists refilled,
		/// fields emptied, buttons that need an RO disabled, the open date set to today and capped
		/// at today.
		/// </summary>
		private void Clear_Fields()
		{
			// Bindings go first, so emptying the controls below does not write blanks into
			// _RoData's tables.
			ClearBindings();
            _RoData.Clear();
			// The three lists are refilled on every clear, so each clear reads the database again.
			Fill_Bac_List();
			Fill_GMIN_List();
			Fill_MileageUOM();

            cmbBAC.SelectedItem = GWMConfigManager.Settings.BACCode;
			txtCustInfo.Text = string.Empty;
			txtFirstName.Text = string.Empty;
			txtMiddleName.Text = string.Empty;
			txtLastName.Text = string.Empty;
			txtHomePhone.Text = string.Empty;
			txtWorkPhone.Text = string.Empty;
			txtReferenceNum.Text = string.Empty;
			// The open date is first moved to the current cap, then set to today and capped at
			// today; setting the value before the cap keeps it inside the range at each step.
			dtOpenDate.Value = dtOpenDate.MaxDate;
			txtOdometer.Text = string.Empty;
			txtVIN.Text = string.Empty;
            chkForeignTourist.Checked = false;
            // An index of -1 leaves no advisor selected.
            cmbGMIN.SelectedIndex = -1;
            chkAdjustment.Checked = false;
            chkFullDebit.Checked = false;
            pnlPSubmitted.Visible = false;
            // The reason list is emptied here as well; it is refilled only when Full Debit or
            // Adjustment is checked.
            cmbAdjustReason.Items.Clear();

			// Save, Print, Preview and Delete stay disabled until LoadData turns them on.
			btnSave.Enabled = false;
			btnPrint.Enabled = false;
			btnPreview.Enabled = false;
            btnDelete.Enabled = false;

            dtOpenDate.Value = DateTime.Today;
            dtOpenDate.MaxDate = DateTime.Today;

            panWarning.Visible = false;

            // Set last, after every reset step, so handlers fired while clearing still saw the old
            // value.
            _FieldsCleared = true;
		}

        /// <summary>
        /// Shows the adjustment reason controls and a warning whenever Full Debit or Adjustment is
        /// checked, and hides them and drops the reasons when neither is.
        /// </summary>
        private void ReasonRequired()
        {
            if (chkFullDebit.Checked || chkAdjustment.Checked)
            {
                // The reason list is refilled before the controls are shown, so each check starts
                // with a fresh list and no selection.
                Fill_AdjustReasons();
                lblAdjustReason.Visible = true;
                cmbAdjustReason.Visible = true;
                // The warning names the job card number from the box.
                StringBuilder sb = new StringBuilder();
                sb.Append("Job Card Number ");
                sb.Append(txtJobCard.Text);
                sb.Append(" has been used in the last 365 days.  New jobs can be added and transmitted or existing jobs may be adjusted but additional information may be required.");
                FormManager.ShowMessageDialog("Warning", true, false, sb.ToString(), this);
            }
            else
            {
                // Hiding the combo also clears its items, so GenerateReport and SaveData see no
                // reason for a claim that is neither a full debit nor an adjustment.
                lblAdjustReason.Visible = false;
                cmbAdjustReason.Visible = false;
                cmbAdjustReason.Items.Clear();
            }
        }

        /// <summary>
        /// Shows the previously submitted panel with the submission date, and the Full Debit and
        /// Adjustment boxes, only for an RO whose first row has ClaimSubmitted set; otherwise all
        /// three are hidden.
        /// </summary>
        private void Resubmit()
        {
            DataRow r = _RoData.REPAIRORDER.Rows[0];
            // ClaimSubmitted is cast to bool and, when set, ClaimSubmittedDate to DateTime.
            if ((bool)r["ClaimSubmitted"])
            {
                DateTime d = (DateTime)r["ClaimSubmittedDate"];
                // The date is shown as two-digit month, two-digit day and four-digit year,
                // separated by slashes.
                lblPSubmittedDate.Text = d.ToString("MM/dd/yyyy");
                pnlPSubmitted.Visible = true;
                chkAdjustment.Visible = true;
                chkFullDebit.Visible = true;
            }
            else
            {
                pnlPSubmitted.Visible = false;
                chkAdjustment.Visible = false;
                chkFullDebit.Visible = false;
            }
        }

        /// <summary>
        /// Resolves a typed job card number to one RO and loads it. Matches in the database within
        /// the lookback window come first: several open a chooser, one is taken directly. With
        /// none, the DMS is asked whether the RO exists; if it does, a new header row can be
        /// created, otherwise the number is refused.
        /// </summary>
        private void LookupRO()
        {
            // Nothing happens when the number is unchanged since the box gained focus, or when it
            // is empty.
            if (txtJobCard.Text != _PreviousRO)
            {
                if (txtJobCard.Text != "")
                {
                    // Both flags are reset before each lookup; LookupROUsed is raised only when
                    // the RO came from a database match, which cmbBAC_SelectedIndexChanged relies
                    // on when the bound BAC changes.
                    CacheManager.FromROList = false;
                    CacheManager.LookupROUsed = false;

                    try
                    {
                        Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        string RONum = txtJobCard.Text;
                        string roOpenDate = string.Empty;
                        string bac = (string)cmbBAC.Text;

                        DataTable associatedROs = new DataTable();

                        // The count of database rows with this number whose open date falls inside
                        // the lookback window; associatedROs receives the BAC and open date of
                        // each.
                        int similarROs = ROExistsInDB(RONum, bac, ref roOpenDate, ref associatedROs);

                        if (similarROs > 1)
                        {
                            // The chooser gets the matches and the number through CacheManager and
                            // hands back the chosen open date and BAC the same way.
                            FrmSelectRO selectRO = new FrmSelectRO();
                            CacheManager.FrmSelectROROList = associatedROs;
                            CacheManager.FrmSelectRORONum = RONum;

                            selectRO.ShowDialog(this);

                            if (selectRO.DialogResult == DialogResult.OK)
                            {
                                roOpenDate = CacheManager.FrmSelectROOpenDate;
                                bac = CacheManager.FrmSelectROBAC;
                                CacheManager.LookupROUsed = true;
                            }
                            else if (selectRO.DialogResult == DialogResult.Cancel)
                            {
                                // Cancelling the chooser clears the form and empties RONum, so no
                                // load follows.
                                if (!_FieldsCleared)
                                {
                                    Clear_Fields();
                                }
                                txtJobCard.Text = string.Empty;
                                RONum = "";
                                bac = "";
                                txtJobCard.Focus();
                            }
                        }
                        else if (similarROs == 1)
                        {
                            // A single match is used directly: column 1 of the query result is the
                            // open date and column 0 the BAC.
                            roOpenDate = associatedROs.Rows[0][1].ToString();
                            bac = associatedROs.Rows[0][0].ToString();
                            CacheManager.LookupROUsed = true;
                        }
                        else if (ROExists())
                        {
                            // The RO is not in the database but is in the DMS; the user is asked
                            // whether to add it, and OK goes on to the add-info dialog in NewRO.
                            frmNewRO frmNew = new frmNewRO();
                            frmNew.ShowDialog(this);

                            if (frmNew.DialogResult == DialogResult.OK)
                            {
                                NewRO();
                            }
                            else if (frmNew.DialogResult == DialogResult.Cancel)
                            {
                                if (!_FieldsCleared)
                                {
                                    Clear_Fields();
                                }
                                txtJobCard.Text = string.Empty;
                                RONum = "";
                                bac = "";
                                txtJobCard.Focus();
                            }
                            
                            // Read back after the dialogs: NewRO sets the open date editor from
                            // CacheManager.OpenDate, and every cancel path has emptied the box,
                            // which stops the load below.
                            RONum = txtJobCard.Text;
                            roOpenDate = dtOpenDate.DateTime.ToShortDateString();
                            frmNew.Dispose();
                            // A garbage collection is forced after the dialog is disposed.
                            System.GC.Collect();
                        }
                        else
                        {
                            // Neither the database nor the DMS knows the number, so it cannot be
                            // entered by hand; the form is cleared and nothing is loaded.
                            FormManager.ShowMessageDialog("RO Not Found", false, false, "The RO Number does not exist in the DMS therefore cannot be manually entered.", this);
                            if (!_FieldsCleared)
                            {
                                Clear_Fields();
                            }
                            txtJobCard.Text = string.Empty;
                            RONum = string.Empty;
                            bac = string.Empty;
                            roOpenDate = string.Empty;
                            txtJobCard.Focus();
                        }
                        
                        // Every branch that should not load leaves RONum empty.
                        if (RONum != "")
                        {
                            // The date cap from Clear_Fields is lifted before the load, then the
                            // BAC the RO was loaded under is remembered.
                            dtOpenDate.MaxDate = DateTime.Parse("12/12/9998");

                            LoadData(RONum, roOpenDate, bac);
                            _OriginalBAC = cmbBAC.Text;
                            _FieldsCleared = false;
                            CacheManager.FromROList = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception whose message is exactly "RO not found." only shows that
                        // message and keeps the box's text; any other failure is reported and the
                        // form cleared.
                        if (ex.Message != "RO not found.")
                        {
                            modComm.HandleException(ex, "");
                            if (!_FieldsCleared)
                            {
                                Clear_Fields();
                            }
                            txtJobCard.Text = string.Empty;
                        }
                        else
                        {
                            FormManager.ShowMessageDialog(ex.Message , false, false, ex.Message, this);
                            txtJobCard.Focus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user enter details for an RO that exists only in the DMS and inserts a new
        /// RepairOrder header row for it in one transaction. A failure rolls back and throws again,
        /// which lands in LookupRO's catch.
        /// </summary>
        private void NewRO()
        {
            frmNewROAddInfo frmAddInfo = new frmNewROAddInfo();
            frmAddInfo.txtJobCard.Text = txtJobCard.Text;
            // The details entered in this dialog are read back afterwards through CacheManager:
            // open date, name, year, make and model.
            frmAddInfo.ShowDialog(this);

            if (frmAddInfo.DialogResult == DialogResult.OK)
            {
                // The transaction is created before the DMS domain, so a failure in the DMS calls
                // also rolls it back.
                SqlTransaction myTransaction = (SqlTransaction)MSSQLDbHelper.CreateSqlTransaction();

                try
                {
                    // Only used to read the default mileage unit for the new row.
                    AppDomain ad = System.AppDomain.CreateDomain("Read DMS Files");

                    DMSAccess remoteDMSAccess = (DMSAccess)ad.CreateInstanceAndUnwrap(System.Reflection.Assembly.GetExecutingAssembly().FullName
                                                                                , typeof(DMSAccess).FullName);

                    SqlParameter[] p = new SqlParameter[23];
                    //RO Header Fields
                    p[0] = MSSQLDbHelper.CreateSqlParameter("@RONum", SqlDbType.VarChar, 20, txtJobCard.Text);
                    // Most header fields start empty, false or 0; the number, open date, selected
                    // BAC, name, vehicle year, make and model and the default mileage unit are
                    // filled in.
                    p[1] = MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 50, CacheManager.OpenDate.ToShortDateString());
                    p[2] = MSSQLDbHelper.CreateSqlParameter("@ReferenceNum", SqlDbType.VarChar, 11, "");
                    p[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, cmbBAC.SelectedItem.ToString());
                    p[4] = MSSQLDbHelper.CreateSqlParameter("@VIN", SqlDbType.VarChar, 20, string.Empty);
                    p[5] = MSSQLDbHelper.CreateSqlParameter("@OtherOEMVehicle", SqlDbType.Bit, 50, false);
                    p[6] = MSSQLDbHelper.CreateSqlParameter("@ServiceAdvisorID", SqlDbType.VarChar, 9, string.Empty);
                    p[7] = MSSQLDbHelper.CreateSqlParameter("@MilageIn", SqlDbType.Int, 50, 0);
                    p[8] = MSSQLDbHelper.CreateSqlParameter("@MilageInUnit", SqlDbType.VarChar, 1, remoteDMSAccess.GetDefaultMileageUnit());
                    p[11] = MSSQLDbHelper.CreateSqlParameter("@Name", SqlDbType.VarChar, 30, CacheManager.Name);
                    p[12] = MSSQLDbHelper.CreateSqlParameter("@FirstName", SqlDbType.VarChar, 10, string.Empty);
                    p[13] = MSSQLDbHelper.CreateSqlParameter("@MiddleInit", SqlDbType.VarChar, 1, string.Empty);
                    p[14] = MSSQLDbHelper.CreateSqlParameter("@LastName", SqlDbType.VarChar, 15, string.Empty);
                    p[15] = MSSQLDbHelper.CreateSqlParameter("@HomePhone", SqlDbType.VarChar, 14, string.Empty);
                    p[16] = MSSQLDbHelper.CreateSqlParameter("@WorkPhone", SqlDbType.VarChar, 14, string.Empty);
                    p[17] = MSSQLDbHelper.CreateSqlParameter("@VehicleYear", SqlDbType.VarChar, 4, CacheManager.Year);
                    p[18] = MSSQLDbHelper.CreateSqlParameter("@VehicleMake", SqlDbType.VarChar, 10, CacheManager.Make);
                    p[19] = MSSQLDbHelper.CreateSqlParameter("@ServiceBody", SqlDbType.VarChar, 1, string.Empty);
                    p[20] = MSSQLDbHelper.CreateSqlParameter("@ROStatus", SqlDbType.VarChar, 50, string.Empty);
                    p[21] = MSSQLDbHelper.CreateSqlParameter("@VehicleModel", SqlDbType.VarChar, 20, CacheManager.Model);
                    p[22] = MSSQLDbHelper.CreateSqlParameter("@ServiceAdvisorGMIN", SqlDbType.VarChar, 20, string.Empty);

                    // The insert is committed before the open date editor is set, and LookupRO
                    // then uses that editor's date to load the new row.
                    MSSQLDbHelper.ExecuteSqlInsert("RepairOrder", p, myTransaction);

                    myTransaction.Commit();
                    dtOpenDate.DateTime = CacheManager.OpenDate;

                    AppDomain.Unload(ad);
                }
                catch (Exception ex)
                {
                    // The new exception keeps the message and wraps the original as its inner
                    // exception.
                    myTransaction.Rollback();
                    throw new Exception(ex.Message, ex);
                }
            }
            else if (frmAddInfo.DialogResult == DialogResult.Cancel)
            {
                // A cancelled add-info dialog clears the form and empties the job card box.
                if (!_FieldsCleared)
                {
                    Clear_Fields();
                }
                txtJobCard.Text = string.Empty;
                txtJobCard.Focus();
            }

            frmAddInfo.Dispose();
        }

        /// <summary>
        /// Same insert as NewRO, for a ZPTC repair order: the dialog runs in ZPTC mode and supplies
        /// the job card number itself, which is copied into the box before the insert.
        /// </summary>
        private void NewZPTCRO()
        {
            frmNewROAddInfo frmAddInfo = new frmNewROAddInfo();
            frmAddInfo.ZPTC = true;
            frmAddInfo.ShowDialog(this);

            if (frmAddInfo.DialogResult == DialogResult.OK)
            {
                txtJobCard.Text = frmAddInfo.txtJobCard.Text;
                SqlTransaction myTransaction = (SqlTransaction)MSSQLDbHelper.CreateSqlTransaction();

                try
                {
                    AppDomain ad = System.AppDomain.CreateDomain("Read DMS Files");

                    DMSAccess remoteDMSAccess = (DMSAccess)ad.CreateInstanceAndUnwrap(System.Reflection.Assembly.GetExecutingAssembly().FullName
                                                                                , typeof(DMSAccess).FullName);

                    SqlParameter[] p = new SqlParameter[23];
                    //RO Header Fields
                    p[0] = MSSQLDbHelper.CreateSqlParameter("@RONum", SqlDbType.VarChar, 20, txtJobCard.Text);
                    p[1] = MSSQLDbHelper.CreateSqlParameter("@ROOpenDate", SqlDbType.DateTime, 50, CacheManager.OpenDate.ToShortDateString());
                    p[2] = MSSQLDbHelper.CreateSqlParameter("@ReferenceNum", SqlDbType.VarChar, 11, "");
                    p[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, cmbBAC.SelectedItem.ToString());
                    p[4] = MSSQLDbHelper.CreateSqlParameter("@VIN", SqlDbType.VarChar, 20, string.Empty);
                    p[5] = MSSQLDbHelper.CreateSqlParameter("@OtherOEMVehicle", SqlDbType.Bit, 50, false);
                    p[6] = MSSQLDbHelper.CreateSqlParameter("@ServiceAdvisorID", SqlDbType.VarChar, 9, string.Empty);
                    p[7] = MSSQLDbHelper.CreateSqlParameter("@MilageIn", SqlDbType.Int, 50, 0);
                    p[8] = MSSQLDbHelper.CreateSqlParameter("@MilageInUnit", SqlDbType.VarChar, 1, remoteDMSAccess.GetDefaultMileageUnit());
                    p[11] = MSSQLDbHelper.CreateSqlParameter("@Name", SqlDbType.VarChar, 30, CacheManager.Name);
                    p[12] = MSSQLDbHelper.CreateSqlParameter("@FirstName", SqlDbType.VarChar, 10, string.Empty);
                    p[13] = MSSQLDbHelper.CreateSqlParameter("@MiddleInit", SqlDbType.VarChar, 1, string.Empty);
                    p[14] = MSSQLDbHelper.CreateSqlParameter("@LastName", SqlDbType.VarChar, 15, string.Empty);
                    p[15] = MSSQLDbHelper.CreateSqlParameter("@HomePhone", SqlDbType.VarChar, 14, string.Empty);
                    p[16] = MSSQLDbHelper.CreateSqlParameter("@WorkPhone", SqlDbType.VarChar, 14, string.Empty);
                    p[17] = MSSQLDbHelper.CreateSqlParameter("@VehicleYear", SqlDbType.VarChar, 4, CacheManager.Year);
                    p[18] = MSSQLDbHelper.CreateSqlParameter("@VehicleMake", SqlDbType.VarChar, 10, CacheManager.Make);
                    p[19] = MSSQLDbHelper.CreateSqlParameter("@ServiceBody", SqlDbType.VarChar, 1, string.Empty);
                    p[20] = MSSQLDbHelper.CreateSqlParameter("@ROStatus", SqlDbType.VarChar, 50, string.Empty);
                    p[21] = MSSQLDbHelper.CreateSqlParameter("@VehicleModel", SqlDbType.VarChar, 20, CacheManager.Model);
                    p[22] = MSSQLDbHelper.CreateSqlParameter("@ServiceAdvisorGMIN", SqlDbType.VarChar, 20, string.Empty);

                    MSSQLDbHelper.ExecuteSqlInsert("RepairOrder", p, myTransaction);

                    myTransaction.Commit();
                    dtOpenDate.DateTime = CacheManager.OpenDate;

                    AppDomain.Unload(ad);
                }
                catch (Exception ex)
                {
                    myTransaction.Rollback();
                    throw new Exception(ex.Message, ex);
                }
            }
            else if (frmAddInfo.DialogResult == DialogResult.Cancel)
            {
                if (!_FieldsCleared)
                {
                    Clear_Fields();
                }
                txtJobCard.Text = string.Empty;
                txtJobCard.Focus();
            }

            frmAddInfo.Dispose();
        }

        /// <summary>
        /// Asks the DMS whether an RO with the number in the job card box exists, using a DMSAccess
        /// in a new AppDomain that is unloaded before returning.
        /// </summary>
        private bool ROExists()
        {
            bool dmsROExists = false;

            System.AppDomain ad = System.AppDomain.CreateDomain("Read DMS Files");
            DMSAccess remoteDMSAccess = (DMSAccess)ad.CreateInstanceAndUnwrap(System.Reflection.Assembly.GetExecutingAssembly().FullName
                                                                        , typeof(DMSAccess).FullName);

            dmsROExists = remoteDMSAccess.DMS_ROExists(txtJobCard.Text);
            AppDomain.Unload(ad);

            return dmsROExists;
        }
        
        /// <summary>
        /// Sets up the job grid: adds the unbound Status and Edit button columns, disables and
        /// left-aligns every column, names the visible ones and hides all others.
        /// </summary>
        private void grdJobs_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            Infragistics.Win.UltraWinGrid.ColumnsCollection columns = e.Layout.Bands[0].Columns;

            // The checks keep a column from being added twice if the layout is set up again.
            if (!columns.Exists("btnEdit"))
                columns.Add("btnEdit");

            if (!columns.Exists("txtJobStatus"))
                columns.Add("txtJobStatus");

            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in columns)
            {
                column.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
                // Disabling cell activation makes every cell read-only; the Edit button still
                // raises ClickCellButton.
                column.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;


                column.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                


                // Only Line_Number, Labor_Op, Complete_Date, Transaction_Type and the two added
                // columns stay visible; Status and Edit are fixed at 80 pixels by setting minimum
                // and maximum to the width.
                switch (column.Key)
                {
                    case "Line_Number":
                        column.Header.Caption = "#";
                            break;
                    case "Labor_Op":
                        column.Header.Caption = "LaborOp";
                        break;
                    case "Complete_Date":
                        column.Header.Caption = "Completion Date";
                        break;
                    case "Transaction_Type":
                        column.Header.Caption = "Transaction Type";
                        break;
                    case "txtJobStatus":
                        column.Header.Caption = "Status";
                        column.Width = 80;
                        column.MinWidth = column.Width;
                        column.MaxWidth = column.Width;
                            break;
                    case "btnEdit":
                        column.Header.Caption = "";
                        column.Width = 80;
                        column.MinWidth = column.Width;
                        column.MaxWidth = column.Width;
                        column.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
                        column.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
                        column.CellButtonAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
                        column.CellButtonAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
                        column.CellButtonAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                            break;
                    default:
                        // Every other column of the jobs table, including Repair_Download_Status,
                        // which InitializeRow still reads, is hidden.
                        column.Hidden = true;
                            break;
                }

                // Looks up the six keys by name, so REPAIRORDERJOB has to contain the four data
                // columns or the indexer fails.
                columns["Line_Number"].Header.VisiblePosition = 0;
                columns["Labor_Op"].Header.VisiblePosition =1;
                columns["Complete_Date"].Header.VisiblePosition = 2;
                columns["Transaction_Type"].Header.VisiblePosition = 3;
                columns["txtJobStatus"].Header.VisiblePosition = 4;
                columns["btnEdit"].Header.VisiblePosition = 5;
            }
        }

        /// <summary>
        /// Fills the unbound cells of each row: the status text from the row's
        /// Repair_Download_Status code through CacheManager, and the button caption.
        /// </summary>
        private void grdJobs_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            e.Row.Cells["txtJobStatus"].Value = CacheManager.GetJobStatusDisplayByCode(e.Row.Cells["Repair_Download_Status"].Text);
            e.Row.Cells["btnEdit"].Value = "Edit";
        }

        /// <summary>
        /// Only the Edit column is button-styled, so this always opens the row's line; the line
        /// number is unboxed as int, so the column has to hold int values.
        /// </summary>
        private void grdJobs_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            EditJob((int)e.Cell.Row.Cells["Line_Number"].Value);
        }

        /// <summary>
        /// Fills a PrintClaim with the values shown on screen and the job, labor, parts and net
        /// item tables of _RoData, then asks it for a print or preview document. Returns null after
        /// reporting any exception.
        /// </summary>
        private PrintDocument GenerateReport(bool Preview, PrintClaim cprs)
        {
            PrintDocument pd;
            
            try
            {
                // Unselected lists give empty strings rather than their text.
                if (cmbBAC.SelectedIndex != -1)
                {
                    cprs.BAC = cmbBAC.SelectedItem.ToString();
                }
                else
                {
                    cprs.BAC = string.Empty;
                }

                //Added for extra info in header
                cprs.JobCardNum = txtJobCard.Text;
                cprs.Customer = txtCustInfo.Text;
                StringBuilder sb = new StringBuilder(txtFirstName.Text);
                sb.Append(" ");
                sb.Append(txtMiddleName.Text);
                sb.Append(" ");
                sb.Append(txtLastName.Text);
                cprs.CustomerName = sb.ToString();
                cprs.HomePhone = txtHomePhone.Text;
                cprs.WorkPhone = txtWorkPhone.Text;
                cprs.ReferNum = txtReferenceNum.Text;
                // Check boxes are printed as "T" or "F".
                if (chkForeignTourist.Checked)
                {
                    cprs.ForeignTourist = "T";
                }
                else
                {
                    cprs.ForeignTourist = "F";
                }
                cprs.OpenDate = dtOpenDate.DateTime.ToShortDateString();
                // Odometer is the typed reading plus the unit when one is selected: 12345 with
                // unit "KM" gives "12345 KM".
                StringBuilder sb1 = new StringBuilder(txtOdometer.Text);
                if (cmbMileageUOM.SelectedIndex != -1)
                {
                    sb1.Append(" ");
                    sb1.Append(cmbMileageUOM.Text);
                }
                cprs.Odometer = sb1.ToString();
                cprs.VIN = txtVIN.Text;
                if (chkOtherOEMVehicle.Checked)
                {
                    cprs.NonGM = "T";
                }
                else
                {
                    cprs.NonGM = "F";
                }
                if (cmbGMIN.SelectedIndex != -1)
                {
                    cprs.Advisor = cmbGMIN.Text;
                }
                else
                {
                    cprs.Advisor = string.Empty;
                }
                // Full Debit and Adjustment are visible only for a previously submitted claim;
                // when hidden they print as empty rather than "F".
                if (chkFullDebit.Visible)
                {
                    if (chkFullDebit.Checked)
                    {
                        cprs.FullDebit = "T";
                    }
                    else
                    {
                        cprs.FullDebit = "F";
                    }
                }
                else
                {
                    cprs.FullDebit = string.Empty;
                }
                if (chkAdjustment.Visible)
                {
                    if (chkAdjustment.Checked)
                    {
                        cprs.Adjustment = "T";
                    }
                    else
                    {
                        cprs.Adjustment = "F";
                    }
                }
                else
                {
                    cprs.Adjustment = string.Empty;
                }
                // A visible reason combo with nothing selected gives a single space, which differs
                // from the empty string used when the combo is hidden.
                if (cmbAdjustReason.Visible)
                {
                    if (cmbAdjustReason.SelectedIndex != -1)
                    {
                        cprs.AdjustmentReason = cmbAdjustReason.SelectedItem.ToString();
                    }
                    else
                    {
                        cprs.AdjustmentReason = " ";
                    }
                }
                else
                {
                    cprs.AdjustmentReason = string.Empty;
                }
                //Added for display on form
                cprs.Repairs = _RoData.REPAIRORDERJOB;
                cprs.Labor = _RoData.SERVICELABOR;
                cprs.Parts = _RoData.SERVICEPARTS;
                cprs.NetItems = _RoData.NETITEMS;

                // Preview and print differ only in the mode passed to PrintOrPreview.
                if (Preview == true)
                {
                    pd = cprs.PrintOrPreview(PrintPreview.Preview);
                }
                else
                {
                    pd = cprs.PrintOrPreview(PrintPreview.Print);
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, txtJobCard.Text + ", " + dtOpenDate.DateTime.ToShortDateString());
                pd = null;
            }
            
            return pd;
        }

        /// <summary>
        /// Returns true when a RepairOrder row already has this number, open date and BAC. The open
        /// date is passed as text. Errors are reported and give false.
        /// </summary>
        private bool NewROFromDMS(string RONum, string OpenDate, string BAC)
        {
            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);

            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT * FROM RepairOrder WHERE RONum = @RONUM AND ROOpenDate = @OPENDATE AND BAC = @BAC", conn);
                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
                cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, RONum));
                cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 25, OpenDate));
               
                SqlDataReader r = cmd.ExecuteReader();
                
                try
                {
                    // Only whether any row matched matters; the finally blocks close the reader
                    // and connection even on this early return.
                    return r.HasRows;
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, RONum + " " + OpenDate + " " + BAC);
                }
                finally
                {
                    r.Close();
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, RONum + " " + OpenDate + " " + BAC);
            }
            finally
            {
                conn.Close();
            }
            
            return false;
        }

        /// <summary>
        /// Counts RepairOrder rows with this number whose open date is later than today shifted by
        /// modComm.LookupDays() days, and fills dataRecords with their BAC and open date in that
        /// column order. The openDate and bac arguments are used only in error reports. Errors are
        /// reported and give 0.
        /// </summary>
        private int ROExistsInDB(string roNum, string bac, ref string openDate, ref DataTable dataRecords)
        {
            int roCount = 0;

            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);

            try
            {
                conn.Open();
                // Column order matters: LookupRO reads BAC from column 0 and the open date from
                // column 1.
                SqlCommand cmd = new SqlCommand("SELECT BAC, ROOpenDate FROM RepairOrder WHERE RONum = @RONUM AND ROOpenDAte > @AYEARAGO", conn);
                cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, roNum));
                // The cutoff is a date without a time part, so the comparison starts from
                // midnight.
                cmd.Parameters.Add(DbHelper.CreateParameter("@AYEARAGO", SqlDbType.DateTime, 0, DateTime.Today.AddDays(modComm.LookupDays()).Date));
                
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Fill adds rows to the caller's table, so the count includes any rows it already
                // held.
                da.Fill(dataRecords);

                try
                {
                    roCount = dataRecords.Rows.Count;
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, roNum + " " + openDate + " " + bac);
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, roNum + " " + openDate + " " + bac);
            }
            finally
            {
                conn.Close();
            }

            return roCount;

        }

        #endregion Private Methods
	}
}

/*
 * Moves one repair job's data between its DataRow in _ROData and the tabs of the form, and decides
 * whether the job may be saved. LoadData checks for a non-zero line number and an existing row,
 * then calls the per-tab loaders, each of which fetches the row again. SaveData writes the
 * controls back: it adds a job first when the line number is 0, replaces the job's parts and net
 * items as whole sets, and ends by saving labor times. Technician GMIN, labor op dependency and
 * complaint category are read from SQL Server with SqlDataReader. CanSave runs every tab check and
 * enables Save only when all of them pass, where a control Tag of "R" makes that control's value
 * required.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using TALRARA.Common;

namespace TALRARA.Claim
{
	public partial class FrmJob:Form
	{
        //***PRIVATE METHODS
		//Fill
        /// <summary>
        /// Load customer complaint codes, digonostic codes and other services codes combo list
        /// </summary>
        private void LoadData()
        {
            // A _LineNumber of 0 means no job row exists yet, since SaveData adds a job in that
            // case, so there is nothing to load.
            if (_LineNumber == 0)
            {
                return;
            }

            DataRow row = _ROData.GetJobDataRow(_LineNumber);
            if (row == null)
            {
                return;
            }

            // An empty transaction type is defaulted to "ZREG" in the row itself before the tab
            // loaders run, so LoadDataGeneral always has a value to look up in
            // cmbG_TransactionType.
            if ((string)row["Transaction_Type"] == "")
            {
                row["Transaction_Type"] = "ZREG";
            }

            // LoadLabor must run before LookupDepend below, because LookupDepend reads the labor
            // code LoadLabor puts in txtL_LaborCode. It also replaces the Tag that LoadLabor set
            // from the row with the dependency code found in the database, or with an empty string
            // when none is found.
            LoadDataGeneral();
            LoadDataCCC();
            LoadLabor();
            LoadDataParts();
            LoadDataNetItems();

            // The stored customer part amount is converted to decimal for the pricing field;
            // SaveData strips "$" when it reads this field back.
            txtPR_CustPart.Value = Convert.ToDecimal(row["Cust_Part"]);

            this.LookupDepend(txtL_LaborCode.Text);

            // The Clear buttons start disabled right after the fields have been filled from the
            // row.
            this.btnG_Clear.Enabled = false;
            this.btnCCC_Clear.Enabled = false;
            this.btnP_Clear.Enabled = false;
            this.btnNI_Clear.Enabled = false;
            this.btnPR_Clear.Enabled = false;
        }

        //Load General Tab
        /// <summary>
        /// Load general fields
        /// </summary>
        private void LoadDataGeneral()
        {
            if (_LineNumber == 0)
            {
                return;
            }

            // There is no null check here; LoadData has already confirmed that the row exists
            // before it calls this method.
            DataRow row = _ROData.GetJobDataRow(_LineNumber);

            txtG_LineNum.Text = _LineNumber.ToString(CultureInfo.InvariantCulture);

            // The status code is trimmed before it is used as SelectedValue, so padding in the
            // stored value does not stop it from matching a list value.
            string statusCode = row["Repair_Download_Status"].ToString().Trim();
            cmbG_JobStatus.SelectedValue = statusCode;

            txtG_OEMClaimNumber.Text = row["OEMClaimNumber"].ToString();
            txtG_OEMClaimVersionNum.Text = row["OEMClaimVersionNumber"].ToString();
            dtG_CompletionDate.Value = row["Complete_Date"];

            if (row["Transaction_Type"].ToString() != "")
            {
                // FindString matches the first item whose text starts with the given text,
                // ignoring case, so a stored code such as "ZREG" selects the item that begins with
                // it. SaveData reverses this by keeping the first four characters of the selected
                // item.
                cmbG_TransactionType.SelectedIndex = cmbG_TransactionType.FindString(row["Transaction_Type"].ToString());
            }
            else
            {
                cmbG_TransactionType.SelectedIndex = -1;
            }
            // The transaction type can be changed only when the RO number has at most five
            // characters. For example, "12345" leaves the combo enabled and "123456" disables it.
            cmbG_TransactionType.Enabled = (_ROData.RONUM.Length <= 5);

            txtG_OrigJobCardNum.Text = row["Original_Job_Card_Number"].ToString();
            txtG_OrigInstallDist.Text = row["Original_Install_Milage"].ToString();
            dtG_OrigInstallDate.Value = row["Original_Install_Date"];
            dtG_ReceiptDate.Value = row["Receipt_Date"];
            txtG_ReceiptNum.Text = row["Receipt_Num"].ToString();
            txtG_Carrier.Text = row["Carrier"].ToString();
            txtG_DamageCode.Text = row["Damage_Code"].ToString();

            this.SetCommentsType(row["Comment_Type"].ToString());
            txtG_Comments.Text = row["Comments"].ToString();
            txtG_WholesaleComm.Text = row["GMAuthComments"].ToString();
            txtG_SelfAuthComm.Text = row["SelfAuthComments"].ToString();
            txtG_PreAuthComments.Text = row["PreAuthComments"].ToString();
            txtG_PreAuthNum.Text = row["PreAuthNumber"].ToString();

            SetTransactionFlags(row["Transaction_Flag"].ToString());

            // The authorization code is loaded only for the "Self" comment type and the deductible
            // waiver only for "GMAuth", both compared without case. These match the SaveData
            // branches that write these columns.
            if (string.Compare(row["Comment_Type"].ToString(), "Self", StringComparison.OrdinalIgnoreCase) == 0)
            {
                txtAuthCode.Text = row["Authorization_Code"].ToString();
            }

            if (string.Compare(row["Comment_Type"].ToString(), "GMAuth", StringComparison.OrdinalIgnoreCase) == 0)
            {
                chkG_WaiveDeductible.Checked = (bool)row["WaiveDeductible"];
            }          
        }

        /// <summary>
        /// Load CCC tab
        /// </summary>
        private void LoadDataCCC()
        {
            if (_LineNumber == 0)
            {
                return;
            }

            DataRow row = _ROData.GetJobDataRow(_LineNumber);
            // The category lookup runs before the empty check, so it also queries for an empty
            // complaint code. It returns "" when no row matches.
            string custCompCategory = LookupCustCompCategory(row["Complaint_Code"].ToString());
            
            if (row["Complaint_Code"].ToString() != "")
            {
                 // The category is selected before the code, and both use prefix matching. A code
                 // whose category is not found leaves the category with no selection.
                 cmbCCC_CustCompCategory.SelectedIndex = cmbCCC_CustCompCategory.FindString(custCompCategory);
                 cmbCCC_CustCompCode.SelectedIndex = cmbCCC_CustCompCode.FindString(row["Complaint_Code"].ToString());
            }
            else
            {
                cmbCCC_CustCompCode.SelectedIndex = -1;      
                cmbCCC_CustCompCategory.SelectedIndex = -1; 
            }

            if (row["Fail_Code"].ToString() != "")
            {
                cmbCCC_CauseCode.SelectedIndex = cmbCCC_CauseCode.FindString(row["Fail_Code"].ToString());
            }
            else
            {
                this.cmbCCC_CauseCode.SelectedIndex = -1;
            }          

            cmbCCC_TechNum.SelectedValue = row["Tech_No"];
            txtCCC_CompDescription.Text = (string)row["Complaint_Description"];
            txtCCC_CauseDescription.Text = (string)row["Fail_Description"];
            txtCCC_CorrectionDescription.Text = (string)row["Correction_Description"];
            chkCCC_AddOn.Checked = (bool)row["Add-On_Repair"];
        }

        private void LoadLabor()
        {
            if (_LineNumber == 0)
            {
                return;
            }

            DataRow row = _ROData.GetJobDataRow(_LineNumber);

            // The dependency code is kept in the Tag of the additional-info textbox, not in its
            // text. SaveData writes this Tag back to LaborOp_Dependency_Code.
            this.txtL_AdditionalLaborOpInfo.Tag = row["LaborOp_Dependency_Code"].ToString();
            this.txtL_AdditionalLaborOpInfo.Text = row["Additional_LaborOp_Info"].ToString();

            // An empty labor level selects the first rate in the list and does not leave the combo
            // unselected.
            if (row["Labor_Level"].ToString() != "")
            {
                cmbL_LaborRate.SelectedValue = row["Labor_Level"];
            }
            else
            {
                cmbL_LaborRate.SelectedIndex = 0;
            }
            
            txtL_LaborCode.Text = row["Labor_Op"].ToString().Trim();           
        }

        //Load Parts Tab
        /// <summary>
        /// Load parts tab
        /// </summary>
        private void LoadDataParts()
        {
            if (_LineNumber == 0)
            {
                return;
            }

            DataRow row = _ROData.GetJobDataRow(_LineNumber);

            txtP_CausalPart.Text = (string)row["Failed_Part"];
            txtP_CausalPartDesc.Text = (string)row["Failed_Part_Description"];

            // _PartsTable is then pointed at the table returned for this line number, and
            // FillPartsList shows it on the parts tab.
            _PartsTable.Clear();
            _PartsTable = _ROData.GetPartsForJob(LINENUMBER);
            FillPartsList();
        }

        //Load Net Items tab
        /// <summary>
        /// Load net items tab
        /// </summary>
        private void LoadDataNetItems()
        {
            // Unlike the other loaders this one has no zero-line check; LoadData calls it only
            // after its own check has passed.
            _NetItemsTable.Clear();
            _NetItemsTable = _ROData.GetNetItemsForJob(LINENUMBER);
            FillNiList();
        }

        //Retrieve and Save
        /// <summary>
        /// Retrieve labor fields from ro db
        /// </summary>
        private void RetrieveLabor()
        {
            StringBuilder filter = new StringBuilder("Line_Number");
            filter.Append(" = '");
            filter.Append(LINENUMBER);
            filter.Append("' and ");
            filter.Append("Time_Type");
            filter.Append(" = 'Other'");

            DataRow[] rows = _ROData.SERVICELABOR.Select(filter.ToString(), string.Empty);
            // Each call starts with a fresh labor table, and ImportRow copies the matching rows
            // into it. Edits to _OtherLaborTimeTable therefore do not change the SERVICELABOR rows
            // directly.
            _OtherLaborTimeTable = _ROData.CreateLaborDT();
            
            foreach (DataRow row in rows)
            {
                _OtherLaborTimeTable.ImportRow(row);
            }
            FillOtherTime();

            // Each time box is filled from the job's labor row whose type is held in that box's
            // Tag, and the base box uses "BASE". CalculateOtherTime runs only after all seven
            // boxes have been filled.
            RetrieveLaborForControl(ref this.txtL_BaseLaborTime);
            RetrieveLaborForControl(ref this.txtL_Time1);
            RetrieveLaborForControl(ref this.txtL_Time2);
            RetrieveLaborForControl(ref this.txtL_Time3);
            RetrieveLaborForControl(ref this.txtL_Time4);
            RetrieveLaborForControl(ref this.txtL_Time5);
            RetrieveLaborForControl(ref this.txtL_Time6);
            CalculateOtherTime();
        }

        /// <summary>
        /// Retrive labor time
        /// </summary>
        private void RetrieveLaborForControl(ref Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit value)
        {
       
            // The box is cleared first, so every early return below leaves it empty instead of
            // showing a previous job's time.
            value.Value = "";

            // A box whose Tag is not a string is skipped entirely, and that includes the base time
            // box.
            if (!(value.Tag is string))
            {
                return;
            }

            // An empty Tag means no labor type is assigned to that box. The base time box is the
            // exception: it always looks up type "BASE", whatever its string Tag holds.
            if (value.Tag.ToString() == "" && value.Name != "txtL_BaseLaborTime")
            {
                return;
            }

            DataRow row = _ROData.GetJobLaborDataRowByType(_LineNumber, value.Name != "txtL_BaseLaborTime" ? value.Tag.ToString() : "BASE");

            if (row == null)
            {
                value.Text = "";
                return;
            }

            // A stored time of zero is shown as a blank box, not as 0.
            if ((decimal)row["Time"] == 0)
            {
                value.Text = "";
                return;
            }

            value.Value = row["Time"];
        }

        /// <summary>
        /// Save job fields in the claim db
        /// </summary>
        private void SaveData()
        {
            // A new job is added when none exists, and _LineNumber takes the new number, so every
            // write below goes to the new row.
            if (_LineNumber == 0)
            {
                _LineNumber = _ROData.AddJob();
            }

            DataRow row = _ROData.GetJobDataRow(_LineNumber);

            // An empty status, "E" or "U", compared after upper-casing, is replaced by "R" both in
            // the combo and in the saved row. Any other status is saved unchanged.
            switch (cmbG_JobStatus.SelectedValue.ToString().ToUpper())
            {
                case "":
                case "E":
                case "U":
                    cmbG_JobStatus.SelectedValue = "R";
                    break;
            }

            row["Repair_Download_Status"] = cmbG_JobStatus.SelectedValue;
            // The dates are stored as the controls' display text, not as their Value.
            row["Complete_Date"] = dtG_CompletionDate.Text;
            row["Labor_Op"] = txtL_LaborCode.Text;
            row["Labor_Time"] = GetDecimal(txtL_BaseLaborTime.Text);
            row["Labor_Level"] = cmbL_LaborRate.SelectedValue;
            row["LaborRate"]= txtL_LaborRate.Text;
            // Keeps the first four characters of the selected item; for example, an item text
            // starting with "ZREG" stores "ZREG".
            row["Transaction_Type"] = cmbG_TransactionType.SelectedItem.ToString().Substring(0, 4);
            // The flag is cleared first, and then each checked flag that has a caption overwrites
            // it with its Tag. The checks run from flag 1 to flag 5, so the highest-numbered
            // checked flag wins: with flags 2 and 4 checked, flag 4's Tag is stored.
            row["Transaction_Flag"] = "";
            if (chkG_Flag1.Text != string.Empty && chkG_Flag1.Checked)
            {
                row["Transaction_Flag"] = chkG_Flag1.Tag;
            }
            if (chkG_Flag2.Text != string.Empty && chkG_Flag2.Checked)
            {
                row["Transaction_Flag"] = chkG_Flag2.Tag;
            }
            if (chkG_Flag3.Text != string.Empty && chkG_Flag3.Checked)
            {
                row["Transaction_Flag"] = chkG_Flag3.Tag;
            }
            if (chkG_Flag4.Text != string.Empty && chkG_Flag4.Checked)
            {
                row["Transaction_Flag"] = chkG_Flag4.Tag;
            }
            if (chkG_Flag5.Text != string.Empty && chkG_Flag5.Checked)
            {
                row["Transaction_Flag"] = chkG_Flag5.Tag;
            }

            // Items longer than four characters keep only their first four, so "A123 Noise" saves
            // "A123". Shorter items are saved whole, and no selection saves "".
            if (cmbCCC_CustCompCode.SelectedItem != null)
            {
                if (cmbCCC_CustCompCode.SelectedItem.ToString().Length > 4)
                {
                    row["Complaint_Code"] = cmbCCC_CustCompCode.SelectedItem.ToString().Substring(0, 4);
                }
                else
                {
                    row["Complaint_Code"] = cmbCCC_CustCompCode.SelectedItem.ToString();
                }
            }
            else
            {
                row["Complaint_Code"] = "";
            }
            row["Complaint_Description"] = txtCCC_CompDescription.Text;
            // The cause code follows the same rule: the first four characters of a longer item,
            // the whole item otherwise, and "" when nothing is selected.
            if (cmbCCC_CauseCode.SelectedItem != null)
            {
                if (cmbCCC_CauseCode.SelectedItem.ToString().Length > 4)
                {
                    row["Fail_Code"] = cmbCCC_CauseCode.SelectedItem.ToString().Substring(0, 4);
                }
                else
                {
                    row["Fail_Code"] = cmbCCC_CauseCode.SelectedItem.ToString();
                }
            }
            else
            {
                row["Fail_Code"] = "";
            }
            row["Fail_Description"] = txtCCC_CauseDescription.Text;
            row["Correction_Description"] = txtCCC_CorrectionDescription.Text;

            // The technician's GMIN is looked up in the database from the selected tech number and
            // the RO's BAC. With no technician selected, both columns are cleared.
            if (cmbCCC_TechNum.SelectedItem != null)
            {
                row["Tech_No"] = cmbCCC_TechNum.SelectedValue.ToString();
                row["TechGMIN"] = GetTechGMIN((string)cmbCCC_TechNum.SelectedValue, _ROData.BAC);
            }
            else
            {
                row["Tech_No"] = "";
                row["TechGMIN"] = "";
            }

            row["Add-On_Repair"] = chkCCC_AddOn.Checked;

            // The job's stored parts are removed and then re-imported from _PartsTable, so the
            // stored set matches the list exactly. An empty list leaves the job with no parts.
            _ROData.RemovePartsForJob(LINENUMBER);

            if (_PartsTable.Rows.Count > 0)
            {
                _ROData.ImportPartsForJob(LINENUMBER, _PartsTable);
            }

            // Net items are replaced the same way: the stored ones are removed, then the current
            // list is imported when it is not empty.
            _ROData.RemoveNetItemsForJob(LINENUMBER);

            if (_NetItemsTable.Rows.Count > 0)
            {
                _ROData.ImportNetItemsForJob(LINENUMBER, _NetItemsTable);
            }

            row["Failed_Part"] = txtP_CausalPart.Text;
            row["Failed_Part_Description"] = txtP_CausalPartDesc.Text;

            // The carrier and receipt fields are written only for ZTPT transactions; for other
            // types the row keeps whatever values it held before.
            if (row["Transaction_Type"].ToString() == "ZTPT")
            {
                row["Carrier"] = txtG_Carrier.Text;
                row["Receipt_Num"] = txtG_ReceiptNum.Text;                
                row["Receipt_Date"] = dtG_ReceiptDate.Text;
                row["Damage_Code"] = txtG_DamageCode.Text;
            }

            // The original install fields are written only for ZPTI and ZPTC transactions.
            if (row["Transaction_Type"].ToString() == "ZPTI" || row["Transaction_Type"].ToString() == "ZPTC")
            {
                row["Original_Job_Card_Number"] = this.txtG_OrigJobCardNum.Text;
                row["Original_Install_Date"] = this.dtG_OrigInstallDate.Text;
                row["Original_Install_Milage"] = this.txtG_OrigInstallDist.Text;
            }

            row["Add-On_Repair"] = chkCCC_AddOn.Checked;
            row["LaborOp_Dependency_Code"] = this.txtL_AdditionalLaborOpInfo.Tag;
            row["Additional_LaborOp_Info"] = this.txtL_AdditionalLaborOpInfo.Text;            

            // Maps the displayed comment type to its stored code. Each branch clears the comment
            // columns of the other types, so only the active type's text remains. A display text
            // that matches no case leaves every comment column unchanged.
            if (cmbG_CommentsType.SelectedIndex >= 0)
            {
                switch (cmbG_CommentsType.SelectedItem.ToString().Trim())
                {
                    case "GM Authorization":
                        row["Comment_Type"] = "GMAuth";
                        row["WaiveDeductible"] = chkG_WaiveDeductible.Checked;

                        // A waived deductible forces Authorization_Code to "J". When the box is
                        // unchecked, the existing code is left as it is.
                        if (chkG_WaiveDeductible.Checked)
                        {
                            row["Authorization_Code"] = "J";
                        }                        

                        row["GMAuthComments"] = txtG_WholesaleComm.Text;
                        row["Comments"] = string.Empty;
                        row["SelfAuthComments"] = string.Empty;
                        row["PreAuthComments"] = string.Empty;
                        break;
                    
                    case "General Comments":
                        row["Comment_Type"] = "General";
                        row["Comments"] = txtG_Comments.Text;
                        row["GMAuthComments"] = string.Empty;
                        row["SelfAuthComments"] = string.Empty;
                        row["PreAuthComments"] = string.Empty;
                        break;
                    
                    case "Service Agent Self Authorization":
                        row["Comment_Type"] = "Self";
                        row["Authorization_Code"] = txtAuthCode.Text;
                        row["SelfAuthComments"] = txtG_SelfAuthComm.Text;
                        row["GMAuthComments"] = string.Empty;
                        row["Comments"] = string.Empty;
                        row["PreAuthComments"] = string.Empty;
                        break;

                    case "GM Pre-Repair Authorization":
                        row["Comment_Type"] = "GMPreAuth";
                        row["PreAuthComments"] = this.txtG_PreAuthComments.Text;
                        row["PreAuthNumber"] = this.txtG_PreAuthNum.Text;
                        row["GMAuthComments"] = string.Empty;
                        row["Comments"] = string.Empty;
                        row["SelfAuthComments"] = string.Empty;
                        break;
                }
            }

            // The "$" sign is stripped from the currency text and a blank field saves 0. For
            // example, "$12.50" saves 12.50.
            if (txtPR_CustPart.Text.Replace("$", "").Trim() == string.Empty)
            {
                row["Cust_Part"] = 0;
            }
            else
            {
                row["Cust_Part"] = Convert.ToDecimal(txtPR_CustPart.Text.Replace("$", ""));
            }            

            // The line total goes through the same "$" stripping but has no blank case.
            row["LineTotal"] = Convert.ToDecimal(txtPR_TransTotal.Text.Replace("$", ""));

            // Labor times are saved last, keyed by the line number text on the General tab, which
            // LoadDataGeneral filled from _LineNumber.
            SaveLaborTimes(txtG_LineNum.Text);
        }

        /// <summary>
        /// Queries AdvisorTechInfo for a technician, with EmpType "T", matching the given BAC and
        /// employee id. It returns the trimmed EmpGMIN, or an empty string when no row matches or
        /// the query fails; failures go to modComm.HandleException.
        /// </summary>
        private string GetTechGMIN(string id, string bac)
        {
            string GMIN = string.Empty;

            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);

            SqlParameter param;
            
            try
            {
                conn.Open();

                SqlCommand command = new SqlCommand("SELECT * FROM AdvisorTechInfo WHERE BAC = @BAC AND EmpType = @EMPTYPE AND EmpId = @EMPID", conn);
                param = DbHelper.CreateParameter("@BAC", System.Data.SqlDbType.VarChar, 11, bac);
                command.Parameters.Add(param);
                
                param = DbHelper.CreateParameter("@EMPTYPE", System.Data.SqlDbType.VarChar, 1, "T");
                command.Parameters.Add(param);
                param = DbHelper.CreateParameter("@EMPID", System.Data.SqlDbType.VarChar, 5, id);
                command.Parameters.Add(param);
                SqlDataReader dr;

                dr = command.ExecuteReader();

                try
                {
                    // When several rows match, the GMIN of the last row read is the one returned.
                    while (dr.Read())
                    {
                        GMIN = dr["EmpGMIN"].ToString().Trim();
                    }
                }
                catch (Exception exc)
                {
                    modComm.HandleException(exc, "GetTechEmployeeId");
                }
                finally
                {
                    dr.Close();
                }
            }
            catch (Exception exc)
            {
                modComm.HandleException(exc, "GetTechEmployeeId");
            }
            finally
            {
                // The connection is closed in finally, whether the query succeeded or failed.
                conn.Close();
            }
            return GMIN;
        }

        /// <summary>
        /// Lookup labor op dependency to display on the page
        /// </summary>
        /// <param name="laborOp"></param>
        private void LookupDepend(string laborOp)
        {
            // The dependency controls are hidden and emptied before the query, so a labor op with
            // no dependency leaves them hidden with an empty Tag.
            this.txtL_AdditionalLaborOpInfo.Visible = false;
            this.lblL_AdditionalLaborOpInfo.Visible = false;
            this.lblL_AdditionalLaborOpInfo.Text = string.Empty;
            this.txtL_AdditionalLaborOpInfo.Tag = string.Empty;

            try
            {
                SqlParameter[] param = new SqlParameter[2];
                param[0] = MSSQLDbHelper.CreateSqlParameter("@CODE", SqlDbType.VarChar, 50, laborOp);
                param[1] = MSSQLDbHelper.CreateSqlParameter("@LANGUAGE", SqlDbType.VarChar, 10, GWMConfigManager.Settings.LanguageCode);
                SqlDataReader reader = MSSQLDbHelper.ExecuteReader(@"SELECT TypeDescription, DependencyCode FROM LaborOpDependency ld, LaborTypeCodes lt 
                                                   WHERE ld.LaborOp = @CODE AND ld.DependencyCode = lt.TypeCode 
                                                   AND lt.LanguageCode = @LANGUAGE", param);
                try
                {
                    // Each row read shows the controls, so when several rows match, the last row's
                    // description and code are the ones kept.
                    while(reader.Read())
                    {
                        this.txtL_AdditionalLaborOpInfo.Visible = true;
                        this.lblL_AdditionalLaborOpInfo.Visible = true;

                        this.lblL_AdditionalLaborOpInfo.Text = reader[0].ToString();
                        // A "*" is added to the end of the description label text.
                        this.lblL_AdditionalLaborOpInfo.Text = this.lblL_AdditionalLaborOpInfo.Text + "*";

                        this.txtL_AdditionalLaborOpInfo.Tag = reader[1].ToString();
                    }
                }
                finally
                {
                    reader.Close();
                }
            }
            catch (Exception e)
            {
                // Errors are shown in a dialog instead of being thrown. The controls keep whatever
                // state they had reached before the failure.
                FormManager.ShowErrorDialog("An error occured during dependency lookup.", e.ToString(), this);
            }
        }

        /// <summary>
        /// Lookup customer complaint code to retrieve the vehicle system code
        /// </summary>
        /// <param name="custCompCode"></param>
        /// <returns></returns>
        private string LookupCustCompCategory(string custCompCode)
        {
            // Returns the CatagoryCode of the first ComplaintCodes row for this code in the
            // configured language. It returns "" when nothing matches or when the query fails.
            SqlParameter[] param = new SqlParameter[2];
            try
            {
                param[0] = MSSQLDbHelper.CreateSqlParameter("@CODE", SqlDbType.VarChar, 5, custCompCode);
                param[1] = MSSQLDbHelper.CreateSqlParameter("@LANGUAGE", SqlDbType.VarChar, 10, GWMConfigManager.Settings.LanguageCode);
                SqlDataReader reader = MSSQLDbHelper.ExecuteReader(@"SELECT CatagoryCode FROM ComplaintCodes WHERE LanguageCode = @LANGUAGE 
                                                         AND CompCode = @CODE", param);

                try
                {
                    while (reader.Read())
                    {
                        // Returning inside the loop takes only the first row, and the finally
                        // block still closes the reader.
                        return reader[0].ToString();
                    }
                }
                finally
                {
                    reader.Close();
                }
            }
            catch (Exception exc)
            {
                modComm.HandleException(exc, "Complaint Categories");
            }

            return "";
        }

        /// <summary>
        /// Add the paint cost into paint material field for the TPR transaction
        /// </summary>
        /// <param name="cost"></param>
        private void ProcessPaintCost(string cost)
        {
            // A cost that does not parse is treated as 0, and nothing happens at all for a zero or
            // negative cost.
            decimal paintCost;

            if (!decimal.TryParse(cost, out paintCost))
            {
                paintCost = 0;
            }

            if (paintCost > 0)
            {
                int index = -1;
                // NiAlreadyInList fills index with the position of the existing "Paint Material"
                // net item. When there is none, a new NIP row is added using the cost text as it
                // was passed in.
                if (!NiAlreadyInList("Paint Material", ref index))
                {
                    NewRow(txtG_LineNum.Text, "NIP", cost, string.Empty, string.Empty, 
                        string.Empty, string.Empty, string.Empty, string.Empty, "Paint Material", string.Empty);
                }
                else
                {
                    decimal currentCost;
                    if (!decimal.TryParse(_NetItemsTable.Rows[index]["Total_Cost"].ToString(), out currentCost))
                    {
                        currentCost = 0;
                    }

                    // The dialog decides how to combine the costs. For example, with a current
                    // cost of 40 and a new cost of 25, OK stores 65 and Yes stores 25. Any other
                    // result leaves the row unchanged.
                    using (Edit.FrmPaintCostDialog frm = new TALRARA.Claim.Edit.FrmPaintCostDialog())
                    {
                        frm.CurrentCost = currentCost;
                        frm.LTGCost = paintCost;
                        frm.ShowDialog();

                        switch (frm.DialogResult)
                        {
                            case DialogResult.OK:
                                UpdateRow(index, "NIP", (currentCost + paintCost).ToString(CultureInfo.InvariantCulture), string.Empty, string.Empty,
                                    string.Empty, string.Empty, string.Empty, string.Empty, "Paint Material", string.Empty);
                                break;

                            case DialogResult.Yes:
                                UpdateRow(index, "NIP", (paintCost).ToString(CultureInfo.InvariantCulture), string.Empty, string.Empty,
                                    string.Empty, string.Empty, string.Empty, string.Empty, "Paint Material", string.Empty);
                                break;
                        }
                    }
                }
                // The net items list is redrawn after the add or update.
                FillNiList();
            }
        }

        /// <summary>
        /// Check if the general tab, parts tab, labor tab, netitems tab, pr tab are valid to continue or save
        /// </summary>
        private void CanSave()
        {
            // Each check is stored in a local first so that all six run. GeneralContinue and
            // CCCContinue also set their own tab's Continue button, and short-circuiting && would
            // skip that.
            bool g = GeneralContinue();
            bool cc = CCCContinue();
            bool l = LaborContinue();
            bool p = PartsContinue();
            bool ni = NetItemsContinue();
            bool pr = Pricing_Continue();

            if (g && cc && l && p && ni && pr)
            {
                btnSave.Enabled = true;
            }
            else
            {
                btnSave.Enabled = false;
            }
        }

        /// <summary>
        /// Check if the general tab is valid to continue
        /// </summary>
        /// <returns></returns>
        private bool GeneralContinue()
        {

            // Every condition in this chain has the same form: a null Tag, a Tag of "R" with a
            // non-empty value, or any other Tag. A control therefore fails only when its Tag is
            // "R" and its value is empty, and date pickers also need a non-null Value. All the
            // conditions must pass.
            if (dtG_CompletionDate.Tag == null || (dtG_CompletionDate.Tag != null && dtG_CompletionDate.Tag.ToString() == "R" && dtG_CompletionDate.Value != null && dtG_CompletionDate.Value.ToString() != "") || (dtG_CompletionDate.Tag != null && dtG_CompletionDate.Tag.ToString() != "R"))
            {
                if (cmbG_TransactionType.Tag == null || (cmbG_TransactionType.Tag != null && cmbG_TransactionType.Tag.ToString() == "R" && cmbG_TransactionType.SelectedIndex != -1) || (cmbG_TransactionType.Tag != null && cmbG_TransactionType.Tag.ToString() != "R"))
                {
                    if (txtG_Comments.Tag == null || (txtG_Comments.Tag != null && txtG_Comments.Tag.ToString() == "R" && txtG_Comments.Text != "") || (txtG_Comments.Tag != null && txtG_Comments.Tag.ToString() != "R"))
                    {
                        if (txtG_PreAuthComments.Tag == null || (txtG_PreAuthComments.Tag != null && txtG_PreAuthComments.Tag.ToString() == "R" && txtG_PreAuthComments.Text != "") || (txtG_PreAuthComments.Tag != null && txtG_PreAuthComments.Tag.ToString() != "R"))
                        {
                            if (txtG_PreAuthNum.Tag == null || (txtG_PreAuthNum.Tag != null && txtG_PreAuthNum.Tag.ToString() == "R" && txtG_PreAuthNum.Text != "") || (txtG_PreAuthNum.Tag != null && txtG_PreAuthNum.Tag.ToString() != "R"))
                            {
                                if (txtG_ReceiptNum.Tag == null || (txtG_ReceiptNum.Tag != null && txtG_ReceiptNum.Tag.ToString() == "R" && txtG_ReceiptNum.Text != "") || (txtG_ReceiptNum.Tag != null && txtG_ReceiptNum.Tag.ToString() != "R"))
                                {
                                    if (txtG_OrigInstallDist.Tag == null || (txtG_OrigInstallDist.Tag != null && txtG_OrigInstallDist.Tag.ToString() == "R" && txtG_OrigInstallDist.Text != "") || (txtG_OrigInstallDist.Tag != null && txtG_OrigInstallDist.Tag.ToString() != "R"))
                                    {
                                        if (txtG_OrigJobCardNum.Tag == null || (txtG_OrigJobCardNum.Tag != null && txtG_OrigJobCardNum.Tag.ToString() == "R" && txtG_OrigJobCardNum.Text != "") || (txtG_OrigJobCardNum.Tag != null && txtG_OrigJobCardNum.Tag.ToString() != "R"))
                                        {
                                            if (txtG_DamageCode.Tag == null || (txtG_DamageCode.Tag != null && txtG_DamageCode.Tag.ToString() == "R" && txtG_DamageCode.Text != "") || (txtG_DamageCode.Tag != null && txtG_DamageCode.Tag.ToString() != "R"))
                                            {
                                                if (dtG_OrigInstallDate.Tag == null || (dtG_OrigInstallDate.Tag != null && dtG_OrigInstallDate.Tag.ToString() == "R" && dtG_OrigInstallDate.Value != null && dtG_OrigInstallDate.Value.ToString() != "") || (dtG_OrigInstallDate.Tag != null && dtG_OrigInstallDate.Tag.ToString() != "R"))
                                                {
                                                    if (dtG_ReceiptDate.Tag == null || (dtG_ReceiptDate.Tag != null && dtG_ReceiptDate.Tag.ToString() == "R" && dtG_ReceiptDate.Value != null && dtG_ReceiptDate.Value.ToString() != "") || (dtG_ReceiptDate.Tag != null && dtG_ReceiptDate.Tag.ToString() != "R"))                                                    
                                                    {
                                                        // The authorization code is made required by the
                                                        // _SelfAuthItems field, not by a Tag on txtAuthCode.
                                                        if ((_SelfAuthItems == "R" && this.txtAuthCode.Text != string.Empty) || (_SelfAuthItems != "R"))
                                                        {
                                                            if (txtG_Carrier.Tag == null || (txtG_Carrier.Tag != null && txtG_Carrier.Tag.ToString() == "R" && txtG_Carrier.Text != "") || (txtG_Carrier.Tag != null && txtG_Carrier.Tag.ToString() != "R"))
                                                            {
                                                                if (txtG_WholesaleComm.Tag == null || (txtG_WholesaleComm.Tag != null && txtG_WholesaleComm.Tag.ToString() == "R" && txtG_WholesaleComm.Text != "") || (txtG_WholesaleComm.Tag != null && txtG_WholesaleComm.Tag.ToString() != "R"))
                                                                {
                                                                    if (txtG_SelfAuthComm.Tag == null || (txtG_SelfAuthComm.Tag != null && txtG_SelfAuthComm.Tag.ToString() == "R" && txtG_SelfAuthComm.Text != "") || (txtG_SelfAuthComm.Tag != null && txtG_SelfAuthComm.Tag.ToString() != "R"))
                                                                    {
                                                                        if (txtG_LineNum.Tag == null || (txtG_LineNum.Tag != null && txtG_LineNum.Tag.ToString() == "R" && txtG_LineNum.Text != "") || (txtG_LineNum.Tag != null && txtG_LineNum.Tag.ToString() != "R"))
                                                                        {
                                                                            this.btnG_Continue.Enabled = true;
                                                                            return true;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Any failed condition in the chain falls through to here, which disables the tab's
            // Continue button.
            btnG_Continue.Enabled = false;
            return false;
        }

        /// <summary>
        /// Check if the ccc tab is valid to continue
        /// </summary>
        /// <returns></returns>
        private bool CCCContinue()
        {            
            // Counts the story fields whose Tag is "NA" or empty; a null Tag is not counted. The
            // split story button is shown when at most one field is counted. For example, Tags
            // "R", "NA", "R" give 1 and show it, while "NA", "", "R" give 2 and hide it.
            int notWarnCount = 0;

            if (txtCCC_CompDescription.Tag != null)
            {
                if (txtCCC_CompDescription.Tag.ToString() == "NA" || txtCCC_CompDescription.Tag.ToString() == "")
                {
                    notWarnCount++;
                }
            }

            if (txtCCC_CauseDescription.Tag != null)
            {
                if (txtCCC_CauseDescription.Tag.ToString() == "NA" || txtCCC_CauseDescription.Tag.ToString() == "")
                {
                    notWarnCount++;
                }
            }

            if (txtCCC_CorrectionDescription.Tag != null)
            {
                if (txtCCC_CorrectionDescription.Tag.ToString() == "NA" || txtCCC_CorrectionDescription.Tag.ToString() == "")
                {
                    notWarnCount++;
                }
            }

            btnSplitStory.Visible = (notWarnCount <= 1) ? true : false;

            // Uses the same rule as the General tab: a control fails only when its Tag is "R" and
            // it has no selection or no text.
            if (cmbCCC_CustCompCategory.Tag == null || (cmbCCC_CustCompCategory.Tag != null && cmbCCC_CustCompCategory.Tag.ToString() == "R" && cmbCCC_CustCompCategory.SelectedIndex != -1) || (cmbCCC_CustCompCategory.Tag != null && cmbCCC_CustCompCategory.Tag.ToString() != "R"))
            {
                if (cmbCCC_CustCompCode.Tag == null || (cmbCCC_CustCompCode.Tag != null && cmbCCC_CustCompCode.Tag.ToString() == "R" && cmbCCC_CustCompCode.SelectedIndex != -1) || (cmbCCC_CustCompCode.Tag != null && cmbCCC_CustCompCode.Tag.ToString() != "R"))
                {
                    if (txtCCC_CompDescription.Tag == null || (txtCCC_CompDescription.Tag != null && txtCCC_CompDescription.Tag.ToString() == "R" && txtCCC_CompDescription.Text != "") || (txtCCC_CompDescription.Tag != null && txtCCC_CompDescription.Tag.ToString() != "R"))
                    {
                        if (cmbCCC_CauseCode.Tag == null || (cmbCCC_CauseCode.Tag != null && cmbCCC_CauseCode.Tag.ToString() == "R" && cmbCCC_CauseCode.SelectedIndex != -1) || (cmbCCC_CauseCode.Tag != null && cmbCCC_CauseCode.Tag.ToString() != "R"))
                        {
                            if (txtCCC_CauseDescription.Tag == null || (txtCCC_CauseDescription.Tag != null && txtCCC_CauseDescription.Tag.ToString() == "R" && txtCCC_CauseDescription.Text != "") || (txtCCC_CauseDescription.Tag != null && txtCCC_CauseDescription.Tag.ToString() != "R"))
                            {
                                if (txtCCC_CorrectionDescription.Tag == null || (txtCCC_CorrectionDescription.Tag != null && txtCCC_CorrectionDescription.Tag.ToString() == "R" && txtCCC_CorrectionDescription.Text != "") || (txtCCC_CorrectionDescription.Tag != null && txtCCC_CorrectionDescription.Tag.ToString() != "R"))
                                {
                                    if (cmbCCC_TechNum.Tag == null || (cmbCCC_TechNum.Tag != null && cmbCCC_TechNum.Tag.ToString() == "R" && cmbCCC_TechNum.SelectedIndex != -1) || (cmbCCC_TechNum.Tag != null && cmbCCC_TechNum.Tag.ToString() != "R"))
                                    {
                                        // For the add-on checkbox, a Tag of "R" means the box must
                                        // be checked.
                                        if (chkCCC_AddOn.Tag == null || (chkCCC_AddOn.Tag != null && chkCCC_AddOn.Tag.ToString() == "R" && chkCCC_AddOn.Checked) || (chkCCC_AddOn.Tag != null && chkCCC_AddOn.Tag.ToString() != "R"))
                                        {
                                            this.btnCCC_Continue.Enabled = true;
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Any failed check lands here, which disables the CCC Continue button.
            btnCCC_Continue.Enabled = false;
            return false;
        }
	}
}

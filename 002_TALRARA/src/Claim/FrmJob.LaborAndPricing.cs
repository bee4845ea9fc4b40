/*
 * Handles labor entry, pricing totals, deductible and attachment-rule checks, tab navigation,
 * context menus and owner-drawn lists for the job form. Other labor entries live in
 * _OtherLaborTimeTable, and _OtherTimeIndex marks the row being amended (-1 means a new row).
 * Saving or deleting rebuilds the list box and writes the summed time into the Time field chosen
 * by _OtherTimeFieldNum. CalcTotals combines labor time and rate, parts, net items and the
 * customer part into the pricing totals. CheckAttachmentRequired loads rules from the database
 * before testing them against the form, and ShowDeductibleWarning compares the stored deductible
 * with the customer part already on the jobs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;


namespace TALRARA.Claim
{
    public partial class FrmJob
    {
        #region Correction
        //Set up the context menu properties for the Correction Description
        private void DefineCorrectionContextMenu()
        {
            // A new ContextMenu replaces any existing one. Each handler is attached by position
            // right after its item is added, so the MenuItems index must match the order of the
            // Add calls; reordering the Adds without changing the indexes would wire Cut, Copy and
            // Paste to the wrong items.
            txtCCC_CorrectionDescription.ContextMenu = new ContextMenu();
            txtCCC_CorrectionDescription.ContextMenu.MenuItems.Add(new MenuItem("Cut"));
            txtCCC_CorrectionDescription.ContextMenu.MenuItems[0].Click += CorrectCutClick;
            txtCCC_CorrectionDescription.ContextMenu.MenuItems.Add(new MenuItem("Copy"));
            txtCCC_CorrectionDescription.ContextMenu.MenuItems[1].Click += CorrectCopyClick;
            txtCCC_CorrectionDescription.ContextMenu.MenuItems.Add(new MenuItem("Paste"));
            txtCCC_CorrectionDescription.ContextMenu.MenuItems[2].Click += CorrectPasteClick;
        }

        //Cut option for Correction Description context menu
        private void CorrectCutClick(object sender, System.EventArgs e)
        {
            // The sender is ignored, so these three handlers always act on the current selection
            // of the correction text box.
            txtCCC_CorrectionDescription.Cut();
        }

        //Copy option for Correction Description context menu
        private void CorrectCopyClick(object sender, System.EventArgs e)
        {
            txtCCC_CorrectionDescription.Copy();
        }

        //Paste option for Correction Description context menu
        private void CorrectPasteClick(object sender, System.EventArgs e)
        {
            txtCCC_CorrectionDescription.Paste();
        }
        #endregion

        #region Claim Entry Tabs
        //Hides disabled tabs from view until enabled
        private void InitializeCCC()
        {
            // Only visibility changes here; text and selections already in these controls are
            // kept, so showing them later reveals whatever they held.
            cmbCCC_CauseCode.Visible = false;
            lblCCC_CauseCode.Visible = false;
            txtCCC_CauseDescription.Visible = false;
            lblCCC_CauseDescription.Visible = false;
            gbCCC_Cause.Visible = false;

            cmbCCC_CustCompCategory.Visible = false;
            lblCCC_CustCompCategory.Visible = false;
            cmbCCC_CustCompCode.Visible = false;
            lblCCC_CustCompCode.Visible = false;
            txtCCC_CompDescription.Visible = false;
            lblCCC_CompDescription.Visible = false;
            gbCCC_Complaint.Visible = false;

            txtCCC_CorrectionDescription.Visible = false;        
            lblCCC_CorrectionDescription.Visible = false;        
            cmbCCC_TechNum.Visible = false;
            lblCCC_TechNum.Visible = false;
            chkCCC_AddOn.Visible = false;

            //Disable Causal Part tab until required
            tabClaimEntry.Tabs[1].Enabled = false;
        }

        //Hides disabled tabs from view until enabled
        private void InitializePricing()
        {
            // Hiding the customer part does not exclude it from the totals: CalcTotals reads
            // txtPR_CustPart.Text whether or not it is visible.
            txtPR_CustPart.Visible = false;
            lblPR_CustPart.Visible = false;
        }        
        #endregion

        #region Pricing
        //Back button moves to the nearest enabled tab before the pricing tab
        private void BtnPrBackClick(object sender, System.EventArgs e)
        {
            // Searches backwards from index 4 to 0 and selects the first enabled tab. If none of
            // tabs 0 to 4 is enabled, the selected tab stays as it is.
            Infragistics.Win.UltraWinTabControl.UltraTabsCollection TabColl = tabClaimEntry.Tabs;
            if (TabColl[4].Enabled)
            {
                tabClaimEntry.SelectedTab = TabColl[4];
            }
            else if (TabColl[3].Enabled)
            {
                tabClaimEntry.SelectedTab = TabColl[3];
            }
            else if (TabColl[2].Enabled)
            {
                tabClaimEntry.SelectedTab = TabColl[2];
            }
            else if (TabColl[1].Enabled)
            {
                tabClaimEntry.SelectedTab = TabColl[1];
            }
            else if (TabColl[0].Enabled)
            {
                tabClaimEntry.SelectedTab = TabColl[0];
            }
        }

        //Clears the Customer Part field
        private void BtnPrClearClick(object sender, System.EventArgs e)
        {
            txtPR_CustPart.Text = string.Empty;
        }

        /// <summary>
        /// Any change to the customer part reruns CalcTotals, so the transaction total follows the
        /// subtraction straight away.
        /// </summary>
        private void TxtPrCustPartValueChanged(object sender, System.EventArgs e)
        {
            CalcTotals();
        }

        //Calculate the final totals on Pricing tab
        private void CalcTotals()
        {
            // Example: base time 1.5 plus Time1 0.5 (with a non-blank Tag) at rate 80 gives labor
            // 160. One part costing 10 with quantity 3 gives 30, and one net item gives 25. A
            // customer part of 15 then gives a total of 160 + 30 + 25 - 15 = 200.00.
            decimal laborRate;
            // The extra times start at zero, so a Time field that fails the Tag test below adds
            // nothing to the labor total.
            decimal lTime1 = 0, lTime2 = 0, lTime3 = 0, lTime4 = 0, lTime5 = 0, lTime6 = 0;
            decimal partsTotal = 0;
            decimal netItemsTotal = 0;
            decimal customerTotal;

            //Get the Labor Rate to calc the labor on this screen
            laborRate = GetDecimal(txtL_LaborRate.Text);

            //Get the Additional Labor entries if present
            if (txtL_Time1.Tag != null)
            {
                // A Time field counts only when its Tag holds non-blank text. InitializeLabor sets
                // every Tag to an empty string, so a field showing a number is still ignored until
                // a Tag is assigned.
                if (txtL_Time1.Tag.ToString().Trim() != "")
                {
                    lTime1 = GetDecimal(txtL_Time1.Text);
                }
            }
            // The same Tag gate is repeated for Time2 to Time6. These six blocks must stay in step
            // with the six terms summed into totalTime.
            if (txtL_Time2.Tag != null)
            {
                if (txtL_Time2.Tag.ToString().Trim() != "")
                {
                    lTime2 = GetDecimal(txtL_Time2.Text);
                }
            }
            if (txtL_Time3.Tag != null)
            {
                if (txtL_Time3.Tag.ToString().Trim() != "")
                {
                    lTime3 = GetDecimal(txtL_Time3.Text);
                }
            }
            if (txtL_Time4.Tag != null)
            {
                if (txtL_Time4.Tag.ToString().Trim() != "")
                {
                    lTime4 = GetDecimal(txtL_Time4.Text);
                }
            }
            if (txtL_Time5.Tag != null)
            {
                if (txtL_Time5.Tag.ToString().Trim() != "")
                {
                    lTime5 = GetDecimal(txtL_Time5.Text);
                }
            }
            if (txtL_Time6.Tag != null)
            {
                if (txtL_Time6.Tag.ToString().Trim() != "")
                {
                    lTime6 = GetDecimal(txtL_Time6.Text);
                }
            }

            // Base labor time is not gated by any Tag and is always included.
            decimal totalTime = GetDecimal(txtL_BaseLaborTime.Text) + lTime1 + lTime2 + lTime3 + lTime4 + lTime5 + lTime6;
            // No rounding happens here; the value is only rounded when it is formatted for
            // display.
            decimal laborTotal = totalTime * laborRate;

            //Get the Total of the Parts
            foreach (DataRow dr in _PartsTable.Rows)
            {
                // Rows marked Deleted are skipped because reading their column values throws in
                // ADO.NET.
                if (dr.RowState != DataRowState.Deleted)
                {
                    // Line cost is unit cost times quantity. Both columns must hold numeric
                    // values, because Convert.ToDecimal throws on DBNull.
                    partsTotal += Convert.ToDecimal(dr["Part_Cost"]) * Convert.ToDecimal(dr["Item_Quantity"]);
                }
            }

            //Get the Total of the Net Items
            foreach (DataRow dr in _NetItemsTable.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    // Net items already carry a total, so no quantity is applied.
                    netItemsTotal += Convert.ToDecimal(dr["Total_Cost"]);
                }
            }

            //Get the Customer Part if included
            decimal customPart = GetDecimal(txtPR_CustPart.Text);

            // The customer part is subtracted last. If it exceeds the other amounts, the result is
            // negative and is shown with a minus sign.
            customerTotal = laborTotal + partsTotal + netItemsTotal - customPart;

            //Display the calculated totals
            txtPR_Labor.Text = laborTotal.ToString("#,###.00");
            // With "#,###.00" a zero value shows as ".00" because # digits are optional, and
            // 1234.5 shows as "1,234.50".
            txtPR_Parts.Text = partsTotal.ToString("#,###.00");
            txtPR_NetItem.Text = netItemsTotal.ToString("#,###.00");
            // Handling is always displayed as zero in the same format and is not part of
            // customerTotal.
            txtPR_Handling.Text = ".00";

            //Trans Total
            txtPR_TransTotal.Text = customerTotal.ToString("#,###.00");
        }

        //Determine if there is an unapplied deductible for this RO
        private void ShowDeductibleWarning()
        {
            // lDeductible stays 0 when the query returns nothing or fails, and in that case the
            // panel is hidden below.
            decimal lDeductible = 0;
            decimal custPart = 0;

            //Add up the Customer Part already entered on the RO jobs
            for (int x = 0; x < _ROData.REPAIRORDERJOB.Rows.Count; x++)
            {
                if (_ROData.REPAIRORDERJOB.Rows[x].RowState != DataRowState.Deleted)
                {
                    // Sums Cust_Part over every non-deleted job row of the repair order, not just
                    // the current job. The column must be non-null for Convert.ToDecimal.
                    custPart = custPart + Convert.ToDecimal(_ROData.REPAIRORDERJOB.Rows[x]["Cust_Part"]);
                }
            }

            SqlConnection cnn;
            // A fresh connection is opened for each call and closed in the finally block below.
            cnn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                cnn.Open();
                // SUM over no matching rows yields NULL, so ReturnStatus comes back as a single
                // NULL value. The DBNull check below handles that and leaves the deductible at 0.
                SqlCommand sqlcmd = new SqlCommand("DECLARE @DEDUCT_AMT money; \r\n                                                                SELECT @DEDUCT_AMT = SUM(DeductibleAmount) \r\n                                                                FROM Deductible WHERE RONum = @RONUM AND ROOpenDate = @OPENDATE AND BAC = @BAC \r\n                                                                SELECT 'ReturnStatus' = @DEDUCT_AMT;", cnn);
                sqlcmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, _ROData.RONUM));
                sqlcmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, _ROData.ROOPENDATE));
                sqlcmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _ROData.BAC));

                // If the command itself throws, the outer catch reports the error and execution
                // continues with lDeductible still 0.
                SqlDataReader dr = sqlcmd.ExecuteReader();
                try
                {
                    if (dr.HasRows)
                    {
                        dr.Read();
                        if (dr[0] != System.DBNull.Value)
                        {
                            lDeductible = dr.GetDecimal(0);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A read failure is reported, but the method carries on with whatever
                    // lDeductible holds at that point.
                    modComm.HandleException(ex, "Validate");
                }
                finally
                {
                    dr.Close();
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "Validate");
            }
            finally
            {
                // Closing an already closed or never opened SqlConnection has no effect, so this
                // is fine even when Open failed.
                cnn.Close();
            }

            //Show the unapplied deductible if unapplied is greater than 0
            if (lDeductible - custPart > 0)
            {
                // The warning requires a selected transaction type; with no selection, control
                // falls through and the panel is hidden.
                if (cmbG_TransactionType.SelectedIndex > -1)
                {
                    // Compares the first four characters of the selected item's text against three
                    // codes, so the item text must be at least four characters long.
                    if (cmbG_TransactionType.SelectedItem.ToString().Substring(0, 4) == "ZPTC" || cmbG_TransactionType.SelectedItem.ToString().Substring(0, 4) == "ZPTI" || cmbG_TransactionType.SelectedItem.ToString().Substring(0, 4) == "ZREG")
                    {
                        panPR_Deductible.Visible = true;
                        // Shows the unapplied amount in the current culture's currency format. For
                        // example, a deductible of 100 minus customer parts of 40 shows 60.
                        txtPR_DeductibleUnapplied.Text = string.Format("{0:C}", lDeductible - custPart);
                        return;
                    }
                }
            }

            // Reached whenever no deductible is left unapplied, no transaction type is selected,
            // or the type does not match, so the panel only stays visible when the early return
            // above is taken.
            panPR_Deductible.Visible = false;
            return;
        }

        //Determine if Attachment/Lizenz # are required
        private void CheckAttachmentRequired()
        {
            //Get the rules for the BAC entered
            GetAttachmentRules();

            //Check what we just got against all of the parts of the Claim
            //If there are matches in the rules, display the Attachment Required banner
            CheckRepairAgainstRules();
        }

        /// <summary>
        /// A new empty table is assigned before querying, so if the query fails the rules table is
        /// empty and CheckRepairAgainstRules hides the attachment banner.
        /// </summary>
        private void GetAttachmentRules()
        {
            //Create a table to hold the rules defined for the BAC
            _AttachmentRules = new DataTable();

            SqlConnection cnn;
            cnn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                cnn.Open();

                //IN clause below matches Business Units
                string sql = string.Format("SELECT * FROM ClaimAttachRules_DataElement_Value where RuleID IN \r\n                                                             (SELECT DISTINCT RuleID FROM ClaimAttachRules_DataElement_Value \r\n                                                             WHERE (FieldName = 'Business Unit' and FieldValue in ({0}))) \r\n                                                             AND FieldName <> 'Business Unit'", modComm.GetBACBusinessUnits(_ROData.BAC));

                // The query keeps every row of any rule that has a Business Unit row whose value
                // is in the BAC's business-unit list, then drops those Business Unit rows. Each
                // remaining row is one condition made of RuleID, FieldName and FieldValue.
                SqlCommand sqlcmd = new SqlCommand(sql, cnn);
                sqlcmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, _ROData.BAC));
                SqlDataAdapter da = new SqlDataAdapter(sqlcmd);
                // Fill uses the connection that is already open and leaves it open; the finally
                // block closes it.
                da.Fill(_AttachmentRules);
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "BAC Codes");
            }
            finally
            {
                cnn.Close();
            }
        }

        /// <summary>
        /// A rule matches only when every distinct FieldName in it passes RuleCheck. The banner is
        /// shown on the first fully matching rule, and later rules are not checked.
        /// </summary>
        private void CheckRepairAgainstRules()
        {
            //Get the RuleIDs in the Rules Table
            DataTable distinctRules = _AttachmentRules.DefaultView.ToTable(true, "RuleId");

            // isMatch is reassigned for each field, so its starting value matters only if a rule
            // produced no fields.
            bool isMatch = true;
            if (distinctRules.Rows.Count > 0)
            {
                for (int x = 0; x < distinctRules.Rows.Count; x++)
                {
                    // Builds a filter such as RuleId = '12' to pull every condition row of the
                    // current rule.
                    StringBuilder sb = new StringBuilder("RuleId = '");
                    sb.Append(distinctRules.Rows[x][0].ToString());
                    sb.Append("'");

                    DataRow[] ruleRows = _AttachmentRules.Select(sb.ToString(), string.Empty);

                    //Get all fields defined for this rule
                    DataTable ruleFields = new DataTable();
                    ruleFields.Columns.Add("RuleId");
                    ruleFields.Columns.Add("FieldName");
                    ruleFields.Columns.Add("FieldValue");

                    foreach (DataRow dr in ruleRows)
                    {
                        ruleFields.ImportRow(dr);
                    }

                    //Get the distinct fields
                    DataTable distinctFields = ruleFields.DefaultView.ToTable(true, "FieldName");

                    //Check all of the Fields against the Rules
                    for (int y = 0; y < distinctFields.Rows.Count; y++)
                    {
                        // Field names are ANDed, while values are ORed inside RuleCheck. For
                        // example, a rule with Transaction Type A, Transaction Type B and Labor
                        // Operation L1 matches when the type is A or B and the labor code is L1.
                        isMatch = RuleCheck(distinctRules.Rows[x][0].ToString(), distinctFields.Rows[y][0].ToString());
                        if (!isMatch)
                        {
                            // Stops at the first field that fails, because the rule can no longer
                            // match.
                            break;
                        }
                    }

                    if (isMatch)
                    {
                        //This rule has a full match
                        panAttachment.Visible = true;
                        // Returning here leaves the banner visible and skips the remaining rules.
                        return;
                    }
                }

                //We have not matched any of the Rules
                panAttachment.Visible = false;
            }
            else
            {
                //We have not matched any of the Rules
                panAttachment.Visible = false;
                // With no rules loaded for the BAC, attachment is never required.
                return;
            }
        }

        /// <summary>
        /// Appends the form's current value for dataElement to the filter and reports whether the
        /// rule lists that value. Field names other than the four handled cases fall through to
        /// false, so a rule containing any other field never matches.
        /// </summary>
        private bool RuleCheck(string ruleNum, string dataElement)
        {
            StringBuilder sb = new StringBuilder("RuleId = '");
            sb.Append(ruleNum);
            sb.Append("' AND FieldName = '");
            sb.Append(dataElement);
            sb.Append("' AND FieldValue = ");

            switch (dataElement)
            {
                case "Claim Category":

                    // If several flags are checked, the last checked one with non-empty text wins,
                    // because each later block overwrites claimCat. With none checked, the empty
                    // string is compared. A checked flag's Tag must be non-null.
                    string claimCat = "";
                    if (chkG_Flag1.Text != string.Empty && chkG_Flag1.Checked)
                    {
                        claimCat = chkG_Flag1.Tag.ToString();
                    }
                    if (chkG_Flag2.Text != string.Empty && chkG_Flag2.Checked)
                    {
                        claimCat = chkG_Flag2.Tag.ToString();
                    }
                    if (chkG_Flag3.Text != string.Empty && chkG_Flag3.Checked)
                    {
                        claimCat = chkG_Flag3.Tag.ToString();
                    }
                    if (chkG_Flag4.Text != string.Empty && chkG_Flag4.Checked)
                    {
                        claimCat = chkG_Flag4.Tag.ToString();
                    }
                    if (chkG_Flag5.Text != string.Empty && chkG_Flag5.Checked)
                    {
                        claimCat = chkG_Flag5.Tag.ToString();
                    }

                    // The finished filter reads like: RuleId = '5' AND FieldName = 'Claim
                    // Category' AND FieldValue = 'X'.
                    sb.Append("'");
                    sb.Append(claimCat);
                    sb.Append("'");
                    DataRow[] claimCategoryRows = _AttachmentRules.Select(sb.ToString(), string.Empty);
                    return claimCategoryRows.Length > 0;

                case "Transaction Type":

                    sb.Append("'");
                    // Uses the same four-character prefix as the deductible check. With no
                    // selection, it compares against an empty string.
                    sb.Append(cmbG_TransactionType.SelectedItem == null ? string.Empty : cmbG_TransactionType.SelectedItem.ToString().Substring(0, 4));
                    sb.Append("'");
                    DataRow[] transactionTypeRows = _AttachmentRules.Select(sb.ToString(), string.Empty);
                    return transactionTypeRows.Length > 0;

                case "Labor Operation":

                    sb.Append("'");
                    // The labor code is compared exactly as typed, so case and spaces matter.
                    sb.Append(txtL_LaborCode.Text);
                    sb.Append("'");
                    DataRow[] laborOpRows = _AttachmentRules.Select(sb.ToString(), string.Empty);
                    return laborOpRows.Length > 0;

                case "Net Item":

                    // Unlike the other cases, the rule's values are read first and each one is
                    // looked up as a Service_Code among the net items. The rule passes if any one
                    // of them is present.
                    if (_NetItemsTable.Rows.Count > 0)
                    {
                        StringBuilder sb2 = new StringBuilder("RuleId = '");
                        sb2.Append(ruleNum);
                        sb2.Append("' AND FieldName = '");
                        sb2.Append(dataElement);
                        sb2.Append("'");

                        DataRow[] netItemRows = _AttachmentRules.Select(sb2.ToString(), string.Empty);

                        if (netItemRows.Length > 0)
                        {
                            for (int i = 0; i < netItemRows.Length; i++)
                            {
                                StringBuilder sb3 = new StringBuilder("Service_Code");
                                sb3.Append(" = '");
                                sb3.Append(netItemRows[i]["FieldValue"].ToString());
                                sb3.Append("'");

                                // DataTable.Select sees only current rows by default, so deleted
                                // net items do not count even though Rows.Count above includes
                                // them.
                                DataRow[] serviceCodeRows = _NetItemsTable.Select(sb3.ToString(), string.Empty);

                                if (serviceCodeRows.Length > 0)
                                {
                                    //This will only match one NetItem rule
                                    return true;
                                }
                            }
                        }
                    }

                    // Reached when there are no net items, the rule has no Net Item values, or no
                    // service code matches.
                    return false;
            }

            // Any field name outside the four cases counts as unmatched.
            return false;
        }
        #endregion

        #region Labor
        //This button clears all of the fields and list on the Labor tab
        private void BtnLClearClick(object sender, System.EventArgs e)
        {
            // Resets every labor input and the Other Time list; the Tags on the Time fields are
            // left untouched.
            txtL_LaborCode.Text = "";
            txtL_AdditionalLaborOpInfo.Text = "";
            txtL_OtherLaborOp.Text = "";
            txtL_OtherTime.Text = "";
            lbL_OtherTimeList.Items.Clear();

            // The table is cleared together with the list, because list positions are used
            // directly as table row indexes.
            _OtherLaborTimeTable.Rows.Clear();

            txtL_BaseLaborTime.Text = "";
            txtL_Time1.Text = "";
            txtL_Time2.Text = "";
            txtL_Time3.Text = "";
            txtL_Time4.Text = "";
            txtL_Time5.Text = "";
            txtL_Time6.Text = "";
        }

        //Back button moves to the nearest enabled tab before the labor tab
        private void BtnLBackClick(object sender, System.EventArgs e)
        {
            // Searches backwards from index 1 to 0; if neither is enabled, the selection does not
            // change.
            Infragistics.Win.UltraWinTabControl.UltraTabsCollection TabColl = tabClaimEntry.Tabs;
            if (TabColl[1].Enabled)
            {
                tabClaimEntry.SelectedTab = TabColl[1];
            }
            else if (TabColl[0].Enabled)
            {
                tabClaimEntry.SelectedTab = TabColl[0];
            }
        }

        //Continue button
        private void BtnLContinueClick(object sender, System.EventArgs e)
        {
            // Searches forward through indexes 3, 4 and 5 and selects the first enabled tab;
            // otherwise nothing changes.
            Infragistics.Win.UltraWinTabControl.UltraTabsCollection TabColl = tabClaimEntry.Tabs;
            if (TabColl[3].Enabled)
            {
                tabClaimEntry.SelectedTab = TabColl[3];
            }
            else if (TabColl[4].Enabled)
            {
                tabClaimEntry.SelectedTab = TabColl[4];
            }
            else if (TabColl[5].Enabled)
            {
                tabClaimEntry.SelectedTab = TabColl[5];
            }
        }

        //Adds the data from the General Time fields to the Other Labor Time List
        private void BtnLSaveClick(object sender, System.EventArgs e)
        {
            // Any earlier duplicate warning is cleared before the new check runs.
            panDuplicateLaborOp.Visible = false;

            if (!CheckDuplicateLaborOp())
            {
                // -1 means no list row is selected, so Save adds a new row; otherwise it
                // overwrites the selected row.
                if (_OtherTimeIndex == -1)
                {
                    //This is a new record
                    DataRow dr = _OtherLaborTimeTable.NewRow();
                    dr["BAC"] = _ROData.BAC;
                    dr["RONum"] = _ROData.RONUM;
                    dr["Line_Number"] = _LineNumber;
                    dr["ROOpenDate"] = _ROData.ROOPENDATE;
                    // The time is parsed from the editor text through GetDecimal.
                    dr["Time"] = GetDecimal(txtL_OtherTime.Text);

                    //This option may seem limiting at the moment but the Time_Type changes when
                    //the system calculates the Retail vs. Warranty Time.
                    dr["Time_Type"] = "Other";

                    dr["Time_Code"] = txtL_OtherLaborOp.Text;
                    _OtherLaborTimeTable.Rows.Add(dr);
                }
                else
                {
                    //Amending an existing record
                    _OtherLaborTimeTable.Rows[_OtherTimeIndex]["Time_Code"] = txtL_OtherLaborOp.Text;
                    // Amends the row in place by index. This works because FillOtherTime adds one
                    // list item per table row in row order, so list and table positions match.
                    _OtherLaborTimeTable.Rows[_OtherTimeIndex]["Time"] = GetDecimal(txtL_OtherTime.Text);
                }

                // Resetting to -1 makes the next Save add a new row, and CanDeleteLabor below
                // disables Delete.
                _OtherTimeIndex = -1;

                //The button will be disabled after an add or an amend as the selected index is changed to -1
                txtL_OtherLaborOp.Text = "";
                txtL_OtherTime.Text = "";

                //Hide the duplicate warning if it was shown
                panDuplicateLaborOp.Visible = false;

                // Rebuilds the list and pushes the new sum into the active Time field before the
                // button states are refreshed.
                FillOtherTime();
                CanDeleteLabor();
            }
            else
            {
                // On a duplicate nothing is stored, and the entered code and time stay in place
                // for correction.
                panDuplicateLaborOp.Visible = true;
            }
        }

        //Deletes the data selected in the Other Labor Time List
        private void BtnLDeleteClick(object sender, System.EventArgs e)
        {
            // Rows.Remove removes the row outright rather than marking it Deleted, so list
            // positions still line up and CalculateOtherTime can read every row. It needs a valid
            // _OtherTimeIndex, which CanDeleteLabor enforces by enabling Delete only when the
            // index is not -1.
            _OtherLaborTimeTable.Rows.Remove(_OtherLaborTimeTable.Rows[_OtherTimeIndex]);
            _OtherTimeIndex = -1;
            FillOtherTime();
        }

        private void UltraMaskedEdit2TextChanged(object sender, System.EventArgs e)
        {
            // Both the Save and Delete enablement are re-evaluated on every text change of this
            // editor.
            CanSaveLabor();
            CanDeleteLabor();
        }

        private void TxtLOtherLaborOpTextChanged(object sender, System.EventArgs e)
        {
            // Only Save depends on this field; Delete depends solely on the selection.
            CanSaveLabor();
        }

        private void TxtLAdditionalLaborOpInfoTextChanged(object sender, System.EventArgs e)
        {
            CanSave();
        }

        //When the Labor Operation changes, see if we have a depenedent validation
        //This is only for the Labor Code only. We don't want to slow down Other Labor entry waiting for the lookup
        private void TxtLLaborCodeTextChanged(object sender, System.EventArgs e)
        {
            // LookupDepend runs on every keystroke here and again when focus leaves the field.
            LookupDepend(txtL_LaborCode.Text);
            CanSave();
        }

        //Select a row in the Other Labor List so that we can amend the data
        private void LbLOtherTimeListSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Clearing the selection (index -1) leaves _OtherTimeIndex unchanged, so the last
            // selected row stays the amend target.
            if (lbL_OtherTimeList.SelectedIndex != -1)
            {
                _OtherTimeIndex = lbL_OtherTimeList.SelectedIndex;
                txtL_OtherLaborOp.Text = _OtherLaborTimeTable.Rows[_OtherTimeIndex]["Time_Code"].ToString();
                // Loads the selected row into the edit fields so that Save amends that row.
                txtL_OtherTime.Value = Convert.ToDecimal(_OtherLaborTimeTable.Rows[_OtherTimeIndex]["Time"]);
            }

            CanSaveLabor();
            CanDeleteLabor();
        }

        private void TxtLLaborRateValueChanged(object sender, EventArgs e)
        {
            // A new labor rate reprices the labor total immediately.
            CalcTotals();
        }
        #endregion

        #region Labor Operations
        //Enable/Disable the Other Labor Delete button
        private void CanDeleteLabor()
        {
            // Delete is only usable while a list row is selected as the amend target.
            if (_OtherTimeIndex != -1)
            {
                btnL_Delete.Enabled = true;
            }
            else
            {
                btnL_Delete.Enabled = false;
            }
        }

        //Enable/Disable the Other Labor Save button
        //The save button is enabled when a Time is entered
        private void CanSaveLabor()
        {
            // Whitespace-only text counts as empty and keeps Save disabled.
            if (txtL_OtherTime.Text.Trim() != "")
            {
                btnL_Save.Enabled = true;
            }
            else
            {
                btnL_Save.Enabled = false;
            }
        }

        //Hides disabled tabs from view until enabled
        private void InitializeLabor()
        {
            //Hides the Labor Operation fields until we get the Result of the check through the webservice, 2/1/10
            txtL_LaborCode.Visible = false;
            lblL_LaborCode.Visible = false;

            lblL_BaseLaborTime.Visible = false;
            txtL_BaseLaborTime.Visible = false;

            // The list and its backing table are cleared together so their positions stay aligned.
            lbL_OtherTimeList.Items.Clear();
            _OtherLaborTimeTable.Rows.Clear();

            // Each Time field's Tag is set to an empty string, which makes CalcTotals ignore that
            // field. Its label text is blanked and both controls are hidden.
            lblL_Time5.Text = "";
            txtL_Time5.Tag = "";
            txtL_Time5.Visible = false;
            lblL_Time5.Visible = false;

            lblL_Time2.Text = "";
            txtL_Time2.Tag = "";
            txtL_Time2.Visible = false;
            lblL_Time2.Visible = false;

            lblL_Time1.Text = "";
            txtL_Time1.Tag = "";
            txtL_Time1.Visible = false;
            lblL_Time1.Visible = false;

            lblL_Time4.Text = "";
            txtL_Time4.Tag = "";
            txtL_Time4.Visible = false;
            lblL_Time4.Visible = false;

            lblL_Time6.Text = "";
            txtL_Time6.Tag = "";
            txtL_Time6.Visible = false;
            lblL_Time6.Visible = false;

            lblL_Time3.Text = "";
            txtL_Time3.Tag = "";
            txtL_Time3.Visible = false;
            lblL_Time3.Visible = false;

            // Refreshes the button states after the reset so they match the emptied fields.
            CanSaveLabor();
            CanDeleteLabor();
        }

        //Populates the Other Labor List
        private void FillOtherTime()
        {
            // Each item is Time_Code padded right to _LineHeight characters, followed by Time
            // padded left to 10. For example, with _LineHeight 8, code ABC and time 1.5, the item
            // is "ABC" plus 5 spaces, then 7 spaces plus "1.5".
            lbL_OtherTimeList.Items.Clear();
            StringBuilder row;

            foreach (DataRow dr in _OtherLaborTimeTable.Rows)
            {
                row = new StringBuilder(dr["Time_Code"].ToString().PadRight(_LineHeight));
                row.Append(dr["Time"].ToString().PadLeft(10));
                // StringBuilder objects are stored as items; the DrawItem handler shows them
                // through ToString.
                lbL_OtherTimeList.Items.Add(row);
            }
            // After the list is rebuilt, the summed time is written into the active Time field.
            CalculateOtherTime();
        }

        /// <summary>
        /// Calculate Other Time based on whether we are processing the Time 1, Time2, Time3, etc.
        /// </summary>
        private void CalculateOtherTime()
        {
            // Sums Time over all rows whatever their code. For example, rows of 0.5 and 1.2 with
            // _OtherTimeFieldNum 3 set txtL_Time3 to 1.7.
            decimal totalTime = 0;

            //Calculate General Time
            foreach (DataRow dr in _OtherLaborTimeTable.Rows)
            {
                totalTime = totalTime + Convert.ToDecimal(dr["Time"]);
            }

            // Only one Time field is updated; a field number outside 1 to 6 writes nothing.
            switch (_OtherTimeFieldNum)
            {
                case 1:
                    txtL_Time1.Value = totalTime;
                    break;
                case 2:
                    txtL_Time2.Value = totalTime;
                    break;
                case 3:
                    txtL_Time3.Value = totalTime;
                    break;
                case 4:
                    txtL_Time4.Value = totalTime;
                    break;
                case 5:
                    txtL_Time5.Value = totalTime;
                    break;
                case 6:
                    txtL_Time6.Value = totalTime;
                    break;
                default:
                    break;
            }   
        }

        /// <summary>
        /// The comparison is exact and case-sensitive. It checks against the main labor code and
        /// every code already in the Other Time list except the entry being amended.
        /// </summary>
        private bool CheckDuplicateLaborOp()
        {
            //Check against LOP
            if (txtL_OtherLaborOp.Text == txtL_LaborCode.Text)
            {
                // When both codes are empty, this returns true, so an entry with no code is
                // reported as a duplicate while the main labor code is blank.
                return true;
            }

            //Check against Other Time List
            for (int x = 0; x < _OtherLaborTimeTable.Rows.Count; x++)
            {
                // For example, while amending row 1, re-saving row 1's own code passes, but
                // entering row 0's code is rejected.
                if (x != _OtherTimeIndex && txtL_OtherLaborOp.Text == _OtherLaborTimeTable.Rows[x]["Time_Code"].ToString())
                {
                    return true;
                }
            }

            return false;
        }

        //Validate the Labor Op when focus leaves
        private void TxtLLaborCodeLeave(object sender, System.EventArgs e)
        {
            // The same lookup and save check as on text change run again when focus leaves.
            LookupDepend(txtL_LaborCode.Text);
            CanSave();
        }

        private void TxtLAdditionalLaborOpInfoLeave(object sender, System.EventArgs e)
        {
            // Re-evaluates whether the job can be saved when focus leaves this field.
            CanSave();
        }
        #endregion

        #region Context Menus
        /// <summary>
        /// Calls every context-menu setup in turn. The correction setup assigns a new ContextMenu,
        /// so running this again replaces that menu rather than adding items to it.
        /// </summary>
        private void SetContextMenus()
        {
            DefineWholesaleCommContextMenu();
            DefinePreauthCommContextMenu();
            DefineCommContextMenu();
            DefineSelfAuthCommContextMenu();
            DefineComplaintContextMenu();
            DefineCauseContextMenu();
            DefineCorrectionContextMenu();
            DefineCausalPartContextMenu();
        }
        #endregion

        #region List Draw Events
        private void lbL_OtherTimeList_DrawItem(object sender, DrawItemEventArgs e)
        {
            // DrawItem can be raised with index -1, for example for an empty list, and there is no
            // item to draw then.
            if (e.Index < 0)
            {
                return;
            }

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // Clearing the Selected flag with XOR and supplying a fixed back colour makes
                // DrawBackground paint that colour instead of the system highlight, so the black
                // text stays readable.
                e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State ^ DrawItemState.Selected, e.ForeColor, Color.FromArgb(208, 208, 210));
            }

            e.DrawBackground();
            // Text is always drawn in black within the item bounds, using the item's ToString.
            e.Graphics.DrawString(lbL_OtherTimeList.Items[e.Index].ToString(), e.Font, Brushes.Black, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }

        private void lbP_Parts_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // The same drawing pattern as the Other Time list is applied to the parts list.
                e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State ^ DrawItemState.Selected, e.ForeColor, Color.FromArgb(208, 208, 210));
            }

            e.DrawBackground();
            e.Graphics.DrawString(lbP_Parts.Items[e.Index].ToString(), e.Font, Brushes.Black, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }

        private void lboNetItems_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // The same drawing pattern is applied to the net items list; keep all three
                // handlers in step.
                e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State ^ DrawItemState.Selected, e.ForeColor, Color.FromArgb(208, 208, 210));
            }

            e.DrawBackground();
            e.Graphics.DrawString(lboNetItems.Items[e.Index].ToString(), e.Font, Brushes.Black, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, and never from the
            // finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

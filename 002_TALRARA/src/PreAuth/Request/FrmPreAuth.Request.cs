/*
 * Runs the pre-repair authorization request form. It reads lookup tables from SQL Server to keep
 * the net item editor's detail fields, the transaction flag checkboxes and the complaint and cause
 * groups in step with the chosen business unit and transaction type, and it keeps the Save,
 * Continue and attachment banner states current. Net items live in _netItemsTable: NewRow appends
 * to it, FillNiList mirrors it into the list box by position, and CalculateNiTotal, RuleCheck and
 * FillRequest read it back. FillRequest copies the form into a clsGPreAuth request, SendRequest
 * exchanges it as XML files through ClsCommunications, and ProcessResponse checks the
 * acknowledgement before showing the authorization number. Database and exchange failures go to
 * modComm.HandleException rather than being thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TALRARA.Communications;
using TALRARA.Common;
using Infragistics.Win.UltraWinTabControl;
using TALRARA.UserControls;

namespace TALRARA.PreAuth.Request
{
    public partial class FrmPreAuth : Form
    {
        private void CmbNiNetItemTypeValueChanged(object sender, EventArgs e)
        {

            // Every detail control a previous type may have added is taken off the panel first, so
            // only the new type's fields remain. Each check uses Contains, so a field reference
            // left over from an older type is skipped safely. The references themselves are kept,
            // which is why later code always pairs a field with a Contains test.
            if (_ucNetItemAmt != null && panNetItems.Controls.Contains(_ucNetItemAmt))
            {
                panNetItems.Controls.Remove(_ucNetItemAmt);
            }
            if (_ucAdditionalInfo != null && panNetItems.Controls.Contains(_ucAdditionalInfo))
            {
                panNetItems.Controls.Remove(_ucAdditionalInfo);
            }
            if (_ucInvoice != null && panNetItems.Controls.Contains(_ucInvoice))
            {
                panNetItems.Controls.Remove(_ucInvoice);
            }
            if (_ucRentalVin != null && panNetItems.Controls.Contains(_ucRentalVin))
            {
                panNetItems.Controls.Remove(_ucRentalVin);
            }
            if (_ucRentalDays != null && panNetItems.Controls.Contains(_ucRentalDays))
            {
                panNetItems.Controls.Remove(_ucRentalDays);
            }
            if (_ucRentalReason != null && panNetItems.Controls.Contains(_ucRentalReason))
            {
                panNetItems.Controls.Remove(_ucRentalReason);
            }
            if (_ucTowingDist != null && panNetItems.Controls.Contains(_ucTowingDist))
            {
                panNetItems.Controls.Remove(_ucTowingDist);
            }
            if (_ucFreightPostage != null && panNetItems.Controls.Contains(_ucFreightPostage))
            {
                panNetItems.Controls.Remove(_ucFreightPostage);
            }

            // SelectedIndex -1 means no type is chosen, and the editor buttons are hidden.
            // Otherwise a fresh amount control is built, and the type's detail fields are stacked
            // under it.
            if (cmbNI_NetItemType.SelectedIndex > -1)
            {
                _ucNetItemAmt = new Net_Item();

                panNetItems.Controls.Add(_ucNetItemAmt);
                // The amount control sits at (97, 31). The same x and y are passed to
                // NetItemAdditionalInfo, which places each detail field one LineHeight further
                // down.
                _ucNetItemAmt.Location = new System.Drawing.Point(97, 31);
                _ucNetItemAmt.NetItemTextChanged += NetItemTextChanged;
                // DisplayText is the description shown on the amount label. DataValue is the net
                // item code that AvailableNetItems stored as the item's value, and it keys the
                // detail field lookup.
                _ucNetItemAmt.Set_Label_Value(cmbNI_NetItemType.SelectedItem.DisplayText);
                _ucNetItemAmt.TabIndex = 2;
                NetItemAdditionalInfo(cmbNI_NetItemType.SelectedItem.DataValue.ToString(), 31, 97);
                
                // Both buttons start disabled. NetItemTextChanged enables Save once the amount and
                // the required details are filled in, and selecting a list entry enables Delete.
                btnNI_Save.Visible = true;
                btnNI_Save.Enabled = false;
                btnDeleteNI.Visible = true;
                btnDeleteNI.Enabled = false;
            }
            else
            {
                btnNI_Save.Visible = false;
                btnNI_Save.Enabled = false;
                btnDeleteNI.Visible = false;
                btnDeleteNI.Enabled = false;
            }
        }

        /// <summary>
        /// Save needs an amount and every required detail of the type.
        /// </summary>
        private void NetItemTextChanged()
        {
            // A field only counts while it is on the panel, so a stale reference from an earlier
            // type never blocks Save. For example, with an amount of 50 and a required Invoice
            // Number still empty, the invoice clause is false and Save stays disabled; an optional
            // empty field does not block it. Any amount other than zero passes the first clause.
            btnNI_Save.Enabled = _ucNetItemAmt.Get_NetItemAmt() != 0 &&
                !(panNetItems.Controls.Contains(_ucAdditionalInfo) && _ucAdditionalInfo.Required && _ucAdditionalInfo.Get_AdditionalInfo() == string.Empty) &&
                !(panNetItems.Controls.Contains(_ucInvoice) && _ucInvoice.Required && _ucInvoice.Get_InvoiceNumber() == string.Empty) &&
                !(panNetItems.Controls.Contains(_ucRentalVin) && _ucRentalVin.Required && _ucRentalVin.Get_Vin() == string.Empty) &&
                !(panNetItems.Controls.Contains(_ucRentalDays) && _ucRentalDays.Required && _ucRentalDays.Get_Days() == string.Empty) &&
                !(panNetItems.Controls.Contains(_ucRentalReason) && _ucRentalReason.Required && _ucRentalReason.GetReason() == string.Empty) &&
                !(panNetItems.Controls.Contains(_ucTowingDist) && _ucTowingDist.Required && _ucTowingDist.Get_Distance() == string.Empty);
        }

        /// <summary>
        /// Adds one control per detail field the net item code has for the business unit, each
        /// LineHeight below the last: status "R" makes it required, "O" optional.
        /// </summary>
        private void NetItemAdditionalInfo(string code, int yPos, int xPos)
        {
            // The reader is closed in the inner finally before the connection is closed in the
            // outer one. If the query fails part way, the fields added so far stay on the panel
            // and the error is reported under "Net Items".
            SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                connection.Open();
                SqlCommand command = new SqlCommand(@"SELECT AdditionalDesc, FieldActiveStatus FROM NetItemAdditionalFields 
                                                       WHERE NetItemCode = @NETITEMCODE AND BusinessUnit = @BUSINESSUNIT AND FieldActiveStatus IN ('R', 'O')", connection);
                command.Parameters.Add(DbHelper.CreateParameter("@NETITEMCODE", SqlDbType.VarChar, 5, code));
                // With no business unit selected the query is run with an empty unit, which
                // matches only rows stored with an empty BusinessUnit.
                command.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 50, cmbBusinessUnit.SelectedItem != null ? cmbBusinessUnit.SelectedItem.DataValue.ToString() : string.Empty));
                SqlDataReader reader = command.ExecuteReader();
                try
                {
                    while (reader.Read())
                    {
                        // Only 'R' and 'O' rows are returned, so anything other than "R" here is
                        // optional.
                        bool required = reader[1].ToString().Trim() == "R";
                        UserControl field = null;
                        // A description that matches none of the cases leaves field null: nothing
                        // is added and yPos does not move, so the next known field takes that
                        // slot.
                        switch (reader[0].ToString().Trim())
                        {
                            case "Additional Information":
                                _ucAdditionalInfo = new AddInfo();
                                _ucAdditionalInfo.Required = required;
                                // Each detail control's change event goes back to
                                // NetItemTextChanged, so Save is re-evaluated whenever a required
                                // detail is typed or cleared.
                                _ucAdditionalInfo.InfoTextChanged += NetItemTextChanged;
                                field = _ucAdditionalInfo;
                                break;
                            case "Invoice Number":
                                _ucInvoice = new InvoiceNum();
                                _ucInvoice.Required = required;
                                _ucInvoice.InvoiceTextChanged += NetItemTextChanged;
                                field = _ucInvoice;
                                break;
                            case "Rental VIN":
                                _ucRentalVin = new RentalVin();
                                _ucRentalVin.Required = required;
                                _ucRentalVin.VinTextChanged += NetItemTextChanged;
                                field = _ucRentalVin;
                                break;
                            case "Rental Days":
                                _ucRentalDays = new RentalDays();
                                _ucRentalDays.Required = required;
                                _ucRentalDays.DaysTextChanged += NetItemTextChanged;
                                field = _ucRentalDays;
                                break;
                            case "Rental Reason":
                                _ucRentalReason = new RentalReason();
                                _ucRentalReason.Required = required;
                                _ucRentalReason.ReasonChanged += NetItemTextChanged;
                                // The reason choices come from the cached Rentalreasons table,
                                // using column 0 and column 1 of each row as the pair passed to
                                // AddReason.
                                foreach (DataRow row in CacheManager.Rentalreasons.Rows)
                                {
                                    _ucRentalReason.AddReason(row[0].ToString(), row[1].ToString());
                                }
                                field = _ucRentalReason;
                                break;
                            case "Towing Distance":
                                _ucTowingDist = new TowingDist();
                                _ucTowingDist.Required = required;
                                _ucTowingDist.DistanceTextChanged += NetItemTextChanged;
                                field = _ucTowingDist;
                                break;
                        }
                        if (field != null)
                        {
                            // yPos is increased before the control is placed, so with a start of
                            // 31 the first field lands at 31 + LineHeight and the second at 31 + 2
                            // × LineHeight, all below the amount control.
                            yPos += LineHeight;
                            panNetItems.Controls.Add(field);
                            field.Location = new Point(xPos, yPos);
                            // Every detail field gets TabIndex 3, one after the amount control's
                            // 2.
                            field.TabIndex = 3;
                        }
                    }
                }
                finally
                {
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "Net Items");
            }
            finally
            {
                connection.Close();
            }
        }

        private void TxtJobCardLeave(object sender, EventArgs e)
        {
            // Leaving the job card field runs the duplicate check, the same as leaving the open
            // date below, so a change to either part of the key is re-checked.
            if (CheckPreAuthDetailsExists()) Duplicate();
        }

        private void DtOpenDateLeave(object sender, EventArgs e)
        {
            if (CheckPreAuthDetailsExists()) Duplicate();
        }

        private void TxtOdometerKeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true suppresses the key. This applies whenever the modComm filter
            // returns true, and the same pattern is used by each KeyPress handler below.
            e.Handled = modComm.NumbersOnly(e.KeyChar);
        }

        private void TxtVinKeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = modComm.AlphaNumeric(e.KeyChar);
        }

        private void TxtJobCardKeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = modComm.NumbersOnly(e.KeyChar);
        }

        private void TxtReferNumKeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = modComm.AlphaNumeric(e.KeyChar);
        }

        private void TxtLaborCodeKeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = modComm.AlphaNumeric(e.KeyChar);
        }

        private void LboNetItemsSelectedIndexChanged(object sender, EventArgs e)
        {

            // The list position is used directly as the row index in _netItemsTable. This holds
            // because FillNiList adds list entries in table row order.
            if (lboNetItems.SelectedIndex != -1)
            {
                int netItemIndex = lboNetItems.SelectedIndex;
                _netItemIndex = netItemIndex;
                // Selecting the matching type in the combo can rebuild the detail controls. The
                // Contains checks below then fill only the fields the type now shows. If
                // FindString finds no match it returns -1, and no type is selected.
                cmbNI_NetItemType.SelectedIndex = cmbNI_NetItemType.FindString(_netItemsTable.Rows[netItemIndex]["Description"].ToString());

                if (panNetItems.Controls.Contains(_ucNetItemAmt))
                {
                    _ucNetItemAmt.Set_NetItemAmt(_netItemsTable.Rows[netItemIndex]["Total_Cost"].ToString());
                }
                if (panNetItems.Controls.Contains(_ucAdditionalInfo))
                {
                    _ucAdditionalInfo.Set_AddInfo(_netItemsTable.Rows[netItemIndex]["Additional_Info"].ToString());
                }
                if (panNetItems.Controls.Contains(_ucInvoice))
                {
                    _ucInvoice.Set_InvoiceNumber(_netItemsTable.Rows[netItemIndex]["Invoice_Number"].ToString());
                }
                if (panNetItems.Controls.Contains(_ucRentalDays))
                {
                    _ucRentalDays.Set_Days(_netItemsTable.Rows[netItemIndex]["Rental_Days"].ToString());
                }
                if (panNetItems.Controls.Contains(_ucRentalReason))
                {
                    _ucRentalReason.SetReason(_netItemsTable.Rows[netItemIndex]["Rental_Reason"].ToString());
                }
                if (panNetItems.Controls.Contains(_ucRentalVin))
                {
                    _ucRentalVin.Set_Vin(_netItemsTable.Rows[netItemIndex]["Rental_Vin"].ToString());
                }
                if (panNetItems.Controls.Contains(_ucTowingDist))
                {
                    _ucTowingDist.Set_Distance(_netItemsTable.Rows[netItemIndex]["Towing_Distance"].ToString());
                }
                if (panNetItems.Controls.Contains(_ucFreightPostage))
                {
                    // The freight and postage field is loaded from the Additional_Info column, not
                    // from a column of its own.
                    _ucFreightPostage.SetReason(_netItemsTable.Rows[netItemIndex]["Additional_Info"].ToString());
                }
                btnDeleteNI.Enabled = true;
            }
            else
            {
                btnDeleteNI.Enabled = false;
            }
        }

        private void CmbTransactionTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            // Flags are cleared before anything is reloaded, so no box from the previous
            // transaction type stays visible or checked. As a result, AvailableDataElements always
            // sees every flag unchecked when called from here.
            ResetTransactionFlags();
            if ((cmbTransactionType.SelectedItem != null) && (cmbBusinessUnit.SelectedItem != null))
            {
                // The first four characters of the item text are the transaction code. Substring
                // would throw on shorter text.
                AvailableDataElements(cmbTransactionType.SelectedItem.ToString().Substring(0, 4));
                AvailableNetItems(cmbTransactionType.SelectedItem.ToString().Substring(0, 4), cmbBusinessUnit.SelectedItem != null ? cmbBusinessUnit.SelectedItem.DataValue.ToString() : string.Empty);
            } else
            {
                // Without both selections the net item types are reloaded with empty codes, which
                // leaves the type combo empty.
                AvailableNetItems(string.Empty, string.Empty);
            }
            // CanContinue and CanSave run after every lookup has been refreshed, so they see the
            // new flags and net item types.
            CanContinue();
            CanSave();
        }

        private void CmbBacSelectedIndexChanged(object sender, EventArgs e)
        {
            CanContinue();
            CanSave();
        }

        private void CmbCccCustCompCategorySelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCCC_CustCompCategory.SelectedIndex != -1)
            {
                // The complaint code choices depend on the category. Clearing the category also
                // clears the chosen code so no code from another category remains.
                FillComplaintCodes();
            }
            else
            {
                cmbCCC_CustCompCode.SelectedIndex = -1;
            }
            CanContinue();
            CanSave();
        }

        private void CmbCccCustCompCodeSelectedIndexChanged(object sender, EventArgs e)
        {
            CanContinue();
            CanSave();
        }

        private void CmbCccCauseCodeSelectedIndexChanged(object sender, EventArgs e)
        {
            CanContinue();
            CanSave();
        }

        private void TabClaimEntrySelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            // Each time the pricing tab is opened the banner is hidden and the rules are evaluated
            // again against the current request.
            if (e.Tab.Key == "pricing")
            {
                panAttachment.Visible = false;
                CheckAttachmentRequired();
            }
        }

        /// <summary>
        /// Shows the Attachment Required banner when every field of one of the business unit's
        /// pre-repair attachment rules matches the request.
        /// </summary>
        private void CheckAttachmentRequired()
        {
            // The query loads every field row of each rule that names this business unit, leaving
            // out the business unit row itself. A rule whose only condition is the business unit
            // therefore has no rows here and never shows the banner.
            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = MSSQLDbHelper.CreateSqlParameter("@BUSINESSUNIT", SqlDbType.VarChar, 50, cmbBusinessUnit.SelectedItem != null ? cmbBusinessUnit.SelectedItem.DataValue.ToString() : string.Empty);
            _attachmentRules = MSSQLDbHelper.ExecuteDataTable(@"SELECT RuleId, FieldName, FieldValue FROM PRAAttachRules_DataElement_Value WHERE RuleId IN 
                                                  (SELECT RuleId FROM PRAAttachRules_DataElement_Value WHERE FieldName = 'Business Unit' AND FieldValue = @BUSINESSUNIT) 
                                                  AND FieldName <> 'Business Unit'", parameters);

            // ruleFields holds the distinct field names of each rule, and the outer loop goes over
            // the distinct RuleIds. Within a rule all fields must match (AND); one matching rule
            // is enough (OR).
            DataTable ruleFields = _attachmentRules.DefaultView.ToTable(true, "RuleId", "FieldName");
            foreach (DataRow rule in _attachmentRules.DefaultView.ToTable(true, "RuleId").Rows)
            {
                bool isMatch = true;
                foreach (DataRow field in ruleFields.Select("RuleId = " + rule[0]))
                {
                    // Because of &&, RuleCheck is no longer called for a rule once one of its
                    // fields has failed. For example, a rule with Transaction Type ZREG and Labor
                    // Operation X shows the banner only when both match.
                    isMatch = isMatch && RuleCheck(rule[0].ToString(), field[1].ToString());
                }
                if (isMatch)
                {
                    // The search stops at the first matching rule, as later rules cannot change
                    // the result.
                    panAttachment.Visible = true;
                    return;
                }
            }
            panAttachment.Visible = false;
        }

        /// <summary>
        /// True when the rule lists the request's value for the field; a field not handled here
        /// never matches.
        /// </summary>
        private bool RuleCheck(string ruleNum, string dataElement)
        {
            // The filter is a DataTable.Select expression. The {0} slot is filled with the
            // request's value for the field, and a match means at least one rule row holds that
            // exact value.
            string filter = "RuleId = " + ruleNum + " AND FieldName = '" + dataElement + "' AND FieldValue = '{0}'";
            switch (dataElement)
            {
                case "Claim Category":
                    string claimCat = "";
                    // The claim category is the Tag of the last checked flag that has a caption.
                    // Flags cleared by ResetTransactionFlags have empty Text and are skipped. With
                    // no flag checked, the empty category is looked up.
                    foreach (CheckBox flag in new CheckBox[] { chkFlag1, chkFlag2, chkFlag3, chkFlag4, chkFlag5 })
                    {
                        if (flag.Text != string.Empty && flag.Checked)
                        {
                            claimCat = flag.Tag.ToString();
                        }
                    }
                    return _attachmentRules.Select(string.Format(filter, claimCat)).Length > 0;
                case "Transaction Type":
                    // With no transaction type selected this field cannot match; otherwise the
                    // four-character code is compared.
                    return cmbTransactionType.SelectedItem != null && _attachmentRules.Select(string.Format(filter, cmbTransactionType.SelectedItem.ToString().Substring(0, 4))).Length > 0;
                case "Labor Operation":
                    return _attachmentRules.Select(string.Format(filter, txtLaborCode.Text)).Length > 0;
                case "Net Item":
                    // The Net Item field matches if any entered item's Service_Code is listed by
                    // the rule, so one qualifying item is enough.
                    foreach (DataRow row in _netItemsTable.Rows)
                    {
                        if (_attachmentRules.Select(string.Format(filter, row["Service_Code"])).Length > 0)
                        {
                            return true;
                        }
                    }
                    return false;
            }
            return false;
        }

        private void ChkFlag1CheckedChanged(object sender, EventArgs e)
        {
            // Together these handlers make the five flags behave like radio buttons. A handler
            // does nothing when its box was just unchecked, so unchecking the other boxes here
            // does not set off a chain of handlers.
            if (chkFlag1.Checked == false) return;
            chkFlag2.Checked = false;
            chkFlag3.Checked = false;
            chkFlag4.Checked = false;
            chkFlag5.Checked = false;
        }

        private void ChkFlag2CheckedChanged(object sender, EventArgs e)
        {
            if (chkFlag2.Checked == false) return;
            chkFlag1.Checked = false;
            chkFlag3.Checked = false;
            chkFlag4.Checked = false;
            chkFlag5.Checked = false;
        }

        private void ChkFlag3CheckedChanged(object sender, EventArgs e)
        {
            if (chkFlag3.Checked == false) return;
            chkFlag2.Checked = false;
            chkFlag1.Checked = false;
            chkFlag4.Checked = false;
            chkFlag5.Checked = false;
        }

        private void ChkFlag4CheckedChanged(object sender, EventArgs e)
        {
            if (chkFlag4.Checked == false) return;
            chkFlag2.Checked = false;
            chkFlag3.Checked = false;
            chkFlag1.Checked = false;
            chkFlag5.Checked = false;
        }

        private void ChkFlag5CheckedChanged(object sender, EventArgs e)
        {
            if (chkFlag5.Checked == false) return;
            chkFlag2.Checked = false;
            chkFlag3.Checked = false;
            chkFlag4.Checked = false;
            chkFlag1.Checked = false;
        }

        private void FillRequest()
        {
            // Several reads below need a selection: BAC, mileage unit and transaction type must be
            // chosen, and dtOpenDate.Text must parse as a date. Otherwise this method throws
            // before anything is sent.
            clsGPreAuth c = new clsGPreAuth();

            c.AppArea.SenderComponentID = "Dealer Systems - Repair Order";
            c.AppArea.SenderTaskID = "ProcessPreRepairAuthorization";
            c.AppArea.SenderDealerNumberID = cmbBAC.SelectedItem.ToString();

            c.RepairOrders.DocumentID = txtJobCard.Text;
            c.RepairOrders.SecondaryReferenceNum = txtReferNum.Text;
            c.RepairOrders.BAC = cmbBAC.SelectedItem.ToString();
            c.RepairOrders.DealerName = txtServiceAgent.Text;
            c.RepairOrders.BusinessUnit = cmbBusinessUnit.SelectedItem != null ? cmbBusinessUnit.SelectedItem.DataValue.ToString() : string.Empty;
            c.RepairOrders.VIN = txtVIN.Text;
            c.RepairOrders.JobCardOpenDate = DateTime.Parse(dtOpenDate.Text);
            c.RepairOrders.ServiceAdvisor = txtContactName.Text;
            c.RepairOrders.ContactPhone = txtPhone.Text;
            c.RepairOrders.MileageIn = txtOdometer.Text;
            c.RepairOrders.MileageInUnits = cmbMileageUOM.SelectedItem.ToString();

            // Cause and complaint codes longer than four characters are cut to their first four.
            // Shorter items are sent whole, and with no selection an empty string is sent.
            c.RepairOrders.Jobs.CauseCode = cmbCCC_CauseCode.SelectedItem == null ? string.Empty : cmbCCC_CauseCode.SelectedItem.ToString().Length>4? cmbCCC_CauseCode.SelectedItem.ToString().Substring(0, 4) : cmbCCC_CauseCode.SelectedItem.ToString();
            c.RepairOrders.Jobs.CauseDescription = txtCCC_CauseDescription.Text;
            c.RepairOrders.Jobs.ComplaintCode = cmbCCC_CustCompCode.SelectedItem == null ? string.Empty : cmbCCC_CustCompCode.SelectedItem.ToString().Length > 4 ? cmbCCC_CustCompCode.SelectedItem.ToString().Substring(0, 4) : cmbCCC_CustCompCode.SelectedItem.ToString();
            c.RepairOrders.Jobs.ComplaintDescription = txtCCC_CompDescription.Text;
            c.RepairOrders.Jobs.CorrectionDescription = txtCCC_CorrectionDescription.Text;
            c.RepairOrders.Jobs.MiscNotes = txtComments.Text;

            string laborRate = string.Empty;
            if (cmbLaborRate.SelectedItem != null)
            {
                // The labor rate code is the first five characters of the item text, trimmed.
                // Substring would throw on items shorter than five.
                laborRate = cmbLaborRate.SelectedItem.ToString().Substring(0, 5).Trim();
            }

            // ClaimType is the four-character code, as in the lookups.
            c.RepairOrders.Jobs.WarrantyClaimData.ClaimType = cmbTransactionType.SelectedItem.ToString().Substring(0, 4);
            // Dollar signs and thousands separators are removed from the amounts, so "$1,250.00"
            // is sent as "1250.00".
            c.RepairOrders.Jobs.WarrantyClaimData.AddPrice("Labor", txtLaborTotal.Text.Replace("$", "").Replace(",", ""));
            c.RepairOrders.Jobs.WarrantyClaimData.AddPrice("Parts", txtPartsTotal.Text.Replace("$", "").Replace(",", ""));
            c.RepairOrders.Jobs.WarrantyClaimData.AddPrice("Miscellaneous", txtNetItemTotal.Text.Replace("$", "").Replace(",", ""));
            c.RepairOrders.Jobs.WarrantyClaimData.AddPrice("Total", txtTotal.Text.Replace("$", "").Replace(",", ""));
            c.RepairOrders.Jobs.WarrantyClaimData.AddTax("Total", txtTax.Text.Replace("$", "").Replace(",", ""));

            // Each later checked flag with a caption overwrites an earlier one. The radio-like
            // handlers normally leave at most one checked.
            string transFlag = "";
            if (chkFlag1.Text != string.Empty && chkFlag1.Checked)
            {
                transFlag = chkFlag1.Tag.ToString();
            }
            if (chkFlag2.Text != string.Empty && chkFlag2.Checked)
            {
                transFlag = chkFlag2.Tag.ToString();
            }
            if (chkFlag3.Text != string.Empty && chkFlag3.Checked)
            {
                transFlag = chkFlag3.Tag.ToString();
            }
            if (chkFlag4.Text != string.Empty && chkFlag4.Checked)
            {
                transFlag = chkFlag4.Tag.ToString();
            }
            if (chkFlag5.Text != string.Empty && chkFlag5.Checked)
            {
                transFlag = chkFlag5.Tag.ToString();
            }
            c.RepairOrders.Jobs.WarrantyClaimData.ClaimCategory = transFlag;


            // Parts are joined with commas in list order, for example "A1,B2,C3". PartNumbers is
            // left unset when the list is empty.
            StringBuilder partNumbers = new StringBuilder();
            for (int i = 0; i < lbP_Parts.Items.Count; i++)
            {
                if (partNumbers.Length > 0)
                {
                    partNumbers.Append(",");
                }
                partNumbers.Append(lbP_Parts.Items[i].ToString().Trim());
            }
            if (partNumbers.Length > 0)
            {
                c.RepairOrders.Jobs.WarrantyClaimData.PartNumbers = partNumbers.ToString();
            }

            decimal deductible;
            // A deductible that does not parse, including an empty box, is sent as 0.
            if (!decimal.TryParse(txtDeductible.Text.Replace("$", ""), out deductible))
            {
                deductible = 0;
            }
            c.RepairOrders.Jobs.WarrantyClaimData.DeductibleAmt = deductible;

            c.RepairOrders.Jobs.WarrantyClaimData.AuthorizationCodes = txtAuthCode.Text;
            string subTotal = string.Empty;
            string subInvoice = string.Empty;
            for (int row = 0; row < _netItemsTable.Rows.Count; row++)
            {
                // An item whose description contains "Sublet" is not sent as a net item. Its cost
                // and invoice go on the BASE labor line instead. If several such items exist, the
                // last one's values are used.
                if (_netItemsTable.Rows[row]["Description"].ToString().Contains("Sublet"))
                {
                    subTotal = _netItemsTable.Rows[row]["Total_Cost"].ToString().Trim().Replace("$", "").Replace(",", "");
                    subInvoice = _netItemsTable.Rows[row]["Invoice_Number"].ToString();
                }
                else
                {
                    c.RepairOrders.Jobs.AddNetItem(_netItemsTable.Rows[row]["Service_Code"].ToString(), _netItemsTable.Rows[row]["Total_Cost"].ToString(), _netItemsTable.Rows[row]["Towing_Distance"].ToString(), _netItemsTable.Rows[row]["Invoice_Number"].ToString(), _netItemsTable.Rows[row]["Additional_Info"].ToString(), _netItemsTable.Rows[row]["Rental_Days"].ToString(), _netItemsTable.Rows[row]["Rental_Reason"].ToString(), _netItemsTable.Rows[row]["Rental_Vin"].ToString());
                }
            }
            // The BASE labor line is always added, even with empty fields. The Other and SL lines
            // are added only when their time boxes hold non-blank text.
            c.RepairOrders.Jobs.AddLabor(txtLaborCode.Text, "BASE", laborRate, txtBaseTime.Text, subTotal, subInvoice);
            if (txtOtherTime.Text.Trim() != "")
            {
                c.RepairOrders.Jobs.AddLabor(string.Empty, "Other", string.Empty, txtOtherTime.Text, string.Empty, string.Empty);
            }

            if (txtSuppTime.Text.Trim() != "")
            {
                c.RepairOrders.Jobs.AddLabor(string.Empty, "SL", string.Empty, txtSuppTime.Text, string.Empty, string.Empty);
            }
            SendRequest(ref c);
        }

        private void SendRequest(ref clsGPreAuth request)
        {
            try
            {
                // The response file is read inside ProcessResponse before the deletes below run.
                // Both files are removed whether or not the exchange succeeded, unless an
                // exception skips the deletes.
                if (request.CreateFile("XML\\ProcessPreAuth.xml"))
                {
                    if (ClsCommunications.Communications("XML\\ProcessPreAuth.xml", "XML\\AcknowledgePreAuth.xml", "ProcessPreRepairAuthorization"))
                    {
                        ProcessResponse();
                    }
                }
                System.IO.File.Delete("XML\\ProcessPreAuth.xml");
                System.IO.File.Delete("XML\\AcknowledgePreAuth.xml");
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "GetStandardCodes");
            }
        }

        private void ProcessResponse()
        {
            clsRPreAuth res = new clsRPreAuth();
            try
            {
                {
                    // An acknowledgement file that fails to load ends processing without a
                    // message.
                    if (!res.LoadFile("XML\\AcknowledgePreAuth.xml")) return;
                    // The response counts only if its trimmed job card number and VIN equal the
                    // form's current text. Then the authorization number is cached in
                    // CacheManager.PreAuthAuthNum and shown in a modal dialog.
                    if (res.RONum.Trim() == txtJobCard.Text && res.VIN.Trim() == txtVIN.Text)
                    {
                        CacheManager.PreAuthAuthNum = res.AuthorizationNum;
                        frmAuthNum frmAuth = new frmAuthNum();
                        frmAuth.txtAuthNum.Text = res.AuthorizationNum;
                        frmAuth.DialogResult = DialogResult.None;
                        frmAuth.ShowDialog();
                        frmAuth.Dispose();
                    }
                    else
                    {
                        TALRARA.Common.FormManager.ShowMessageDialog("Invalid response", false, false, "The response Job Card Number and VIN do not match what was sent.", this);
                    }
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "Process Summary");
            }
        }

        private void CalculateTotal()
        {
            decimal partsTotal;
            // Each amount drops its dollar sign and counts as 0 when it does not parse, so empty
            // boxes add nothing.
            if (!decimal.TryParse(txtPartsTotal.Text.Replace("$", ""), out partsTotal))
            {
                partsTotal = 0;
            }
            decimal laborTotal;
            if (!decimal.TryParse(txtLaborTotal.Text.Replace("$", ""), out laborTotal))
            {
                laborTotal = 0;
            }
            decimal NetItemTotalDec;
            if (!decimal.TryParse(txtNetItemTotal.Text.Replace("$", ""), out NetItemTotalDec))
            {
                NetItemTotalDec = 0;
            }
            decimal taxTotal;
            if (!decimal.TryParse(txtTax.Text.Replace("$", ""), out taxTotal))
            {
                taxTotal = 0;
            }
            decimal deductibleTotal;
            if (!decimal.TryParse(txtDeductible.Text.Replace("$", ""), out deductibleTotal))
            {
                deductibleTotal = 0;
            }
            // The deductible is subtracted from the other four. For example, parts 100, labor 50,
            // net items 20, tax 5 and deductible 25 give "150.00".
            txtTotal.Text = String.Format("{0:0.00}", (partsTotal + laborTotal + NetItemTotalDec + taxTotal - deductibleTotal));
        }

    private void CalculateNiTotal()
        {
            // Adds up the stored Total_Cost strings; a row that does not parse adds 0. The sum is
            // formatted with two decimals, for example 12.5 + 30 = "42.50".
            decimal dispTotalRowTotal = 0;
            for (int row = 0; row < _netItemsTable.Rows.Count; row++)
                {
                    decimal total;
                    if (!decimal.TryParse(_netItemsTable.Rows[row]["Total_Cost"].ToString(), out total))
                    {
                        total = 0;
                    }
                    dispTotalRowTotal += total;
                }
            txtNetItemTotal.Text = String.Format("{0:0.00}", dispTotalRowTotal);
        }

        private void ClearForm()
        {

            // Any country other than "CA", including "US", selects the US business unit.
            switch (GWMConfigManager.Settings.Country)
            {
                case "US":

                    cmbBusinessUnit.SelectedIndex = cmbBusinessUnit.FindString("GM - US");
                    break;
                case "CA":

                    cmbBusinessUnit.SelectedIndex = cmbBusinessUnit.FindString("GM - Canada");
                    break;
                default:

                    cmbBusinessUnit.SelectedIndex = cmbBusinessUnit.FindString("GM - US");
                    break;
            }

            // The transaction type goes back to ZREG, and the BAC and dealership name come back
            // from the settings.
            cmbTransactionType.SelectedIndex = cmbTransactionType.FindString("ZREG");
            cmbBAC.SelectedItem = GWMConfigManager.Settings.BACCode;
            txtServiceAgent.Text = GWMConfigManager.Settings.DealershipName;
            txtContactName.Text = string.Empty;
            txtPhone.Text = string.Empty;
            txtJobCard.Text = string.Empty;
            dtOpenDate.Value = DateTime.Today;
            txtReferNum.Text = string.Empty;
            txtVIN.Text = string.Empty;
            txtOdometer.Text = string.Empty;
            cmbMileageUOM.SelectedItem = "M";

            txtLaborCode.Text = string.Empty;
            chkFlag1.Checked = false;
            chkFlag2.Checked = false;
            chkFlag3.Checked = false;
            chkFlag4.Checked = false;
            chkFlag5.Checked = false;
            txtBaseTime.Text = string.Empty;
            txtSuppTime.Text = string.Empty;
            txtOtherTime.Text = string.Empty;
            cmbLaborRate.SelectedIndex = -1;

            cmbCCC_CauseCode.SelectedIndex = -1;
            txtCCC_CauseDescription.Text = string.Empty;
            cmbCCC_CustCompCategory.SelectedIndex = -1;
            cmbCCC_CustCompCode.SelectedIndex = -1;
            txtCCC_CompDescription.Text = string.Empty;
            txtCCC_CorrectionDescription.Text = string.Empty;
            txtComments.Text = string.Empty;
            txtAuthCode.Text = string.Empty;

            cmbNI_NetItemType.SelectedIndex = -1;
            // Replaces the extra cost table, so all entered items are dropped, and empties both
            // lists.
            CreateNetItemsDt();
            FillNiList();
            // The parts list and all totals are cleared last, after the net item table and list
            // have been reset.
            lbP_Parts.Items.Clear();

            txtLaborTotal.Text = string.Empty;
            txtPartsTotal.Text = string.Empty;
            txtNetItemTotal.Text = string.Empty;
            txtTax.Text = string.Empty;
            txtDeductible.Text = string.Empty;
            txtTotal.Text = string.Empty;
        }

        private void AvailableNetItems(string transCode, string businessUnit)
        {

            // The type table and the combo are emptied before the query runs, so a failed or empty
            // lookup leaves no type to choose.
            _netItemTypes = new DataTable();
            _netItemTypes.Columns.Add("Code");
            _netItemTypes.Columns.Add("Desc");

            cmbNI_NetItemType.Items.Clear();
            SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                connection.Open();
                string query = @"SELECT NetItemCode, NetItemDescription, FieldActiveStatus FROM NetItemFields 
                                                       WHERE TransactionType = @TRANSCODE AND LanguageCode = @LANGUAGE 
                                                       AND BusinessUnit IN (@BUSINESSUNIT) AND FieldActiveStatus <> 'NA'";
                SqlCommand command = new SqlCommand(query, connection);
                command.Parameters.Add(DbHelper.CreateParameter("@TRANSCODE", SqlDbType.VarChar, 5, transCode));
                command.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, GWMConfigManager.Settings.LanguageCode));
                // IN with one parameter works as an equality test on a single business unit.
                command.Parameters.Add("@BUSINESSUNIT", SqlDbType.VarChar).Value = businessUnit;

                SqlDataReader reader = command.ExecuteReader();
                try
                {
                    while (reader.Read())
                    {
                        DataRow newRow = _netItemTypes.NewRow();
                        newRow["Code"] = reader[0].ToString().Trim();
                        newRow["Desc"] = reader[1].ToString().Trim();
                        _netItemTypes.Rows.Add(newRow);
                        // The code becomes the combo item's data value and the description its
                        // display text. CmbNiNetItemTypeValueChanged relies on this order.
                        cmbNI_NetItemType.Items.Add(reader[0].ToString().Trim(), reader[1].ToString().Trim());
                    }
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, "Net Items");
                }
                finally
                {
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "Net Items");
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// An empty Text and Tag mark a flag as unused; RuleCheck and FillRequest skip flags whose
        /// Text is empty.
        /// </summary>
        private void ResetTransactionFlags()
        {
            chkFlag1.Visible = false;
            chkFlag1.Text = string.Empty;
            chkFlag1.Tag = string.Empty;
            chkFlag1.Checked = false;
            chkFlag2.Visible = false;
            chkFlag2.Text = string.Empty;
            chkFlag2.Tag = string.Empty;
            chkFlag2.Checked = false;
            chkFlag3.Visible = false;
            chkFlag3.Text = string.Empty;
            chkFlag3.Tag = string.Empty;
            chkFlag3.Checked = false;
            chkFlag4.Visible = false;
            chkFlag4.Text = string.Empty;
            chkFlag4.Tag = string.Empty;
            chkFlag4.Checked = false;
            chkFlag5.Visible = false;
            chkFlag5.Text = string.Empty;
            chkFlag5.Tag = string.Empty;
            chkFlag5.Checked = false;
        }

        private void TransactionFlags(string transCode)
        {
            SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                connection.Open();
                string query = @"SELECT TransactionFlag, TransactionDesc FROM TransactionFlags 
                                                   WHERE TransactionCode = @TRANSCODE AND FieldActiveStatus <> 'NA'";
                SqlCommand command = new SqlCommand(query, connection);
                command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@TRANSCODE", SqlDbType.VarChar, 5, transCode));
                SqlDataReader reader = command.ExecuteReader();
                try
                {
                    // Flags fill the five checkboxes in the order the rows are read. A sixth or
                    // later row still raises _flagCount but is not shown.
                    _flagCount = 0;
                    while (reader.Read())
                    {
                        _flagCount = _flagCount + 1;
                        switch (_flagCount)
                        {
                            case 1:
                                chkFlag1.Tag = reader["TransactionFlag"].ToString();
                                chkFlag1.Text = reader["TransactionDesc"].ToString();
                                chkFlag1.Visible = true;
                                break;
                            case 2:
                                chkFlag2.Tag = reader["TransactionFlag"].ToString();
                                chkFlag2.Text = reader["TransactionDesc"].ToString();
                                chkFlag2.Visible = true;
                                break;
                            case 3:
                                chkFlag3.Tag = reader["TransactionFlag"].ToString();
                                chkFlag3.Text = reader["TransactionDesc"].ToString();
                                chkFlag3.Visible = true;
                                break;
                            case 4:
                                chkFlag4.Tag = reader["TransactionFlag"].ToString();
                                chkFlag4.Text = reader["TransactionDesc"].ToString();
                                chkFlag4.Visible = true;
                                break;
                            case 5:
                                chkFlag5.Tag = reader["TransactionFlag"].ToString();
                                chkFlag5.Text = reader["TransactionDesc"].ToString();
                                chkFlag5.Visible = true;
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, "Transaction Flags");
                }
                finally
                {
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "Transaction Flags");
            }
            finally
            {
                connection.Close();
            }
        }

        private void AvailableDataElements(string transCode)
        {
            string transFlag = string.Empty;
            if (chkFlag1.Checked)
            {
                transFlag = chkFlag1.Tag.ToString();
            }
            if (chkFlag2.Checked)
            {
                transFlag = chkFlag2.Tag.ToString();
            }
            if (chkFlag3.Checked)
            {
                transFlag = chkFlag3.Tag.ToString();
            }
            if (chkFlag4.Checked)
            {
                transFlag = chkFlag4.Tag.ToString();
            }
            if (chkFlag5.Checked)
            {
                transFlag = chkFlag5.Tag.ToString();
            }

            // ZFAT clears and disables both the complaint and cause groups. Any other code enables
            // them again.
            if (transCode == "ZFAT")
            {
                cmbCCC_CustCompCategory.SelectedIndex = -1;
                cmbCCC_CustCompCode.SelectedIndex = -1;
                txtCCC_CompDescription.Text = string.Empty;
                gbCCC_Complaint.Enabled = false;
                cmbCCC_CauseCode.SelectedIndex = -1;
                txtCCC_CauseDescription.Text = string.Empty;
                gbCCC_Cause.Enabled = false;
            }
            else
            {
                gbCCC_Complaint.Enabled = true;
                gbCCC_Cause.Enabled = true;
            }

            SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                connection.Open();
                string query = @"SELECT DataElement, FieldActiveStatus FROM DataElements WHERE TransCode = @TRANSCODE 
                                                     AND TransFlag = @TRANSFLAG";
                SqlCommand command = new SqlCommand(query, connection);
                command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@TRANSCODE", SqlDbType.VarChar, 5, transCode));
                // transFlag is the Tag of the last checked flag, or empty when none is checked.
                command.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@TRANSFLAG", SqlDbType.VarChar, 5, transFlag));
                SqlDataReader reader = command.ExecuteReader();
                try
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            switch (reader[0].ToString().Trim())
                            {
                                case "Transaction Category":
                                    // A "Transaction Category" element loads the flag checkboxes
                                    // for the selected transaction type. This opens a second
                                    // connection while this reader is still open.
                                    TransactionFlags(cmbTransactionType.SelectedItem.ToString().Substring(0, 4));
                                    break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, "Net Items");
                }
                finally
                {
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "Net Items");
            }
            finally
            {
                connection.Close();
            }
        }

        private void FillNiList()
        {
            lboNetItems.Items.Clear();

            for (int netItemsRow = 0; netItemsRow < _netItemsTable.Rows.Count; netItemsRow++)
            {
                // Rows marked Deleted are left out of the list.
                if (_netItemsTable.Rows[netItemsRow].RowState != DataRowState.Deleted)
                {
                    StringBuilder listItem = new StringBuilder();
                    // The description is padded to 60 characters and the amount right-aligned in
                    // 20, so each entry reads as two columns. NiAlreadyInList depends on this
                    // 60-character width.
                    listItem.Append(_netItemsTable.Rows[netItemsRow]["Description"].ToString().PadRight(60));
                    decimal itemTotal;
                    if (!decimal.TryParse(_netItemsTable.Rows[netItemsRow]["Total_Cost"].ToString(), out itemTotal))
                    {
                        itemTotal = 0;
                    }
                    listItem.Append(String.Format("{0:0.00}", itemTotal).PadLeft(20));
                    lboNetItems.Items.Add(listItem.ToString());
                }
            }
            // No entry is selected after a refresh, and _netItemIndex is set to -1 to match.
            lboNetItems.SelectedIndex = -1;
            _netItemIndex = -1;
        }

        private bool NiAlreadyInList(string netItemType)
        {
            for (int i = 0; i < lboNetItems.Items.Count; i++)
            {
                // The first 60 characters, trimmed, give back the description FillNiList wrote.
                // Any list entry shorter than 60 characters would make Substring throw.
                if (lboNetItems.Items[i].ToString().Substring(0, 60).Trim() == netItemType)
                {
                    return true;
                }
            }
            return false;
        }

        private void NewRow(string serviceCode, string totalCost, string additionalInfo, string towingDistance, string rentalReason, string rentalDays, string rentalVin, string invoice, string description)
        {
            DataRow newRow = _netItemsTable.NewRow();
            // Every new row gets line number 1.
            newRow["Line_Number"] = 1;
            newRow["Service_Code"] = serviceCode;
            newRow["Description"] = description;
            decimal customerAmount;
            if (!decimal.TryParse(totalCost, out customerAmount))
            {
                customerAmount = 0;
            }
            // The cost is stored as text with two decimals. A value that does not parse becomes
            // "0.00", so "abc" is kept as zero rather than rejected.
            newRow["Total_Cost"] = String.Format("{0:0.00}", customerAmount);
            newRow["Invoice_Number"] = invoice;
            newRow["Additional_Info"] = additionalInfo;
            int td;
            // Towing distance and rental days must be whole numbers. "12.5" or an empty string is
            // stored as 0.
            if (!int.TryParse(towingDistance, out td))
            {
                td = 0;
            }
            newRow["Towing_Distance"] = td;
            newRow["Rental_Reason"] = rentalReason;
            newRow["Rental_Vin"] = rentalVin;
            int rd;
            if (!int.TryParse(rentalDays, out rd))
            {
                rd = 0;
            }
            newRow["Rental_Days"] = rd;
            _netItemsTable.Rows.Add(newRow);


        }


    }
}

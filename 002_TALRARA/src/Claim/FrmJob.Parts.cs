/*
 * Handles the parts and general tabs of the claim job form, plus helpers that write labor and
 * non-inventory lines into _NetItemsTable. Parts are edited in the txtP_ controls, stored as rows
 * of _PartsTable and shown in lbP_Parts as fixed-width text lines. The list position and the table
 * row position are used interchangeably, and _PartIndex holds the row being edited, or -1 when a
 * save should add a new part. Most field Leave and change handlers recompute whether the part can
 * be saved (PartComplete) and then call CanSave. The general tab rearranges its comment controls
 * for the chosen comment type and edits txtAuthCode through the frmAddCodes dialog, with the
 * CacheManager fields carrying the chosen code.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;



using TALRARA.Common;


namespace TALRARA.Claim
{
    /// <summary>                                                                                                            
    /// Summary description for FrmJob.
    /// </summary>
	
    public partial class FrmJob : System.Windows.Forms.Form
    {
        /// <summary>
        /// Appends one labor or non-inventory line to _NetItemsTable. Numeric inputs that fail to
        /// parse are stored as 0 rather than rejected.
        /// </summary>
        private void NewRow(string lineNumber, string serviceCode, string totalCost, string additionalInfo,
                            string towingDistance, string rentalReason, string rentalDays, string rentalVin,
                            string invoice, string description, string freightPostage)
        {
            //Add all labor and non-inventory items to the datatable items grid
            DataRow itemLine = _NetItemsTable.NewRow();
            itemLine["Line_Number"] = lineNumber;
            itemLine["Service_Code"] = serviceCode;
            itemLine["Description"] = description;
            decimal amount;
            // Total_Cost is kept as a two-decimal string, for example "12.5" becomes "12.50" and
            // "abc" becomes "0.00".
            if (!decimal.TryParse(totalCost, out amount))
                amount = 0;
            itemLine["Total_Cost"] = string.Format("{0:0.00}", amount);
            itemLine["Invoice_Number"] = invoice;
            // For service code "NIF" the freight and postage value goes into Additional_Info and
            // additionalInfo is ignored; every other code stores additionalInfo.
            if (serviceCode == "NIF")
                itemLine["Additional_Info"] = freightPostage;
            else
                itemLine["Additional_Info"] = additionalInfo;

            int numParse;
            // int.TryParse rejects fractions, so a towing distance of "12.5" is stored as 0.
            if (!int.TryParse(towingDistance, out numParse))
                numParse = 0;
            itemLine["Towing_Distance"] = numParse;
            itemLine["Rental_Reason"] = rentalReason; //R5RentalMode Definition
            itemLine["Rental_Vin"] = rentalVin;
            // numParse is reused here; it is overwritten by this parse or reset to 0, so the
            // towing value does not carry over.
            if (!int.TryParse(rentalDays, out numParse))
                numParse = 0;
            itemLine["Rental_Days"] = numParse;
            // The row only appears in the table after this Add; until then NewRow has created it
            // detached.
            _NetItemsTable.Rows.Add(itemLine);
        }

        /// <summary>
        /// Overwrites row x of _NetItemsTable with the same parsing rules as NewRow. Line_Number
        /// comes from the _LineNumber field rather than a parameter, and x must be a valid row
        /// index or the indexer throws.
        /// </summary>
        private void UpdateRow(int x, string serviceCode, string totalCost, string additionalInfo,
                               string towingDistance, string rentalReason, string rentalDays, string rentalVin,
                               string invoice, string description, string freightPostage)
        {
            //Update all labor and non-inventory items to the datatable items grid
            _NetItemsTable.Rows[x]["Line_Number"] = _LineNumber;
            _NetItemsTable.Rows[x]["Service_Code"] = serviceCode;
            _NetItemsTable.Rows[x]["Description"] = description;
            decimal amount;
            if (!decimal.TryParse(totalCost, out amount))
                amount = 0;
            _NetItemsTable.Rows[x]["Total_Cost"] = string.Format("{0:0.00}", amount);
            _NetItemsTable.Rows[x]["Invoice_Number"] = invoice;
            // Same "NIF" rule as NewRow: freightPostage replaces additionalInfo for that service
            // code only.
            if (serviceCode == "NIF")
                _NetItemsTable.Rows[x]["Additional_Info"] = freightPostage;
            else
                _NetItemsTable.Rows[x]["Additional_Info"] = additionalInfo;

            int numParse;
            if (!int.TryParse(towingDistance, out numParse))
                numParse = 0;
            _NetItemsTable.Rows[x]["Towing_Distance"] = numParse;
            _NetItemsTable.Rows[x]["Rental_Reason"] = rentalReason; //R5RentalMode Definition
            _NetItemsTable.Rows[x]["Rental_Vin"] = rentalVin;
            if (!int.TryParse(rentalDays, out numParse))
                numParse = 0;
            _NetItemsTable.Rows[x]["Rental_Days"] = numParse;
        }

        #region Parts

        /// <summary>
        /// Handles the Save Button Click Event when the
        /// Parts Tab is selected
        /// </summary>
        private void BtnPSaveClick(object sender, System.EventArgs e)
        {
            // PartComplete also refreshes the cost warning panels, so the warnings are up to date
            // before either branch runs.
            if (PartComplete())
            {
#region save part if parts list b empty

                //Check if currently updating a part
                if (_PartIndex == -1)
                {
                    // _PartIndex of -1 means add mode. The duplicate test scans the part numbers
                    // shown in lbP_Parts, not the table itself.
                    if (!PartAlreadyInList(txtP_PartNum.Text.Trim()))
                    {
                        // A checked causal-part box copies this part number into the causal part
                        // field before the row is written.
                        if (chkP_CausalPart.Checked == true)
                            txtP_CausalPart.Text = txtP_PartNum.Text;

                        // The order matters: the row is added, the list is rebuilt from the table,
                        // and only then are the inputs cleared. ClearParts also resets _PartIndex
                        // to -1.
                        AddPart();
                        FillPartsList();
                        ClearParts();
                        chkP_CausalPart.Focus();
                    }
                    else
                    {
                        StringBuilder msg = new StringBuilder();
                        msg.Append(txtP_PartNum.Text.Trim());
                        msg.Append(" has already been added to the current job.  It can not be added again.  ");
                        msg.Append("Select the part in the box below to edit the totals.");
                        FormManager.ShowMessageDialog("Missing Data", false, false, msg.ToString(), this);
                    }
                }
#endregion
                //Update a part
                else
                {
                    // In edit mode the part may keep its own number; changing it is allowed only
                    // if the new number is not already listed under another row.
                    if (txtP_PartNum.Text.Trim() == _PartsTable.Rows[_PartIndex]["Item_ID"].ToString().Trim() || !PartAlreadyInList(txtP_PartNum.Text.Trim()))
                    {
                        if (chkP_CausalPart.Checked == true)
                            txtP_CausalPart.Text = txtP_PartNum.Text;

                        // UpdatePart writes to row _PartIndex, so it must run before ClearParts
                        // resets that index.
                        UpdatePart();
                        FillPartsList();
                        ClearParts();
                        chkP_CausalPart.Focus();
                    }
                    else
                    {
                        StringBuilder msg = new StringBuilder();
                        msg.Append(txtP_PartNum.Text.Trim());
                        msg.Append(" has already been added to the current job.  It can not be added again.  ");
                        msg.Append("Select the part in the box below to edit the totals.");
                        FormManager.ShowMessageDialog("Missing Data", false, false, msg.ToString(), this);
                    }
                }
            }
            else
            {
                //Display an error message for missing parts data
                StringBuilder msg = new StringBuilder();
                // Builds a list of every missing item so the user sees all problems in one dialog.
                msg.AppendLine("The part line is missing the following data: ");	//( PartNum, Qty )
                if (txtP_PartNum.Text == string.Empty)
                    msg.AppendLine("Part Number");
                if (txtP_PartQty.Text == string.Empty)
                    msg.AppendLine("Part Qty");

                // Non-GM and agent-trade parts both need a cost; a cost still at the editor's
                // MinValue counts as missing.
                if (chkP_Non_GM.Checked == true)
                {
                    if (txtP_Cost.Value == txtP_Cost.MinValue)
                        msg.AppendLine("Non-GM Parts require a cost per part.");
                }

                if (chkP_AgentTrade.Checked == true)
                {
                    if (txtP_Cost.Value == txtP_Cost.MinValue)
                        msg.AppendLine("Svc Agent Trade require a cost per part.");
                }
                msg.AppendLine("Please enter the missing data before trying to Save Part again.");
                FormManager.ShowMessageDialog("Missing Data", false, false, msg.ToString(), this);
            }
            // Runs after every save attempt, whether it succeeded, was a duplicate or failed
            // validation.
            PartsContinue();
        }

        /// <summary>
        /// Handles the Clear Button Click Event when the
        /// Parts Tab is selected
        /// </summary>
        private void BtnPClearClick(object sender, System.EventArgs e)
        {
            // Puts the editor back in add mode so the next save adds a new part instead of
            // updating the previously selected one.
            _PartIndex = -1;
            ClearParts();
        }

        /// <summary>
        /// Handles the Delete Button Click Event when the
        /// Parts Tab is selected
        /// </summary>
        private void BtnPDeleteClick(object sender, System.EventArgs e)
        {
            // Delete only acts when a part is selected. The row is removed by its list position,
            // which the list-to-table index mapping requires.
            if (_PartIndex != -1)
            {
                _PartsTable.Rows.RemoveAt(_PartIndex);
                ClearParts();
                _PartIndex = -1;
            }

            // Clearing the list selection before rebuilding keeps the selection handler from
            // loading a row that no longer exists.
            lbP_Parts.SelectedIndex = -1;
            FillPartsList();
        }

        /// <summary>
        /// Handles the Back Button Click Event when the
        /// Parts Tab is selected
        /// </summary>
        private void BtnPBackClick(object sender, System.EventArgs e)
        {
            //If the none of the tabs shown
            //have a blank value, [Labor Tab] will be the default
            UltraTabsCollection Tabs = tabClaimEntry.Tabs;
            // Goes back to the nearest enabled earlier tab, trying Labor (2), then Miscellaneous
            // (1), then General (0); if none is enabled the tab stays as it is.
            if (Tabs[2].Enabled == true)	// Labor Tab
                tabClaimEntry.SelectedTab = Tabs[2];
            else if (Tabs[1].Enabled == true)	// Miscellaneous Tab
                tabClaimEntry.SelectedTab = Tabs[1];
            else if (Tabs[0].Enabled == true)	// General Tab
                tabClaimEntry.SelectedTab = Tabs[0];
        }

        /// <summary>
        /// Handles the Continue Button Click Event when the
        /// Parts Tab is selected
        /// </summary>
        private void BtnPContinueClick(object sender, System.EventArgs e)
        {
            //If the none of the tabs shown
            //have a blank value, [Comments Tab] will be the default
            UltraTabsCollection Tabs = tabClaimEntry.Tabs;
            // Goes forward to Comments (4), or to tab 5 if Comments is disabled; if neither is
            // enabled nothing changes.
            if (Tabs[4].Enabled == true)	// Comments Tab
            {
                tabClaimEntry.SelectedTab = Tabs[4];
            }
            else if (Tabs[5].Enabled == true)
                tabClaimEntry.SelectedTab = Tabs[5];
        }

        /// <summary>
        /// Handles the Selected Index Event for
        /// the Parts Tab Item list control
        /// </summary>
        private void LbPPartsSelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            //If the user has selected a different item than what is
            //currently loaded into the data fields, load the current data
            if (lbP_Parts.SelectedIndex != -1)
            {
                // The list position is taken as the _PartsTable row index, so from here on a save
                // updates this row instead of adding one.
                int index = lbP_Parts.SelectedIndex;
                _PartIndex = index;

                txtP_PartNum.Text = _PartsTable.Rows[index]["Item_ID"].ToString();
                // The causal-part box is ticked only when this part number matches the causal part
                // field exactly.
                if (txtP_PartNum.Text == txtP_CausalPart.Text)
                    chkP_CausalPart.Checked = true;
                else
                    chkP_CausalPart.Checked = false;

                txtP_PartQty.Text = _PartsTable.Rows[index]["Item_Quantity"].ToString();
                txtP_Cost.Text = _PartsTable.Rows[index]["Part_Cost"].ToString();
                // These casts need Agent_Trade and Other_OEM_Part to hold booleans; AddPart and
                // UpdatePart always write booleans there.
                chkP_AgentTrade.Checked = (bool)_PartsTable.Rows[index]["Agent_Trade"];
                chkP_Non_GM.Checked = (bool)_PartsTable.Rows[index]["Other_OEM_Part"];
                txtP_SerialNumber.Text = _PartsTable.Rows[index]["Serial_Numbers"].ToString();
                btnP_Delete.Enabled = true;
            }
            else
                btnP_Delete.Enabled = false;
        }

        /// <summary>
        /// Validating Event for the Part Qty Text Box
        /// </summary>
        private void TxtPPartQtyValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only the exact text "0" is rejected here; "00" passes this check but fails
            // PartComplete, which rejects quantities made only of zeros.
            if (txtP_PartQty.Text == "0")
            {
                // Cancelling keeps focus in the box, and the text is selected so the user can
                // retype it.
                e.Cancel = true;
                FormManager.ShowMessageDialog("Invalid Data", false, false, "Part Qty must be greater than 0", this);
                txtP_PartQty.Select(0, txtP_PartQty.Text.Length);
            }
        }

        /// <summary>
        /// Checks the validity of the cost field versus the
        /// Non-GM Checkbox
        /// </summary>
        private void CheckValidPrice()
        {
            // Non-GM parts with a part number use panNonGMPriceWarning; other parts with a part
            // number use panUnitCostWarning; with no part number both warnings are hidden.
            if (chkP_Non_GM.Checked == true && txtP_PartNum.Text.Trim() != string.Empty)
            {
                // Removing dots and dollar signs makes masks such as "$." or "." count as empty,
                // which shows the warning.
                if (txtP_Cost.Text.Replace(".", "").Replace("$", "").Trim().ToString(CultureInfo.InvariantCulture) == string.Empty)
                {
                    panNonGMPriceWarning.Visible = true;
                }
                else
                {
                    if (txtP_Cost.Text.Replace("$", "").Trim() != string.Empty)
                    {
                        decimal costValue;

                        // Commas and dollar signs are removed before parsing, so "$1,250.00"
                        // parses as 1250 and hides the warning. Text that still fails to parse is
                        // treated as 0, which shows it.
                        if (!Decimal.TryParse(((txtP_Cost.Text.Trim()).Replace(",", "")).Replace("$", ""), out costValue))
                            costValue = 0.00m;
                        // A cost of zero or less, such as "0.00", keeps the warning visible.
                        panNonGMPriceWarning.Visible = (costValue <= 0.00m);
                    }
                    else
                        panNonGMPriceWarning.Visible = false;
                }
            }
            else if (txtP_PartNum.Text.Trim() != string.Empty)
            {
                // The Non-GM warning is hidden here because the Non-GM box is unchecked. Only
                // panNonGMPriceWarning blocks PartComplete.
                panNonGMPriceWarning.Visible = false;

                if (txtP_Cost.Text.Replace(".", "").Replace("$", "").Trim().ToString(CultureInfo.InvariantCulture) == string.Empty)
                {
                    panUnitCostWarning.Visible = true;
                }
                else
                {
                    if (txtP_Cost.Text.Replace("$", "").Trim().ToString(CultureInfo.InvariantCulture) != string.Empty)
                    {
                        decimal costValue;

                        // Same parsing as the Non-GM branch; a zero or unparseable cost shows the
                        // unit cost warning.
                        if (!Decimal.TryParse(((txtP_Cost.Text.Trim()).Replace(",", "")).Replace("$", ""), out costValue))
                            costValue = 0.00m;
                        panUnitCostWarning.Visible = (costValue <= 0.00m);
                    }
                    else
                        panUnitCostWarning.Visible = false;
                }
            }
            else
            {
                // With no part number entered there is nothing to price, so both warnings are
                // hidden.
                panUnitCostWarning.Visible = false;
                panNonGMPriceWarning.Visible = false;
            }
        }

        private void TxtPSerialNumberKeyPress1(Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Setting Handled to true drops the key, so the result of modComm.AlphaNumeric decides
            // which keys reach the serial number box.
            e.Handled = modComm.AlphaNumeric(e.KeyChar);
        }

        /// <summary>
        /// Toggling Non-GM changes which warning applies and whether cost blocks saving, so both
        /// are recomputed.
        /// </summary>
        private void ChkPNonGmCheckedChanged(object sender, System.EventArgs e)
        {
            CheckValidPrice();
            btnP_Save.Enabled = PartComplete();
        }

        /// <summary>
        /// The causal part number and the free-text description exclude each other; entering a
        /// description clears and disables the causal part number.
        /// </summary>
        private void TxtPCausalPartDescTextChanged(object sender, System.EventArgs e)
        {
            if (txtP_CausalPartDesc.Text != string.Empty)
            {
                // Clearing this field raises TxtPCausalPartTextChanged, which re-enables the
                // description box. That is harmless because the description box is not empty.
                txtP_CausalPart.Text = string.Empty;
                lblP_CausalPart.Enabled = false;
                txtP_CausalPart.Enabled = false;
            }
            else
            {
                lblP_CausalPart.Enabled = true;
                txtP_CausalPart.Enabled = true;
            }

            CanSave();
        }

        private void TxtPCausalPartTextChanged(object sender, System.EventArgs e)
        {
            // The reverse rule: a non-blank causal part number clears and disables the
            // description, and blanking it re-enables the description.
            if (txtP_CausalPart.Text.Trim() != string.Empty)
            {
                txtP_CausalPartDesc.Text = string.Empty;
                txtP_CausalPartDesc.Enabled = false;
                lblP_Description.Enabled = false;
            }
            else
            {
                txtP_CausalPartDesc.Enabled = true;
                lblP_Description.Enabled = true;
            }
        }

        /// <summary>
        /// A quick enable check that only needs a part number and a non-blank quantity. The Leave
        /// handlers replace it with the full PartComplete result.
        /// </summary>
        private void TxtPPartQtyTextChanged(object sender, System.EventArgs e)
        {
            if (txtP_PartNum.Text.Trim() != string.Empty && txtP_PartQty.Text.Trim() != "")
                btnP_Save.Enabled = true;
            else
                btnP_Save.Enabled = false;
        }

        /// <summary>
        /// Each cost change re-evaluates the warning panels straight away, not only when focus
        /// leaves the box.
        /// </summary>
        private void TxtPCostValueChanged(object sender, System.EventArgs e)
        {
            CheckValidPrice();
        }

        /// <summary>
        /// The Leave handlers below all recompute Save Part from PartComplete and then call CanSave
        /// so form-level saving follows the latest input.
        /// </summary>
        private void ChkPCausalPartLeave(object sender, EventArgs e)
        {
            btnP_Save.Enabled = PartComplete();
            CanSave();
        }

        private void TxtPPartNumLeave(object sender, EventArgs e)
        {
            btnP_Save.Enabled = PartComplete();
            CanSave();
        }

        private void TxtPPartQtyLeave(object sender, EventArgs e)
        {
            btnP_Save.Enabled = PartComplete();
            CanSave();
        }

        private void TxtPCostLeave(object sender, EventArgs e)
        {
            btnP_Save.Enabled = PartComplete();
            CanSave();
        }

        /// <summary>
        /// The causal part field does not affect PartComplete, so only CanSave is refreshed.
        /// </summary>
        private void TxtPCausalPartLeave(object sender, EventArgs e)
        {
            CanSave();
        }
        #endregion

        #region Context Menus

        /// <summary>
        /// Builds a Cut/Copy/Paste menu for the causal part description box. The handlers are
        /// attached by position, so items 0, 1 and 2 must stay in the order they are added.
        /// </summary>
        private void DefineCausalPartContextMenu()
        {
            txtP_CausalPartDesc.ContextMenu = new ContextMenu();
            txtP_CausalPartDesc.ContextMenu.MenuItems.Add(new MenuItem("Cut"));
            txtP_CausalPartDesc.ContextMenu.MenuItems[0].Click += new EventHandler(CpCutClick);
            txtP_CausalPartDesc.ContextMenu.MenuItems.Add(new MenuItem("Copy"));
            txtP_CausalPartDesc.ContextMenu.MenuItems[1].Click += new EventHandler(CpCopyClick);
            txtP_CausalPartDesc.ContextMenu.MenuItems.Add(new MenuItem("Paste"));
            txtP_CausalPartDesc.ContextMenu.MenuItems[2].Click += new EventHandler(CpPasteClick);
        }

        /// <summary>
        /// Each menu handler passes the action straight to the text box, which uses the clipboard.
        /// </summary>
        private void CpCutClick(object sender, EventArgs e)
        {
            txtP_CausalPartDesc.Cut();
        }

        private void CpCopyClick(object sender, EventArgs e)
        {
            txtP_CausalPartDesc.Copy();
        }

        private void CpPasteClick(object sender, EventArgs e)
        {
            txtP_CausalPartDesc.Paste();
        }
        #endregion

        #region Parts Validation / Cleanup
        /// <summary>
        /// Checks to see if a part has already been added to
        /// the current jobs part list
        /// </summary>
        private bool PartAlreadyInList(string partNum)
        {
            // Compares against the first 18 characters of each list line, trimmed. FillPartsList
            // pads the part number to 21 characters, so this slice holds the part number and
            // nothing else.
            for (int i = 0; i < lbP_Parts.Items.Count; i++)
            {
                if (lbP_Parts.Items[i].ToString().Substring(0, 18).Trim() == partNum)
                    return true;
            }

            // An empty list never contains the part, so the first part can always be added.
            return false;
        }

        /// <summary>
        /// The Tag convention for these fields is: null means optional, "R" means required, and any
        /// other tag means optional. Every field must pass for the part to be saveable.
        /// </summary>
        private bool PartComplete()
        {
            bool pnpValid = false;
            bool pqValid = false;
            bool pcFlag = false;

            // The part number is required only when its Tag is "R"; with any other Tag, or none,
            // it passes even when empty.
            if (txtP_PartNum.Tag == null || (txtP_PartNum.Tag != null && txtP_PartNum.Text != "" && txtP_PartNum.Tag.ToString() == "R") || (txtP_PartNum.Tag != null && txtP_PartNum.Tag.ToString() != "R"))
                pnpValid = true;
            // In every branch the quantity must be non-blank and not all zeros ("000" fails, "10"
            // passes), so the quantity is always required whatever its Tag.
            if ((txtP_PartQty.Tag == null && txtP_PartQty.Text.Trim() != "" && txtP_PartQty.Text.Trim('0') != "") || (txtP_PartQty.Tag != null && txtP_PartQty.Text.Trim() != "" && txtP_PartQty.Text.Trim('0') != "" && txtP_PartQty.Tag.ToString() == "R") || (txtP_PartQty.Tag != null && txtP_PartQty.Tag.ToString() != "R" && txtP_PartQty.Text.Trim() != "" && txtP_PartQty.Text.Trim('0') != ""))
                pqValid = true;

            // This must run before costValid is read, because costValid comes from the visibility
            // of the panel it sets.
            CheckValidPrice();

            // Only the Non-GM price warning blocks saving; the unit cost warning is not checked
            // here.
            bool costValid = !(panNonGMPriceWarning.Visible);
            // When agent trade is marked "R" it passes only while unchecked; otherwise it always
            // passes.
            if (chkP_AgentTrade.Tag == null || (chkP_AgentTrade.Tag != null && !(chkP_AgentTrade.Checked) && chkP_AgentTrade.Tag.ToString() == "R") || (chkP_AgentTrade.Tag != null && chkP_AgentTrade.Tag.ToString() != "R"))
                pcFlag = true;

            bool cost;
            // A cost marked "R" must differ from the editor's MinValue; otherwise the cost passes.
            if (txtP_Cost.Tag == null || (txtP_Cost.Tag != null && txtP_Cost.Value != txtP_Cost.MinValue && txtP_Cost.Tag.ToString() == "R") || (txtP_Cost.Tag != null && txtP_Cost.Tag.ToString() != "R"))
                cost = true;
            else
                cost = false;

            bool serialNum;
            // A serial number marked "R" must be non-empty; otherwise it passes.
            if (txtP_SerialNumber.Tag == null || (txtP_SerialNumber.Tag != null && txtP_SerialNumber.Text != "" && txtP_SerialNumber.Tag.ToString() == "R") || (txtP_SerialNumber.Tag != null && txtP_SerialNumber.Tag.ToString() != "R"))
                serialNum = true;
            else
                serialNum = false;

            if (pnpValid && pqValid && costValid && pcFlag && cost && serialNum)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Writes the editor fields into a new _PartsTable row. The caller must already have ruled
        /// out duplicates with PartAlreadyInList.
        /// </summary>
        private void AddPart()
        {
#region
            DataRow partLine = _PartsTable.NewRow();
            // Each part is tagged with the job line number from the general tab's txtG_LineNum.
            partLine["Line_Number"] = txtG_LineNum.Text;
            partLine["Item_ID"] = txtP_PartNum.Text.Trim();
            partLine["Item_Quantity"] = txtP_PartQty.Text.Trim();

            // Cost text is converted by GetDecimal and stored as a decimal, unlike the net items
            // table, which stores cost as a formatted string.
            decimal cost = GetDecimal(txtP_Cost.Text);
            partLine["Part_Cost"] = cost;

            // Part source and pay type are always written as empty strings; FillPartsList shows
            // blanks in the pay type column.
            partLine["Part_Source_Code"] = string.Empty;
            partLine["Pay_Type"] = string.Empty;
            // The causal-part checkbox becomes Failed_Part on the row.
            if (chkP_CausalPart.Checked == true)
                partLine["Failed_Part"] = true;
            else
                partLine["Failed_Part"] = false;

            if (chkP_AgentTrade.Checked == true)
                partLine["Agent_Trade"] = true;
            else
                partLine["Agent_Trade"] = false;

            if (chkP_Non_GM.Checked == true)
                partLine["Other_OEM_Part"] = true;
            else
                partLine["Other_OEM_Part"] = false;
            partLine["Serial_Numbers"] = txtP_SerialNumber.Text;
            // The row only becomes visible once FillPartsList rebuilds lbP_Parts from the table.
            _PartsTable.Rows.Add(partLine);
#endregion
        }

        /// <summary>
        /// Overwrites row _PartIndex with the editor fields, using the same column rules as
        /// AddPart. _PartIndex must be a valid row, which is true while an item selected in the
        /// list is being edited.
        /// </summary>
        private void UpdatePart()
        {
#region
            //Update the selected parts data
            _PartsTable.Rows[_PartIndex]["Line_Number"] = txtG_LineNum.Text;
            _PartsTable.Rows[_PartIndex]["Item_ID"] = txtP_PartNum.Text.Trim();
            _PartsTable.Rows[_PartIndex]["Item_Quantity"] = txtP_PartQty.Text.Trim();

            decimal cost = GetDecimal(txtP_Cost.Text);
            _PartsTable.Rows[_PartIndex]["Part_Cost"] = cost;
            
            _PartsTable.Rows[_PartIndex]["Part_Source_Code"] = string.Empty;
            _PartsTable.Rows[_PartIndex]["Pay_Type"] = string.Empty;
            if (chkP_CausalPart.Checked == true)
                _PartsTable.Rows[_PartIndex]["Failed_Part"] = true;
            else
                _PartsTable.Rows[_PartIndex]["Failed_Part"] = false;

            // The checkbox states are written directly here, which gives the same values AddPart
            // stores through if/else.
            _PartsTable.Rows[_PartIndex]["Agent_Trade"] = chkP_AgentTrade.Checked;
            _PartsTable.Rows[_PartIndex]["Other_OEM_Part"] = chkP_Non_GM.Checked;
            _PartsTable.Rows[_PartIndex]["Serial_Numbers"] = txtP_SerialNumber.Text;
#endregion
        }

        /// <summary>
        /// Rebuilds lbP_Parts from _PartsTable as fixed-width text lines, one per row not marked
        /// deleted. Line i lines up with row i only while no row is marked deleted.
        /// </summary>
        private void FillPartsList()
        {
#region
            // Clearing first avoids duplicate lines when the list is rebuilt after each add,
            // update or delete.
            lbP_Parts.Items.Clear();
            for (int i = 0; i < _PartsTable.Rows.Count; i++)
            {
                if (_PartsTable.Rows[i].RowState != DataRowState.Deleted)
                {
                    StringBuilder partStr = new StringBuilder();

                    if (_PartsTable.Rows[i]["Failed_Part"].ToString() == "true")
                        txtP_CausalPart.Text = txtP_PartNum.Text;

                    // Column layout: part number 21 characters, quantity 10, cost 12
                    // right-aligned, pay type 9 blank, agent trade 11, other OEM 4.
                    // PartAlreadyInList relies on the first column.
                    partStr.Append(_PartsTable.Rows[i]["Item_ID"].ToString().Trim().PadRight(21));
                    partStr.Append(_PartsTable.Rows[i]["Item_Quantity"].ToString().TrimStart(' ').Trim().PadRight(10));
                    decimal cost = Convert.ToDecimal(_PartsTable.Rows[i]["Part_Cost"]);
                    // "#.00" drops a zero before the point, so 0 shows as ".00" and 12.5 as
                    // "12.50".
                    partStr.Append(cost.ToString("#.00").PadLeft(12));
                    partStr.Append(string.Empty.PadRight(9));   //pay type
                    partStr.Append(modComm.GetBooleanString((bool)_PartsTable.Rows[i]["Agent_Trade"]).PadRight(11));
                    partStr.Append(modComm.GetBooleanString((bool)_PartsTable.Rows[i]["Other_OEM_Part"]).PadRight(4));

                    // Adding items fires no selection change; the selection handler runs only when
                    // the user or code sets SelectedIndex.
                    lbP_Parts.Items.Add(partStr.ToString());
                }
            }
#endregion
        }

        /// <summary>
        /// Resets the part editor to add mode with empty fields. Both buttons are disabled until a
        /// new selection or new input enables them again.
        /// </summary>
        private void ClearParts()
        {
#region
            // Returning to -1 makes the next Save Part add a row instead of overwriting the last
            // one edited.
            _PartIndex = -1;
            chkP_CausalPart.Checked = false;
            txtP_PartNum.Text = string.Empty;
            txtP_PartQty.Text = string.Empty;
            txtP_Cost.Text = string.Empty;
            chkP_AgentTrade.Checked = false;
            chkP_Non_GM.Checked = false;
            txtP_SerialNumber.Text = string.Empty;
            btnP_Save.Enabled = false;
            btnP_Delete.Enabled = false;
#endregion
        }

        /// <summary>
        /// Hides every parts-tab control and disables the parts tab, which is tab index 3 in the
        /// navigation handlers.
        /// </summary>
        private void InitializeParts()
        {
#region
            //Parts Tab
            lblP_Directions.Visible = false;
            chkP_CausalPart.Visible = false;
            txtP_CausalPart.Visible = false;
            lblP_CausalPart.Visible = false;
            txtP_CausalPartDesc.Visible = false;
            lblP_Description.Visible = false;
            txtP_PartNum.Visible = false;
            lblP_PartNum.Visible = false;        //Part Number
            txtP_PartQty.Visible = false;
            lblP_PartQty.Visible = false;        //Part Qty
            lbP_Parts.Visible = false;
            lblP_LabelBar.Visible = false;        //Part Header LabelBar
            txtP_Cost.Visible = false;
            lblP_Cost.Visible = false;             //Part Cost
            chkP_AgentTrade.Visible = false;
            chkP_Non_GM.Visible = false;
            txtP_SerialNumber.Visible = false;
            lblP_SerialNum.Visible = false;      //Part Serial Number
            btnP_Delete.Visible = false;
            btnP_Save.Visible = false;

            // Disables tab index 3, the Parts tab.
            tabClaimEntry.Tabs[3].Enabled = false;
#endregion
        }
        #endregion

        #region General

        /// <summary>
        /// Editing comment text can change whether the job is saveable, so CanSave runs on every
        /// change.
        /// </summary>
        private void TxtAcCommentsTextChanged(object sender, System.EventArgs e)
        {
            CanSave();
        }

        private void TxtGOrigInstallDistTextChanged(object sender, EventArgs e)
        {
            // An empty install distance is replaced with "0". Setting Text raises this handler
            // again, but with "0" it makes no further change.
            if (txtG_OrigInstallDist.Text == string.Empty)
                txtG_OrigInstallDist.Text = "0";
        }

        private void TxtGOrigInstallDistKeyPress(Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Handled set to true drops the key, so modComm.NumbersOnly decides which keystrokes
            // reach the distance box.
            e.Handled = modComm.NumbersOnly(e.KeyChar);
        }

        /// <summary>
        /// Handles the Continue Button Click Event when the
        /// General Tab is Selected
        /// </summary>
        private void BtnGContinueClick(object sender, System.EventArgs e)
        {
            //If the none of the first four tabs shown
            //have a blank value, the fifth tab  [Comments] will be the default
            UltraTabsCollection Tabs = tabClaimEntry.Tabs;

            // Moves to the first enabled later tab in order: Miscellaneous, Labor, Parts, then
            // Comments. If none is enabled the current tab stays selected.
            if (Tabs[1].Enabled == true)	// Miscellaneous
                tabClaimEntry.SelectedTab = Tabs[1];
            else if (Tabs[2].Enabled == true)	// Labor
                tabClaimEntry.SelectedTab = Tabs[2];
            else if (Tabs[3].Enabled == true)	// Parts
                tabClaimEntry.SelectedTab = Tabs[3];
            else if (Tabs[4].Enabled == true)	// Comments
                tabClaimEntry.SelectedTab = Tabs[4];
        }

        /// <summary>
        /// Handles the Clear Button Click Event when the
        /// General Tab is Selected
        /// </summary>
        private void BtnGClearClick(object sender, System.EventArgs e)
        {
            // Clearing the general tab reloads the form's data through LoadData rather than
            // blanking the controls one by one.
            LoadData();
        }

        /// <summary>
        /// The dialog exchanges data through CacheManager: the mode and an empty code are set
        /// before it opens, and a non-empty AddCodesAuthCode after it closes means a code was
        /// chosen.
        /// </summary>
        private void BtnAddCodeClick(object sender, System.EventArgs e)
        {
            frmAddCodes newCodes = new frmAddCodes();
            CacheManager.AddCodesType = "Add";
            // Resetting the code first means a dialog closed without a choice leaves it empty and
            // nothing changes.
            CacheManager.AddCodesAuthCode = string.Empty;
            newCodes.ShowDialog(this);

            if (CacheManager.AddCodesAuthCode != string.Empty)
            {
                // The duplicate check is a substring match on the whole text box, and new codes
                // are appended with no separator.
                if (!txtAuthCode.Text.Contains(CacheManager.AddCodesAuthCode))
                {
                    txtAuthCode.Text = txtAuthCode.Text + CacheManager.AddCodesAuthCode;
                }
                else
                {
                    FormManager.ShowMessageDialog("Duplicate", true, false, @"The selected Authorization Code has already been added.", this);
                }
            }

            newCodes.Dispose();
        }

        /// <summary>
        /// Same CacheManager exchange as adding, in "Delete" mode.
        /// </summary>
        private void BtnDeleteCodeClick(object sender, System.EventArgs e)
        {
            frmAddCodes newCodes = new frmAddCodes();
            CacheManager.AddCodesType = "Delete";
            CacheManager.AddCodesAuthCode = string.Empty;
            newCodes.ShowDialog(this);

            if (CacheManager.AddCodesAuthCode != string.Empty)
            {
                if (txtAuthCode.Text.Contains(CacheManager.AddCodesAuthCode))
                {
                    // Replace removes every occurrence of the chosen code from the text box.
                    txtAuthCode.Text = txtAuthCode.Text.Replace(CacheManager.AddCodesAuthCode, "");
                }
                else
                {
                    FormManager.ShowMessageDialog("Duplicate", true, false, "The selected Authorization Code has not be added previously therefore nothing was deleted.", this);
                }
            }
            newCodes.Dispose();
        }

        /// <summary>
        /// Flags are reset before anything else so a changed transaction type does not keep
        /// settings from the previous one.
        /// </summary>
        private void CmbGTransactionTypeSelectedIndexChanged(object sender, System.EventArgs e)
        {
            ResetTransactionFlags();

            if (cmbG_TransactionType.SelectedIndex >= 0)
            {
                // Items longer than four characters are treated as real transaction types whose
                // first four characters are the type code. Shorter items disable Continue and
                // reset the net items instead.
                if (cmbG_TransactionType.SelectedItem.ToString().Length > 4)
                {
                    btnG_Continue.Enabled = true;
                    // The order is labor time fields, then available data elements, then labor
                    // retrieval, all keyed on the same four-character code.
                    LaborTimeFields(cmbG_TransactionType.SelectedItem.ToString().Substring(0, 4));
                    AvailableDataElements(cmbG_TransactionType.SelectedItem.ToString().Substring(0, 4));
                    RetrieveLabor();
                }
                else
                {
                    btnG_Continue.Enabled = false;
                    InitializeNetItems();
                }

                // Runs for any valid selection, whether or not it carried a type code.
                ShowDeductibleWarning();
            }
        }

        /// <summary>
        /// Shows only the comment box for the chosen comment type and moves it to the shared
        /// position under the selector. The auth code controls appear only for self authorization
        /// and the waive-deductible box only for GM authorization.
        /// </summary>
        private void CmbAcCommentsTypeSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbG_CommentsType.SelectedIndex >= 0)
            {
                // Matching is on the exact trimmed item text; an unmatched item leaves the layout
                // as it was, though CanSave still runs.
                switch (cmbG_CommentsType.SelectedItem.ToString().Trim())
                {
                    #region GM Pre-Repair Authorization
                    case "GM Pre-Repair Authorization":
                        // Pre-repair, GM and self authorization boxes all go to the same spot,
                        // label at (3, 71) and box at (6, 91), since only one is visible at a
                        // time.
                        lblG_PreAuthComments.Location = new Point(3, 71);
                        txtG_PreAuthComments.Location = new Point(6, 91);
                        lblG_Comments.Visible = false;
                        txtG_Comments.Visible = false;
                        txtG_PreAuthNum.Visible = true;
                        lblG_PreAuthNum.Visible = true;
                        lblG_PreAuthComments.Visible = true;
                        txtG_PreAuthComments.Visible = true;
                        lblG_SelfAuthComm.Visible = false;
                        txtG_SelfAuthComm.Visible = false;
                        lblG_WholesaleComm.Visible = false;
                        txtG_WholesaleComm.Visible = false;
                        chkG_WaiveDeductible.Visible = false;
                        lblAuthCode.Visible = false;
                        txtAuthCode.Visible = false;
                        btnAddCode.Visible = false;
                        btnDeleteCode.Visible = false;
                        break;
                    #endregion
                    #region GM Authorization
                    case "GM Authorization":
                        chkG_WaiveDeductible.Visible = true;
                        lblAuthCode.Visible = false;
                        txtAuthCode.Visible = false;
                        btnAddCode.Visible = false;
                        btnDeleteCode.Visible = false;
                        lblG_WholesaleComm.Location = new Point(3, 71);
                        txtG_WholesaleComm.Location = new Point(6, 91);
                        lblG_Comments.Visible = false;
                        txtG_Comments.Visible = false;
                        lblG_SelfAuthComm.Visible = false;
                        txtG_SelfAuthComm.Visible = false;
                        lblG_PreAuthComments.Visible = false;
                        txtG_PreAuthComments.Visible = false;
                        lblG_WholesaleComm.Visible = true;
                        txtG_WholesaleComm.Visible = true;
                        txtG_PreAuthNum.Visible = false;
                        lblG_PreAuthNum.Visible = false;
                        break;
                    #endregion
                    #region Service Agent Self Authorization
                    case "Service Agent Self Authorization":
                        chkG_WaiveDeductible.Visible = false;
                        lblAuthCode.Visible = true;
                        txtAuthCode.Visible = true;
                        btnAddCode.Visible = true;
                        btnDeleteCode.Visible = true;
                        // SetupAuthCodes runs once the auth code controls have been made visible.
                        SetupAuthCodes();
                        lblG_SelfAuthComm.Location = new Point(3, 71);
                        txtG_SelfAuthComm.Location = new Point(6, 91);
                        lblG_Comments.Visible = false;
                        txtG_Comments.Visible = false;
                        lblG_SelfAuthComm.Visible = true;
                        txtG_SelfAuthComm.Visible = true;
                        lblG_WholesaleComm.Visible = false;
                        txtG_WholesaleComm.Visible = false;
                        lblG_PreAuthComments.Visible = false;
                        txtG_PreAuthComments.Visible = false;
                        txtG_PreAuthNum.Visible = false;
                        lblG_PreAuthNum.Visible = false;
                        break;
                    #endregion
                    #region General Comments
                    case "General Comments":
                        // General comments sit higher, at (3, 47) and (6, 63), because the
                        // pre-auth number row is hidden for this type.
                        lblG_Comments.Location = new Point(3, 47);
                        txtG_Comments.Location = new Point(6, 63);
                        lblG_Comments.Visible = true;
                        txtG_Comments.Visible = true;
                        lblG_PreAuthComments.Visible = false;
                        txtG_PreAuthComments.Visible = false;
                        lblG_SelfAuthComm.Visible = false;
                        txtG_SelfAuthComm.Visible = false;
                        lblG_WholesaleComm.Visible = false;
                        txtG_WholesaleComm.Visible = false;
                        txtG_PreAuthNum.Visible = false;
                        lblG_PreAuthNum.Visible = false;
                        chkG_WaiveDeductible.Visible = false;
                        lblAuthCode.Visible = false;
                        txtAuthCode.Visible = false;
                        btnAddCode.Visible = false;
                        btnDeleteCode.Visible = false;
                        break;
                    #endregion
                }

                // Visibility decides which comment field applies, so the saveable state is
                // recomputed after every switch.
                CanSave();
            }
        }

        /// <summary>
        /// The Leave handlers below only refresh CanSave so saving follows the latest general-tab
        /// input.
        /// </summary>
        private void CmbGTransactionTypeLeave(object sender, EventArgs e)
        {
            CanSave();
        }

        private void TxtAcPreAuthNumLeave(object sender, EventArgs e)
        {
            CanSave();
        }

        private void TxtGCarrierLeave(object sender, EventArgs e)
        {
            CanSave();
        }

        private void TxtGReceiptNumLeave(object sender, EventArgs e)
        {
            CanSave();
        }

        private void TxtGDamageCodeLeave(object sender, EventArgs e)
        {
            CanSave();
        }

        private void DtGReceiptDateLeave(object sender, EventArgs e)
        {
            CanSave();
        }

        private void TxtGOrigJobCardNumLeave(object sender, EventArgs e)
        {
            CanSave();
        }

        private void DtGOrigInstallDateLeave(object sender, EventArgs e)
        {
            CanSave();
        }

        private void TxtGOrigInstallDistLeave(object sender, EventArgs e)
        {
            CanSave();
        }

        /// <summary>
        /// Checking flag 1 unchecks flags 2 to 5; unchecking it leaves the others as they are.
        /// </summary>
        private void ChkGFlag1CheckedChanged(object sender, EventArgs e)
        {
            if (chkG_Flag1.Checked)
            {
                chkG_Flag2.Checked = false;
                chkG_Flag3.Checked = false;
                chkG_Flag4.Checked = false;
                chkG_Flag5.Checked = false;
            }
        }
        #endregion
    }
}

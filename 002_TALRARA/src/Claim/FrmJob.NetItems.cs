/*
 * Validates the claim-job entry tabs and manages the job's net items. LaborContinue,
 * PartsContinue, CheckCausal and NetItemsContinue read codes kept in control Tag values or
 * _NetItemCode and enable or disable each tab's Continue button. Picking a net-item type rebuilds
 * the editor in panNetItems: an amount control plus extra input controls chosen by a database
 * lookup. NetItemComplete gates Save, save adds or updates a row of _NetItemsTable, and FillNiList
 * redraws lboNetItems from that table. _NetItemIndex is shared throughout and means "new entry"
 * when -1 and "row being edited" otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TALRARA.DMS;
using System.Data.SqlClient;
using TALRARA.Common;
using TALRARA.UserControls;

namespace TALRARA.Claim
{
    public partial class FrmJob : Form
    {

        # region Navigation

        /// <summary>
        /// Enables btnL_Continue and returns true only when three checks pass in turn: the labor
        /// code check, the additional-info check and the base labor time check. Any failure drops
        /// to the bottom, which disables the button and returns false.
        /// </summary>
        private bool LaborContinue()
        {
            // Passes when the Tag is null, when the Tag is anything other than "R", or when it is
            // "R" and the labor code text is not empty.
            if ((txtL_LaborCode.Tag == null) || (txtL_LaborCode.Tag != null && txtL_LaborCode.Tag.ToString() == "R" && txtL_LaborCode.Text != "") || (txtL_LaborCode.Tag != null && txtL_LaborCode.Tag.ToString() != "R"))
            {
                // A hidden additional-info box never blocks. A visible one must hold some text.
                if (txtL_AdditionalLaborOpInfo.Visible == false || (txtL_AdditionalLaborOpInfo.Visible && txtL_AdditionalLaborOpInfo.Text != ""))
                {
                    // With an "R" Tag, a text that trims to "." counts as unfilled. For example "
                    // . " fails and "1.5" passes. A null or non-"R" Tag passes whatever the text.
                    if ((txtL_BaseLaborTime.Tag == null) || ((txtL_BaseLaborTime.Tag != null && txtL_BaseLaborTime.Tag.ToString() == "R" && txtL_BaseLaborTime.Text.Trim() != ".") || (txtL_BaseLaborTime.Tag != null && txtL_BaseLaborTime.Tag.ToString() != "R")))
                    {
                        btnL_Continue.Enabled = true;
                        return true;
                    }
                }
            }
            btnL_Continue.Enabled = false;
            return false;
        }

        /// <summary>
        /// A null part-number Tag enables Continue without calling CheckCausal, so
        /// panCausalPartRequired keeps whatever visibility it had. "R" also needs at least one
        /// entry in lbP_Parts. Every other Tag value depends on CheckCausal alone.
        /// </summary>
        private bool PartsContinue()
        {
            if (txtP_PartNum.Tag != null)
            {
                switch (txtP_PartNum.Tag.ToString())
                {
                    case ("R"):
                        // Under "R" an empty parts list fails before the causal check runs, so the
                        // causal warning panel is not updated in that case.
                        if (lbP_Parts.Items.Count > 0)
                        {
                            if (CheckCausal())
                            {
                                btnP_Continue.Enabled = true;
                                return true;
                            }
                        }
                        btnP_Continue.Enabled = false;
                        return false;
                    case ("O"):
                        if (CheckCausal())
                        {
                            btnP_Continue.Enabled = true;
                            return true;
                        }
                        else
                        {
                            btnP_Continue.Enabled = false;
                            return false;
                        }
                    case ("NA"):
                        if (CheckCausal())
                        {
                            btnP_Continue.Enabled = true;
                            return true;
                        }
                        btnP_Continue.Enabled = false;
                        return false;
                }
                // Reached for any Tag other than "R", "O" or "NA". It behaves the same as "O" and
                // "NA".
                if (CheckCausal())
                {
                    btnP_Continue.Enabled = true;
                    return true;
                }
                btnP_Continue.Enabled = false;
                return false;
            }
            btnP_Continue.Enabled = true;
            return true;
        }

        /// <summary>
        /// Returns whether the causal-part entry is acceptable and shows panCausalPartRequired only
        /// when it is not. A null causal-part Tag returns true and leaves the panel untouched. A
        /// Tag value not listed in the switch hides the panel and returns true.
        /// </summary>
        private bool CheckCausal()
        {
            if (txtP_CausalPart.Tag != null)
            {
                switch (txtP_CausalPart.Tag.ToString())
                {
                    case ("NA"):
                        panCausalPartRequired.Visible = false;
                        return true;
                    case ("O"):
                        // Inside case "O" the causal-part Tag is "O", so this test comes down to
                        // three conditions: at least one part, a causal description Tag that is
                        // not null, and a description Tag other than "NA". It then needs text in
                        // either causal box.
                        if ((lbP_Parts.Items.Count > 0) && (!((txtP_CausalPart.Tag == null)) && (txtP_CausalPart.Tag.ToString() != "NA") && (!((txtP_CausalPartDesc.Tag == null)) && (txtP_CausalPartDesc.Tag.ToString() != "NA"))))
                        {
                            if ((txtP_CausalPart.Text != string.Empty) || (txtP_CausalPartDesc.Text != string.Empty))
                            {
                                panCausalPartRequired.Visible = false;
                                return true;
                            }
                        }
                        if ((lbP_Parts.Items.Count > 0) && (!((txtP_CausalPart.Tag == null)) && (txtP_CausalPart.Tag.ToString() == "NA") && (!((txtP_CausalPartDesc.Tag == null)) && (txtP_CausalPartDesc.Tag.ToString() == "NA"))))
                        {
                            panCausalPartRequired.Visible = false;
                            return true;
                        }
                        // Under "O" an empty parts list always passes. Example: two parts,
                        // description Tag "O" and both boxes empty fail every check, so the panel
                        // is shown and the result is false.
                        if (lbP_Parts.Items.Count < 1)
                        {
                            panCausalPartRequired.Visible = false;
                            return true;
                        }
                        panCausalPartRequired.Visible = true;
                        return false;
                    case ("R"):
                        // Under "R" text in either the causal part box or the description box is
                        // enough, whatever the number of parts.
                        if ((txtP_CausalPartDesc.Text != string.Empty) || (txtP_CausalPart.Text != string.Empty))
                        {
                            panCausalPartRequired.Visible = false;
                            return true;
                        }
                        panCausalPartRequired.Visible = true;
                        return false;
                }
                panCausalPartRequired.Visible = false;
                return true;
            }
            return true;
        }

        /// <summary>
        /// Only the "R" code needs at least one entry in lboNetItems. Any other value of
        /// _NetItemCode, null included, enables Continue.
        /// </summary>
        private bool NetItemsContinue()
        {
            if ((_NetItemCode == "R" && lboNetItems.Items.Count > 0) || (_NetItemCode != "R"))
            {
                btnNI_Continue.Enabled = true;
                return true;
            }
            else
                btnNI_Continue.Enabled = false;
            // Reached only from the else branch, after the button has been disabled.
            return false;
        }

        private bool Pricing_Continue()
        {
            return true;
        }

        private void BtnNiClearClick(object sender, EventArgs e)
        {
            // Setting the index back to -1 makes the next BtnNiSaveClick add a new row instead of
            // overwriting the row that was selected.
            _NetItemIndex = -1;
            cmbNI_NetItemType.SelectedIndex = -1;
        }

        /// <summary>
        /// Gathers the editor's values, then adds a row when _NetItemIndex is -1 or updates the
        /// selected row otherwise. Afterwards the type selection is cleared and the list is
        /// redrawn.
        /// </summary>
        private void BtnNiSaveClick(object sender, EventArgs e)
        {
            var netItemInvoice = string.Empty;
            var netItemDistance = string.Empty;
            var netItemInfo = string.Empty;
            var netItemDays = string.Empty;
            var netItemReason = string.Empty;
            var netItemVin = string.Empty;
            var netItemFreight = string.Empty;

            // Whether a control sits in panNetItems decides if it is read. The _Uc fields keep
            // pointing at controls that CmbNiNetItemTypeValueChanged has removed, so a non-null
            // field alone would pick up stale values. Fields whose control is absent stay empty
            // strings.
            if (panNetItems.Controls.Contains(_UcAdditionalInfo))
            {
                netItemInfo = _UcAdditionalInfo.Get_AdditionalInfo();
            }
            if (panNetItems.Controls.Contains(_UcInvoice))
            {
                netItemInvoice = _UcInvoice.Get_InvoiceNumber();
            }
            if (panNetItems.Controls.Contains(_UcRentalDays))
            {
                netItemDays = _UcRentalDays.Get_Days();
            }
            if (panNetItems.Controls.Contains(_UcRentalReason))
            {
                netItemReason = _UcRentalReason.GetReason();
            }
            if (panNetItems.Controls.Contains(_UcRentalVin))
            {
                netItemVin = _UcRentalVin.Get_Vin();
            }
            if (panNetItems.Controls.Contains(_UcTowingDist))
            {
                netItemDistance = _UcTowingDist.Get_Distance();
            }
            if (panNetItems.Controls.Contains(_UcFreightPostage))
            {
                netItemFreight = _UcFreightPostage.GetReason();
            }
            
            // Save is only shown while a type is selected (see CmbNiNetItemTypeValueChanged), so
            // SelectedItem is expected to be set on both paths below.
            if (_NetItemIndex == -1)
            {
                // One row per type is allowed. The selected display text is compared with the
                // first 60 characters of each list line, which is the description column
                // FillNiList writes.
                if (!NiAlreadyInList(cmbNI_NetItemType.SelectedItem.DisplayText))
                {
                    // The amount is converted with the invariant culture, so the text stored
                    // always uses "." as the decimal separator. The type code comes from DataValue
                    // and the description from DisplayText.
                    NewRow(txtG_LineNum.Text, cmbNI_NetItemType.SelectedItem.DataValue.ToString(), _UcNetItemAmt.Get_NetItemAmt().ToString(System.Globalization.CultureInfo.InvariantCulture), netItemInfo, netItemDistance, netItemReason, netItemDays, netItemVin, netItemInvoice, cmbNI_NetItemType.SelectedItem.DisplayText.ToString(System.Globalization.CultureInfo.InvariantCulture), netItemFreight);
                    cmbNI_NetItemType.SelectedIndex = -1;
                    // FillNiList also resets the list selection and sets _NetItemIndex back to -1,
                    // which ends the add.
                    FillNiList();
                }
                else
                {
                    var msgBldr = new StringBuilder();
                    msgBldr.Append("This job already contains a Net Item of type ");
                    msgBldr.Append(cmbNI_NetItemType.SelectedItem.DisplayText);
                    msgBldr.Append(".  Please edit the existing record or select a differet Net Item Type.");
                    TALRARA.Common.FormManager.ShowMessageDialog("Dupliate Net Item", false, false, msgBldr.ToString(), this);
                }
            }
            else
            {
                // The update path runs no duplicate check. It passes the same argument order as
                // NewRow above, with the row index in place of the job line number.
                UpdateRow(_NetItemIndex, cmbNI_NetItemType.SelectedItem.DataValue.ToString(), _UcNetItemAmt.Get_NetItemAmt().ToString(System.Globalization.CultureInfo.InvariantCulture), netItemInfo, netItemDistance, netItemReason, netItemDays, netItemVin, netItemInvoice, cmbNI_NetItemType.SelectedItem.DisplayText.ToString(System.Globalization.CultureInfo.InvariantCulture), netItemFreight);
                cmbNI_NetItemType.SelectedIndex = -1;
                FillNiList();
            }
            cmbNI_NetItemType.Focus(); 
        }

        /// <summary>
        /// RemoveAt takes the row out of _NetItemsTable entirely instead of marking it deleted.
        /// Later rows shift down one position, and FillNiList rebuilds the list so list positions
        /// follow the new order.
        /// </summary>
        private void BtnNiDeleteClick(object sender, EventArgs e)
        {
            if (_NetItemIndex != -1)
            {
                _NetItemsTable.Rows.RemoveAt(_NetItemIndex);
                _NetItemIndex = -1;
            }
            cmbNI_NetItemType.SelectedIndex = -1;
            FillNiList();
        }

        private void BtnNiContinueClick(object sender, EventArgs e)
        {
            // Moves forward only to tab index 5. If that tab is disabled, the click does nothing.
            var tabs = tabClaimEntry.Tabs;
            if (tabs[5].Enabled)
            {
                tabClaimEntry.SelectedTab = tabs[5];
            }
        }

        private void BtnNiBackClick(object sender, EventArgs e)
        {
            // Goes back to the nearest enabled tab, trying indexes 3, 2, 1 and 0 in that order.
            // Tab index 4 is never a target here.
            var tabs = tabClaimEntry.Tabs;
            if (tabs[3].Enabled)
            {
                tabClaimEntry.SelectedTab = tabs[3];
            }
            else if (tabs[2].Enabled)
            {
                tabClaimEntry.SelectedTab = tabs[2];
            }
            else if (tabs[1].Enabled)
            {
                tabClaimEntry.SelectedTab = tabs[1];
            }
            else if (tabs[0].Enabled)
            {
                tabClaimEntry.SelectedTab = tabs[0];
            }
        }

        /// <summary>
        /// The sublet dialog takes no arguments. It exchanges data through CacheManager, so both
        /// tables must be placed there before ShowDialog and read back after it returns.
        /// </summary>
        private void BtnNiAssignClick(object sender, EventArgs e)
        {
            var frmSublet = new frmSublet();
            TALRARA.Common.CacheManager.SubletUnassignedSublets = _UnassignedSubletsTable;
            TALRARA.Common.CacheManager.SubletNetItems = _NetItemsTable;
            frmSublet.ShowDialog(this);
            // ShowDialog is modal, so by this point the dialog has finished with the cached net
            // items. Its version replaces the form's table.
            _NetItemsTable = TALRARA.Common.CacheManager.SubletNetItems;
            // The cache is reset to empty tables so this job's data does not stay there after the
            // dialog closes.
            TALRARA.Common.CacheManager.SubletUnassignedSublets = new DataTable();
            TALRARA.Common.CacheManager.SubletNetItems = new DataTable();
            frmSublet.Dispose();
            GC.Collect();
            // ShowSubletWarning queries the database again instead of reusing the table that was
            // handed to the dialog.
            ShowSubletWarning();
            FillNiList();
            
            // The job's net items are removed first so none are duplicated.
            _ROData.RemoveNetItemsForJob(LINENUMBER);
            _ROData.ImportNetItemsForJob(LINENUMBER, _NetItemsTable);
        }

        /// <summary>
        /// Refills the rental reason control from the cached table, using column 0 and column 1 of
        /// each row as the two arguments to AddReason. It must run after NetItemAdditionalInfo has
        /// assigned the new control to _UcRentalReason.
        /// </summary>
        private void LoadRentalReasons()
        {
            _UcRentalReason.Clear();
            foreach (DataRow row in CacheManager.Rentalreasons.Rows)
            {
                _UcRentalReason.AddReason(row[0].ToString(), row[1].ToString());
            }
        }

        /// <summary>
        /// Same pattern as LoadRentalReasons, for the freight/postage control and the cached
        /// Freightpostage table.
        /// </summary>
        private void LoadFreightPostage()
        {
            _UcFreightPostage.Clear();
            foreach (DataRow row in CacheManager.Freightpostage.Rows)
            {
                _UcFreightPostage.AddReason(row[0].ToString(), row[1].ToString());
            }
        }

        # endregion Navigation

        private void InitializeNetItems()
        {
            // Pads the header to 60 and 20 characters, the same widths FillNiList uses, so the
            // headings line up with the list columns.
            var msgBldr = new StringBuilder();
            msgBldr.Append("Net Item Type".PadRight(60));
            msgBldr.Append("Net Item Amount".PadLeft(20));
            lblNI_Table.Text = msgBldr.ToString();
            // Tab 4 starts disabled. The back navigation skips it while it stays disabled.
            tabClaimEntry.Tabs[4].Enabled = false;
        }

        /// <summary>
        /// Removes every dynamic control from panNetItems first, whatever type was shown before. It
        /// then rebuilds the editor only when a type is selected.
        /// </summary>
        private void CmbNiNetItemTypeValueChanged(object sender, EventArgs e)
        {
            if (panNetItems.Controls.Contains(_UcNetItemAmt))
            {
                panNetItems.Controls.Remove(_UcNetItemAmt);
            }
            if (panNetItems.Controls.Contains(_UcAdditionalInfo))
            {
                panNetItems.Controls.Remove(_UcAdditionalInfo);
            }
            if (panNetItems.Controls.Contains(_UcInvoice))
            {
                panNetItems.Controls.Remove(_UcInvoice);
            }
            if (panNetItems.Controls.Contains(_UcRentalVin))
            {
                panNetItems.Controls.Remove(_UcRentalVin);
            }
            if (panNetItems.Controls.Contains(_UcRentalDays))
            {
                panNetItems.Controls.Remove(_UcRentalDays);
            }
            if (panNetItems.Controls.Contains(_UcRentalReason))
            {
                panNetItems.Controls.Remove(_UcRentalReason);
            }
            if (panNetItems.Controls.Contains(_UcTowingDist))
            {
                panNetItems.Controls.Remove(_UcTowingDist);
            }
            if (panNetItems.Controls.Contains(_UcFreightPostage))
            {
                panNetItems.Controls.Remove(_UcFreightPostage);
            }

            if (cmbNI_NetItemType.SelectedIndex != -1)
            {
                // A new amount control is created on each type change. Its label is the type's
                // display text, and its change event re-runs NetItemComplete.
                _UcNetItemAmt = new Net_Item();
                panNetItems.Controls.Add(_UcNetItemAmt);
                _UcNetItemAmt.Location = new Point(97, 31);
                _UcNetItemAmt.NetItemTextChanged += NetItemTextChanged;
                _UcNetItemAmt.Set_Label_Value(cmbNI_NetItemType.SelectedItem.DisplayText);
                _UcNetItemAmt.TabIndex = 2;

                // NetItemAdditionalInfo takes y before x. Passing 31 and 97 starts the extra
                // fields from the amount control's own position.
                NetItemAdditionalInfo(cmbNI_NetItemType.SelectedItem.DataValue.ToString(), 31, 97);
                btnNI_Save.Visible = true;
                // Save and Delete appear disabled. NetItemComplete enables Save once the entry is
                // complete, and a list selection enables Delete.
                btnNI_Save.Enabled = false;
                btnNI_Delete.Visible = true;
                btnNI_Delete.Enabled = false;
            }
            else
            {
                btnNI_Save.Visible = false;
                btnNI_Save.Enabled = false;
                btnNI_Delete.Visible = false;
                btnNI_Delete.Enabled = false;
            }
        }
        
        /// <summary>
        /// Loads the selected list entry into the editor and marks it as the row to update. List
        /// positions are used directly as _NetItemsTable row indexes.
        /// </summary>
        private void LboNetItemsSelectedIndexChanged(object sender, EventArgs e)
        {
            if (lboNetItems.SelectedIndex != -1)
            {
                int itemCounter = lboNetItems.SelectedIndex;
                _NetItemIndex = itemCounter;
                // The type is found by the row's Description text. The fields below are filled
                // only for controls present in panNetItems after that selection.
                cmbNI_NetItemType.SelectedIndex = cmbNI_NetItemType.FindString(_NetItemsTable.Rows[itemCounter]["Description"].ToString());
                if (panNetItems.Controls.Contains(_UcNetItemAmt))
                {
                    _UcNetItemAmt.Set_NetItemAmt(_NetItemsTable.Rows[itemCounter]["Total_Cost"].ToString());
                }
                if (panNetItems.Controls.Contains(_UcAdditionalInfo))
                {
                    _UcAdditionalInfo.Set_AddInfo(_NetItemsTable.Rows[itemCounter]["Additional_Info"].ToString());
                }
                if (panNetItems.Controls.Contains(_UcInvoice))
                {
                    _UcInvoice.Set_InvoiceNumber(_NetItemsTable.Rows[itemCounter]["Invoice_Number"].ToString());
                }
                if (panNetItems.Controls.Contains(_UcRentalDays))
                {
                    _UcRentalDays.Set_Days(_NetItemsTable.Rows[itemCounter]["Rental_Days"].ToString());
                }
                if (panNetItems.Controls.Contains(_UcRentalReason))
                {
                    _UcRentalReason.SetReason(_NetItemsTable.Rows[itemCounter]["Rental_Reason"].ToString());
                }
                if (panNetItems.Controls.Contains(_UcRentalVin))
                {
                    _UcRentalVin.Set_Vin(_NetItemsTable.Rows[itemCounter]["Rental_Vin"].ToString());
                }
                if (panNetItems.Controls.Contains(_UcTowingDist))
                {
                    _UcTowingDist.Set_Distance(_NetItemsTable.Rows[itemCounter]["Towing_Distance"].ToString());
                }
                if (panNetItems.Controls.Contains(_UcFreightPostage))
                {
                    // The freight control is filled from the Additional_Info column.
                    _UcFreightPostage.SetReason(_NetItemsTable.Rows[itemCounter]["Additional_Info"].ToString());
                }
                btnNI_Delete.Enabled = true;
            }
            else
            {
                btnNI_Delete.Enabled = false;
            }
        }

        /// <summary>
        /// Each flag is true in three cases: its control is absent, the control is not Required, or
        /// it is Required and its value is non-empty. A Required control with an empty value leaves
        /// its flag false, because neither branch sets it.
        /// </summary>
        private void NetItemComplete()
        {
            bool days = false;
            bool distance = false;
            bool invoice = false;
            bool reason = false;
            bool info = false;
            bool vin = false;
            bool freight = false;
            
            // Example: a rental type whose required days control is empty gives days = false, so
            // Save stays disabled even when the amount and every other field are filled.
            if (panNetItems.Controls.Contains(_UcInvoice))
            {
                if (_UcInvoice.Get_InvoiceNumber() != string.Empty && _UcInvoice.Required == true)
                {
                     invoice = true;
                }
                else if (_UcInvoice.Required == false)
                {
                    invoice = true;
                }
            }
            else
            {
                invoice = true;
            }
            if (panNetItems.Controls.Contains(_UcRentalVin))
            {
                if (_UcRentalVin.Get_Vin() != string.Empty && _UcRentalVin.Required == true)
                {
                    vin = true;
                }
                else if (_UcRentalVin.Required == false)
                {
                    vin = true;
                }
            }
            else
            {
                vin = true;
            }
            if (panNetItems.Controls.Contains(_UcRentalDays))
            {
                if (_UcRentalDays.Get_Days() != string.Empty && _UcRentalDays.Required == true)
                {
                    days = true;
                }
                else if (_UcRentalDays.Required == false)
                {
                    days = true;
                }
            }
            else
            {
                days = true;
            }
            if (panNetItems.Controls.Contains(_UcRentalReason))
            {
                if (_UcRentalReason.GetReason() != string.Empty && _UcRentalReason.Required == true)
                {
                    reason = true;
                }
                else if (_UcRentalReason.Required == false)
                {
                    reason = true;
                }
            }
            else
            {
                reason = true;
            }
            if (panNetItems.Controls.Contains(_UcFreightPostage))
            {
                if (_UcFreightPostage.GetReason() != string.Empty && _UcFreightPostage.Required == true)
                {
                    freight = true;
                }
                else if (_UcFreightPostage.Required == false)
                {
                    freight = true;
                }
            }
            else
            {
                freight = true;
            }
            if (panNetItems.Controls.Contains(_UcAdditionalInfo))
            {
                if (_UcAdditionalInfo.Get_AdditionalInfo() != string.Empty && _UcAdditionalInfo.Required == true)
                {
                    info = true;
                }
                else if (_UcAdditionalInfo.Required == false)
                {
                    info = true;
                }
            }
            else
            {
                info = true;
            }
            if (panNetItems.Controls.Contains(_UcTowingDist))
            {
                if (_UcTowingDist.Get_Distance() != string.Empty && _UcTowingDist.Required == true)
                {
                    distance = true;
                }
                else if (_UcTowingDist.Required == false)
                {
                    distance = true;
                }
            }
            else
            {
                distance = true;
            }

            // The nested checks amount to one AND: a non-zero amount and all seven flags. An
            // amount of 0 keeps Save disabled whatever the other fields hold. This line expects
            // _UcNetItemAmt to exist, which holds once a type has been selected.
            if (_UcNetItemAmt.Get_NetItemAmt() != 0)
            {
                if (invoice)
                {
                    if (info)
                    {
                        if (days)
                        {
                            if (reason)
                            {
                                if (vin)
                                {
                                    if (distance)
                                    {
                                        if (freight)
                                        {
                                            btnNI_Save.Enabled = true;
                                            return ;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            btnNI_Save.Enabled = false;
        }
        
        /// <summary>
        /// These handlers are subscribed to the dynamic controls' change events, so any edit
        /// re-evaluates whether Save is enabled. ReasonChanged serves both the rental reason
        /// control and the freight/postage control.
        /// </summary>
        private void DistanceTextChanged()
        {
            NetItemComplete();
        }

        private void InvoiceTextChanged()
        {
            NetItemComplete();
        }

        private void NetItemTextChanged()
        {
            NetItemComplete();
        }

        private void InfoTextChanged()
        {
            NetItemComplete();
        }

        private void DaysTextChanged()
        {
            NetItemComplete();
        }

        private void VinTextChanged()
        {
            NetItemComplete();
        }

        private void ReasonChanged()
        {
            NetItemComplete();
        }

        /// <summary>
        /// Rebuilds lboNetItems from _NetItemsTable. Each line is the description padded right to
        /// 60 characters plus the cost, formatted to two decimals and padded left to 20.
        /// </summary>
        private void FillNiList()
        {
            lboNetItems.Items.Clear();
            string lineString;
            for (var itemCounter = 0; itemCounter < _NetItemsTable.Rows.Count; itemCounter++)
            {
                // Rows whose state is Deleted are skipped. List positions match table row
                // positions only while no such row comes before them.
                if (_NetItemsTable.Rows[itemCounter].RowState != DataRowState.Deleted)
                {
                    var msgBldr = new StringBuilder();
                    msgBldr.Append(_NetItemsTable.Rows[itemCounter]["Description"].ToString().PadRight(60));
                    decimal amount;
                    // A Total_Cost that does not parse shows as 0.00. Example: "Towing" with cost
                    // "45.5" becomes "Towing" padded to 60 followed by "45.50" padded to 20, an
                    // 80-character line.
                    if (!decimal.TryParse(_NetItemsTable.Rows[itemCounter]["Total_Cost"].ToString(), out amount))
                    {
                        amount = 0;
                    }
                    lineString = string.Format("{0:0.00}", amount);
                    msgBldr.Append(lineString.PadLeft(20));
                    lboNetItems.Items.Add(msgBldr.ToString());
                }
            }
            // Clearing the selection and the index here means any add, update or delete leaves the
            // editor in "new entry" mode.
            lboNetItems.SelectedIndex = -1;
            _NetItemIndex = -1;
        }

        /// <summary>
        /// Reads which extra fields a net-item type uses and creates one input control per field,
        /// stacked below the amount control. The fields come from NetItemAdditionalFields, matched
        /// on the item code and the business units of the RO's BAC. Any error is passed to
        /// modComm.HandleException, and the connection is closed in every case.
        /// </summary>
        private void NetItemAdditionalInfo(string netItemCode, int yPos, int xPos)
        {
            var conn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                conn.Open();
                string sqlStmt = "SELECT AdditionalDesc, FieldActiveStatus FROM NetItemAdditionalFields \r\n" +
                                                          "WHERE NetItemCode = @NETITEMCODE AND BusinessUnit in ({0})";

                // The business-unit list returned by modComm.GetBACBusinessUnits is written into
                // the IN clause with string.Format. The item code goes in separately as a
                // VarChar(5) parameter.
                sqlStmt = string.Format(sqlStmt, modComm.GetBACBusinessUnits(_ROData.BAC));

                var cmd = new SqlCommand(sqlStmt, conn);
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@NETITEMCODE", SqlDbType.VarChar, 5, netItemCode));
                var reader = cmd.ExecuteReader();
                try
                {
                    var reqInformation = string.Empty;
                    var reqInvoice = string.Empty;
                    var reqDays = string.Empty;
                    var reqReason = string.Empty;
                    var reqVin = string.Empty;
                    var reqDistance = string.Empty;
                    var reqFreight = string.Empty;
                    // The field name and the status are both trimmed before matching. Only "R" and
                    // "O" change a field's setting, and unknown names or statuses are ignored.
                    // When several rows name the same field, the last row read decides it.
                    while (reader.Read())
                    {
                        switch (reader[0].ToString().Trim())
                        {
                            case ("Additional Information"):
                                switch(reader[1].ToString().Trim())
                                {
                                    case("R"):
                                        reqInformation = "R";
                                    break;
                                    case("O"):
                                        reqInformation = "O";
                                    break;
                                }
                            break;
                            case("Invoice Number"):
                                switch(reader[1].ToString().Trim())
                                {
                                    case("R"):
                                        reqInvoice = "R";
                                    break;
                                    case("O"):
                                        reqInvoice = "O";
                                    break;
                                }
                            break;
                            case("Rental Days"):
                                switch (reader[1].ToString().Trim())
                                {
                                    case ("R"):
                                        reqDays = "R";
                                    break;
                                    case ("O"):
                                        reqDays = "O";
                                    break;
                                }
                            break;
                            case("Rental Reason"):
                                switch (reader[1].ToString().Trim())
                                {
                                    case ("R"):
                                        reqReason = "R";
                                    break;
                                    case ("O"):
                                        reqReason = "O";
                                    break;
                                }
                            break;
                            case("Rental VIN"):
                                switch (reader[1].ToString().Trim())
                                {
                                    case ("R"):
                                        reqVin = "R";
                                    break;
                                    case ("O"):
                                        reqVin = "O";
                                    break;
                                }
                            break;
                            case ("Towing Distance"):
                                switch (reader[1].ToString().Trim())
                                {
                                    case ("R"):
                                        reqDistance = "R";
                                    break;
                                    case ("O"):
                                        reqDistance = "O";
                                    break;
                                }
                            break;
                        }
                    }
                    // The code "NIF" always gets a required freight/postage control and never an
                    // additional-information control, whatever the table returned.
                    if (netItemCode == "NIF")
                    {
                        reqFreight = "R";
                        reqInformation = string.Empty;
                    }
                    // Controls are created in a fixed order: information, invoice, VIN, days,
                    // reason, freight, then distance. yPos grows by _LineHeight before each one.
                    // For example, if _LineHeight were 25, the first extra control would sit at y
                    // 56 and the second at y 81.
                    if (reqInformation != string.Empty)
                    {
                        yPos += _LineHeight;
                        _UcAdditionalInfo = new AddInfo();
                        panNetItems.Controls.Add(_UcAdditionalInfo);
                        _UcAdditionalInfo.Location = new Point(xPos, yPos);
                        _UcAdditionalInfo.InfoTextChanged += InfoTextChanged;
                        if (reqInformation == "R")
                        {
                            // An "O" status creates the control but leaves Required unset, so
                            // NetItemComplete lets it stay empty.
                            _UcAdditionalInfo.Required = true;
                        }
                        _UcAdditionalInfo.TabIndex = 3;
                    }
                    if (reqInvoice != string.Empty)
                    {
                        yPos += _LineHeight;
                        _UcInvoice = new InvoiceNum();
                        panNetItems.Controls.Add(_UcInvoice);
                        _UcInvoice.Location = new Point(xPos, yPos);
                        _UcInvoice.InvoiceTextChanged += InvoiceTextChanged;
                        if (reqInvoice == "R")
                        {
                            _UcInvoice.Required = true;
                        }
                        _UcInvoice.TabIndex = 3;

                    }
                    if (reqVin != string.Empty)
                    {
                        yPos += _LineHeight;
                        _UcRentalVin = new RentalVin();
                        panNetItems.Controls.Add(_UcRentalVin);
                        _UcRentalVin.Location = new Point(xPos, yPos);
                        _UcRentalVin.VinTextChanged += VinTextChanged;
                        if (reqVin == "R")
                        {
                            _UcRentalVin.Required = true;
                        }
                        _UcRentalVin.TabIndex = 3;
                    }
                    if (reqDays != string.Empty)
                    {
                        yPos += _LineHeight;
                        _UcRentalDays = new RentalDays();
                        panNetItems.Controls.Add(_UcRentalDays);
                        _UcRentalDays.Location = new Point(xPos, yPos);
                        _UcRentalDays.DaysTextChanged += DaysTextChanged;
                        if (reqDays == "R")
                        {
                            _UcRentalDays.Required = true;
                        }
                        _UcRentalDays.TabIndex = 3;
                    }
                    if (reqReason != string.Empty)
                    {
                        yPos += _LineHeight;
                        _UcRentalReason = new TALRARA.UserControls.RentalReason();
                        panNetItems.Controls.Add(_UcRentalReason);
                        _UcRentalReason.Location = new Point(xPos, yPos);
                        _UcRentalReason.ReasonChanged += ReasonChanged;
                        if (reqReason == "R")
                        {
                            _UcRentalReason.Required = true;
                        }
                        // The reason list is loaded only after the new control has been assigned
                        // to _UcRentalReason, because LoadRentalReasons fills that field's
                        // control.
                        LoadRentalReasons();
                        _UcRentalReason.TabIndex = 3;
                    }
                    if (reqFreight != string.Empty)
                    {
                        yPos += _LineHeight;
                        _UcFreightPostage = new TALRARA.UserControls.FreightPostage();
                        panNetItems.Controls.Add(_UcFreightPostage);
                        _UcFreightPostage.Location = new Point(xPos, yPos);
                        // The freight/postage control reports changes through the same
                        // ReasonChanged handler as the rental reason control.
                        _UcFreightPostage.ReasonChanged += ReasonChanged;
                        if (reqFreight == "R")
                        {
                            _UcFreightPostage.Required = true;
                        }
                        LoadFreightPostage();
                        _UcFreightPostage.TabIndex = 3;
                    }
                    if (reqDistance != string.Empty)
                    {
                        yPos += _LineHeight;
                        _UcTowingDist = new TowingDist();
                        panNetItems.Controls.Add(_UcTowingDist);
                        _UcTowingDist.Location = new Point(xPos, yPos);
                        _UcTowingDist.DistanceTextChanged += DistanceTextChanged;
                        if (reqDistance == "R")
                        {
                            _UcTowingDist.Required = true;
                        }
                        _UcTowingDist.TabIndex = 3;
                    }
                }
                catch (Exception exc)
                {
                    // The inner handler covers reading rows and building controls, and its finally
                    // closes the reader. The outer handler below covers opening the connection and
                    // running the command.
                    modComm.HandleException(exc, "Net Items");
                }
                finally
                {
                    reader.Close();
                }
            }
            catch (Exception exc)
            {
                modComm.HandleException(exc, "Net Items");
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Matching relies on FillNiList padding each description to 60 characters. Substring(0,
        /// 60) needs every list line to be at least that long.
        /// </summary>
        private bool NiAlreadyInList(string netItemType)
        {
            for (int counter = 0; counter < lboNetItems.Items.Count; counter++)
            {
                if (lboNetItems.Items[counter].ToString().Substring(0, 60).Trim() == netItemType)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same search as the overload above, but it also reports the position of the first match.
        /// netItemIndex is left unchanged when nothing matches.
        /// </summary>
        private bool NiAlreadyInList(string netItemType, ref int netItemIndex)
        {
            for (int counter = 0; counter < lboNetItems.Items.Count; counter++)
            {
                if (lboNetItems.Items[counter].ToString().Substring(0, 60).Trim() == netItemType)
                {
                    netItemIndex = counter;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Refreshes the unassigned sublets from the database and shows panWarning when at least
        /// one remains for this job.
        /// </summary>
        private void ShowSubletWarning()
        {
            CheckUnassignedSublets();
            if (_UnassignedSubletsTable.Rows.Count > 0)
            {
                panWarning.Visible = true;
            }
            else
            {
                panWarning.Visible = false;
            }
        }

        private void CheckUnassignedSublets()
        {
            // A fresh table is created before the query, so a failed query leaves
            // _UnassignedSubletsTable empty and the warning hidden.
            _UnassignedSubletsTable = new DataTable();
            var conn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                conn.Open();
                // Selects sublets for this RO and job line that have AssignedStatus 'false'. The
                // RO is identified by RO number, open date and BAC, and the open date is passed as
                // VarChar text.
                string sqlStmt = "SELECT RONum, ROOpenDate, BAC, JobNum, SubVendor, SubSale, SubNum FROM Sublets \r\n" +
                                 "WHERE RONum = @RONUM " +
                                 "AND ROOpenDate = @OPENDATE AND BAC = @BAC AND JobNum = @LINENUM AND AssignedStatus = 'false'";
                var cmd = new SqlCommand(sqlStmt, conn);
                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, _ROData.BAC));
                cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, _ROData.RONUM));
                cmd.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.Int, 0, _LineNumber));
                cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 25, _ROData.ROOPENDATE));
                var da = new SqlDataAdapter(cmd);
                da.Fill(_UnassignedSubletsTable);
            }
            catch (Exception exc)
            {
                modComm.HandleException(exc, "Print Summary");
            }
            finally
            {
                conn.Close();
            }
        }

    }
}

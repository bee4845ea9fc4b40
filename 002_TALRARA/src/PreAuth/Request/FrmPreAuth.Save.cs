/*
 * Saves a pre-authorisation request from this form's controls to SQL Server through stored
 * procedures, and keeps the in-memory table of net items that are saved with it.
 * SavePreAuthDetails is the entry point: it checks whether a header row exists for the key built
 * from cmbBAC, the short-date text of dtOpenDate and txtJobCard, then inserts or updates that
 * header. Only when that call returns does it replace the stored parts and insert or update each
 * net item. Every database call opens its own connection from GWMConfigManager.ConnectionString
 * and sends the same three key values, so all of them must read the same form state.
 * _netItemsTable must be built by CreateNetItemsDt before UpdateRow or SavePreAuthNetItems touch
 * it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;





namespace TALRARA.PreAuth.Request
{
    public partial class FrmPreAuth : Form
    {
        /// <summary>
        /// Writes the entered values into the existing net-item row at index x, which must already
        /// exist in _netItemsTable or the indexer throws. Numeric text is parsed rather than stored
        /// raw, and anything that fails to parse becomes zero, so a bad entry is saved as 0 instead
        /// of stopping the edit.
        /// </summary>
        private void UpdateRow(int x, string serviceCode, string totalCost, string additionalInfo, string towingDistance,
                                         string rentalReason, string rentalDays, string rentalVin, string invoice, string description)
        {
            _netItemsTable.Rows[x]["Line_Number"] = 1;//line number is going to be 1 for each net item added
            _netItemsTable.Rows[x]["Service_Code"] = serviceCode;
            _netItemsTable.Rows[x]["Description"] = description;
            // decimal.TryParse uses the current culture, so "12.5" gives 12.5 and "abc" gives 0.
            decimal parsedTotalCost;
            if (!(decimal.TryParse(totalCost, out parsedTotalCost)))
            {
                parsedTotalCost = 0;
            }
            // Total_Cost is a string column, so the value is kept as text with two decimals: 12.5
            // is stored as "12.50", and a failed parse is stored as "0.00".
            _netItemsTable.Rows[x]["Total_Cost"] = String.Format("{0:0.00}", parsedTotalCost);
            _netItemsTable.Rows[x]["Invoice_Number"] = invoice;
            _netItemsTable.Rows[x]["Additional_Info"] = additionalInfo;
            // Distances must be whole numbers; "12.5" fails int.TryParse and is stored as 0, as is
            // an empty box.
            int parsedTowingDistance;
            if (!(int.TryParse(towingDistance, out parsedTowingDistance)))
            {
                parsedTowingDistance = 0;
            }
            // Towing_Distance has no declared type, so the int is held in the column as its string
            // form, for example "25".
            _netItemsTable.Rows[x]["Towing_Distance"] = parsedTowingDistance;
            _netItemsTable.Rows[x]["Rental_Reason"] = rentalReason;
            _netItemsTable.Rows[x]["Rental_Vin"] = rentalVin;
            // Rental days follow the same rule as towing distance: anything that is not a whole
            // number, including blank, becomes 0.
            int parsedRentalDays;
            if (!(int.TryParse(rentalDays, out parsedRentalDays)))
            {
                parsedRentalDays = 0;
            }
            _netItemsTable.Rows[x]["Rental_Days"] = parsedRentalDays;
        }

        /// <summary>
        /// Replaces _netItemsTable with a new empty table, dropping any rows and row states held
        /// before. Only Line_Number is typed as int; every other column has no type given, so it is
        /// a string column and values assigned to it are held as text.
        /// </summary>
        private void CreateNetItemsDt()
        {
            _netItemsTable = new System.Data.DataTable();

            _netItemsTable.Columns.Add("Line_Number", typeof(int));
            _netItemsTable.Columns.Add("Service_Code");
            _netItemsTable.Columns.Add("Description");
            _netItemsTable.Columns.Add("Total_Cost");
            _netItemsTable.Columns.Add("Invoice_Number");
            _netItemsTable.Columns.Add("Additional_Info");
            _netItemsTable.Columns.Add("Towing_Distance");
            _netItemsTable.Columns.Add("Rental_Days");
            _netItemsTable.Columns.Add("Rental_Reason");
            _netItemsTable.Columns.Add("Rental_Vin");
        }

        /// <summary>
        /// Chooses insert or update by asking the database whether a header already exists for the
        /// current BAC, open date and RO. Insert and update both return true or throw, so a failed
        /// header save comes back as an exception and the parts and net items below are not
        /// written. If the existence check fails and its handler returns, the check yields false
        /// and this method goes down the insert path.
        /// </summary>
        private void SavePreAuthDetails(bool submitted)
        {
            //if preauth details doesnt exist, then insert it, else, update it
            if (!CheckPreAuthDetailsExists())
            {
                if (InsertPreAuthDetails(submitted))
                {
                    SavePreAuthParts();//no use to save parts if preauth details is failed.
                    SavePreAuthNetItems();//no use to save netitems if preauth details is failed.
                }
            }
            else
            {
                if (UpdatePreAuthDetails(submitted))
                {
                    SavePreAuthParts();//no use to save parts if preauth details is failed.
                    SavePreAuthNetItems();//no use to save netitems if preauth details is failed.
                }
            }
        }

        /// <summary>
        /// Replaces the stored parts for this request: all of them are deleted first, then
        /// InsertPreAuthParts is called once for each index from 0 to Count - 1 of lbP_Parts. An
        /// empty list means only the delete runs. Each call uses its own connection, so an error
        /// part way through leaves the parts already written in place.
        /// </summary>
        private void SavePreAuthParts()
        {
            DeleteParts();
            for (int i = 0; i < lbP_Parts.Items.Count; i++)
            {
                InsertPreAuthParts(i);
            }
        }

        /// <summary>
        /// Runs Delete_PreAuthParts for the current BAC, open date and RO. The open date is sent as
        /// ToShortDateString text, so it follows the current culture's date format, and the same
        /// text must match what the other procedures receive.
        /// </summary>
        private void DeleteParts()
        {
            using (SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                try
                {
                    connection.Open();
                    // The procedure's own parameter names are bound to local named parameters, so
                    // the order in which the parameters are added does not matter.
                    SqlCommand command = new SqlCommand("EXECUTE Delete_PreAuthParts @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM", connection);
                    command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, cmbBAC.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 10, dtOpenDate.DateTime.ToShortDateString()));
                    command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, txtJobCard.Text));
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // Any failure, including a failed Open, is passed on to the caller;
                    // SavePreAuthParts does not catch it, so no parts are inserted after a failed
                    // delete.
                    throw ex;
                }
                finally
                {
                    // Closing here runs before the using block disposes the connection, on both
                    // the success and the failure path.
                    connection.Close();
                }                
            }
        }

        /// <summary>
        /// Walks every row of _netItemsTable by index, with no delete step first, so stored items
        /// are never removed here. A row goes to InsertPreAuthNetItem only when it is not in the
        /// Deleted state and no stored item with its Service_Code exists. Every other row, both
        /// Deleted rows and rows whose service code is already stored, goes to
        /// UpdatePreAuthNetItem.
        /// </summary>
        private void SavePreAuthNetItems()
        {
            for (int i = 0; i < _netItemsTable.Rows.Count; i++)
            {
                // The && stops at the state test, so a Deleted row's Service_Code is never read;
                // that matters because reading a field of a deleted DataRow throws. Each row that
                // reaches the second test costs one database round trip.
                if ((_netItemsTable.Rows[i].RowState != DataRowState.Deleted) &&
                    (!(CheckPreAuthNetItemExists(_netItemsTable.Rows[i]["Service_Code"].ToString()))))
                {
                    InsertPreAuthNetItem(i);
                }
                else
                {
                    UpdatePreAuthNetItem(i);
                }
            }
        }

        /// <summary>
        /// Reports whether Select_PreAuthDetails returns any row for the current key; the columns
        /// returned are never read, only HasRows. Errors are passed to modComm.HandleException with
        /// the RO, open date and BAC joined by spaces, for example "RO123 01/02/2024 BAC1", and if
        /// that handler returns, the method ends with false.
        /// </summary>
        private bool CheckPreAuthDetailsExists()
        {
            using (SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                try
                {
                    connection.Open();
                    // Parameters are added in a different order from the procedure text; that
                    // works because they are matched by name, not by position.
                    SqlCommand command = new SqlCommand("EXECUTE Select_PreAuthDetails @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM", connection);
                    command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, cmbBAC.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, txtJobCard.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 10, dtOpenDate.DateTime.ToShortDateString()));

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        try
                        {
                            // Returning inside the nested using and try blocks still disposes the
                            // reader, closes the connection in finally and disposes it.
                            return reader.HasRows;
                        }
                        catch (Exception ex)
                        {
                            modComm.HandleException(ex, txtJobCard.Text + " " + dtOpenDate.DateTime.ToShortDateString() + " " + cmbBAC.Text);
                        }
                    }
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, txtJobCard.Text + " " + dtOpenDate.DateTime.ToShortDateString() + " " + cmbBAC.Text);
                }
                finally
                {
                    connection.Close();
                }
            }
            // Reached only after an exception has been handled above, so callers cannot tell "no
            // record" from "check failed".
            return false;
        }

        /// <summary>
        /// Sends every header field on the form to Update_PreAuthDetails for the current BAC, open
        /// date and RO. Text boxes are sent as they stand, combo boxes are cut to their first four
        /// characters where the code limits them, and numeric boxes are parsed with a fallback of
        /// zero. The method either returns true after ExecuteNonQuery or throws; it never returns
        /// false.
        /// </summary>
        private bool UpdatePreAuthDetails(bool submitted)
        {
            using (SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand("EXECUTE Update_PreAuthDetails @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM, @REFER_NUM = @REFERNUM, \r\n" +
                                                         "@DEALER_NAME = @DEALERNAME, @BUSINESS_UNIT = @BUSINESSUNIT, @VIN_NUM = @VIN, @CONTACT_NAME = @CONTACTNAME, \r\n" +
                                                         "@CONTACT_PHONE = @CONTACTPHONE, @MILEAGE_IN = @MILAGE, @CAUSE_CODE = @CAUSECODE, @CAUSE_DESC = @CAUSEDESC, \r\n" +
                                                         "@COMPLAINT_CODE = @COMPLAINTCODE, @COMPLAINT_DESC = @COMPLAINTDESC, @CORRECTION_DESC = @CORRRECTIONDESC, \r\n" +
                                                         "@MISC_NOTES = @MISCNOTES, @LABOR_OP = @LABOROP, @LABOR_RATE_TYPE = @LABORRATETYPE, @BASE_TIME = @BASETIME, \r\n" +
                                                         "@SUPP_TIME = @SUPPTIME, @OLH_TIME = @OLHTIME, @CLAIM_TYPE = @CLAIMTYPE, @LABOR_TOTAL = @LABORTOTAL, \r\n" +
                                                         "@PARTS_TOTAL = @PARTSTOTAL, @NI_TOTAL = @NETITEMTOTAL, @TAX_TOTAL = @TAXTOTAL, \r\n" +
                                                         "@DEDUCTIBLE_AMT = @DEDUCTIBLEAMT, @AUTH_CODE = @AUTHCODE, @CLAIM_CATEGORY = @CLAIMCATEGORY, \r\n" +
                                                         "@SUBMITTED_DATE = @SUBMITTEDDATE", connection);
                    command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, cmbBAC.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 10, dtOpenDate.DateTime.ToShortDateString()));
                    command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, txtJobCard.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@REFERNUM", SqlDbType.VarChar, 10, txtReferNum.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@DEALERNAME", SqlDbType.VarChar, 50, txtServiceAgent.Text));
                    // A business unit must be selected: DataValue is read straight from
                    // SelectedItem, so with nothing selected this line throws, and the exception
                    // goes to the caller through the catch below.
                    command.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 4, cmbBusinessUnit.SelectedItem.DataValue.ToString()));
                    command.Parameters.Add(DbHelper.CreateParameter("@VIN", SqlDbType.VarChar, 20, txtVIN.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@CONTACTNAME", SqlDbType.VarChar, 80, txtContactName.Text));
                    // When the phone box holds only mask characters, such as "() -", an empty
                    // string is sent instead of the raw mask text. Otherwise the digits go through
                    // without the mask characters, which would not fit the ten characters.
                    command.Parameters.Add((txtPhone.Text.Replace("(", "").Replace(")", "").Replace("-", "").Trim() != string.Empty) ? DbHelper.CreateParameter("@CONTACTPHONE", SqlDbType.VarChar, 10, txtPhone.Text.Replace("(", "").Replace(")", "").Replace("-", "").Trim()) : DbHelper.CreateParameter("@CONTACTPHONE", SqlDbType.VarChar, 10, string.Empty));
                    // A blank or non-numeric odometer is saved as mileage 0 rather than rejected;
                    // "45000" is sent as 45000, "45,000" fails int.TryParse and is sent as 0.
                    int parsedOdometer;
                    if (!(int.TryParse(txtOdometer.Text, out parsedOdometer)))
                    {
                        parsedOdometer = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@MILAGE", SqlDbType.Int, 0, parsedOdometer));
                    // Only the first four characters of the selected item's text are sent, so an
                    // item whose text is "ABCDE" is sent as "ABCD"; shorter text is sent whole,
                    // and no selection sends an empty string.
                    if (cmbCCC_CauseCode.SelectedItem != null)
                    {
                        command.Parameters.Add((cmbCCC_CauseCode.SelectedItem.ToString().Length > 4) ? DbHelper.CreateParameter("@CAUSECODE", SqlDbType.VarChar, 4, cmbCCC_CauseCode.SelectedItem.ToString().Substring(0, 4)) : DbHelper.CreateParameter("@CAUSECODE", SqlDbType.VarChar, 4, cmbCCC_CauseCode.SelectedItem.ToString()));
                    }
                    else
                    {
                        command.Parameters.Add(DbHelper.CreateParameter("@CAUSECODE", SqlDbType.VarChar, 4, ""));
                    }
                    // The cause description is trimmed, while the complaint, correction and notes
                    // text below are sent exactly as typed.
                    command.Parameters.Add(DbHelper.CreateParameter("@CAUSEDESC", SqlDbType.VarChar, 4000, txtCCC_CauseDescription.Text.Trim()));
                    // The complaint code follows the same four-character rule as the cause code.
                    if (cmbCCC_CustCompCode.SelectedItem != null)
                    {
                        command.Parameters.Add((cmbCCC_CustCompCode.SelectedItem.ToString().Length > 4) ? DbHelper.CreateParameter("@COMPLAINTCODE", SqlDbType.VarChar, 4, cmbCCC_CustCompCode.SelectedItem.ToString().Substring(0, 4)) : DbHelper.CreateParameter("@COMPLAINTCODE", SqlDbType.VarChar, 4, cmbCCC_CustCompCode.SelectedItem.ToString()));
                    }
                    else
                    {
                        command.Parameters.Add(DbHelper.CreateParameter("@COMPLAINTCODE", SqlDbType.VarChar, 4, ""));
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@COMPLAINTDESC", SqlDbType.VarChar, 4000, txtCCC_CompDescription.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@CORRRECTIONDESC", SqlDbType.VarChar, 4000, txtCCC_CorrectionDescription.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@MISCNOTES", SqlDbType.VarChar, 4000, txtComments.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@LABOROP", SqlDbType.VarChar, 9, txtLaborCode.Text));
                    // The labour rate sends the selected item's full text, not cut to four
                    // characters, or an empty string when nothing is selected.
                    command.Parameters.Add((cmbLaborRate.SelectedItem != null) ? DbHelper.CreateParameter("@LABORRATETYPE", SqlDbType.VarChar, 50, cmbLaborRate.SelectedItem.ToString()) : DbHelper.CreateParameter("@LABORRATETYPE", SqlDbType.VarChar, 50, ""));
                    // The three time boxes are parsed as decimals, so fractional hours such as
                    // "1.5" are kept; blank or bad text becomes 0.
                    decimal parsedBaseTime;
                    if (!(decimal.TryParse((txtBaseTime).Text, out parsedBaseTime)))
                    {
                        parsedBaseTime = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@BASETIME", SqlDbType.Decimal, 0, parsedBaseTime));
                    decimal parsedSupplementTime;
                    if (!(decimal.TryParse((txtSuppTime).Text, out parsedSupplementTime)))
                    {
                        parsedSupplementTime = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@SUPPTIME", SqlDbType.Decimal, 0, parsedSupplementTime));
                    decimal parsedOtherLabourHourTime;
                    if (!(decimal.TryParse((txtOtherTime).Text, out parsedOtherLabourHourTime)))
                    {
                        parsedOtherLabourHourTime = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@OLHTIME", SqlDbType.Decimal, 0, parsedOtherLabourHourTime));
                    // The claim type also sends at most the first four characters of the selected
                    // text.
                    if (cmbTransactionType.SelectedItem != null)
                    {
                        command.Parameters.Add((cmbTransactionType.SelectedItem.ToString().Length > 4) ? DbHelper.CreateParameter("@CLAIMTYPE", SqlDbType.VarChar, 4, cmbTransactionType.SelectedItem.ToString().Substring(0, 4)) : DbHelper.CreateParameter("@CLAIMTYPE", SqlDbType.VarChar, 4, cmbTransactionType.SelectedItem.ToString()));
                    }
                    else
                    {
                        command.Parameters.Add(DbHelper.CreateParameter("@CLAIMTYPE", SqlDbType.VarChar, 4, ""));
                    }
                    // Money boxes may show a dollar sign, so "$" is removed before parsing:
                    // "$125.50" becomes 125.50, while text that still does not parse, such as an
                    // empty box, becomes 0.
                    decimal parsedLabourTotal;
                    if (!(decimal.TryParse((txtLaborTotal).Text.Replace("$", ""), out parsedLabourTotal)))
                    {
                        parsedLabourTotal = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@LABORTOTAL", SqlDbType.Money, 0, parsedLabourTotal));
                    decimal parsedPartsTotal;
                    if (!(decimal.TryParse((txtPartsTotal).Text.Replace("$", ""), out parsedPartsTotal)))
                    {
                        parsedPartsTotal = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@PARTSTOTAL", SqlDbType.Money, 0, parsedPartsTotal));
                    decimal parsedNetItemTotal;
                    if (!(decimal.TryParse((txtNetItemTotal).Text.Replace("$", ""), out parsedNetItemTotal)))
                    {
                        parsedNetItemTotal = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@NETITEMTOTAL", SqlDbType.Money, 0, parsedNetItemTotal));
                    // Tax and deductible use the same strip-and-parse rule and are also sent as
                    // Money.
                    decimal parsedTaxTotal;
                    if (!(decimal.TryParse((txtTax).Text.Replace("$", ""), out parsedTaxTotal)))
                    {
                        parsedTaxTotal = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@TAXTOTAL", SqlDbType.Money, 0, parsedTaxTotal));
                    decimal parsedDeductible;
                    if (!(decimal.TryParse((txtDeductible).Text.Replace("$", ""), out parsedDeductible)))
                    {
                        parsedDeductible = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@DEDUCTIBLEAMT", SqlDbType.Money, 0, parsedDeductible));

                    command.Parameters.Add(DbHelper.CreateParameter("@AUTHCODE", SqlDbType.VarChar, 30, txtAuthCode.Text));
                    // The claim category is the Tag of the checked flag box, tested in order 1 to
                    // 5, and a later match overwrites an earlier one. With flags 2 and 4 both
                    // checked the Tag of flag 4 is sent. A box whose Text is empty is skipped even
                    // when checked, and with no qualifying box an empty string is sent.
                    string claim = "";
                    if (chkFlag1.Text != string.Empty && chkFlag1.Checked == true)
                    {
                        // A qualifying box must carry a Tag; a null Tag makes ToString throw, and
                        // the catch passes that exception on.
                        claim = chkFlag1.Tag.ToString();
                    }
                    if (chkFlag2.Text != string.Empty && chkFlag2.Checked == true)
                    {
                        claim = chkFlag2.Tag.ToString();
                    }
                    if (chkFlag3.Text != string.Empty && chkFlag3.Checked == true)
                    {
                        claim = chkFlag3.Tag.ToString();
                    }
                    if (chkFlag4.Text != string.Empty && chkFlag4.Checked == true)
                    {
                        claim = chkFlag4.Tag.ToString();
                    }
                    if (chkFlag5.Text != string.Empty && chkFlag5.Checked == true)
                    {
                        claim = chkFlag5.Tag.ToString();
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@CLAIMCATEGORY", SqlDbType.VarChar, 4, claim));
                    // A submitted save stamps the current local time, passed as the text of
                    // DateTime.Now; an unsubmitted save passes DBNull for the submitted date.
                    if (submitted)
                    {
                        command.Parameters.Add(DbHelper.CreateParameter("@SUBMITTEDDATE", SqlDbType.DateTime, 10, DateTime.Now.ToString()));
                    }
                    else
                    {
                        command.Parameters.Add(DbHelper.CreateParameter("@SUBMITTEDDATE", SqlDbType.DateTime, 10, DBNull.Value));
                    }
                    // The result of ExecuteNonQuery is not examined, so an update that matches no
                    // row still returns true.
                    command.ExecuteNonQuery();
                    return true;
                }
                catch (Exception ex)
                {
                    // Every exception raised while building or running the command is passed on to
                    // SavePreAuthDetails, which stops before the parts and net items are saved.
                    throw ex;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Creates the header through Insert_PreAuthDetails, using the same named parameters, built
        /// from the same controls with the same parsing, trimming and four-character rules as
        /// UpdatePreAuthDetails. SavePreAuthDetails calls it only after CheckPreAuthDetailsExists
        /// returned false. Like the update, it returns true or throws, and anything changed in one
        /// of the two methods must be changed in the other so inserted and updated records match.
        /// </summary>
        private bool InsertPreAuthDetails(bool submitted)
        {
            using (SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand("EXECUTE Insert_PreAuthDetails @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM, @REFER_NUM = @REFERNUM, \r\n" +
                                                         "@DEALER_NAME = @DEALERNAME, @BUSINESS_UNIT = @BUSINESSUNIT, @VIN_NUM = @VIN, @CONTACT_NAME = @CONTACTNAME, \r\n" +
                                                         "@CONTACT_PHONE = @CONTACTPHONE, @MILEAGE_IN = @MILAGE, @CAUSE_CODE = @CAUSECODE, @CAUSE_DESC = @CAUSEDESC, \r\n" +
                                                         "@COMPLAINT_CODE = @COMPLAINTCODE, @COMPLAINT_DESC = @COMPLAINTDESC, @CORRECTION_DESC = @CORRRECTIONDESC, \r\n" +
                                                         "@MISC_NOTES = @MISCNOTES, @LABOR_OP = @LABOROP, @LABOR_RATE_TYPE = @LABORRATETYPE, @BASE_TIME = @BASETIME, \r\n" +
                                                         "@SUPP_TIME = @SUPPTIME, @OLH_TIME = @OLHTIME, @CLAIM_TYPE = @CLAIMTYPE, @LABOR_TOTAL = @LABORTOTAL, \r\n" +
                                                         "@PARTS_TOTAL = @PARTSTOTAL, @NI_TOTAL = @NETITEMTOTAL, @TAX_TOTAL = @TAXTOTAL, \r\n" +
                                                         "@DEDUCTIBLE_AMT = @DEDUCTIBLEAMT, @AUTH_CODE = @AUTHCODE, @CLAIM_CATEGORY = @CLAIMCATEGORY, \r\n" +
                                                         "@SUBMITTED_DATE = @SUBMITTEDDATE", connection);
                    command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, cmbBAC.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 10, dtOpenDate.DateTime.ToShortDateString()));
                    command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, txtJobCard.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@REFERNUM", SqlDbType.VarChar, 10, txtReferNum.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@DEALERNAME", SqlDbType.VarChar, 50, txtServiceAgent.Text));
                    // As in the update, this throws when no business unit is selected, and the
                    // insert is then never run.
                    command.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 4, cmbBusinessUnit.SelectedItem.DataValue.ToString()));
                    command.Parameters.Add(DbHelper.CreateParameter("@VIN", SqlDbType.VarChar, 20, txtVIN.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@CONTACTNAME", SqlDbType.VarChar, 80, txtContactName.Text));
                    // Mask characters are stripped before sending, so "(555)123-4567" is sent as
                    // "5551234567"; an empty masked box is sent as an empty string.
                    command.Parameters.Add((txtPhone.Text.Replace("(", "").Replace(")", "").Replace("-", "").Trim() != string.Empty) ? DbHelper.CreateParameter("@CONTACTPHONE", SqlDbType.VarChar, 10, txtPhone.Text.Replace("(", "").Replace(")", "").Replace("-", "").Trim()) : DbHelper.CreateParameter("@CONTACTPHONE", SqlDbType.VarChar, 10, string.Empty));
                    int parsedOdometer;
                    if (!(int.TryParse(txtOdometer.Text, out parsedOdometer)))
                    {
                        parsedOdometer = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@MILAGE", SqlDbType.Int, 0, parsedOdometer));
                    // The cause code, complaint code and claim type below keep the update's rule
                    // of sending at most four characters of the selected text.
                    if (cmbCCC_CauseCode.SelectedItem != null)
                    {
                        command.Parameters.Add((cmbCCC_CauseCode.SelectedItem.ToString().Length > 4) ? DbHelper.CreateParameter("@CAUSECODE", SqlDbType.VarChar, 4, cmbCCC_CauseCode.SelectedItem.ToString().Substring(0, 4)) : DbHelper.CreateParameter("@CAUSECODE", SqlDbType.VarChar, 4, cmbCCC_CauseCode.SelectedItem.ToString()));
                    }
                    else
                    {
                        command.Parameters.Add(DbHelper.CreateParameter("@CAUSECODE", SqlDbType.VarChar, 4, ""));
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@CAUSEDESC", SqlDbType.VarChar, 4000, txtCCC_CauseDescription.Text.Trim()));
                    if (cmbCCC_CustCompCode.SelectedItem != null)
                    {
                        command.Parameters.Add((cmbCCC_CustCompCode.SelectedItem.ToString().Length > 4) ? DbHelper.CreateParameter("@COMPLAINTCODE", SqlDbType.VarChar, 4, cmbCCC_CustCompCode.SelectedItem.ToString().Substring(0, 4)) : DbHelper.CreateParameter("@COMPLAINTCODE", SqlDbType.VarChar, 4, cmbCCC_CustCompCode.SelectedItem.ToString()));
                    }
                    else
                    {
                        command.Parameters.Add(DbHelper.CreateParameter("@COMPLAINTCODE", SqlDbType.VarChar, 4, ""));
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@COMPLAINTDESC", SqlDbType.VarChar, 4000, txtCCC_CompDescription.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@CORRRECTIONDESC", SqlDbType.VarChar, 4000, txtCCC_CorrectionDescription.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@MISCNOTES", SqlDbType.VarChar, 4000, txtComments.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@LABOROP", SqlDbType.VarChar, 9, txtLaborCode.Text));
                    command.Parameters.Add((cmbLaborRate.SelectedItem != null) ? DbHelper.CreateParameter("@LABORRATETYPE", SqlDbType.VarChar, 50, cmbLaborRate.SelectedItem.ToString()) : DbHelper.CreateParameter("@LABORRATETYPE", SqlDbType.VarChar, 50, ""));
                    decimal parsedBaseTime;
                    if (!(decimal.TryParse((txtBaseTime).Text, out parsedBaseTime)))
                    {
                        parsedBaseTime = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@BASETIME", SqlDbType.Decimal, 0, parsedBaseTime));
                    decimal parsedSupplementTime;
                    if (!(decimal.TryParse((txtSuppTime).Text, out parsedSupplementTime)))
                    {
                        parsedSupplementTime = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@SUPPTIME", SqlDbType.Decimal, 0, parsedSupplementTime));
                    decimal parsedOtherLabourHourTime;
                    if (!(decimal.TryParse((txtOtherTime).Text, out parsedOtherLabourHourTime)))
                    {
                        parsedOtherLabourHourTime = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@OLHTIME", SqlDbType.Decimal, 0, parsedOtherLabourHourTime));
                    if (cmbTransactionType.SelectedItem != null)
                    {
                        command.Parameters.Add((cmbTransactionType.SelectedItem.ToString().Length > 4) ? DbHelper.CreateParameter("@CLAIMTYPE", SqlDbType.VarChar, 4, cmbTransactionType.SelectedItem.ToString().Substring(0, 4)) : DbHelper.CreateParameter("@CLAIMTYPE", SqlDbType.VarChar, 4, cmbTransactionType.SelectedItem.ToString()));
                    }
                    else
                    {
                        command.Parameters.Add(DbHelper.CreateParameter("@CLAIMTYPE", SqlDbType.VarChar, 4, ""));
                    }
                    // Money fields again drop "$" before parsing and fall back to 0 when parsing
                    // fails.
                    decimal parsedLabourTotal;
                    if (!(decimal.TryParse((txtLaborTotal).Text.Replace("$", ""), out parsedLabourTotal)))
                    {
                        parsedLabourTotal = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@LABORTOTAL", SqlDbType.Money, 0, parsedLabourTotal));
                    decimal parsedPartsTotal;
                    if (!(decimal.TryParse((txtPartsTotal).Text.Replace("$", ""), out parsedPartsTotal)))
                    {
                        parsedPartsTotal = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@PARTSTOTAL", SqlDbType.Money, 0, parsedPartsTotal));
                    decimal parsedNetItemTotal;
                    if (!(decimal.TryParse((txtNetItemTotal).Text.Replace("$", ""), out parsedNetItemTotal)))
                    {
                        parsedNetItemTotal = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@NETITEMTOTAL", SqlDbType.Money, 0, parsedNetItemTotal));
                    decimal parsedTaxTotal;
                    if (!(decimal.TryParse((txtTax).Text.Replace("$", ""), out parsedTaxTotal)))
                    {
                        parsedTaxTotal = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@TAXTOTAL", SqlDbType.Money, 0, parsedTaxTotal));
                    decimal parsedDeductible;
                    if (!(decimal.TryParse((txtDeductible).Text.Replace("$", ""), out parsedDeductible)))
                    {
                        parsedDeductible = 0;
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@DEDUCTIBLEAMT", SqlDbType.Money, 0, parsedDeductible));

                    command.Parameters.Add(DbHelper.CreateParameter("@AUTHCODE", SqlDbType.VarChar, 30, txtAuthCode.Text));
                    // The last checked flag with non-empty Text wins here too, so insert and
                    // update store the same category for the same form.
                    string claim = "";
                    if (chkFlag1.Text != string.Empty && chkFlag1.Checked == true)
                    {
                        claim = chkFlag1.Tag.ToString();
                    }
                    if (chkFlag2.Text != string.Empty && chkFlag2.Checked == true)
                    {
                        claim = chkFlag2.Tag.ToString();
                    }
                    if (chkFlag3.Text != string.Empty && chkFlag3.Checked == true)
                    {
                        claim = chkFlag3.Tag.ToString();
                    }
                    if (chkFlag4.Text != string.Empty && chkFlag4.Checked == true)
                    {
                        claim = chkFlag4.Tag.ToString();
                    }
                    if (chkFlag5.Text != string.Empty && chkFlag5.Checked == true)
                    {
                        claim = chkFlag5.Tag.ToString();
                    }
                    command.Parameters.Add(DbHelper.CreateParameter("@CLAIMCATEGORY", SqlDbType.VarChar, 4, claim));
                    // Passing true records the submission time on the new row; false leaves the
                    // submitted date as DBNull.
                    if (submitted)
                    {
                        command.Parameters.Add(DbHelper.CreateParameter("@SUBMITTEDDATE", SqlDbType.DateTime, 10, DateTime.Now.ToString()));
                    }
                    else
                    {
                        command.Parameters.Add(DbHelper.CreateParameter("@SUBMITTEDDATE", SqlDbType.DateTime, 10, DBNull.Value));
                    }
                    command.ExecuteNonQuery();
                    return true;
                }
                catch (Exception ex)
                {
                    // Failures go back to SavePreAuthDetails, so no parts or net items are written
                    // when the header insert fails.
                    throw ex;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Reports whether Select_PreAuthNetItem returns any row for the current BAC, open date and
        /// RO combined with the given service code. SavePreAuthNetItems uses the answer to choose
        /// between insert and update for each row. As with the header check, errors are passed to
        /// modComm.HandleException with the same context text, and the method falls through to
        /// false if that returns.
        /// </summary>
        private bool CheckPreAuthNetItemExists(string serviceCode)
        {
            using (SqlConnection connection = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                try
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand("EXECUTE Select_PreAuthNetItem @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM, \r\n" +
                                                               "@SERVICE_CODE = @SERVICECODE", connection);
                    command.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, cmbBAC.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, txtJobCard.Text));
                    command.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 10, dtOpenDate.DateTime.ToShortDateString()));
                    // The service code comes from the row's Service_Code value through ToString,
                    // so a DBNull value arrives as an empty string and is looked up as such.
                    command.Parameters.Add(DbHelper.CreateParameter("@SERVICECODE", SqlDbType.VarChar, 50, serviceCode));

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        try
                        {
                            // Only the presence of a row matters; the reader's columns are never
                            // read.
                            return reader.HasRows;
                        }
                        catch (Exception ex)
                        {
                            modComm.HandleException(ex, txtJobCard.Text + " " + dtOpenDate.DateTime.ToShortDateString() + " " + cmbBAC.Text);
                        }
                    }
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, txtJobCard.Text + " " + dtOpenDate.DateTime.ToShortDateString() + " " + cmbBAC.Text);
                }
                finally
                {
                    connection.Close();
                }
            }
            // A false result after a handled error sends that row to InsertPreAuthNetItem, the
            // same path as an item that does not exist yet.
            return false;
        }
    }
}

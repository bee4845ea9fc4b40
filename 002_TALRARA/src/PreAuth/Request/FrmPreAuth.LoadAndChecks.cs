/*
 * Loads a stored pre-authorization request into the form, writes its net items and parts back,
 * fills the lookup lists and decides which Continue, Save and Submit buttons are enabled.
 * LoadPreAuth reads the header with Select_PreAuthDetails. For each row it calls LoadParts and
 * LoadPreAuthNetItems, which open their own connections, and then CalculateTotal. The lookup lists
 * are filled from the database or from CacheManager tables as "code - description" strings, so
 * that FindString on a stored code selects its item. The lists should therefore be filled before a
 * request is loaded, because FindString on an empty list returns -1 and leaves the selection
 * cleared. The three write methods take the repair order key from the header controls and their
 * values from _netItemsTable or lbP_Parts. The Continue checks read the same controls and each one
 * refreshes its own section button.
 */
namespace TALRARA.PreAuth.Request
{
    #region using

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using System.Windows.Forms;
    using TALRARA.Common;


    using Infragistics.Win.UltraWinEditors;
    using DataRow = System.Data.DataRow;
    using DataRowState = System.Data.DataRowState;
    using DataRowView = System.Data.DataRowView;
    using DataTable = System.Data.DataTable;
    #endregion

    public partial class FrmPreAuth : Form
    {
        /// <summary>
        /// Writes net item row n of _netItemsTable using the header keys from the form. Empty or
        /// non-numeric cost, rental days and towing distance are sent as 0 instead of failing.
        /// </summary>
        private void UpdatePreAuthNetItem(int n)
        {
            // Each write opens a connection of its own from the configured string, and the finally
            // block closes it whether the procedure succeeds or throws.
            SqlConnection cn = new SqlConnection(GWMConfigManager.ConnectionString);

            try
            {
                cn.Open();
                // The procedure arguments are bound by parameter name, so the order in which the
                // parameters are added below does not matter. Each name used in this text must be
                // added exactly once.
                SqlCommand cmd = new SqlCommand(@"EXECUTE Update_PreAuthNetItem @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM, 
                                                         @SERVICE_CODE = @SERVICECODE, @REFER_NUM = @REFERNUM, @TOTAL_COST = @TOTALCOST, 
                                                         @INVOICE_NUM = @INVOICENUM, @RENTAL_VIN = @RENTALVIN, @RENTAL_DAYS = @RENTALDAYS, 
                                                         @TOWING_DISTANCE = @TOWINGDIST, @RENTAL_REASON = @REASONCODE, @ADDITIONAL_INFO = @ADDINFO", cn);

                // BAC, job card and reference number come from the header controls rather than
                // from the row, so every net item row is written under the repair order shown on
                // the form at that moment.
                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", System.Data.SqlDbType.VarChar, 11, this.cmbBAC.Text));
                // The open date goes as a short date string in the current culture, so the
                // procedure must read the same format that LoadPreAuth passes back.
                cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", System.Data.SqlDbType.VarChar, 10, this.dtOpenDate.DateTime.ToShortDateString()));
                cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", System.Data.SqlDbType.VarChar, 20, this.txtJobCard.Text));
                cmd.Parameters.Add(DbHelper.CreateParameter("@REFERNUM", System.Data.SqlDbType.VarChar, 10, this.txtReferNum.Text));

                // Row n must exist in _netItemsTable. An index at or past Rows.Count throws, and
                // the exception reaches the caller.
                cmd.Parameters.Add(DbHelper.CreateParameter("@SERVICECODE", System.Data.SqlDbType.VarChar, 50, this._netItemsTable.Rows[n]["Service_Code"].ToString()));
                decimal totalCost;
                // A DBNull cell turns into "" through ToString and so falls back to 0. Parsing
                // uses the current culture, so "12.50" parses only where the dot is the decimal
                // separator, and "abc" also becomes 0.
                if (!Decimal.TryParse(this._netItemsTable.Rows[n]["Total_Cost"].ToString(), out totalCost))
                {
                    totalCost = 0;
                }

                // Size 0 is passed for the fixed-length Money and Int parameters, since only the
                // VarChar parameters need a length.
                cmd.Parameters.Add(DbHelper.CreateParameter("@TOTALCOST", System.Data.SqlDbType.Money, 0, totalCost));
                cmd.Parameters.Add(DbHelper.CreateParameter("@INVOICENUM", System.Data.SqlDbType.VarChar, 20, this._netItemsTable.Rows[n]["Invoice_Number"].ToString()));
                cmd.Parameters.Add(DbHelper.CreateParameter("@RENTALVIN", System.Data.SqlDbType.VarChar, 20, this._netItemsTable.Rows[n]["Rental_Vin"].ToString()));
                int rentalDays;
                // Whole numbers only: "3" gives 3, while "3.5", "" or a NULL cell become 0 rather
                // than being rounded.
                if (!int.TryParse(this._netItemsTable.Rows[n]["Rental_Days"].ToString(), out rentalDays))
                {
                    rentalDays = 0;
                }

                cmd.Parameters.Add(DbHelper.CreateParameter("@RENTALDAYS", System.Data.SqlDbType.Int, 0, rentalDays));
                int towDistance;
                // Same fallback as rental days: "120" is sent as 120, and "120.5" or an empty cell
                // is sent as 0.
                if (!int.TryParse(this._netItemsTable.Rows[n]["Towing_Distance"].ToString(), out towDistance))
                {
                    towDistance = 0;
                }

                cmd.Parameters.Add(DbHelper.CreateParameter("@TOWINGDIST", System.Data.SqlDbType.Int, 0, towDistance));
                // Rental reason and additional information are sent as text. A DBNull cell arrives
                // at the procedure as an empty string, not as NULL.
                cmd.Parameters.Add(DbHelper.CreateParameter("@REASONCODE", System.Data.SqlDbType.VarChar, 50, this._netItemsTable.Rows[n]["Rental_Reason"].ToString()));
                cmd.Parameters.Add(DbHelper.CreateParameter("@ADDINFO", System.Data.SqlDbType.VarChar, 50, this._netItemsTable.Rows[n]["Additional_Info"].ToString()));

                // The affected-row count is not read, so an update that matches no stored row
                // finishes without any error here.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the stack trace to this method; the caller
                // receives the failure.
                throw ex;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Same parameters as the update; the row is added instead of being changed.
        /// </summary>
        private void InsertPreAuthNetItem(int n)
        {
            // Nothing here checks whether a row already exists for this service code. The
            // procedure receives exactly the values the update would send.
            SqlConnection cn = new SqlConnection(GWMConfigManager.ConnectionString);

            try
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand(@"EXECUTE Insert_PreAuthNetItem @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM, 
                                                         @SERVICE_CODE = @SERVICECODE, @REFER_NUM = @REFERNUM, @TOTAL_COST = @TOTALCOST, 
                                                         @INVOICE_NUM = @INVOICENUM, @RENTAL_VIN = @RENTALVIN, @RENTAL_DAYS = @RENTALDAYS, 
                                                         @TOWING_DISTANCE = @TOWINGDIST, @RENTAL_REASON = @REASONCODE, @ADDITIONAL_INFO = @ADDINFO", cn);

                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", System.Data.SqlDbType.VarChar, 11, this.cmbBAC.Text));
                // The open date uses ToShortDateString, as in the update, so rows written here
                // carry the same date text that LoadPreAuth passes when it reads them back.
                cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", System.Data.SqlDbType.VarChar, 10, this.dtOpenDate.DateTime.ToShortDateString()));
                cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", System.Data.SqlDbType.VarChar, 20, this.txtJobCard.Text));
                cmd.Parameters.Add(DbHelper.CreateParameter("@REFERNUM", System.Data.SqlDbType.VarChar, 10, this.txtReferNum.Text));

                cmd.Parameters.Add(DbHelper.CreateParameter("@SERVICECODE", System.Data.SqlDbType.VarChar, 50, this._netItemsTable.Rows[n]["Service_Code"].ToString()));
                decimal totalCost;
                // An empty, NULL or non-numeric total cost is inserted as 0, as in the update.
                if (!Decimal.TryParse(this._netItemsTable.Rows[n]["Total_Cost"].ToString(), out totalCost))
                {
                    totalCost = 0;
                }

                cmd.Parameters.Add(DbHelper.CreateParameter("@TOTALCOST", System.Data.SqlDbType.Money, 0, totalCost));
                cmd.Parameters.Add(DbHelper.CreateParameter("@INVOICENUM", System.Data.SqlDbType.VarChar, 20, this._netItemsTable.Rows[n]["Invoice_Number"].ToString()));
                cmd.Parameters.Add(DbHelper.CreateParameter("@RENTALVIN", System.Data.SqlDbType.VarChar, 20, this._netItemsTable.Rows[n]["Rental_Vin"].ToString()));
                int rentalDays;
                // "2" gives 2 rental days; anything that is not a whole number gives 0.
                if (!int.TryParse(this._netItemsTable.Rows[n]["Rental_Days"].ToString(), out rentalDays))
                {
                    rentalDays = 0;
                }

                cmd.Parameters.Add(DbHelper.CreateParameter("@RENTALDAYS", System.Data.SqlDbType.Int, 0, rentalDays));
                int towDistance;
                if (!int.TryParse(this._netItemsTable.Rows[n]["Towing_Distance"].ToString(), out towDistance))
                {
                    towDistance = 0;
                }

                cmd.Parameters.Add(DbHelper.CreateParameter("@TOWINGDIST", System.Data.SqlDbType.Int, 0, towDistance));
                cmd.Parameters.Add(DbHelper.CreateParameter("@REASONCODE", System.Data.SqlDbType.VarChar, 50, this._netItemsTable.Rows[n]["Rental_Reason"].ToString()));
                cmd.Parameters.Add(DbHelper.CreateParameter("@ADDINFO", System.Data.SqlDbType.VarChar, 50, this._netItemsTable.Rows[n]["Additional_Info"].ToString()));

                // As in the update, the affected-row count is ignored.
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The exception goes to the caller, and the finally block below still closes the
                // connection.
                throw ex;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Stores the part at position n of lbP_Parts under the form's repair order key.
        /// </summary>
        private void InsertPreAuthParts(int n)
        {
            // Each call opens and closes its own connection, so storing k parts means k separate
            // connections and procedure calls.
            SqlConnection cn = new SqlConnection(GWMConfigManager.ConnectionString);

            try
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand(@"EXECUTE Insert_PreAuthParts @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM, 
                                                       @PART_NUMBER = @PARTNUMBER", cn);

                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", System.Data.SqlDbType.VarChar, 11, this.cmbBAC.Text));
                cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", System.Data.SqlDbType.VarChar, 10, this.dtOpenDate.DateTime.ToShortDateString()));
                cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", System.Data.SqlDbType.VarChar, 20, this.txtJobCard.Text));
                // Items[n] is passed as an object. After LoadParts these are the raw PartNumber
                // values from the reader. n must be below lbP_Parts.Items.Count, or the indexer
                // throws.
                cmd.Parameters.Add(DbHelper.CreateParameter("@PARTNUMBER", System.Data.SqlDbType.VarChar, 20, this.lbP_Parts.Items[n]));
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Fills the whole form from the stored request for one repair order. Each row overwrites
        /// the fields, so if several rows come back the last one wins, and parts and net items are
        /// loaded once per row.
        /// </summary>
        private void LoadPreAuth(string ro, string roOpenDate, string bac)
        {
            // The arguments, not the form fields, choose the record; the form fields are then
            // overwritten from it.
            SqlConnection cn = new SqlConnection(GWMConfigManager.ConnectionString);

            try
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("EXECUTE Select_PreAuthDetails @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM", cn);

                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", System.Data.SqlDbType.VarChar, 11, bac));
                cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", System.Data.SqlDbType.VarChar, 20, ro));
                // roOpenDate is compared as text of up to 10 characters, so it has to be in the
                // format the write methods stored, which is the culture's short date.
                cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", System.Data.SqlDbType.VarChar, 10, roOpenDate));

				// The reader has its own try block, so it is closed even when a field fails to
				// load, before the outer finally closes the connection.
				SqlDataReader dr = cmd.ExecuteReader();
				try
				{
					while (dr.Read())
					{
						// FillBusinessUnitDropDown adds each unit with its code as the data value
						// and its description as the display text, so assigning the stored code
						// selects the matching unit.
						this.cmbBusinessUnit.Value = dr["BusinessUnit"].ToString();
						// FindString matches by prefix, so the stored code finds its "code -
						// description" item; it returns -1, clearing the selection, when no item
						// starts with it.
						this.cmbTransactionType.SelectedIndex = this.cmbTransactionType.FindString(dr["ClaimType"].ToString());
						// cmbBAC holds plain BAC strings from FillBacList, so the prefix match
						// finds the stored BAC, or else the first BAC that starts with it.
						this.cmbBAC.SelectedIndex = this.cmbBAC.FindString(dr["BAC"].ToString());
						this.txtServiceAgent.Text = dr["DealerName"].ToString();
						this.txtContactName.Text = dr["ContactName"].ToString();
						this.txtPhone.Text = dr["ContactPhone"].ToString();
						// GetDateTime, GetInt32 and GetDecimal throw on a NULL column, and the
						// inner catch then ends the load with the remaining fields unset.
						int ordinal = dr.GetOrdinal("ROOpenDate");
						// The job card is taken from the stored RONum, which can differ from the
						// ro argument only in ways the procedure allows.
						this.txtJobCard.Text = dr["RONum"].ToString();
						// The ordinal was looked up first so that the typed GetDateTime can be
						// used. A NULL open date throws here.
						this.dtOpenDate.DateTime = dr.GetDateTime(ordinal);
						this.txtReferNum.Text = dr["ReferNum"].ToString();
						int num2 = dr.GetOrdinal("MileageIn");
						this.txtVIN.Text = dr["VIN"].ToString();
						// MileageIn must be a non-NULL int. 45000 is shown as "45000", and the box
						// then passes GeneralContinue's odometer check because it is not "0".
						this.txtOdometer.Text = dr.GetInt32(num2).ToString();
						int num3 = dr.GetOrdinal("BaseTime");
						int num4 = dr.GetOrdinal("SuppTime");
						int num5 = dr.GetOrdinal("OLHTime");
						this.txtLaborCode.Text = dr["LaborOp"].ToString();
						// The flags behave as a single choice: only a box whose Tag equals the
						// stored category is checked, and all are cleared when none matches.
						if ((this.chkFlag1.Tag != null) && (this.chkFlag1.Tag.ToString() == dr["ClaimCategory"].ToString()))
						{
							// The Tag null test comes first, so a box without a Tag is always
							// unchecked.
							this.chkFlag1.Checked = true;
						}
						else
						{
							this.chkFlag1.Checked = false;
						}
						if ((this.chkFlag2.Tag != null) && (this.chkFlag2.Tag.ToString() == dr["ClaimCategory"].ToString()))
						{
							this.chkFlag2.Checked = true;
						}
						else
						{
							this.chkFlag2.Checked = false;
						}
						if ((this.chkFlag3.Tag != null) && (this.chkFlag3.Tag.ToString() == dr["ClaimCategory"].ToString()))
						{
							this.chkFlag3.Checked = true;
						}
						else
						{
							this.chkFlag3.Checked = false;
						}
						if ((this.chkFlag4.Tag != null) && (this.chkFlag4.Tag.ToString() == dr["ClaimCategory"].ToString()))
						{
							this.chkFlag4.Checked = true;
						}
						else
						{
							this.chkFlag4.Checked = false;
						}
						if ((this.chkFlag5.Tag != null) && (this.chkFlag5.Tag.ToString() == dr["ClaimCategory"].ToString()))
						{
							this.chkFlag5.Checked = true;
						}
						else
						{
							this.chkFlag5.Checked = false;
						}
						// Base, supplementary and other labor times go straight into the numeric
						// editors as decimals. Any NULL among them throws, and the inner catch
						// ends the load.
						this.txtBaseTime.Value = dr.GetDecimal(num3);
						this.txtSuppTime.Value = dr.GetDecimal(num4);
						this.txtOtherTime.Value = dr.GetDecimal(num5);
						// A blank or whitespace rate type clears the selection directly instead of
						// searching the list.
						if (dr["LaborRateType"].ToString().Trim() != string.Empty)
						{
							// cmbLaborRate items start with the code padded to five characters, so
							// a stored "R" finds "R    - ..." or the first item that begins with
							// R.
							this.cmbLaborRate.SelectedIndex = this.cmbLaborRate.FindString(dr["LaborRateType"].ToString());
						}
						else
						{
							this.cmbLaborRate.SelectedIndex = -1;
						}
						// The category must be found from the complaint code and selected before
						// the code itself, because the code list is built from the selected
						// category.
						string code = this.LookupCustCompCategory(dr["ComplaintCode"].ToString());
						// The category lookup has already run even when the code is empty, but its
						// result is only used when a complaint code is stored.
						if (dr["ComplaintCode"].ToString() != "")
						{
							// LookupCustCompCategory returns only the category code, and the
							// category items start with that code, so the prefix match selects
							// "code - description".
							this.cmbCCC_CustCompCategory.SelectedIndex = this.cmbCCC_CustCompCategory.FindString(code);
							// Selected second, after the category has rebuilt the code list. If
							// the code is not in the rebuilt list, FindString gives -1 and no code
							// is selected.
							this.cmbCCC_CustCompCode.SelectedIndex = this.cmbCCC_CustCompCode.FindString(dr["ComplaintCode"].ToString());
						}
						else
						{
							// With no stored complaint code, code and category are cleared
							// together, so CccContinue treats the section as incomplete unless the
							// transaction takes the ZFAT path.
							this.cmbCCC_CustCompCode.SelectedIndex = -1;
							this.cmbCCC_CustCompCategory.SelectedIndex = -1;
						}

						this.txtCCC_CompDescription.Text = dr["ComplaintDesc"].ToString();
						if (dr["CauseCode"].ToString() != "")
						{
							// Cause codes are matched by prefix against the "code - description"
							// items built in FillCauseCodes.
							this.cmbCCC_CauseCode.SelectedIndex = this.cmbCCC_CauseCode.FindString(dr["CauseCode"].ToString());
						}
						else
						{
							this.cmbCCC_CauseCode.SelectedIndex = -1;
						}
						this.txtCCC_CauseDescription.Text = dr["CauseDesc"].ToString();
						this.txtCCC_CorrectionDescription.Text = dr["CorrectionDesc"].ToString();
						this.txtComments.Text = dr["MiscNotes"].ToString();
						// Free-text fields are copied as they are; a NULL column becomes an empty
						// box.
						this.txtAuthCode.Text = dr["AuthCode"].ToString();
						// Parts and net items use their own connections, since this connection is
						// still busy with the open reader.
						this.LoadParts(ro, roOpenDate, bac);
						// Net items load after parts, and both finish before the stored totals
						// below are assigned.
						this.LoadPreAuthNetItems(ro, roOpenDate, bac);
						// The totals are read only after the parts and net items have loaded, so
						// the values left on screen are the saved totals, not figures worked out
						// from the reloaded lines.
						int num6 = dr.GetOrdinal("LaborTotal");
						int num7 = dr.GetOrdinal("PartsTotal");
						int num8 = dr.GetOrdinal("NetItemTotal");
						int num9 = dr.GetOrdinal("TaxTotal");
						int num10 = dr.GetOrdinal("DeductibleAmount");
						this.txtLaborTotal.Value = dr.GetDecimal(num6);
						this.txtPartsTotal.Value = dr.GetDecimal(num7);
						this.txtNetItemTotal.Value = dr.GetDecimal(num8);
						this.txtTax.Value = dr.GetDecimal(num9);
						// A NULL in any of the five totals throws here, and CalculateTotal is then
						// skipped for that row.
						this.txtDeductible.Value = dr.GetDecimal(num10);
						// The stored totals are loaded first, and the grand total is then derived
						// from them.
						this.CalculateTotal();
					}
				}
				catch (Exception exception)
				{
					// Field-level failures are reported with the key passed in, and the method
					// then goes on to close the reader and the connection.
					modComm.HandleException(exception, ro + " " + roOpenDate + " " + bac);
				}
				finally
				{
					dr.Close();
				}
			}
			catch (Exception exception2)
			{
				// This outer handler covers failures in opening the connection or starting the
				// query, before any field has been touched.
				modComm.HandleException(exception2, ro + " " + roOpenDate + " " + bac);
			}
			finally
			{
				cn.Close();
			}
		}

      

        /// <summary>
        /// Replaces the parts in lbP_Parts with the stored ones.
        /// </summary>
        private void LoadParts(string ro, string roOpenDate, string bac)
        {
            // The list is cleared before connecting, so a failed query leaves it empty rather than
            // showing parts from the previously loaded order.
            this.lbP_Parts.Items.Clear();
            SqlConnection cn = new SqlConnection(GWMConfigManager.ConnectionString);

            try
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("EXECUTE Select_PreAuthParts @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM", cn);

                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", System.Data.SqlDbType.VarChar, 11, bac));
                cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", System.Data.SqlDbType.VarChar, 20, ro));
                cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", System.Data.SqlDbType.VarChar, 10, roOpenDate));
                // The reader is closed in the inner finally and the connection in the outer one,
                // so both are released whether reading succeeds or fails.
                SqlDataReader dr = cmd.ExecuteReader();
                try
                {
                    while (dr.Read())
                    {
                        // Parts are added in the order the procedure returns them, and these
                        // positions are the n values later passed to InsertPreAuthParts.
                        this.lbP_Parts.Items.Add(dr["PartNumber"]);
                    }
                }
                catch (Exception ex)
                {
                    // The error context comes from the form fields, not the arguments, so it can
                    // differ from the order being loaded.
                    modComm.HandleException(ex, this.txtJobCard.Text + " " + this.dtOpenDate.DateTime.ToShortDateString() + " " + this.cmbBAC.Text);
                }
                finally
                {
                    dr.Close();
                }

                this.FillNiList();
            }
            catch (Exception exc)
            {
                modComm.HandleException(exc, this.txtJobCard.Text + " " + this.dtOpenDate.DateTime.ToShortDateString() + " " + this.cmbBAC.Text);
            }
            finally
            {
                cn.Close();
            }
        }

        private void LoadPreAuthNetItems(string ro, string roOpenDate, string bac)
        {
            this.CreateNetItemsDt();
            SqlConnection cn = new SqlConnection(GWMConfigManager.ConnectionString);

            try
            {
                cn.Open();
                // Same three-part key as the header and the parts, so all three queries must agree
                // on the open date text.
                SqlCommand cmd = new SqlCommand("EXECUTE Select_PreAuthNetItems @BAC_CODE = @BAC, @OPEN_DATE = @OPENDATE, @RO = @RONUM", cn);

                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", System.Data.SqlDbType.VarChar, 11, bac));
                cmd.Parameters.Add(DbHelper.CreateParameter("@RONUM", System.Data.SqlDbType.VarChar, 20, ro));
                cmd.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", System.Data.SqlDbType.VarChar, 10, roOpenDate));

                SqlDataReader dr = cmd.ExecuteReader();
                try
                {
                    while (dr.Read())
                    {
                        // A service code "T1" gives the filter "Code = 'T1'", which is matched
                        // against the Code column of _netItemTypes.
                        StringBuilder strFilter = new StringBuilder("Code = '");
                        strFilter.Append(dr["ServiceCode"]);
                        strFilter.Append("'");

                        // The filter is built by plain concatenation, so a ServiceCode containing
                        // a quote breaks the expression. dr2[0] assumes every stored service code
                        // has a row in _netItemTypes; when none matches, the loop stops and the
                        // remaining net items are not loaded.
                        DataRow[] dr2 = this._netItemTypes.Select(strFilter.ToString());
                        // Numeric columns are passed as text, so a NULL TotalCost or RentalDays
                        // arrives at NewRow as "". The description is taken from the matched net
                        // item type.
                        this.NewRow(dr["ServiceCode"].ToString(), dr["TotalCost"].ToString(),
                        dr["AdditionalInfo"].ToString(), dr["TowingDistance"].ToString(),
                        dr["RentalReason"].ToString(), dr["RentalDays"].ToString(),
                        dr["RentalVin"].ToString(), dr["InvoiceNum"].ToString(), dr2[0]["Desc"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    // Errors are reported with the form's current header rather than the
                    // arguments.
                    modComm.HandleException(ex, this.txtJobCard.Text + " " + this.dtOpenDate.DateTime.ToShortDateString() + " " + this.cmbBAC.Text);
                }
                finally
                {
                    dr.Close();
                }

                this.FillNiList();
            }
            catch (Exception exc)
            {
                modComm.HandleException(exc, this.txtJobCard.Text + " " + this.dtOpenDate.DateTime.ToShortDateString() + " " + this.cmbBAC.Text);
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Returns the first matching category for the user's language, or an empty string when
        /// nothing matches or the query fails.
        /// </summary>
        private string LookupCustCompCategory(string custCompCode)
        {
            // The array is created before the try block so that both parameters are built inside
            // it, and a failure there is reported like a query failure.
            SqlParameter[] parameters = new SqlParameter[2];
            try
            {
                parameters[0] = MSSQLDbHelper.CreateSqlParameter("@CODE", System.Data.SqlDbType.VarChar, 5,
                       custCompCode);
                parameters[1] = MSSQLDbHelper.CreateSqlParameter("@LANGUAGE", System.Data.SqlDbType.VarChar, 10,
                       GWMConfigManager.Settings.LanguageCode);

                // Both the code and the language are bound as parameters, and only the categories
                // for the configured language are considered.
                SqlDataReader dr = MSSQLDbHelper.ExecuteReader("SELECT CatagoryCode FROM ComplaintCodes WHERE LanguageCode = @LANGUAGE " +
                    "AND CompCode = @CODE", parameters);

                // The loop body returns on its first pass, so it acts as a single read: the first
                // category found is used and any further rows are ignored.
                while (dr.Read())
                {
                    string category = dr[0].ToString();
                    // The reader is closed before returning because the helper gives it to the
                    // caller to close.
                    dr.Close();
                    return category;
                }
                // Reached only when no row matched. The reader is closed and the method falls
                // through to return the empty string.
                dr.Close();
            }
            catch (Exception ex)
            {
                // A failed lookup is reported under "Complaint Categories" and gives "", so the
                // caller gets no category code.
                modComm.HandleException(ex, "Complaint Categories");
            }
            return "";
        }

        /// <summary>
        /// Lists every BAC in BACInfo, unfiltered, in the order the query returns them.
        /// </summary>
        private void FillBacList()
        {
            SqlConnection cn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                cn.Open();
                // The list is cleared only after the connection opens, so if opening fails the
                // previous items stay.
                this.cmbBAC.Items.Clear();
				SqlCommand cmd = new SqlCommand("SELECT BAC FROM BACInfo ", cn);

                SqlDataReader dr = cmd.ExecuteReader();
                try
                {
                    while (dr.Read())
                    {
                        // Items are plain strings, which is what LoadPreAuth's FindString and
                        // FillBusinessUnitDropDown's SelectedItem.ToString rely on.
                        this.cmbBAC.Items.Add(dr["BAC"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, "BAC Codes");
                }
                finally
                {
                    dr.Close();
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

            // The configured default BAC is selected after the list is filled; when it is not in
            // the list, nothing is selected.
            this.cmbBAC.SelectedItem = GWMConfigManager.Settings.BACCode;
        }

        /// <summary>
        /// Fills the transaction types for the configured language in the padded "code -
        /// description" form.
        /// </summary>
        private void FillTransactionType()
        {
            SqlConnection cn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                cn.Open();
                // As with the BACs, the old items are cleared only after the connection has
                // opened.
                this.cmbTransactionType.Items.Clear();
                SqlCommand cmd = new SqlCommand("SELECT TransactionCode, Description FROM TransactionCodes WHERE LanguageCode = @LANGUAGE", cn);

                cmd.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", System.Data.SqlDbType.VarChar, 10,
                       GWMConfigManager.Settings.LanguageCode));

                SqlDataReader dr = cmd.ExecuteReader();
                try
                {
                    while (dr.Read())
                    {
                        StringBuilder strTransCode = new StringBuilder();
                        // Codes are padded to five characters, then "- " is added, so "AB" plus
                        // "Repair" becomes "AB   - Repair"; CccContinue and the FindString lookups
                        // rely on this prefix.
                        strTransCode.Append(dr[0].ToString().PadRight(5));
                        // PadRight never shortens a string, so a code longer than five characters
                        // keeps its full length: "ABCDEF" gives "ABCDEF- Repair", and the
                        // four-character prefix in CccContinue still reads "ABCD".
                        strTransCode.Append("-".PadRight(2));
                        strTransCode.Append(dr[1]);

                        this.cmbTransactionType.Items.Add(strTransCode.ToString());
                    }
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, "Transaction Codes");
                }

                finally
                {
                    dr.Close();
                }
            }
            catch (Exception exc)
            {
                modComm.HandleException(exc, "Transaction Codes");
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Uses the same padded "code - description" form as the transaction types, so
        /// LoadPreAuth's FindString on the stored rate type matches an item's code.
        /// </summary>
        private void FillLaborRateType()
        {
            SqlConnection cn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                cn.Open();
                // Cleared only after a successful open, as in the other database-backed lists.
                this.cmbLaborRate.Items.Clear();
                SqlCommand cmd = new SqlCommand("SELECT TypeCode, TypeDescription FROM LaborRateType WHERE LanguageCode = @LANGUAGE", cn);

                cmd.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", System.Data.SqlDbType.VarChar, 50,
                       GWMConfigManager.Settings.LanguageCode));

                SqlDataReader dr = cmd.ExecuteReader();
                try
                {
                    while (dr.Read())
                    {
                        StringBuilder strTransCode = new StringBuilder();
                        strTransCode.Append(dr[0].ToString().PadRight(5));
                        strTransCode.Append("-".PadRight(2));
                        strTransCode.Append(dr[1]);

                        this.cmbLaborRate.Items.Add(strTransCode.ToString());
                    }
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, "Labor Rate Codes");
                }

                finally
                {
                    dr.Close();
                }
            }
            catch (Exception exc)
            {
                modComm.HandleException(exc, "Transaction Codes");
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Lists only the business units linked to the currently selected BAC through
        /// BAC_BusinessUnits, so the list depends on cmbBAC being filled and selected first.
        /// </summary>
        private void FillBusinessUnitDropDown()
        {
            SqlConnection cn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                cn.Open();
                // The old units are cleared only after the connection has opened.
                cmbBusinessUnit.Items.Clear();
                SqlCommand cmd = new SqlCommand("SELECT bu.UnitCode, bu.UnitDescription FROM BusinessUnits bu, BAC_BusinessUnits bbu WHERE bbu.BusinessUnit = bu.UnitCode AND bbu.BAC = @BAC", cn);
                // With no BAC selected, an empty code is sent, which is expected to return no
                // business units and leave the list empty.
                if (this.cmbBAC.SelectedItem != null)
                {
                    cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", System.Data.SqlDbType.VarChar, 11, this.cmbBAC.SelectedItem.ToString()));
                }
                else
                {
                    cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", System.Data.SqlDbType.VarChar, 11, string.Empty));
                }

                SqlDataReader dr = cmd.ExecuteReader();
                try
                {
                    while (dr.Read())
                    {
                        // The unit code is stored as the item's data value and the description as
                        // its text, which is what lets LoadPreAuth select a unit by assigning
                        // Value.
                        this.cmbBusinessUnit.Items.Add(dr["UnitCode"].ToString(), dr["UnitDescription"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, "BAC Codes");
                }
                finally
                {
                    dr.Close();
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

        /// <summary>
        /// Entries follow the "code - description" form so that FindString on the stored code
        /// selects them.
        /// </summary>
        private void FillCauseCodes()
        {
            // Built from CacheManager.Causecodes in memory, with no database call. Column 0 is
            // taken as the code and column 1 as the description.
            this.cmbCCC_CauseCode.Items.Clear();

            foreach (DataRow drCache in CacheManager.Causecodes.Rows)
            {
                StringBuilder owDesc = new StringBuilder();
                // A cause row "A1", "Worn" becomes "A1 - Worn", which FindString("A1") selects.
                owDesc.Append(drCache[0]);
                owDesc.Append(" - ");
                owDesc.Append(drCache[1]);

                this.cmbCCC_CauseCode.Items.Add(owDesc.ToString());
            }
        }

        /// <summary>
        /// Category items use the "code - description" form, and FillComplaintCodes parses the code
        /// back out of the selected one.
        /// </summary>
        private void FillComplaintCatagory()
        {
            this.cmbCCC_CustCompCategory.Items.Clear();

            // The categories come from CacheManager.Complaintcategory in its row order, with
            // columns 0 and 1 used as code and description.
            foreach (DataRow drCache in CacheManager.Complaintcategory.Rows)
            {
                StringBuilder owDesc = new StringBuilder();
                owDesc.Append(drCache[0]);
                owDesc.Append(" - ");
                owDesc.Append(drCache[1]);

                this.cmbCCC_CustCompCategory.Items.Add(owDesc.ToString());
            }
        }

        private void FillComplaintCodes()
        {
            this.cmbCCC_CustCompCode.Items.Clear();

            // The category item must contain a hyphen with at least one character before it; a
            // null SelectedItem throws here. Items are built as "code - description", so the code
            // ends one character before the hyphen: for "12 - Engine" the hyphen is at index 3 and
            // Substring(0, 2) gives "12".
            int hyphen = cmbCCC_CustCompCategory.SelectedItem.ToString().IndexOf("-", StringComparison.Ordinal);
            string categoryCode = cmbCCC_CustCompCategory.SelectedItem.ToString().Substring(0, (hyphen - 1)).Trim();
            // The code is put into the filter unquoted, so it is compared as a number against
            // CatagoryCode; a non-numeric code makes Select throw.
            DataRow[] drCodes = CacheManager.Complaintcodes.Select("CatagoryCode=" + categoryCode);

            // Only the codes whose CatagoryCode equals the selected category are added, in their
            // order in the cached table.
            foreach (DataRow drCache in drCodes)
            {
                StringBuilder owDesc = new StringBuilder();
                // A code row "105", "Noise" becomes "105 - Noise", the prefix that LoadPreAuth's
                // FindString on the stored complaint code relies on.
                owDesc.Append(drCache[0]);
                owDesc.Append(" - ");
                owDesc.Append(drCache[1]);

                this.cmbCCC_CustCompCode.Items.Add(owDesc.ToString());
            }

            // Clearing the list leaves SelectedIndex at -1, so the first code of the new category
            // is always selected when at least one exists; with no codes, nothing is selected.
            if (this.cmbCCC_CustCompCode.SelectedIndex < 0 && this.cmbCCC_CustCompCode.Items.Count > 0)
            {
                this.cmbCCC_CustCompCode.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// All five checks run before the result is combined, so every section's Continue button is
        /// refreshed even when an earlier section already fails.
        /// </summary>
        private void CanContinue()
        {
            // Each check also enables or disables its own section button.
            bool gc = this.GeneralContinue();
            bool cc = this.CccContinue();
            bool lc = this.LaborContinue();
            bool nc = this.NetItemsContinue();
            bool pc = Pricing_Continue();

            // Submit is enabled only when all five checks pass. Because net items and pricing
            // always pass, the outcome depends on the general, complaint and labor sections.
            if (gc && cc && lc && nc && pc)
            {
                btnSubmit.Enabled = true;
            }
            else 
            {
                btnSubmit.Enabled = false;
            }
        }
        /// <summary>
        /// Saving needs only the general data, while submitting needs every section, so a partly
        /// completed request can be saved.
        /// </summary>
        private void CanSave()
        {
            // Only the general section decides Save, so incomplete complaint or labor data never
            // blocks a save.
            if (this.GeneralContinue()) 
            {
                btnSave.Enabled = true;
            } else 
            {
                btnSave.Enabled = false;
            }
        }

        private bool GeneralContinue()
        {
            // Each combo needs a selected item. Index 0 counts as selected, so only -1 fails.
            if (this.cmbBAC.SelectedIndex > -1 &&
                  this.cmbTransactionType.SelectedIndex > -1 &&
                  this.cmbBusinessUnit.SelectedIndex > -1 &&
                  this.txtJobCard.Text.Trim() != "")
            {
                // The repair order must have been opened less than 60 days before today; a date
                // exactly 60 days back fails because the comparison is strict.
                if (this.dtOpenDate.DateTime > DateTime.Today.AddDays(-60) &&
                    this.txtContactName.Text.Trim() != "" &&
                    this.txtPhone.Text.Trim() != "(   )    -" &&
                    this.txtVIN.Text.Trim() != string.Empty &&
                    this.txtOdometer.Text.Trim() != "" &&
                    this.txtOdometer.Text.Trim() != "0")
                {
                    // All of these hold: the phone box showing only "(   )    -" counts as empty
                    // while a partial number passes, and an odometer of "0" fails while "00"
                    // passes. Only a lower bound is placed on the open date, so a date later than
                    // today still passes.
                    this.btnG_Continue.Enabled = true;
                    return true;
                }
            }

            // Reached when any header or detail condition fails.
            this.btnG_Continue.Enabled = false;

            return false;
        }

        private bool CccContinue()
        {
            // Substring(0, 4) needs at least four characters in the item; the items are built as a
            // code padded to five characters, so this holds for filled lists.
            if (this.cmbTransactionType.SelectedItem != null &&
                this.cmbTransactionType.SelectedItem.ToString().Substring(0, 4) != "ZFAT")
            {
                // For any transaction other than ZFAT, category, code, cause, and all four
                // descriptions and comments are required.
                if (this.cmbCCC_CustCompCategory.SelectedIndex != -1 &&
                    this.cmbCCC_CustCompCode.SelectedIndex != -1 &&
                    this.txtCCC_CompDescription.Text.Trim() != "" &&
                    this.cmbCCC_CauseCode.SelectedIndex != -1 &&
                    this.txtCCC_CauseDescription.Text.Trim() != "" &&
                    this.txtCCC_CorrectionDescription.Text.Trim() != "" &&
                    this.txtComments.Text.Trim() != "")
                {
                    this.btnCCC_Continue.Enabled = true;
                    return true;
                }
            }
            else if (this.txtCCC_CorrectionDescription.Text.Trim() != "" &&
                     this.txtComments.Text.Trim() != "")
            {
                // Reached both for a ZFAT transaction and when no transaction type is selected at
                // all; in either case only the correction and comments are required.
                this.btnCCC_Continue.Enabled = true;
                return true;
            }

            // Reached when the required fields for the chosen path are incomplete.
            this.btnCCC_Continue.Enabled = false;
            return false;
        }

        private bool LaborContinue()
        {
            // Only a non-blank labor code is required. The times and the rate type are not checked
            // here.
            if (this.txtLaborCode.Text.Trim() != string.Empty)
            {
                this.btnL_Continue.Enabled = true;
                return true;
            }

            this.btnL_Continue.Enabled = false;
            return false;
        }

        /// <summary>
        /// Net items are optional, so this section is always complete.
        /// </summary>
        private bool NetItemsContinue()
        {
            // The section button is enabled unconditionally each time the checks run.
            this.btnNI_Continue.Enabled = true;
            return true;
        }

        /// <summary>
        /// Pricing never blocks submission.
        /// </summary>
        private static bool Pricing_Continue()
        {
            return true;
        }


        /// <summary>
        /// Gives the complaint, cause and correction text boxes their own Cut, Copy and Paste
        /// menus.
        /// </summary>
        private void SetContextMenus()
        {
            // Each description box gets its own menu object, so the three menus do not share items
            // or handlers.
            this.DefineComplaintContextMenu();
            this.DefineCauseContextMenu();
            this.DefineCorrectionContextMenu();
        }

        private void DefineComplaintContextMenu()
        {
            // Assigning a ContextMenu replaces the text box's built-in right-click menu, so these
            // three items are all the user gets there.
            this.txtCCC_CompDescription.ContextMenu = new ContextMenu();
            this.txtCCC_CompDescription.ContextMenu.MenuItems.Add(new MenuItem("Cut"));
            // The handlers are attached by index, so the three items must be added in this order.
            this.txtCCC_CompDescription.ContextMenu.MenuItems[0].Click += new EventHandler(this.CompCutClick);
            this.txtCCC_CompDescription.ContextMenu.MenuItems.Add(new MenuItem("Copy"));
            this.txtCCC_CompDescription.ContextMenu.MenuItems[1].Click += new EventHandler(this.CompCopyClick);
            this.txtCCC_CompDescription.ContextMenu.MenuItems.Add(new MenuItem("Paste"));
            this.txtCCC_CompDescription.ContextMenu.MenuItems[2].Click += new EventHandler(this.CompPasteClick);
        }

        private void CompCutClick(object sender, EventArgs e)
        {
            // Cut acts on the current selection; with nothing selected the text stays unchanged.
            this.txtCCC_CompDescription.Cut();
        }

        private void CompCopyClick(object sender, EventArgs e)
        {
            this.txtCCC_CompDescription.Copy();
        }

        private void CompPasteClick(object sender, EventArgs e)
        {
            // Paste replaces the current selection, or inserts at the caret, with the clipboard's
            // text.
            this.txtCCC_CompDescription.Paste();
        }

        private void DefineCauseContextMenu()
        {
            // Built exactly as the complaint menu, with the handlers again attached by item index.
            this.txtCCC_CauseDescription.ContextMenu = new ContextMenu();
            this.txtCCC_CauseDescription.ContextMenu.MenuItems.Add(new MenuItem("Cut"));
            this.txtCCC_CauseDescription.ContextMenu.MenuItems[0].Click += new EventHandler(this.CauseCutClick);
            this.txtCCC_CauseDescription.ContextMenu.MenuItems.Add(new MenuItem("Copy"));
            this.txtCCC_CauseDescription.ContextMenu.MenuItems[1].Click += new EventHandler(this.CauseCopyClick);
            this.txtCCC_CauseDescription.ContextMenu.MenuItems.Add(new MenuItem("Paste"));
            this.txtCCC_CauseDescription.ContextMenu.MenuItems[2].Click += new EventHandler(this.CausePasteClick);
        }

        private void CauseCutClick(object sender, EventArgs e)
        {
            this.txtCCC_CauseDescription.Cut();
        }

        private void CauseCopyClick(object sender, EventArgs e)
        {
            this.txtCCC_CauseDescription.Copy();
        }

        private void CausePasteClick(object sender, EventArgs e)
        {
            this.txtCCC_CauseDescription.Paste();
        }

        private void DefineCorrectionContextMenu()
        {
            // Built the same way for the correction box; Cut, Copy and Paste must keep positions
            // 0, 1 and 2.
            this.txtCCC_CorrectionDescription.ContextMenu = new ContextMenu();
            this.txtCCC_CorrectionDescription.ContextMenu.MenuItems.Add(new MenuItem("Cut"));
            this.txtCCC_CorrectionDescription.ContextMenu.MenuItems[0].Click += new EventHandler(this.CorrectCutClick);
            this.txtCCC_CorrectionDescription.ContextMenu.MenuItems.Add(new MenuItem("Copy"));
            this.txtCCC_CorrectionDescription.ContextMenu.MenuItems[1].Click += new EventHandler(this.CorrectCopyClick);
            this.txtCCC_CorrectionDescription.ContextMenu.MenuItems.Add(new MenuItem("Paste"));
            this.txtCCC_CorrectionDescription.ContextMenu.MenuItems[2].Click += new EventHandler(this.CorrectPasteClick);
        }

        private void CorrectCutClick(object sender, EventArgs e)
        {
            this.txtCCC_CorrectionDescription.Cut();
        }

        private void CorrectCopyClick(object sender, EventArgs e)
        {
            this.txtCCC_CorrectionDescription.Copy();
        }

        private void CorrectPasteClick(object sender, EventArgs e)
        {
            this.txtCCC_CorrectionDescription.Paste();
        }
    }
}

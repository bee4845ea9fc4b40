/*
 * Configures the parts of the job form that depend on the transaction code. TransactionFlags and
 * LaborTimeFields each open their own connection and query one table. They walk the returned rows
 * in the order the server gives them and fill numbered control slots one by one: up to five flag
 * checkboxes and up to six labor time fields. The form fields _FlagCount and _OtherTimeFieldNum
 * record how many flag rows were read and which time slot holds the "Other" code.
 * AvailableNetItems fills the net item combo from a cached table. The two tab handlers re-run
 * CanSave, and recalculate totals when the user enters pricing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;

using TALRARA.Common;
using Safe.Veltario.Common;


namespace TALRARA.Claim
{
    public partial class FrmJob : System.Windows.Forms.Form
    {
        /// <summary>
        /// Layout can fire many times while the net items page is shown or resized, so CanSave is
        /// re-run on every pass rather than once.
        /// </summary>
        private void TpNetItemsLayout(object sender, LayoutEventArgs e)
        {
            CanSave();
        }
        
        private void TabClaimEntrySelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // Only an exact, case-sensitive match on the tab key "pricing" triggers the work;
            // switching to any other tab does nothing here.
            if (((Infragistics.Win.UltraWinTabControl.TabEventArgs)e).Tab.Key == "pricing")
            {
                // The attachment panel is hidden before CalcTotals and CheckAttachmentRequired
                // run, in that order, each time the pricing tab is selected.
                panAttachment.Visible = false;
                CalcTotals();
                CheckAttachmentRequired();
            }

        }

        /// <summary>
        /// Shows one checkbox per active flag row for the transaction code. Checkboxes are only
        /// switched on here and never hidden, so any hiding must happen elsewhere.
        /// </summary>
        private void TransactionFlags(string transCode)
        {
            // The connection is closed in the outer finally, even when Open or ExecuteReader
            // throws. The reader is closed first, in the inner finally.
            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);

            try
            {
                conn.Open();

                // The embedded line break and spaces are only whitespace to SQL. There is no ORDER
                // BY, so which flag lands in which checkbox follows the order the server returns.
                SqlCommand cmd = new SqlCommand("SELECT TransactionFlag, TransactionDesc FROM TransactionFlags \r\n" +
                                                   "                                                   WHERE TransactionCode = @TRANSCODE AND FieldActiveStatus <> 'NA'", conn);

                // The code travels as a VarChar(5) parameter rather than being pasted into the SQL
                // text.
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@TRANSCODE", SqlDbType.VarChar, 5, transCode));

                SqlDataReader reader = cmd.ExecuteReader();

                try
                {
                    // The count restarts at zero on each call, so it reflects only the rows of
                    // this query.
                    _FlagCount = 0;

                    while (reader.Read())
                    {
                        _FlagCount = _FlagCount + 1;

                        // Row n fills chkG_Flag n: Tag gets the flag code and Text gets the
                        // description. Rows past the fifth still raise _FlagCount but match no
                        // case. With seven rows, _FlagCount ends at 7 and only five boxes are
                        // filled.
                        switch (_FlagCount)
                        {
                            case 1:
                                chkG_Flag1.Tag    = reader["TransactionFlag"].ToString();
                                chkG_Flag1.Text   = reader["TransactionDesc"].ToString();
                                chkG_Flag1.Visible = true;
                                break;
                            case 2:
                                chkG_Flag2.Tag    = reader["TransactionFlag"].ToString();
                                chkG_Flag2.Text   = reader["TransactionDesc"].ToString();
                                chkG_Flag2.Visible = true;
                                break;
                            case 3:
                                chkG_Flag3.Tag    = reader["TransactionFlag"].ToString();
                                chkG_Flag3.Text   = reader["TransactionDesc"].ToString();
                                chkG_Flag3.Visible = true;
                                break;
                            case 4:
                                chkG_Flag4.Tag    = reader["TransactionFlag"].ToString();
                                chkG_Flag4.Text   = reader["TransactionDesc"].ToString();
                                chkG_Flag4.Visible = true;
                                break;
                            case 5:
                                chkG_Flag5.Tag    = reader["TransactionFlag"].ToString();
                                chkG_Flag5.Text   = reader["TransactionDesc"].ToString();
                                chkG_Flag5.Visible = true;
                                break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Read errors are reported under the same caption as connection errors, so the
                    // message does not show which stage failed.
                    modComm.HandleException(exc, "Transaction Flags");
                }
                finally
                {
                    reader.Close();
                }
            }
            catch (Exception exc)
            {
                modComm.HandleException(exc, "Transaction Flags");
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Shows one label and textbox pair per active time row for the transaction code and the
        /// configured language. It also records which slot, if any, carries the "Other" code.
        /// </summary>
        private void LaborTimeFields(string transCode)
        {
            // The slot number is reset before anything can fail, so an error leaves it at 0,
            // meaning no "Other" slot.
            _OtherTimeFieldNum = 0;

            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);

            // InitializeLabor runs before the connection is opened, so it still runs when opening
            // fails.
            InitializeLabor();

            try
            {
                conn.Open();

                // Rows are filtered by the language code from the settings as well as by the
                // transaction code and active status. A language with no rows leaves every slot
                // unfilled.
                SqlCommand cmd = new SqlCommand("SELECT TimeCode, TimeDesc FROM LaborTimeFields WHERE TransactionCode = @TRANSCODE AND LanguageCode = @LANGUAGE AND FieldActiveStatus <> 'NA'", conn);

                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@TRANSCODE", SqlDbType.VarChar, 5, transCode));
                cmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@LANGUAGE", SqlDbType.VarChar, 10, GWMConfigManager.Settings.LanguageCode));

                SqlDataReader reader = cmd.ExecuteReader();

                try
                {
                    // Unlike the flag count, this counter is local and is not kept once the method
                    // ends.
                    int lblCount = 0;

                    while (reader.Read())
                    {
                        lblCount = lblCount + 1;

                        // Row n fills the label text and the textbox Tag of slot n; rows past the
                        // sixth are ignored. A row whose TimeCode is exactly "Other" makes that
                        // textbox read-only and stores its slot number. If rows 2 and 5 both say
                        // "Other", both become read-only but _OtherTimeFieldNum ends at 5.
                        switch (lblCount)
                        {
                            case 1:
                                lblL_Time1.Text      = reader["TimeDesc"].ToString();
                                lblL_Time1.Visible   = true;
                                txtL_Time1.Tag       = reader["TimeCode"].ToString();
                                txtL_Time1.Visible   = true;

                                if (reader["TimeCode"].ToString() == "Other") 
                                {
                                    _OtherTimeFieldNum   = lblCount;
                                    txtL_Time1.ReadOnly  = true;
                                }
                                break;
                            case 2:
                                lblL_Time2.Text      = reader["TimeDesc"].ToString();
                                lblL_Time2.Visible   = true;
                                txtL_Time2.Tag       = reader["TimeCode"].ToString();
                                txtL_Time2.Visible   = true;
                                if (reader["TimeCode"].ToString() == "Other") 
                                {
                                    _OtherTimeFieldNum   = lblCount;
                                    txtL_Time2.ReadOnly  = true;
                                }
                                break;
                            case 3:
                                lblL_Time3.Text      = reader["TimeDesc"].ToString();
                                lblL_Time3.Visible   = true;
                                txtL_Time3.Tag       = reader["TimeCode"].ToString();
                                txtL_Time3.Visible   = true;
                                if (reader["TimeCode"].ToString() == "Other") 
                                {
                                    _OtherTimeFieldNum   = lblCount;
                                    txtL_Time3.ReadOnly  = true;
                                }
                                break;
                            case 4:
                                lblL_Time4.Text      = reader["TimeDesc"].ToString();
                                lblL_Time4.Visible   = true;
                                txtL_Time4.Tag       = reader["TimeCode"].ToString();
                                txtL_Time4.Visible   = true;
                                if (reader["TimeCode"].ToString() == "Other") 
                                {
                                    _OtherTimeFieldNum   = lblCount;
                                    txtL_Time4.ReadOnly  = true;
                                }
                                break;
                            case 5:
                                lblL_Time5.Text      = reader["TimeDesc"].ToString();
                                lblL_Time5.Visible   = true;
                                txtL_Time5.Tag       = reader["TimeCode"].ToString();
                                txtL_Time5.Visible   = true;
                                if (reader["TimeCode"].ToString() == "Other") 
                                {
                                    _OtherTimeFieldNum   = lblCount;
                                    txtL_Time5.ReadOnly  = true;
                                }
                                break;
                            case 6:
                                lblL_Time6.Text      = reader["TimeDesc"].ToString();
                                lblL_Time6.Visible   = true;
                                txtL_Time6.Tag       = reader["TimeCode"].ToString();
                                txtL_Time6.Visible   = true;
                                if (reader["TimeCode"].ToString() == "Other") 
                                {
                                    _OtherTimeFieldNum   = lblCount;
                                    txtL_Time6.ReadOnly  = true;
                                }
                                break;
                        }
                    }

                    // The other-time group box is shown only when some slot matched "Other". If
                    // reading throws partway, this step is skipped and the box keeps its previous
                    // visibility.
                    if (_OtherTimeFieldNum != 0)
                        gbL_OtherTime.Visible = true;
                    else
                        gbL_OtherTime.Visible = false;
                }
                catch (Exception exc)
                {
                    modComm.HandleException(exc, "Labor Times");
                }
                finally
                {
                    reader.Close();
                }
            }
            catch (Exception exc)
            {
                modComm.HandleException(exc, "Labor Times");
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the net item type list from the cached codes table, sorted by description.
        /// </summary>
        private void AvailableNetItems(string transCode)
        {
            cmbNI_NetItemType.Items.Clear();
            DataView dv;

            // Sorting a view of a copy leaves the default view of the cached table itself
            // unsorted.
            dv = CacheManager.Netitemcodes.Copy().DefaultView;
            dv.Sort = "NetItemDescription";

            foreach (DataRowView dataRowView in dv)
            {
                // Column 0 becomes the item's stored value and column 1 its displayed text, both
                // trimmed. This relies on column position, not column name.
                cmbNI_NetItemType.Items.Add(dataRowView[0].ToString().Trim(), dataRowView[1].ToString().Trim());
            }
        }
    }
}

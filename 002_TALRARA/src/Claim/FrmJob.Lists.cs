/*
 * Fills and drives the job form's lists, flags and tabs: transaction types, job status, labor
 * rates, cause and complaint codes and technicians come from CacheManager tables, the DMSAccess
 * object or SQL Server queries. Setup methods such as InitializeGeneral, ResetTransactionFlags and
 * the Define...ContextMenu methods put controls into a known state. Event handlers then keep
 * related controls in step, calling CanSave when a cause, complaint or correction control loses
 * focus. Every DMSAccess call is made in a fresh AppDomain that is unloaded once the call
 * finishes. SaveLaborTimes turns the labor tab's inputs into SERVICELABOR rows on _ROData.
 */
using System;
using System.Data;
using System.Text;
using System.Net.Mime;
using System.Reflection;
using System.Windows.Forms;
using TALRARA.DMS;
using Infragistics.Win.UltraWinMaskedEdit;
using TALRARA.Common;
using System.Data.SqlClient;


namespace TALRARA.Claim
{
	public partial class FrmJob : Form
  	{
        
        /// <summary>
        /// Makes Flag2 exclusive: checking it unchecks the other four flags. Unchecking them runs
        /// their own handlers, which do nothing because their boxes are no longer checked.
        /// </summary>
        void ChkGFlag2CheckedChanged(object sender, EventArgs e)
		{
			if (chkG_Flag2.Checked) {
				chkG_Flag1.Checked = false;
				chkG_Flag3.Checked = false;
				chkG_Flag4.Checked = false;
				chkG_Flag5.Checked = false;
			}
		}

		
		/// <summary>
		/// Same exclusive rule for Flag3.
		/// </summary>
		void ChkGFlag3CheckedChanged(object sender, EventArgs e)
		{
			if (chkG_Flag3.Checked) {
				chkG_Flag2.Checked = false;
				chkG_Flag1.Checked = false;
				chkG_Flag4.Checked = false;
				chkG_Flag5.Checked = false;
			}
		}

		
		/// <summary>
		/// Same exclusive rule for Flag4.
		/// </summary>
		void ChkGFlag4CheckedChanged(object sender, EventArgs e)
		{
			if (chkG_Flag4.Checked) {
				chkG_Flag2.Checked = false;
				chkG_Flag3.Checked = false;
				chkG_Flag1.Checked = false;
				chkG_Flag5.Checked = false;
			}
		}

		
		/// <summary>
		/// Same exclusive rule for Flag5.
		/// </summary>
		void ChkGFlag5CheckedChanged(object sender, EventArgs e)
		{
			if (chkG_Flag5.Checked) {
				chkG_Flag2.Checked = false;
				chkG_Flag3.Checked = false;
				chkG_Flag4.Checked = false;
				chkG_Flag1.Checked = false;
			}
		}
        
		/// <summary>
		/// Binds the job status combo to a copy of the cached table, using its "value" and
		/// "display" columns.
		/// </summary>
		private void FillJobStatus()
		{
			cmbG_JobStatus.Sorted = false;
			
			// The source is cleared first so the member names change while the combo is unbound
			// and not against the old table.
			cmbG_JobStatus.DataSource = null;
			
			cmbG_JobStatus.ValueMember = "value";
			cmbG_JobStatus.DisplayMember = "display";
			
			cmbG_JobStatus.DataSource = CacheManager.JOBSTATUS.Copy();
		}
		
		/// <summary>
		/// Loads the labor rate list through a DMSAccess instance created in its own AppDomain,
		/// binding "llv" as the value and "desc" as the text.
		/// </summary>
		private void FillLaborRate()
		{
			var appDomain = AppDomain.CreateDomain("Read DMS Files");
			var className = typeof(DMSAccess).FullName;
			if (className != null) {
				var dmsAccess = (DMSAccess)appDomain.CreateInstanceAndUnwrap(Assembly.GetExecutingAssembly().FullName, className);
				cmbL_LaborRate.Sorted = false;
				cmbL_LaborRate.DataSource = null;
				cmbL_LaborRate.ValueMember = "llv";
				cmbL_LaborRate.DisplayMember = "desc";
				var dt = dmsAccess.LaborRates();
				// The table is copied before the domain is unloaded below, so the combo is bound
				// to a table made in this method.
				cmbL_LaborRate.DataSource = dt.Copy();
			}
			
			AppDomain.Unload(appDomain);
		}

        /// <summary>
        /// Rebuilds the transaction type list as "code - description" items from the cached table.
        /// Column 0 is the code and column 1 the description.
        /// </summary>
        private void FillTransactionType()
        {
            cmbG_TransactionType.Items.Clear();

            StringBuilder sb;
            foreach (DataRow row in CacheManager.Transactiontype.Rows)
            {
                // These two codes are listed only if DataElementsExist finds active data elements
                // for them. Every other code is always listed.
                if (row[0].ToString() == "ZACD" || row[0].ToString() == "ZBAT")
                {
                    DataElementsExist(row[0].ToString(), row[1].ToString());
                }
                else
                {
                    sb = new StringBuilder();
                    // The code is padded to five characters and followed by "- ". For example,
                    // code "X1" with description "Repair" becomes "X1   - Repair".
                    sb.Append(row[0].ToString().PadRight(5));
                    sb.Append("-".PadRight(2));
                    sb.Append(row[1].ToString());
                    cmbG_TransactionType.Items.Add(sb.ToString());
                }
            }

        }
        /// <summary>
        /// Finds the auth code whose description, trimmed and lower-cased, is "waive deductible"
        /// and stores its code in the checkbox Tag. If several rows match, the last one wins. If
        /// none match, the Tag is left as it was.
        /// </summary>
        private void SetupAuthCodes()
        {
            foreach (DataRow row in CacheManager.Authcodes.Rows)
            {
                string s = row[1].ToString().Trim().ToLower();
                switch (s)
                {
                    case "waive deductible":
                        chkG_WaiveDeductible.Tag = row[0].ToString();
                        break;
                    
                }
            }
        }

        /// <summary>
        /// Adds the transaction type to cmbG_TransactionType only when DataElements has at least
        /// one row for the code with an empty TransFlag and a FieldActiveStatus other than 'NA'.
        /// Errors are passed to modComm.HandleException and the item is not added.
        /// </summary>
        private void DataElementsExist(string transactionCode, string transactionDesc)
        {
            var conn = new SqlConnection(GWMConfigManager.ConnectionString);


            try
            {
                conn.Open();

                var sqlComm = new SqlCommand(@"SELECT DataElement, FieldActiveStatus FROM DataElements WHERE TransCode = @TRANSCODE 
                                                            AND TransFlag = @TRANSFLAG AND FieldActiveStatus <> 'NA'", conn);
                sqlComm.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@TRANSCODE", SqlDbType.VarChar, 5, transactionCode));
                sqlComm.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@TRANSFLAG", SqlDbType.VarChar, 5, string.Empty));

                SqlDataReader sqlReader = sqlComm.ExecuteReader();

                // The inner finally closes the reader and the outer finally closes the connection,
                // so both are released even when a step fails.
                try
                {
                    if (sqlReader.HasRows)
                    {
                        var sb = new StringBuilder();
                        sb.Append(transactionCode.PadRight(5));
                        sb.Append("-".PadRight(2));
                        sb.Append(transactionDesc);
                        cmbG_TransactionType.Items.Add(sb.ToString());
                    }
                }
                catch (Exception ex)
                {
                    modComm.HandleException(ex, "Transaction Flags");
                }
                finally
                {
                    sqlReader.Close();
                }
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "Transaction Flags");
            }
            finally
            {
                conn.Close();
            }
        }

		/// <summary>
		/// Gives the wholesale comment box a Cut/Copy/Paste menu. The handlers are attached by
		/// index, so they depend on the order in which the items are added.
		/// </summary>
		private void DefineWholesaleCommContextMenu()
		{
			txtG_WholesaleComm.ContextMenu = new ContextMenu();
			txtG_WholesaleComm.ContextMenu.MenuItems.Add(new MenuItem("Cut"));
			txtG_WholesaleComm.ContextMenu.MenuItems[0].Click += WcCutClick;
			
			txtG_WholesaleComm.ContextMenu.MenuItems.Add(new MenuItem("Copy"));
			txtG_WholesaleComm.ContextMenu.MenuItems[1].Click += WcCopyClick;

			txtG_WholesaleComm.ContextMenu.MenuItems.Add(new MenuItem("Paste"));
			txtG_WholesaleComm.ContextMenu.MenuItems[2].Click += WcPasteClick;
		}

		
		void WcCutClick(object sender, EventArgs e)
		{
			txtG_WholesaleComm.Cut();
		}

		
		void WcCopyClick(object sender, EventArgs e)
		{
			txtG_WholesaleComm.Copy();
		}

		
		void WcPasteClick(object sender, EventArgs e)
		{
			txtG_WholesaleComm.Paste();
		}

		/// <summary>
		/// Same Cut/Copy/Paste menu for the pre-authorization comment box.
		/// </summary>
		private void DefinePreauthCommContextMenu()
		{
			txtG_PreAuthComments.ContextMenu = new ContextMenu();
			txtG_PreAuthComments.ContextMenu.MenuItems.Add(new MenuItem("Cut"));
			txtG_PreAuthComments.ContextMenu.MenuItems[0].Click += PacCutClick;
			
			txtG_PreAuthComments.ContextMenu.MenuItems.Add(new MenuItem("Copy"));
			txtG_PreAuthComments.ContextMenu.MenuItems[1].Click += PacCopyClick;

			txtG_PreAuthComments.ContextMenu.MenuItems.Add(new MenuItem("Paste"));
			txtG_PreAuthComments.ContextMenu.MenuItems[2].Click += PacPasteClick;
		}

		
		void PacCutClick(object sender, EventArgs e)
		{
			txtG_PreAuthComments.Cut();
		}

		
		void PacCopyClick(object sender, EventArgs e)
		{
			txtG_PreAuthComments.Copy();
		}

		
		void PacPasteClick(object sender, EventArgs e)
		{
			txtG_PreAuthComments.Paste();
		}

		/// <summary>
		/// Same Cut/Copy/Paste menu for the general comment box.
		/// </summary>
		private void DefineCommContextMenu()
		{
			txtG_Comments.ContextMenu = new ContextMenu();
			txtG_Comments.ContextMenu.MenuItems.Add(new MenuItem("Cut"));
			txtG_Comments.ContextMenu.MenuItems[0].Click += CCutClick;
			
			txtG_Comments.ContextMenu.MenuItems.Add(new MenuItem("Copy"));
			txtG_Comments.ContextMenu.MenuItems[1].Click += CCopyClick;

			txtG_Comments.ContextMenu.MenuItems.Add(new MenuItem("Paste"));
			txtG_Comments.ContextMenu.MenuItems[2].Click += CPasteClick;
		}

		
		void CCutClick(object sender, EventArgs e)
		{
			txtG_Comments.Cut();
		}

		
		void CCopyClick(object sender, EventArgs e)
		{
			txtG_Comments.Copy();
		}

		
		void CPasteClick(object sender, EventArgs e)
		{
			txtG_Comments.Paste();
		}

		/// <summary>
		/// Same Cut/Copy/Paste menu for the self-authorization comment box.
		/// </summary>
		private void DefineSelfAuthCommContextMenu()
		{
			txtG_SelfAuthComm.ContextMenu = new ContextMenu();
			txtG_SelfAuthComm.ContextMenu.MenuItems.Add(new MenuItem("Cut"));
			txtG_SelfAuthComm.ContextMenu.MenuItems[0].Click += SacCutClick;
			
			txtG_SelfAuthComm.ContextMenu.MenuItems.Add(new MenuItem("Copy"));
			txtG_SelfAuthComm.ContextMenu.MenuItems[1].Click += SacCopyClick;

			txtG_SelfAuthComm.ContextMenu.MenuItems.Add(new MenuItem("Paste"));
			txtG_SelfAuthComm.ContextMenu.MenuItems[2].Click += SacPasteClick;
		}
		
		void SacCutClick(object sender, EventArgs e)
		{
			txtG_SelfAuthComm.Cut();
		}

		
		void SacCopyClick(object sender, EventArgs e)
		{
			txtG_SelfAuthComm.Copy();
		}

		
		void SacPasteClick(object sender, EventArgs e)
		{
			txtG_SelfAuthComm.Paste();
		}

		/// <summary>
		/// Hides all five transaction flag boxes and clears their text, Tag and check state.
		/// SetCheckBoxByTag later compares against these Tags.
		/// </summary>
		private void ResetTransactionFlags()
		{
			chkG_Flag1.Visible = false;
			chkG_Flag1.Text = string.Empty;
			chkG_Flag1.Tag = string.Empty;
			chkG_Flag1.Checked =  false;
			
			chkG_Flag2.Visible = false;
			chkG_Flag2.Text = string.Empty;
			chkG_Flag2.Tag = string.Empty;
			chkG_Flag2.Checked =  false;
									
			chkG_Flag3.Visible = false;
			chkG_Flag3.Text = string.Empty;
			chkG_Flag3.Tag = string.Empty;
			chkG_Flag3.Checked =  false;
									
			chkG_Flag4.Visible = false;
			chkG_Flag4.Text = string.Empty;
			chkG_Flag4.Tag = string.Empty;
			chkG_Flag4.Checked =  false;
			
			chkG_Flag5.Visible = false;
			chkG_Flag5.Text = string.Empty;
			chkG_Flag5.Tag = string.Empty;
			chkG_Flag5.Checked =  false;
		}

		/// <summary>
		/// Replaces the SERVICELABOR rows for this job line. One BASE row is always written, then
		/// one row for each filled typed time box, then every row in _OtherLaborTimeTable.
		/// </summary>
		private void SaveLaborTimes(string lineNumber)
		{
			//delete the existing rows that match this job
			_ROData.RemoveLaborForJob(Convert.ToInt16(lineNumber));
			
			decimal dValue = GetDecimal(txtL_BaseLaborTime.Text);
			DataRow dr = _ROData.SERVICELABOR.NewRow();
			dr["Line_Number"] = lineNumber;
			dr["RONum"] = _ROData.RONUM;
			dr["BAC"] = _ROData.BAC;
			dr["ROOpenDate"] = _ROData.ROOPENDATE;
			// The BASE row is added even when the base time parses to 0. It is the only row that
			// gets a Time_Code.
			dr["Time_Type"] = "BASE";
			dr["Time"] = dValue;
			dr["Time_Code"] = txtL_LaborCode.Text;
			_ROData.SERVICELABOR.Rows.Add(dr);

			//Labor Time 1
			dValue = GetDecimal(txtL_Time1.Text);
			// A time box makes a row only when its Tag names a time type other than "Other" and
			// its value is not zero. For example, a Tag of "X" with text "$1.5" gives a row with
			// Time_Type "X" and Time 1.5. Times of type "Other" come from _OtherLaborTimeTable
			// instead.
			if (txtL_Time1.Tag != null && txtL_Time1.Tag.ToString() != string.Empty && txtL_Time1.Tag.ToString() != "Other" && dValue != 0) {
				dr = _ROData.SERVICELABOR.NewRow();
				dr["RONum"] = _ROData.RONUM;
				dr["BAC"] = _ROData.BAC;
				dr["ROOpenDate"] = _ROData.ROOPENDATE;
				dr["Line_Number"] = lineNumber;
				dr["Time_Type"] = txtL_Time1.Tag;
				dr["Time"] = dValue;
				_ROData.SERVICELABOR.Rows.Add(dr);
			}
				
			//Labor Time 2
			dValue = GetDecimal(txtL_Time2.Text);
			if (txtL_Time2.Tag != null && txtL_Time2.Tag.ToString() != string.Empty && txtL_Time2.Tag.ToString() != "Other" && dValue != 0) {
				dr = _ROData.SERVICELABOR.NewRow();
				dr["RONum"] = _ROData.RONUM;
				dr["BAC"] = _ROData.BAC;
				dr["ROOpenDate"] = _ROData.ROOPENDATE;
				dr["Line_Number"] = lineNumber;
				dr["Time_Type"] = txtL_Time2.Tag;
				dr["Time"] = dValue;
				_ROData.SERVICELABOR.Rows.Add(dr);
			}
				
			//Labor Time 3
			dValue = GetDecimal(txtL_Time3.Text);
			if (txtL_Time3.Tag != null && txtL_Time3.Tag.ToString() != string.Empty && txtL_Time3.Tag.ToString() != "Other" && dValue != 0) {
				dr = _ROData.SERVICELABOR.NewRow();
				dr["RONum"] = _ROData.RONUM;
				dr["BAC"] = _ROData.BAC;
				dr["ROOpenDate"] = _ROData.ROOPENDATE;
				dr["Line_Number"] = lineNumber;
				dr["Time_Type"] = txtL_Time3.Tag;
				dr["Time"] = dValue;
				_ROData.SERVICELABOR.Rows.Add(dr);
			}
				
			//Labor Time 4
			dValue = GetDecimal(txtL_Time4.Text);
			if (txtL_Time4.Tag != null && txtL_Time4.Tag.ToString() != string.Empty && txtL_Time4.Tag.ToString() != "Other" && dValue != 0) {
				dr = _ROData.SERVICELABOR.NewRow();
				dr["RONum"] = _ROData.RONUM;
				dr["BAC"] = _ROData.BAC;
				dr["ROOpenDate"] = _ROData.ROOPENDATE;
				dr["Line_Number"] = lineNumber;
				dr["Time_Type"] = txtL_Time4.Tag;
				dr["Time"] = dValue;
				_ROData.SERVICELABOR.Rows.Add(dr);
			}
				
			//Labor Time 5
			dValue = GetDecimal(txtL_Time5.Text);
			if (txtL_Time5.Tag != null && txtL_Time5.Tag.ToString() != string.Empty && txtL_Time5.Tag.ToString() != "Other" && dValue != 0) {
				dr = _ROData.SERVICELABOR.NewRow();
				dr["RONum"] = _ROData.RONUM;
				dr["BAC"] = _ROData.BAC;
				dr["ROOpenDate"] = _ROData.ROOPENDATE;
				dr["Line_Number"] = lineNumber;
				dr["Time_Type"] = txtL_Time5.Tag;
				dr["Time"] = dValue;
				_ROData.SERVICELABOR.Rows.Add(dr);
			}
				
			//Labor Time 6
			dValue = GetDecimal(txtL_Time6.Text);
			if (txtL_Time6.Tag != null && txtL_Time6.Tag.ToString() != string.Empty && txtL_Time6.Tag.ToString() != "Other" && dValue != 0) {
				
				dr = _ROData.SERVICELABOR.NewRow();
				dr["RONum"] = _ROData.RONUM;
				dr["BAC"] = _ROData.BAC;
				dr["ROOpenDate"] = _ROData.ROOPENDATE;
				dr["Line_Number"] = lineNumber;
				dr["Time_Type"] = txtL_Time6.Tag;
				dr["Time"] = dValue;
				_ROData.SERVICELABOR.Rows.Add(dr);
			}
					
			//now save the other time rows
			foreach (DataRow row in _OtherLaborTimeTable.Rows) {
				// ImportRow keeps each row's values and row state rather than creating a new added
				// row.
				_ROData.SERVICELABOR.ImportRow(row);
			}
		}
		
		/// <summary>
		/// Parses a currency-like string leniently, returning 0 when it cannot be parsed. Every "$"
		/// is removed and the rest trimmed, so " $12.50 " gives 12.50 and "abc" or "" gives 0.
		/// </summary>
		private decimal GetDecimal(string value)
		{
			//first remove the dollar sign if any
			value = value.Replace("$", "");
			value = value.Trim();
			decimal decval;
			// decimal.TryParse uses the current culture with number style, so thousands separators
			// and a leading sign are accepted.
			if (decimal.TryParse(value, out decval)) {
				return decval;
			}
			return 0;
		}

		/// <summary>
		/// Hides the optional general-tab fields (carrier, damage code, receipt, original install
		/// date), then the comment controls.
		/// </summary>
		private void InitializeGeneral()
		{
			lblG_Carrier.Visible = false;
			txtG_Carrier.Visible = false;
			
			txtG_DamageCode.Visible = false;
			lblG_DamageCode.Visible = false;

			dtG_ReceiptDate.Visible = false;
			lblG_ReceiptDate.Visible = false;
			txtG_ReceiptNum.Visible = false;
			lblG_ReceiptNum.Visible = false;
			
			lblG_OrigInstallDate.Visible = false;
			dtG_OrigInstallDate.Visible = false;
			
			InitializeComments();
		}
		
		/// <summary>
		/// Hides every comment-type control, including the auth code entry and its add and delete
		/// buttons.
		/// </summary>
		private void InitializeComments()
		{
			cmbG_CommentsType.Visible = false;
			
			txtG_PreAuthComments.Visible = false;
			lblG_PreAuthComments.Visible = false;
			
			txtG_PreAuthNum.Visible = false;
			lblG_PreAuthNum.Visible = false;
			
			txtG_WholesaleComm.Visible = false;
			lblG_WholesaleComm.Visible = false;
			
			txtG_Comments.Visible = false;
			lblG_Comments.Visible = false;
			
			chkG_WaiveDeductible.Visible = false;
			lblAuthCode.Visible = false;
			txtAuthCode.Visible = false;

			btnAddCode.Visible = false;
			btnDeleteCode.Visible = false;
		}
		
		/// <summary>
		/// Maps a stored comment type code, case- and space-insensitive, to its combo entry. Any
		/// other value selects "General".
		/// </summary>
		private void SetCommentsType(string value)
		{
			switch (value.Trim().ToUpper()) {
					
				case "GMAUTH":
					// FindString matches the first item that starts with the text, ignoring case.
					// When nothing matches it returns -1, which leaves the combo with no
					// selection.
					cmbG_CommentsType.SelectedIndex = cmbG_CommentsType.FindString("GM Authorization");
					break;
					
				case "SELF":
					cmbG_CommentsType.SelectedIndex = cmbG_CommentsType.FindString("Service Agent Self Authorization");
					break;
					
				case "GMPREAUTH":
					cmbG_CommentsType.SelectedIndex = cmbG_CommentsType.FindString("GM Pre-Repair Authorization");
					break;
					
				default:
					cmbG_CommentsType.SelectedIndex = cmbG_CommentsType.FindString("General");
					break;
			}
		}
		
		/// <summary>
		/// Checks the flag box whose Tag equals the claim category and unchecks the rest, because
		/// trueOnly is false.
		/// </summary>
		private void SetTransactionFlags(string claimcategory)
		{
			SetCheckBoxByTag(claimcategory, ref chkG_Flag1, false);
			SetCheckBoxByTag(claimcategory, ref chkG_Flag2, false);
			SetCheckBoxByTag(claimcategory, ref chkG_Flag3, false);
			SetCheckBoxByTag(claimcategory, ref chkG_Flag4, false);
			SetCheckBoxByTag(claimcategory, ref chkG_Flag5, false);
		}
		
		/// <summary>
		/// Compares the trimmed Tag with the given tag, ignoring case. A match checks the box.
		/// Otherwise the box is unchecked unless trueOnly is set. A box with no Tag is left
		/// untouched.
		/// </summary>
		private void SetCheckBoxByTag(string tag, ref CheckBox cb, bool trueOnly)
		{
			if (cb.Tag == null) return;
			
			if (string.Compare(tag, cb.Tag.ToString().Trim(), StringComparison.OrdinalIgnoreCase) == 0) {
				cb.Checked = true;
			} else {
				if (!trueOnly) {
					cb.Checked = false;
				}
			}
		}

		/// <summary>
		/// Each change of labor rate opens a new AppDomain, asks DMSAccess for the rate of the
		/// selected "llv" value, shows it in txtL_LaborRate, and unloads the domain.
		/// </summary>
		private void CmbLLaborRateSelectedIndexChanged(object sender, EventArgs e)
		{
			var appDomain = AppDomain.CreateDomain("Read DMS Files");
			var className = typeof(DMSAccess).FullName;
			if (className != null) {
				var dmsAccess = (DMSAccess)appDomain.CreateInstanceAndUnwrap(Assembly.GetExecutingAssembly().FullName, className);
				txtL_LaborRate.Value = dmsAccess.GetLaborRate((string)cmbL_LaborRate.SelectedValue, DMSIGM._SB.S, DMSIGM._CWI.W);
			}
			
			AppDomain.Unload(appDomain);
		}

		
		/// <summary>
		/// Moves to the first enabled tab among indexes 2 to 5. If none is enabled, the current tab
		/// stays selected.
		/// </summary>
		void BtnCCCContinueClick(object sender, EventArgs e)
		{
			var tabs = tabClaimEntry.Tabs;
			if (tabs[2].Enabled) {
				tabClaimEntry.SelectedTab = tabs[2];
			} else if (tabs[3].Enabled) {
				tabClaimEntry.SelectedTab = tabs[3];
			} else if (tabs[4].Enabled) {
				tabClaimEntry.SelectedTab = tabs[4];
			} else if (tabs[5].Enabled) {
				tabClaimEntry.SelectedTab = tabs[5];
			}	
		}

		
		/// <summary>
		/// Returns to the first tab only when it is enabled.
		/// </summary>
		void BtnCCCBackClick(object sender, EventArgs e)
		{
			var tabs = tabClaimEntry.Tabs;
			if (tabs[0].Enabled) {
				tabClaimEntry.SelectedTab = tabs[0];
			}				
		}

		
		/// <summary>
		/// Clears the cause, complaint and correction inputs. Setting the category index to -1 is
		/// handled by CmbCCCCustCompCategorySelectedIndexChanged, which clears the complaint code
		/// selection.
		/// </summary>
		void BtnCCCClearClick(object sender, EventArgs e)
		{
			cmbCCC_CauseCode.SelectedIndex = -1;
			txtCCC_CauseDescription.Text = string.Empty;
			cmbCCC_CustCompCategory.SelectedIndex = -1;
			txtCCC_CompDescription.Text = string.Empty;
			txtCCC_CorrectionDescription.Text = string.Empty;
			cmbCCC_TechNum.SelectedIndex = -1;
			chkCCC_AddOn.Checked = false;
		}

		
		/// <summary>
		/// Opens the story split dialog, prefilled with the DMS job story for this repair order's
		/// original job number. If DMS returns an empty story, the current complaint text is used.
		/// The domain stays loaded until the modal dialog closes.
		/// </summary>
		void BtnSplitStoryClick(object sender, EventArgs e)
		{
			var appDomain = AppDomain.CreateDomain("Read DMS Files");			
			var className = typeof(DMSAccess).FullName;
			if (className != null) {
				var dmsAccess = (DMSAccess)appDomain.CreateInstanceAndUnwrap(Assembly.GetExecutingAssembly().FullName, className);
				var frmStorySplit = new Edit.FrmJobStorySplit();
				
				DataRow dr = _ROData.GetJobDataRow(_LineNumber);
				// The dialog shows only the parts whose fields are visible on this form.
				frmStorySplit.txtComplaint.Visible = txtCCC_CompDescription.Visible ;
				frmStorySplit.txtCause.Visible = txtCCC_CauseDescription.Visible;
				frmStorySplit.txtCure.Visible = txtCCC_CorrectionDescription.Visible;
				// OrigJobNum is cast straight to int, so the job row must hold an integer there.
				frmStorySplit.STORY = dmsAccess.GetJobStory(_ROData.RONUM, (int)dr["OrigJobNum"]);
				if (frmStorySplit.STORY == string.Empty) {
					frmStorySplit.STORY = txtCCC_CompDescription.Text;
				}
				frmStorySplit.ShowDialog(this);
				// Any result other than Cancel overwrites all three description boxes with the
				// dialog's split text.
				if (frmStorySplit.DialogResult != DialogResult.Cancel) {
					txtCCC_CompDescription.Text = frmStorySplit.COMPLAINT;
					txtCCC_CauseDescription.Text = frmStorySplit.CAUSE;
					txtCCC_CorrectionDescription.Text = frmStorySplit.CURE;
					
				}
			}
			AppDomain.Unload(appDomain);
		}

		
		/// <summary>
		/// Reloads the complaint codes for a newly chosen category, or clears the code selection
		/// when no category is selected.
		/// </summary>
		void CmbCCCCustCompCategorySelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmbCCC_CustCompCategory.SelectedIndex != -1) {
				FillComplaintCodes();
			} else {
				cmbCCC_CustCompCode.SelectedIndex = -1;
			}
		}

		
		/// <summary>
		/// This handler and each Leave handler below call CanSave when their control loses focus.
		/// </summary>
		void CmbCCCCustCompCategoryLeave(object sender, EventArgs e)
		{
			CanSave();
		}

		
		void CmbCCCCustCompCodeLeave(object sender, EventArgs e)
		{
			CanSave();
		}

		
		void TxtCCCCompDescriptionLeave(object sender, EventArgs e)
		{
			CanSave();
		}
		
		
		void CmbCCCCauseCodeLeave(object sender, EventArgs e)
		{
			CanSave();
		}
		
		
		void TxtCCCCauseDescriptionLeave(object sender, EventArgs e)
		{
			CanSave();
		}
		
		
		void TxtCCCCorrectionDescriptionLeave(object sender, EventArgs e)
		{
			CanSave();
		}
		
		
		void CmbCCCTechNumLeave(object sender, EventArgs e)
		{
			CanSave();
		}
		
		
		void ChkCCCAddOnLeave(object sender, EventArgs e)
		{
			CanSave();
		}
		
		/// <summary>
		/// Lists cause codes as "code - description". The spaced dash matches the complaint lists,
		/// whose item format FillComplaintCodes depends on.
		/// </summary>
		private void FillCauseCodes()
		{
			cmbCCC_CauseCode.Items.Clear();

			StringBuilder sb;
			foreach (DataRow row in CacheManager.Causecodes.Rows)
			{
				sb = new StringBuilder();
				sb.Append(row[0].ToString());
				sb.Append(" - ");
				sb.Append(row[1].ToString());
				cmbCCC_CauseCode.Items.Add(sb.ToString());
			}
		}
		
		/// <summary>
		/// Lists complaint categories as "code - description". FillComplaintCodes reads the code
		/// back from this text.
		/// </summary>
		private void FillComplaintCatagory()
		{
			cmbCCC_CustCompCategory.Items.Clear();

			StringBuilder sb;
			foreach (DataRow row in CacheManager.Complaintcategory.Rows)
			{
				sb = new StringBuilder();
				sb.Append(row[0].ToString());
				sb.Append(" - ");
				sb.Append(row[1].ToString());
				cmbCCC_CustCompCategory.Items.Add(sb.ToString());
			}
		}
		
		/// <summary>
		/// Filters the cached complaint codes by the category code taken from the selected
		/// category's text, then lists them as "code - description".
		/// </summary>
		private void FillComplaintCodes()
		{
			cmbCCC_CustCompCode.Items.Clear();
			
			// The code is the text before the first "-" with its trailing space removed. For
			// example, "12 - Noise" gives x = 3, Substring(0, 2) and "12".
			var x = cmbCCC_CustCompCategory.SelectedItem.ToString().IndexOf("-", System.StringComparison.Ordinal);
			string ccc = cmbCCC_CustCompCategory.SelectedItem.ToString().Substring(0, x - 1).Trim();
			// The code is placed unquoted in the filter expression, so "CatagoryCode=12" compares
			// it as a number.
			DataRow[] drCC = CacheManager.Complaintcodes.Select("CatagoryCode=" + ccc);

			StringBuilder sb;
			foreach (DataRow row in drCC)
			{

				sb = new StringBuilder();
				sb.Append(row[0].ToString());
				sb.Append(" - ");
				sb.Append(row[1].ToString());
				cmbCCC_CustCompCode.Items.Add(sb.ToString());
			}
			// Items.Clear has already removed the selection, so the first code is selected
			// whenever the category has any codes.
			if (cmbCCC_CustCompCode.SelectedIndex < 0) {
				if (cmbCCC_CustCompCode.Items.Count > 0) {
					cmbCCC_CustCompCode.SelectedIndex = 0;
				} else {
					cmbCCC_CustCompCode.SelectedIndex = -1;
				}
			}
		}
		
		/// <summary>
		/// Loads the technicians (EmpType "T") for this repair order's BAC from AdvisorTechInfo
		/// into a table with ID, NAME and GMIN columns. NAME takes the form "[EmpID] EmpName".
		/// </summary>
		private void FillTechNum()
		{
			var conn = new SqlConnection(GWMConfigManager.ConnectionString);
			var dtTechs = new DataTable();
			dtTechs.Columns.Add("ID");
			dtTechs.Columns.Add("NAME");
			dtTechs.Columns.Add("GMIN");

			try {
				conn.Open();
				var sqlComm = new SqlCommand(@"SELECT * FROM AdvisorTechInfo WHERE BAC = @BAC AND EmpType = @EMPTYPE", conn);
				sqlComm.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, _ROData.BAC));
				sqlComm.Parameters.Add(DbHelper.CreateParameter("@EMPTYPE", SqlDbType.VarChar, 1, "T"));

				SqlDataReader sqlReader = sqlComm.ExecuteReader();
				
				try {
					while (sqlReader.Read()) {
						DataRow dr = dtTechs.NewRow();
						dr["ID"] = sqlReader["EmpID"].ToString();
						dr["NAME"] = "[" + sqlReader["EmpID"] + "] " + sqlReader["EmpName"];
						dr["GMIN"] = sqlReader["EmpGMIN"].ToString();
						dtTechs.Rows.Add(dr);
						
					}
				} catch (Exception ex) {
					modComm.HandleException(ex, "Fill_TechNum");
				} finally {
					sqlReader.Close();
				}
			} catch (Exception ex) {
				modComm.HandleException(ex, "Fill_TechNum");
			} finally {
				conn.Close();
			}

			// Unlike the other fills, the source is set before the member names, which then rebind
			// the combo to ID and NAME.
			cmbCCC_TechNum.DataSource = null;
			cmbCCC_TechNum.DataSource = dtTechs.Copy();
			cmbCCC_TechNum.Sorted = false;
			cmbCCC_TechNum.ValueMember = "ID";
			cmbCCC_TechNum.DisplayMember = "NAME";
		}
		
		/// <summary>
		/// Same Cut/Copy/Paste menu for the complaint description box.
		/// </summary>
		private void DefineComplaintContextMenu()
		{
			txtCCC_CompDescription.ContextMenu = new ContextMenu();
			txtCCC_CompDescription.ContextMenu.MenuItems.Add(new MenuItem("Cut"));
			txtCCC_CompDescription.ContextMenu.MenuItems[0].Click += CompCutClick;
			
			txtCCC_CompDescription.ContextMenu.MenuItems.Add(new MenuItem("Copy"));
			txtCCC_CompDescription.ContextMenu.MenuItems[1].Click += CompCopyClick;

			txtCCC_CompDescription.ContextMenu.MenuItems.Add(new MenuItem("Paste"));
			txtCCC_CompDescription.ContextMenu.MenuItems[2].Click += CompPasteClick;
		}
		
		void CompCutClick(object sender, EventArgs e)
		{
			txtCCC_CompDescription.Cut();
		}

		
		void CompCopyClick(object sender, EventArgs e)
		{
			txtCCC_CompDescription.Copy();
		}

		
		void CompPasteClick(object sender, EventArgs e)
		{
			txtCCC_CompDescription.Paste();
		}
		
		/// <summary>
		/// Same Cut/Copy/Paste menu for the cause description box.
		/// </summary>
		private void DefineCauseContextMenu()
		{
			txtCCC_CauseDescription.ContextMenu = new ContextMenu();
			txtCCC_CauseDescription.ContextMenu.MenuItems.Add(new MenuItem("Cut"));
			txtCCC_CauseDescription.ContextMenu.MenuItems[0].Click += CauseCutClick;
			
			txtCCC_CauseDescription.ContextMenu.MenuItems.Add(new MenuItem("Copy"));
			txtCCC_CauseDescription.ContextMenu.MenuItems[1].Click += CauseCopyClick;

			txtCCC_CauseDescription.ContextMenu.MenuItems.Add(new MenuItem("Paste"));
			txtCCC_CauseDescription.ContextMenu.MenuItems[2].Click += CausePasteClick;
		}
		
		void CauseCutClick(object sender, EventArgs e)
		{
			txtCCC_CauseDescription.Cut();
		}

		
		void CauseCopyClick(object sender, EventArgs e)
		{
			txtCCC_CauseDescription.Copy();
		}

		
		void CausePasteClick(object sender, EventArgs e)
		{
			txtCCC_CauseDescription.Paste();
		}
    }
}

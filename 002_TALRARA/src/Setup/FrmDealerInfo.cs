/*
 * Edits the workstation's dealer address and the set of BAC codes stored in a SQL Server database,
 * all on one fixed-size form. Dealer fields are read from and written to GWMConfigManager.Settings
 * and saved to file. BAC codes and their business-unit links are read and written through
 * short-lived SqlConnections, one per helper call. Load fills the BAC list, the business-unit
 * checklist and then the dealer fields, and most change events recompute which buttons are
 * enabled. Exit only closes the form once default BAC, dealer name, language and country are all
 * present in the saved settings.
 */
namespace TALRARA.Setup
{
	using TALRARA.Common;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinMaskedEdit;
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Data.SqlClient;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Form with two panels: dealer address on the left, BAC list and editor on the right; errors
	/// from database helpers are passed to modComm.HandleException rather than thrown to callers.
	/// </summary>
	internal class FrmDealerInfo : Form
	{
		#region Fields

		private IContainer components;
		internal Button btnExit;
		internal Panel panDealerInfo;
		internal Label BACDirections;
		internal Label BusinessUnit;
		internal ListBox lboBACs;
		internal Label Language;
		internal Label BAC;
		internal TextBox txtBACCode;
		internal Label lblBACCode;
		internal ComboBox cmbLanguage;
		internal Label lblLanguage;
		internal Label lblBusinessUnit;
		internal Panel panBACInfo;
		private GroupBox gbBACInfo;
		internal Label DealerInfo;
		private Button btnSaveBAC;
		private Button btnDeleteBAC;
		internal Label lblDefaultBAC;
		private CheckBox chkDefault;
		private Button btnClearBAC;
		internal Label lblNote;
		internal UltraMaskedEdit txtZip;
		internal TextBox txtLineThree;
		internal Label lblAddress3;
		internal TextBox txtState;
		internal TextBox txtCity;
		internal TextBox txtLineTwo;
		internal TextBox txtLineOne;
		internal Label lblZip;
		internal Label lblState;
		internal Label lblCity;
		internal Label lblAddress2;
		internal Label lblAddress1;
		internal Label lblDealerName;
		internal TextBox txtDlrName;
		private GroupBox gbDealerInfo;
		internal Label lblCountry;
		internal ComboBox cmbCountry;
		private Button btnSaveDealer;
		private UltraGroupBox ultraGroupBox1;
		internal CheckedListBox clboBusinessUnit;
		/// <summary>
		/// Business-unit rows for the currently selected BAC; replaced with a new table by each
		/// SelectBusinessUnits call and read by SetSelectedBusinessUnits.
		/// </summary>
		private DataTable _BUTable = new DataTable();

		#endregion 

		#region CTors

		internal FrmDealerInfo()
		{
			this.InitializeComponent();
		}

		#endregion 

		#region methods
		/// <summary>
		/// F1 opens help keyed by this form's Name; every other key falls through to the base
		/// handling unmarked.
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
		#endregion

		#region Event Handlers

		/// <summary>
		/// Order matters here: the list and checklist must be filled before the dealer fields, and
		/// CanSaveDealer runs last so the save button reflects the loaded values even when the name
		/// field stays empty and fires no TextChanged.
		/// </summary>
		private void FrmBACLoad(object sender, EventArgs e)
		{
			FormManager.CenterForm(this);

			CacheManager.RemoveDynamicData("SHOWLOADFORM");

			this.txtBACCode.Text = string.Empty;
			this.cmbLanguage.SelectedIndex = -1;
			this.ResetBusinessUnitList();
			this.btnClearBAC.Enabled = false;
			this.btnSaveBAC.Enabled = false;
			this.btnDeleteBAC.Enabled = false;
			this.FillBacCodeList();
			this.FillBusinessUnit();
			this.FillDealerInfoFields();
			this.CanSaveDealer();
			this.txtDlrName.Focus();
		}

		private void BtnClearBACClick(object sender, EventArgs e)
		{
			this.ClearBACFields();
		}

		/// <summary>
		/// Checks the saved settings, not the form fields, so unsaved edits do not let the form
		/// close.
		/// </summary>
		private void BtnExitClick(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(GWMConfigManager.Settings.BACCode) &&
				!string.IsNullOrEmpty(GWMConfigManager.Settings.DealershipName) &&
				!string.IsNullOrEmpty(GWMConfigManager.Settings.LanguageCode) &&
				!string.IsNullOrEmpty(GWMConfigManager.Settings.Country))
			{
				this.Close();
			}
			else
			{
				// Builds a comma-separated list of missing items; for example, with only BAC code
				// and country missing it reads "Default BAC Code, Country".
				System.Text.StringBuilder err = new System.Text.StringBuilder();

				if (string.IsNullOrEmpty(GWMConfigManager.Settings.BACCode))
				{
					err.Append("Default BAC Code");
				}
				if (string.IsNullOrEmpty(GWMConfigManager.Settings.DealershipName))
				{
					if (err.ToString() != string.Empty)
					{
						err.Append(", ");
					}
					err.Append("Dealership Name");
				}
				if (string.IsNullOrEmpty(GWMConfigManager.Settings.LanguageCode))
				{
					if (err.ToString() != string.Empty)
					{
						err.Append(", ");
					}
					err.Append("Language");
				}
				if (string.IsNullOrEmpty(GWMConfigManager.Settings.Country))
				{
					if (err.ToString() != string.Empty)
					{
						err.Append(", ");
					}
					err.Append("Country");
				}

				FormManager.ShowMessageDialog("Setup Error", false, false, "Setup is incomplete.  The following fields are required: " + err, this);
			}
		}

		/// <summary>
		/// The BAC row is updated or inserted depending on BACExists, then its unit links are
		/// rewritten; every save passes "English", so the stored language is "en-US".
		/// </summary>
		private void BtnSaveBACClick(object sender, EventArgs e)
		{
			// Save To Database.
			if (this.BACExists(this.txtBACCode.Text))
			{
				this.UpdateBAC(this.txtBACCode.Text, "English");
			}
			else
			{
				this.InsertBAC(this.txtBACCode.Text, "English");
			}
			this.SaveBusinessUnits();

			// UpdateDefaultBAC and SaveBusinessUnits read txtBACCode, so both must run before
			// ClearBACFields empties it.
			if (this.chkDefault.Checked)
			{
				this.UpdateDefaultBAC();
			}

			this.ClearBACFields();
			this.FillBacCodeList();
		}

		private void BtnSaveDealerClick(object sender, EventArgs e)
		{
			this.UpdateDealerInfo();
		}

		/// <summary>
		/// Both branches run the same confirm-delete-refresh steps; the second only after the
		/// password dialog returns Yes.
		/// </summary>
		private void BtnDeleteBACClick(object sender, EventArgs e)
		{
			if (!modComm.PasswordRequired(CacheManager.PasswordType.DeletePassword))
			{
				if (MessageBox.Show("Are you sure you want to delete this BAC?", "DELETE", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
				{
					return;
				}

				this.DeleteBAC();
				// When the deleted BAC was the default, the code box is emptied first so an empty
				// BAC code is saved as the new default.
				if (this.chkDefault.Checked)
				{
					this.txtBACCode.Text = "";
					this.UpdateDefaultBAC();
				}

				this.FillBacCodeList();
				this.ClearBACFields();
			}
			else
			{
				frmPass fp = new frmPass();
				fp.PasswordType = CacheManager.PasswordType.DeletePassword;
				if (fp.ShowDialog(this) == DialogResult.Yes)
				{
					if (MessageBox.Show("Are you sure you want to delete this BAC?", "DELETE", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
					{
						return;
					}

					this.DeleteBAC();
					if (this.chkDefault.Checked)
					{
						this.txtBACCode.Text = "";
						this.UpdateDefaultBAC();
					}

					this.FillBacCodeList();
					this.ClearBACFields();
				}
				else
				{
					//Show DIALOG box
					FormManager.ShowMessageDialog("Password Incorrect", false, false, "Password Incorrect.  Delete could not be completed.", this);
				}
			}
		}

		private void LboBaCsSelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.lboBACs.SelectedIndex != -1)
			{
				this.FillBACFields();
			}
			else
			{
				this.ClearBACFields();
			}
		}

		private void CmbLanguageSelectedIndexChanged(object sender, EventArgs e)
		{
			this.CanSaveBAC();
			this.CanClear();
		}

		/// <summary>
		/// Index 0 is "Canada" in the designer item order, which gets a letter-digit postal mask;
		/// every other index, including -1, gets the US ZIP mask.
		/// </summary>
		private void CmbCountrySelectedIndexChanged(object sender, EventArgs e)
		{
			int curIndex = this.cmbCountry.SelectedIndex;
			if (curIndex == 0)
			{
				this.txtZip.InputMask = "A#A #A#";
			}
			else
			{
				this.txtZip.InputMask = "#####-9999";
			}
			this.CanSaveDealer();
		}

		private void TxtBACCodeTextChanged(object sender, EventArgs e)
		{
			this.CanSaveBAC();
			this.CanDeleteBAC();
			this.CanClear();
		}

		private void TxtDlrNameTextChanged(object sender, EventArgs e)
		{
			this.CanSaveDealer();
		}

		/// <summary>
		/// MouseUp and KeyUp fire after CheckOnClick has toggled the item, so CheckedItems already
		/// holds the new count when the buttons are recomputed.
		/// </summary>
		private void ClboBusinessUnitKeyUp(object sender, KeyEventArgs e)
		{
			this.CanSaveBAC();
			this.CanDeleteBAC();
			this.CanClear();
		}

		private void ClboBusinessUnitMouseUp(object sender, MouseEventArgs e)
		{
			this.CanSaveBAC();
			this.CanDeleteBAC();
			this.CanClear();
		}

		private void ChkDefaultCheckedChanged(object sender, EventArgs e)
		{
			this.CanSaveBAC();
			this.CanDeleteBAC();
			this.CanClear();
		}

		#endregion 

		#region Private Methods

		/// <summary>
		/// Emptying the code box raises TextChanged, which recomputes the Save, Delete and Clear
		/// buttons.
		/// </summary>
		private void ClearBACFields()
		{
			this.txtBACCode.Text = string.Empty;
			this.cmbLanguage.SelectedIndex = -1;
			this.ResetBusinessUnitList();
			this.chkDefault.Checked = false;
		}

		/// <summary>
		/// Save needs a BAC code plus at least one checked unit, unless the checklist has no items
		/// at all; for example code "A1" with three units and none checked leaves Save disabled.
		/// </summary>
		private void CanSaveBAC()
		{
			if (this.txtBACCode.Text != string.Empty)
			{	
				if ((this.clboBusinessUnit.Items.Count > 0 && this.clboBusinessUnit.CheckedItems.Count > 0) ||
					(this.clboBusinessUnit.Items.Count == 0))
				{
					this.btnSaveBAC.Enabled = true;
				}
				else
				{
					this.btnSaveBAC.Enabled = false;
				}
			}
			else
			{
				this.btnSaveBAC.Enabled = false;
			}
		}

		/// <summary>
		/// Runs a database query on each call, and it is called on every keystroke in the code box.
		/// </summary>
		private void CanDeleteBAC()
		{
			if (this.txtBACCode.Text != string.Empty && this.BACExists(this.txtBACCode.Text))
			{
				this.btnDeleteBAC.Enabled = true;
			}
			else
			{
				this.btnDeleteBAC.Enabled = false;
			}
		}

		private void CanClear()
		{
			if (this.txtBACCode.Text != string.Empty ||
				this.clboBusinessUnit.CheckedItems.Count > 0 ||
				this.cmbLanguage.SelectedIndex != -1 ||
				this.chkDefault.Checked)
			{
				this.btnClearBAC.Enabled = true;
			}
			else
			{
				this.btnClearBAC.Enabled = false;
			}
		}

		/// <summary>
		/// Needs a dealer name and a chosen country; address lines, city, state and ZIP are
		/// optional.
		/// </summary>
		private void CanSaveDealer()
		{
			if (this.txtDlrName.Text != string.Empty && this.cmbCountry.SelectedIndex != -1 && this.cmbCountry.Items.Count > 0)
			{
				this.btnSaveDealer.Enabled = true;
			}
			else
			{
				this.btnSaveDealer.Enabled = false;
			}
		}

		#region Dealer Info

		private void FillDealerInfoFields()
		{
			this.txtDlrName.Text = GWMConfigManager.Settings.DealershipName;
			this.txtLineOne.Text = GWMConfigManager.Settings.Address1;
			this.txtLineTwo.Text = GWMConfigManager.Settings.Address2;
			this.txtLineThree.Text = GWMConfigManager.Settings.Address3;
			this.txtCity.Text = GWMConfigManager.Settings.City;
			this.txtState.Text = GWMConfigManager.Settings.State;

			// Settings hold two-letter codes while the combo holds display names; an unknown or
			// empty code leaves no country selected.
			switch (GWMConfigManager.Settings.Country)
			{
				case "US":
					this.cmbCountry.SelectedItem = "United States";
					break;

				case "CA":
					this.cmbCountry.SelectedItem = "Canada";
					break;

				default:
					this.cmbCountry.SelectedIndex = -1;
					break;
			}
			// The code is filled after the country has set its postal mask, so a Canadian code
			// keeps its letters.
			this.txtZip.Text = GWMConfigManager.Settings.ZipCode;
		}

		/// <summary>
		/// All address fields are copied even if unchanged, then the whole settings object is
		/// written to file.
		/// </summary>
		private void UpdateDealerInfo()
		{
			GWMConfigManager.Settings.DealershipName = this.txtDlrName.Text;
			GWMConfigManager.Settings.Address1 = this.txtLineOne.Text;
			GWMConfigManager.Settings.Address2 = this.txtLineTwo.Text;
			GWMConfigManager.Settings.Address3 = this.txtLineThree.Text;
			GWMConfigManager.Settings.City = this.txtCity.Text;
			GWMConfigManager.Settings.State = this.txtState.Text;
			GWMConfigManager.Settings.ZipCode = this.txtZip.Text;

			if (this.cmbCountry.SelectedItem != null)
			{
				// The switch has no default, so a display name other than the two listed would
				// leave the stored country as it was.
				switch (this.cmbCountry.SelectedItem.ToString())
				{
					case "United States":
						GWMConfigManager.Settings.Country = "US";
						break;

					case "Canada":
						GWMConfigManager.Settings.Country = "CA";
						break;
				}
			}
			else
			{
				GWMConfigManager.Settings.Country = string.Empty;
			}

			try
			{
				GWMConfigManager.SaveToFile();
				FormManager.ShowMessageDialog("Save Completed", false, true, "Dealer Information saved successfully", this);
			}
			catch (Exception ex)
			{
				modComm.HandleException(ex, "Dealer Info Save");
			}
		}

		/// <summary>
		/// Always stores "en-US" as the language, whatever the BAC row holds.
		/// </summary>
		private void UpdateDefaultBAC()
		{
			GWMConfigManager.Settings.BACCode = this.txtBACCode.Text;
			GWMConfigManager.Settings.LanguageCode = "en-US";

	
			try
			{
				GWMConfigManager.SaveToFile();
				FormManager.ShowMessageDialog("Save Completed", false, true, this.txtBACCode.Text + " saved successfully as the default BAC.", this);
			}
			catch (Exception ex)
			{
				modComm.HandleException(ex, "Default BAC Save");
			}
		}

		#endregion

		#region Business Unit

		private void ResetBusinessUnitList()
		{
			for (int i = 0; i < this.clboBusinessUnit.Items.Count; i++)
			{
				this.clboBusinessUnit.SetItemChecked(i, false);
			}
		}

		/// <summary>
		/// For each checklist item, scans _BUTable for a row whose BusinessUnit equals the item's
		/// CODE and checks the item on the first match; items are DataRowViews because
		/// FillBusinessUnit binds a DataTable.
		/// </summary>
		private void SetSelectedBusinessUnits()
		{
			for (int i = 0; i < this.clboBusinessUnit.Items.Count; i++)
			{
				for (int x = 0; x < this._BUTable.Rows.Count; x++)
				{
					string code;
					DataRowView drv;

					drv = (DataRowView) this.clboBusinessUnit.Items[i];
					code = drv["CODE"].ToString();

					if (code == this._BUTable.Rows[x]["BusinessUnit"].ToString())
					{
						this.clboBusinessUnit.SetItemChecked(i, true);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Replaces all unit links for the BAC: existing rows are deleted, then one row per checked
		/// item is inserted.
		/// </summary>
		private void SaveBusinessUnits()
		{
			DataRowView drv;

			this.DeleteBusinessUnit(this.txtBACCode.Text);
			if (this.clboBusinessUnit.CheckedItems.Count > 0)
			{
				for (int i = 0; i < this.clboBusinessUnit.CheckedItems.Count; i++)
				{
					drv = (DataRowView) this.clboBusinessUnit.CheckedItems[i];
					this.InsertBusinessUnit(this.txtBACCode.Text, drv["CODE"].ToString());
				}
			}
			else
			{
				// With nothing checked, a single link with unit code "1000" is written so the BAC
				// still has a unit row.
				this.InsertBusinessUnit(this.txtBACCode.Text, "1000");
			}
		}

		#endregion

		#region Data Source

		/// <summary>
		/// Each entry is a two-character marker ("* " for the default BAC, two spaces otherwise)
		/// followed by the code padded to 13; FillBACFields depends on this layout.
		/// </summary>
		private void FillBacCodeList()
		{
			// Open Connection to the database
			SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
			SqlDataReader myReader;

			try
			{
				conn.Open();
				this.lboBACs.Items.Clear();
				SqlCommand cmdSelect = new SqlCommand("SELECT BAC FROM BACInfo ", conn);

				myReader = cmdSelect.ExecuteReader();
				try
				{
					while (myReader.Read())
					{
						string def = string.Empty;
						if (myReader["BAC"].ToString() == GWMConfigManager.Settings.BACCode)
						{
							def = "*";
						}
						// For example default code "12345" becomes "* 12345" followed by eight
						// spaces, 15 characters in all.
						this.lboBACs.Items.Add(def.PadRight(2) + myReader["BAC"].ToString().PadRight(13));
					}
				}
				catch (Exception ex)
				{
					modComm.HandleException(ex, "BAC Codes");
				}
				finally
				{
					myReader.Close();
				}
			}
			catch (Exception ex)
			{
				modComm.HandleException(ex, "BAC Codes");
			}
			finally
			{
				// Close Connection
				conn.Close();
			}
		}

		/// <summary>
		/// Only units with GroupCode 'GUS' are loaded; if the query fails, whatever rows were read
		/// before the failure are still bound, which may leave the checklist empty.
		/// </summary>
		private void FillBusinessUnit()
		{
			// Open Connection to the database
			SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
			DataTable dt;
			SqlDataReader myReader;

			dt = new DataTable();
			dt.Columns.Add("CODE");
			dt.Columns.Add("DESC");
			try
			{
				conn.Open();
				SqlCommand cmdSelect = new SqlCommand("SELECT UnitCode, UnitDescription FROM BusinessUnits WHERE GroupCode = 'GUS'", conn);

				myReader = cmdSelect.ExecuteReader();
				try
				{
					while (myReader.Read())
					{
						DataRow dr;
						dr = dt.NewRow();
						dr["CODE"] = myReader["UnitCode"].ToString();
						dr["DESC"] = myReader["UnitDescription"].ToString();
						dt.Rows.Add(dr);
					}
				}
				catch (Exception ex)
				{
					modComm.HandleException(ex, "Fill_BusinessUnit");
				}
				finally
				{
					myReader.Close();
				}
			}
			catch (Exception ex)
			{
				modComm.HandleException(ex, "Fill_BusinessUnit");
			}
			finally
			{
				// Close Connection
				conn.Close();
			}

			// DataSource is cleared before binding the copy so the list rebinds even on a repeat
			// call; CODE becomes the value and DESC the displayed text.
			this.clboBusinessUnit.DataSource = null;
			this.clboBusinessUnit.DataSource = dt.Copy();
			this.clboBusinessUnit.Sorted = false;
			this.clboBusinessUnit.ValueMember = "CODE";
			this.clboBusinessUnit.DisplayMember = "DESC";
		}

		/// <summary>
		/// Reverses the FillBacCodeList layout: characters 2-14 trimmed give the code, and a
		/// leading "*" sets the default box; for "* 12345" padded, this yields "12345" and checked.
		/// </summary>
		private void FillBACFields()
		{
			this.txtBACCode.Text = this.lboBACs.SelectedItem.ToString().Substring(2, 13).Trim();
			this.chkDefault.Checked = this.lboBACs.SelectedItem.ToString().Substring(0, 1) == "*";

			// Units are unchecked before the new BAC's links are loaded, so checks from the
			// previous selection do not carry over.
			this.ResetBusinessUnitList();
			this.SelectBusinessUnits(this.txtBACCode.Text);
			this.SetSelectedBusinessUnits();
		}

		/// <summary>
		/// Returns true if any BACInfo row has this code; any exception is handled and the method
		/// returns false.
		/// </summary>
		private bool BACExists(string bacCode)
		{
			// Open Connection to the database
			SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
			SqlDataReader myReader;

			try
			{
				conn.Open();
				SqlCommand cmdSelect = new SqlCommand("SELECT * FROM BACInfo WHERE BAC = @BAC", conn);
				cmdSelect.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, bacCode));
				myReader = cmdSelect.ExecuteReader();
				try
				{
					// The return value is taken before the finally blocks close the reader and the
					// connection.
					return myReader.HasRows;
				}
				catch (Exception ex)
				{
					modComm.HandleException(ex, "BAC Codes");
				}
				finally
				{
					myReader.Close();
				}
			}
			catch (Exception ex)
			{
				modComm.HandleException(ex, "BAC Codes");
			}
			finally
			{
				// Close Connection
				conn.Close();
			}

			return false;
		}

		/// <summary>
		/// A fresh table is assigned before the query, so on failure _BUTable is empty and no units
		/// get checked.
		/// </summary>
		private void SelectBusinessUnits(string bacCode)
		{
			// Open Connection to the database
			this._BUTable = new DataTable();
			SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
			try
			{
				conn.Open();
				SqlCommand cmdSelect = new SqlCommand("SELECT * FROM BAC_BusinessUnits WHERE BAC = @BAC", conn);
				cmdSelect.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, bacCode));
				SqlDataAdapter da = new SqlDataAdapter(cmdSelect);
				da.Fill(this._BUTable);
			}
			catch (Exception ex)
			{
				modComm.HandleException(ex, "BAC Codes");
			}
			finally
			{
				// Close Connection
				conn.Close();
			}
		}

		/// <summary>
		/// Maps "English" to "en-US" and "French" to "fr-FR"; any other value stores an empty
		/// language code.
		/// </summary>
		private void InsertBAC(string bac, string lang)
		{
			// Open Connection to the database
			SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
			string strLang = string.Empty;

			switch (lang)
			{
				case "English":
					strLang = "en-US";
					break;

				case "French":
					strLang = "fr-FR";
					break;
			}

			try
			{
				conn.Open();
				SqlCommand cmdSelect = new SqlCommand("INSERT INTO BACInfo (BAC, LanguageCode, BusinessUnit) VALUES (@BAC, @LANGUAGE, @BUSINESSUNIT)", conn);
				cmdSelect.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, bac));
				cmdSelect.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, strLang));
				// BACInfo's BusinessUnit column is written empty; the unit links live in
				// BAC_BusinessUnits instead.
				cmdSelect.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 11, string.Empty));

				cmdSelect.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				modComm.HandleException(ex, "Update BAC");
			}
			finally
			{
				// Close Connection
				conn.Close();
			}
		}

		/// <summary>
		/// Same language mapping as InsertBAC; BusinessUnit is again written empty on update.
		/// </summary>
		private void UpdateBAC(string bacCode, string language)
		{
			// Open Connection to the database
			SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
			string strLang = string.Empty;
			switch (language)
			{
				case "English":
					strLang = "en-US";
					break;

				case "French":
					strLang = "fr-FR";
					break;
			}

			try
			{
				conn.Open();
				SqlCommand cmdSelect = new SqlCommand("UPDATE BACInfo SET LanguageCode = @LANGUAGE, BusinessUnit = @BUSINESSUNIT WHERE BAC = @BAC", conn);
				cmdSelect.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, bacCode));
				cmdSelect.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, strLang));
				cmdSelect.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 11, string.Empty));

				cmdSelect.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				modComm.HandleException(ex, "Update BAC");
			}
			finally
			{
				// Close Connection
				conn.Close();
			}
		}

		private void DeleteBusinessUnit(string bac)
		{
			// Open Connection to the database
			SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
			try
			{
				conn.Open();
				SqlCommand cmdDelete = new SqlCommand("DELETE FROM BAC_BusinessUnits where BAC = @BAC", conn);
				cmdDelete.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, bac));

				cmdDelete.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				modComm.HandleException(ex, "Update BAC");
			}
			finally
			{
				// Close Connection
				conn.Close();
			}
		}

		private void InsertBusinessUnit(string bac, string businessUnit)
		{
			// Open Connection to the database
			SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
			try
			{
				conn.Open();
				SqlCommand cmdInsert = new SqlCommand("INSERT INTO BAC_BusinessUnits (BAC, BusinessUnit) VALUES (@BAC, @BUSINESSUNIT)", conn);
				cmdInsert.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, bac));
				cmdInsert.Parameters.Add(DbHelper.CreateParameter("@BUSINESSUNIT", SqlDbType.VarChar, 50, businessUnit));

				cmdInsert.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				modComm.HandleException(ex, "Update BAC");
			}
			finally
			{
				// Close Connection
				conn.Close();
			}
		}

		/// <summary>
		/// Removes the BAC named in the code box, not the list selection, so the box must still
		/// hold the code when this runs.
		/// </summary>
		private void DeleteBAC()
		{
			this.DeleteBusinessUnits();

			// Open Connection to the database
			SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
			try
			{
				conn.Open();
				// Delete Disposition Reasons.
				SqlCommand cmdDelete = new SqlCommand(
					"DELETE FROM DispositionReasons where BAC = @BAC " +
					"DELETE FROM AdjustReason where BAC = @BAC " +
					"DELETE FROM TransSumLineTax where BAC = @BAC " +
					"DELETE FROM TransSumLine where BAC = @BAC " +
					"DELETE FROM TransactionSummary where BAC = @BAC " +
					"DELETE FROM BAC_BusinessUnits where BAC = @BAC " +
					"DELETE FROM PreAuthNetItems where BAC = @BAC " +
					"DELETE FROM PreAuthDetails where BAC = @BAC " +
					"DELETE FROM BACInfo where BAC = @BAC", conn);
				cmdDelete.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, this.txtBACCode.Text.Trim()));
				cmdDelete.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				modComm.HandleException(ex, "Update BAC");
			}
			finally
			{
				// Close Connection
				conn.Close();
			}
		}

		private void DeleteBusinessUnits()
		{
			// Open Connection to the database
			SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
			try
			{
				conn.Open();
				SqlCommand cmdDelete = new SqlCommand("DELETE FROM BAC_BusinessUnits where BAC = @BAC", conn);
				cmdDelete.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, this.txtBACCode.Text.Trim()));

				cmdDelete.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				modComm.HandleException(ex, "Update BAC");
			}
			finally
			{
				// Close Connection
				conn.Close();
			}
		}
		#endregion

		#endregion

		private void gbBACInfo_Enter(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Items are owner-drawn; index -1 arrives when the list is empty and is skipped.
		/// </summary>
		private void lboBACs_DrawItem(object sender, DrawItemEventArgs e)
		{
			if (e.Index < 0) return;

			// The Selected flag is removed and a fixed back color substituted, so DrawBackground
			// paints that color instead of the system highlight; text is always drawn in black.
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
				e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State ^ DrawItemState.Selected, e.ForeColor, Color.FromArgb(208, 208, 210));//Choose the color

			// Draw the background of the ListBox control for each item.
			e.DrawBackground();
			e.Graphics.DrawString(this.lboBACs.Items[e.Index].ToString(), e.Font, Brushes.Black, e.Bounds, StringFormat.GenericDefault);
			// If the ListBox has focus, draw a focus rectangle around the selected item.
			e.DrawFocusRectangle();
		}
		#region Misc

		/// <summary>
		/// Disposes designer components when called with disposing true, then lets the base form
		/// release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls: the form is fixed at 800x600 with no control box, the language
		/// picker is hidden, the delete button starts disabled, and the ZIP box starts with the US
		/// mask.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDealerInfo));
			this.btnExit = new System.Windows.Forms.Button();
			this.panDealerInfo = new System.Windows.Forms.Panel();
			this.gbDealerInfo = new System.Windows.Forms.GroupBox();
			this.btnSaveDealer = new System.Windows.Forms.Button();
			this.lblCountry = new System.Windows.Forms.Label();
			this.cmbCountry = new System.Windows.Forms.ComboBox();
			this.txtLineTwo = new System.Windows.Forms.TextBox();
			this.txtZip = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
			this.txtDlrName = new System.Windows.Forms.TextBox();
			this.txtLineThree = new System.Windows.Forms.TextBox();
			this.lblDealerName = new System.Windows.Forms.Label();
			this.lblAddress3 = new System.Windows.Forms.Label();
			this.lblAddress1 = new System.Windows.Forms.Label();
			this.txtState = new System.Windows.Forms.TextBox();
			this.lblAddress2 = new System.Windows.Forms.Label();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.lblCity = new System.Windows.Forms.Label();
			this.lblState = new System.Windows.Forms.Label();
			this.txtLineOne = new System.Windows.Forms.TextBox();
			this.lblZip = new System.Windows.Forms.Label();
			this.BACDirections = new System.Windows.Forms.Label();
			this.BusinessUnit = new System.Windows.Forms.Label();
			this.lboBACs = new System.Windows.Forms.ListBox();
			this.Language = new System.Windows.Forms.Label();
			this.BAC = new System.Windows.Forms.Label();
			this.txtBACCode = new System.Windows.Forms.TextBox();
			this.lblBACCode = new System.Windows.Forms.Label();
			this.cmbLanguage = new System.Windows.Forms.ComboBox();
			this.lblLanguage = new System.Windows.Forms.Label();
			this.lblBusinessUnit = new System.Windows.Forms.Label();
			this.panBACInfo = new System.Windows.Forms.Panel();
			this.gbBACInfo = new System.Windows.Forms.GroupBox();
			this.clboBusinessUnit = new System.Windows.Forms.CheckedListBox();
			this.lblNote = new System.Windows.Forms.Label();
			this.btnClearBAC = new System.Windows.Forms.Button();
			this.lblDefaultBAC = new System.Windows.Forms.Label();
			this.chkDefault = new System.Windows.Forms.CheckBox();
			this.btnDeleteBAC = new System.Windows.Forms.Button();
			this.btnSaveBAC = new System.Windows.Forms.Button();
			this.DealerInfo = new System.Windows.Forms.Label();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.panDealerInfo.SuspendLayout();
			this.gbDealerInfo.SuspendLayout();
			this.panBACInfo.SuspendLayout();
			this.gbBACInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// btnExit
			this.btnExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
			this.btnExit.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold);
			this.btnExit.ForeColor = System.Drawing.Color.Black;
			this.btnExit.Location = new System.Drawing.Point(4, 525);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(777, 40);
			this.btnExit.TabIndex = 54;
			this.btnExit.TabStop = false;
			this.btnExit.Text = "Exit";
			this.btnExit.UseVisualStyleBackColor = false;
			this.btnExit.Click += new System.EventHandler(this.BtnExitClick);
			// panDealerInfo
			this.panDealerInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
			this.panDealerInfo.Controls.Add(this.gbDealerInfo);
			this.panDealerInfo.Location = new System.Drawing.Point(8, 58);
			this.panDealerInfo.Name = "panDealerInfo";
			this.panDealerInfo.Size = new System.Drawing.Size(380, 401);
			this.panDealerInfo.TabIndex = 0;
			// gbDealerInfo
			this.gbDealerInfo.Controls.Add(this.btnSaveDealer);
			this.gbDealerInfo.Controls.Add(this.lblCountry);
			this.gbDealerInfo.Controls.Add(this.cmbCountry);
			this.gbDealerInfo.Controls.Add(this.txtLineTwo);
			this.gbDealerInfo.Controls.Add(this.txtZip);
			this.gbDealerInfo.Controls.Add(this.txtDlrName);
			this.gbDealerInfo.Controls.Add(this.txtLineThree);
			this.gbDealerInfo.Controls.Add(this.lblDealerName);
			this.gbDealerInfo.Controls.Add(this.lblAddress3);
			this.gbDealerInfo.Controls.Add(this.lblAddress1);
			this.gbDealerInfo.Controls.Add(this.txtState);
			this.gbDealerInfo.Controls.Add(this.lblAddress2);
			this.gbDealerInfo.Controls.Add(this.txtCity);
			this.gbDealerInfo.Controls.Add(this.lblCity);
			this.gbDealerInfo.Controls.Add(this.lblState);
			this.gbDealerInfo.Controls.Add(this.txtLineOne);
			this.gbDealerInfo.Controls.Add(this.lblZip);
			this.gbDealerInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.gbDealerInfo.Location = new System.Drawing.Point(8, 3);
			this.gbDealerInfo.Name = "gbDealerInfo";
			this.gbDealerInfo.Size = new System.Drawing.Size(369, 395);
			this.gbDealerInfo.TabIndex = 0;
			this.gbDealerInfo.TabStop = false;
			this.gbDealerInfo.Text = "Dealer Info";
			// btnSaveDealer
			this.btnSaveDealer.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnSaveDealer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnSaveDealer.Location = new System.Drawing.Point(136, 366);
			this.btnSaveDealer.Name = "btnSaveDealer";
			this.btnSaveDealer.Size = new System.Drawing.Size(112, 23);
			this.btnSaveDealer.TabIndex = 8;
			this.btnSaveDealer.Text = "Save Dealer Info";
			this.btnSaveDealer.UseVisualStyleBackColor = false;
			this.btnSaveDealer.Click += new System.EventHandler(this.BtnSaveDealerClick);
			// lblCountry
			this.lblCountry.AutoSize = true;
			this.lblCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblCountry.Location = new System.Drawing.Point(61, 150);
			this.lblCountry.Name = "lblCountry";
			this.lblCountry.Size = new System.Drawing.Size(46, 13);
			this.lblCountry.TabIndex = 0;
			this.lblCountry.Text = "Country:";
			// cmbCountry
			this.cmbCountry.BackColor = System.Drawing.Color.White;
			this.cmbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.cmbCountry.FormattingEnabled = true;
			this.cmbCountry.Items.AddRange(new object[] {
            "Canada",
            "United States"});
			this.cmbCountry.Location = new System.Drawing.Point(113, 147);
			this.cmbCountry.Name = "cmbCountry";
			this.cmbCountry.Size = new System.Drawing.Size(170, 21);
			this.cmbCountry.TabIndex = 5;
			this.cmbCountry.SelectedIndexChanged += new System.EventHandler(this.CmbCountrySelectedIndexChanged);
			// txtLineTwo
			this.txtLineTwo.BackColor = System.Drawing.Color.White;
			this.txtLineTwo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtLineTwo.Location = new System.Drawing.Point(113, 69);
			this.txtLineTwo.MaxLength = 27;
			this.txtLineTwo.Name = "txtLineTwo";
			this.txtLineTwo.Size = new System.Drawing.Size(233, 20);
			this.txtLineTwo.TabIndex = 2;
			// txtZip
			appearance1.BackColor = System.Drawing.Color.White;
			appearance1.FontData.BoldAsString = "False";
			this.txtZip.Appearance = appearance1;
			this.txtZip.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
			this.txtZip.InputMask = "#####-9999";
			this.txtZip.Location = new System.Drawing.Point(271, 174);
			this.txtZip.Name = "txtZip";
			this.txtZip.PromptChar = ' ';
			this.txtZip.Size = new System.Drawing.Size(75, 20);
			this.txtZip.TabIndex = 7;
			this.txtZip.Text = "-";
			// txtDlrName
			this.txtDlrName.BackColor = System.Drawing.Color.White;
			this.txtDlrName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtDlrName.Location = new System.Drawing.Point(113, 17);
			this.txtDlrName.MaxLength = 27;
			this.txtDlrName.Name = "txtDlrName";
			this.txtDlrName.Size = new System.Drawing.Size(233, 20);
			this.txtDlrName.TabIndex = 0;
			this.txtDlrName.TextChanged += new System.EventHandler(this.TxtDlrNameTextChanged);
			// txtLineThree
			this.txtLineThree.BackColor = System.Drawing.Color.White;
			this.txtLineThree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtLineThree.Location = new System.Drawing.Point(113, 95);
			this.txtLineThree.MaxLength = 27;
			this.txtLineThree.Name = "txtLineThree";
			this.txtLineThree.Size = new System.Drawing.Size(233, 20);
			this.txtLineThree.TabIndex = 3;
			// lblDealerName
			this.lblDealerName.AutoSize = true;
			this.lblDealerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblDealerName.Location = new System.Drawing.Point(35, 20);
			this.lblDealerName.Name = "lblDealerName";
			this.lblDealerName.Size = new System.Drawing.Size(72, 13);
			this.lblDealerName.TabIndex = 0;
			this.lblDealerName.Text = "Dealer Name:";
			// lblAddress3
			this.lblAddress3.AutoSize = true;
			this.lblAddress3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblAddress3.Location = new System.Drawing.Point(50, 98);
			this.lblAddress3.Name = "lblAddress3";
			this.lblAddress3.Size = new System.Drawing.Size(57, 13);
			this.lblAddress3.TabIndex = 0;
			this.lblAddress3.Text = "Address 3:";
			// lblAddress1
			this.lblAddress1.AutoSize = true;
			this.lblAddress1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblAddress1.Location = new System.Drawing.Point(50, 46);
			this.lblAddress1.Name = "lblAddress1";
			this.lblAddress1.Size = new System.Drawing.Size(57, 13);
			this.lblAddress1.TabIndex = 0;
			this.lblAddress1.Text = "Address 1:";
			// txtState
			this.txtState.BackColor = System.Drawing.Color.White;
			this.txtState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtState.Location = new System.Drawing.Point(113, 174);
			this.txtState.MaxLength = 2;
			this.txtState.Name = "txtState";
			this.txtState.Size = new System.Drawing.Size(117, 20);
			this.txtState.TabIndex = 6;
			// lblAddress2
			this.lblAddress2.AutoSize = true;
			this.lblAddress2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblAddress2.Location = new System.Drawing.Point(50, 72);
			this.lblAddress2.Name = "lblAddress2";
			this.lblAddress2.Size = new System.Drawing.Size(57, 13);
			this.lblAddress2.TabIndex = 0;
			this.lblAddress2.Text = "Address 2:";
			// txtCity
			this.txtCity.BackColor = System.Drawing.Color.White;
			this.txtCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtCity.Location = new System.Drawing.Point(113, 121);
			this.txtCity.MaxLength = 15;
			this.txtCity.Name = "txtCity";
			this.txtCity.Size = new System.Drawing.Size(233, 20);
			this.txtCity.TabIndex = 4;
			// lblCity
			this.lblCity.AutoSize = true;
			this.lblCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblCity.Location = new System.Drawing.Point(80, 124);
			this.lblCity.Name = "lblCity";
			this.lblCity.Size = new System.Drawing.Size(27, 13);
			this.lblCity.TabIndex = 0;
			this.lblCity.Text = "City:";
			// lblState
			this.lblState.AutoSize = true;
			this.lblState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblState.Location = new System.Drawing.Point(72, 177);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(35, 13);
			this.lblState.TabIndex = 0;
			this.lblState.Text = "State:";
			// txtLineOne
			this.txtLineOne.BackColor = System.Drawing.Color.White;
			this.txtLineOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtLineOne.Location = new System.Drawing.Point(113, 43);
			this.txtLineOne.MaxLength = 27;
			this.txtLineOne.Name = "txtLineOne";
			this.txtLineOne.Size = new System.Drawing.Size(233, 20);
			this.txtLineOne.TabIndex = 1;
			// lblZip
			this.lblZip.AutoSize = true;
			this.lblZip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblZip.Location = new System.Drawing.Point(240, 177);
			this.lblZip.Name = "lblZip";
			this.lblZip.Size = new System.Drawing.Size(27, 13);
			this.lblZip.TabIndex = 0;
			this.lblZip.Text = "ZIP:";
			// BACDirections
			this.BACDirections.AutoSize = true;
			this.BACDirections.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.BACDirections.Location = new System.Drawing.Point(13, 19);
			this.BACDirections.Name = "BACDirections";
			this.BACDirections.Size = new System.Drawing.Size(256, 13);
			this.BACDirections.TabIndex = 0;
			this.BACDirections.Text = "Select a BAC in the list below to edit details";
			// BusinessUnit
			this.BusinessUnit.AutoSize = true;
			this.BusinessUnit.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.BusinessUnit.Location = new System.Drawing.Point(260, 35);
			this.BusinessUnit.Name = "BusinessUnit";
			this.BusinessUnit.Size = new System.Drawing.Size(98, 14);
			this.BusinessUnit.TabIndex = 0;
			this.BusinessUnit.Text = "Business Unit";
			this.BusinessUnit.Visible = false;
			// lboBACs
			this.lboBACs.BackColor = System.Drawing.Color.White;
			this.lboBACs.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lboBACs.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.lboBACs.FormattingEnabled = true;
			this.lboBACs.ItemHeight = 14;
			this.lboBACs.Location = new System.Drawing.Point(6, 52);
			this.lboBACs.Name = "lboBACs";
			this.lboBACs.Size = new System.Drawing.Size(360, 116);
			this.lboBACs.TabIndex = 9;
			this.lboBACs.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lboBACs_DrawItem);
			this.lboBACs.SelectedIndexChanged += new System.EventHandler(this.LboBaCsSelectedIndexChanged);
			// Language
			this.Language.AutoSize = true;
			this.Language.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.Language.Location = new System.Drawing.Point(139, 35);
			this.Language.Name = "Language";
			this.Language.Size = new System.Drawing.Size(63, 14);
			this.Language.TabIndex = 0;
			this.Language.Text = "Language";
			this.Language.Visible = false;
			// BAC
			this.BAC.AutoSize = true;
			this.BAC.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.BAC.Location = new System.Drawing.Point(38, 35);
			this.BAC.Name = "BAC";
			this.BAC.Size = new System.Drawing.Size(28, 14);
			this.BAC.TabIndex = 0;
			this.BAC.Text = "BAC";
			// txtBACCode
			this.txtBACCode.BackColor = System.Drawing.Color.White;
			this.txtBACCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtBACCode.Location = new System.Drawing.Point(110, 196);
			this.txtBACCode.MaxLength = 11;
			this.txtBACCode.Name = "txtBACCode";
			this.txtBACCode.Size = new System.Drawing.Size(170, 20);
			this.txtBACCode.TabIndex = 10;
			this.txtBACCode.TextChanged += new System.EventHandler(this.TxtBACCodeTextChanged);
			// lblBACCode
			this.lblBACCode.AutoSize = true;
			this.lblBACCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblBACCode.Location = new System.Drawing.Point(45, 199);
			this.lblBACCode.Name = "lblBACCode";
			this.lblBACCode.Size = new System.Drawing.Size(59, 13);
			this.lblBACCode.TabIndex = 0;
			this.lblBACCode.Text = "BAC Code:";
			// cmbLanguage
			this.cmbLanguage.BackColor = System.Drawing.Color.White;
			this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.cmbLanguage.FormattingEnabled = true;
			this.cmbLanguage.Items.AddRange(new object[] {
            "English",
            "French"});
			this.cmbLanguage.Location = new System.Drawing.Point(110, 222);
			this.cmbLanguage.Name = "cmbLanguage";
			this.cmbLanguage.Size = new System.Drawing.Size(170, 21);
			this.cmbLanguage.TabIndex = 11;
			this.cmbLanguage.Visible = false;
			this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.CmbLanguageSelectedIndexChanged);
			// lblLanguage
			this.lblLanguage.AutoSize = true;
			this.lblLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblLanguage.Location = new System.Drawing.Point(46, 225);
			this.lblLanguage.Name = "lblLanguage";
			this.lblLanguage.Size = new System.Drawing.Size(58, 13);
			this.lblLanguage.TabIndex = 0;
			this.lblLanguage.Text = "Language:";
			this.lblLanguage.Visible = false;
			// lblBusinessUnit
			this.lblBusinessUnit.AutoSize = true;
			this.lblBusinessUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblBusinessUnit.Location = new System.Drawing.Point(30, 252);
			this.lblBusinessUnit.Name = "lblBusinessUnit";
			this.lblBusinessUnit.Size = new System.Drawing.Size(74, 13);
			this.lblBusinessUnit.TabIndex = 0;
			this.lblBusinessUnit.Text = "Business Unit:";
			// panBACInfo
			this.panBACInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
			this.panBACInfo.Controls.Add(this.gbBACInfo);
			this.panBACInfo.Location = new System.Drawing.Point(396, 58);
			this.panBACInfo.Name = "panBACInfo";
			this.panBACInfo.Size = new System.Drawing.Size(380, 401);
			this.panBACInfo.TabIndex = 9;
			// gbBACInfo
			this.gbBACInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
			this.gbBACInfo.Controls.Add(this.clboBusinessUnit);
			this.gbBACInfo.Controls.Add(this.lblNote);
			this.gbBACInfo.Controls.Add(this.btnClearBAC);
			this.gbBACInfo.Controls.Add(this.lblDefaultBAC);
			this.gbBACInfo.Controls.Add(this.chkDefault);
			this.gbBACInfo.Controls.Add(this.btnDeleteBAC);
			this.gbBACInfo.Controls.Add(this.btnSaveBAC);
			this.gbBACInfo.Controls.Add(this.BACDirections);
			this.gbBACInfo.Controls.Add(this.lboBACs);
			this.gbBACInfo.Controls.Add(this.lblBusinessUnit);
			this.gbBACInfo.Controls.Add(this.BusinessUnit);
			this.gbBACInfo.Controls.Add(this.BAC);
			this.gbBACInfo.Controls.Add(this.lblLanguage);
			this.gbBACInfo.Controls.Add(this.Language);
			this.gbBACInfo.Controls.Add(this.cmbLanguage);
			this.gbBACInfo.Controls.Add(this.lblBACCode);
			this.gbBACInfo.Controls.Add(this.txtBACCode);
			this.gbBACInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.gbBACInfo.Location = new System.Drawing.Point(8, 3);
			this.gbBACInfo.Name = "gbBACInfo";
			this.gbBACInfo.Size = new System.Drawing.Size(369, 395);
			this.gbBACInfo.TabIndex = 9;
			this.gbBACInfo.TabStop = false;
			this.gbBACInfo.Text = "BAC Info";
			this.gbBACInfo.Enter += new System.EventHandler(this.gbBACInfo_Enter);
			// clboBusinessUnit
			this.clboBusinessUnit.BackColor = System.Drawing.Color.White;
			this.clboBusinessUnit.CheckOnClick = true;
			this.clboBusinessUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.clboBusinessUnit.FormattingEnabled = true;
			this.clboBusinessUnit.Location = new System.Drawing.Point(110, 249);
			this.clboBusinessUnit.Name = "clboBusinessUnit";
			this.clboBusinessUnit.Size = new System.Drawing.Size(197, 94);
			this.clboBusinessUnit.TabIndex = 16;
			this.clboBusinessUnit.ThreeDCheckBoxes = true;
			this.clboBusinessUnit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ClboBusinessUnitMouseUp);
			this.clboBusinessUnit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ClboBusinessUnitKeyUp);
			// lblNote
			this.lblNote.AutoSize = true;
			this.lblNote.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.lblNote.Location = new System.Drawing.Point(11, 171);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(315, 14);
			this.lblNote.TabIndex = 0;
			this.lblNote.Text = "* - Denotes default BAC for this workstation";
			// btnClearBAC
			this.btnClearBAC.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnClearBAC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnClearBAC.Location = new System.Drawing.Point(154, 366);
			this.btnClearBAC.Name = "btnClearBAC";
			this.btnClearBAC.Size = new System.Drawing.Size(75, 23);
			this.btnClearBAC.TabIndex = 14;
			this.btnClearBAC.Text = "Clear BAC";
			this.btnClearBAC.UseVisualStyleBackColor = false;
			this.btnClearBAC.Click += new System.EventHandler(this.BtnClearBACClick);
			// lblDefaultBAC
			this.lblDefaultBAC.AutoSize = true;
			this.lblDefaultBAC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblDefaultBAC.Location = new System.Drawing.Point(34, 222);
			this.lblDefaultBAC.Name = "lblDefaultBAC";
			this.lblDefaultBAC.Size = new System.Drawing.Size(68, 13);
			this.lblDefaultBAC.TabIndex = 0;
			this.lblDefaultBAC.Text = "Default BAC:";
			// chkDefault
			this.chkDefault.AutoSize = true;
			this.chkDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.chkDefault.Location = new System.Drawing.Point(110, 222);
			this.chkDefault.Name = "chkDefault";
			this.chkDefault.Size = new System.Drawing.Size(15, 14);
			this.chkDefault.TabIndex = 11;
			this.chkDefault.UseVisualStyleBackColor = true;
			this.chkDefault.CheckedChanged += new System.EventHandler(this.ChkDefaultCheckedChanged);
			// btnDeleteBAC
			this.btnDeleteBAC.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnDeleteBAC.Enabled = false;
			this.btnDeleteBAC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnDeleteBAC.Location = new System.Drawing.Point(73, 366);
			this.btnDeleteBAC.Name = "btnDeleteBAC";
			this.btnDeleteBAC.Size = new System.Drawing.Size(75, 23);
			this.btnDeleteBAC.TabIndex = 15;
			this.btnDeleteBAC.Text = "Delete BAC";
			this.btnDeleteBAC.UseVisualStyleBackColor = false;
			this.btnDeleteBAC.Click += new System.EventHandler(this.BtnDeleteBACClick);
			// btnSaveBAC
			this.btnSaveBAC.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnSaveBAC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnSaveBAC.Location = new System.Drawing.Point(235, 366);
			this.btnSaveBAC.Name = "btnSaveBAC";
			this.btnSaveBAC.Size = new System.Drawing.Size(75, 23);
			this.btnSaveBAC.TabIndex = 13;
			this.btnSaveBAC.Text = "Save BAC";
			this.btnSaveBAC.UseVisualStyleBackColor = false;
			this.btnSaveBAC.Click += new System.EventHandler(this.BtnSaveBACClick);
			// DealerInfo
			this.DealerInfo.AutoSize = true;
			this.DealerInfo.BackColor = System.Drawing.Color.Transparent;
			this.DealerInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold);
			this.DealerInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
			this.DealerInfo.Location = new System.Drawing.Point(254, 11);
			this.DealerInfo.Name = "DealerInfo";
			this.DealerInfo.Size = new System.Drawing.Size(298, 37);
			this.DealerInfo.TabIndex = 0;
			this.DealerInfo.Text = "Dealer Information";
			// ultraGroupBox1
			appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(67)))), ((int)(((byte)(118)))));
			appearance2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(67)))), ((int)(((byte)(118)))));
			this.ultraGroupBox1.Appearance = appearance2;
			this.ultraGroupBox1.BackColorInternal = System.Drawing.Color.Transparent;
			this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Get;
			this.ultraGroupBox1.Controls.Add(this.DealerInfo);
			this.ultraGroupBox1.Controls.Add(this.panBACInfo);
			this.ultraGroupBox1.Controls.Add(this.btnExit);
			this.ultraGroupBox1.Controls.Add(this.panDealerInfo);
			this.ultraGroupBox1.Location = new System.Drawing.Point(-1, -2);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(805, 600);
			this.ultraGroupBox1.TabIndex = 0;
			// FrmDealerInfo
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(57)))), ((int)(((byte)(57)))));
			this.ClientSize = new System.Drawing.Size(784, 562);
			this.ControlBox = false;
			this.Controls.Add(this.ultraGroupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(800, 600);
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "FrmDealerInfo";
			this.Text = "BAC Information";
			this.Load += new System.EventHandler(this.FrmBACLoad);
			this.panDealerInfo.ResumeLayout(false);
			this.gbDealerInfo.ResumeLayout(false);
			this.gbDealerInfo.PerformLayout();
			this.panBACInfo.ResumeLayout(false);
			this.gbBACInfo.ResumeLayout(false);
			this.gbBACInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ultraGroupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}

/*
 * Edits one job of a repair order: the caller hands in the RepairOrderData and sets the job's line
 * number, and the form works on that job through them. Load fills the combo lists, sets up each
 * tab's screen and shows the sublet and deductible warnings. Once the form is on screen, Shown
 * loads the data and runs CanSave. Save writes the changes and closes, Exit closes without saving,
 * and Remove deletes the job, asking for a password first when one is required. The LTG button
 * runs an external program and copies the key=value lines it writes back into the labor and cause
 * fields.
 */
#region

using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Safe.Veltario.Common;
using TALRARA.Common;
using TALRARA.DMS;
using TALRARA.UserControls;

#endregion

namespace TALRARA.Claim
{
	public partial class FrmJob : Form
	{
		#region Variables

		private const int _LineHeight = 25;
		private DataTable _NetItemsTable = new DataTable();
		private DataTable _PartsTable = new DataTable();
		private RepairOrderData _ROData;
		private DataTable _OtherLaborTimeTable = new DataTable();
		private int _OtherTimeIndex = -1;
		private int _NetItemIndex = -1;
		private int _PartIndex = -1;
		private int _LineNumber;
		private string _NetItemCode = string.Empty;
		private string _NetItemAmount = string.Empty;
		private int _OtherTimeFieldNum;
		private string _SelfAuthItems = string.Empty;
		private int _FlagCount;
		private AddInfo _UcAdditionalInfo = new AddInfo();
		private InvoiceNum _UcInvoice = new InvoiceNum();
		private Net_Item _UcNetItemAmt = new Net_Item();
		private RentalVin _UcRentalVin = new RentalVin();
		private RentalDays _UcRentalDays = new RentalDays();
		private TALRARA.UserControls.RentalReason _UcRentalReason = new TALRARA.UserControls.RentalReason();
		private TowingDist _UcTowingDist = new TowingDist();
		private TALRARA.UserControls.FreightPostage _UcFreightPostage = new TALRARA.UserControls.FreightPostage();
		private DataTable _UnassignedSubletsTable = new DataTable();
		private DataTable _AttachmentRules = new DataTable();
		#endregion

		#region Constructor

		public FrmJob()
		{
			InitializeComponent();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Write-only. RemoveJob, GetJobDataRow and the VIN are all taken from this object, so it
		/// must be set before Remove or LTG is clicked.
		/// </summary>
		internal RepairOrderData Repairorderdata
		{
			set { _ROData = value; }
		}

		/// <summary>
		/// Only the caller sets this. It is the key passed to RemoveJob and GetJobDataRow, and a
		/// value of zero makes the LTG button return without doing anything.
		/// </summary>
		internal int LINENUMBER
		{
			private get { return _LineNumber; }
			set { _LineNumber = value; }
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// On F1 the method returns before base.OnKeyUp, so KeyUp subscribers never see that key.
		/// Every other key goes on to the base handler unhandled.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			// Show the help file.
			if (e.KeyCode == Keys.F1)
			{
				e.Handled = true;
				FormManager.ShowVeltaRioHelp(Name);
				return;
			}
			e.Handled = false;
			base.OnKeyUp(e);
		}

		/// <summary>
		/// The combo lists are filled before the Initialize calls, and the two warnings come last,
		/// after ClearParts.
		/// </summary>
		private void FrmClaimLoad(object sender, EventArgs e)
		{
			// Set the form context menus.
			SetContextMenus();

			// Display the form centered in the local display.
			FormManager.CenterForm(this);

			// Set initial tab selected.
			tabClaimEntry.SelectedTab = tabClaimEntry.Tabs[0];

			// Fill Combo lists.
			FillJobStatus();
			FillTransactionType();
			FillCauseCodes();
			FillComplaintCatagory();
			FillLaborRate();
			FillTechNum();
			// Uses whatever text the labor code box holds at load time.
			LookupDepend(txtL_LaborCode.Text);

			// Initialize each screen on the job entry tab control.
			InitializeCCC();
			InitializeLabor();
			InitializeNetItems();
			InitializeParts();
			InitializePricing();
			InitializeGeneral();

			ClearParts();

			ShowSubletWarning();

			ShowDeductibleWarning();
		}

		/// <summary>
		/// Shown fires after Load, once the form is first displayed. The cursor is reset to the
		/// default before LoadData runs.
		/// </summary>
		private void FrmJobShown(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.Default;
			LoadData();
			CanSave();
		}

		/// <summary>
		/// OK closes without saving, and Cancel leaves the form open with its entries.
		/// </summary>
		private void BtnExitClick(object sender, EventArgs e)
		{
			if (
				MessageBox.Show("Are you sure you want to exit without saving your changes?", "EXIT",
				                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
			{
				return;
			}

			Close();
		}

		/// <summary>
		/// Close is reached only if SaveData does not throw. On an exception the error is reported
		/// and the form stays open, so the user's entries are kept.
		/// </summary>
		private void BtnSaveClick(object sender, EventArgs e)
		{
			try
			{
				SaveData();
				Close();
			}
			catch (Exception ex)
			{
				modComm.HandleException(ex, "Save Job");
			}
		}

		/// <summary>
		/// Either path ends with the same confirmation, RemoveJob for this line number and Close.
		/// When a delete password is required, the password dialog must return Yes before the
		/// confirmation is shown.
		/// </summary>
		private void BtnRemoveClick(object sender, EventArgs e)
		{
			if (!modComm.PasswordRequired(CacheManager.PasswordType.DeletePassword))
			{
				if (
					MessageBox.Show("Are you sure you want to delete this job?", "DELETE",
					                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
				{
					return;
				}

				_ROData.RemoveJob(_LineNumber);

				Close();
			}
			else
			{
				var f = new frmPass();
				f.PasswordType = CacheManager.PasswordType.DeletePassword;
				// Any result other than Yes shows the incorrect-password message, and nothing is
				// removed.
				if (f.ShowDialog(this) == DialogResult.Yes)
				{
					if (
						MessageBox.Show("Are you sure you want to delete this job?", "DELETE",
						                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
					{
						return;
					}

					_ROData.RemoveJob(_LineNumber);

					Close();
				}
				else
				{
					FormManager.ShowMessageDialog("Password Incorrect", false, false,
					                              "Password Incorrect.  Delete could not be completed.", this);
				}
			}
		}

		private void BtnLtgClick(object sender, EventArgs e)
		{
			// DMSAccess is created in a separate AppDomain and reached through a proxy. The price
			// tape path and the percent are read from it before the domain is unloaded.
			var ap = AppDomain.CreateDomain("Read DMS Files");
			var dms =
				(DMSAccess)
				ap.CreateInstanceAndUnwrap(Assembly.GetExecutingAssembly().FullName, typeof(DMSAccess).FullName);

			string ltgPath;
			string percent;
			try
			{
				ltgPath = dms.LTGPath();
				percent = dms.UPH();
			}
			catch (Exception ex)
			{
				modComm.HandleException(ex, "GMLTG");
				return;
			}
			finally
			{
				AppDomain.Unload(ap);
			}

			try
			{
				// A missing directory produces the message below. A zero line number is checked
				// only after the directory, and it returns silently.
				if (Directory.Exists(ltgPath))
				{
					if (_LineNumber == 0)
					{
						return;
					}

					DataRow drJob = _ROData.GetJobDataRow(_LineNumber);

					string path = ltgPath + @"\";
					// LaborRate is read from the job's row in the repair order data.
					string rate = drJob["LaborRate"].ToString();
					string vin = _ROData.VIN;

					string startpath = Application.StartupPath;

					// An old output file is deleted before the run, so any file found afterwards
					// was written by this run.
					if (File.Exists(startpath + @"\LTGoutput.txt"))
					{
						File.Delete(startpath + @"\LTGoutput.txt");
					}
					string exepath = startpath + @"\GMLTGGWM.exe";

					// Arguments are passed as one comma separated string: tape path with trailing
					// backslash (quoted, so its backslashes arrive as they are under Mono too),
					// labor rate, percent, VIN, then true.
					var info = new ProcessStartInfo(exepath, "\"" + path + "\", " + rate + ", " + percent + ", " + vin + ",true");
					var p = new Process { StartInfo = info };
					p.Start();
					// WaitForExit blocks the UI thread until the external program exits.
					p.WaitForExit();

					if (File.Exists(startpath + @"\LTGoutput.txt"))
					{
						// Each line is split on '='. Lines with no '=' are skipped, keys not
						// listed below are ignored, and only the text between the first and second
						// '=' is used as the value. For example, "Base=1.2" puts "1.2" in the base
						// labor time.
						TextReader trFile = new StreamReader(startpath + @"\LTGoutput.txt");
						char delim = '=';
						string line;
						while ((line = trFile.ReadLine()) != null)
						{
							string[] pieces = line.Split(delim);
							if (pieces.Length > 1)
							{
								switch (pieces[0])
								{
									case "LaborOp":
										txtL_LaborCode.Text = pieces[1];
										break;
									case "ConcernCode":
										// The category is looked up from the concern code and
										// selected first, then the code itself is selected. When
										// FindString finds no match it returns -1, which leaves
										// that combo with no selection.
										string x = LookupCustCompCategory(pieces[1]);
										cmbCCC_CustCompCategory.SelectedIndex = cmbCCC_CustCompCategory.FindString(x);
										cmbCCC_CustCompCode.SelectedIndex = cmbCCC_CustCompCode.FindString(pieces[1]);
										break;
									case "FailCode":
										// Same -1 rule as above: a fail code not in the list
										// clears the cause code selection.
										cmbCCC_CauseCode.SelectedIndex = cmbCCC_CauseCode.FindString(pieces[1]);
										break;
									case "Base":
										txtL_BaseLaborTime.Value = pieces[1];
										break;
									// The value goes only into the first of the six time boxes,
									// checked in order 1 to 6, whose Tag equals the key. If no box
									// carries that tag, the value is dropped. The SLA, SLD, SLP,
									// SLS and SLT cases below follow the same rule with their own
									// tag.
									case "Other":
										if (txtL_Time1.Tag != null && txtL_Time1.Tag.ToString() == "Other")
										{
											txtL_Time1.Value = pieces[1];
										}
										else if (txtL_Time2.Tag != null && txtL_Time2.Tag.ToString() == "Other")
										{
											txtL_Time2.Value = pieces[1];
										}
										else if (txtL_Time3.Tag != null && txtL_Time3.Tag.ToString() == "Other")
										{
											txtL_Time3.Value = pieces[1];
										}
										else if (txtL_Time4.Tag != null && txtL_Time4.Tag.ToString() == "Other")
										{
											txtL_Time4.Value = pieces[1];
										}
										else if (txtL_Time5.Tag != null && txtL_Time5.Tag.ToString() == "Other")
										{
											txtL_Time5.Value = pieces[1];
										}
										else if (txtL_Time6.Tag != null && txtL_Time6.Tag.ToString() == "Other")
										{
											txtL_Time6.Value = pieces[1];
										}
										break;
									// For example, if only txtL_Time3 is tagged "SLA", the line
									// "SLA=0.5" sets txtL_Time3 to "0.5", and boxes 1, 2 and 4 to
									// 6 stay unchanged.
									case "SLA":
										if (txtL_Time1.Tag != null && txtL_Time1.Tag.ToString() == "SLA")
										{
											txtL_Time1.Value = pieces[1];
										}
										else if (txtL_Time2.Tag != null && txtL_Time2.Tag.ToString() == "SLA")
										{
											txtL_Time2.Value = pieces[1];
										}
										else if (txtL_Time3.Tag != null && txtL_Time3.Tag.ToString() == "SLA")
										{
											txtL_Time3.Value = pieces[1];
										}
										else if (txtL_Time4.Tag != null && txtL_Time4.Tag.ToString() == "SLA")
										{
											txtL_Time4.Value = pieces[1];
										}
										else if (txtL_Time5.Tag != null && txtL_Time5.Tag.ToString() == "SLA")
										{
											txtL_Time5.Value = pieces[1];
										}
										else if (txtL_Time6.Tag != null && txtL_Time6.Tag.ToString() == "SLA")
										{
											txtL_Time6.Value = pieces[1];
										}
										break;
									case "SLD":
										if (txtL_Time1.Tag != null && txtL_Time1.Tag.ToString() == "SLD")
										{
											txtL_Time1.Value = pieces[1];
										}
										else if (txtL_Time2.Tag != null && txtL_Time2.Tag.ToString() == "SLD")
										{
											txtL_Time2.Value = pieces[1];
										}
										else if (txtL_Time3.Tag != null && txtL_Time3.Tag.ToString() == "SLD")
										{
											txtL_Time3.Value = pieces[1];
										}
										else if (txtL_Time4.Tag != null && txtL_Time4.Tag.ToString() == "SLD")
										{
											txtL_Time4.Value = pieces[1];
										}
										else if (txtL_Time5.Tag != null && txtL_Time5.Tag.ToString() == "SLD")
										{
											txtL_Time5.Value = pieces[1];
										}
										else if (txtL_Time6.Tag != null && txtL_Time6.Tag.ToString() == "SLD")
										{
											txtL_Time6.Value = pieces[1];
										}
										break;
									case "SLP":
										if (txtL_Time1.Tag != null && txtL_Time1.Tag.ToString() == "SLP")
										{
											txtL_Time1.Value = pieces[1];
										}
										else if (txtL_Time2.Tag != null && txtL_Time2.Tag.ToString() == "SLP")
										{
											txtL_Time2.Value = pieces[1];
										}
										else if (txtL_Time3.Tag != null && txtL_Time3.Tag.ToString() == "SLP")
										{
											txtL_Time3.Value = pieces[1];
										}
										else if (txtL_Time4.Tag != null && txtL_Time4.Tag.ToString() == "SLP")
										{
											txtL_Time4.Value = pieces[1];
										}
										else if (txtL_Time5.Tag != null && txtL_Time5.Tag.ToString() == "SLP")
										{
											txtL_Time5.Value = pieces[1];
										}
										else if (txtL_Time6.Tag != null && txtL_Time6.Tag.ToString() == "SLP")
										{
											txtL_Time6.Value = pieces[1];
										}
										break;
									case "SLS":
										if (txtL_Time1.Tag != null && txtL_Time1.Tag.ToString() == "SLS")
										{
											txtL_Time1.Value = pieces[1];
										}
										else if (txtL_Time2.Tag != null && txtL_Time2.Tag.ToString() == "SLS")
										{
											txtL_Time2.Value = pieces[1];
										}
										else if (txtL_Time3.Tag != null && txtL_Time3.Tag.ToString() == "SLS")
										{
											txtL_Time3.Value = pieces[1];
										}
										else if (txtL_Time4.Tag != null && txtL_Time4.Tag.ToString() == "SLS")
										{
											txtL_Time4.Value = pieces[1];
										}
										else if (txtL_Time5.Tag != null && txtL_Time5.Tag.ToString() == "SLS")
										{
											txtL_Time5.Value = pieces[1];
										}
										else if (txtL_Time6.Tag != null && txtL_Time6.Tag.ToString() == "SLS")
										{
											txtL_Time6.Value = pieces[1];
										}
										break;
									case "SLT":
										if (txtL_Time1.Tag != null && txtL_Time1.Tag.ToString() == "SLT")
										{
											txtL_Time1.Value = pieces[1];
										}
										else if (txtL_Time2.Tag != null && txtL_Time2.Tag.ToString() == "SLT")
										{
											txtL_Time2.Value = pieces[1];
										}
										else if (txtL_Time3.Tag != null && txtL_Time3.Tag.ToString() == "SLT")
										{
											txtL_Time3.Value = pieces[1];
										}
										else if (txtL_Time4.Tag != null && txtL_Time4.Tag.ToString() == "SLT")
										{
											txtL_Time4.Value = pieces[1];
										}
										else if (txtL_Time5.Tag != null && txtL_Time5.Tag.ToString() == "SLT")
										{
											txtL_Time5.Value = pieces[1];
										}
										else if (txtL_Time6.Tag != null && txtL_Time6.Tag.ToString() == "SLT")
										{
											txtL_Time6.Value = pieces[1];
										}
										break;
									case "PaintCost":
										// The raw text after '=' is passed on unchanged.
										ProcessPaintCost(pieces[1]);
										break;
								}
							}
						}
						// The file is closed before it is deleted, so the next run starts without
						// an output file.
						trFile.Close();
						File.Delete(startpath + @"\LTGoutput.txt");
					}
				}
				else
				{
					// Shown when the path read from the DMS does not exist as a directory. In that
					// case no process is started.
					FormManager.ShowMessageDialog("No Price Tape", false, false,
					                              "The price tape directory cannot be located.  Please check that it has been set up correctly.", this);
				}
			}
			catch (Exception ex)
			{
				// Any failure while running the program or reading its output is reported here.
				// Fields already filled from earlier lines keep their new values.
				modComm.HandleException(ex, "GMLTG");
			}
		}

		#endregion
	}
}

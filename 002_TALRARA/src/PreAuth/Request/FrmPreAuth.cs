/*
 * Collects a pre-authorization request on a tabbed form, then submits, saves, reopens and prints
 * it. On load the dropdowns are filled and then given defaults. After that, entry-field events
 * re-run CanContinue and CanSave, and amount fields re-run CalculateTotal. Net items live in
 * _netItemsTable, with _netItemIndex marking the row being edited; part numbers live in lbP_Parts,
 * and authorization codes are appended to txtAuthCode. Submitting, adding codes and opening saved
 * requests talk to their dialogs through static CacheManager values, which are reset before each
 * dialog and read after it closes. Continue and Back buttons move to the nearest enabled tab by
 * index.
 */
namespace TALRARA.PreAuth.Request
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Common;
    using UserControls;
    using Infragistics.Win.UltraWinEditors;
    using System.Data;
    using System.Globalization;
    using System.Text;
    using System.Net;
    using System.Drawing;
    using System.Drawing.Printing;

    /// <summary>
    /// Pre Authorization request entry form.
    /// </summary>
    public partial class FrmPreAuth : Form
    {
        const int LineHeight = 25;
        IContainer components;
        private Button btnClear;
        private Button btnSubmit;
        private Button btnExit;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit txtLaborTotal;
        private Label lblLaborTotal;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit txtPartsTotal;
        private Label lblPartsTotal;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit txtNetItemTotal;
        private Label lblNetItemTotal;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit txtTax;
        private Label lblTax;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit txtDeductible;
        private Label label3;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit txtTotal;
        private Label label4;
        private RichTextBox txtComments;
        private Label label5;
        private PrintDocument printDocument1;
        private Infragistics.Win.Printing.UltraPrintPreviewDialog ultraPrintPreviewDialog1;
        private PrintDialog printDialog1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabClaimEntry;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage tpSharedControls;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpGeneral;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbBusinessUnit;
        private Button btnG_Continue;
        private ComboBox cmbMileageUOM;
        private TextBox txtServiceAgent;
        private ComboBox cmbBAC;
        private Label lblVIN;
        private Label lblBAC;
        private Label lblOdometer;
        private TextBox txtOdometer;
        private ComboBox cmbTransactionType;
        private TextBox txtVIN;
        private Label lblReferNum;
        private Label lblG_TransactionType;
        private TextBox txtReferNum;
        internal Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtOpenDate;
        private Label lblBusinessUnit;
        private Label lblOpenedDate;
        private Label lblJobCard;
        private Label lblServiceAgent;
        private TextBox txtJobCard;
        private Label lblPhone;
        private MaskedTextBox txtPhone;
        private TextBox txtContactName;
        private Label lblContactName;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpCCC;
        private TextBox txtLaborCode;
        private Label lblSuppTime;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit txtSuppTime;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit txtBaseTime;
        private Label label2;
        private Label lblG_BaseLaborTime;
        private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit txtOtherTime;
        private ComboBox cmbLaborRate;
        private Label lblLaborRate;
        private Label lblLaborCode;
        private Button btnL_Continue;
        private Button btnL_Back;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpParts;
        private Button btnDeleteCode;
        private Button btnAddCode;
        private Label label6;
        private TextBox txtAuthCode;
        private Button btnCCC_Continue;
        private Button btnCCC_Back;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpNetItems;
        private Button btnNI_Continue;
        private Button btnNI_Back;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpPricingRequested;
        private Button btnPR_Back;
        private GroupBox gbCCC_Misc;
        private GroupBox gbCCC_Correction;
        private Label lblCCC_CorrectionDescription;
        private RichTextBox txtCCC_CorrectionDescription;
        private GroupBox gbCCC_Cause;
        private Label lblCCC_CauseDescription;
        private RichTextBox txtCCC_CauseDescription;
        private ComboBox cmbCCC_CauseCode;
        private Label lblCCC_CauseCode;
        private GroupBox gbCCC_Complaint;
        private Label lblCCC_CompDescription;
        private RichTextBox txtCCC_CompDescription;
        private ComboBox cmbCCC_CustCompCode;
        private Label lblCCC_CustCompCode;
        private ComboBox cmbCCC_CustCompCategory;
        private Label lblCCC_CustCompCategory;
        private Button btnOpen;
        private Button btnSave;
        /// <summary>
        /// Row in _netItemsTable that the next net item save overwrites. The value -1 means no row
        /// is picked, so a save adds a new row and delete removes nothing.
        /// </summary>
        private int _netItemIndex = -1;
        private ListBox lboNetItems;
        private Panel panNetItems;
        private Button btnDeleteNI;
        private Button btnNI_Save;
        /// <summary>
        /// Net item rows behind lboNetItems. Rows are removed by the index held in _netItemIndex,
        /// and FillNiList then rebuilds the list from it.
        /// </summary>
        private DataTable _netItemsTable = new System.Data.DataTable();
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbNI_NetItemType;
        private Label lblNI_NetItemType;
        /// <summary>
        /// Each of these net item detail controls is created once with the form and reused.
        /// BtnNiSaveClick reads a value from one only while it sits inside panNetItems.
        /// </summary>
        private AddInfo _ucAdditionalInfo = new AddInfo();
        private CheckBox chkFlag2;
        private CheckBox chkFlag5;
        private CheckBox chkFlag4;
        private CheckBox chkFlag3;
        private CheckBox chkFlag1;
        private Panel panAttachment;
        private Label label1;
        private Label label7;
        private Label label9;
        private Label label10;
        private InvoiceNum _ucInvoice = new InvoiceNum();
        private Net_Item _ucNetItemAmt = new Net_Item();
        private RentalVin _ucRentalVin = new RentalVin();
        private RentalDays _ucRentalDays = new RentalDays();
        private RentalReason _ucRentalReason = new RentalReason();
        private TowingDist _ucTowingDist = new TowingDist();
        private FreightPostage _ucFreightPostage = new FreightPostage();
        private Button btnNI_Clear;
        private int _flagCount;
        private DataTable _netItemTypes = new DataTable();
        private DataTable _attachmentRules = new DataTable();
        private TableLayoutPanel tableLayoutPanel3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Button btnP_Continue;
        private Button btnP_Back;
        private Button btnP_Clear;
        private Button button2;
        private Button button3;
        private UltraComboEditor ultraComboEditor1;
        private Label label8;
        private MaskedTextBox txtP_PartNum;
        private Button btnP_Delete;
        private Button btnP_Save;
        private Label lblP_LabelBar;
        private Label lblP_PartNum;
        private ListBox lbP_Parts;

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // F1 is consumed here and opens help keyed by this form's Name. Because the method
            // returns before base.OnKeyUp, KeyUp subscribers never see F1; every other key passes
            // through.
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
        /// Form Load.  Initialize form
        /// </summary>
        private void FrmPreAuthLoad(object sender, EventArgs e)
        {
            // Context menus and centering come first, before any list is filled.
            SetContextMenus();
            FormManager.CenterForm(this);

            // The BAC list must be filled first, because LoadServiceCodes below reads
            // cmbBAC.SelectedItem, and that call needs an item to be selected.
            FillBacList();

            // Fill the dropdowns
            CacheManager.LoadServiceCodes(cmbBAC.SelectedItem.ToString());


            // Every list is filled before the defaults below, since FindString and SelectedItem
            // can only pick items that already exist.
            FillTransactionType();
            FillLaborRateType();
            FillBusinessUnitDropDown();
            FillCauseCodes();
            FillComplaintCatagory();


            // Set the defualts for the dropdowns
            cmbMileageUOM.SelectedItem = "M";

            // The service agent defaults to the dealership name from settings, and the open date
            // defaults to today.
            txtServiceAgent.Text = GWMConfigManager.Settings.DealershipName;

            dtOpenDate.Value = DateTime.Today;

            CreateNetItemsDt();

            // The business unit follows the country setting. "CA" picks the Canada entry; "US" and
            // any other value pick the US entry. FindString matches on the start of the item text.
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

            // ZREG is the default transaction type. On a ComboBox, FindString gives -1 when no
            // item starts with that text, which leaves no type selected.
            cmbTransactionType.SelectedIndex = cmbTransactionType.FindString("ZREG");

            // Save starts disabled; later edits reach CanSave through the change handlers below.
            btnSave.Enabled = false;
        }

        /// <summary>
        /// Used to initialize the form.
        /// </summary>
        public FrmPreAuth()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Close the form.
        /// </summary>
        private void BtnExitClick(object sender, EventArgs e)
        {
            // Releases the service codes loaded for the BAC at form load, before the form closes.
            CacheManager.UnloadServiceCodes();
            Close();
        }

        /// <summary>
        /// Submits the request and prints it when an authorization number was received
        /// </summary>
        private void BtnSubmitClick(object sender, EventArgs e)
        {
            // Cleared before the dialog so a number or choice left over from an earlier
            // submission cannot trigger the print and clear steps below.
            CacheManager.PreAuthAuthNum = "";
            CacheManager.PreAuthPrint = false;
            CacheManager.PreAuthExit = false;

            // frmSubmit returns nothing directly. After it closes, the code reads Username,
            // Password and the PreAuth values from CacheManager.
            frmSubmit pframSubmit = new frmSubmit();
            pframSubmit.ShowDialog(this);

            // The request is built and sent only when both credentials are non-empty. Otherwise
            // only the print and clear checks below run.
            if (CacheManager.Username != string.Empty && CacheManager.Password != string.Empty)
            {
                // Show the Wait form
                FormManager.ShowWaitForm();

                // Build and send the data for the web service
                FillRequest();

                // A request the OEM gave a number for is saved as submitted.
                if (CacheManager.PreAuthAuthNum != "")
                {
                    // true here marks a submitted save; the Save button passes false for a draft.
                    SavePreAuthDetails(true);
                }

                // Close the wait form
                FormManager.CloseWaitForm();
            }
            // If we have an authorization number
            if (CacheManager.PreAuthAuthNum != "" && CacheManager.PreAuthPrint)
            {
                // Printing happens only with both a number and the print choice, and the form is
                // then cleared. With a number but no print choice, the form is cleared only if
                // PreAuthExit is set; otherwise it keeps its data.
                PrintPreAuth();

                // Clear the form
                ClearForm();
            }
            else
            {
                if (CacheManager.PreAuthExit)
                {
                    ClearForm();
                }
            }
        }

        /// <summary>
        /// A saved request has this job card, open date and BAC: Open Saved loads it, Overwrite
        /// keeps the entered data for the next save. A request opened here is not asked about.
        /// </summary>
        private void Duplicate()
        {
            // A read-only job card means the data came from LoadPreAuth through Open or an earlier
            // Yes here, so no prompt is shown.
            if (txtJobCard.ReadOnly)
            {
                return;
            }

            // Yes loads the saved request over the entered data. No returns with the fields
            // untouched.
            if (MessageBox.Show(string.Format(StringConstants.DialogMessages.DialogText.DupPreAuth, txtJobCard.Text, dtOpenDate.Text) + "\n\nYes = Open Saved, No = Overwrite",
                                "Duplicate", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The open date is passed as a short date string in the current culture, together
                // with the BAC text.
                LoadPreAuth(txtJobCard.Text, dtOpenDate.DateTime.ToShortDateString(), cmbBAC.Text);
                // Locking job card and open date keeps the loaded key fixed, and makes the next
                // call return at the read-only check above.
                txtJobCard.ReadOnly = true;
                dtOpenDate.ReadOnly = true;
            }
        }

        /// <summary>
        /// Prints, or previews, the request with the authorization number the OEM gave.
        /// </summary>
        private void PrintPreAuth()
        {
            // Copies the displayed text of each field, not parsed numbers, so the printout shows
            // values as formatted on screen.
            printPreAuth print = new printPreAuth();
            print.BusinessUnit = cmbBusinessUnit.Text;
            print.TransType = cmbTransactionType.Text;
            print.BAC = cmbBAC.Text;
            print.ServiceAgent = txtServiceAgent.Text;
            print.ContactName = txtContactName.Text;
            print.ContactPhone = txtPhone.Text;
            print.JobCardNum = txtJobCard.Text;
            print.OpenDate = dtOpenDate.Text;
            print.ReferenceNumber = txtReferNum.Text;
            print.VIN = txtVIN.Text;
            print.Odometer = txtOdometer.Text;
            print.OdometerUnits = cmbMileageUOM.Text;
            print.LaborOp = txtLaborCode.Text;
            print.LaborTime = txtBaseTime.Text;
            print.SuppTime = txtSuppTime.Text;
            print.OLHTime = txtOtherTime.Text;
            print.LaborRate = cmbLaborRate.Text;
            print.LaborTotal = txtLaborTotal.Text;
            print.PartsTotal = txtPartsTotal.Text;
            print.NetItemTotal = txtNetItemTotal.Text;
            print.TaxTotal = txtTax.Text;
            print.Deductible = txtDeductible.Text;
            print.TotalBeforeTax = txtTotal.Text;
            print.Comments = txtComments.Text;
            print.AuthorizationCodes = txtAuthCode.Text;
            // Net items print one per line in list order, with their count passed separately.
            StringBuilder netItems = new StringBuilder();
            foreach (object item in lboNetItems.Items)
            {
                netItems.AppendLine(item.ToString());
            }
            print.NetItems = netItems.ToString();
            print.NetItemsCount = lboNetItems.Items.Count;
            print.AuthorizationNumber = CacheManager.PreAuthAuthNum;

            // PreAuthPreview picks preview or direct print. A null document ends the call with
            // nothing printed.
            PrintDocument document = print.PrintOrPreview(CacheManager.PreAuthPreview ? CacheManager.PrintPreview.Preview : CacheManager.PrintPreview.Print);
            if (document == null)
            {
                return;
            }
            // Page drawing is hooked to the same printPreAuth object that holds the copied values.
            document.PrintPage += new PrintPageEventHandler(print.PrtDoc_PrintPage);
            if (CacheManager.PreAuthPreview)
            {
                // The preview is modal over this form. Without preview, the document prints at
                // once through its own printer settings.
                ultraPrintPreviewDialog1.Document = document;
                ultraPrintPreviewDialog1.ShowDialog(this);
            }
            else
            {
                document.Print();
            }
        }



        #region "Net Item Logic"

        private void BtnDeleteNiClick1(object sender, EventArgs e)
        {
            // With no row picked, only the type selection is cleared and the list and total are
            // rebuilt.
            if (_netItemIndex != -1)
            {
                _netItemsTable.Rows.RemoveAt(_netItemIndex);
                // Rows after a removed row move up by one, so the index is reset instead of being
                // left to point at a different row.
                _netItemIndex = -1;
            }

            cmbNI_NetItemType.SelectedIndex = -1;

            // Rebuilds the list from the table, then recalculates the net item total from the
            // remaining rows.
            FillNiList();

            CalculateNiTotal();
        }

        private void lboNetItems_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when the list has no item to draw, so there is nothing to paint.
            if (e.Index < 0)
            {
                return;
            }

            // XOR removes only the Selected flag and keeps the other state bits. DrawBackground
            // then paints the supplied grey instead of the system highlight colour.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // Selected rows are drawn on grey in place of the system highlight.
                e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State ^ DrawItemState.Selected, e.ForeColor, Color.FromArgb(208, 208, 210));
            }

            e.DrawBackground();
            // Text is black on every row, whether selected or not.
            e.Graphics.DrawString(lboNetItems.Items[e.Index].ToString(), e.Font, Brushes.Black, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }

        private void BtnNiSaveClick(object sender, EventArgs e)
        {
            // Every detail value starts empty, so a control not currently on panNetItems
            // contributes an empty string to the row.
            string invoice = string.Empty;
            string distance = string.Empty;
            string alternativeVehicle = string.Empty;
            string reason = string.Empty;
            string days = string.Empty;
            string vin = string.Empty;

            // Get the proper content

            // Return the Additional Info 
            if (panNetItems.Controls.Contains(_ucAdditionalInfo))
            {
                alternativeVehicle = _ucAdditionalInfo.Get_AdditionalInfo();
            }

            // Return the Invoice Number
            if (panNetItems.Controls.Contains(_ucInvoice))
            {
                invoice = _ucInvoice.Get_InvoiceNumber();
            }

            // Return the Rental Days
            if (panNetItems.Controls.Contains(_ucRentalDays))
            {
                days = _ucRentalDays.Get_Days();
            }

            // Return the Rental Reason
            if (panNetItems.Controls.Contains(_ucRentalReason))
            {
                reason = _ucRentalReason.GetReason();
            }

            // Return the Rental VIN
            if (panNetItems.Controls.Contains(_ucRentalVin))
            {
                vin = _ucRentalVin.Get_Vin();
            }

            // Return the Towing Distance
            if (panNetItems.Controls.Contains(_ucTowingDist))
            {
                distance = _ucTowingDist.Get_Distance();
            }

            // -1 adds a new row. Any other value overwrites the row at _netItemIndex.
            if (_netItemIndex == -1)
            {
                // A new item is rejected when one with the same display text is already listed.
                // This needs a type selected, because SelectedItem is used directly.
                if (!NiAlreadyInList(cmbNI_NetItemType.SelectedItem.DisplayText))
                {
                    // The amount is written with the invariant culture, so a value such as 12.5 is
                    // stored as "12.5" even where the user's locale writes "12,5".
                    NewRow(cmbNI_NetItemType.SelectedItem.DataValue.ToString(), _ucNetItemAmt.Get_NetItemAmt().ToString(CultureInfo.InvariantCulture), alternativeVehicle, distance, reason, days, vin, invoice, cmbNI_NetItemType.SelectedItem.DisplayText.ToString(CultureInfo.InvariantCulture));
                    // The type selection is cleared after a successful add; after a rejected
                    // duplicate it stays for correction.
                    cmbNI_NetItemType.SelectedIndex = -1;

                    FillNiList();
                }
                else
                {
                    StringBuilder sb;
                    sb = new StringBuilder();
                    sb.Append("This job already contains a Net Item of type ");
                    sb.Append(cmbNI_NetItemType.SelectedItem.DisplayText);
                    sb.Append(".  Please edit the existing record or select a differet Net Item Type.");
                    TALRARA.Common.FormManager.ShowMessageDialog("Dupliate Net Item", false, false, sb.ToString(), this);
                }
            }
            else
            {
                // Overwrites the picked row with the same argument order as NewRow. The duplicate
                // check above applies only to new rows.
                UpdateRow(_netItemIndex, cmbNI_NetItemType.SelectedItem.DataValue.ToString(), _ucNetItemAmt.Get_NetItemAmt().ToString(CultureInfo.InvariantCulture), alternativeVehicle, distance, reason, days, vin, invoice, cmbNI_NetItemType.SelectedItem.DisplayText.ToString(CultureInfo.InvariantCulture));
                cmbNI_NetItemType.SelectedIndex = -1;

                FillNiList();
            }

            cmbNI_NetItemType.Focus();

            // The total is recalculated after every save attempt, including a rejected duplicate.
            CalculateNiTotal();
        }
        private void BtnAddCodeClick1(object sender, EventArgs e)
        {

            // The mode and an empty code are set in CacheManager before the dialog opens. An empty
            // code after it closes means nothing was chosen.
            frmAddCodes frm = new frmAddCodes();

            CacheManager.AddCodesType = "Add";
            CacheManager.AddCodesAuthCode = string.Empty;


            frm.ShowDialog(this);

            if (CacheManager.AddCodesAuthCode != string.Empty)
            {
                // A code is refused when its text already appears anywhere in the box. Accepted
                // codes are appended directly, with no separator added here.
                if (!txtAuthCode.Text.Contains(CacheManager.AddCodesAuthCode))
                {
                    txtAuthCode.Text += CacheManager.AddCodesAuthCode;
                }
                else
                {
                    FormManager.ShowMessageDialog("Duplicate", true, false, "The selected Authorization Code has already been added.", this);
                }
            }

            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            frm.Dispose();
        }

        private void BtnDeleteCodeClick1(object sender, EventArgs e)
        {

            frmAddCodes frm = new frmAddCodes();

            // Same CacheManager exchange as adding, with the mode set to Delete.
            CacheManager.AddCodesType = "Delete";
            CacheManager.AddCodesAuthCode = string.Empty;

            frm.ShowDialog(this);

            if (CacheManager.AddCodesAuthCode != string.Empty)
            {
                if (txtAuthCode.Text.Contains(CacheManager.AddCodesAuthCode))
                {
                    // Replace removes every occurrence of the code's text from the box.
                    txtAuthCode.Text = txtAuthCode.Text.Replace(CacheManager.AddCodesAuthCode, "");
                }
                else
                {
                    FormManager.ShowMessageDialog("Duplicate", true, false, "The selected Authorization Code has not be added previously therefore nothing was deleted.", this);
                }
            }

            frm.Dispose();
        }

        private void BtnNiClearClick(object sender, EventArgs e)
        {
            // Drops the edit target so the next net item save adds a new row. The table itself is
            // not changed.
            _netItemIndex = -1;
            cmbNI_NetItemType.SelectedIndex = -1;
        }
        #endregion

        /// <summary>
        /// Save the current information
        /// </summary>
        private void BtnSaveClick(object sender, EventArgs e)
        {
            try
            {
                // false marks a draft save; Submit passes true. The success message appears only
                // when the save did not throw.
                SavePreAuthDetails(false);
                FormManager.ShowMessageDialog("Saved Successfully", false, true, "The Pre Auth data was saved successfully to be sent at a later date.",this);
            }
            catch(Exception ex)
            {
                // Any failure in the save is reported through HandleException under the label
                // "Transaction Flags".
                modComm.HandleException(ex, "Transaction Flags");
            }

        }

        private void BtnOpenClick(object sender, EventArgs e)
        {
            string strRONum;
            string strRoOpenDate;
            string selectedBac;

            try
            {
                // The discard prompt appears only when a job card number is entered. Cancel keeps
                // the current request.
                if (txtJobCard.Text != string.Empty)
                {
                    if (System.Windows.Forms.MessageBox.Show("Are you sure you want to exit without saving your changes?", "EXIT", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // The wait cursor is set before the open dialog appears.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                using (var frm = new FrmOpenPreAuth())
                {
                    frm.ShowDialog(this);

                    // The selection is read inside the using block, before the dialog is disposed.
                    strRONum = frm.SELECTEDRONUM.Trim();
                    strRoOpenDate = frm.SELECTEDROOPENDATE.Trim();
                    selectedBac = frm.SELECTEDBAC.Trim();

                    frm.Dispose();
                }

                // If any of the three keys is blank, nothing is loaded and the form keeps its
                // data.
                if (strRONum == "" || strRoOpenDate == "" || selectedBac == "")
                {
                    return;
                }

                // After loading, job card and open date are locked, and Duplicate then skips its
                // prompt.
                LoadPreAuth(strRONum, strRoOpenDate, selectedBac);
                txtJobCard.ReadOnly = true;
                dtOpenDate.ReadOnly = true;
            }
            catch (Exception ex)
            {
                // Errors from the dialog or the load are passed to HandleException with an empty
                // context.
                modComm.HandleException(ex, "");
            }
        }


        private void BtnClearClick(object sender, EventArgs e)
        {
            ClearForm();

            // Unlocks the fields that Open or Duplicate made read-only, so a new job card and date
            // can be typed.
            txtJobCard.ReadOnly = false;

            dtOpenDate.ReadOnly = false;
        }

        private void btnP_Clear_Click(object sender, EventArgs e)
        {
            txtP_PartNum.Text = string.Empty;
        }

        private void btnP_Save_Click(object sender, EventArgs e)
        {
            StringBuilder sb;

            // Blank or whitespace-only input is ignored. The trimmed text is used for both the
            // duplicate check and the add, so "A12 " counts as "A12".
            if (txtP_PartNum.Text.Trim() != string.Empty)
            {
                // Contains compares items with string equality, so "a12" and "A12" are treated as
                // different parts.
                if (!lbP_Parts.Items.Contains(txtP_PartNum.Text.Trim()))
                {
                    lbP_Parts.Items.Add(txtP_PartNum.Text.Trim());

                    // The box is cleared only after a successful add; a duplicate leaves the text
                    // for correction.
                    txtP_PartNum.Text = string.Empty;
                }
                else
                {
                    sb = new StringBuilder();
                    sb.Append("This job already contains the part number: ");
                    sb.Append(txtP_PartNum.Text);
                    TALRARA.Common.FormManager.ShowMessageDialog("Dupliate Part", false, false, sb.ToString(), this);
                }
            }

            // Focus returns to the part number box in every case.
            txtP_PartNum.Focus();
        }

        private void btnP_Delete_Click(object sender, EventArgs e)
        {
            // A SelectedIndex of -1 means no part is picked, and nothing is removed.
            if (lbP_Parts.SelectedIndex > -1)
            {
                lbP_Parts.Items.RemoveAt(lbP_Parts.SelectedIndex);
                // The box is cleared after the removal, so the deleted number does not stay on
                // screen.
                txtP_PartNum.Text = string.Empty;
            }

            txtP_PartNum.Focus();
        }

        /// <summary>
        /// The picked part is shown in the part number box.
        /// </summary>
        private void lbP_Parts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the selection clears to -1, the box keeps its current text.
            if (lbP_Parts.SelectedIndex > -1)
            {
                txtP_PartNum.Text = lbP_Parts.SelectedItem.ToString();
            }
        }

        #region "Form Logic"

        private void BtnGContinueClick(object sender, EventArgs e)
        {
            // Continue moves to the first enabled tab from index 1 up to 5. For example, if tabs 1
            // and 2 are disabled and 3 is enabled, it lands on 3. If none is enabled, the tab
            // stays put. The collection needs at least six tabs.
            Infragistics.Win.UltraWinTabControl.UltraTabsCollection tabs = tabClaimEntry.Tabs;

            if (tabs[1].Enabled)
            {
                tabClaimEntry.SelectedTab = tabs[1];
            }
            else
            {
                if (tabs[2].Enabled)
                {
                    tabClaimEntry.SelectedTab = tabs[2];
                }
                else
                {
                    if (tabs[3].Enabled)
                    {
                        tabClaimEntry.SelectedTab = tabs[3];
                    }
                    else
                    {
                        if (tabs[4].Enabled)
                        {
                            tabClaimEntry.SelectedTab = tabs[4];
                        }
                        else
                        {
                            if (tabs[5].Enabled)
                            {
                                tabClaimEntry.SelectedTab = tabs[5];
                            }
                        }
                    }
                }
            }
        }

        private void BtnLContinueClick(object sender, EventArgs e)
        {
            // Searches forward from index 2, so this button's page sits at index 1. BtnLBackClick
            // returns to 0.
            Infragistics.Win.UltraWinTabControl.UltraTabsCollection tabs = tabClaimEntry.Tabs;

            if (tabs[2].Enabled)
            {
                tabClaimEntry.SelectedTab = tabs[2];
            }
            else
            {
                if (tabs[3].Enabled)
                {
                    tabClaimEntry.SelectedTab = tabs[3];
                }
                else
                {
                    if (tabs[4].Enabled)
                    {
                        tabClaimEntry.SelectedTab = tabs[4];
                    }
                    else
                    {
                        if (tabs[5].Enabled)
                        {
                            tabClaimEntry.SelectedTab = tabs[5];
                        }
                    }
                }
            }
        }

        private void btnP_Continue_Click(object sender, EventArgs e)
        {
            // Searches forward from 4, and btnP_Back_Click searches back from 2, so the parts page
            // sits at index 3.
            Infragistics.Win.UltraWinTabControl.UltraTabsCollection tabs = tabClaimEntry.Tabs;
            if (tabs[4].Enabled)
            {
                tabClaimEntry.SelectedTab = tabs[4];
            }
            else
            {
                if (tabs[5].Enabled)
                {
                    tabClaimEntry.SelectedTab = tabs[5];
                }
            }
        }

        private void BtnLBackClick(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinTabControl.UltraTabsCollection tabs = tabClaimEntry.Tabs;

            // Goes back only to index 0. If that tab is disabled, nothing happens.
            if (tabs[0].Enabled)
            {
                tabClaimEntry.SelectedTab = tabs[0];
            }
        }

        private void BtnCccContinueClick(object sender, EventArgs e)
        {
            // Forward from 3 and back from 1, so this page sits at index 2.
            Infragistics.Win.UltraWinTabControl.UltraTabsCollection tabs = tabClaimEntry.Tabs;

            if (tabs[3].Enabled)
            {
                tabClaimEntry.SelectedTab = tabs[3];
            }
            else
            {
                if (tabs[4].Enabled)
                {
                    tabClaimEntry.SelectedTab = tabs[4];
                }
                else
                {
                    if (tabs[5].Enabled)
                    {
                        tabClaimEntry.SelectedTab = tabs[5];
                    }
                }
            }
        }

        private void BtnCccBackClick(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinTabControl.UltraTabsCollection tabs = tabClaimEntry.Tabs;

            if (tabs[1].Enabled)
            {
                tabClaimEntry.SelectedTab = tabs[1];
            }
            else
            {
                if (tabs[0].Enabled)
                {
                    tabClaimEntry.SelectedTab = tabs[0];
                }
            }
        }

        private void BtnNiContinueClick(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinTabControl.UltraTabsCollection tabs = tabClaimEntry.Tabs;

            // Continue here only reaches index 5. If that tab is disabled, the tab stays put.
            if (tabs[5].Enabled)
            {
                tabClaimEntry.SelectedTab = tabs[5];
            }
        }

        private void btnP_Back_Click(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinTabControl.UltraTabsCollection tabs = tabClaimEntry.Tabs;

            // Searches downward from 2 to 0 and stops at the first enabled tab.
            if (tabs[2].Enabled)
            {
                tabClaimEntry.SelectedTab = tabs[2];
            }
            else
            {
                if (tabs[1].Enabled)
                {
                    tabClaimEntry.SelectedTab = tabs[1];
                }
                else
                {
                    if (tabs[0].Enabled)
                    {
                        tabClaimEntry.SelectedTab = tabs[0];
                    }
                }
            }
        }

        private void BtnNiBackClick(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinTabControl.UltraTabsCollection tabs = tabClaimEntry.Tabs;

            // Searches downward from 3 to 0, so this page sits at index 4.
            if (tabs[3].Enabled)
            {
                tabClaimEntry.SelectedTab = tabs[3];
            }
            else
            {
                if (tabs[2].Enabled)
                {
                    tabClaimEntry.SelectedTab = tabs[2];
                }
                else
                {
                    if (tabs[1].Enabled)
                    {
                        tabClaimEntry.SelectedTab = tabs[1];
                    }
                    else
                    {
                        if (tabs[0].Enabled)
                        {
                            tabClaimEntry.SelectedTab = tabs[0];
                        }
                    }
                }
            }
        }

        private void BtnPrBackClick(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinTabControl.UltraTabsCollection tabs = tabClaimEntry.Tabs;

            // Searches downward from 4 to 0 and stops at the first enabled tab.
            if (tabs[4].Enabled)
            {
                tabClaimEntry.SelectedTab = tabs[4];
            }
            else
            {
                if (tabs[3].Enabled)
                {
                    tabClaimEntry.SelectedTab = tabs[3];
                }
                else
                {
                    if (tabs[2].Enabled)
                    {
                        tabClaimEntry.SelectedTab = tabs[2];
                    }
                    else
                    {
                        if (tabs[1].Enabled)
                        {
                            tabClaimEntry.SelectedTab = tabs[1];
                        }
                        else
                        {
                            if (tabs[0].Enabled)
                            {
                                tabClaimEntry.SelectedTab = tabs[0];
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Updates the Save and Continue buttons.
        /// </summary>
        private void DtOpenDateValueChanged(object sender, EventArgs e)
        {
            CanContinue();
            CanSave();
        }



        #endregion

        #region "tpGeneral Logic"

        private void TxtLaborTotalValueChanged(object sender, EventArgs e)
        {
            // Each of the five amount fields re-runs CalculateTotal on ValueChanged, so the total
            // follows a change in any one of them.
            CalculateTotal();
        }

        private void TxtNetItemTotalValueChanged(object sender, EventArgs e)
        {
            CalculateTotal();
        }

        private void TxtPartsTotalValueChanged(object sender, EventArgs e)
        {
            CalculateTotal();
        }

        private void TxtTaxValueChanged(object sender, EventArgs e)
        {
            CalculateTotal();
        }

        private void TxtDeductibleValueChanged(object sender, EventArgs e)
        {
            CalculateTotal();
        }

        private void TxtJobCardTextChanged(object sender, EventArgs e)
        {
            // Every tracked field re-runs both checks, so the button states follow the current
            // field values.
            CanContinue();
            CanSave();
        }

        private void txtVIN_TextChanged(object sender, EventArgs e)
        {
            CanContinue();
            CanSave();
        }

        private void txtOdometer_TextChanged(object sender, EventArgs e)
        {
            CanContinue();
            CanSave();
        }

        private void txtContactName_TextChanged(object sender, EventArgs e)
        {
            CanContinue();
            CanSave();
        }

        private void txtPhone_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {
            // This runs when the mask rejects a keystroke, not when accepted text changes.
            CanContinue();
            CanSave();
        }



        private void TxtLaborCodeTextChanged(object sender, EventArgs e)
        {
            CanContinue();
            CanSave();
        }

        #endregion



        private void TxtCccCompDescriptionTextChanged(object sender, EventArgs e)
        {
            CanContinue();
            CanSave();
        }

        private void TxtCccCauseDescriptionTextChanged(object sender, EventArgs e)
        {
            CanContinue();
            CanSave();
        }

        private void TxtCccCorrectionDescriptionTextChanged(object sender, EventArgs e)
        {
            CanContinue();
            CanSave();
        }

        /// <summary>
        /// Enables Save and Continue Buttons
        /// </summary>
        private void TxtCommentsTextChanged(object sender, EventArgs e)
        {
            CanContinue();
            CanSave();
        }

        private  void CmbBusinessUnitValueChanged(object sender, EventArgs e)
        {
            // Net item availability needs both a transaction type and a business unit. Without
            // either, both arguments are empty strings.
            if (cmbTransactionType.SelectedItem != null && cmbBusinessUnit.SelectedItem != null)
            {
                if (cmbTransactionType.SelectedItem != null)
                {
                    // The transaction type is passed as its item text, and the business unit as
                    // its data value rather than its display text.
                    AvailableNetItems(cmbTransactionType.SelectedItem.ToString(), cmbBusinessUnit.SelectedItem.DataValue.ToString());
                }
                else
                {
                    AvailableNetItems(string.Empty, cmbBusinessUnit.SelectedItem.ToString());
                }
            }
            else
            {
                AvailableNetItems(string.Empty, string.Empty);
            }
            
            // Both button checks run after the net item update, whatever branch was taken.
            CanContinue();
            CanSave();
        }

    }
}

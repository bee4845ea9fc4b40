namespace TALRARA.PreAuth.Request
{
    public partial class FrmPreAuth
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPreAuth));
            this.tpGeneral = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.cmbBusinessUnit = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.btnG_Continue = new System.Windows.Forms.Button();
            this.cmbMileageUOM = new System.Windows.Forms.ComboBox();
            this.txtServiceAgent = new System.Windows.Forms.TextBox();
            this.cmbBAC = new System.Windows.Forms.ComboBox();
            this.lblVIN = new System.Windows.Forms.Label();
            this.lblBAC = new System.Windows.Forms.Label();
            this.lblOdometer = new System.Windows.Forms.Label();
            this.txtOdometer = new System.Windows.Forms.TextBox();
            this.cmbTransactionType = new System.Windows.Forms.ComboBox();
            this.txtVIN = new System.Windows.Forms.TextBox();
            this.lblReferNum = new System.Windows.Forms.Label();
            this.lblG_TransactionType = new System.Windows.Forms.Label();
            this.txtReferNum = new System.Windows.Forms.TextBox();
            this.dtOpenDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.lblBusinessUnit = new System.Windows.Forms.Label();
            this.lblOpenedDate = new System.Windows.Forms.Label();
            this.lblJobCard = new System.Windows.Forms.Label();
            this.lblServiceAgent = new System.Windows.Forms.Label();
            this.txtJobCard = new System.Windows.Forms.TextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.MaskedTextBox();
            this.txtContactName = new System.Windows.Forms.TextBox();
            this.lblContactName = new System.Windows.Forms.Label();
            this.tpCCC = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.chkFlag2 = new System.Windows.Forms.CheckBox();
            this.chkFlag5 = new System.Windows.Forms.CheckBox();
            this.chkFlag4 = new System.Windows.Forms.CheckBox();
            this.chkFlag3 = new System.Windows.Forms.CheckBox();
            this.chkFlag1 = new System.Windows.Forms.CheckBox();
            this.txtLaborCode = new System.Windows.Forms.TextBox();
            this.lblSuppTime = new System.Windows.Forms.Label();
            this.txtSuppTime = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.txtBaseTime = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.lblG_BaseLaborTime = new System.Windows.Forms.Label();
            this.txtOtherTime = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.cmbLaborRate = new System.Windows.Forms.ComboBox();
            this.lblLaborRate = new System.Windows.Forms.Label();
            this.lblLaborCode = new System.Windows.Forms.Label();
            this.btnL_Continue = new System.Windows.Forms.Button();
            this.btnL_Back = new System.Windows.Forms.Button();
            this.tpParts = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gbCCC_Misc = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtComments = new System.Windows.Forms.RichTextBox();
            this.txtAuthCode = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnDeleteCode = new System.Windows.Forms.Button();
            this.btnAddCode = new System.Windows.Forms.Button();
            this.gbCCC_Correction = new System.Windows.Forms.GroupBox();
            this.lblCCC_CorrectionDescription = new System.Windows.Forms.Label();
            this.txtCCC_CorrectionDescription = new System.Windows.Forms.RichTextBox();
            this.gbCCC_Cause = new System.Windows.Forms.GroupBox();
            this.lblCCC_CauseDescription = new System.Windows.Forms.Label();
            this.txtCCC_CauseDescription = new System.Windows.Forms.RichTextBox();
            this.cmbCCC_CauseCode = new System.Windows.Forms.ComboBox();
            this.lblCCC_CauseCode = new System.Windows.Forms.Label();
            this.gbCCC_Complaint = new System.Windows.Forms.GroupBox();
            this.lblCCC_CompDescription = new System.Windows.Forms.Label();
            this.txtCCC_CompDescription = new System.Windows.Forms.RichTextBox();
            this.cmbCCC_CustCompCode = new System.Windows.Forms.ComboBox();
            this.lblCCC_CustCompCode = new System.Windows.Forms.Label();
            this.cmbCCC_CustCompCategory = new System.Windows.Forms.ComboBox();
            this.lblCCC_CustCompCategory = new System.Windows.Forms.Label();
            this.btnCCC_Continue = new System.Windows.Forms.Button();
            this.btnCCC_Back = new System.Windows.Forms.Button();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.txtP_PartNum = new System.Windows.Forms.MaskedTextBox();
            this.btnP_Delete = new System.Windows.Forms.Button();
            this.btnP_Save = new System.Windows.Forms.Button();
            this.lblP_LabelBar = new System.Windows.Forms.Label();
            this.lblP_PartNum = new System.Windows.Forms.Label();
            this.lbP_Parts = new System.Windows.Forms.ListBox();
            this.btnP_Clear = new System.Windows.Forms.Button();
            this.btnP_Continue = new System.Windows.Forms.Button();
            this.btnP_Back = new System.Windows.Forms.Button();
            this.tpNetItems = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btnNI_Clear = new System.Windows.Forms.Button();
            this.lboNetItems = new System.Windows.Forms.ListBox();
            this.panNetItems = new System.Windows.Forms.Panel();
            this.btnDeleteNI = new System.Windows.Forms.Button();
            this.btnNI_Save = new System.Windows.Forms.Button();
            this.cmbNI_NetItemType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblNI_NetItemType = new System.Windows.Forms.Label();
            this.btnNI_Continue = new System.Windows.Forms.Button();
            this.btnNI_Back = new System.Windows.Forms.Button();
            this.tpPricingRequested = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panAttachment = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnPR_Back = new System.Windows.Forms.Button();
            this.txtLaborTotal = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblLaborTotal = new System.Windows.Forms.Label();
            this.lblPartsTotal = new System.Windows.Forms.Label();
            this.txtTotal = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.txtPartsTotal = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.lblNetItemTotal = new System.Windows.Forms.Label();
            this.txtDeductible = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.txtNetItemTotal = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTax = new System.Windows.Forms.Label();
            this.txtTax = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.ultraPrintPreviewDialog1 = new Infragistics.Win.Printing.UltraPrintPreviewDialog(this.components);
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.tabClaimEntry = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.tpSharedControls = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.ultraComboEditor1 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.label8 = new System.Windows.Forms.Label();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBusinessUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtOpenDate)).BeginInit();
            this.tpCCC.SuspendLayout();
            this.tpParts.SuspendLayout();
            this.gbCCC_Misc.SuspendLayout();
            this.gbCCC_Correction.SuspendLayout();
            this.gbCCC_Cause.SuspendLayout();
            this.gbCCC_Complaint.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.tpNetItems.SuspendLayout();
            this.panNetItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNI_NetItemType)).BeginInit();
            this.tpPricingRequested.SuspendLayout();
            this.panAttachment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabClaimEntry)).BeginInit();
            this.tabClaimEntry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor1)).BeginInit();
            this.SuspendLayout();
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.cmbBusinessUnit);
            this.tpGeneral.Controls.Add(this.btnG_Continue);
            this.tpGeneral.Controls.Add(this.cmbMileageUOM);
            this.tpGeneral.Controls.Add(this.txtServiceAgent);
            this.tpGeneral.Controls.Add(this.cmbBAC);
            this.tpGeneral.Controls.Add(this.lblVIN);
            this.tpGeneral.Controls.Add(this.lblBAC);
            this.tpGeneral.Controls.Add(this.lblOdometer);
            this.tpGeneral.Controls.Add(this.txtOdometer);
            this.tpGeneral.Controls.Add(this.cmbTransactionType);
            this.tpGeneral.Controls.Add(this.txtVIN);
            this.tpGeneral.Controls.Add(this.lblReferNum);
            this.tpGeneral.Controls.Add(this.lblG_TransactionType);
            this.tpGeneral.Controls.Add(this.txtReferNum);
            this.tpGeneral.Controls.Add(this.dtOpenDate);
            this.tpGeneral.Controls.Add(this.lblBusinessUnit);
            this.tpGeneral.Controls.Add(this.lblOpenedDate);
            this.tpGeneral.Controls.Add(this.lblJobCard);
            this.tpGeneral.Controls.Add(this.lblServiceAgent);
            this.tpGeneral.Controls.Add(this.txtJobCard);
            this.tpGeneral.Controls.Add(this.lblPhone);
            this.tpGeneral.Controls.Add(this.txtPhone);
            this.tpGeneral.Controls.Add(this.txtContactName);
            this.tpGeneral.Controls.Add(this.lblContactName);
            this.tpGeneral.Location = new System.Drawing.Point(2, 24);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(764, 476);
            // 
            // cmbBusinessUnit
            // 
            appearance5.BackColor = System.Drawing.Color.White;
            this.cmbBusinessUnit.Appearance = appearance5;
            this.cmbBusinessUnit.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbBusinessUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance6.BackColor = System.Drawing.Color.White;
            this.cmbBusinessUnit.ItemAppearance = appearance6;
            this.cmbBusinessUnit.Location = new System.Drawing.Point(109, 8);
            this.cmbBusinessUnit.Name = "cmbBusinessUnit";
            this.cmbBusinessUnit.Size = new System.Drawing.Size(219, 21);
            this.cmbBusinessUnit.TabIndex = 0;
            this.cmbBusinessUnit.ValueChanged += new System.EventHandler(this.CmbBusinessUnitValueChanged);
            // 
            // btnG_Continue
            // 
            this.btnG_Continue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnG_Continue.Location = new System.Drawing.Point(686, 450);
            this.btnG_Continue.Name = "btnG_Continue";
            this.btnG_Continue.Size = new System.Drawing.Size(75, 23);
            this.btnG_Continue.TabIndex = 12;
            this.btnG_Continue.Text = "Continue";
            this.btnG_Continue.UseVisualStyleBackColor = false;
            this.btnG_Continue.Click += new System.EventHandler(this.BtnGContinueClick);
            // 
            // cmbMileageUOM
            // 
            this.cmbMileageUOM.BackColor = System.Drawing.Color.White;
            this.cmbMileageUOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMileageUOM.FormattingEnabled = true;
            this.cmbMileageUOM.ItemHeight = 13;
            this.cmbMileageUOM.Items.AddRange(new object[] {
            "K",
            "M"});
            this.cmbMileageUOM.Location = new System.Drawing.Point(704, 250);
            this.cmbMileageUOM.MaxLength = 20;
            this.cmbMileageUOM.Name = "cmbMileageUOM";
            this.cmbMileageUOM.Size = new System.Drawing.Size(53, 21);
            this.cmbMileageUOM.Sorted = true;
            this.cmbMileageUOM.TabIndex = 11;
            // 
            // txtServiceAgent
            // 
            this.txtServiceAgent.BackColor = System.Drawing.Color.White;
            this.txtServiceAgent.Location = new System.Drawing.Point(109, 62);
            this.txtServiceAgent.MaxLength = 50;
            this.txtServiceAgent.Name = "txtServiceAgent";
            this.txtServiceAgent.Size = new System.Drawing.Size(648, 20);
            this.txtServiceAgent.TabIndex = 3;
            // 
            // cmbBAC
            // 
            this.cmbBAC.BackColor = System.Drawing.Color.White;
            this.cmbBAC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBAC.FormattingEnabled = true;
            this.cmbBAC.Location = new System.Drawing.Point(109, 35);
            this.cmbBAC.Name = "cmbBAC";
            this.cmbBAC.Size = new System.Drawing.Size(108, 21);
            this.cmbBAC.TabIndex = 2;
            this.cmbBAC.SelectedIndexChanged += new System.EventHandler(this.CmbBacSelectedIndexChanged);
            // 
            // lblVIN
            // 
            this.lblVIN.AutoSize = true;
            this.lblVIN.BackColor = System.Drawing.Color.Transparent;
            this.lblVIN.ForeColor = System.Drawing.Color.Black;
            this.lblVIN.Location = new System.Drawing.Point(75, 253);
            this.lblVIN.Name = "lblVIN";
            this.lblVIN.Size = new System.Drawing.Size(32, 13);
            this.lblVIN.TabIndex = 55;
            this.lblVIN.Text = "VIN:*";
            // 
            // lblBAC
            // 
            this.lblBAC.AutoSize = true;
            this.lblBAC.BackColor = System.Drawing.Color.Transparent;
            this.lblBAC.ForeColor = System.Drawing.Color.Black;
            this.lblBAC.Location = new System.Drawing.Point(72, 38);
            this.lblBAC.Name = "lblBAC";
            this.lblBAC.Size = new System.Drawing.Size(35, 13);
            this.lblBAC.TabIndex = 24;
            this.lblBAC.Text = "BAC:*";
            // 
            // lblOdometer
            // 
            this.lblOdometer.AutoSize = true;
            this.lblOdometer.BackColor = System.Drawing.Color.Transparent;
            this.lblOdometer.ForeColor = System.Drawing.Color.Black;
            this.lblOdometer.Location = new System.Drawing.Point(551, 253);
            this.lblOdometer.Name = "lblOdometer";
            this.lblOdometer.Size = new System.Drawing.Size(60, 13);
            this.lblOdometer.TabIndex = 54;
            this.lblOdometer.Text = "Odometer:*";
            // 
            // txtOdometer
            // 
            this.txtOdometer.BackColor = System.Drawing.Color.White;
            this.txtOdometer.Location = new System.Drawing.Point(613, 250);
            this.txtOdometer.MaxLength = 10;
            this.txtOdometer.Name = "txtOdometer";
            this.txtOdometer.Size = new System.Drawing.Size(85, 20);
            this.txtOdometer.TabIndex = 10;
            this.txtOdometer.TextChanged += new System.EventHandler(this.txtOdometer_TextChanged);
            this.txtOdometer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtOdometerKeyPress);
            // 
            // cmbTransactionType
            // 
            this.cmbTransactionType.BackColor = System.Drawing.Color.White;
            this.cmbTransactionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransactionType.FormattingEnabled = true;
            this.cmbTransactionType.Location = new System.Drawing.Point(434, 8);
            this.cmbTransactionType.MaxLength = 200;
            this.cmbTransactionType.Name = "cmbTransactionType";
            this.cmbTransactionType.Size = new System.Drawing.Size(323, 21);
            this.cmbTransactionType.TabIndex = 1;
            this.cmbTransactionType.SelectedIndexChanged += new System.EventHandler(this.CmbTransactionTypeSelectedIndexChanged);
            // 
            // txtVIN
            // 
            this.txtVIN.BackColor = System.Drawing.Color.White;
            this.txtVIN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVIN.Location = new System.Drawing.Point(109, 250);
            this.txtVIN.MaxLength = 20;
            this.txtVIN.Name = "txtVIN";
            this.txtVIN.Size = new System.Drawing.Size(202, 20);
            this.txtVIN.TabIndex = 9;
            this.txtVIN.TextChanged += new System.EventHandler(this.txtVIN_TextChanged);
            this.txtVIN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtVinKeyPress);
            // 
            // lblReferNum
            // 
            this.lblReferNum.AutoSize = true;
            this.lblReferNum.BackColor = System.Drawing.Color.Transparent;
            this.lblReferNum.ForeColor = System.Drawing.Color.Black;
            this.lblReferNum.Location = new System.Drawing.Point(4, 196);
            this.lblReferNum.Name = "lblReferNum";
            this.lblReferNum.Size = new System.Drawing.Size(100, 13);
            this.lblReferNum.TabIndex = 51;
            this.lblReferNum.Text = "Reference Number:";
            // 
            // lblG_TransactionType
            // 
            this.lblG_TransactionType.AutoSize = true;
            this.lblG_TransactionType.BackColor = System.Drawing.Color.Transparent;
            this.lblG_TransactionType.ForeColor = System.Drawing.Color.Black;
            this.lblG_TransactionType.Location = new System.Drawing.Point(331, 11);
            this.lblG_TransactionType.Name = "lblG_TransactionType";
            this.lblG_TransactionType.Size = new System.Drawing.Size(97, 13);
            this.lblG_TransactionType.TabIndex = 31;
            this.lblG_TransactionType.Text = "Transaction Type:*";
            // 
            // txtReferNum
            // 
            this.txtReferNum.BackColor = System.Drawing.Color.White;
            this.txtReferNum.Location = new System.Drawing.Point(109, 193);
            this.txtReferNum.MaxLength = LineHeight;
            this.txtReferNum.Name = "txtReferNum";
            this.txtReferNum.Size = new System.Drawing.Size(202, 20);
            this.txtReferNum.TabIndex = 8;
            this.txtReferNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtReferNumKeyPress);
            // 
            // dtOpenDate
            // 
            appearance9.BackColor = System.Drawing.Color.White;
            this.dtOpenDate.Appearance = appearance9;
            this.dtOpenDate.DateTime = new System.DateTime(2009, 3, 13, 0, 0, 0, 0);
            this.dtOpenDate.Location = new System.Drawing.Point(613, 167);
            this.dtOpenDate.Name = "dtOpenDate";
            this.dtOpenDate.Size = new System.Drawing.Size(144, 21);
            this.dtOpenDate.TabIndex = 7;
            this.dtOpenDate.Value = new System.DateTime(2009, 3, 13, 0, 0, 0, 0);
            this.dtOpenDate.ValueChanged += new System.EventHandler(this.DtOpenDateValueChanged);
            this.dtOpenDate.Leave += new System.EventHandler(this.DtOpenDateLeave);
            // 
            // lblBusinessUnit
            // 
            this.lblBusinessUnit.AutoSize = true;
            this.lblBusinessUnit.BackColor = System.Drawing.Color.Transparent;
            this.lblBusinessUnit.ForeColor = System.Drawing.Color.Black;
            this.lblBusinessUnit.Location = new System.Drawing.Point(29, 12);
            this.lblBusinessUnit.Name = "lblBusinessUnit";
            this.lblBusinessUnit.Size = new System.Drawing.Size(78, 13);
            this.lblBusinessUnit.TabIndex = 33;
            this.lblBusinessUnit.Text = "Business Unit:*";
            // 
            // lblOpenedDate
            // 
            this.lblOpenedDate.AutoSize = true;
            this.lblOpenedDate.BackColor = System.Drawing.Color.Transparent;
            this.lblOpenedDate.ForeColor = System.Drawing.Color.Black;
            this.lblOpenedDate.Location = new System.Drawing.Point(488, 171);
            this.lblOpenedDate.Name = "lblOpenedDate";
            this.lblOpenedDate.Size = new System.Drawing.Size(123, 13);
            this.lblOpenedDate.TabIndex = 49;
            this.lblOpenedDate.Text = "Job Card Opened Date:*";
            // 
            // lblJobCard
            // 
            this.lblJobCard.AutoSize = true;
            this.lblJobCard.BackColor = System.Drawing.Color.Transparent;
            this.lblJobCard.ForeColor = System.Drawing.Color.Black;
            this.lblJobCard.Location = new System.Drawing.Point(11, 170);
            this.lblJobCard.Name = "lblJobCard";
            this.lblJobCard.Size = new System.Drawing.Size(96, 13);
            this.lblJobCard.TabIndex = 47;
            this.lblJobCard.Text = "Job Card Number:*";
            // 
            // lblServiceAgent
            // 
            this.lblServiceAgent.AutoSize = true;
            this.lblServiceAgent.BackColor = System.Drawing.Color.Transparent;
            this.lblServiceAgent.ForeColor = System.Drawing.Color.Black;
            this.lblServiceAgent.Location = new System.Drawing.Point(26, 65);
            this.lblServiceAgent.Name = "lblServiceAgent";
            this.lblServiceAgent.Size = new System.Drawing.Size(77, 13);
            this.lblServiceAgent.TabIndex = 35;
            this.lblServiceAgent.Text = "Service Agent:";
            // 
            // txtJobCard
            // 
            this.txtJobCard.BackColor = System.Drawing.Color.White;
            this.txtJobCard.Location = new System.Drawing.Point(109, 167);
            this.txtJobCard.MaxLength = 20;
            this.txtJobCard.Name = "txtJobCard";
            this.txtJobCard.Size = new System.Drawing.Size(202, 20);
            this.txtJobCard.TabIndex = 6;
            this.txtJobCard.TextChanged += new System.EventHandler(this.TxtJobCardTextChanged);
            this.txtJobCard.Leave += new System.EventHandler(this.TxtJobCardLeave);
            this.txtJobCard.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtJobCardKeyPress);
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.BackColor = System.Drawing.Color.Transparent;
            this.lblPhone.ForeColor = System.Drawing.Color.Black;
            this.lblPhone.Location = new System.Drawing.Point(566, 120);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(45, 13);
            this.lblPhone.TabIndex = 45;
            this.lblPhone.Text = "Phone:*";
            // 
            // txtPhone
            // 
            this.txtPhone.BackColor = System.Drawing.Color.White;
            this.txtPhone.Location = new System.Drawing.Point(613, 117);
            this.txtPhone.Mask = "(999)000-0000";
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.PromptChar = ' ';
            this.txtPhone.Size = new System.Drawing.Size(144, 20);
            this.txtPhone.TabIndex = 5;
            this.txtPhone.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.txtPhone_MaskInputRejected);
            // 
            // txtContactName
            // 
            this.txtContactName.BackColor = System.Drawing.Color.White;
            this.txtContactName.Location = new System.Drawing.Point(109, 117);
            this.txtContactName.MaxLength = 80;
            this.txtContactName.Name = "txtContactName";
            this.txtContactName.Size = new System.Drawing.Size(432, 20);
            this.txtContactName.TabIndex = 4;
            this.txtContactName.TextChanged += new System.EventHandler(this.txtContactName_TextChanged);
            // 
            // lblContactName
            // 
            this.lblContactName.AutoSize = true;
            this.lblContactName.BackColor = System.Drawing.Color.Transparent;
            this.lblContactName.ForeColor = System.Drawing.Color.Black;
            this.lblContactName.Location = new System.Drawing.Point(LineHeight, 120);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Size = new System.Drawing.Size(82, 13);
            this.lblContactName.TabIndex = 37;
            this.lblContactName.Text = "Contact Name:*";
            // 
            // tpCCC
            // 
            this.tpCCC.Controls.Add(this.chkFlag2);
            this.tpCCC.Controls.Add(this.chkFlag5);
            this.tpCCC.Controls.Add(this.chkFlag4);
            this.tpCCC.Controls.Add(this.chkFlag3);
            this.tpCCC.Controls.Add(this.chkFlag1);
            this.tpCCC.Controls.Add(this.txtLaborCode);
            this.tpCCC.Controls.Add(this.lblSuppTime);
            this.tpCCC.Controls.Add(this.txtSuppTime);
            this.tpCCC.Controls.Add(this.txtBaseTime);
            this.tpCCC.Controls.Add(this.label2);
            this.tpCCC.Controls.Add(this.lblG_BaseLaborTime);
            this.tpCCC.Controls.Add(this.txtOtherTime);
            this.tpCCC.Controls.Add(this.cmbLaborRate);
            this.tpCCC.Controls.Add(this.lblLaborRate);
            this.tpCCC.Controls.Add(this.lblLaborCode);
            this.tpCCC.Controls.Add(this.btnL_Continue);
            this.tpCCC.Controls.Add(this.btnL_Back);
            this.tpCCC.Location = new System.Drawing.Point(-10000, -10000);
            this.tpCCC.Name = "tpCCC";
            this.tpCCC.Size = new System.Drawing.Size(764, 476);
            // 
            // chkFlag2
            // 
            this.chkFlag2.AutoSize = true;
            this.chkFlag2.Location = new System.Drawing.Point(101, 60);
            this.chkFlag2.Name = "chkFlag2";
            this.chkFlag2.Size = new System.Drawing.Size(15, 14);
            this.chkFlag2.TabIndex = 2;
            this.chkFlag2.UseVisualStyleBackColor = true;
            this.chkFlag2.Visible = false;
            this.chkFlag2.CheckedChanged += new System.EventHandler(this.ChkFlag2CheckedChanged);
            // 
            // chkFlag5
            // 
            this.chkFlag5.AutoSize = true;
            this.chkFlag5.Location = new System.Drawing.Point(101, 120);
            this.chkFlag5.Name = "chkFlag5";
            this.chkFlag5.Size = new System.Drawing.Size(15, 14);
            this.chkFlag5.TabIndex = 5;
            this.chkFlag5.UseVisualStyleBackColor = true;
            this.chkFlag5.Visible = false;
            this.chkFlag5.CheckedChanged += new System.EventHandler(this.ChkFlag5CheckedChanged);
            // 
            // chkFlag4
            // 
            this.chkFlag4.AutoSize = true;
            this.chkFlag4.Location = new System.Drawing.Point(101, 100);
            this.chkFlag4.Name = "chkFlag4";
            this.chkFlag4.Size = new System.Drawing.Size(15, 14);
            this.chkFlag4.TabIndex = 4;
            this.chkFlag4.UseVisualStyleBackColor = true;
            this.chkFlag4.Visible = false;
            this.chkFlag4.CheckedChanged += new System.EventHandler(this.ChkFlag4CheckedChanged);
            // 
            // chkFlag3
            // 
            this.chkFlag3.AutoSize = true;
            this.chkFlag3.Location = new System.Drawing.Point(101, 80);
            this.chkFlag3.Name = "chkFlag3";
            this.chkFlag3.Size = new System.Drawing.Size(15, 14);
            this.chkFlag3.TabIndex = 3;
            this.chkFlag3.UseVisualStyleBackColor = true;
            this.chkFlag3.Visible = false;
            this.chkFlag3.CheckedChanged += new System.EventHandler(this.ChkFlag3CheckedChanged);
            // 
            // chkFlag1
            // 
            this.chkFlag1.AutoSize = true;
            this.chkFlag1.Location = new System.Drawing.Point(101, 40);
            this.chkFlag1.Name = "chkFlag1";
            this.chkFlag1.Size = new System.Drawing.Size(15, 14);
            this.chkFlag1.TabIndex = 1;
            this.chkFlag1.UseVisualStyleBackColor = true;
            this.chkFlag1.Visible = false;
            this.chkFlag1.CheckedChanged += new System.EventHandler(this.ChkFlag1CheckedChanged);
            // 
            // txtLaborCode
            // 
            this.txtLaborCode.BackColor = System.Drawing.Color.White;
            this.txtLaborCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLaborCode.Location = new System.Drawing.Point(101, 14);
            this.txtLaborCode.MaxLength = 9;
            this.txtLaborCode.Name = "txtLaborCode";
            this.txtLaborCode.Size = new System.Drawing.Size(108, 20);
            this.txtLaborCode.TabIndex = 0;
            this.txtLaborCode.TextChanged += new System.EventHandler(this.TxtLaborCodeTextChanged);
            this.txtLaborCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtLaborCodeKeyPress);
            // 
            // lblSuppTime
            // 
            this.lblSuppTime.AutoSize = true;
            this.lblSuppTime.BackColor = System.Drawing.Color.Transparent;
            this.lblSuppTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSuppTime.ForeColor = System.Drawing.Color.Black;
            this.lblSuppTime.Location = new System.Drawing.Point(565, 43);
            this.lblSuppTime.Name = "lblSuppTime";
            this.lblSuppTime.Size = new System.Drawing.Size(61, 13);
            this.lblSuppTime.TabIndex = 79;
            this.lblSuppTime.Text = "Supp Time:";
            // 
            // txtSuppTime
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.TextHAlignAsString = "Right";
            this.txtSuppTime.Appearance = appearance1;
            this.txtSuppTime.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this.txtSuppTime.InputMask = "nn.n";
            this.txtSuppTime.Location = new System.Drawing.Point(632, 40);
            this.txtSuppTime.Name = "txtSuppTime";
            this.txtSuppTime.PromptChar = ' ';
            this.txtSuppTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSuppTime.Size = new System.Drawing.Size(108, 20);
            this.txtSuppTime.TabIndex = 7;
            // 
            // txtBaseTime
            // 
            appearance16.BackColor = System.Drawing.Color.White;
            appearance16.TextHAlignAsString = "Right";
            this.txtBaseTime.Appearance = appearance16;
            this.txtBaseTime.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this.txtBaseTime.InputMask = "nn.n";
            this.txtBaseTime.Location = new System.Drawing.Point(632, 14);
            this.txtBaseTime.Name = "txtBaseTime";
            this.txtBaseTime.PromptChar = ' ';
            this.txtBaseTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtBaseTime.Size = new System.Drawing.Size(108, 20);
            this.txtBaseTime.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(568, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 80;
            this.label2.Text = "OLH Time:";
            // 
            // lblG_BaseLaborTime
            // 
            this.lblG_BaseLaborTime.AutoSize = true;
            this.lblG_BaseLaborTime.BackColor = System.Drawing.Color.Transparent;
            this.lblG_BaseLaborTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblG_BaseLaborTime.ForeColor = System.Drawing.Color.Black;
            this.lblG_BaseLaborTime.Location = new System.Drawing.Point(564, 17);
            this.lblG_BaseLaborTime.Name = "lblG_BaseLaborTime";
            this.lblG_BaseLaborTime.Size = new System.Drawing.Size(63, 13);
            this.lblG_BaseLaborTime.TabIndex = 78;
            this.lblG_BaseLaborTime.Text = "Labor Time:";
            // 
            // txtOtherTime
            // 
            appearance18.BackColor = System.Drawing.Color.White;
            appearance18.TextHAlignAsString = "Right";
            this.txtOtherTime.Appearance = appearance18;
            this.txtOtherTime.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this.txtOtherTime.InputMask = "nn.n";
            this.txtOtherTime.Location = new System.Drawing.Point(632, 66);
            this.txtOtherTime.Name = "txtOtherTime";
            this.txtOtherTime.PromptChar = ' ';
            this.txtOtherTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtOtherTime.Size = new System.Drawing.Size(108, 20);
            this.txtOtherTime.TabIndex = 8;
            // 
            // cmbLaborRate
            // 
            this.cmbLaborRate.BackColor = System.Drawing.Color.White;
            this.cmbLaborRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLaborRate.FormattingEnabled = true;
            this.cmbLaborRate.Location = new System.Drawing.Point(101, 140);
            this.cmbLaborRate.Name = "cmbLaborRate";
            this.cmbLaborRate.Size = new System.Drawing.Size(648, 21);
            this.cmbLaborRate.TabIndex = 9;
            // 
            // lblLaborRate
            // 
            this.lblLaborRate.AutoSize = true;
            this.lblLaborRate.BackColor = System.Drawing.Color.Transparent;
            this.lblLaborRate.ForeColor = System.Drawing.Color.Black;
            this.lblLaborRate.Location = new System.Drawing.Point(32, 143);
            this.lblLaborRate.Name = "lblLaborRate";
            this.lblLaborRate.Size = new System.Drawing.Size(63, 13);
            this.lblLaborRate.TabIndex = 81;
            this.lblLaborRate.Text = "Labor Rate:";
            // 
            // lblLaborCode
            // 
            this.lblLaborCode.AutoSize = true;
            this.lblLaborCode.BackColor = System.Drawing.Color.Transparent;
            this.lblLaborCode.ForeColor = System.Drawing.Color.Black;
            this.lblLaborCode.Location = new System.Drawing.Point(13, 17);
            this.lblLaborCode.Name = "lblLaborCode";
            this.lblLaborCode.Size = new System.Drawing.Size(86, 13);
            this.lblLaborCode.TabIndex = 77;
            this.lblLaborCode.Text = "Labor Op Code:*";
            // 
            // btnL_Continue
            // 
            this.btnL_Continue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnL_Continue.Location = new System.Drawing.Point(686, 452);
            this.btnL_Continue.Name = "btnL_Continue";
            this.btnL_Continue.Size = new System.Drawing.Size(75, 23);
            this.btnL_Continue.TabIndex = 10;
            this.btnL_Continue.Text = "Continue";
            this.btnL_Continue.UseVisualStyleBackColor = false;
            this.btnL_Continue.Click += new System.EventHandler(this.BtnLContinueClick);
            // 
            // btnL_Back
            // 
            this.btnL_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnL_Back.Location = new System.Drawing.Point(605, 452);
            this.btnL_Back.Name = "btnL_Back";
            this.btnL_Back.Size = new System.Drawing.Size(75, 23);
            this.btnL_Back.TabIndex = 11;
            this.btnL_Back.Text = "Back";
            this.btnL_Back.UseVisualStyleBackColor = false;
            this.btnL_Back.Click += new System.EventHandler(this.BtnLBackClick);
            // 
            // tpParts
            // 
            this.tpParts.Controls.Add(this.gbCCC_Misc);
            this.tpParts.Controls.Add(this.gbCCC_Correction);
            this.tpParts.Controls.Add(this.gbCCC_Cause);
            this.tpParts.Controls.Add(this.gbCCC_Complaint);
            this.tpParts.Controls.Add(this.btnCCC_Continue);
            this.tpParts.Controls.Add(this.btnCCC_Back);
            this.tpParts.Location = new System.Drawing.Point(-10000, -10000);
            this.tpParts.Name = "tpParts";
            this.tpParts.Size = new System.Drawing.Size(764, 476);
            // 
            // gbCCC_Misc
            // 
            this.gbCCC_Misc.Controls.Add(this.label5);
            this.gbCCC_Misc.Controls.Add(this.txtComments);
            this.gbCCC_Misc.Controls.Add(this.txtAuthCode);
            this.gbCCC_Misc.Controls.Add(this.label6);
            this.gbCCC_Misc.Controls.Add(this.btnDeleteCode);
            this.gbCCC_Misc.Controls.Add(this.btnAddCode);
            this.gbCCC_Misc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCCC_Misc.Location = new System.Drawing.Point(6, 340);
            this.gbCCC_Misc.Name = "gbCCC_Misc";
            this.gbCCC_Misc.Size = new System.Drawing.Size(755, 104);
            this.gbCCC_Misc.TabIndex = 6;
            this.gbCCC_Misc.TabStop = false;
            this.gbCCC_Misc.Text = "Notes/Codes";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(3, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 13);
            this.label5.TabIndex = 89;
            this.label5.Text = "Misc Notes:*";
            // 
            // txtComments
            // 
            this.txtComments.BackColor = System.Drawing.Color.White;
            this.txtComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtComments.Location = new System.Drawing.Point(169, 19);
            this.txtComments.MaxLength = 4000;
            this.txtComments.Name = "txtComments";
            this.txtComments.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtComments.Size = new System.Drawing.Size(579, 48);
            this.txtComments.TabIndex = 6;
            this.txtComments.Text = "";
            this.txtComments.TextChanged += new System.EventHandler(this.TxtCommentsTextChanged);
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.BackColor = System.Drawing.Color.White;
            this.txtAuthCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAuthCode.Location = new System.Drawing.Point(169, 73);
            this.txtAuthCode.MaxLength = 12;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.ReadOnly = true;
            this.txtAuthCode.Size = new System.Drawing.Size(110, 20);
            this.txtAuthCode.TabIndex = 7;
            this.txtAuthCode.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(3, 76);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(99, 13);
            this.label6.TabIndex = 95;
            this.label6.Text = "Authorization Code:";
            // 
            // btnDeleteCode
            // 
            this.btnDeleteCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnDeleteCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeleteCode.Location = new System.Drawing.Point(384, 71);
            this.btnDeleteCode.Name = "btnDeleteCode";
            this.btnDeleteCode.Size = new System.Drawing.Size(93, 23);
            this.btnDeleteCode.TabIndex = 9;
            this.btnDeleteCode.Text = "Delete Code";
            this.btnDeleteCode.UseVisualStyleBackColor = false;
            this.btnDeleteCode.Click += new System.EventHandler(this.BtnDeleteCodeClick1);
            // 
            // btnAddCode
            // 
            this.btnAddCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnAddCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddCode.Location = new System.Drawing.Point(285, 71);
            this.btnAddCode.Name = "btnAddCode";
            this.btnAddCode.Size = new System.Drawing.Size(93, 23);
            this.btnAddCode.TabIndex = 8;
            this.btnAddCode.Text = "Add Code";
            this.btnAddCode.UseVisualStyleBackColor = false;
            this.btnAddCode.Click += new System.EventHandler(this.BtnAddCodeClick1);
            // 
            // gbCCC_Correction
            // 
            this.gbCCC_Correction.Controls.Add(this.lblCCC_CorrectionDescription);
            this.gbCCC_Correction.Controls.Add(this.txtCCC_CorrectionDescription);
            this.gbCCC_Correction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCCC_Correction.Location = new System.Drawing.Point(3, 252);
            this.gbCCC_Correction.Name = "gbCCC_Correction";
            this.gbCCC_Correction.Size = new System.Drawing.Size(758, 82);
            this.gbCCC_Correction.TabIndex = 5;
            this.gbCCC_Correction.TabStop = false;
            this.gbCCC_Correction.Text = "Correction";
            // 
            // lblCCC_CorrectionDescription
            // 
            this.lblCCC_CorrectionDescription.AutoSize = true;
            this.lblCCC_CorrectionDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCCC_CorrectionDescription.Location = new System.Drawing.Point(6, 22);
            this.lblCCC_CorrectionDescription.Name = "lblCCC_CorrectionDescription";
            this.lblCCC_CorrectionDescription.Size = new System.Drawing.Size(67, 13);
            this.lblCCC_CorrectionDescription.TabIndex = 9;
            this.lblCCC_CorrectionDescription.Text = "Description:*";
            // 
            // txtCCC_CorrectionDescription
            // 
            this.txtCCC_CorrectionDescription.BackColor = System.Drawing.Color.White;
            this.txtCCC_CorrectionDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCCC_CorrectionDescription.Location = new System.Drawing.Point(172, 19);
            this.txtCCC_CorrectionDescription.MaxLength = 4000;
            this.txtCCC_CorrectionDescription.Name = "txtCCC_CorrectionDescription";
            this.txtCCC_CorrectionDescription.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtCCC_CorrectionDescription.Size = new System.Drawing.Size(579, 48);
            this.txtCCC_CorrectionDescription.TabIndex = 5;
            this.txtCCC_CorrectionDescription.Text = "";
            this.txtCCC_CorrectionDescription.TextChanged += new System.EventHandler(this.TxtCccCorrectionDescriptionTextChanged);
            // 
            // gbCCC_Cause
            // 
            this.gbCCC_Cause.Controls.Add(this.lblCCC_CauseDescription);
            this.gbCCC_Cause.Controls.Add(this.txtCCC_CauseDescription);
            this.gbCCC_Cause.Controls.Add(this.cmbCCC_CauseCode);
            this.gbCCC_Cause.Controls.Add(this.lblCCC_CauseCode);
            this.gbCCC_Cause.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCCC_Cause.Location = new System.Drawing.Point(3, 141);
            this.gbCCC_Cause.Name = "gbCCC_Cause";
            this.gbCCC_Cause.Size = new System.Drawing.Size(758, 105);
            this.gbCCC_Cause.TabIndex = 3;
            this.gbCCC_Cause.TabStop = false;
            this.gbCCC_Cause.Text = "Cause";
            // 
            // lblCCC_CauseDescription
            // 
            this.lblCCC_CauseDescription.AutoSize = true;
            this.lblCCC_CauseDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCCC_CauseDescription.Location = new System.Drawing.Point(6, 46);
            this.lblCCC_CauseDescription.Name = "lblCCC_CauseDescription";
            this.lblCCC_CauseDescription.Size = new System.Drawing.Size(67, 13);
            this.lblCCC_CauseDescription.TabIndex = 9;
            this.lblCCC_CauseDescription.Text = "Description:*";
            // 
            // txtCCC_CauseDescription
            // 
            this.txtCCC_CauseDescription.BackColor = System.Drawing.Color.White;
            this.txtCCC_CauseDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCCC_CauseDescription.Location = new System.Drawing.Point(172, 46);
            this.txtCCC_CauseDescription.MaxLength = 4000;
            this.txtCCC_CauseDescription.Name = "txtCCC_CauseDescription";
            this.txtCCC_CauseDescription.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtCCC_CauseDescription.Size = new System.Drawing.Size(579, 48);
            this.txtCCC_CauseDescription.TabIndex = 4;
            this.txtCCC_CauseDescription.Text = "";
            this.txtCCC_CauseDescription.TextChanged += new System.EventHandler(this.TxtCccCauseDescriptionTextChanged);
            // 
            // cmbCCC_CauseCode
            // 
            this.cmbCCC_CauseCode.BackColor = System.Drawing.Color.White;
            this.cmbCCC_CauseCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCCC_CauseCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCCC_CauseCode.FormattingEnabled = true;
            this.cmbCCC_CauseCode.Location = new System.Drawing.Point(172, 19);
            this.cmbCCC_CauseCode.MaxLength = 50;
            this.cmbCCC_CauseCode.Name = "cmbCCC_CauseCode";
            this.cmbCCC_CauseCode.Size = new System.Drawing.Size(579, 21);
            this.cmbCCC_CauseCode.TabIndex = 3;
            this.cmbCCC_CauseCode.SelectedIndexChanged += new System.EventHandler(this.CmbCccCauseCodeSelectedIndexChanged);
            // 
            // lblCCC_CauseCode
            // 
            this.lblCCC_CauseCode.AutoSize = true;
            this.lblCCC_CauseCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCCC_CauseCode.Location = new System.Drawing.Point(6, 22);
            this.lblCCC_CauseCode.Name = "lblCCC_CauseCode";
            this.lblCCC_CauseCode.Size = new System.Drawing.Size(72, 13);
            this.lblCCC_CauseCode.TabIndex = 0;
            this.lblCCC_CauseCode.Text = "Cause Code:*";
            // 
            // gbCCC_Complaint
            // 
            this.gbCCC_Complaint.Controls.Add(this.lblCCC_CompDescription);
            this.gbCCC_Complaint.Controls.Add(this.txtCCC_CompDescription);
            this.gbCCC_Complaint.Controls.Add(this.cmbCCC_CustCompCode);
            this.gbCCC_Complaint.Controls.Add(this.lblCCC_CustCompCode);
            this.gbCCC_Complaint.Controls.Add(this.cmbCCC_CustCompCategory);
            this.gbCCC_Complaint.Controls.Add(this.lblCCC_CustCompCategory);
            this.gbCCC_Complaint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCCC_Complaint.Location = new System.Drawing.Point(3, 3);
            this.gbCCC_Complaint.Name = "gbCCC_Complaint";
            this.gbCCC_Complaint.Size = new System.Drawing.Size(758, 132);
            this.gbCCC_Complaint.TabIndex = 0;
            this.gbCCC_Complaint.TabStop = false;
            this.gbCCC_Complaint.Text = "Complaint";
            // 
            // lblCCC_CompDescription
            // 
            this.lblCCC_CompDescription.AutoSize = true;
            this.lblCCC_CompDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCCC_CompDescription.Location = new System.Drawing.Point(6, 77);
            this.lblCCC_CompDescription.Name = "lblCCC_CompDescription";
            this.lblCCC_CompDescription.Size = new System.Drawing.Size(67, 13);
            this.lblCCC_CompDescription.TabIndex = 9;
            this.lblCCC_CompDescription.Text = "Description:*";
            // 
            // txtCCC_CompDescription
            // 
            this.txtCCC_CompDescription.BackColor = System.Drawing.Color.White;
            this.txtCCC_CompDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCCC_CompDescription.Location = new System.Drawing.Point(172, 74);
            this.txtCCC_CompDescription.MaxLength = 4000;
            this.txtCCC_CompDescription.Name = "txtCCC_CompDescription";
            this.txtCCC_CompDescription.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtCCC_CompDescription.Size = new System.Drawing.Size(579, 48);
            this.txtCCC_CompDescription.TabIndex = 2;
            this.txtCCC_CompDescription.Text = "";
            this.txtCCC_CompDescription.TextChanged += new System.EventHandler(this.TxtCccCompDescriptionTextChanged);
            // 
            // cmbCCC_CustCompCode
            // 
            this.cmbCCC_CustCompCode.BackColor = System.Drawing.Color.White;
            this.cmbCCC_CustCompCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCCC_CustCompCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCCC_CustCompCode.FormattingEnabled = true;
            this.cmbCCC_CustCompCode.Location = new System.Drawing.Point(172, 46);
            this.cmbCCC_CustCompCode.MaxLength = 50;
            this.cmbCCC_CustCompCode.Name = "cmbCCC_CustCompCode";
            this.cmbCCC_CustCompCode.Size = new System.Drawing.Size(579, 21);
            this.cmbCCC_CustCompCode.TabIndex = 1;
            this.cmbCCC_CustCompCode.SelectedIndexChanged += new System.EventHandler(this.CmbCccCustCompCodeSelectedIndexChanged);
            // 
            // lblCCC_CustCompCode
            // 
            this.lblCCC_CustCompCode.AutoSize = true;
            this.lblCCC_CustCompCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCCC_CustCompCode.Location = new System.Drawing.Point(6, 49);
            this.lblCCC_CustCompCode.Name = "lblCCC_CustCompCode";
            this.lblCCC_CustCompCode.Size = new System.Drawing.Size(135, 13);
            this.lblCCC_CustCompCode.TabIndex = 8;
            this.lblCCC_CustCompCode.Text = "Customer Complaint Code:*";
            // 
            // cmbCCC_CustCompCategory
            // 
            this.cmbCCC_CustCompCategory.BackColor = System.Drawing.Color.White;
            this.cmbCCC_CustCompCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCCC_CustCompCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCCC_CustCompCategory.FormattingEnabled = true;
            this.cmbCCC_CustCompCategory.Location = new System.Drawing.Point(172, 19);
            this.cmbCCC_CustCompCategory.MaxLength = 50;
            this.cmbCCC_CustCompCategory.Name = "cmbCCC_CustCompCategory";
            this.cmbCCC_CustCompCategory.Size = new System.Drawing.Size(579, 21);
            this.cmbCCC_CustCompCategory.TabIndex = 0;
            this.cmbCCC_CustCompCategory.SelectedIndexChanged += new System.EventHandler(this.CmbCccCustCompCategorySelectedIndexChanged);
            // 
            // lblCCC_CustCompCategory
            // 
            this.lblCCC_CustCompCategory.AutoSize = true;
            this.lblCCC_CustCompCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCCC_CustCompCategory.Location = new System.Drawing.Point(6, 22);
            this.lblCCC_CustCompCategory.Name = "lblCCC_CustCompCategory";
            this.lblCCC_CustCompCategory.Size = new System.Drawing.Size(152, 13);
            this.lblCCC_CustCompCategory.TabIndex = 0;
            this.lblCCC_CustCompCategory.Text = "Customer Complaint Category:*";
            // 
            // btnCCC_Continue
            // 
            this.btnCCC_Continue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnCCC_Continue.Location = new System.Drawing.Point(686, 450);
            this.btnCCC_Continue.Name = "btnCCC_Continue";
            this.btnCCC_Continue.Size = new System.Drawing.Size(75, 23);
            this.btnCCC_Continue.TabIndex = 10;
            this.btnCCC_Continue.Text = "Continue";
            this.btnCCC_Continue.UseVisualStyleBackColor = false;
            this.btnCCC_Continue.Click += new System.EventHandler(this.BtnCccContinueClick);
            // 
            // btnCCC_Back
            // 
            this.btnCCC_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnCCC_Back.Location = new System.Drawing.Point(605, 450);
            this.btnCCC_Back.Name = "btnCCC_Back";
            this.btnCCC_Back.Size = new System.Drawing.Size(75, 23);
            this.btnCCC_Back.TabIndex = 11;
            this.btnCCC_Back.Text = "Back";
            this.btnCCC_Back.UseVisualStyleBackColor = false;
            this.btnCCC_Back.Click += new System.EventHandler(this.BtnCccBackClick);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.txtP_PartNum);
            this.ultraTabPageControl1.Controls.Add(this.btnP_Delete);
            this.ultraTabPageControl1.Controls.Add(this.btnP_Save);
            this.ultraTabPageControl1.Controls.Add(this.lblP_LabelBar);
            this.ultraTabPageControl1.Controls.Add(this.lblP_PartNum);
            this.ultraTabPageControl1.Controls.Add(this.lbP_Parts);
            this.ultraTabPageControl1.Controls.Add(this.btnP_Clear);
            this.ultraTabPageControl1.Controls.Add(this.btnP_Continue);
            this.ultraTabPageControl1.Controls.Add(this.btnP_Back);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(764, 476);
            // 
            // txtP_PartNum
            // 
            this.txtP_PartNum.BackColor = System.Drawing.Color.White;
            this.txtP_PartNum.Location = new System.Drawing.Point(101, 15);
            this.txtP_PartNum.Mask = "CCCCCCCCCCCCCCCCCC";
            this.txtP_PartNum.Name = "txtP_PartNum";
            this.txtP_PartNum.PromptChar = ' ';
            this.txtP_PartNum.Size = new System.Drawing.Size(127, 20);
            this.txtP_PartNum.TabIndex = 0;
            this.txtP_PartNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnP_Delete
            // 
            this.btnP_Delete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnP_Delete.Location = new System.Drawing.Point(315, 12);
            this.btnP_Delete.Name = "btnP_Delete";
            this.btnP_Delete.Size = new System.Drawing.Size(75, 23);
            this.btnP_Delete.TabIndex = 2;
            this.btnP_Delete.Text = "Delete Part";
            this.btnP_Delete.UseVisualStyleBackColor = false;
            this.btnP_Delete.Click += new System.EventHandler(this.btnP_Delete_Click);
            // 
            // btnP_Save
            // 
            this.btnP_Save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnP_Save.Location = new System.Drawing.Point(234, 12);
            this.btnP_Save.Name = "btnP_Save";
            this.btnP_Save.Size = new System.Drawing.Size(75, 23);
            this.btnP_Save.TabIndex = 1;
            this.btnP_Save.Text = "Save Part";
            this.btnP_Save.UseVisualStyleBackColor = false;
            this.btnP_Save.Click += new System.EventHandler(this.btnP_Save_Click);
            // 
            // lblP_LabelBar
            // 
            this.lblP_LabelBar.AutoSize = true;
            this.lblP_LabelBar.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblP_LabelBar.Location = new System.Drawing.Point(417, 18);
            this.lblP_LabelBar.Name = "lblP_LabelBar";
            this.lblP_LabelBar.Size = new System.Drawing.Size(98, 14);
            this.lblP_LabelBar.TabIndex = 41;
            this.lblP_LabelBar.Text = "Part Number  ";
            // 
            // lblP_PartNum
            // 
            this.lblP_PartNum.AutoSize = true;
            this.lblP_PartNum.Location = new System.Drawing.Point(9, 18);
            this.lblP_PartNum.Name = "lblP_PartNum";
            this.lblP_PartNum.Size = new System.Drawing.Size(69, 13);
            this.lblP_PartNum.TabIndex = 40;
            this.lblP_PartNum.Text = "Part Number:";
            // 
            // lbP_Parts
            // 
            this.lbP_Parts.BackColor = System.Drawing.Color.White;
            this.lbP_Parts.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbP_Parts.FormattingEnabled = true;
            this.lbP_Parts.ItemHeight = 14;
            this.lbP_Parts.Location = new System.Drawing.Point(420, 35);
            this.lbP_Parts.Name = "lbP_Parts";
            this.lbP_Parts.Size = new System.Drawing.Size(320, 396);
            this.lbP_Parts.TabIndex = 3;
            this.lbP_Parts.SelectedIndexChanged += new System.EventHandler(this.lbP_Parts_SelectedIndexChanged);
            // 
            // btnP_Clear
            // 
            this.btnP_Clear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnP_Clear.Location = new System.Drawing.Point(3, 450);
            this.btnP_Clear.Name = "btnP_Clear";
            this.btnP_Clear.Size = new System.Drawing.Size(75, 23);
            this.btnP_Clear.TabIndex = 6;
            this.btnP_Clear.Text = "Clear";
            this.btnP_Clear.UseVisualStyleBackColor = false;
            this.btnP_Clear.Click += new System.EventHandler(this.btnP_Clear_Click);
            // 
            // btnP_Continue
            // 
            this.btnP_Continue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnP_Continue.Location = new System.Drawing.Point(686, 450);
            this.btnP_Continue.Name = "btnP_Continue";
            this.btnP_Continue.Size = new System.Drawing.Size(75, 23);
            this.btnP_Continue.TabIndex = 4;
            this.btnP_Continue.Text = "Continue";
            this.btnP_Continue.UseVisualStyleBackColor = false;
            this.btnP_Continue.Click += new System.EventHandler(this.btnP_Continue_Click);
            // 
            // btnP_Back
            // 
            this.btnP_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnP_Back.Location = new System.Drawing.Point(605, 450);
            this.btnP_Back.Name = "btnP_Back";
            this.btnP_Back.Size = new System.Drawing.Size(75, 23);
            this.btnP_Back.TabIndex = 5;
            this.btnP_Back.Text = "Back";
            this.btnP_Back.UseVisualStyleBackColor = false;
            this.btnP_Back.Click += new System.EventHandler(this.btnP_Back_Click);
            // 
            // tpNetItems
            // 
            this.tpNetItems.Controls.Add(this.btnNI_Clear);
            this.tpNetItems.Controls.Add(this.lboNetItems);
            this.tpNetItems.Controls.Add(this.panNetItems);
            this.tpNetItems.Controls.Add(this.btnNI_Continue);
            this.tpNetItems.Controls.Add(this.btnNI_Back);
            this.tpNetItems.Location = new System.Drawing.Point(-10000, -10000);
            this.tpNetItems.Name = "tpNetItems";
            this.tpNetItems.Size = new System.Drawing.Size(764, 476);
            // 
            // btnNI_Clear
            // 
            this.btnNI_Clear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnNI_Clear.Location = new System.Drawing.Point(3, 450);
            this.btnNI_Clear.Name = "btnNI_Clear";
            this.btnNI_Clear.Size = new System.Drawing.Size(75, 23);
            this.btnNI_Clear.TabIndex = 7;
            this.btnNI_Clear.Text = "Clear";
            this.btnNI_Clear.UseVisualStyleBackColor = false;
            this.btnNI_Clear.Click += new System.EventHandler(this.BtnNiClearClick);
            // 
            // lboNetItems
            // 
            this.lboNetItems.BackColor = System.Drawing.Color.White;
            this.lboNetItems.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lboNetItems.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lboNetItems.FormattingEnabled = true;
            this.lboNetItems.ItemHeight = 14;
            this.lboNetItems.Location = new System.Drawing.Point(3, 300);
            this.lboNetItems.Name = "lboNetItems";
            this.lboNetItems.Size = new System.Drawing.Size(756, 144);
            this.lboNetItems.TabIndex = 6;
            this.lboNetItems.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lboNetItems_DrawItem);
            this.lboNetItems.SelectedIndexChanged += new System.EventHandler(this.LboNetItemsSelectedIndexChanged);
            // 
            // panNetItems
            // 
            this.panNetItems.Controls.Add(this.btnDeleteNI);
            this.panNetItems.Controls.Add(this.btnNI_Save);
            this.panNetItems.Controls.Add(this.cmbNI_NetItemType);
            this.panNetItems.Controls.Add(this.lblNI_NetItemType);
            this.panNetItems.Location = new System.Drawing.Point(3, 4);
            this.panNetItems.Name = "panNetItems";
            this.panNetItems.Size = new System.Drawing.Size(759, 190);
            this.panNetItems.TabIndex = 0;
            // 
            // btnDeleteNI
            // 
            this.btnDeleteNI.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnDeleteNI.Location = new System.Drawing.Point(665, 164);
            this.btnDeleteNI.Name = "btnDeleteNI";
            this.btnDeleteNI.Size = new System.Drawing.Size(91, 23);
            this.btnDeleteNI.TabIndex = 52;
            this.btnDeleteNI.Text = "Delete Net Item";
            this.btnDeleteNI.UseVisualStyleBackColor = false;
            this.btnDeleteNI.Visible = false;
            this.btnDeleteNI.Click += new System.EventHandler(this.BtnDeleteNiClick1);
            // 
            // btnNI_Save
            // 
            this.btnNI_Save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnNI_Save.Location = new System.Drawing.Point(568, 164);
            this.btnNI_Save.Name = "btnNI_Save";
            this.btnNI_Save.Size = new System.Drawing.Size(91, 23);
            this.btnNI_Save.TabIndex = 51;
            this.btnNI_Save.Text = "Save Net Item";
            this.btnNI_Save.UseVisualStyleBackColor = false;
            this.btnNI_Save.Visible = false;
            this.btnNI_Save.Click += new System.EventHandler(this.BtnNiSaveClick);
            // 
            // cmbNI_NetItemType
            // 
            appearance20.BackColor = System.Drawing.Color.White;
            this.cmbNI_NetItemType.Appearance = appearance20;
            this.cmbNI_NetItemType.BackColor = System.Drawing.Color.White;
            this.cmbNI_NetItemType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            appearance21.BackColor = System.Drawing.Color.White;
            this.cmbNI_NetItemType.ItemAppearance = appearance21;
            this.cmbNI_NetItemType.Location = new System.Drawing.Point(97, 9);
            this.cmbNI_NetItemType.Name = "cmbNI_NetItemType";
            this.cmbNI_NetItemType.Size = new System.Drawing.Size(344, 21);
            this.cmbNI_NetItemType.TabIndex = 1;
            this.cmbNI_NetItemType.ValueChanged += new System.EventHandler(this.CmbNiNetItemTypeValueChanged);
            // 
            // lblNI_NetItemType
            // 
            this.lblNI_NetItemType.AutoSize = true;
            this.lblNI_NetItemType.Location = new System.Drawing.Point(14, 13);
            this.lblNI_NetItemType.Name = "lblNI_NetItemType";
            this.lblNI_NetItemType.Size = new System.Drawing.Size(77, 13);
            this.lblNI_NetItemType.TabIndex = 49;
            this.lblNI_NetItemType.Text = "Net Item Type:";
            // 
            // btnNI_Continue
            // 
            this.btnNI_Continue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnNI_Continue.Location = new System.Drawing.Point(685, 450);
            this.btnNI_Continue.Name = "btnNI_Continue";
            this.btnNI_Continue.Size = new System.Drawing.Size(75, 23);
            this.btnNI_Continue.TabIndex = 3;
            this.btnNI_Continue.Text = "Continue";
            this.btnNI_Continue.UseVisualStyleBackColor = false;
            this.btnNI_Continue.Click += new System.EventHandler(this.BtnNiContinueClick);
            // 
            // btnNI_Back
            // 
            this.btnNI_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnNI_Back.Location = new System.Drawing.Point(604, 450);
            this.btnNI_Back.Name = "btnNI_Back";
            this.btnNI_Back.Size = new System.Drawing.Size(75, 23);
            this.btnNI_Back.TabIndex = 4;
            this.btnNI_Back.Text = "Back";
            this.btnNI_Back.UseVisualStyleBackColor = false;
            this.btnNI_Back.Click += new System.EventHandler(this.BtnNiBackClick);
            // 
            // tpPricingRequested
            // 
            this.tpPricingRequested.Controls.Add(this.panAttachment);
            this.tpPricingRequested.Controls.Add(this.btnPR_Back);
            this.tpPricingRequested.Controls.Add(this.txtLaborTotal);
            this.tpPricingRequested.Controls.Add(this.lblLaborTotal);
            this.tpPricingRequested.Controls.Add(this.lblPartsTotal);
            this.tpPricingRequested.Controls.Add(this.txtTotal);
            this.tpPricingRequested.Controls.Add(this.txtPartsTotal);
            this.tpPricingRequested.Controls.Add(this.label4);
            this.tpPricingRequested.Controls.Add(this.lblNetItemTotal);
            this.tpPricingRequested.Controls.Add(this.txtDeductible);
            this.tpPricingRequested.Controls.Add(this.txtNetItemTotal);
            this.tpPricingRequested.Controls.Add(this.label3);
            this.tpPricingRequested.Controls.Add(this.lblTax);
            this.tpPricingRequested.Controls.Add(this.txtTax);
            this.tpPricingRequested.Location = new System.Drawing.Point(-10000, -10000);
            this.tpPricingRequested.Name = "tpPricingRequested";
            this.tpPricingRequested.Size = new System.Drawing.Size(764, 476);
            // 
            // panAttachment
            // 
            this.panAttachment.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(59)))), ((int)(((byte)(50)))));
            this.panAttachment.Controls.Add(this.label1);
            this.panAttachment.Controls.Add(this.label7);
            this.panAttachment.Location = new System.Drawing.Point(211, 217);
            this.panAttachment.Name = "panAttachment";
            this.panAttachment.Size = new System.Drawing.Size(343, 43);
            this.panAttachment.TabIndex = 88;
            this.panAttachment.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(125, 58);
            this.label1.MaximumSize = new System.Drawing.Size(330, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 51;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(51, 9);
            this.label7.MaximumSize = new System.Drawing.Size(330, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(232, LineHeight);
            this.label7.TabIndex = 50;
            this.label7.Text = "Attachment Required";
            // 
            // btnPR_Back
            // 
            this.btnPR_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnPR_Back.Location = new System.Drawing.Point(686, 450);
            this.btnPR_Back.Name = "btnPR_Back";
            this.btnPR_Back.Size = new System.Drawing.Size(75, 23);
            this.btnPR_Back.TabIndex = 6;
            this.btnPR_Back.Text = "Back";
            this.btnPR_Back.UseVisualStyleBackColor = false;
            this.btnPR_Back.Click += new System.EventHandler(this.BtnPrBackClick);
            // 
            // txtLaborTotal
            // 
            appearance22.BackColor = System.Drawing.Color.White;
            this.txtLaborTotal.Appearance = appearance22;
            this.txtLaborTotal.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this.txtLaborTotal.InputMask = "$nn,nnn,nnn,nnn.nn";
            this.txtLaborTotal.Location = new System.Drawing.Point(125, 13);
            this.txtLaborTotal.Name = "txtLaborTotal";
            this.txtLaborTotal.PromptChar = ' ';
            this.txtLaborTotal.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtLaborTotal.Size = new System.Drawing.Size(127, 20);
            this.txtLaborTotal.TabIndex = 0;
            this.txtLaborTotal.Text = "$";
            this.txtLaborTotal.ValueChanged += new System.EventHandler(this.TxtLaborTotalValueChanged);
            // 
            // lblLaborTotal
            // 
            this.lblLaborTotal.AutoSize = true;
            this.lblLaborTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblLaborTotal.ForeColor = System.Drawing.Color.Black;
            this.lblLaborTotal.Location = new System.Drawing.Point(55, 16);
            this.lblLaborTotal.Name = "lblLaborTotal";
            this.lblLaborTotal.Size = new System.Drawing.Size(64, 13);
            this.lblLaborTotal.TabIndex = 73;
            this.lblLaborTotal.Text = "Labor Total:";
            // 
            // lblPartsTotal
            // 
            this.lblPartsTotal.AutoSize = true;
            this.lblPartsTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblPartsTotal.ForeColor = System.Drawing.Color.Black;
            this.lblPartsTotal.Location = new System.Drawing.Point(58, 42);
            this.lblPartsTotal.Name = "lblPartsTotal";
            this.lblPartsTotal.Size = new System.Drawing.Size(61, 13);
            this.lblPartsTotal.TabIndex = 75;
            this.lblPartsTotal.Text = "Parts Total:";
            // 
            // txtTotal
            // 
            appearance23.BackColor = System.Drawing.Color.White;
            this.txtTotal.Appearance = appearance23;
            this.txtTotal.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this.txtTotal.InputMask = "$nn,nnn,nnn,nnn.nn";
            this.txtTotal.Location = new System.Drawing.Point(125, 143);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.PromptChar = ' ';
            this.txtTotal.ReadOnly = true;
            this.txtTotal.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtTotal.Size = new System.Drawing.Size(127, 20);
            this.txtTotal.TabIndex = 5;
            this.txtTotal.Text = "$";
            // 
            // txtPartsTotal
            // 
            appearance24.BackColor = System.Drawing.Color.White;
            this.txtPartsTotal.Appearance = appearance24;
            this.txtPartsTotal.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this.txtPartsTotal.InputMask = "$nn,nnn,nnn,nnn.nn";
            this.txtPartsTotal.Location = new System.Drawing.Point(125, 39);
            this.txtPartsTotal.Name = "txtPartsTotal";
            this.txtPartsTotal.PromptChar = ' ';
            this.txtPartsTotal.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtPartsTotal.Size = new System.Drawing.Size(127, 20);
            this.txtPartsTotal.TabIndex = 1;
            this.txtPartsTotal.Text = "$";
            this.txtPartsTotal.ValueChanged += new System.EventHandler(this.TxtPartsTotalValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(19, 146);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.TabIndex = 87;
            this.label4.Text = "Total Before Taxes:";
            // 
            // lblNetItemTotal
            // 
            this.lblNetItemTotal.AutoSize = true;
            this.lblNetItemTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblNetItemTotal.ForeColor = System.Drawing.Color.Black;
            this.lblNetItemTotal.Location = new System.Drawing.Point(42, 68);
            this.lblNetItemTotal.Name = "lblNetItemTotal";
            this.lblNetItemTotal.Size = new System.Drawing.Size(77, 13);
            this.lblNetItemTotal.TabIndex = 81;
            this.lblNetItemTotal.Text = "Net Item Total:";
            // 
            // txtDeductible
            // 
            appearance26.BackColor = System.Drawing.Color.White;
            this.txtDeductible.Appearance = appearance26;
            this.txtDeductible.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this.txtDeductible.InputMask = "$nn,nnn,nnn,nnn.nn";
            this.txtDeductible.Location = new System.Drawing.Point(125, 117);
            this.txtDeductible.Name = "txtDeductible";
            this.txtDeductible.PromptChar = ' ';
            this.txtDeductible.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtDeductible.Size = new System.Drawing.Size(127, 20);
            this.txtDeductible.TabIndex = 4;
            this.txtDeductible.Text = "$";
            this.txtDeductible.ValueChanged += new System.EventHandler(this.TxtDeductibleValueChanged);
            // 
            // txtNetItemTotal
            // 
            appearance27.BackColor = System.Drawing.Color.White;
            this.txtNetItemTotal.Appearance = appearance27;
            this.txtNetItemTotal.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this.txtNetItemTotal.InputMask = "$nn,nnn,nnn,nnn.nn";
            this.txtNetItemTotal.Location = new System.Drawing.Point(125, 65);
            this.txtNetItemTotal.Name = "txtNetItemTotal";
            this.txtNetItemTotal.PromptChar = ' ';
            this.txtNetItemTotal.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtNetItemTotal.Size = new System.Drawing.Size(127, 20);
            this.txtNetItemTotal.TabIndex = 2;
            this.txtNetItemTotal.Text = "$";
            this.txtNetItemTotal.ValueChanged += new System.EventHandler(this.TxtNetItemTotalValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(59, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 85;
            this.label3.Text = "Deductible:";
            // 
            // lblTax
            // 
            this.lblTax.AutoSize = true;
            this.lblTax.BackColor = System.Drawing.Color.Transparent;
            this.lblTax.ForeColor = System.Drawing.Color.Black;
            this.lblTax.Location = new System.Drawing.Point(91, 94);
            this.lblTax.Name = "lblTax";
            this.lblTax.Size = new System.Drawing.Size(28, 13);
            this.lblTax.TabIndex = 83;
            this.lblTax.Text = "Tax:";
            // 
            // txtTax
            // 
            appearance29.BackColor = System.Drawing.Color.White;
            this.txtTax.Appearance = appearance29;
            this.txtTax.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
            this.txtTax.InputMask = "$nn,nnn,nnn,nnn.nn";
            this.txtTax.Location = new System.Drawing.Point(125, 91);
            this.txtTax.Name = "txtTax";
            this.txtTax.PromptChar = ' ';
            this.txtTax.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtTax.Size = new System.Drawing.Size(127, 20);
            this.txtTax.TabIndex = 3;
            this.txtTax.Text = "$";
            this.txtTax.ValueChanged += new System.EventHandler(this.TxtTaxValueChanged);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
            this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.Location = new System.Drawing.Point(155, 0);
            this.btnClear.Margin = new System.Windows.Forms.Padding(0);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(155, 40);
            this.btnClear.TabIndex = 61;
            this.btnClear.TabStop = false;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.BtnClearClick);
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
            this.btnSubmit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubmit.Location = new System.Drawing.Point(620, 0);
            this.btnSubmit.Margin = new System.Windows.Forms.Padding(0);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(157, 40);
            this.btnSubmit.TabIndex = 62;
            this.btnSubmit.TabStop = false;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new System.EventHandler(this.BtnSubmitClick);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
            this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.Location = new System.Drawing.Point(0, 0);
            this.btnExit.Margin = new System.Windows.Forms.Padding(0);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(155, 40);
            this.btnExit.TabIndex = 59;
            this.btnExit.TabStop = false;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.BtnExitClick);
            // 
            // ultraPrintPreviewDialog1
            // 
            this.ultraPrintPreviewDialog1.Name = "ultraPrintPreviewDialog1";
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // ultraGroupBox1
            // 
            appearance30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(67)))), ((int)(((byte)(118)))));
            appearance30.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(67)))), ((int)(((byte)(118)))));
            this.ultraGroupBox1.Appearance = appearance30;
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rounded2;
            this.ultraGroupBox1.Controls.Add(this.tableLayoutPanel3);
            this.ultraGroupBox1.Controls.Add(this.tabClaimEntry);
            this.ultraGroupBox1.Location = new System.Drawing.Point(-1, -2);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(803, 586);
            this.ultraGroupBox1.TabIndex = 94;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(67)))), ((int)(((byte)(118)))));
            this.tableLayoutPanel3.ColumnCount = 5;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.Controls.Add(this.btnExit, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnSave, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnSubmit, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnOpen, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnClear, 1, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(4, 525);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(777, 40);
            this.tableLayoutPanel3.TabIndex = 95;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(465, 0);
            this.btnSave.Margin = new System.Windows.Forms.Padding(0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(155, 40);
            this.btnSave.TabIndex = 94;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // btnOpen
            // 
            this.btnOpen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
            this.btnOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpen.Location = new System.Drawing.Point(310, 0);
            this.btnOpen.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(155, 40);
            this.btnOpen.TabIndex = 80;
            this.btnOpen.TabStop = false;
            this.btnOpen.Text = "Open Saved Request";
            this.btnOpen.UseVisualStyleBackColor = false;
            this.btnOpen.Click += new System.EventHandler(this.BtnOpenClick);
            // 
            // tabClaimEntry
            // 
            appearance31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
            appearance31.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
            appearance31.ForeColor = System.Drawing.Color.Black;
            this.tabClaimEntry.Appearance = appearance31;
            this.tabClaimEntry.Controls.Add(this.tpSharedControls);
            this.tabClaimEntry.Controls.Add(this.tpGeneral);
            this.tabClaimEntry.Controls.Add(this.tpCCC);
            this.tabClaimEntry.Controls.Add(this.tpParts);
            this.tabClaimEntry.Controls.Add(this.tpNetItems);
            this.tabClaimEntry.Controls.Add(this.tpPricingRequested);
            this.tabClaimEntry.Controls.Add(this.ultraTabPageControl1);
            this.tabClaimEntry.ImageTransparentColor = System.Drawing.Color.Empty;
            this.tabClaimEntry.Location = new System.Drawing.Point(9, 14);
            this.tabClaimEntry.Name = "tabClaimEntry";
            this.tabClaimEntry.SharedControlsPage = this.tpSharedControls;
            this.tabClaimEntry.Size = new System.Drawing.Size(768, 502);
            this.tabClaimEntry.TabIndex = 93;
            this.tabClaimEntry.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowSizeToFit;
            appearance39.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
            appearance39.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
            ultraTab1.ActiveAppearance = appearance39;
            appearance40.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
            appearance40.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
            ultraTab1.Appearance = appearance40;
            ultraTab1.TabPage = this.tpGeneral;
            ultraTab1.Text = "Basic Info";
            appearance41.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
            appearance41.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            ultraTab2.Appearance = appearance41;
            ultraTab2.TabPage = this.tpCCC;
            ultraTab2.Text = "Labor";
            ultraTab3.TabPage = this.tpParts;
            ultraTab3.Text = "Comments";
            ultraTab4.TabPage = this.ultraTabPageControl1;
            ultraTab4.Text = "Parts";
            ultraTab5.TabPage = this.tpNetItems;
            ultraTab5.Text = "Net Items";
            ultraTab6.Key = "pricing";
            ultraTab6.TabPage = this.tpPricingRequested;
            ultraTab6.Text = "Pricing Requested";
            this.tabClaimEntry.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6});
            this.tabClaimEntry.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.tabClaimEntry.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.TabClaimEntrySelectedTabChanged);
            // 
            // tpSharedControls
            // 
            this.tpSharedControls.Location = new System.Drawing.Point(-10000, -10000);
            this.tpSharedControls.Name = "tpSharedControls";
            this.tpSharedControls.Size = new System.Drawing.Size(764, 476);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(125, 58);
            this.label9.MaximumSize = new System.Drawing.Size(330, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(0, 13);
            this.label9.TabIndex = 51;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(51, 9);
            this.label10.MaximumSize = new System.Drawing.Size(330, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(232, LineHeight);
            this.label10.TabIndex = 50;
            this.label10.Text = "Attachment Required";
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.button2.Location = new System.Drawing.Point(665, 164);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(91, 23);
            this.button2.TabIndex = 52;
            this.button2.Text = "Delete Net Item";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Visible = false;
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.button3.Location = new System.Drawing.Point(568, 164);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(91, 23);
            this.button3.TabIndex = 51;
            this.button3.Text = "Save Net Item";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Visible = false;
            // 
            // ultraComboEditor1
            // 
            appearance42.BackColor = System.Drawing.Color.White;
            this.ultraComboEditor1.Appearance = appearance42;
            this.ultraComboEditor1.BackColor = System.Drawing.Color.White;
            this.ultraComboEditor1.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            appearance32.BackColor = System.Drawing.Color.White;
            this.ultraComboEditor1.ItemAppearance = appearance32;
            this.ultraComboEditor1.Location = new System.Drawing.Point(97, 9);
            this.ultraComboEditor1.Name = "ultraComboEditor1";
            this.ultraComboEditor1.Size = new System.Drawing.Size(344, 21);
            this.ultraComboEditor1.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 13);
            this.label8.TabIndex = 49;
            this.label8.Text = "Net Item Type:";
            // 
            // FrmPreAuth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.ControlBox = false;
            this.Controls.Add(this.ultraGroupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(800, 600);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FrmPreAuth";
            this.Text = "Pre-Repair Authorization Request";
            this.Load += new System.EventHandler(this.FrmPreAuthLoad);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBusinessUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtOpenDate)).EndInit();
            this.tpCCC.ResumeLayout(false);
            this.tpCCC.PerformLayout();
            this.tpParts.ResumeLayout(false);
            this.gbCCC_Misc.ResumeLayout(false);
            this.gbCCC_Misc.PerformLayout();
            this.gbCCC_Correction.ResumeLayout(false);
            this.gbCCC_Correction.PerformLayout();
            this.gbCCC_Cause.ResumeLayout(false);
            this.gbCCC_Cause.PerformLayout();
            this.gbCCC_Complaint.ResumeLayout(false);
            this.gbCCC_Complaint.PerformLayout();
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            this.tpNetItems.ResumeLayout(false);
            this.panNetItems.ResumeLayout(false);
            this.panNetItems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNI_NetItemType)).EndInit();
            this.tpPricingRequested.ResumeLayout(false);
            this.tpPricingRequested.PerformLayout();
            this.panAttachment.ResumeLayout(false);
            this.panAttachment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabClaimEntry)).EndInit();
            this.tabClaimEntry.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor1)).EndInit();
            this.ResumeLayout(false);

        }

    }
}

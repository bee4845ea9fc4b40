using TALRARA;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using System;

namespace TALRARA.Claim
{
    public partial class FrmJob : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance _General_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _General_Appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _General_Appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _Labor_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _Labor_Appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _Labor_Appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _Labor_Appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _Labor_Appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _Labor_Appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _Labor_Appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _Labor_Appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _Labor_Appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _Labor_Appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _Labor_Appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _Labor_Appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _Labor_Appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _Labor_Appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance _Labor_Appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab _UltraTabInput_UltraTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance _Labor_Appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab _UltraTabInput_UltraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance _Labor_Appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab _UltraTabInput_UltraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab _UltraTabInput_UltraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab _UltraTabInput_UltraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab _UltraTabInput_UltraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance _UltraGroupBox1_Appearance = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmJob));
            this.tpGeneral = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtG_OEMClaimVersionNum = new System.Windows.Forms.TextBox();
            this.txtG_OEMClaimNumber = new System.Windows.Forms.TextBox();
            this.cmbG_JobStatus = new System.Windows.Forms.ComboBox();
            this.txtG_OrigInstallDist = new System.Windows.Forms.TextBox();
            this.lblG_OrigInstallDist = new System.Windows.Forms.Label();
            this.txtG_OrigJobCardNum = new System.Windows.Forms.TextBox();
            this.lblG_OrigJobCardNum = new System.Windows.Forms.Label();
            this.dtG_OrigInstallDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.lblG_OrigInstallDate = new System.Windows.Forms.Label();
            this.txtG_DamageCode = new System.Windows.Forms.TextBox();
            this.lblG_DamageCode = new System.Windows.Forms.Label();
            this.txtG_ReceiptNum = new System.Windows.Forms.TextBox();
            this.lblG_ReceiptNum = new System.Windows.Forms.Label();
            this.dtG_ReceiptDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.lblG_ReceiptDate = new System.Windows.Forms.Label();
            this.txtG_Carrier = new System.Windows.Forms.TextBox();
            this.lblG_Carrier = new System.Windows.Forms.Label();
            this.chkG_Flag5 = new System.Windows.Forms.CheckBox();
            this.chkG_Flag4 = new System.Windows.Forms.CheckBox();
            this.chkG_Flag3 = new System.Windows.Forms.CheckBox();
            this.chkG_Flag2 = new System.Windows.Forms.CheckBox();
            this.chkG_Flag1 = new System.Windows.Forms.CheckBox();
            this.dtG_CompletionDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.btnG_Clear = new System.Windows.Forms.Button();
            this.btnG_Continue = new System.Windows.Forms.Button();
            this.gbG_AuthComments = new System.Windows.Forms.GroupBox();
            this.btnDeleteCode = new System.Windows.Forms.Button();
            this.btnAddCode = new System.Windows.Forms.Button();
            this.lblAuthCode = new System.Windows.Forms.Label();
            this.txtAuthCode = new System.Windows.Forms.TextBox();
            this.lblG_WholesaleComm = new System.Windows.Forms.Label();
            this.txtG_WholesaleComm = new System.Windows.Forms.RichTextBox();
            this.lblG_SelfAuthComm = new System.Windows.Forms.Label();
            this.txtG_SelfAuthComm = new System.Windows.Forms.RichTextBox();
            this.lblG_PreAuthComments = new System.Windows.Forms.Label();
            this.txtG_PreAuthComments = new System.Windows.Forms.RichTextBox();
            this.chkG_WaiveDeductible = new System.Windows.Forms.CheckBox();
            this.txtG_PreAuthNum = new System.Windows.Forms.TextBox();
            this.lblG_PreAuthNum = new System.Windows.Forms.Label();
            this.lblG_Comments = new System.Windows.Forms.Label();
            this.txtG_Comments = new System.Windows.Forms.RichTextBox();
            this.cmbG_CommentsType = new System.Windows.Forms.ComboBox();
            this.lblG_TransactionType = new System.Windows.Forms.Label();
            this.cmbG_TransactionType = new System.Windows.Forms.ComboBox();
            this.lblG_CompletionDate = new System.Windows.Forms.Label();
            this.txtG_LineNum = new System.Windows.Forms.TextBox();
            this.lblG_LineNumber = new System.Windows.Forms.Label();
            this.tpCCC = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btnSplitStory = new System.Windows.Forms.Button();
            this.btnCCC_Clear = new System.Windows.Forms.Button();
            this.btnCCC_Continue = new System.Windows.Forms.Button();
            this.btnCCC_Back = new System.Windows.Forms.Button();
            this.gbCCC_Correction = new System.Windows.Forms.GroupBox();
            this.chkCCC_AddOn = new System.Windows.Forms.CheckBox();
            this.lblCCC_CorrectionDescription = new System.Windows.Forms.Label();
            this.txtCCC_CorrectionDescription = new System.Windows.Forms.RichTextBox();
            this.cmbCCC_TechNum = new System.Windows.Forms.ComboBox();
            this.lblCCC_TechNum = new System.Windows.Forms.Label();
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
            this.tpLabor = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gbL_OtherTime = new System.Windows.Forms.GroupBox();
            this.panDuplicateLaborOp = new System.Windows.Forms.Panel();
            this.lblDuplicateLaborOp = new System.Windows.Forms.Label();
            this.lblL_OtherTime = new System.Windows.Forms.Label();
            this.txtL_OtherLaborOp = new System.Windows.Forms.TextBox();
            this.lblL_OtherLaborOp = new System.Windows.Forms.Label();
            this.btnL_Delete = new System.Windows.Forms.Button();
            this.btnL_Save = new System.Windows.Forms.Button();
            this.txtL_OtherTime = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblL_OtherTimeList = new System.Windows.Forms.Label();
            this.lbL_OtherTimeList = new System.Windows.Forms.ListBox();
            this.btnL_Clear = new System.Windows.Forms.Button();
            this.btnL_Continue = new System.Windows.Forms.Button();
            this.btnL_Back = new System.Windows.Forms.Button();
            this.lblL_AdditionalLaborOpInfo = new System.Windows.Forms.Label();
            this.txtL_LaborCode = new System.Windows.Forms.TextBox();
            this.txtL_AdditionalLaborOpInfo = new System.Windows.Forms.TextBox();
            this.gbL_LaborTime = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtL_LaborRate = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.cmbL_LaborRate = new System.Windows.Forms.ComboBox();
            this.lblL_LaborRate = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtL_BaseLaborTime = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblL_BaseLaborTime = new System.Windows.Forms.Label();
            this.panLT_SetupTime = new System.Windows.Forms.Panel();
            this.txtL_Time1 = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblL_Time1 = new System.Windows.Forms.Label();
            this.panLT_AddTim = new System.Windows.Forms.Panel();
            this.txtL_Time5 = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblL_Time5 = new System.Windows.Forms.Label();
            this.panLT_DiagnosisTime = new System.Windows.Forms.Panel();
            this.txtL_Time2 = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblL_Time2 = new System.Windows.Forms.Label();
            this.panLT_Other = new System.Windows.Forms.Panel();
            this.txtL_Time6 = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblL_Time6 = new System.Windows.Forms.Label();
            this.panLT_PaintTime = new System.Windows.Forms.Panel();
            this.txtL_Time3 = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblL_Time3 = new System.Windows.Forms.Label();
            this.panLT_AdminTime = new System.Windows.Forms.Panel();
            this.txtL_Time4 = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.lblL_Time4 = new System.Windows.Forms.Label();
            this.lblL_LaborCode = new System.Windows.Forms.Label();
            this.tpParts = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panNonGMPriceWarning = new System.Windows.Forms.Panel();
            this.panUnitCostWarning = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panCausalPartRequired = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.txtP_SerialNumber = new System.Windows.Forms.TextBox();
            this.txtP_Cost = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.btnP_Clear = new System.Windows.Forms.Button();
            this.btnP_Continue = new System.Windows.Forms.Button();
            this.btnP_Back = new System.Windows.Forms.Button();
            this.txtP_PartQty = new System.Windows.Forms.MaskedTextBox();
            this.txtP_PartNum = new System.Windows.Forms.MaskedTextBox();
            this.btnP_Delete = new System.Windows.Forms.Button();
            this.btnP_Save = new System.Windows.Forms.Button();
            this.lblP_LabelBar = new System.Windows.Forms.Label();
            this.lblP_SerialNum = new System.Windows.Forms.Label();
            this.chkP_Non_GM = new System.Windows.Forms.CheckBox();
            this.chkP_AgentTrade = new System.Windows.Forms.CheckBox();
            this.lblP_Description = new System.Windows.Forms.Label();
            this.txtP_CausalPartDesc = new System.Windows.Forms.RichTextBox();
            this.lblP_CausalPart = new System.Windows.Forms.Label();
            this.txtP_CausalPart = new System.Windows.Forms.TextBox();
            this.lblP_Cost = new System.Windows.Forms.Label();
            this.lblP_PartNum = new System.Windows.Forms.Label();
            this.lblP_Directions = new System.Windows.Forms.Label();
            this.lbP_Parts = new System.Windows.Forms.ListBox();
            this.lblP_PartQty = new System.Windows.Forms.Label();
            this.chkP_CausalPart = new System.Windows.Forms.CheckBox();
            this.tpNetItems = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panWarning = new System.Windows.Forms.Panel();
            this.btnNI_Assign = new System.Windows.Forms.Button();
            this.lblWarning = new System.Windows.Forms.Label();
            this.lblNI_Table = new System.Windows.Forms.Label();
            this.lboNetItems = new System.Windows.Forms.ListBox();
            this.panNetItems = new System.Windows.Forms.Panel();
            this.lblNetItemNotes = new System.Windows.Forms.Label();
            this.btnNI_Delete = new System.Windows.Forms.Button();
            this.btnNI_Save = new System.Windows.Forms.Button();
            this.cmbNI_NetItemType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblNI_NetItemType = new System.Windows.Forms.Label();
            this.btnNI_Clear = new System.Windows.Forms.Button();
            this.btnNI_Continue = new System.Windows.Forms.Button();
            this.btnNI_Back = new System.Windows.Forms.Button();
            this.tpPricingRequested = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panAttachment = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.panPR_Deductible = new System.Windows.Forms.Panel();
            this.txtPR_DeductibleUnapplied = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnPR_Clear = new System.Windows.Forms.Button();
            this.btnPR_Back = new System.Windows.Forms.Button();
            this.txtPR_CustPart = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPR_TransTotal = new System.Windows.Forms.TextBox();
            this.lblPR_CustPart = new System.Windows.Forms.Label();
            this.lblPR_TaxesTotal = new System.Windows.Forms.Label();
            this.txtPR_TaxesTotal = new System.Windows.Forms.TextBox();
            this.lblPR_TaxesDeduct = new System.Windows.Forms.Label();
            this.txtPR_TaxesDeduct = new System.Windows.Forms.TextBox();
            this.lblPR_TaxesNet = new System.Windows.Forms.Label();
            this.txtPR_TaxesNet = new System.Windows.Forms.TextBox();
            this.lblPR_TaxesParts = new System.Windows.Forms.Label();
            this.txtPR_TaxesParts = new System.Windows.Forms.TextBox();
            this.lblPR_Parts = new System.Windows.Forms.Label();
            this.txtPR_Parts = new System.Windows.Forms.TextBox();
            this.lblPR_Handling = new System.Windows.Forms.Label();
            this.txtPR_Handling = new System.Windows.Forms.TextBox();
            this.lblPR_NetItem = new System.Windows.Forms.Label();
            this.txtPR_NetItem = new System.Windows.Forms.TextBox();
            this.lblPR_TaxesLabor = new System.Windows.Forms.Label();
            this.txtPR_TaxesLabor = new System.Windows.Forms.TextBox();
            this.lblPR_Labor = new System.Windows.Forms.Label();
            this.txtPR_Labor = new System.Windows.Forms.TextBox();
            this.tpAuthorizationComments = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpLaborTime = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tpSharedControls = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tabClaimEntry = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnLTG = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtG_OrigInstallDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtG_ReceiptDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtG_CompletionDate)).BeginInit();
            this.gbG_AuthComments.SuspendLayout();
            this.tpCCC.SuspendLayout();
            this.gbCCC_Correction.SuspendLayout();
            this.gbCCC_Cause.SuspendLayout();
            this.gbCCC_Complaint.SuspendLayout();
            this.tpLabor.SuspendLayout();
            this.gbL_OtherTime.SuspendLayout();
            this.panDuplicateLaborOp.SuspendLayout();
            this.gbL_LaborTime.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panLT_SetupTime.SuspendLayout();
            this.panLT_AddTim.SuspendLayout();
            this.panLT_DiagnosisTime.SuspendLayout();
            this.panLT_Other.SuspendLayout();
            this.panLT_PaintTime.SuspendLayout();
            this.panLT_AdminTime.SuspendLayout();
            this.tpParts.SuspendLayout();
            this.panNonGMPriceWarning.SuspendLayout();
            this.panUnitCostWarning.SuspendLayout();
            this.panCausalPartRequired.SuspendLayout();
            this.tpNetItems.SuspendLayout();
            this.panWarning.SuspendLayout();
            this.panNetItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNI_NetItemType)).BeginInit();
            this.tpPricingRequested.SuspendLayout();
            this.panAttachment.SuspendLayout();
            this.panPR_Deductible.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabClaimEntry)).BeginInit();
            this.tabClaimEntry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.label3);
            this.tpGeneral.Controls.Add(this.label2);
            this.tpGeneral.Controls.Add(this.txtG_OEMClaimVersionNum);
            this.tpGeneral.Controls.Add(this.txtG_OEMClaimNumber);
            this.tpGeneral.Controls.Add(this.cmbG_JobStatus);
            this.tpGeneral.Controls.Add(this.txtG_OrigInstallDist);
            this.tpGeneral.Controls.Add(this.lblG_OrigInstallDist);
            this.tpGeneral.Controls.Add(this.txtG_OrigJobCardNum);
            this.tpGeneral.Controls.Add(this.lblG_OrigJobCardNum);
            this.tpGeneral.Controls.Add(this.dtG_OrigInstallDate);
            this.tpGeneral.Controls.Add(this.lblG_OrigInstallDate);
            this.tpGeneral.Controls.Add(this.txtG_DamageCode);
            this.tpGeneral.Controls.Add(this.lblG_DamageCode);
            this.tpGeneral.Controls.Add(this.txtG_ReceiptNum);
            this.tpGeneral.Controls.Add(this.lblG_ReceiptNum);
            this.tpGeneral.Controls.Add(this.dtG_ReceiptDate);
            this.tpGeneral.Controls.Add(this.lblG_ReceiptDate);
            this.tpGeneral.Controls.Add(this.txtG_Carrier);
            this.tpGeneral.Controls.Add(this.lblG_Carrier);
            this.tpGeneral.Controls.Add(this.chkG_Flag5);
            this.tpGeneral.Controls.Add(this.chkG_Flag4);
            this.tpGeneral.Controls.Add(this.chkG_Flag3);
            this.tpGeneral.Controls.Add(this.chkG_Flag2);
            this.tpGeneral.Controls.Add(this.chkG_Flag1);
            this.tpGeneral.Controls.Add(this.dtG_CompletionDate);
            this.tpGeneral.Controls.Add(this.btnG_Clear);
            this.tpGeneral.Controls.Add(this.btnG_Continue);
            this.tpGeneral.Controls.Add(this.gbG_AuthComments);
            this.tpGeneral.Controls.Add(this.lblG_TransactionType);
            this.tpGeneral.Controls.Add(this.cmbG_TransactionType);
            this.tpGeneral.Controls.Add(this.lblG_CompletionDate);
            this.tpGeneral.Controls.Add(this.txtG_LineNum);
            this.tpGeneral.Controls.Add(this.lblG_LineNumber);
            this.tpGeneral.Location = new System.Drawing.Point(2, 24);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(764, 476);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(491, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 20);
            this.label3.TabIndex = 64;
            this.label3.Text = "Claim Version:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(491, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 22);
            this.label2.TabIndex = 63;
            this.label2.Text = "Claim Number:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtG_OEMClaimVersionNum
            // 
            this.txtG_OEMClaimVersionNum.BackColor = System.Drawing.Color.White;
            this.txtG_OEMClaimVersionNum.Location = new System.Drawing.Point(590, 33);
            this.txtG_OEMClaimVersionNum.MaxLength = 4;
            this.txtG_OEMClaimVersionNum.Name = "txtG_OEMClaimVersionNum";
            this.txtG_OEMClaimVersionNum.ReadOnly = true;
            this.txtG_OEMClaimVersionNum.Size = new System.Drawing.Size(60, 20);
            this.txtG_OEMClaimVersionNum.TabIndex = 62;
            this.txtG_OEMClaimVersionNum.TabStop = false;
            // 
            // txtG_OEMClaimNumber
            // 
            this.txtG_OEMClaimNumber.BackColor = System.Drawing.Color.White;
            this.txtG_OEMClaimNumber.Location = new System.Drawing.Point(590, 7);
            this.txtG_OEMClaimNumber.MaxLength = 12;
            this.txtG_OEMClaimNumber.Name = "txtG_OEMClaimNumber";
            this.txtG_OEMClaimNumber.ReadOnly = true;
            this.txtG_OEMClaimNumber.Size = new System.Drawing.Size(160, 20);
            this.txtG_OEMClaimNumber.TabIndex = 61;
            this.txtG_OEMClaimNumber.TabStop = false;
            // 
            // cmbG_JobStatus
            // 
            this.cmbG_JobStatus.BackColor = System.Drawing.Color.White;
            this.cmbG_JobStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbG_JobStatus.FormattingEnabled = true;
            this.cmbG_JobStatus.Location = new System.Drawing.Point(172, 2);
            this.cmbG_JobStatus.Name = "cmbG_JobStatus";
            this.cmbG_JobStatus.Size = new System.Drawing.Size(140, 21);
            this.cmbG_JobStatus.TabIndex = 60;
            // 
            // txtG_OrigInstallDist
            // 
            this.txtG_OrigInstallDist.BackColor = System.Drawing.Color.White;
            this.txtG_OrigInstallDist.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtG_OrigInstallDist.Location = new System.Drawing.Point(136, 130);
            this.txtG_OrigInstallDist.MaxLength = 6;
            this.txtG_OrigInstallDist.Name = "txtG_OrigInstallDist";
            this.txtG_OrigInstallDist.Size = new System.Drawing.Size(208, 20);
            this.txtG_OrigInstallDist.TabIndex = 7;
            this.txtG_OrigInstallDist.Visible = false;
            this.txtG_OrigInstallDist.TextChanged += new System.EventHandler(this.TxtGOrigInstallDistTextChanged);
            this.txtG_OrigInstallDist.Leave += new System.EventHandler(this.TxtGOrigInstallDistLeave);
            this.txtG_OrigInstallDist.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtGOrigInstallDistKeyPress);
            // 
            // lblG_OrigInstallDist
            // 
            this.lblG_OrigInstallDist.AutoSize = true;
            this.lblG_OrigInstallDist.Location = new System.Drawing.Point(2, 133);
            this.lblG_OrigInstallDist.Name = "lblG_OrigInstallDist";
            this.lblG_OrigInstallDist.Size = new System.Drawing.Size(115, 13);
            this.lblG_OrigInstallDist.TabIndex = 59;
            this.lblG_OrigInstallDist.Text = "Original Install Mileage:";
            this.lblG_OrigInstallDist.Visible = false;
            // 
            // txtG_OrigJobCardNum
            // 
            this.txtG_OrigJobCardNum.BackColor = System.Drawing.Color.White;
            this.txtG_OrigJobCardNum.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtG_OrigJobCardNum.Location = new System.Drawing.Point(136, 104);
            this.txtG_OrigJobCardNum.MaxLength = 20;
            this.txtG_OrigJobCardNum.Name = "txtG_OrigJobCardNum";
            this.txtG_OrigJobCardNum.Size = new System.Drawing.Size(208, 20);
            this.txtG_OrigJobCardNum.TabIndex = 6;
            this.txtG_OrigJobCardNum.Visible = false;
            this.txtG_OrigJobCardNum.Leave += new System.EventHandler(this.TxtGOrigJobCardNumLeave);
            // 
            // lblG_OrigJobCardNum
            // 
            this.lblG_OrigJobCardNum.AutoSize = true;
            this.lblG_OrigJobCardNum.Location = new System.Drawing.Point(2, 107);
            this.lblG_OrigJobCardNum.Name = "lblG_OrigJobCardNum";
            this.lblG_OrigJobCardNum.Size = new System.Drawing.Size(130, 13);
            this.lblG_OrigJobCardNum.TabIndex = 58;
            this.lblG_OrigJobCardNum.Text = "Original Job Card Number:";
            this.lblG_OrigJobCardNum.Visible = false;
            // 
            // dtG_OrigInstallDate
            // 
            _General_Appearance.BackColor = System.Drawing.Color.White;
            this.dtG_OrigInstallDate.Appearance = _General_Appearance;
            this.dtG_OrigInstallDate.BackColor = System.Drawing.Color.White;
            this.dtG_OrigInstallDate.DateTime = new DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtG_OrigInstallDate.Location = new System.Drawing.Point(660, 103);
            this.dtG_OrigInstallDate.Name = "dtG_OrigInstallDate";
            this.dtG_OrigInstallDate.Size = new System.Drawing.Size(90, 21);
            this.dtG_OrigInstallDate.TabIndex = 9;
            this.dtG_OrigInstallDate.Value = null;
            this.dtG_OrigInstallDate.Visible = false;
            this.dtG_OrigInstallDate.Leave += new System.EventHandler(this.DtGOrigInstallDateLeave);
            // 
            // lblG_OrigInstallDate
            // 
            this.lblG_OrigInstallDate.AutoSize = true;
            this.lblG_OrigInstallDate.Location = new System.Drawing.Point(532, 108);
            this.lblG_OrigInstallDate.Name = "lblG_OrigInstallDate";
            this.lblG_OrigInstallDate.Size = new System.Drawing.Size(101, 13);
            this.lblG_OrigInstallDate.TabIndex = 57;
            this.lblG_OrigInstallDate.Text = "Original Install Date:";
            this.lblG_OrigInstallDate.Visible = false;
            // 
            // txtG_DamageCode
            // 
            this.txtG_DamageCode.BackColor = System.Drawing.Color.White;
            this.txtG_DamageCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtG_DamageCode.Location = new System.Drawing.Point(136, 156);
            this.txtG_DamageCode.MaxLength = 5;
            this.txtG_DamageCode.Name = "txtG_DamageCode";
            this.txtG_DamageCode.Size = new System.Drawing.Size(208, 20);
            this.txtG_DamageCode.TabIndex = 8;
            this.txtG_DamageCode.Visible = false;
            this.txtG_DamageCode.Leave += new System.EventHandler(this.TxtGDamageCodeLeave);
            // 
            // lblG_DamageCode
            // 
            this.lblG_DamageCode.AutoSize = true;
            this.lblG_DamageCode.Location = new System.Drawing.Point(3, 159);
            this.lblG_DamageCode.Name = "lblG_DamageCode";
            this.lblG_DamageCode.Size = new System.Drawing.Size(78, 13);
            this.lblG_DamageCode.TabIndex = 53;
            this.lblG_DamageCode.Text = "Damage Code:";
            this.lblG_DamageCode.Visible = false;
            // 
            // txtG_ReceiptNum
            // 
            this.txtG_ReceiptNum.BackColor = System.Drawing.Color.White;
            this.txtG_ReceiptNum.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtG_ReceiptNum.Location = new System.Drawing.Point(136, 130);
            this.txtG_ReceiptNum.MaxLength = 10;
            this.txtG_ReceiptNum.Name = "txtG_ReceiptNum";
            this.txtG_ReceiptNum.Size = new System.Drawing.Size(208, 20);
            this.txtG_ReceiptNum.TabIndex = 7;
            this.txtG_ReceiptNum.Visible = false;
            this.txtG_ReceiptNum.Leave += new System.EventHandler(this.TxtGReceiptNumLeave);
            // 
            // lblG_ReceiptNum
            // 
            this.lblG_ReceiptNum.AutoSize = true;
            this.lblG_ReceiptNum.Location = new System.Drawing.Point(2, 133);
            this.lblG_ReceiptNum.Name = "lblG_ReceiptNum";
            this.lblG_ReceiptNum.Size = new System.Drawing.Size(128, 13);
            this.lblG_ReceiptNum.TabIndex = 51;
            this.lblG_ReceiptNum.Text = "Delivery Receipt Number:";
            this.lblG_ReceiptNum.Visible = false;
            // 
            // dtG_ReceiptDate
            // 
            _General_Appearance2.BackColor = System.Drawing.Color.White;
            this.dtG_ReceiptDate.Appearance = _General_Appearance2;
            this.dtG_ReceiptDate.BackColor = System.Drawing.Color.White;
            this.dtG_ReceiptDate.DateTime = new DateTime(2009, 3, 10, 0, 0, 0, 0);
            this.dtG_ReceiptDate.Location = new System.Drawing.Point(660, 129);
            this.dtG_ReceiptDate.Name = "dtG_ReceiptDate";
            this.dtG_ReceiptDate.Size = new System.Drawing.Size(90, 21);
            this.dtG_ReceiptDate.TabIndex = 10;
            this.dtG_ReceiptDate.Value = new DateTime(2009, 3, 10, 0, 0, 0, 0);
            this.dtG_ReceiptDate.Visible = false;
            this.dtG_ReceiptDate.Leave += new System.EventHandler(this.DtGReceiptDateLeave);
            // 
            // lblG_ReceiptDate
            // 
            this.lblG_ReceiptDate.AutoSize = true;
            this.lblG_ReceiptDate.Location = new System.Drawing.Point(532, 133);
            this.lblG_ReceiptDate.Name = "lblG_ReceiptDate";
            this.lblG_ReceiptDate.Size = new System.Drawing.Size(114, 13);
            this.lblG_ReceiptDate.TabIndex = 48;
            this.lblG_ReceiptDate.Text = "Delivery Receipt Date:";
            this.lblG_ReceiptDate.Visible = false;
            // 
            // txtG_Carrier
            // 
            this.txtG_Carrier.BackColor = System.Drawing.Color.White;
            this.txtG_Carrier.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtG_Carrier.Location = new System.Drawing.Point(136, 104);
            this.txtG_Carrier.MaxLength = 2;
            this.txtG_Carrier.Name = "txtG_Carrier";
            this.txtG_Carrier.Size = new System.Drawing.Size(57, 20);
            this.txtG_Carrier.TabIndex = 6;
            this.txtG_Carrier.Visible = false;
            this.txtG_Carrier.Leave += new System.EventHandler(this.TxtGCarrierLeave);
            // 
            // lblG_Carrier
            // 
            this.lblG_Carrier.AutoSize = true;
            this.lblG_Carrier.Location = new System.Drawing.Point(90, 108);
            this.lblG_Carrier.Name = "lblG_Carrier";
            this.lblG_Carrier.Size = new System.Drawing.Size(40, 13);
            this.lblG_Carrier.TabIndex = 47;
            this.lblG_Carrier.Text = "Carrier:";
            this.lblG_Carrier.Visible = false;
            // 
            // chkG_Flag5
            // 
            this.chkG_Flag5.AutoSize = true;
            this.chkG_Flag5.Location = new System.Drawing.Point(136, 164);
            this.chkG_Flag5.Name = "chkG_Flag5";
            this.chkG_Flag5.Size = new System.Drawing.Size(15, 14);
            this.chkG_Flag5.TabIndex = 5;
            this.chkG_Flag5.UseVisualStyleBackColor = true;
            this.chkG_Flag5.Visible = false;
            this.chkG_Flag5.CheckedChanged += new System.EventHandler(this.ChkGFlag5CheckedChanged);
            // 
            // chkG_Flag4
            // 
            this.chkG_Flag4.AutoSize = true;
            this.chkG_Flag4.Location = new System.Drawing.Point(136, 144);
            this.chkG_Flag4.Name = "chkG_Flag4";
            this.chkG_Flag4.Size = new System.Drawing.Size(15, 14);
            this.chkG_Flag4.TabIndex = 5;
            this.chkG_Flag4.UseVisualStyleBackColor = true;
            this.chkG_Flag4.Visible = false;
            this.chkG_Flag4.CheckedChanged += new System.EventHandler(this.ChkGFlag4CheckedChanged);
            // 
            // chkG_Flag3
            // 
            this.chkG_Flag3.AutoSize = true;
            this.chkG_Flag3.Location = new System.Drawing.Point(136, 124);
            this.chkG_Flag3.Name = "chkG_Flag3";
            this.chkG_Flag3.Size = new System.Drawing.Size(15, 14);
            this.chkG_Flag3.TabIndex = 5;
            this.chkG_Flag3.UseVisualStyleBackColor = true;
            this.chkG_Flag3.Visible = false;
            this.chkG_Flag3.CheckedChanged += new System.EventHandler(this.ChkGFlag3CheckedChanged);
            // 
            // chkG_Flag2
            // 
            this.chkG_Flag2.AutoSize = true;
            this.chkG_Flag2.Location = new System.Drawing.Point(136, 104);
            this.chkG_Flag2.Name = "chkG_Flag2";
            this.chkG_Flag2.Size = new System.Drawing.Size(15, 14);
            this.chkG_Flag2.TabIndex = 5;
            this.chkG_Flag2.UseVisualStyleBackColor = true;
            this.chkG_Flag2.Visible = false;
            this.chkG_Flag2.CheckedChanged += new System.EventHandler(this.ChkGFlag2CheckedChanged);
            // 
            // chkG_Flag1
            // 
            this.chkG_Flag1.AutoSize = true;
            this.chkG_Flag1.Location = new System.Drawing.Point(136, 84);
            this.chkG_Flag1.Name = "chkG_Flag1";
            this.chkG_Flag1.Size = new System.Drawing.Size(15, 14);
            this.chkG_Flag1.TabIndex = 5;
            this.chkG_Flag1.UseVisualStyleBackColor = true;
            this.chkG_Flag1.Visible = false;
            this.chkG_Flag1.CheckedChanged += new System.EventHandler(this.ChkGFlag1CheckedChanged);
            // 
            // dtG_CompletionDate
            // 
            _General_Appearance3.BackColor = System.Drawing.Color.White;
            this.dtG_CompletionDate.Appearance = _General_Appearance3;
            this.dtG_CompletionDate.BackColor = System.Drawing.Color.White;
            this.dtG_CompletionDate.DateTime = new DateTime(2009, 3, 10, 0, 0, 0, 0);
            this.dtG_CompletionDate.Location = new System.Drawing.Point(136, 55);
            this.dtG_CompletionDate.Name = "dtG_CompletionDate";
            this.dtG_CompletionDate.Size = new System.Drawing.Size(90, 21);
            this.dtG_CompletionDate.TabIndex = 2;
            this.dtG_CompletionDate.Tag = "";
            this.dtG_CompletionDate.Value = new DateTime(2009, 3, 10, 0, 0, 0, 0);
            // 
            // btnG_Clear
            // 
            this.btnG_Clear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnG_Clear.Location = new System.Drawing.Point(3, 450);
            this.btnG_Clear.Name = "btnG_Clear";
            this.btnG_Clear.Size = new System.Drawing.Size(75, 23);
            this.btnG_Clear.TabIndex = 30;
            this.btnG_Clear.Text = "Clear";
            this.btnG_Clear.UseVisualStyleBackColor = false;
            this.btnG_Clear.Click += new System.EventHandler(this.BtnGClearClick);
            // 
            // btnG_Continue
            // 
            this.btnG_Continue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnG_Continue.Location = new System.Drawing.Point(686, 450);
            this.btnG_Continue.Name = "btnG_Continue";
            this.btnG_Continue.Size = new System.Drawing.Size(75, 23);
            this.btnG_Continue.TabIndex = 29;
            this.btnG_Continue.Text = "Continue";
            this.btnG_Continue.UseVisualStyleBackColor = false;
            this.btnG_Continue.Click += new System.EventHandler(this.BtnGContinueClick);
            // 
            // gbG_AuthComments
            // 
            this.gbG_AuthComments.Controls.Add(this.btnDeleteCode);
            this.gbG_AuthComments.Controls.Add(this.btnAddCode);
            this.gbG_AuthComments.Controls.Add(this.lblAuthCode);
            this.gbG_AuthComments.Controls.Add(this.txtAuthCode);
            this.gbG_AuthComments.Controls.Add(this.lblG_WholesaleComm);
            this.gbG_AuthComments.Controls.Add(this.txtG_WholesaleComm);
            this.gbG_AuthComments.Controls.Add(this.lblG_SelfAuthComm);
            this.gbG_AuthComments.Controls.Add(this.txtG_SelfAuthComm);
            this.gbG_AuthComments.Controls.Add(this.lblG_PreAuthComments);
            this.gbG_AuthComments.Controls.Add(this.txtG_PreAuthComments);
            this.gbG_AuthComments.Controls.Add(this.chkG_WaiveDeductible);
            this.gbG_AuthComments.Controls.Add(this.txtG_PreAuthNum);
            this.gbG_AuthComments.Controls.Add(this.lblG_PreAuthNum);
            this.gbG_AuthComments.Controls.Add(this.lblG_Comments);
            this.gbG_AuthComments.Controls.Add(this.txtG_Comments);
            this.gbG_AuthComments.Controls.Add(this.cmbG_CommentsType);
            this.gbG_AuthComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbG_AuthComments.Location = new System.Drawing.Point(0, 184);
            this.gbG_AuthComments.Name = "gbG_AuthComments";
            this.gbG_AuthComments.Size = new System.Drawing.Size(761, 257);
            this.gbG_AuthComments.TabIndex = 18;
            this.gbG_AuthComments.TabStop = false;
            this.gbG_AuthComments.Text = "Authorization/Comments";
            // 
            // btnDeleteCode
            // 
            this.btnDeleteCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnDeleteCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeleteCode.Location = new System.Drawing.Point(336, 47);
            this.btnDeleteCode.Name = "btnDeleteCode";
            this.btnDeleteCode.Size = new System.Drawing.Size(93, 23);
            this.btnDeleteCode.TabIndex = 94;
            this.btnDeleteCode.Text = "Delete Code";
            this.btnDeleteCode.UseVisualStyleBackColor = false;
            this.btnDeleteCode.Click += new System.EventHandler(this.BtnDeleteCodeClick);
            // 
            // btnAddCode
            // 
            this.btnAddCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnAddCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddCode.Location = new System.Drawing.Point(237, 47);
            this.btnAddCode.Name = "btnAddCode";
            this.btnAddCode.Size = new System.Drawing.Size(93, 23);
            this.btnAddCode.TabIndex = 93;
            this.btnAddCode.Text = "Add Code";
            this.btnAddCode.UseVisualStyleBackColor = false;
            this.btnAddCode.Click += new System.EventHandler(this.BtnAddCodeClick);
            // 
            // lblAuthCode
            // 
            this.lblAuthCode.AutoSize = true;
            this.lblAuthCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAuthCode.ForeColor = System.Drawing.Color.Black;
            this.lblAuthCode.Location = new System.Drawing.Point(6, 50);
            this.lblAuthCode.Name = "lblAuthCode";
            this.lblAuthCode.Size = new System.Drawing.Size(99, 13);
            this.lblAuthCode.TabIndex = 95;
            this.lblAuthCode.Text = "Authorization Code:";
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.BackColor = System.Drawing.Color.White;
            this.txtAuthCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAuthCode.Location = new System.Drawing.Point(111, 47);
            this.txtAuthCode.MaxLength = 30;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.ReadOnly = true;
            this.txtAuthCode.Size = new System.Drawing.Size(110, 20);
            this.txtAuthCode.TabIndex = 92;
            this.txtAuthCode.TabStop = false;
            // 
            // lblG_WholesaleComm
            // 
            this.lblG_WholesaleComm.AutoSize = true;
            this.lblG_WholesaleComm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblG_WholesaleComm.Location = new System.Drawing.Point(4, 113);
            this.lblG_WholesaleComm.Name = "lblG_WholesaleComm";
            this.lblG_WholesaleComm.Size = new System.Drawing.Size(59, 13);
            this.lblG_WholesaleComm.TabIndex = 43;
            this.lblG_WholesaleComm.Text = "Comments:";
            this.lblG_WholesaleComm.Visible = false;
            // 
            // txtG_WholesaleComm
            // 
            this.txtG_WholesaleComm.BackColor = System.Drawing.Color.White;
            this.txtG_WholesaleComm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtG_WholesaleComm.Location = new System.Drawing.Point(7, 129);
            this.txtG_WholesaleComm.MaxLength = 250;
            this.txtG_WholesaleComm.Name = "txtG_WholesaleComm";
            this.txtG_WholesaleComm.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtG_WholesaleComm.Size = new System.Drawing.Size(743, 120);
            this.txtG_WholesaleComm.TabIndex = 28;
            this.txtG_WholesaleComm.Text = "";
            this.txtG_WholesaleComm.Visible = false;
            // 
            // lblG_SelfAuthComm
            // 
            this.lblG_SelfAuthComm.AutoSize = true;
            this.lblG_SelfAuthComm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblG_SelfAuthComm.Location = new System.Drawing.Point(3, 113);
            this.lblG_SelfAuthComm.Name = "lblG_SelfAuthComm";
            this.lblG_SelfAuthComm.Size = new System.Drawing.Size(59, 13);
            this.lblG_SelfAuthComm.TabIndex = 41;
            this.lblG_SelfAuthComm.Text = "Comments:";
            this.lblG_SelfAuthComm.Visible = false;
            // 
            // txtG_SelfAuthComm
            // 
            this.txtG_SelfAuthComm.BackColor = System.Drawing.Color.White;
            this.txtG_SelfAuthComm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtG_SelfAuthComm.Location = new System.Drawing.Point(6, 129);
            this.txtG_SelfAuthComm.MaxLength = 250;
            this.txtG_SelfAuthComm.Name = "txtG_SelfAuthComm";
            this.txtG_SelfAuthComm.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtG_SelfAuthComm.Size = new System.Drawing.Size(743, 120);
            this.txtG_SelfAuthComm.TabIndex = 28;
            this.txtG_SelfAuthComm.Text = "";
            this.txtG_SelfAuthComm.Visible = false;
            // 
            // lblG_PreAuthComments
            // 
            this.lblG_PreAuthComments.AutoSize = true;
            this.lblG_PreAuthComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblG_PreAuthComments.Location = new System.Drawing.Point(4, 113);
            this.lblG_PreAuthComments.Name = "lblG_PreAuthComments";
            this.lblG_PreAuthComments.Size = new System.Drawing.Size(59, 13);
            this.lblG_PreAuthComments.TabIndex = 39;
            this.lblG_PreAuthComments.Text = "Comments:";
            this.lblG_PreAuthComments.Visible = false;
            // 
            // txtG_PreAuthComments
            // 
            this.txtG_PreAuthComments.BackColor = System.Drawing.Color.White;
            this.txtG_PreAuthComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtG_PreAuthComments.Location = new System.Drawing.Point(7, 129);
            this.txtG_PreAuthComments.MaxLength = 250;
            this.txtG_PreAuthComments.Name = "txtG_PreAuthComments";
            this.txtG_PreAuthComments.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtG_PreAuthComments.Size = new System.Drawing.Size(743, 120);
            this.txtG_PreAuthComments.TabIndex = 28;
            this.txtG_PreAuthComments.Text = "";
            this.txtG_PreAuthComments.Visible = false;
            // 
            // chkG_WaiveDeductible
            // 
            this.chkG_WaiveDeductible.AutoSize = true;
            this.chkG_WaiveDeductible.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkG_WaiveDeductible.Location = new System.Drawing.Point(7, 48);
            this.chkG_WaiveDeductible.Name = "chkG_WaiveDeductible";
            this.chkG_WaiveDeductible.Size = new System.Drawing.Size(111, 17);
            this.chkG_WaiveDeductible.TabIndex = 19;
            this.chkG_WaiveDeductible.Text = "Waive Deductible";
            this.chkG_WaiveDeductible.UseVisualStyleBackColor = true;
            this.chkG_WaiveDeductible.Visible = false;
            // 
            // txtG_PreAuthNum
            // 
            this.txtG_PreAuthNum.BackColor = System.Drawing.Color.White;
            this.txtG_PreAuthNum.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtG_PreAuthNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtG_PreAuthNum.Location = new System.Drawing.Point(121, 48);
            this.txtG_PreAuthNum.MaxLength = 30;
            this.txtG_PreAuthNum.Name = "txtG_PreAuthNum";
            this.txtG_PreAuthNum.Size = new System.Drawing.Size(214, 20);
            this.txtG_PreAuthNum.TabIndex = 19;
            this.txtG_PreAuthNum.Visible = false;
            this.txtG_PreAuthNum.Leave += new System.EventHandler(this.TxtAcPreAuthNumLeave);
            // 
            // lblG_PreAuthNum
            // 
            this.lblG_PreAuthNum.AutoSize = true;
            this.lblG_PreAuthNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblG_PreAuthNum.Location = new System.Drawing.Point(4, 52);
            this.lblG_PreAuthNum.Name = "lblG_PreAuthNum";
            this.lblG_PreAuthNum.Size = new System.Drawing.Size(111, 13);
            this.lblG_PreAuthNum.TabIndex = 29;
            this.lblG_PreAuthNum.Text = "Authorization Number:";
            this.lblG_PreAuthNum.Visible = false;
            // 
            // lblG_Comments
            // 
            this.lblG_Comments.AutoSize = true;
            this.lblG_Comments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblG_Comments.Location = new System.Drawing.Point(3, 113);
            this.lblG_Comments.Name = "lblG_Comments";
            this.lblG_Comments.Size = new System.Drawing.Size(59, 13);
            this.lblG_Comments.TabIndex = 14;
            this.lblG_Comments.Text = "Comments:";
            this.lblG_Comments.Visible = false;
            // 
            // txtG_Comments
            // 
            this.txtG_Comments.BackColor = System.Drawing.Color.White;
            this.txtG_Comments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtG_Comments.Location = new System.Drawing.Point(6, 129);
            this.txtG_Comments.MaxLength = 4000;
            this.txtG_Comments.Name = "txtG_Comments";
            this.txtG_Comments.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtG_Comments.Size = new System.Drawing.Size(743, 120);
            this.txtG_Comments.TabIndex = 28;
            this.txtG_Comments.Text = "";
            this.txtG_Comments.Visible = false;
            this.txtG_Comments.TextChanged += new System.EventHandler(this.TxtAcCommentsTextChanged);
            // 
            // cmbG_CommentsType
            // 
            this.cmbG_CommentsType.BackColor = System.Drawing.Color.White;
            this.cmbG_CommentsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbG_CommentsType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbG_CommentsType.FormattingEnabled = true;
            this.cmbG_CommentsType.Location = new System.Drawing.Point(6, 21);
            this.cmbG_CommentsType.MaxLength = 50;
            this.cmbG_CommentsType.Name = "cmbG_CommentsType";
            this.cmbG_CommentsType.Size = new System.Drawing.Size(744, 21);
            this.cmbG_CommentsType.TabIndex = 18;
            this.cmbG_CommentsType.SelectedIndexChanged += new System.EventHandler(this.CmbAcCommentsTypeSelectedIndexChanged);
            // 
            // lblG_TransactionType
            // 
            this.lblG_TransactionType.AutoSize = true;
            this.lblG_TransactionType.Location = new System.Drawing.Point(2, 31);
            this.lblG_TransactionType.Name = "lblG_TransactionType";
            this.lblG_TransactionType.Size = new System.Drawing.Size(93, 13);
            this.lblG_TransactionType.TabIndex = 29;
            this.lblG_TransactionType.Text = "Transaction Type:";
            // 
            // cmbG_TransactionType
            // 
            this.cmbG_TransactionType.BackColor = System.Drawing.Color.White;
            this.cmbG_TransactionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbG_TransactionType.FormattingEnabled = true;
            this.cmbG_TransactionType.Location = new System.Drawing.Point(136, 28);
            this.cmbG_TransactionType.MaxLength = 10;
            this.cmbG_TransactionType.Name = "cmbG_TransactionType";
            this.cmbG_TransactionType.Size = new System.Drawing.Size(332, 21);
            this.cmbG_TransactionType.TabIndex = 3;
            this.cmbG_TransactionType.Tag = "R";
            this.cmbG_TransactionType.SelectedIndexChanged += new System.EventHandler(this.CmbGTransactionTypeSelectedIndexChanged);
            this.cmbG_TransactionType.Leave += new System.EventHandler(this.CmbGTransactionTypeLeave);
            // 
            // lblG_CompletionDate
            // 
            this.lblG_CompletionDate.AutoSize = true;
            this.lblG_CompletionDate.Location = new System.Drawing.Point(8, 59);
            this.lblG_CompletionDate.Name = "lblG_CompletionDate";
            this.lblG_CompletionDate.Size = new System.Drawing.Size(122, 13);
            this.lblG_CompletionDate.TabIndex = 28;
            this.lblG_CompletionDate.Text = "Repair Completion Date:";
            // 
            // txtG_LineNum
            // 
            this.txtG_LineNum.BackColor = System.Drawing.Color.White;
            this.txtG_LineNum.Location = new System.Drawing.Point(136, 2);
            this.txtG_LineNum.MaxLength = 2;
            this.txtG_LineNum.Name = "txtG_LineNum";
            this.txtG_LineNum.Size = new System.Drawing.Size(30, 20);
            this.txtG_LineNum.TabIndex = 1;
            this.txtG_LineNum.Tag = "R";
            // 
            // lblG_LineNumber
            // 
            this.lblG_LineNumber.AutoSize = true;
            this.lblG_LineNumber.Location = new System.Drawing.Point(3, 10);
            this.lblG_LineNumber.Name = "lblG_LineNumber";
            this.lblG_LineNumber.Size = new System.Drawing.Size(70, 13);
            this.lblG_LineNumber.TabIndex = 23;
            this.lblG_LineNumber.Text = "Line Number:";
            // 
            // tpCCC
            // 
            this.tpCCC.Controls.Add(this.btnSplitStory);
            this.tpCCC.Controls.Add(this.btnCCC_Clear);
            this.tpCCC.Controls.Add(this.btnCCC_Continue);
            this.tpCCC.Controls.Add(this.btnCCC_Back);
            this.tpCCC.Controls.Add(this.gbCCC_Correction);
            this.tpCCC.Controls.Add(this.gbCCC_Cause);
            this.tpCCC.Controls.Add(this.gbCCC_Complaint);
            this.tpCCC.Location = new System.Drawing.Point(-10000, -10000);
            this.tpCCC.Name = "tpCCC";
            this.tpCCC.Size = new System.Drawing.Size(764, 476);
            // 
            // btnSplitStory
            // 
            this.btnSplitStory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnSplitStory.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSplitStory.Location = new System.Drawing.Point(175, 372);
            this.btnSplitStory.Name = "btnSplitStory";
            this.btnSplitStory.Size = new System.Drawing.Size(263, 33);
            this.btnSplitStory.TabIndex = 11;
            this.btnSplitStory.TabStop = false;
            this.btnSplitStory.Text = "&Split Story";
            this.btnSplitStory.UseVisualStyleBackColor = false;
            this.btnSplitStory.Click += new System.EventHandler(this.BtnSplitStoryClick);
            // 
            // btnCCC_Clear
            // 
            this.btnCCC_Clear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnCCC_Clear.Location = new System.Drawing.Point(3, 452);
            this.btnCCC_Clear.Name = "btnCCC_Clear";
            this.btnCCC_Clear.Size = new System.Drawing.Size(75, 23);
            this.btnCCC_Clear.TabIndex = 10;
            this.btnCCC_Clear.Text = "Clear";
            this.btnCCC_Clear.UseVisualStyleBackColor = false;
            this.btnCCC_Clear.Click += new System.EventHandler(this.BtnCCCClearClick);
            // 
            // btnCCC_Continue
            // 
            this.btnCCC_Continue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnCCC_Continue.Location = new System.Drawing.Point(686, 452);
            this.btnCCC_Continue.Name = "btnCCC_Continue";
            this.btnCCC_Continue.Size = new System.Drawing.Size(75, 23);
            this.btnCCC_Continue.TabIndex = 8;
            this.btnCCC_Continue.Text = "Continue";
            this.btnCCC_Continue.UseVisualStyleBackColor = false;
            this.btnCCC_Continue.Click += new System.EventHandler(this.BtnCCCContinueClick);
            // 
            // btnCCC_Back
            // 
            this.btnCCC_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnCCC_Back.Location = new System.Drawing.Point(605, 452);
            this.btnCCC_Back.Name = "btnCCC_Back";
            this.btnCCC_Back.Size = new System.Drawing.Size(75, 23);
            this.btnCCC_Back.TabIndex = 9;
            this.btnCCC_Back.Text = "Back";
            this.btnCCC_Back.UseVisualStyleBackColor = false;
            this.btnCCC_Back.Click += new System.EventHandler(this.BtnCCCBackClick);
            // 
            // gbCCC_Correction
            // 
            this.gbCCC_Correction.Controls.Add(this.chkCCC_AddOn);
            this.gbCCC_Correction.Controls.Add(this.lblCCC_CorrectionDescription);
            this.gbCCC_Correction.Controls.Add(this.txtCCC_CorrectionDescription);
            this.gbCCC_Correction.Controls.Add(this.cmbCCC_TechNum);
            this.gbCCC_Correction.Controls.Add(this.lblCCC_TechNum);
            this.gbCCC_Correction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCCC_Correction.Location = new System.Drawing.Point(3, 261);
            this.gbCCC_Correction.Name = "gbCCC_Correction";
            this.gbCCC_Correction.Size = new System.Drawing.Size(758, 105);
            this.gbCCC_Correction.TabIndex = 5;
            this.gbCCC_Correction.TabStop = false;
            this.gbCCC_Correction.Text = "Correction";
            // 
            // chkCCC_AddOn
            // 
            this.chkCCC_AddOn.AutoSize = true;
            this.chkCCC_AddOn.Enabled = false;
            this.chkCCC_AddOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCCC_AddOn.Location = new System.Drawing.Point(390, 76);
            this.chkCCC_AddOn.Name = "chkCCC_AddOn";
            this.chkCCC_AddOn.Size = new System.Drawing.Size(147, 17);
            this.chkCCC_AddOn.TabIndex = 7;
            this.chkCCC_AddOn.Text = "Is this an Add-On Repair?";
            this.chkCCC_AddOn.UseVisualStyleBackColor = true;
            this.chkCCC_AddOn.Leave += new System.EventHandler(this.ChkCCCAddOnLeave);
            // 
            // lblCCC_CorrectionDescription
            // 
            this.lblCCC_CorrectionDescription.AutoSize = true;
            this.lblCCC_CorrectionDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCCC_CorrectionDescription.Location = new System.Drawing.Point(6, 22);
            this.lblCCC_CorrectionDescription.Name = "lblCCC_CorrectionDescription";
            this.lblCCC_CorrectionDescription.Size = new System.Drawing.Size(63, 13);
            this.lblCCC_CorrectionDescription.TabIndex = 9;
            this.lblCCC_CorrectionDescription.Text = "Description:";
            // 
            // txtCCC_CorrectionDescription
            // 
            this.txtCCC_CorrectionDescription.BackColor = System.Drawing.Color.White;
            this.txtCCC_CorrectionDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCCC_CorrectionDescription.Location = new System.Drawing.Point(172, 19);
            this.txtCCC_CorrectionDescription.MaxLength = 4000;
            this.txtCCC_CorrectionDescription.Name = "txtCCC_CorrectionDescription";
            this.txtCCC_CorrectionDescription.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtCCC_CorrectionDescription.Size = new System.Drawing.Size(579, 48);
            this.txtCCC_CorrectionDescription.TabIndex = 5;
            this.txtCCC_CorrectionDescription.Text = "";
            this.txtCCC_CorrectionDescription.Leave += new System.EventHandler(this.TxtCCCCorrectionDescriptionLeave);
            // 
            // cmbCCC_TechNum
            // 
            this.cmbCCC_TechNum.BackColor = System.Drawing.Color.White;
            this.cmbCCC_TechNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCCC_TechNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCCC_TechNum.FormattingEnabled = true;
            this.cmbCCC_TechNum.Location = new System.Drawing.Point(172, 73);
            this.cmbCCC_TechNum.MaxLength = 50;
            this.cmbCCC_TechNum.Name = "cmbCCC_TechNum";
            this.cmbCCC_TechNum.Size = new System.Drawing.Size(180, 21);
            this.cmbCCC_TechNum.TabIndex = 6;
            this.cmbCCC_TechNum.Leave += new System.EventHandler(this.CmbCCCTechNumLeave);
            // 
            // lblCCC_TechNum
            // 
            this.lblCCC_TechNum.AutoSize = true;
            this.lblCCC_TechNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCCC_TechNum.Location = new System.Drawing.Point(6, 77);
            this.lblCCC_TechNum.Name = "lblCCC_TechNum";
            this.lblCCC_TechNum.Size = new System.Drawing.Size(103, 13);
            this.lblCCC_TechNum.TabIndex = 8;
            this.lblCCC_TechNum.Text = "Technician Number:";
            // 
            // gbCCC_Cause
            // 
            this.gbCCC_Cause.Controls.Add(this.lblCCC_CauseDescription);
            this.gbCCC_Cause.Controls.Add(this.txtCCC_CauseDescription);
            this.gbCCC_Cause.Controls.Add(this.cmbCCC_CauseCode);
            this.gbCCC_Cause.Controls.Add(this.lblCCC_CauseCode);
            this.gbCCC_Cause.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCCC_Cause.Location = new System.Drawing.Point(3, 150);
            this.gbCCC_Cause.Name = "gbCCC_Cause";
            this.gbCCC_Cause.Size = new System.Drawing.Size(758, 105);
            this.gbCCC_Cause.TabIndex = 3;
            this.gbCCC_Cause.TabStop = false;
            this.gbCCC_Cause.Text = "Cause";
            // 
            // lblCCC_CauseDescription
            // 
            this.lblCCC_CauseDescription.AutoSize = true;
            this.lblCCC_CauseDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCCC_CauseDescription.Location = new System.Drawing.Point(6, 46);
            this.lblCCC_CauseDescription.Name = "lblCCC_CauseDescription";
            this.lblCCC_CauseDescription.Size = new System.Drawing.Size(63, 13);
            this.lblCCC_CauseDescription.TabIndex = 9;
            this.lblCCC_CauseDescription.Text = "Description:";
            // 
            // txtCCC_CauseDescription
            // 
            this.txtCCC_CauseDescription.BackColor = System.Drawing.Color.White;
            this.txtCCC_CauseDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCCC_CauseDescription.Location = new System.Drawing.Point(172, 46);
            this.txtCCC_CauseDescription.MaxLength = 4000;
            this.txtCCC_CauseDescription.Name = "txtCCC_CauseDescription";
            this.txtCCC_CauseDescription.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtCCC_CauseDescription.Size = new System.Drawing.Size(579, 48);
            this.txtCCC_CauseDescription.TabIndex = 4;
            this.txtCCC_CauseDescription.Text = "";
            this.txtCCC_CauseDescription.Leave += new System.EventHandler(this.TxtCCCCauseDescriptionLeave);
            // 
            // cmbCCC_CauseCode
            // 
            this.cmbCCC_CauseCode.BackColor = System.Drawing.Color.White;
            this.cmbCCC_CauseCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCCC_CauseCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCCC_CauseCode.FormattingEnabled = true;
            this.cmbCCC_CauseCode.Location = new System.Drawing.Point(172, 19);
            this.cmbCCC_CauseCode.MaxLength = 50;
            this.cmbCCC_CauseCode.Name = "cmbCCC_CauseCode";
            this.cmbCCC_CauseCode.Size = new System.Drawing.Size(579, 21);
            this.cmbCCC_CauseCode.TabIndex = 3;
            this.cmbCCC_CauseCode.Leave += new System.EventHandler(this.CmbCCCCauseCodeLeave);
            // 
            // lblCCC_CauseCode
            // 
            this.lblCCC_CauseCode.AutoSize = true;
            this.lblCCC_CauseCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCCC_CauseCode.Location = new System.Drawing.Point(6, 22);
            this.lblCCC_CauseCode.Name = "lblCCC_CauseCode";
            this.lblCCC_CauseCode.Size = new System.Drawing.Size(68, 13);
            this.lblCCC_CauseCode.TabIndex = 0;
            this.lblCCC_CauseCode.Text = "Cause Code:";
            // 
            // gbCCC_Complaint
            // 
            this.gbCCC_Complaint.Controls.Add(this.lblCCC_CompDescription);
            this.gbCCC_Complaint.Controls.Add(this.txtCCC_CompDescription);
            this.gbCCC_Complaint.Controls.Add(this.cmbCCC_CustCompCode);
            this.gbCCC_Complaint.Controls.Add(this.lblCCC_CustCompCode);
            this.gbCCC_Complaint.Controls.Add(this.cmbCCC_CustCompCategory);
            this.gbCCC_Complaint.Controls.Add(this.lblCCC_CustCompCategory);
            this.gbCCC_Complaint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCCC_Complaint.Location = new System.Drawing.Point(3, 12);
            this.gbCCC_Complaint.Name = "gbCCC_Complaint";
            this.gbCCC_Complaint.Size = new System.Drawing.Size(758, 132);
            this.gbCCC_Complaint.TabIndex = 0;
            this.gbCCC_Complaint.TabStop = false;
            this.gbCCC_Complaint.Text = "Complaint";
            // 
            // lblCCC_CompDescription
            // 
            this.lblCCC_CompDescription.AutoSize = true;
            this.lblCCC_CompDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCCC_CompDescription.Location = new System.Drawing.Point(6, 77);
            this.lblCCC_CompDescription.Name = "lblCCC_CompDescription";
            this.lblCCC_CompDescription.Size = new System.Drawing.Size(63, 13);
            this.lblCCC_CompDescription.TabIndex = 9;
            this.lblCCC_CompDescription.Text = "Description:";
            // 
            // txtCCC_CompDescription
            // 
            this.txtCCC_CompDescription.BackColor = System.Drawing.Color.White;
            this.txtCCC_CompDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCCC_CompDescription.Location = new System.Drawing.Point(172, 74);
            this.txtCCC_CompDescription.MaxLength = 4000;
            this.txtCCC_CompDescription.Name = "txtCCC_CompDescription";
            this.txtCCC_CompDescription.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtCCC_CompDescription.Size = new System.Drawing.Size(579, 48);
            this.txtCCC_CompDescription.TabIndex = 2;
            this.txtCCC_CompDescription.Text = "";
            this.txtCCC_CompDescription.Leave += new System.EventHandler(this.TxtCCCCompDescriptionLeave);
            // 
            // cmbCCC_CustCompCode
            // 
            this.cmbCCC_CustCompCode.BackColor = System.Drawing.Color.White;
            this.cmbCCC_CustCompCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCCC_CustCompCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCCC_CustCompCode.FormattingEnabled = true;
            this.cmbCCC_CustCompCode.Location = new System.Drawing.Point(172, 46);
            this.cmbCCC_CustCompCode.MaxLength = 50;
            this.cmbCCC_CustCompCode.Name = "cmbCCC_CustCompCode";
            this.cmbCCC_CustCompCode.Size = new System.Drawing.Size(579, 21);
            this.cmbCCC_CustCompCode.TabIndex = 1;
            this.cmbCCC_CustCompCode.Leave += new System.EventHandler(this.CmbCCCCustCompCodeLeave);
            // 
            // lblCCC_CustCompCode
            // 
            this.lblCCC_CustCompCode.AutoSize = true;
            this.lblCCC_CustCompCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCCC_CustCompCode.Location = new System.Drawing.Point(6, 49);
            this.lblCCC_CustCompCode.Name = "lblCCC_CustCompCode";
            this.lblCCC_CustCompCode.Size = new System.Drawing.Size(131, 13);
            this.lblCCC_CustCompCode.TabIndex = 8;
            this.lblCCC_CustCompCode.Text = "Customer Complaint Code:";
            // 
            // cmbCCC_CustCompCategory
            // 
            this.cmbCCC_CustCompCategory.BackColor = System.Drawing.Color.White;
            this.cmbCCC_CustCompCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCCC_CustCompCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCCC_CustCompCategory.FormattingEnabled = true;
            this.cmbCCC_CustCompCategory.Location = new System.Drawing.Point(172, 19);
            this.cmbCCC_CustCompCategory.MaxLength = 50;
            this.cmbCCC_CustCompCategory.Name = "cmbCCC_CustCompCategory";
            this.cmbCCC_CustCompCategory.Size = new System.Drawing.Size(579, 21);
            this.cmbCCC_CustCompCategory.TabIndex = 0;
            this.cmbCCC_CustCompCategory.SelectedIndexChanged += new System.EventHandler(this.CmbCCCCustCompCategorySelectedIndexChanged);
            this.cmbCCC_CustCompCategory.Leave += new System.EventHandler(this.CmbCCCCustCompCategoryLeave);
            // 
            // lblCCC_CustCompCategory
            // 
            this.lblCCC_CustCompCategory.AutoSize = true;
            this.lblCCC_CustCompCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCCC_CustCompCategory.Location = new System.Drawing.Point(6, 22);
            this.lblCCC_CustCompCategory.Name = "lblCCC_CustCompCategory";
            this.lblCCC_CustCompCategory.Size = new System.Drawing.Size(148, 13);
            this.lblCCC_CustCompCategory.TabIndex = 0;
            this.lblCCC_CustCompCategory.Text = "Customer Complaint Category:";
            // 
            // tpLabor
            // 
            this.tpLabor.Controls.Add(this.gbL_OtherTime);
            this.tpLabor.Controls.Add(this.btnL_Clear);
            this.tpLabor.Controls.Add(this.btnL_Continue);
            this.tpLabor.Controls.Add(this.btnL_Back);
            this.tpLabor.Controls.Add(this.lblL_AdditionalLaborOpInfo);
            this.tpLabor.Controls.Add(this.txtL_LaborCode);
            this.tpLabor.Controls.Add(this.txtL_AdditionalLaborOpInfo);
            this.tpLabor.Controls.Add(this.gbL_LaborTime);
            this.tpLabor.Controls.Add(this.lblL_LaborCode);
            this.tpLabor.Location = new System.Drawing.Point(-10000, -10000);
            this.tpLabor.Name = "tpLabor";
            this.tpLabor.Size = new System.Drawing.Size(764, 476);
            // 
            // gbL_OtherTime
            // 
            this.gbL_OtherTime.Controls.Add(this.panDuplicateLaborOp);
            this.gbL_OtherTime.Controls.Add(this.lblL_OtherTime);
            this.gbL_OtherTime.Controls.Add(this.txtL_OtherLaborOp);
            this.gbL_OtherTime.Controls.Add(this.lblL_OtherLaborOp);
            this.gbL_OtherTime.Controls.Add(this.btnL_Delete);
            this.gbL_OtherTime.Controls.Add(this.btnL_Save);
            this.gbL_OtherTime.Controls.Add(this.txtL_OtherTime);
            this.gbL_OtherTime.Controls.Add(this.lblL_OtherTimeList);
            this.gbL_OtherTime.Controls.Add(this.lbL_OtherTimeList);
            this.gbL_OtherTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbL_OtherTime.Location = new System.Drawing.Point(11, 36);
            this.gbL_OtherTime.Name = "gbL_OtherTime";
            this.gbL_OtherTime.Size = new System.Drawing.Size(371, 257);
            this.gbL_OtherTime.TabIndex = 2;
            this.gbL_OtherTime.TabStop = false;
            this.gbL_OtherTime.Text = "Other Time";
            // 
            // panDuplicateLaborOp
            // 
            this.panDuplicateLaborOp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(222)))), ((int)(((byte)(138)))));
            this.panDuplicateLaborOp.Controls.Add(this.lblDuplicateLaborOp);
            this.panDuplicateLaborOp.Location = new System.Drawing.Point(279, 18);
            this.panDuplicateLaborOp.Name = "panDuplicateLaborOp";
            this.panDuplicateLaborOp.Size = new System.Drawing.Size(86, 87);
            this.panDuplicateLaborOp.TabIndex = 58;
            this.panDuplicateLaborOp.Visible = false;
            // 
            // lblDuplicateLaborOp
            // 
            this.lblDuplicateLaborOp.AutoSize = true;
            this.lblDuplicateLaborOp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDuplicateLaborOp.Location = new System.Drawing.Point(4, 7);
            this.lblDuplicateLaborOp.MaximumSize = new System.Drawing.Size(80, 0);
            this.lblDuplicateLaborOp.Name = "lblDuplicateLaborOp";
            this.lblDuplicateLaborOp.Size = new System.Drawing.Size(72, 65);
            this.lblDuplicateLaborOp.TabIndex = 50;
            this.lblDuplicateLaborOp.Text = "Labor Operations cannot be duplicated on a job";
            // 
            // lblL_OtherTime
            // 
            this.lblL_OtherTime.AutoSize = true;
            this.lblL_OtherTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblL_OtherTime.Location = new System.Drawing.Point(97, 50);
            this.lblL_OtherTime.Name = "lblL_OtherTime";
            this.lblL_OtherTime.Size = new System.Drawing.Size(62, 13);
            this.lblL_OtherTime.TabIndex = 54;
            this.lblL_OtherTime.Text = "Other Time:";
            // 
            // txtL_OtherLaborOp
            // 
            this.txtL_OtherLaborOp.BackColor = System.Drawing.Color.White;
            this.txtL_OtherLaborOp.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtL_OtherLaborOp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtL_OtherLaborOp.Location = new System.Drawing.Point(166, 21);
            this.txtL_OtherLaborOp.MaxLength = 9;
            this.txtL_OtherLaborOp.Name = "txtL_OtherLaborOp";
            this.txtL_OtherLaborOp.Size = new System.Drawing.Size(107, 20);
            this.txtL_OtherLaborOp.TabIndex = 2;
            this.txtL_OtherLaborOp.Tag = "";
            this.txtL_OtherLaborOp.TextChanged += new System.EventHandler(this.TxtLOtherLaborOpTextChanged);
            // 
            // lblL_OtherLaborOp
            // 
            this.lblL_OtherLaborOp.AutoSize = true;
            this.lblL_OtherLaborOp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblL_OtherLaborOp.Location = new System.Drawing.Point(17, 24);
            this.lblL_OtherLaborOp.Name = "lblL_OtherLaborOp";
            this.lblL_OtherLaborOp.Size = new System.Drawing.Size(143, 13);
            this.lblL_OtherLaborOp.TabIndex = 53;
            this.lblL_OtherLaborOp.Text = "Other Labor Operation Code:";
            // 
            // btnL_Delete
            // 
            this.btnL_Delete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnL_Delete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnL_Delete.Location = new System.Drawing.Point(198, 73);
            this.btnL_Delete.Name = "btnL_Delete";
            this.btnL_Delete.Size = new System.Drawing.Size(75, 23);
            this.btnL_Delete.TabIndex = 5;
            this.btnL_Delete.Text = "Delete Time";
            this.btnL_Delete.UseVisualStyleBackColor = false;
            this.btnL_Delete.Click += new System.EventHandler(this.BtnLDeleteClick);
            // 
            // btnL_Save
            // 
            this.btnL_Save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnL_Save.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnL_Save.Location = new System.Drawing.Point(117, 73);
            this.btnL_Save.Name = "btnL_Save";
            this.btnL_Save.Size = new System.Drawing.Size(75, 23);
            this.btnL_Save.TabIndex = 4;
            this.btnL_Save.Text = "Save Time";
            this.btnL_Save.UseVisualStyleBackColor = false;
            this.btnL_Save.Click += new System.EventHandler(this.BtnLSaveClick);
            // 
            // txtL_OtherTime
            // 
            _Labor_Appearance.BackColor = System.Drawing.Color.White;
            _Labor_Appearance.TextHAlignAsString = "Right";
            this.txtL_OtherTime.Appearance = _Labor_Appearance;
            this.txtL_OtherTime.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Number;
            this.txtL_OtherTime.InputMask = "nn.n";
            this.txtL_OtherTime.Location = new System.Drawing.Point(165, 47);
            this.txtL_OtherTime.Name = "txtL_OtherTime";
            this.txtL_OtherTime.PromptChar = ' ';
            this.txtL_OtherTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtL_OtherTime.Size = new System.Drawing.Size(108, 20);
            this.txtL_OtherTime.TabIndex = 3;
            this.txtL_OtherTime.TextChanged += new System.EventHandler(this.UltraMaskedEdit2TextChanged);
            // 
            // lblL_OtherTimeList
            // 
            this.lblL_OtherTimeList.AutoSize = true;
            this.lblL_OtherTimeList.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblL_OtherTimeList.Location = new System.Drawing.Point(14, 99);
            this.lblL_OtherTimeList.Name = "lblL_OtherTimeList";
            this.lblL_OtherTimeList.Size = new System.Drawing.Size(259, 28);
            this.lblL_OtherTimeList.TabIndex = 49;
            this.lblL_OtherTimeList.Text = "Other Labor                Other  \r\nOperation Code             Time     ";
            // 
            // lbL_OtherTimeList
            // 
            this.lbL_OtherTimeList.BackColor = System.Drawing.Color.White;
            this.lbL_OtherTimeList.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbL_OtherTimeList.FormattingEnabled = true;
            this.lbL_OtherTimeList.ItemHeight = 14;
            this.lbL_OtherTimeList.Location = new System.Drawing.Point(9, 130);
            this.lbL_OtherTimeList.Name = "lbL_OtherTimeList";
            this.lbL_OtherTimeList.Size = new System.Drawing.Size(267, 116);
            this.lbL_OtherTimeList.TabIndex = 48;
            this.lbL_OtherTimeList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbL_OtherTimeList_DrawItem);
            this.lbL_OtherTimeList.SelectedIndexChanged += new System.EventHandler(this.LbLOtherTimeListSelectedIndexChanged);
            // 
            // btnL_Clear
            // 
            this.btnL_Clear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnL_Clear.Location = new System.Drawing.Point(3, 450);
            this.btnL_Clear.Name = "btnL_Clear";
            this.btnL_Clear.Size = new System.Drawing.Size(75, 23);
            this.btnL_Clear.TabIndex = 17;
            this.btnL_Clear.Text = "Clear";
            this.btnL_Clear.UseVisualStyleBackColor = false;
            this.btnL_Clear.Click += new System.EventHandler(this.BtnLClearClick);
            // 
            // btnL_Continue
            // 
            this.btnL_Continue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnL_Continue.Location = new System.Drawing.Point(686, 450);
            this.btnL_Continue.Name = "btnL_Continue";
            this.btnL_Continue.Size = new System.Drawing.Size(75, 23);
            this.btnL_Continue.TabIndex = 15;
            this.btnL_Continue.Text = "Continue";
            this.btnL_Continue.UseVisualStyleBackColor = false;
            this.btnL_Continue.Click += new System.EventHandler(this.BtnLContinueClick);
            // 
            // btnL_Back
            // 
            this.btnL_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnL_Back.Location = new System.Drawing.Point(605, 450);
            this.btnL_Back.Name = "btnL_Back";
            this.btnL_Back.Size = new System.Drawing.Size(75, 23);
            this.btnL_Back.TabIndex = 16;
            this.btnL_Back.Text = "Back";
            this.btnL_Back.UseVisualStyleBackColor = false;
            this.btnL_Back.Click += new System.EventHandler(this.BtnLBackClick);
            // 
            // lblL_AdditionalLaborOpInfo
            // 
            this.lblL_AdditionalLaborOpInfo.Location = new System.Drawing.Point(255, 10);
            this.lblL_AdditionalLaborOpInfo.Name = "lblL_AdditionalLaborOpInfo";
            this.lblL_AdditionalLaborOpInfo.Size = new System.Drawing.Size(209, 20);
            this.lblL_AdditionalLaborOpInfo.TabIndex = 44;
            this.lblL_AdditionalLaborOpInfo.Text = "Labor Description:";
            this.lblL_AdditionalLaborOpInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblL_AdditionalLaborOpInfo.Visible = false;
            // 
            // txtL_LaborCode
            // 
            this.txtL_LaborCode.BackColor = System.Drawing.Color.White;
            this.txtL_LaborCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtL_LaborCode.Location = new System.Drawing.Point(142, 10);
            this.txtL_LaborCode.MaxLength = 9;
            this.txtL_LaborCode.Name = "txtL_LaborCode";
            this.txtL_LaborCode.Size = new System.Drawing.Size(107, 20);
            this.txtL_LaborCode.TabIndex = 0;
            this.txtL_LaborCode.Tag = "";
            this.txtL_LaborCode.TextChanged += new System.EventHandler(this.TxtLLaborCodeTextChanged);
            this.txtL_LaborCode.Leave += new System.EventHandler(this.TxtLLaborCodeLeave);
            // 
            // txtL_AdditionalLaborOpInfo
            // 
            this.txtL_AdditionalLaborOpInfo.BackColor = System.Drawing.Color.White;
            this.txtL_AdditionalLaborOpInfo.Location = new System.Drawing.Point(470, 10);
            this.txtL_AdditionalLaborOpInfo.MaxLength = 20;
            this.txtL_AdditionalLaborOpInfo.Name = "txtL_AdditionalLaborOpInfo";
            this.txtL_AdditionalLaborOpInfo.Size = new System.Drawing.Size(286, 20);
            this.txtL_AdditionalLaborOpInfo.TabIndex = 1;
            this.txtL_AdditionalLaborOpInfo.Visible = false;
            this.txtL_AdditionalLaborOpInfo.TextChanged += new System.EventHandler(this.TxtLAdditionalLaborOpInfoTextChanged);
            this.txtL_AdditionalLaborOpInfo.Leave += new System.EventHandler(this.TxtLAdditionalLaborOpInfoLeave);
            // 
            // gbL_LaborTime
            // 
            this.gbL_LaborTime.Controls.Add(this.panel2);
            this.gbL_LaborTime.Controls.Add(this.panel1);
            this.gbL_LaborTime.Controls.Add(this.panLT_SetupTime);
            this.gbL_LaborTime.Controls.Add(this.panLT_AddTim);
            this.gbL_LaborTime.Controls.Add(this.panLT_DiagnosisTime);
            this.gbL_LaborTime.Controls.Add(this.panLT_Other);
            this.gbL_LaborTime.Controls.Add(this.panLT_PaintTime);
            this.gbL_LaborTime.Controls.Add(this.panLT_AdminTime);
            this.gbL_LaborTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbL_LaborTime.Location = new System.Drawing.Point(388, 36);
            this.gbL_LaborTime.Name = "gbL_LaborTime";
            this.gbL_LaborTime.Size = new System.Drawing.Size(368, 257);
            this.gbL_LaborTime.TabIndex = 6;
            this.gbL_LaborTime.TabStop = false;
            this.gbL_LaborTime.Text = "Labor Time (In Hours)";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtL_LaborRate);
            this.panel2.Controls.Add(this.cmbL_LaborRate);
            this.panel2.Controls.Add(this.lblL_LaborRate);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new System.Drawing.Point(6, 221);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(265, 29);
            this.panel2.TabIndex = 36;
            // 
            // txtL_LaborRate
            // 
            _Labor_Appearance2.BackColor = System.Drawing.Color.White;
            _Labor_Appearance2.TextHAlignAsString = "Right";
            this.txtL_LaborRate.Appearance = _Labor_Appearance2;
            this.txtL_LaborRate.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Number;
            this.txtL_LaborRate.InputMask = "nnn.nn";
            this.txtL_LaborRate.Location = new System.Drawing.Point(203, 4);
            this.txtL_LaborRate.Name = "txtL_LaborRate";
            this.txtL_LaborRate.PromptChar = ' ';
            this.txtL_LaborRate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtL_LaborRate.Size = new System.Drawing.Size(58, 20);
            this.txtL_LaborRate.TabIndex = 14;
            this.txtL_LaborRate.ValueChanged += new System.EventHandler(this.TxtLLaborRateValueChanged);
            // 
            // cmbL_LaborRate
            // 
            this.cmbL_LaborRate.BackColor = System.Drawing.Color.White;
            this.cmbL_LaborRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbL_LaborRate.FormattingEnabled = true;
            this.cmbL_LaborRate.Location = new System.Drawing.Point(71, 4);
            this.cmbL_LaborRate.Name = "cmbL_LaborRate";
            this.cmbL_LaborRate.Size = new System.Drawing.Size(126, 21);
            this.cmbL_LaborRate.TabIndex = 13;
            this.cmbL_LaborRate.SelectedIndexChanged += new System.EventHandler(this.CmbLLaborRateSelectedIndexChanged);
            // 
            // lblL_LaborRate
            // 
            this.lblL_LaborRate.Location = new System.Drawing.Point(8, 4);
            this.lblL_LaborRate.Name = "lblL_LaborRate";
            this.lblL_LaborRate.Size = new System.Drawing.Size(64, 20);
            this.lblL_LaborRate.TabIndex = 18;
            this.lblL_LaborRate.Text = "Labor Rate:";
            this.lblL_LaborRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtL_BaseLaborTime);
            this.panel1.Controls.Add(this.lblL_BaseLaborTime);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(6, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(265, 29);
            this.panel1.TabIndex = 8;
            // 
            // txtL_BaseLaborTime
            // 
            _Labor_Appearance3.BackColor = System.Drawing.Color.White;
            _Labor_Appearance3.TextHAlignAsString = "Right";
            this.txtL_BaseLaborTime.Appearance = _Labor_Appearance3;
            this.txtL_BaseLaborTime.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Number;
            this.txtL_BaseLaborTime.InputMask = "nn.n";
            this.txtL_BaseLaborTime.Location = new System.Drawing.Point(154, 3);
            this.txtL_BaseLaborTime.Name = "txtL_BaseLaborTime";
            this.txtL_BaseLaborTime.PromptChar = ' ';
            this.txtL_BaseLaborTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtL_BaseLaborTime.Size = new System.Drawing.Size(108, 20);
            this.txtL_BaseLaborTime.TabIndex = 6;
            this.txtL_BaseLaborTime.Tag = "BASE";
            // 
            // lblL_BaseLaborTime
            // 
            this.lblL_BaseLaborTime.AutoSize = true;
            this.lblL_BaseLaborTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblL_BaseLaborTime.Location = new System.Drawing.Point(7, 6);
            this.lblL_BaseLaborTime.Name = "lblL_BaseLaborTime";
            this.lblL_BaseLaborTime.Size = new System.Drawing.Size(90, 13);
            this.lblL_BaseLaborTime.TabIndex = 0;
            this.lblL_BaseLaborTime.Text = "Base Labor Time:";
            // 
            // panLT_SetupTime
            // 
            this.panLT_SetupTime.Controls.Add(this.txtL_Time1);
            this.panLT_SetupTime.Controls.Add(this.lblL_Time1);
            this.panLT_SetupTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panLT_SetupTime.Location = new System.Drawing.Point(6, 47);
            this.panLT_SetupTime.Name = "panLT_SetupTime";
            this.panLT_SetupTime.Size = new System.Drawing.Size(265, 29);
            this.panLT_SetupTime.TabIndex = 30;
            // 
            // txtL_Time1
            // 
            _Labor_Appearance4.BackColor = System.Drawing.Color.White;
            _Labor_Appearance4.TextHAlignAsString = "Right";
            this.txtL_Time1.Appearance = _Labor_Appearance4;
            this.txtL_Time1.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Number;
            this.txtL_Time1.InputMask = "nn.n";
            this.txtL_Time1.Location = new System.Drawing.Point(153, 4);
            this.txtL_Time1.Name = "txtL_Time1";
            this.txtL_Time1.PromptChar = ' ';
            this.txtL_Time1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtL_Time1.Size = new System.Drawing.Size(108, 20);
            this.txtL_Time1.TabIndex = 7;
            // 
            // lblL_Time1
            // 
            this.lblL_Time1.AutoSize = true;
            this.lblL_Time1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblL_Time1.Location = new System.Drawing.Point(5, 7);
            this.lblL_Time1.Name = "lblL_Time1";
            this.lblL_Time1.Size = new System.Drawing.Size(0, 13);
            this.lblL_Time1.TabIndex = 0;
            // 
            // panLT_AddTim
            // 
            this.panLT_AddTim.Controls.Add(this.txtL_Time5);
            this.panLT_AddTim.Controls.Add(this.lblL_Time5);
            this.panLT_AddTim.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panLT_AddTim.Location = new System.Drawing.Point(6, 163);
            this.panLT_AddTim.Name = "panLT_AddTim";
            this.panLT_AddTim.Size = new System.Drawing.Size(265, 29);
            this.panLT_AddTim.TabIndex = 34;
            // 
            // txtL_Time5
            // 
            _Labor_Appearance5.BackColor = System.Drawing.Color.White;
            _Labor_Appearance5.TextHAlignAsString = "Right";
            this.txtL_Time5.Appearance = _Labor_Appearance5;
            this.txtL_Time5.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Number;
            this.txtL_Time5.InputMask = "nn.n";
            this.txtL_Time5.Location = new System.Drawing.Point(153, 4);
            this.txtL_Time5.Name = "txtL_Time5";
            this.txtL_Time5.PromptChar = ' ';
            this.txtL_Time5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtL_Time5.Size = new System.Drawing.Size(108, 20);
            this.txtL_Time5.TabIndex = 11;
            // 
            // lblL_Time5
            // 
            this.lblL_Time5.AutoSize = true;
            this.lblL_Time5.Location = new System.Drawing.Point(7, 7);
            this.lblL_Time5.Name = "lblL_Time5";
            this.lblL_Time5.Size = new System.Drawing.Size(0, 13);
            this.lblL_Time5.TabIndex = 0;
            // 
            // panLT_DiagnosisTime
            // 
            this.panLT_DiagnosisTime.Controls.Add(this.txtL_Time2);
            this.panLT_DiagnosisTime.Controls.Add(this.lblL_Time2);
            this.panLT_DiagnosisTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panLT_DiagnosisTime.Location = new System.Drawing.Point(6, 76);
            this.panLT_DiagnosisTime.Name = "panLT_DiagnosisTime";
            this.panLT_DiagnosisTime.Size = new System.Drawing.Size(265, 29);
            this.panLT_DiagnosisTime.TabIndex = 31;
            // 
            // txtL_Time2
            // 
            _Labor_Appearance6.BackColor = System.Drawing.Color.White;
            _Labor_Appearance6.TextHAlignAsString = "Right";
            this.txtL_Time2.Appearance = _Labor_Appearance6;
            this.txtL_Time2.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Number;
            this.txtL_Time2.InputMask = "nn.n";
            this.txtL_Time2.Location = new System.Drawing.Point(153, 6);
            this.txtL_Time2.Name = "txtL_Time2";
            this.txtL_Time2.PromptChar = ' ';
            this.txtL_Time2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtL_Time2.Size = new System.Drawing.Size(108, 20);
            this.txtL_Time2.TabIndex = 8;
            // 
            // lblL_Time2
            // 
            this.lblL_Time2.AutoSize = true;
            this.lblL_Time2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblL_Time2.Location = new System.Drawing.Point(7, 9);
            this.lblL_Time2.Name = "lblL_Time2";
            this.lblL_Time2.Size = new System.Drawing.Size(0, 13);
            this.lblL_Time2.TabIndex = 0;
            // 
            // panLT_Other
            // 
            this.panLT_Other.Controls.Add(this.txtL_Time6);
            this.panLT_Other.Controls.Add(this.lblL_Time6);
            this.panLT_Other.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panLT_Other.Location = new System.Drawing.Point(6, 192);
            this.panLT_Other.Name = "panLT_Other";
            this.panLT_Other.Size = new System.Drawing.Size(265, 29);
            this.panLT_Other.TabIndex = 35;
            // 
            // txtL_Time6
            // 
            _Labor_Appearance7.BackColor = System.Drawing.Color.White;
            _Labor_Appearance7.TextHAlignAsString = "Right";
            this.txtL_Time6.Appearance = _Labor_Appearance7;
            this.txtL_Time6.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Number;
            this.txtL_Time6.InputMask = "nn.n";
            this.txtL_Time6.Location = new System.Drawing.Point(153, 4);
            this.txtL_Time6.Name = "txtL_Time6";
            this.txtL_Time6.PromptChar = ' ';
            this.txtL_Time6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtL_Time6.Size = new System.Drawing.Size(108, 20);
            this.txtL_Time6.TabIndex = 12;
            // 
            // lblL_Time6
            // 
            this.lblL_Time6.AutoSize = true;
            this.lblL_Time6.Location = new System.Drawing.Point(7, 7);
            this.lblL_Time6.Name = "lblL_Time6";
            this.lblL_Time6.Size = new System.Drawing.Size(0, 13);
            this.lblL_Time6.TabIndex = 0;
            // 
            // panLT_PaintTime
            // 
            this.panLT_PaintTime.Controls.Add(this.txtL_Time3);
            this.panLT_PaintTime.Controls.Add(this.lblL_Time3);
            this.panLT_PaintTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panLT_PaintTime.Location = new System.Drawing.Point(6, 105);
            this.panLT_PaintTime.Name = "panLT_PaintTime";
            this.panLT_PaintTime.Size = new System.Drawing.Size(265, 29);
            this.panLT_PaintTime.TabIndex = 32;
            // 
            // txtL_Time3
            // 
            _Labor_Appearance8.BackColor = System.Drawing.Color.White;
            _Labor_Appearance8.TextHAlignAsString = "Right";
            this.txtL_Time3.Appearance = _Labor_Appearance8;
            this.txtL_Time3.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Number;
            this.txtL_Time3.InputMask = "nn.n";
            this.txtL_Time3.Location = new System.Drawing.Point(153, 4);
            this.txtL_Time3.Name = "txtL_Time3";
            this.txtL_Time3.PromptChar = ' ';
            this.txtL_Time3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtL_Time3.Size = new System.Drawing.Size(108, 20);
            this.txtL_Time3.TabIndex = 9;
            // 
            // lblL_Time3
            // 
            this.lblL_Time3.AutoSize = true;
            this.lblL_Time3.Location = new System.Drawing.Point(5, 7);
            this.lblL_Time3.Name = "lblL_Time3";
            this.lblL_Time3.Size = new System.Drawing.Size(0, 13);
            this.lblL_Time3.TabIndex = 0;
            // 
            // panLT_AdminTime
            // 
            this.panLT_AdminTime.Controls.Add(this.txtL_Time4);
            this.panLT_AdminTime.Controls.Add(this.lblL_Time4);
            this.panLT_AdminTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panLT_AdminTime.Location = new System.Drawing.Point(6, 134);
            this.panLT_AdminTime.Name = "panLT_AdminTime";
            this.panLT_AdminTime.Size = new System.Drawing.Size(265, 29);
            this.panLT_AdminTime.TabIndex = 33;
            // 
            // txtL_Time4
            // 
            _Labor_Appearance9.BackColor = System.Drawing.Color.White;
            _Labor_Appearance9.TextHAlignAsString = "Right";
            this.txtL_Time4.Appearance = _Labor_Appearance9;
            this.txtL_Time4.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Number;
            this.txtL_Time4.InputMask = "nn.n";
            this.txtL_Time4.Location = new System.Drawing.Point(153, 4);
            this.txtL_Time4.Name = "txtL_Time4";
            this.txtL_Time4.PromptChar = ' ';
            this.txtL_Time4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtL_Time4.Size = new System.Drawing.Size(108, 20);
            this.txtL_Time4.TabIndex = 10;
            // 
            // lblL_Time4
            // 
            this.lblL_Time4.AutoSize = true;
            this.lblL_Time4.Location = new System.Drawing.Point(7, 7);
            this.lblL_Time4.Name = "lblL_Time4";
            this.lblL_Time4.Size = new System.Drawing.Size(0, 13);
            this.lblL_Time4.TabIndex = 0;
            // 
            // lblL_LaborCode
            // 
            this.lblL_LaborCode.AutoSize = true;
            this.lblL_LaborCode.Location = new System.Drawing.Point(8, 13);
            this.lblL_LaborCode.Name = "lblL_LaborCode";
            this.lblL_LaborCode.Size = new System.Drawing.Size(114, 13);
            this.lblL_LaborCode.TabIndex = 43;
            this.lblL_LaborCode.Text = "Labor Operation Code:";
            // 
            // tpParts
            // 
            this.tpParts.Controls.Add(this.panNonGMPriceWarning);
            this.tpParts.Controls.Add(this.panCausalPartRequired);
            this.tpParts.Controls.Add(this.txtP_SerialNumber);
            this.tpParts.Controls.Add(this.txtP_Cost);
            this.tpParts.Controls.Add(this.btnP_Clear);
            this.tpParts.Controls.Add(this.btnP_Continue);
            this.tpParts.Controls.Add(this.btnP_Back);
            this.tpParts.Controls.Add(this.txtP_PartQty);
            this.tpParts.Controls.Add(this.txtP_PartNum);
            this.tpParts.Controls.Add(this.btnP_Delete);
            this.tpParts.Controls.Add(this.btnP_Save);
            this.tpParts.Controls.Add(this.lblP_LabelBar);
            this.tpParts.Controls.Add(this.lblP_SerialNum);
            this.tpParts.Controls.Add(this.chkP_Non_GM);
            this.tpParts.Controls.Add(this.chkP_AgentTrade);
            this.tpParts.Controls.Add(this.lblP_Description);
            this.tpParts.Controls.Add(this.txtP_CausalPartDesc);
            this.tpParts.Controls.Add(this.lblP_CausalPart);
            this.tpParts.Controls.Add(this.txtP_CausalPart);
            this.tpParts.Controls.Add(this.lblP_Cost);
            this.tpParts.Controls.Add(this.lblP_PartNum);
            this.tpParts.Controls.Add(this.lblP_Directions);
            this.tpParts.Controls.Add(this.lbP_Parts);
            this.tpParts.Controls.Add(this.lblP_PartQty);
            this.tpParts.Controls.Add(this.chkP_CausalPart);
            this.tpParts.Location = new System.Drawing.Point(-10000, -10000);
            this.tpParts.Name = "tpParts";
            this.tpParts.Size = new System.Drawing.Size(764, 476);
            // 
            // panNonGMPriceWarning
            // 
            this.panNonGMPriceWarning.BackColor = System.Drawing.Color.Yellow;
            this.panNonGMPriceWarning.Controls.Add(this.panUnitCostWarning);
            this.panNonGMPriceWarning.Controls.Add(this.label7);
            this.panNonGMPriceWarning.Location = new System.Drawing.Point(610, 51);
            this.panNonGMPriceWarning.Name = "panNonGMPriceWarning";
            this.panNonGMPriceWarning.Size = new System.Drawing.Size(143, 53);
            this.panNonGMPriceWarning.TabIndex = 56;
            this.panNonGMPriceWarning.Visible = false;
            // 
            // panUnitCostWarning
            // 
            this.panUnitCostWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(222)))), ((int)(((byte)(138)))));
            this.panUnitCostWarning.Controls.Add(this.label8);
            this.panUnitCostWarning.Location = new System.Drawing.Point(0, 0);
            this.panUnitCostWarning.Name = "panUnitCostWarning";
            this.panUnitCostWarning.Size = new System.Drawing.Size(143, 53);
            this.panUnitCostWarning.TabIndex = 57;
            this.panUnitCostWarning.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(4, 7);
            this.label8.MaximumSize = new System.Drawing.Size(135, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(134, 39);
            this.label8.TabIndex = 50;
            this.label8.Text = "Parts with a Unit Cost of $0.00 will not be paid by GM";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(4, 7);
            this.label7.MaximumSize = new System.Drawing.Size(135, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(133, 39);
            this.label7.TabIndex = 50;
            this.label7.Text = "Non-GM Parts cannot have a Cost Per Part of $0.00";
            // 
            // panCausalPartRequired
            // 
            this.panCausalPartRequired.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(222)))), ((int)(((byte)(138)))));
            this.panCausalPartRequired.Controls.Add(this.label5);
            this.panCausalPartRequired.Location = new System.Drawing.Point(299, 343);
            this.panCausalPartRequired.Name = "panCausalPartRequired";
            this.panCausalPartRequired.Size = new System.Drawing.Size(343, 43);
            this.panCausalPartRequired.TabIndex = 55;
            this.panCausalPartRequired.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(4, 7);
            this.label5.MaximumSize = new System.Drawing.Size(330, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(313, 26);
            this.label5.TabIndex = 50;
            this.label5.Text = "A Causal Part Number or Description must be entered before you can continue.";
            // 
            // txtP_SerialNumber
            // 
            this.txtP_SerialNumber.BackColor = System.Drawing.Color.White;
            this.txtP_SerialNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtP_SerialNumber.Location = new System.Drawing.Point(196, 84);
            this.txtP_SerialNumber.MaxLength = 18;
            this.txtP_SerialNumber.Name = "txtP_SerialNumber";
            this.txtP_SerialNumber.Size = new System.Drawing.Size(191, 20);
            this.txtP_SerialNumber.TabIndex = 6;
            this.txtP_SerialNumber.Tag = "";
            this.txtP_SerialNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtPSerialNumberKeyPress1);
            // 
            // txtP_Cost
            // 
            _Labor_Appearance10.BackColor = System.Drawing.Color.White;
            this.txtP_Cost.Appearance = _Labor_Appearance10;
            this.txtP_Cost.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Number;
            this.txtP_Cost.InputMask = "$nn,nnn,nnn,nnn.nn";
            this.txtP_Cost.Location = new System.Drawing.Point(196, 59);
            this.txtP_Cost.Name = "txtP_Cost";
            this.txtP_Cost.PromptChar = ' ';
            this.txtP_Cost.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtP_Cost.Size = new System.Drawing.Size(127, 20);
            this.txtP_Cost.TabIndex = 3;
            this.txtP_Cost.Text = "$";
            this.txtP_Cost.Leave += new System.EventHandler(this.TxtPCostLeave);
            this.txtP_Cost.ValueChanged += new System.EventHandler(this.TxtPCostValueChanged);
            // 
            // btnP_Clear
            // 
            this.btnP_Clear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnP_Clear.Location = new System.Drawing.Point(3, 450);
            this.btnP_Clear.Name = "btnP_Clear";
            this.btnP_Clear.Size = new System.Drawing.Size(75, 23);
            this.btnP_Clear.TabIndex = 14;
            this.btnP_Clear.Text = "Clear";
            this.btnP_Clear.UseVisualStyleBackColor = false;
            this.btnP_Clear.Click += new System.EventHandler(this.BtnPClearClick);
            // 
            // btnP_Continue
            // 
            this.btnP_Continue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnP_Continue.Location = new System.Drawing.Point(686, 450);
            this.btnP_Continue.Name = "btnP_Continue";
            this.btnP_Continue.Size = new System.Drawing.Size(75, 23);
            this.btnP_Continue.TabIndex = 12;
            this.btnP_Continue.Text = "Continue";
            this.btnP_Continue.UseVisualStyleBackColor = false;
            this.btnP_Continue.Click += new System.EventHandler(this.BtnPContinueClick);
            // 
            // btnP_Back
            // 
            this.btnP_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnP_Back.Location = new System.Drawing.Point(605, 450);
            this.btnP_Back.Name = "btnP_Back";
            this.btnP_Back.Size = new System.Drawing.Size(75, 23);
            this.btnP_Back.TabIndex = 13;
            this.btnP_Back.Text = "Back";
            this.btnP_Back.UseVisualStyleBackColor = false;
            this.btnP_Back.Click += new System.EventHandler(this.BtnPBackClick);
            // 
            // txtP_PartQty
            // 
            this.txtP_PartQty.BackColor = System.Drawing.Color.White;
            this.txtP_PartQty.Location = new System.Drawing.Point(410, 31);
            this.txtP_PartQty.Mask = "90";
            this.txtP_PartQty.Name = "txtP_PartQty";
            this.txtP_PartQty.PromptChar = ' ';
            this.txtP_PartQty.Size = new System.Drawing.Size(45, 20);
            this.txtP_PartQty.TabIndex = 2;
            this.txtP_PartQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtP_PartQty.Validating += new System.ComponentModel.CancelEventHandler(this.TxtPPartQtyValidating);
            this.txtP_PartQty.Leave += new System.EventHandler(this.TxtPPartQtyLeave);
            this.txtP_PartQty.TextChanged += new System.EventHandler(this.TxtPPartQtyTextChanged);
            // 
            // txtP_PartNum
            // 
            this.txtP_PartNum.BackColor = System.Drawing.Color.White;
            this.txtP_PartNum.Location = new System.Drawing.Point(196, 31);
            this.txtP_PartNum.Mask = "CCCCCCCCCCCCCCCCCC";
            this.txtP_PartNum.Name = "txtP_PartNum";
            this.txtP_PartNum.PromptChar = ' ';
            this.txtP_PartNum.Size = new System.Drawing.Size(127, 20);
            this.txtP_PartNum.TabIndex = 1;
            this.txtP_PartNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtP_PartNum.Leave += new System.EventHandler(this.TxtPPartNumLeave);
            // 
            // btnP_Delete
            // 
            this.btnP_Delete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnP_Delete.Location = new System.Drawing.Point(678, 144);
            this.btnP_Delete.Name = "btnP_Delete";
            this.btnP_Delete.Size = new System.Drawing.Size(75, 23);
            this.btnP_Delete.TabIndex = 8;
            this.btnP_Delete.Text = "Delete Part";
            this.btnP_Delete.UseVisualStyleBackColor = false;
            this.btnP_Delete.Click += new System.EventHandler(this.BtnPDeleteClick);
            // 
            // btnP_Save
            // 
            this.btnP_Save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnP_Save.Location = new System.Drawing.Point(597, 144);
            this.btnP_Save.Name = "btnP_Save";
            this.btnP_Save.Size = new System.Drawing.Size(75, 23);
            this.btnP_Save.TabIndex = 7;
            this.btnP_Save.Text = "Save Part";
            this.btnP_Save.UseVisualStyleBackColor = false;
            this.btnP_Save.Click += new System.EventHandler(this.BtnPSaveClick);
            // 
            // lblP_LabelBar
            // 
            this.lblP_LabelBar.AutoSize = true;
            this.lblP_LabelBar.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblP_LabelBar.Location = new System.Drawing.Point(12, 173);
            this.lblP_LabelBar.Name = "lblP_LabelBar";
            this.lblP_LabelBar.Size = new System.Drawing.Size(504, 28);
            this.lblP_LabelBar.TabIndex = 35;
            this.lblP_LabelBar.Text = "Part                Part      Cost Per             Svc Agent  Non-GM  \r\nNumber              Quantity  Part                 Trade      Part     ";
            // 
            // lblP_SerialNum
            // 
            this.lblP_SerialNum.AutoSize = true;
            this.lblP_SerialNum.Location = new System.Drawing.Point(104, 87);
            this.lblP_SerialNum.Name = "lblP_SerialNum";
            this.lblP_SerialNum.Size = new System.Drawing.Size(76, 13);
            this.lblP_SerialNum.TabIndex = 34;
            this.lblP_SerialNum.Text = "Serial Number:";
            // 
            // chkP_Non_GM
            // 
            this.chkP_Non_GM.AutoSize = true;
            this.chkP_Non_GM.Location = new System.Drawing.Point(516, 61);
            this.chkP_Non_GM.Name = "chkP_Non_GM";
            this.chkP_Non_GM.Size = new System.Drawing.Size(88, 17);
            this.chkP_Non_GM.TabIndex = 5;
            this.chkP_Non_GM.Text = "Non-GM Part";
            this.chkP_Non_GM.UseVisualStyleBackColor = true;
            this.chkP_Non_GM.CheckedChanged += new System.EventHandler(this.ChkPNonGmCheckedChanged);
            // 
            // chkP_AgentTrade
            // 
            this.chkP_AgentTrade.AutoSize = true;
            this.chkP_AgentTrade.Location = new System.Drawing.Point(351, 61);
            this.chkP_AgentTrade.Name = "chkP_AgentTrade";
            this.chkP_AgentTrade.Size = new System.Drawing.Size(107, 17);
            this.chkP_AgentTrade.TabIndex = 4;
            this.chkP_AgentTrade.Text = "Svc Agent Trade";
            this.chkP_AgentTrade.UseVisualStyleBackColor = true;
            // 
            // lblP_Description
            // 
            this.lblP_Description.AutoSize = true;
            this.lblP_Description.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblP_Description.Location = new System.Drawing.Point(6, 373);
            this.lblP_Description.Name = "lblP_Description";
            this.lblP_Description.Size = new System.Drawing.Size(287, 13);
            this.lblP_Description.TabIndex = 30;
            this.lblP_Description.Text = "If no causal part number available, please enter description:";
            // 
            // txtP_CausalPartDesc
            // 
            this.txtP_CausalPartDesc.BackColor = System.Drawing.Color.White;
            this.txtP_CausalPartDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtP_CausalPartDesc.Location = new System.Drawing.Point(9, 389);
            this.txtP_CausalPartDesc.MaxLength = 250;
            this.txtP_CausalPartDesc.Name = "txtP_CausalPartDesc";
            this.txtP_CausalPartDesc.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtP_CausalPartDesc.Size = new System.Drawing.Size(744, 48);
            this.txtP_CausalPartDesc.TabIndex = 11;
            this.txtP_CausalPartDesc.Tag = "NA";
            this.txtP_CausalPartDesc.Text = "";
            this.txtP_CausalPartDesc.TextChanged += new System.EventHandler(this.TxtPCausalPartDescTextChanged);
            // 
            // lblP_CausalPart
            // 
            this.lblP_CausalPart.AutoSize = true;
            this.lblP_CausalPart.Location = new System.Drawing.Point(6, 347);
            this.lblP_CausalPart.Name = "lblP_CausalPart";
            this.lblP_CausalPart.Size = new System.Drawing.Size(104, 13);
            this.lblP_CausalPart.TabIndex = 28;
            this.lblP_CausalPart.Text = "Causal Part Number:";
            // 
            // txtP_CausalPart
            // 
            this.txtP_CausalPart.BackColor = System.Drawing.Color.White;
            this.txtP_CausalPart.Location = new System.Drawing.Point(116, 344);
            this.txtP_CausalPart.MaxLength = 18;
            this.txtP_CausalPart.Name = "txtP_CausalPart";
            this.txtP_CausalPart.Size = new System.Drawing.Size(126, 20);
            this.txtP_CausalPart.TabIndex = 10;
            this.txtP_CausalPart.Tag = "NA";
            this.txtP_CausalPart.TextChanged += new System.EventHandler(this.TxtPCausalPartTextChanged);
            this.txtP_CausalPart.Leave += new System.EventHandler(this.TxtPCausalPartLeave);
            // 
            // lblP_Cost
            // 
            this.lblP_Cost.AutoSize = true;
            this.lblP_Cost.Location = new System.Drawing.Point(104, 62);
            this.lblP_Cost.Name = "lblP_Cost";
            this.lblP_Cost.Size = new System.Drawing.Size(72, 13);
            this.lblP_Cost.TabIndex = 26;
            this.lblP_Cost.Text = "Cost Per Part:";
            // 
            // lblP_PartNum
            // 
            this.lblP_PartNum.AutoSize = true;
            this.lblP_PartNum.Location = new System.Drawing.Point(104, 34);
            this.lblP_PartNum.Name = "lblP_PartNum";
            this.lblP_PartNum.Size = new System.Drawing.Size(69, 13);
            this.lblP_PartNum.TabIndex = 21;
            this.lblP_PartNum.Text = "Part Number:";
            // 
            // lblP_Directions
            // 
            this.lblP_Directions.AutoSize = true;
            this.lblP_Directions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblP_Directions.Location = new System.Drawing.Point(4, 4);
            this.lblP_Directions.MaximumSize = new System.Drawing.Size(760, 0);
            this.lblP_Directions.Name = "lblP_Directions";
            this.lblP_Directions.Size = new System.Drawing.Size(749, 26);
            this.lblP_Directions.TabIndex = 19;
            this.lblP_Directions.Text = "Enter addtional part info or select a part from the list and edit the info.  You " +
                "may also delete info by selecting the part and clicking the delete button.";
            // 
            // lbP_Parts
            // 
            this.lbP_Parts.BackColor = System.Drawing.Color.White;
            this.lbP_Parts.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbP_Parts.FormattingEnabled = true;
            this.lbP_Parts.ItemHeight = 14;
            this.lbP_Parts.Location = new System.Drawing.Point(7, 204);
            this.lbP_Parts.Name = "lbP_Parts";
            this.lbP_Parts.Size = new System.Drawing.Size(746, 130);
            this.lbP_Parts.TabIndex = 9;
            this.lbP_Parts.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbP_Parts_DrawItem);
            this.lbP_Parts.SelectedIndexChanged += new System.EventHandler(this.LbPPartsSelectedIndexChanged);
            // 
            // lblP_PartQty
            // 
            this.lblP_PartQty.AutoSize = true;
            this.lblP_PartQty.Location = new System.Drawing.Point(333, 34);
            this.lblP_PartQty.Name = "lblP_PartQty";
            this.lblP_PartQty.Size = new System.Drawing.Size(71, 13);
            this.lblP_PartQty.TabIndex = 17;
            this.lblP_PartQty.Text = "Part Quantity:";
            // 
            // chkP_CausalPart
            // 
            this.chkP_CausalPart.AutoSize = true;
            this.chkP_CausalPart.Location = new System.Drawing.Point(7, 33);
            this.chkP_CausalPart.Name = "chkP_CausalPart";
            this.chkP_CausalPart.Size = new System.Drawing.Size(80, 17);
            this.chkP_CausalPart.TabIndex = 0;
            this.chkP_CausalPart.Text = "Causal Part";
            this.chkP_CausalPart.UseVisualStyleBackColor = true;
            this.chkP_CausalPart.Leave += new System.EventHandler(this.ChkPCausalPartLeave);
            // 
            // tpNetItems
            // 
            this.tpNetItems.Controls.Add(this.panWarning);
            this.tpNetItems.Controls.Add(this.lblNI_Table);
            this.tpNetItems.Controls.Add(this.lboNetItems);
            this.tpNetItems.Controls.Add(this.panNetItems);
            this.tpNetItems.Controls.Add(this.btnNI_Clear);
            this.tpNetItems.Controls.Add(this.btnNI_Continue);
            this.tpNetItems.Controls.Add(this.btnNI_Back);
            this.tpNetItems.Location = new System.Drawing.Point(-10000, -10000);
            this.tpNetItems.Name = "tpNetItems";
            this.tpNetItems.Size = new System.Drawing.Size(764, 476);
            this.tpNetItems.Layout += new System.Windows.Forms.LayoutEventHandler(this.TpNetItemsLayout);
            // 
            // panWarning
            // 
            this.panWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(222)))), ((int)(((byte)(138)))));
            this.panWarning.Controls.Add(this.btnNI_Assign);
            this.panWarning.Controls.Add(this.lblWarning);
            this.panWarning.Location = new System.Drawing.Point(223, 199);
            this.panWarning.Name = "panWarning";
            this.panWarning.Size = new System.Drawing.Size(343, 74);
            this.panWarning.TabIndex = 54;
            this.panWarning.Visible = false;
            // 
            // btnNI_Assign
            // 
            this.btnNI_Assign.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnNI_Assign.Location = new System.Drawing.Point(120, 48);
            this.btnNI_Assign.Name = "btnNI_Assign";
            this.btnNI_Assign.Size = new System.Drawing.Size(91, 23);
            this.btnNI_Assign.TabIndex = 52;
            this.btnNI_Assign.Text = "Assign Sublets";
            this.btnNI_Assign.UseVisualStyleBackColor = false;
            this.btnNI_Assign.Click += new System.EventHandler(this.BtnNiAssignClick);
            // 
            // lblWarning
            // 
            this.lblWarning.AutoSize = true;
            this.lblWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWarning.Location = new System.Drawing.Point(3, 9);
            this.lblWarning.MaximumSize = new System.Drawing.Size(330, 0);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(327, 39);
            this.lblWarning.TabIndex = 50;
            this.lblWarning.Text = "This Job contains sublets that could not be assigned to a Net Item.  Click Assign" +
                " Sublets to assign these sublets to Net Items.";
            // 
            // lblNI_Table
            // 
            this.lblNI_Table.AutoSize = true;
            this.lblNI_Table.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNI_Table.Location = new System.Drawing.Point(3, 280);
            this.lblNI_Table.Name = "lblNI_Table";
            this.lblNI_Table.Size = new System.Drawing.Size(0, 14);
            this.lblNI_Table.TabIndex = 50;
            // 
            // lboNetItems
            // 
            this.lboNetItems.BackColor = System.Drawing.Color.White;
            this.lboNetItems.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lboNetItems.FormattingEnabled = true;
            this.lboNetItems.ItemHeight = 14;
            this.lboNetItems.Location = new System.Drawing.Point(2, 299);
            this.lboNetItems.Name = "lboNetItems";
            this.lboNetItems.Size = new System.Drawing.Size(756, 144);
            this.lboNetItems.TabIndex = 2;
            this.lboNetItems.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lboNetItems_DrawItem);
            this.lboNetItems.SelectedIndexChanged += new System.EventHandler(this.LboNetItemsSelectedIndexChanged);
            // 
            // panNetItems
            // 
            this.panNetItems.Controls.Add(this.lblNetItemNotes);
            this.panNetItems.Controls.Add(this.btnNI_Delete);
            this.panNetItems.Controls.Add(this.btnNI_Save);
            this.panNetItems.Controls.Add(this.cmbNI_NetItemType);
            this.panNetItems.Controls.Add(this.lblNI_NetItemType);
            this.panNetItems.Location = new System.Drawing.Point(2, 3);
            this.panNetItems.Name = "panNetItems";
            this.panNetItems.Size = new System.Drawing.Size(759, 190);
            this.panNetItems.TabIndex = 0;
            // 
            // lblNetItemNotes
            // 
            this.lblNetItemNotes.AutoSize = true;
            this.lblNetItemNotes.Location = new System.Drawing.Point(441, 13);
            this.lblNetItemNotes.Name = "lblNetItemNotes";
            this.lblNetItemNotes.Size = new System.Drawing.Size(317, 13);
            this.lblNetItemNotes.TabIndex = 53;
            this.lblNetItemNotes.Text = "* at least one net item is required for the selected transaction type.";
            this.lblNetItemNotes.Visible = false;
            // 
            // btnNI_Delete
            // 
            this.btnNI_Delete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnNI_Delete.Location = new System.Drawing.Point(665, 164);
            this.btnNI_Delete.Name = "btnNI_Delete";
            this.btnNI_Delete.Size = new System.Drawing.Size(91, 23);
            this.btnNI_Delete.TabIndex = 52;
            this.btnNI_Delete.Text = "Delete Net Item";
            this.btnNI_Delete.UseVisualStyleBackColor = false;
            this.btnNI_Delete.Visible = false;
            this.btnNI_Delete.Click += new System.EventHandler(this.BtnNiDeleteClick);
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
            _Labor_Appearance11.BackColor = System.Drawing.Color.White;
            this.cmbNI_NetItemType.Appearance = _Labor_Appearance11;
            this.cmbNI_NetItemType.BackColor = System.Drawing.Color.White;
            this.cmbNI_NetItemType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            _Labor_Appearance12.BackColor = System.Drawing.Color.White;
            this.cmbNI_NetItemType.ItemAppearance = _Labor_Appearance12;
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
            // btnNI_Clear
            // 
            this.btnNI_Clear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnNI_Clear.Location = new System.Drawing.Point(2, 450);
            this.btnNI_Clear.Name = "btnNI_Clear";
            this.btnNI_Clear.Size = new System.Drawing.Size(75, 23);
            this.btnNI_Clear.TabIndex = 5;
            this.btnNI_Clear.Text = "Clear";
            this.btnNI_Clear.UseVisualStyleBackColor = false;
            this.btnNI_Clear.Click += new System.EventHandler(this.BtnNiClearClick);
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
            this.tpPricingRequested.Controls.Add(this.panPR_Deductible);
            this.tpPricingRequested.Controls.Add(this.btnPR_Clear);
            this.tpPricingRequested.Controls.Add(this.btnPR_Back);
            this.tpPricingRequested.Controls.Add(this.txtPR_CustPart);
            this.tpPricingRequested.Controls.Add(this.label4);
            this.tpPricingRequested.Controls.Add(this.txtPR_TransTotal);
            this.tpPricingRequested.Controls.Add(this.lblPR_CustPart);
            this.tpPricingRequested.Controls.Add(this.lblPR_TaxesTotal);
            this.tpPricingRequested.Controls.Add(this.txtPR_TaxesTotal);
            this.tpPricingRequested.Controls.Add(this.lblPR_TaxesDeduct);
            this.tpPricingRequested.Controls.Add(this.txtPR_TaxesDeduct);
            this.tpPricingRequested.Controls.Add(this.lblPR_TaxesNet);
            this.tpPricingRequested.Controls.Add(this.txtPR_TaxesNet);
            this.tpPricingRequested.Controls.Add(this.lblPR_TaxesParts);
            this.tpPricingRequested.Controls.Add(this.txtPR_TaxesParts);
            this.tpPricingRequested.Controls.Add(this.lblPR_Parts);
            this.tpPricingRequested.Controls.Add(this.txtPR_Parts);
            this.tpPricingRequested.Controls.Add(this.lblPR_Handling);
            this.tpPricingRequested.Controls.Add(this.txtPR_Handling);
            this.tpPricingRequested.Controls.Add(this.lblPR_NetItem);
            this.tpPricingRequested.Controls.Add(this.txtPR_NetItem);
            this.tpPricingRequested.Controls.Add(this.lblPR_TaxesLabor);
            this.tpPricingRequested.Controls.Add(this.txtPR_TaxesLabor);
            this.tpPricingRequested.Controls.Add(this.lblPR_Labor);
            this.tpPricingRequested.Controls.Add(this.txtPR_Labor);
            this.tpPricingRequested.Location = new System.Drawing.Point(-10000, -10000);
            this.tpPricingRequested.Name = "tpPricingRequested";
            this.tpPricingRequested.Size = new System.Drawing.Size(764, 476);
            // 
            // panAttachment
            // 
            this.panAttachment.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(59)))), ((int)(((byte)(50)))));
            this.panAttachment.Controls.Add(this.label9);
            this.panAttachment.Controls.Add(this.label10);
            this.panAttachment.Location = new System.Drawing.Point(233, 338);
            this.panAttachment.Name = "panAttachment";
            this.panAttachment.Size = new System.Drawing.Size(343, 43);
            this.panAttachment.TabIndex = 56;
            this.panAttachment.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.label10.Size = new System.Drawing.Size(232, 26);
            this.label10.TabIndex = 50;
            this.label10.Text = "Attachment Required";
            // 
            // panPR_Deductible
            // 
            this.panPR_Deductible.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(222)))), ((int)(((byte)(138)))));
            this.panPR_Deductible.Controls.Add(this.txtPR_DeductibleUnapplied);
            this.panPR_Deductible.Controls.Add(this.label6);
            this.panPR_Deductible.Location = new System.Drawing.Point(333, 242);
            this.panPR_Deductible.Name = "panPR_Deductible";
            this.panPR_Deductible.Size = new System.Drawing.Size(343, 90);
            this.panPR_Deductible.TabIndex = 55;
            this.panPR_Deductible.Visible = false;
            // 
            // txtPR_DeductibleUnapplied
            // 
            this.txtPR_DeductibleUnapplied.AutoSize = true;
            this.txtPR_DeductibleUnapplied.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPR_DeductibleUnapplied.ForeColor = System.Drawing.Color.Red;
            this.txtPR_DeductibleUnapplied.Location = new System.Drawing.Point(125, 58);
            this.txtPR_DeductibleUnapplied.MaximumSize = new System.Drawing.Size(330, 0);
            this.txtPR_DeductibleUnapplied.Name = "txtPR_DeductibleUnapplied";
            this.txtPR_DeductibleUnapplied.Size = new System.Drawing.Size(0, 13);
            this.txtPR_DeductibleUnapplied.TabIndex = 51;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(3, 9);
            this.label6.MaximumSize = new System.Drawing.Size(330, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(325, 39);
            this.label6.TabIndex = 50;
            this.label6.Text = "A deductible was applied in the DMS and needs to be applied to at least one or sp" +
                "lit up over the repairs.  The deductible amount applied it the DMS is:";
            // 
            // btnPR_Clear
            // 
            this.btnPR_Clear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnPR_Clear.Location = new System.Drawing.Point(3, 450);
            this.btnPR_Clear.Name = "btnPR_Clear";
            this.btnPR_Clear.Size = new System.Drawing.Size(75, 23);
            this.btnPR_Clear.TabIndex = 13;
            this.btnPR_Clear.Text = "Clear";
            this.btnPR_Clear.UseVisualStyleBackColor = false;
            this.btnPR_Clear.Click += new System.EventHandler(this.BtnPrClearClick);
            // 
            // btnPR_Back
            // 
            this.btnPR_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnPR_Back.Location = new System.Drawing.Point(686, 450);
            this.btnPR_Back.Name = "btnPR_Back";
            this.btnPR_Back.Size = new System.Drawing.Size(75, 23);
            this.btnPR_Back.TabIndex = 12;
            this.btnPR_Back.Text = "Back";
            this.btnPR_Back.UseVisualStyleBackColor = false;
            this.btnPR_Back.Click += new System.EventHandler(this.BtnPrBackClick);
            // 
            // txtPR_CustPart
            // 
            _Labor_Appearance13.BackColor = System.Drawing.Color.White;
            this.txtPR_CustPart.Appearance = _Labor_Appearance13;
            this.txtPR_CustPart.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Number;
            this.txtPR_CustPart.InputMask = "$nn,nnn,nnn,nnn.nn";
            this.txtPR_CustPart.Location = new System.Drawing.Point(178, 274);
            this.txtPR_CustPart.Name = "txtPR_CustPart";
            this.txtPR_CustPart.PromptChar = ' ';
            this.txtPR_CustPart.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtPR_CustPart.Size = new System.Drawing.Size(127, 20);
            this.txtPR_CustPart.TabIndex = 10;
            this.txtPR_CustPart.Text = "$";
            this.txtPR_CustPart.ValueChanged += new System.EventHandler(this.TxtPrCustPartValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 303);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(93, 13);
            this.label4.TabIndex = 52;
            this.label4.Text = "Transaction Total:";
            // 
            // txtPR_TransTotal
            // 
            this.txtPR_TransTotal.BackColor = System.Drawing.Color.White;
            this.txtPR_TransTotal.Location = new System.Drawing.Point(177, 300);
            this.txtPR_TransTotal.MaxLength = 20;
            this.txtPR_TransTotal.Name = "txtPR_TransTotal";
            this.txtPR_TransTotal.ReadOnly = true;
            this.txtPR_TransTotal.Size = new System.Drawing.Size(128, 20);
            this.txtPR_TransTotal.TabIndex = 11;
            this.txtPR_TransTotal.Text = "to be calculated";
            this.txtPR_TransTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPR_CustPart
            // 
            this.lblPR_CustPart.AutoSize = true;
            this.lblPR_CustPart.Location = new System.Drawing.Point(17, 277);
            this.lblPR_CustPart.Name = "lblPR_CustPart";
            this.lblPR_CustPart.Size = new System.Drawing.Size(154, 13);
            this.lblPR_CustPart.TabIndex = 49;
            this.lblPR_CustPart.Text = "Customer Participation Amount:";
            // 
            // lblPR_TaxesTotal
            // 
            this.lblPR_TaxesTotal.AutoSize = true;
            this.lblPR_TaxesTotal.Location = new System.Drawing.Point(17, 214);
            this.lblPR_TaxesTotal.Name = "lblPR_TaxesTotal";
            this.lblPR_TaxesTotal.Size = new System.Drawing.Size(66, 13);
            this.lblPR_TaxesTotal.TabIndex = 47;
            this.lblPR_TaxesTotal.Text = "Taxes Total:";
            this.lblPR_TaxesTotal.Visible = false;
            // 
            // txtPR_TaxesTotal
            // 
            this.txtPR_TaxesTotal.BackColor = System.Drawing.Color.White;
            this.txtPR_TaxesTotal.Location = new System.Drawing.Point(177, 211);
            this.txtPR_TaxesTotal.MaxLength = 20;
            this.txtPR_TaxesTotal.Name = "txtPR_TaxesTotal";
            this.txtPR_TaxesTotal.ReadOnly = true;
            this.txtPR_TaxesTotal.Size = new System.Drawing.Size(126, 20);
            this.txtPR_TaxesTotal.TabIndex = 9;
            this.txtPR_TaxesTotal.Text = "to be calculated";
            this.txtPR_TaxesTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPR_TaxesTotal.Visible = false;
            // 
            // lblPR_TaxesDeduct
            // 
            this.lblPR_TaxesDeduct.AutoSize = true;
            this.lblPR_TaxesDeduct.Location = new System.Drawing.Point(27, 188);
            this.lblPR_TaxesDeduct.Name = "lblPR_TaxesDeduct";
            this.lblPR_TaxesDeduct.Size = new System.Drawing.Size(99, 13);
            this.lblPR_TaxesDeduct.TabIndex = 45;
            this.lblPR_TaxesDeduct.Text = "Taxes - Deductible:";
            this.lblPR_TaxesDeduct.Visible = false;
            // 
            // txtPR_TaxesDeduct
            // 
            this.txtPR_TaxesDeduct.BackColor = System.Drawing.Color.White;
            this.txtPR_TaxesDeduct.Location = new System.Drawing.Point(177, 185);
            this.txtPR_TaxesDeduct.MaxLength = 20;
            this.txtPR_TaxesDeduct.Name = "txtPR_TaxesDeduct";
            this.txtPR_TaxesDeduct.ReadOnly = true;
            this.txtPR_TaxesDeduct.Size = new System.Drawing.Size(126, 20);
            this.txtPR_TaxesDeduct.TabIndex = 8;
            this.txtPR_TaxesDeduct.Text = "to be calculated";
            this.txtPR_TaxesDeduct.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPR_TaxesDeduct.Visible = false;
            // 
            // lblPR_TaxesNet
            // 
            this.lblPR_TaxesNet.AutoSize = true;
            this.lblPR_TaxesNet.Location = new System.Drawing.Point(27, 162);
            this.lblPR_TaxesNet.Name = "lblPR_TaxesNet";
            this.lblPR_TaxesNet.Size = new System.Drawing.Size(93, 13);
            this.lblPR_TaxesNet.TabIndex = 43;
            this.lblPR_TaxesNet.Text = "Taxes - Net Items:";
            this.lblPR_TaxesNet.Visible = false;
            // 
            // txtPR_TaxesNet
            // 
            this.txtPR_TaxesNet.BackColor = System.Drawing.Color.White;
            this.txtPR_TaxesNet.Location = new System.Drawing.Point(177, 159);
            this.txtPR_TaxesNet.MaxLength = 20;
            this.txtPR_TaxesNet.Name = "txtPR_TaxesNet";
            this.txtPR_TaxesNet.ReadOnly = true;
            this.txtPR_TaxesNet.Size = new System.Drawing.Size(126, 20);
            this.txtPR_TaxesNet.TabIndex = 7;
            this.txtPR_TaxesNet.Text = "to be calculated";
            this.txtPR_TaxesNet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPR_TaxesNet.Visible = false;
            // 
            // lblPR_TaxesParts
            // 
            this.lblPR_TaxesParts.AutoSize = true;
            this.lblPR_TaxesParts.Location = new System.Drawing.Point(27, 136);
            this.lblPR_TaxesParts.Name = "lblPR_TaxesParts";
            this.lblPR_TaxesParts.Size = new System.Drawing.Size(72, 13);
            this.lblPR_TaxesParts.TabIndex = 41;
            this.lblPR_TaxesParts.Text = "Taxes - Parts:";
            this.lblPR_TaxesParts.Visible = false;
            // 
            // txtPR_TaxesParts
            // 
            this.txtPR_TaxesParts.BackColor = System.Drawing.Color.White;
            this.txtPR_TaxesParts.Location = new System.Drawing.Point(177, 133);
            this.txtPR_TaxesParts.MaxLength = 20;
            this.txtPR_TaxesParts.Name = "txtPR_TaxesParts";
            this.txtPR_TaxesParts.ReadOnly = true;
            this.txtPR_TaxesParts.Size = new System.Drawing.Size(126, 20);
            this.txtPR_TaxesParts.TabIndex = 6;
            this.txtPR_TaxesParts.Text = "to be calculated";
            this.txtPR_TaxesParts.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPR_TaxesParts.Visible = false;
            // 
            // lblPR_Parts
            // 
            this.lblPR_Parts.AutoSize = true;
            this.lblPR_Parts.Location = new System.Drawing.Point(17, 32);
            this.lblPR_Parts.Name = "lblPR_Parts";
            this.lblPR_Parts.Size = new System.Drawing.Size(34, 13);
            this.lblPR_Parts.TabIndex = 39;
            this.lblPR_Parts.Text = "Parts:";
            // 
            // txtPR_Parts
            // 
            this.txtPR_Parts.BackColor = System.Drawing.Color.White;
            this.txtPR_Parts.Location = new System.Drawing.Point(177, 29);
            this.txtPR_Parts.MaxLength = 20;
            this.txtPR_Parts.Name = "txtPR_Parts";
            this.txtPR_Parts.ReadOnly = true;
            this.txtPR_Parts.Size = new System.Drawing.Size(126, 20);
            this.txtPR_Parts.TabIndex = 2;
            this.txtPR_Parts.Text = "to be calculated";
            this.txtPR_Parts.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPR_Handling
            // 
            this.lblPR_Handling.AutoSize = true;
            this.lblPR_Handling.Location = new System.Drawing.Point(17, 58);
            this.lblPR_Handling.Name = "lblPR_Handling";
            this.lblPR_Handling.Size = new System.Drawing.Size(79, 13);
            this.lblPR_Handling.TabIndex = 37;
            this.lblPR_Handling.Text = "Parts Handling:";
            // 
            // txtPR_Handling
            // 
            this.txtPR_Handling.BackColor = System.Drawing.Color.White;
            this.txtPR_Handling.Location = new System.Drawing.Point(177, 55);
            this.txtPR_Handling.MaxLength = 20;
            this.txtPR_Handling.Name = "txtPR_Handling";
            this.txtPR_Handling.ReadOnly = true;
            this.txtPR_Handling.Size = new System.Drawing.Size(126, 20);
            this.txtPR_Handling.TabIndex = 3;
            this.txtPR_Handling.Text = "to be calculated";
            this.txtPR_Handling.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPR_NetItem
            // 
            this.lblPR_NetItem.AutoSize = true;
            this.lblPR_NetItem.Location = new System.Drawing.Point(17, 84);
            this.lblPR_NetItem.Name = "lblPR_NetItem";
            this.lblPR_NetItem.Size = new System.Drawing.Size(77, 13);
            this.lblPR_NetItem.TabIndex = 35;
            this.lblPR_NetItem.Text = "Net Item Total:";
            // 
            // txtPR_NetItem
            // 
            this.txtPR_NetItem.BackColor = System.Drawing.Color.White;
            this.txtPR_NetItem.Location = new System.Drawing.Point(177, 81);
            this.txtPR_NetItem.MaxLength = 20;
            this.txtPR_NetItem.Name = "txtPR_NetItem";
            this.txtPR_NetItem.ReadOnly = true;
            this.txtPR_NetItem.Size = new System.Drawing.Size(126, 20);
            this.txtPR_NetItem.TabIndex = 4;
            this.txtPR_NetItem.Text = "to be calculated";
            this.txtPR_NetItem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPR_TaxesLabor
            // 
            this.lblPR_TaxesLabor.AutoSize = true;
            this.lblPR_TaxesLabor.Location = new System.Drawing.Point(27, 110);
            this.lblPR_TaxesLabor.Name = "lblPR_TaxesLabor";
            this.lblPR_TaxesLabor.Size = new System.Drawing.Size(75, 13);
            this.lblPR_TaxesLabor.TabIndex = 33;
            this.lblPR_TaxesLabor.Text = "Taxes - Labor:";
            this.lblPR_TaxesLabor.Visible = false;
            // 
            // txtPR_TaxesLabor
            // 
            this.txtPR_TaxesLabor.BackColor = System.Drawing.Color.White;
            this.txtPR_TaxesLabor.Location = new System.Drawing.Point(177, 107);
            this.txtPR_TaxesLabor.MaxLength = 20;
            this.txtPR_TaxesLabor.Name = "txtPR_TaxesLabor";
            this.txtPR_TaxesLabor.ReadOnly = true;
            this.txtPR_TaxesLabor.Size = new System.Drawing.Size(126, 20);
            this.txtPR_TaxesLabor.TabIndex = 5;
            this.txtPR_TaxesLabor.Text = "to be calculated";
            this.txtPR_TaxesLabor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPR_TaxesLabor.Visible = false;
            // 
            // lblPR_Labor
            // 
            this.lblPR_Labor.AutoSize = true;
            this.lblPR_Labor.Location = new System.Drawing.Point(17, 6);
            this.lblPR_Labor.Name = "lblPR_Labor";
            this.lblPR_Labor.Size = new System.Drawing.Size(37, 13);
            this.lblPR_Labor.TabIndex = 31;
            this.lblPR_Labor.Text = "Labor:";
            // 
            // txtPR_Labor
            // 
            this.txtPR_Labor.BackColor = System.Drawing.Color.White;
            this.txtPR_Labor.Location = new System.Drawing.Point(177, 3);
            this.txtPR_Labor.MaxLength = 20;
            this.txtPR_Labor.Name = "txtPR_Labor";
            this.txtPR_Labor.ReadOnly = true;
            this.txtPR_Labor.Size = new System.Drawing.Size(126, 20);
            this.txtPR_Labor.TabIndex = 1;
            this.txtPR_Labor.Text = "to be calculated";
            this.txtPR_Labor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tpAuthorizationComments
            // 
            this.tpAuthorizationComments.Location = new System.Drawing.Point(-10000, -10000);
            this.tpAuthorizationComments.Name = "tpAuthorizationComments";
            this.tpAuthorizationComments.Size = new System.Drawing.Size(764, 476);
            // 
            // tpLaborTime
            // 
            this.tpLaborTime.Location = new System.Drawing.Point(-10000, -10000);
            this.tpLaborTime.Name = "tpLaborTime";
            this.tpLaborTime.Size = new System.Drawing.Size(764, 476);
            // 
            // tpSharedControls
            // 
            this.tpSharedControls.Location = new System.Drawing.Point(-10000, -10000);
            this.tpSharedControls.Name = "tpSharedControls";
            this.tpSharedControls.Size = new System.Drawing.Size(764, 476);
            // 
            // tabClaimEntry
            // 
            _Labor_Appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
            _Labor_Appearance14.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
            _Labor_Appearance14.ForeColor = System.Drawing.Color.Black;
            this.tabClaimEntry.Appearance = _Labor_Appearance14;
            this.tabClaimEntry.Controls.Add(this.tpSharedControls);
            this.tabClaimEntry.Controls.Add(this.tpGeneral);
            this.tabClaimEntry.Controls.Add(this.tpCCC);
            this.tabClaimEntry.Controls.Add(this.tpParts);
            this.tabClaimEntry.Controls.Add(this.tpNetItems);
            this.tabClaimEntry.Controls.Add(this.tpPricingRequested);
            this.tabClaimEntry.Controls.Add(this.tpLabor);
            this.tabClaimEntry.ImageTransparentColor = System.Drawing.Color.Empty;
            this.tabClaimEntry.Location = new System.Drawing.Point(9, 15);
            this.tabClaimEntry.Name = "tabClaimEntry";
            _Labor_Appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
            _Labor_Appearance15.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
            _Labor_Appearance15.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
            _Labor_Appearance15.BackColorDisabled2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
            this.tabClaimEntry.SelectedTabAppearance = _Labor_Appearance15;
            this.tabClaimEntry.SharedControlsPage = this.tpSharedControls;
            this.tabClaimEntry.Size = new System.Drawing.Size(768, 502);
            this.tabClaimEntry.TabIndex = 0;
            this.tabClaimEntry.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.SingleRowSizeToFit;
            _Labor_Appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
            _Labor_Appearance16.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
            _UltraTabInput_UltraTab.ActiveAppearance = _Labor_Appearance16;
            _UltraTabInput_UltraTab.TabPage = this.tpGeneral;
            _UltraTabInput_UltraTab.Text = "General";
            _Labor_Appearance17.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            _UltraTabInput_UltraTab2.Appearance = _Labor_Appearance17;
            _UltraTabInput_UltraTab2.TabPage = this.tpCCC;
            _UltraTabInput_UltraTab2.Text = "Complaint/Cause/Correction";
            _UltraTabInput_UltraTab3.TabPage = this.tpLabor;
            _UltraTabInput_UltraTab3.Text = "Labor";
            _UltraTabInput_UltraTab4.TabPage = this.tpParts;
            _UltraTabInput_UltraTab4.Text = "Parts";
            _UltraTabInput_UltraTab5.TabPage = this.tpNetItems;
            _UltraTabInput_UltraTab5.Text = "Net Items";
            _UltraTabInput_UltraTab6.Key = "pricing";
            _UltraTabInput_UltraTab6.TabPage = this.tpPricingRequested;
            _UltraTabInput_UltraTab6.Text = "Pricing Requested";
            this.tabClaimEntry.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            _UltraTabInput_UltraTab,
            _UltraTabInput_UltraTab2,
            _UltraTabInput_UltraTab3,
            _UltraTabInput_UltraTab4,
            _UltraTabInput_UltraTab5,
            _UltraTabInput_UltraTab6});
            this.tabClaimEntry.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.tabClaimEntry.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.TabClaimEntrySelectedTabChanged);
            // 
            // ultraGroupBox1
            // 
            _UltraGroupBox1_Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(67)))), ((int)(((byte)(118)))));
            _UltraGroupBox1_Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(67)))), ((int)(((byte)(118)))));
            this.ultraGroupBox1.Appearance = _UltraGroupBox1_Appearance;
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Rectangle;
            this.ultraGroupBox1.Controls.Add(this.tableLayoutPanel3);
            this.ultraGroupBox1.Controls.Add(this.tabClaimEntry);
            this.ultraGroupBox1.Location = new System.Drawing.Point(-1, -2);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(801, 585);
            this.ultraGroupBox1.TabIndex = 2;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(67)))), ((int)(((byte)(118)))));
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel3.Controls.Add(this.btnExit, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnSave, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnLTG, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnRemove, 2, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(4, 525);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(777, 40);
            this.tableLayoutPanel3.TabIndex = 63;
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
            this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.Location = new System.Drawing.Point(0, 0);
            this.btnExit.Margin = new System.Windows.Forms.Padding(0);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(194, 40);
            this.btnExit.TabIndex = 0;
            this.btnExit.TabStop = false;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.BtnExitClick);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(582, 0);
            this.btnSave.Margin = new System.Windows.Forms.Padding(0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(195, 40);
            this.btnSave.TabIndex = 0;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // btnLTG
            // 
            this.btnLTG.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
            this.btnLTG.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLTG.Location = new System.Drawing.Point(194, 0);
            this.btnLTG.Margin = new System.Windows.Forms.Padding(0);
            this.btnLTG.Name = "btnLTG";
            this.btnLTG.Size = new System.Drawing.Size(194, 40);
            this.btnLTG.TabIndex = 1;
            this.btnLTG.TabStop = false;
            this.btnLTG.Text = "Labor Time Guides";
            this.btnLTG.UseVisualStyleBackColor = false;
            this.btnLTG.Click += new System.EventHandler(this.BtnLtgClick);
            // 
            // btnRemove
            // 
            this.btnRemove.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
            this.btnRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemove.Location = new System.Drawing.Point(388, 0);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(0);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(194, 40);
            this.btnRemove.TabIndex = 0;
            this.btnRemove.TabStop = false;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new System.EventHandler(this.BtnRemoveClick);
            // 
            // FrmJob
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(57)))), ((int)(((byte)(57)))));
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.ControlBox = false;
            this.Controls.Add(this.ultraGroupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(800, 600);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FrmJob";
            this.Text = "GM Submit Warranty Claim - Job Details";
            this.Load += new System.EventHandler(this.FrmClaimLoad);
            this.Shown += new System.EventHandler(this.FrmJobShown);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtG_OrigInstallDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtG_ReceiptDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtG_CompletionDate)).EndInit();
            this.gbG_AuthComments.ResumeLayout(false);
            this.gbG_AuthComments.PerformLayout();
            this.tpCCC.ResumeLayout(false);
            this.gbCCC_Correction.ResumeLayout(false);
            this.gbCCC_Correction.PerformLayout();
            this.gbCCC_Cause.ResumeLayout(false);
            this.gbCCC_Cause.PerformLayout();
            this.gbCCC_Complaint.ResumeLayout(false);
            this.gbCCC_Complaint.PerformLayout();
            this.tpLabor.ResumeLayout(false);
            this.tpLabor.PerformLayout();
            this.gbL_OtherTime.ResumeLayout(false);
            this.gbL_OtherTime.PerformLayout();
            this.panDuplicateLaborOp.ResumeLayout(false);
            this.panDuplicateLaborOp.PerformLayout();
            this.gbL_LaborTime.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panLT_SetupTime.ResumeLayout(false);
            this.panLT_SetupTime.PerformLayout();
            this.panLT_AddTim.ResumeLayout(false);
            this.panLT_AddTim.PerformLayout();
            this.panLT_DiagnosisTime.ResumeLayout(false);
            this.panLT_DiagnosisTime.PerformLayout();
            this.panLT_Other.ResumeLayout(false);
            this.panLT_Other.PerformLayout();
            this.panLT_PaintTime.ResumeLayout(false);
            this.panLT_PaintTime.PerformLayout();
            this.panLT_AdminTime.ResumeLayout(false);
            this.panLT_AdminTime.PerformLayout();
            this.tpParts.ResumeLayout(false);
            this.tpParts.PerformLayout();
            this.panNonGMPriceWarning.ResumeLayout(false);
            this.panNonGMPriceWarning.PerformLayout();
            this.panUnitCostWarning.ResumeLayout(false);
            this.panUnitCostWarning.PerformLayout();
            this.panCausalPartRequired.ResumeLayout(false);
            this.panCausalPartRequired.PerformLayout();
            this.tpNetItems.ResumeLayout(false);
            this.tpNetItems.PerformLayout();
            this.panWarning.ResumeLayout(false);
            this.panWarning.PerformLayout();
            this.panNetItems.ResumeLayout(false);
            this.panNetItems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNI_NetItemType)).EndInit();
            this.tpPricingRequested.ResumeLayout(false);
            this.tpPricingRequested.PerformLayout();
            this.panAttachment.ResumeLayout(false);
            this.panAttachment.PerformLayout();
            this.panPR_Deductible.ResumeLayout(false);
            this.panPR_Deductible.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabClaimEntry)).EndInit();
            this.tabClaimEntry.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

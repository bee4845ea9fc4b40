namespace TALRARA.Claim
{
	partial class FrmJobHe
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmJobHe));
            this.chkOtherOEMVehicle = new System.Windows.Forms.CheckBox();
            this.lblJobCard = new System.Windows.Forms.Label();
            this.lblVIN = new System.Windows.Forms.Label();
            this.lblReferenceNum = new System.Windows.Forms.Label();
            this.lblGMIN = new System.Windows.Forms.Label();
            this.lblOpenedDate = new System.Windows.Forms.Label();
            this.lblOdometer = new System.Windows.Forms.Label();
            this.lblBAC = new System.Windows.Forms.Label();
            this.cmbGMIN = new System.Windows.Forms.ComboBox();
            this.cmbBAC = new System.Windows.Forms.ComboBox();
            this.txtOdometer = new System.Windows.Forms.TextBox();
            this.txtReferenceNum = new System.Windows.Forms.TextBox();
            this.txtVIN = new System.Windows.Forms.TextBox();
            this.txtJobCard = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnROList = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.txtTotals = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCustInfo = new System.Windows.Forms.TextBox();
            this.txtMiddleName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.txtHomePhone = new System.Windows.Forms.MaskedTextBox();
            this.lblHomePhone = new System.Windows.Forms.Label();
            this.lblWorkPhone = new System.Windows.Forms.Label();
            this.txtWorkPhone = new System.Windows.Forms.MaskedTextBox();
            this.dtOpenDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.chkFullDebit = new System.Windows.Forms.CheckBox();
            this.chkAdjustment = new System.Windows.Forms.CheckBox();
            this.lblAdjustReason = new System.Windows.Forms.Label();
            this.pnlPSubmitted = new System.Windows.Forms.Panel();
            this.lblPSubmittedDate = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.grdJobs = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cmbMileageUOM = new System.Windows.Forms.ComboBox();
            this.chkForeignTourist = new System.Windows.Forms.CheckBox();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.ultraPrintPreviewDialog1 = new Infragistics.Win.Printing.UltraPrintPreviewDialog(this.components);
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.cmbAdjustReason = new System.Windows.Forms.ComboBox();
            this.panWarning = new System.Windows.Forms.Panel();
            this.btnRepull = new System.Windows.Forms.Button();
            this.lblWarning = new System.Windows.Forms.Label();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btnNewZPTC = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dtOpenDate)).BeginInit();
            this.pnlPSubmitted.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdJobs)).BeginInit();
            this.panWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkOtherOEMVehicle
            // 
            this.chkOtherOEMVehicle.AutoSize = true;
            this.chkOtherOEMVehicle.BackColor = System.Drawing.Color.Transparent;
            this.chkOtherOEMVehicle.ForeColor = System.Drawing.Color.Yellow;
            this.chkOtherOEMVehicle.Location = new System.Drawing.Point(431, 169);
            this.chkOtherOEMVehicle.Name = "chkOtherOEMVehicle";
            this.chkOtherOEMVehicle.Size = new System.Drawing.Size(15, 14);
            this.chkOtherOEMVehicle.TabIndex = 14;
            this.chkOtherOEMVehicle.UseVisualStyleBackColor = false;
            // 
            // lblJobCard
            // 
            this.lblJobCard.AutoSize = true;
            this.lblJobCard.BackColor = System.Drawing.Color.Transparent;
            this.lblJobCard.ForeColor = System.Drawing.Color.White;
            this.lblJobCard.Location = new System.Drawing.Point(37, 39);
            this.lblJobCard.Name = "lblJobCard";
            this.lblJobCard.Size = new System.Drawing.Size(92, 13);
            this.lblJobCard.TabIndex = 30;
            this.lblJobCard.Text = "Job Card Number:";
            // 
            // lblVIN
            // 
            this.lblVIN.AutoSize = true;
            this.lblVIN.BackColor = System.Drawing.Color.Transparent;
            this.lblVIN.ForeColor = System.Drawing.Color.White;
            this.lblVIN.Location = new System.Drawing.Point(101, 169);
            this.lblVIN.Name = "lblVIN";
            this.lblVIN.Size = new System.Drawing.Size(28, 13);
            this.lblVIN.TabIndex = 29;
            this.lblVIN.Text = "VIN:";
            // 
            // lblReferenceNum
            // 
            this.lblReferenceNum.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lblReferenceNum.AutoSize = true;
            this.lblReferenceNum.BackColor = System.Drawing.Color.Transparent;
            this.lblReferenceNum.ForeColor = System.Drawing.Color.White;
            this.lblReferenceNum.Location = new System.Drawing.Point(29, 117);
            this.lblReferenceNum.Name = "lblReferenceNum";
            this.lblReferenceNum.Size = new System.Drawing.Size(100, 13);
            this.lblReferenceNum.TabIndex = 28;
            this.lblReferenceNum.Text = "Reference Number:";
            // 
            // lblGMIN
            // 
            this.lblGMIN.AutoSize = true;
            this.lblGMIN.BackColor = System.Drawing.Color.Transparent;
            this.lblGMIN.ForeColor = System.Drawing.Color.White;
            this.lblGMIN.Location = new System.Drawing.Point(485, 169);
            this.lblGMIN.Name = "lblGMIN";
            this.lblGMIN.Size = new System.Drawing.Size(124, 13);
            this.lblGMIN.TabIndex = 27;
            this.lblGMIN.Text = "Service Advisor Number:";
            // 
            // lblOpenedDate
            // 
            this.lblOpenedDate.AutoSize = true;
            this.lblOpenedDate.BackColor = System.Drawing.Color.Transparent;
            this.lblOpenedDate.ForeColor = System.Drawing.Color.White;
            this.lblOpenedDate.Location = new System.Drawing.Point(10, 143);
            this.lblOpenedDate.Name = "lblOpenedDate";
            this.lblOpenedDate.Size = new System.Drawing.Size(119, 13);
            this.lblOpenedDate.TabIndex = 26;
            this.lblOpenedDate.Text = "Job Card Opened Date:";
            // 
            // lblOdometer
            // 
            this.lblOdometer.AutoSize = true;
            this.lblOdometer.BackColor = System.Drawing.Color.Transparent;
            this.lblOdometer.ForeColor = System.Drawing.Color.White;
            this.lblOdometer.Location = new System.Drawing.Point(553, 142);
            this.lblOdometer.Name = "lblOdometer";
            this.lblOdometer.Size = new System.Drawing.Size(56, 13);
            this.lblOdometer.TabIndex = 25;
            this.lblOdometer.Text = "Odometer:";
            // 
            // lblBAC
            // 
            this.lblBAC.AutoSize = true;
            this.lblBAC.BackColor = System.Drawing.Color.Transparent;
            this.lblBAC.ForeColor = System.Drawing.Color.White;
            this.lblBAC.Location = new System.Drawing.Point(98, 13);
            this.lblBAC.Name = "lblBAC";
            this.lblBAC.Size = new System.Drawing.Size(31, 13);
            this.lblBAC.TabIndex = 22;
            this.lblBAC.Text = "BAC:";
            // 
            // cmbGMIN
            // 
            this.cmbGMIN.BackColor = System.Drawing.Color.White;
            this.cmbGMIN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGMIN.FormattingEnabled = true;
            this.cmbGMIN.ItemHeight = 13;
            this.cmbGMIN.Location = new System.Drawing.Point(617, 165);
            this.cmbGMIN.MaxLength = 20;
            this.cmbGMIN.Name = "cmbGMIN";
            this.cmbGMIN.Size = new System.Drawing.Size(160, 21);
            this.cmbGMIN.Sorted = true;
            this.cmbGMIN.TabIndex = 15;
            // 
            // cmbBAC
            // 
            this.cmbBAC.BackColor = System.Drawing.Color.White;
            this.cmbBAC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBAC.FormattingEnabled = true;
            this.cmbBAC.Location = new System.Drawing.Point(137, 9);
            this.cmbBAC.Name = "cmbBAC";
            this.cmbBAC.Size = new System.Drawing.Size(108, 21);
            this.cmbBAC.TabIndex = 0;
            this.cmbBAC.SelectedIndexChanged += new System.EventHandler(this.cmbBAC_SelectedIndexChanged);
            // 
            // txtOdometer
            // 
            this.txtOdometer.BackColor = System.Drawing.Color.White;
            this.txtOdometer.Location = new System.Drawing.Point(617, 139);
            this.txtOdometer.MaxLength = 6;
            this.txtOdometer.Name = "txtOdometer";
            this.txtOdometer.Size = new System.Drawing.Size(101, 20);
            this.txtOdometer.TabIndex = 11;
            this.txtOdometer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOdometer_KeyPress);
            // 
            // txtReferenceNum
            // 
            this.txtReferenceNum.BackColor = System.Drawing.Color.White;
            this.txtReferenceNum.Location = new System.Drawing.Point(137, 114);
            this.txtReferenceNum.MaxLength = 11;
            this.txtReferenceNum.Name = "txtReferenceNum";
            this.txtReferenceNum.Size = new System.Drawing.Size(214, 20);
            this.txtReferenceNum.TabIndex = 8;
            this.txtReferenceNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtReferenceNum_KeyPress);
            // 
            // txtVIN
            // 
            this.txtVIN.BackColor = System.Drawing.Color.White;
            this.txtVIN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtVIN.Location = new System.Drawing.Point(137, 166);
            this.txtVIN.MaxLength = 20;
            this.txtVIN.Name = "txtVIN";
            this.txtVIN.Size = new System.Drawing.Size(158, 20);
            this.txtVIN.TabIndex = 13;
            // 
            // txtJobCard
            // 
            this.txtJobCard.AccessibleName = "";
            this.txtJobCard.BackColor = System.Drawing.Color.White;
            this.txtJobCard.Location = new System.Drawing.Point(137, 36);
            this.txtJobCard.MaxLength = 20;
            this.txtJobCard.Name = "txtJobCard";
            this.txtJobCard.Size = new System.Drawing.Size(231, 20);
            this.txtJobCard.TabIndex = 1;
            this.txtJobCard.Leave += new System.EventHandler(this.TxtJobCardLeave);
            this.txtJobCard.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtJobCard_KeyUp);
            this.txtJobCard.Enter += new System.EventHandler(this.txtJobCard_Enter);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnAdd.Location = new System.Drawing.Point(702, 402);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 20;
            this.btnAdd.TabStop = false;
            this.btnAdd.Text = "Add Line";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.BtnAddClick);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(679, 0);
            this.btnSave.Margin = new System.Windows.Forms.Padding(0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(98, 40);
            this.btnSave.TabIndex = 22;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.Location = new System.Drawing.Point(291, 0);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(97, 40);
            this.btnPrint.TabIndex = 26;
            this.btnPrint.TabStop = false;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.BtnPrintClick);
            // 
            // btnPreview
            // 
            this.btnPreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
            this.btnPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPreview.Location = new System.Drawing.Point(194, 0);
            this.btnPreview.Margin = new System.Windows.Forms.Padding(0);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(97, 40);
            this.btnPreview.TabIndex = 27;
            this.btnPreview.TabStop = false;
            this.btnPreview.Text = "Print Preview";
            this.btnPreview.UseVisualStyleBackColor = false;
            this.btnPreview.Click += new System.EventHandler(this.BtnPreviewClick);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
            this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.Location = new System.Drawing.Point(0, 0);
            this.btnExit.Margin = new System.Windows.Forms.Padding(0);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(97, 40);
            this.btnExit.TabIndex = 28;
            this.btnExit.TabStop = false;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.BtnExitClick);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.Location = new System.Drawing.Point(97, 0);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(97, 40);
            this.btnDelete.TabIndex = 23;
            this.btnDelete.TabStop = false;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.BtnDeleteClick);
            // 
            // btnROList
            // 
            this.btnROList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
            this.btnROList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnROList.Location = new System.Drawing.Point(485, 0);
            this.btnROList.Margin = new System.Windows.Forms.Padding(0);
            this.btnROList.Name = "btnROList";
            this.btnROList.Size = new System.Drawing.Size(97, 40);
            this.btnROList.TabIndex = 25;
            this.btnROList.TabStop = false;
            this.btnROList.Text = "R/O List";
            this.btnROList.UseVisualStyleBackColor = false;
            this.btnROList.Click += new System.EventHandler(this.BtnROListClick);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
            this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.Location = new System.Drawing.Point(582, 0);
            this.btnClear.Margin = new System.Windows.Forms.Padding(0);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(97, 40);
            this.btnClear.TabIndex = 24;
            this.btnClear.TabStop = false;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.BtnClearClick);
            // 
            // txtTotals
            // 
            this.txtTotals.BackColor = System.Drawing.Color.White;
            this.txtTotals.Location = new System.Drawing.Point(193, 427);
            this.txtTotals.Name = "txtTotals";
            this.txtTotals.ReadOnly = true;
            this.txtTotals.Size = new System.Drawing.Size(400, 96);
            this.txtTotals.TabIndex = 21;
            this.txtTotals.Text = "";
            this.txtTotals.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(303, 169);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 13);
            this.label1.TabIndex = 36;
            this.label1.Text = "Non VALRABEX/VIN not on file:";
            // 
            // txtCustInfo
            // 
            this.txtCustInfo.BackColor = System.Drawing.Color.White;
            this.txtCustInfo.Location = new System.Drawing.Point(374, 36);
            this.txtCustInfo.MaxLength = 50;
            this.txtCustInfo.Name = "txtCustInfo";
            this.txtCustInfo.Size = new System.Drawing.Size(403, 20);
            this.txtCustInfo.TabIndex = 2;
            // 
            // txtMiddleName
            // 
            this.txtMiddleName.BackColor = System.Drawing.Color.White;
            this.txtMiddleName.Location = new System.Drawing.Point(264, 62);
            this.txtMiddleName.MaxLength = 1;
            this.txtMiddleName.Name = "txtMiddleName";
            this.txtMiddleName.Size = new System.Drawing.Size(19, 20);
            this.txtMiddleName.TabIndex = 4;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.ForeColor = System.Drawing.Color.White;
            this.lblName.Location = new System.Drawing.Point(91, 65);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 39;
            this.lblName.Text = "Name:";
            // 
            // txtFirstName
            // 
            this.txtFirstName.BackColor = System.Drawing.Color.White;
            this.txtFirstName.Location = new System.Drawing.Point(137, 62);
            this.txtFirstName.MaxLength = 10;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(121, 20);
            this.txtFirstName.TabIndex = 3;
            // 
            // txtLastName
            // 
            this.txtLastName.BackColor = System.Drawing.Color.White;
            this.txtLastName.Location = new System.Drawing.Point(289, 62);
            this.txtLastName.MaxLength = 15;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(183, 20);
            this.txtLastName.TabIndex = 5;
            // 
            // txtHomePhone
            // 
            this.txtHomePhone.BackColor = System.Drawing.Color.White;
            this.txtHomePhone.Location = new System.Drawing.Point(137, 88);
            this.txtHomePhone.Mask = "(999) 000-0000";
            this.txtHomePhone.Name = "txtHomePhone";
            this.txtHomePhone.PromptChar = ' ';
            this.txtHomePhone.Size = new System.Drawing.Size(121, 20);
            this.txtHomePhone.TabIndex = 6;
            // 
            // lblHomePhone
            // 
            this.lblHomePhone.AutoSize = true;
            this.lblHomePhone.BackColor = System.Drawing.Color.Transparent;
            this.lblHomePhone.ForeColor = System.Drawing.Color.White;
            this.lblHomePhone.Location = new System.Drawing.Point(91, 91);
            this.lblHomePhone.Name = "lblHomePhone";
            this.lblHomePhone.Size = new System.Drawing.Size(38, 13);
            this.lblHomePhone.TabIndex = 43;
            this.lblHomePhone.Text = "Home:";
            // 
            // lblWorkPhone
            // 
            this.lblWorkPhone.AutoSize = true;
            this.lblWorkPhone.BackColor = System.Drawing.Color.Transparent;
            this.lblWorkPhone.ForeColor = System.Drawing.Color.White;
            this.lblWorkPhone.Location = new System.Drawing.Point(305, 91);
            this.lblWorkPhone.Name = "lblWorkPhone";
            this.lblWorkPhone.Size = new System.Drawing.Size(36, 13);
            this.lblWorkPhone.TabIndex = 45;
            this.lblWorkPhone.Text = "Work:";
            // 
            // txtWorkPhone
            // 
            this.txtWorkPhone.BackColor = System.Drawing.Color.White;
            this.txtWorkPhone.Location = new System.Drawing.Point(351, 88);
            this.txtWorkPhone.Mask = "(999) 000-0000";
            this.txtWorkPhone.Name = "txtWorkPhone";
            this.txtWorkPhone.PromptChar = ' ';
            this.txtWorkPhone.Size = new System.Drawing.Size(121, 20);
            this.txtWorkPhone.TabIndex = 7;
            // 
            // dtOpenDate
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            this.dtOpenDate.Appearance = appearance1;
            this.dtOpenDate.BackColor = System.Drawing.Color.White;
            this.dtOpenDate.DateTime = new System.DateTime(2009, 3, 13, 0, 0, 0, 0);
            this.dtOpenDate.Location = new System.Drawing.Point(137, 139);
            this.dtOpenDate.Name = "dtOpenDate";
            this.dtOpenDate.ReadOnly = true;
            this.dtOpenDate.Size = new System.Drawing.Size(144, 21);
            this.dtOpenDate.TabIndex = 10;
            this.dtOpenDate.Value = new System.DateTime(2009, 3, 13, 0, 0, 0, 0);
            // 
            // chkFullDebit
            // 
            this.chkFullDebit.AutoSize = true;
            this.chkFullDebit.BackColor = System.Drawing.Color.Transparent;
            this.chkFullDebit.ForeColor = System.Drawing.Color.White;
            this.chkFullDebit.Location = new System.Drawing.Point(7, 197);
            this.chkFullDebit.Name = "chkFullDebit";
            this.chkFullDebit.Size = new System.Drawing.Size(70, 17);
            this.chkFullDebit.TabIndex = 16;
            this.chkFullDebit.Text = "Full Debit";
            this.chkFullDebit.UseVisualStyleBackColor = false;
            this.chkFullDebit.Visible = false;
            this.chkFullDebit.CheckedChanged += new System.EventHandler(this.chkFullDebit_CheckedChanged);
            // 
            // chkAdjustment
            // 
            this.chkAdjustment.AutoSize = true;
            this.chkAdjustment.BackColor = System.Drawing.Color.Transparent;
            this.chkAdjustment.ForeColor = System.Drawing.Color.White;
            this.chkAdjustment.Location = new System.Drawing.Point(83, 197);
            this.chkAdjustment.Name = "chkAdjustment";
            this.chkAdjustment.Size = new System.Drawing.Size(78, 17);
            this.chkAdjustment.TabIndex = 17;
            this.chkAdjustment.Text = "Adjustment";
            this.chkAdjustment.UseVisualStyleBackColor = false;
            this.chkAdjustment.Visible = false;
            this.chkAdjustment.CheckedChanged += new System.EventHandler(this.chkAdjustment_CheckedChanged);
            // 
            // lblAdjustReason
            // 
            this.lblAdjustReason.AutoSize = true;
            this.lblAdjustReason.BackColor = System.Drawing.Color.Transparent;
            this.lblAdjustReason.ForeColor = System.Drawing.Color.White;
            this.lblAdjustReason.Location = new System.Drawing.Point(198, 201);
            this.lblAdjustReason.Name = "lblAdjustReason";
            this.lblAdjustReason.Size = new System.Drawing.Size(102, 13);
            this.lblAdjustReason.TabIndex = 17;
            this.lblAdjustReason.Text = "Adjustment Reason:";
            this.lblAdjustReason.Visible = false;
            // 
            // pnlPSubmitted
            // 
            this.pnlPSubmitted.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(209)))), ((int)(((byte)(218)))));
            this.pnlPSubmitted.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPSubmitted.Controls.Add(this.lblPSubmittedDate);
            this.pnlPSubmitted.Controls.Add(this.label2);
            this.pnlPSubmitted.ForeColor = System.Drawing.Color.Red;
            this.pnlPSubmitted.Location = new System.Drawing.Point(9, 427);
            this.pnlPSubmitted.Name = "pnlPSubmitted";
            this.pnlPSubmitted.Size = new System.Drawing.Size(178, 96);
            this.pnlPSubmitted.TabIndex = 53;
            this.pnlPSubmitted.Visible = false;
            // 
            // lblPSubmittedDate
            // 
            this.lblPSubmittedDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPSubmittedDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(59)))), ((int)(((byte)(50)))));
            this.lblPSubmittedDate.Location = new System.Drawing.Point(6, 47);
            this.lblPSubmittedDate.Name = "lblPSubmittedDate";
            this.lblPSubmittedDate.Size = new System.Drawing.Size(170, 23);
            this.lblPSubmittedDate.TabIndex = 1;
            this.lblPSubmittedDate.Text = "{date}";
            this.lblPSubmittedDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(59)))), ((int)(((byte)(50)))));
            this.label2.Location = new System.Drawing.Point(6, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(170, 40);
            this.label2.TabIndex = 0;
            this.label2.Text = "This claim has been previously submitted:";
            // 
            // grdJobs
            // 
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.FontData.BoldAsString = "True";
            this.grdJobs.DisplayLayout.Appearance = appearance2;
            this.grdJobs.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.grdJobs.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.grdJobs.DisplayLayout.BorderStyleCaption = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance3.BackColor = System.Drawing.Color.White;
            appearance3.FontData.BoldAsString = "True";
            this.grdJobs.DisplayLayout.CaptionAppearance = appearance3;
            this.grdJobs.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.grdJobs.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.grdJobs.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.grdJobs.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.grdJobs.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.grdJobs.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.grdJobs.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
            this.grdJobs.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.grdJobs.DisplayLayout.Override.CellPadding = 2;
            appearance4.BackColor = System.Drawing.Color.LightGray;
            appearance4.ForeColor = System.Drawing.Color.Black;
            this.grdJobs.DisplayLayout.Override.HeaderAppearance = appearance4;
            this.grdJobs.DisplayLayout.Override.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
            appearance5.BackColor = System.Drawing.Color.White;
            this.grdJobs.DisplayLayout.Override.RowAppearance = appearance5;
            this.grdJobs.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance6.BackColor = System.Drawing.Color.White;
            this.grdJobs.DisplayLayout.Override.SelectedRowAppearance = appearance6;
            this.grdJobs.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdJobs.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdJobs.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.grdJobs.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdJobs.Location = new System.Drawing.Point(9, 222);
            this.grdJobs.Name = "grdJobs";
            this.grdJobs.Size = new System.Drawing.Size(768, 176);
            this.grdJobs.TabIndex = 19;
            this.grdJobs.Text = "UltraGrid1";
            this.grdJobs.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.grdJobs_ClickCellButton);
            this.grdJobs.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.grdJobs_InitializeLayout);
            this.grdJobs.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.grdJobs_InitializeRow);
            // 
            // cmbMileageUOM
            // 
            this.cmbMileageUOM.BackColor = System.Drawing.Color.White;
            this.cmbMileageUOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMileageUOM.FormattingEnabled = true;
            this.cmbMileageUOM.ItemHeight = 13;
            this.cmbMileageUOM.Location = new System.Drawing.Point(724, 138);
            this.cmbMileageUOM.MaxLength = 20;
            this.cmbMileageUOM.Name = "cmbMileageUOM";
            this.cmbMileageUOM.Size = new System.Drawing.Size(53, 21);
            this.cmbMileageUOM.Sorted = true;
            this.cmbMileageUOM.TabIndex = 12;
            // 
            // chkForeignTourist
            // 
            this.chkForeignTourist.AutoSize = true;
            this.chkForeignTourist.BackColor = System.Drawing.Color.Transparent;
            this.chkForeignTourist.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkForeignTourist.ForeColor = System.Drawing.Color.White;
            this.chkForeignTourist.Location = new System.Drawing.Point(637, 113);
            this.chkForeignTourist.Name = "chkForeignTourist";
            this.chkForeignTourist.Size = new System.Drawing.Size(99, 17);
            this.chkForeignTourist.TabIndex = 9;
            this.chkForeignTourist.Text = "Foreign Tourist:";
            this.chkForeignTourist.UseVisualStyleBackColor = false;
            // 
            // ultraPrintPreviewDialog1
            // 
            this.ultraPrintPreviewDialog1.Name = "ultraPrintPreviewDialog1";
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // cmbAdjustReason
            // 
            this.cmbAdjustReason.BackColor = System.Drawing.Color.White;
            this.cmbAdjustReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAdjustReason.FormattingEnabled = true;
            this.cmbAdjustReason.ItemHeight = 13;
            this.cmbAdjustReason.Location = new System.Drawing.Point(308, 195);
            this.cmbAdjustReason.MaxLength = 20;
            this.cmbAdjustReason.Name = "cmbAdjustReason";
            this.cmbAdjustReason.Size = new System.Drawing.Size(469, 21);
            this.cmbAdjustReason.Sorted = true;
            this.cmbAdjustReason.TabIndex = 54;
            this.cmbAdjustReason.Visible = false;
            // 
            // panWarning
            // 
            this.panWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(222)))), ((int)(((byte)(138)))));
            this.panWarning.Controls.Add(this.btnRepull);
            this.panWarning.Controls.Add(this.lblWarning);
            this.panWarning.Location = new System.Drawing.Point(599, 427);
            this.panWarning.Name = "panWarning";
            this.panWarning.Size = new System.Drawing.Size(178, 96);
            this.panWarning.TabIndex = 55;
            this.panWarning.Visible = false;
            // 
            // btnRepull
            // 
            this.btnRepull.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.btnRepull.Location = new System.Drawing.Point(43, 64);
            this.btnRepull.Name = "btnRepull";
            this.btnRepull.Size = new System.Drawing.Size(91, 23);
            this.btnRepull.TabIndex = 52;
            this.btnRepull.Text = "Repull RO";
            this.btnRepull.UseVisualStyleBackColor = false;
            this.btnRepull.Click += new System.EventHandler(this.BtnRepullClick);
            // 
            // lblWarning
            // 
            this.lblWarning.AutoSize = true;
            this.lblWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWarning.Location = new System.Drawing.Point(12, 4);
            this.lblWarning.MaximumSize = new System.Drawing.Size(170, 0);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(157, 52);
            this.lblWarning.TabIndex = 50;
            this.lblWarning.Text = "The RO information has changed in the DMS.  The updated data can be repulled by clicking below";
            this.lblWarning.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ultraGroupBox1
            // 
            appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(67)))), ((int)(((byte)(118)))));
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(67)))), ((int)(((byte)(118)))));
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGroupBox1.Appearance = appearance7;
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.ultraGroupBox1.Controls.Add(this.tableLayoutPanel3);
            this.ultraGroupBox1.Controls.Add(this.cmbBAC);
            this.ultraGroupBox1.Controls.Add(this.panWarning);
            this.ultraGroupBox1.Controls.Add(this.txtJobCard);
            this.ultraGroupBox1.Controls.Add(this.cmbAdjustReason);
            this.ultraGroupBox1.Controls.Add(this.txtVIN);
            this.ultraGroupBox1.Controls.Add(this.chkForeignTourist);
            this.ultraGroupBox1.Controls.Add(this.txtReferenceNum);
            this.ultraGroupBox1.Controls.Add(this.cmbMileageUOM);
            this.ultraGroupBox1.Controls.Add(this.txtOdometer);
            this.ultraGroupBox1.Controls.Add(this.grdJobs);
            this.ultraGroupBox1.Controls.Add(this.cmbGMIN);
            this.ultraGroupBox1.Controls.Add(this.pnlPSubmitted);
            this.ultraGroupBox1.Controls.Add(this.lblBAC);
            this.ultraGroupBox1.Controls.Add(this.lblAdjustReason);
            this.ultraGroupBox1.Controls.Add(this.lblOdometer);
            this.ultraGroupBox1.Controls.Add(this.chkAdjustment);
            this.ultraGroupBox1.Controls.Add(this.lblOpenedDate);
            this.ultraGroupBox1.Controls.Add(this.chkFullDebit);
            this.ultraGroupBox1.Controls.Add(this.lblGMIN);
            this.ultraGroupBox1.Controls.Add(this.dtOpenDate);
            this.ultraGroupBox1.Controls.Add(this.lblReferenceNum);
            this.ultraGroupBox1.Controls.Add(this.lblWorkPhone);
            this.ultraGroupBox1.Controls.Add(this.lblVIN);
            this.ultraGroupBox1.Controls.Add(this.txtWorkPhone);
            this.ultraGroupBox1.Controls.Add(this.lblJobCard);
            this.ultraGroupBox1.Controls.Add(this.lblHomePhone);
            this.ultraGroupBox1.Controls.Add(this.chkOtherOEMVehicle);
            this.ultraGroupBox1.Controls.Add(this.txtHomePhone);
            this.ultraGroupBox1.Controls.Add(this.btnAdd);
            this.ultraGroupBox1.Controls.Add(this.txtLastName);
            this.ultraGroupBox1.Controls.Add(this.txtMiddleName);
            this.ultraGroupBox1.Controls.Add(this.lblName);
            this.ultraGroupBox1.Controls.Add(this.txtFirstName);
            this.ultraGroupBox1.Controls.Add(this.txtCustInfo);
            this.ultraGroupBox1.Controls.Add(this.label1);
            this.ultraGroupBox1.Controls.Add(this.txtTotals);
            this.ultraGroupBox1.Location = new System.Drawing.Point(-1, -2);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(804, 600);
            this.ultraGroupBox1.TabIndex = 56;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(67)))), ((int)(((byte)(118)))));
            this.tableLayoutPanel3.ColumnCount = 8;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.tableLayoutPanel3.Controls.Add(this.btnExit, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnNewZPTC, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnDelete, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnPreview, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnPrint, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnROList, 5, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnClear, 6, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnSave, 7, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(4, 525);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(777, 40);
            this.tableLayoutPanel3.TabIndex = 64;
            // 
            // btnNewZPTC
            // 
            this.btnNewZPTC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(137)))), ((int)(((byte)(36)))));
            this.btnNewZPTC.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNewZPTC.Location = new System.Drawing.Point(388, 0);
            this.btnNewZPTC.Margin = new System.Windows.Forms.Padding(0);
            this.btnNewZPTC.Name = "btnNewZPTC";
            this.btnNewZPTC.Size = new System.Drawing.Size(97, 40);
            this.btnNewZPTC.TabIndex = 56;
            this.btnNewZPTC.TabStop = false;
            this.btnNewZPTC.Text = "New ZPTC";
            this.btnNewZPTC.UseVisualStyleBackColor = false;
            this.btnNewZPTC.Click += new System.EventHandler(this.BtnNewZptcClick);
            // 
            // FrmJobHe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Blue;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.ControlBox = false;
            this.Controls.Add(this.ultraGroupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(800, 600);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FrmJobHe";
            this.Text = "VALRABEX Submit Warranty Claim - Job Header Details";
            this.Load += new System.EventHandler(this.FrmJobHeLoad);
            this.Shown += new System.EventHandler(this.FrmJobHeShown);
            ((System.ComponentModel.ISupportInitialize)(this.dtOpenDate)).EndInit();
            this.pnlPSubmitted.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdJobs)).EndInit();
            this.panWarning.ResumeLayout(false);
            this.panWarning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
		}

		#endregion

        private System.Windows.Forms.CheckBox chkOtherOEMVehicle;
        private System.Windows.Forms.Label lblJobCard;
        private System.Windows.Forms.Label lblVIN;
        private System.Windows.Forms.Label lblReferenceNum;
        private System.Windows.Forms.Label lblGMIN;
        private System.Windows.Forms.Label lblOpenedDate;
        private System.Windows.Forms.Label lblOdometer;
        private System.Windows.Forms.Label lblBAC;
        private System.Windows.Forms.ComboBox cmbGMIN;
        private System.Windows.Forms.ComboBox cmbBAC;
        private System.Windows.Forms.TextBox txtOdometer;
        private System.Windows.Forms.TextBox txtReferenceNum;
        private System.Windows.Forms.TextBox txtVIN;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnROList;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.RichTextBox txtTotals;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCustInfo;
        private System.Windows.Forms.TextBox txtMiddleName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtFirstName;
        private System.Windows.Forms.TextBox txtLastName;
        private System.Windows.Forms.MaskedTextBox txtHomePhone;
        private System.Windows.Forms.Label lblHomePhone;
        private System.Windows.Forms.Label lblWorkPhone;
        private System.Windows.Forms.MaskedTextBox txtWorkPhone;
        internal Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtOpenDate;
        private System.Windows.Forms.CheckBox chkFullDebit;
        private System.Windows.Forms.CheckBox chkAdjustment;
        private System.Windows.Forms.Label lblAdjustReason;
        private System.Windows.Forms.Panel pnlPSubmitted;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblPSubmittedDate;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdJobs;
        private System.Windows.Forms.ComboBox cmbMileageUOM;
        private System.Windows.Forms.CheckBox chkForeignTourist;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private Infragistics.Win.Printing.UltraPrintPreviewDialog ultraPrintPreviewDialog1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.TextBox txtJobCard;
        private System.Windows.Forms.ComboBox cmbAdjustReason;
        private System.Windows.Forms.Panel panWarning;
        private System.Windows.Forms.Button btnRepull;
        private System.Windows.Forms.Label lblWarning;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.Button btnNewZPTC;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
	}
}

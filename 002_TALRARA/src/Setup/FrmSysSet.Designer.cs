namespace TALRARA.Setup
{
    partial class FrmSysSet
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panSqlServerInfo;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnSave;
        internal System.Windows.Forms.Label txtFormTitle;
        private System.Windows.Forms.GroupBox gbSqlServer;
        internal System.Windows.Forms.TextBox txtServer;
        internal System.Windows.Forms.Label lblServerName;
        internal System.Windows.Forms.Label lblServerNameNote;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.Panel panPasswords;
        private System.Windows.Forms.GroupBox gbPasswords;
        private System.Windows.Forms.Label lblPasswordDirections;
        internal System.Windows.Forms.TextBox txtSystemSettingsPassword;
        internal System.Windows.Forms.Label lblSystemSettingsPassword;
        internal System.Windows.Forms.TextBox txtDeletePassword;
        internal System.Windows.Forms.Label lblDeletePassword;
        private System.Windows.Forms.Panel panCustomSettings;
        private System.Windows.Forms.GroupBox gbPreferences;
        internal System.Windows.Forms.TextBox txtLookupDays;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.TextBox txtSetupPassword;
        internal System.Windows.Forms.Label lblSetupPassword;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSysSet));
            this.panSqlServerInfo = new System.Windows.Forms.Panel();
            this.gbSqlServer = new System.Windows.Forms.GroupBox();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lblServerName = new System.Windows.Forms.Label();
            this.lblServerNameNote = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtFormTitle = new System.Windows.Forms.Label();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panCustomSettings = new System.Windows.Forms.Panel();
            this.gbPreferences = new System.Windows.Forms.GroupBox();
            this.txtLookupDays = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panPasswords = new System.Windows.Forms.Panel();
            this.gbPasswords = new System.Windows.Forms.GroupBox();
            this.txtSetupPassword = new System.Windows.Forms.TextBox();
            this.lblSetupPassword = new System.Windows.Forms.Label();
            this.lblPasswordDirections = new System.Windows.Forms.Label();
            this.txtSystemSettingsPassword = new System.Windows.Forms.TextBox();
            this.lblSystemSettingsPassword = new System.Windows.Forms.Label();
            this.txtDeletePassword = new System.Windows.Forms.TextBox();
            this.lblDeletePassword = new System.Windows.Forms.Label();
            this.panSqlServerInfo.SuspendLayout();
            this.gbSqlServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panCustomSettings.SuspendLayout();
            this.gbPreferences.SuspendLayout();
            this.panPasswords.SuspendLayout();
            this.gbPasswords.SuspendLayout();
            this.SuspendLayout();
            // 
            // panSqlServerInfo
            // 
            this.panSqlServerInfo.BackColor = System.Drawing.Color.FromArgb(200, 209, 218);
            this.panSqlServerInfo.Controls.Add(this.gbSqlServer);
            this.panSqlServerInfo.Location = new System.Drawing.Point(9, 94);
            this.panSqlServerInfo.Name = "panSqlServerInfo";
            this.panSqlServerInfo.Size = new System.Drawing.Size(768, 77);
            this.panSqlServerInfo.TabIndex = 0;
            // 
            // gbSqlServer
            // 
            this.gbSqlServer.Controls.Add(this.txtServer);
            this.gbSqlServer.Controls.Add(this.lblServerName);
            this.gbSqlServer.Controls.Add(this.lblServerNameNote);
            this.gbSqlServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSqlServer.ForeColor = System.Drawing.Color.Black;
            this.gbSqlServer.Location = new System.Drawing.Point(4, 4);
            this.gbSqlServer.Name = "gbSqlServer";
            this.gbSqlServer.Size = new System.Drawing.Size(761, 70);
            this.gbSqlServer.TabIndex = 77;
            this.gbSqlServer.TabStop = false;
            this.gbSqlServer.Text = "SQL Server Info:";
            // 
            // txtServer
            // 
            this.txtServer.BackColor = System.Drawing.Color.White;
            this.txtServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtServer.Location = new System.Drawing.Point(86, 19);
            this.txtServer.MaxLength = 50;
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(669, 20);
            this.txtServer.TabIndex = 73;
            this.txtServer.TextChanged += new System.EventHandler(this.TxtServerTextChanged);
            // 
            // lblServerName
            // 
            this.lblServerName.AutoSize = true;
            this.lblServerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServerName.Location = new System.Drawing.Point(11, 24);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(65, 13);
            this.lblServerName.TabIndex = 74;
            this.lblServerName.Text = "SQL Server:";
            // 
            // lblServerNameNote
            // 
            this.lblServerNameNote.AutoSize = true;
            this.lblServerNameNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServerNameNote.Location = new System.Drawing.Point(11, 37);
            this.lblServerNameNote.Name = "lblServerNameNote";
            this.lblServerNameNote.Size = new System.Drawing.Size(64, 13);
            this.lblServerNameNote.TabIndex = 75;
            this.lblServerNameNote.Text = "(No spaces)";
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(213, 137, 36);
            this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.Location = new System.Drawing.Point(0, 0);
            this.btnExit.Margin = new System.Windows.Forms.Padding(0);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(388, 40);
            this.btnExit.TabIndex = 11;
            this.btnExit.TabStop = false;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.BtnExitClick);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(213, 137, 36);
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(388, 0);
            this.btnSave.Margin = new System.Windows.Forms.Padding(0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(389, 40);
            this.btnSave.TabIndex = 12;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // txtFormTitle
            // 
            this.txtFormTitle.AutoSize = true;
            this.txtFormTitle.BackColor = System.Drawing.Color.Transparent;
            this.txtFormTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFormTitle.ForeColor = System.Drawing.Color.FromArgb(213, 137, 36);
            this.txtFormTitle.Location = new System.Drawing.Point(264, 14);
            this.txtFormTitle.Name = "txtFormTitle";
            this.txtFormTitle.Size = new System.Drawing.Size(261, 37);
            this.txtFormTitle.TabIndex = 57;
            this.txtFormTitle.Text = "System Settings";
            // 
            // ultraGroupBox1
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(36, 67, 118);
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(36, 67, 118);
            this.ultraGroupBox1.Appearance = appearance1;
            this.ultraGroupBox1.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.ultraGroupBox1.Controls.Add(this.tableLayoutPanel3);
            this.ultraGroupBox1.Controls.Add(this.panCustomSettings);
            this.ultraGroupBox1.Controls.Add(this.panPasswords);
            this.ultraGroupBox1.Controls.Add(this.txtFormTitle);
            this.ultraGroupBox1.Controls.Add(this.panSqlServerInfo);
            this.ultraGroupBox1.Location = new System.Drawing.Point(-1, -2);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(800, 578);
            this.ultraGroupBox1.TabIndex = 58;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.FromArgb(36, 67, 118);
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Controls.Add(this.btnExit, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnSave, 1, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(4, 525);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(777, 40);
            this.tableLayoutPanel3.TabIndex = 65;
            // 
            // panCustomSettings
            // 
            this.panCustomSettings.BackColor = System.Drawing.Color.FromArgb(200, 209, 218);
            this.panCustomSettings.Controls.Add(this.gbPreferences);
            this.panCustomSettings.Location = new System.Drawing.Point(302, 177);
            this.panCustomSettings.Name = "panCustomSettings";
            this.panCustomSettings.Size = new System.Drawing.Size(475, 323);
            this.panCustomSettings.TabIndex = 60;
            // 
            // gbPreferences
            // 
            this.gbPreferences.Controls.Add(this.txtLookupDays);
            this.gbPreferences.Controls.Add(this.label3);
            this.gbPreferences.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPreferences.ForeColor = System.Drawing.Color.Black;
            this.gbPreferences.Location = new System.Drawing.Point(4, 4);
            this.gbPreferences.Name = "gbPreferences";
            this.gbPreferences.Size = new System.Drawing.Size(468, 316);
            this.gbPreferences.TabIndex = 1;
            this.gbPreferences.TabStop = false;
            this.gbPreferences.Text = "Preferences:";
            // 
            // txtLookupDays
            // 
            this.txtLookupDays.BackColor = System.Drawing.Color.White;
            this.txtLookupDays.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLookupDays.Location = new System.Drawing.Point(88, 32);
            this.txtLookupDays.MaxLength = 50;
            this.txtLookupDays.Name = "txtLookupDays";
            this.txtLookupDays.Size = new System.Drawing.Size(44, 20);
            this.txtLookupDays.TabIndex = 1;
            this.txtLookupDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox2KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(13, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 13);
            this.label3.TabIndex = 74;
            this.label3.Text = "History Days:";
            // 
            // panPasswords
            // 
            this.panPasswords.BackColor = System.Drawing.Color.FromArgb(200, 209, 218);
            this.panPasswords.Controls.Add(this.gbPasswords);
            this.panPasswords.Location = new System.Drawing.Point(9, 177);
            this.panPasswords.Name = "panPasswords";
            this.panPasswords.Size = new System.Drawing.Size(287, 323);
            this.panPasswords.TabIndex = 59;
            // 
            // gbPasswords
            // 
            this.gbPasswords.Controls.Add(this.txtSetupPassword);
            this.gbPasswords.Controls.Add(this.lblSetupPassword);
            this.gbPasswords.Controls.Add(this.lblPasswordDirections);
            this.gbPasswords.Controls.Add(this.txtSystemSettingsPassword);
            this.gbPasswords.Controls.Add(this.lblSystemSettingsPassword);
            this.gbPasswords.Controls.Add(this.txtDeletePassword);
            this.gbPasswords.Controls.Add(this.lblDeletePassword);
            this.gbPasswords.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPasswords.ForeColor = System.Drawing.Color.Black;
            this.gbPasswords.Location = new System.Drawing.Point(4, 4);
            this.gbPasswords.Name = "gbPasswords";
            this.gbPasswords.Size = new System.Drawing.Size(280, 316);
            this.gbPasswords.TabIndex = 1;
            this.gbPasswords.TabStop = false;
            this.gbPasswords.Text = "Passwords:";
            // 
            // txtSetupPassword
            // 
            this.txtSetupPassword.BackColor = System.Drawing.Color.White;
            this.txtSetupPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSetupPassword.Location = new System.Drawing.Point(106, 84);
            this.txtSetupPassword.MaxLength = 50;
            this.txtSetupPassword.Name = "txtSetupPassword";
            this.txtSetupPassword.Size = new System.Drawing.Size(168, 20);
            this.txtSetupPassword.TabIndex = 78;
            this.txtSetupPassword.Leave += new System.EventHandler(this.TxtSetupPasswordLeave);
            // 
            // lblSetupPassword
            // 
            this.lblSetupPassword.AutoSize = true;
            this.lblSetupPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetupPassword.Location = new System.Drawing.Point(4, 87);
            this.lblSetupPassword.Name = "lblSetupPassword";
            this.lblSetupPassword.Size = new System.Drawing.Size(96, 13);
            this.lblSetupPassword.TabIndex = 79;
            this.lblSetupPassword.Text = "Setup And Utilities:";
            // 
            // lblPasswordDirections
            // 
            this.lblPasswordDirections.AutoSize = true;
            this.lblPasswordDirections.Location = new System.Drawing.Point(11, 16);
            this.lblPasswordDirections.Name = "lblPasswordDirections";
            this.lblPasswordDirections.Size = new System.Drawing.Size(178, 13);
            this.lblPasswordDirections.TabIndex = 77;
            this.lblPasswordDirections.Text = "Passwords are case sensitive.";
            // 
            // txtSystemSettingsPassword
            // 
            this.txtSystemSettingsPassword.BackColor = System.Drawing.Color.White;
            this.txtSystemSettingsPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSystemSettingsPassword.Location = new System.Drawing.Point(106, 58);
            this.txtSystemSettingsPassword.MaxLength = 50;
            this.txtSystemSettingsPassword.Name = "txtSystemSettingsPassword";
            this.txtSystemSettingsPassword.Size = new System.Drawing.Size(168, 20);
            this.txtSystemSettingsPassword.TabIndex = 75;
            this.txtSystemSettingsPassword.Leave += new System.EventHandler(this.TxtSystemSettingsPasswordLeave);
            // 
            // lblSystemSettingsPassword
            // 
            this.lblSystemSettingsPassword.AutoSize = true;
            this.lblSystemSettingsPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSystemSettingsPassword.Location = new System.Drawing.Point(15, 61);
            this.lblSystemSettingsPassword.Name = "lblSystemSettingsPassword";
            this.lblSystemSettingsPassword.Size = new System.Drawing.Size(85, 13);
            this.lblSystemSettingsPassword.TabIndex = 76;
            this.lblSystemSettingsPassword.Text = "System Settings:";
            // 
            // txtDeletePassword
            // 
            this.txtDeletePassword.BackColor = System.Drawing.Color.White;
            this.txtDeletePassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDeletePassword.Location = new System.Drawing.Point(106, 32);
            this.txtDeletePassword.MaxLength = 50;
            this.txtDeletePassword.Name = "txtDeletePassword";
            this.txtDeletePassword.Size = new System.Drawing.Size(168, 20);
            this.txtDeletePassword.TabIndex = 1;
            this.txtDeletePassword.Leave += new System.EventHandler(this.TxtDeletePasswordLeave);
            // 
            // lblDeletePassword
            // 
            this.lblDeletePassword.AutoSize = true;
            this.lblDeletePassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeletePassword.Location = new System.Drawing.Point(59, 35);
            this.lblDeletePassword.Name = "lblDeletePassword";
            this.lblDeletePassword.Size = new System.Drawing.Size(41, 13);
            this.lblDeletePassword.TabIndex = 74;
            this.lblDeletePassword.Text = "Delete:";
            // 
            // FrmSysSet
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
            this.Name = "FrmSysSet";
            this.Text = "System Settings";
            this.Load += new System.EventHandler(this.FrmSysSetLoad);
            this.panSqlServerInfo.ResumeLayout(false);
            this.gbSqlServer.ResumeLayout(false);
            this.gbSqlServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panCustomSettings.ResumeLayout(false);
            this.gbPreferences.ResumeLayout(false);
            this.gbPreferences.PerformLayout();
            this.panPasswords.ResumeLayout(false);
            this.gbPasswords.ResumeLayout(false);
            this.gbPasswords.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

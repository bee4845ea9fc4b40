namespace TALRARA.Claim.Send
{
    partial class FrmTransSum
    {
        private System.Windows.Forms.Label lblSummaryDate;
        internal System.Windows.Forms.DateTimePicker dtpSummaryDate;
        private System.Windows.Forms.Label lblUserName;
        internal System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        internal System.Windows.Forms.TextBox txtPassword;
        internal System.Windows.Forms.Button btnRequest;
        private System.Windows.Forms.Label lblFrom;
        internal System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label lblTo;
        internal System.Windows.Forms.DateTimePicker dtpTo;
        internal System.Windows.Forms.Button btnPrintAll;

        private void InitializeComponent()
        {
            this.lblSummaryDate = new System.Windows.Forms.Label();
            this.dtpSummaryDate = new System.Windows.Forms.DateTimePicker();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnRequest = new System.Windows.Forms.Button();
            this.lblFrom = new System.Windows.Forms.Label();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.btnPrintAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSummaryDate
            // 
            this.lblSummaryDate.AutoSize = true;
            this.lblSummaryDate.Location = new System.Drawing.Point(12, 15);
            this.lblSummaryDate.Name = "lblSummaryDate";
            this.lblSummaryDate.Text = "Payment cycle end:";
            // 
            // dtpSummaryDate
            // 
            this.dtpSummaryDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpSummaryDate.Location = new System.Drawing.Point(130, 12);
            this.dtpSummaryDate.Name = "dtpSummaryDate";
            this.dtpSummaryDate.Size = new System.Drawing.Size(110, 20);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(12, 45);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "User name:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(130, 42);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(150, 20);
            this.txtUserName.TextChanged += new System.EventHandler(this.TxtCredentialsTextChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 75);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(130, 72);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(150, 20);
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new System.EventHandler(this.TxtCredentialsTextChanged);
            // 
            // btnRequest
            // 
            this.btnRequest.Enabled = false;
            this.btnRequest.Location = new System.Drawing.Point(300, 70);
            this.btnRequest.Name = "btnRequest";
            this.btnRequest.Size = new System.Drawing.Size(100, 23);
            this.btnRequest.Text = "Get Summary";
            this.btnRequest.Click += new System.EventHandler(this.BtnRequestClick);
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(12, 125);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Text = "Processed from:";
            // 
            // dtpFrom
            // 
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.Location = new System.Drawing.Point(130, 122);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(110, 20);
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(250, 125);
            this.lblTo.Name = "lblTo";
            this.lblTo.Text = "to:";
            // 
            // dtpTo
            // 
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTo.Location = new System.Drawing.Point(275, 122);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(110, 20);
            // 
            // btnPrintAll
            // 
            this.btnPrintAll.Location = new System.Drawing.Point(300, 150);
            this.btnPrintAll.Name = "btnPrintAll";
            this.btnPrintAll.Size = new System.Drawing.Size(100, 23);
            this.btnPrintAll.Text = "Print All";
            this.btnPrintAll.Click += new System.EventHandler(this.BtnPrintAllClick);
            // 
            // FrmTransSum
            // 
            this.ClientSize = new System.Drawing.Size(412, 185);
            this.Controls.Add(this.lblSummaryDate);
            this.Controls.Add(this.dtpSummaryDate);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnRequest);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.btnPrintAll);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTransSum";
            this.Text = "Transaction Summary";
            this.Load += new System.EventHandler(this.FrmTransSumLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

namespace TALRARA.PreAuth.Status
{
    partial class FrmPAStatus
    {
        private System.Windows.Forms.Label lblAuthNum;
        internal System.Windows.Forms.TextBox txtAuthNum;
        private System.Windows.Forms.Label lblUserName;
        internal System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        internal System.Windows.Forms.TextBox txtPassword;
        internal System.Windows.Forms.Button btnRequest;
        private System.Windows.Forms.Button btnExit;

        private void InitializeComponent()
        {
            this.lblAuthNum = new System.Windows.Forms.Label();
            this.txtAuthNum = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnRequest = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblAuthNum
            // 
            this.lblAuthNum.AutoSize = true;
            this.lblAuthNum.Location = new System.Drawing.Point(12, 15);
            this.lblAuthNum.Name = "lblAuthNum";
            this.lblAuthNum.Text = "Authorization number:";
            // 
            // txtAuthNum
            // 
            this.txtAuthNum.Location = new System.Drawing.Point(150, 12);
            this.txtAuthNum.Name = "txtAuthNum";
            this.txtAuthNum.Size = new System.Drawing.Size(150, 20);
            this.txtAuthNum.TabIndex = 0;
            this.txtAuthNum.TextChanged += new System.EventHandler(this.TxtInputTextChanged);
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
            this.txtUserName.Location = new System.Drawing.Point(150, 42);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(150, 20);
            this.txtUserName.TabIndex = 1;
            this.txtUserName.TextChanged += new System.EventHandler(this.TxtInputTextChanged);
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
            this.txtPassword.Location = new System.Drawing.Point(150, 72);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(150, 20);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new System.EventHandler(this.TxtInputTextChanged);
            // 
            // btnRequest
            // 
            this.btnRequest.Enabled = false;
            this.btnRequest.Location = new System.Drawing.Point(144, 105);
            this.btnRequest.Name = "btnRequest";
            this.btnRequest.Size = new System.Drawing.Size(75, 23);
            this.btnRequest.TabIndex = 3;
            this.btnRequest.Text = "Request";
            this.btnRequest.Click += new System.EventHandler(this.BtnRequestClick);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(225, 105);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 4;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.BtnExitClick);
            // 
            // FrmPAStatus
            // 
            this.AcceptButton = this.btnRequest;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(314, 140);
            this.Controls.Add(this.lblAuthNum);
            this.Controls.Add(this.txtAuthNum);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnRequest);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPAStatus";
            this.Text = "Pre-Authorization Status";
            this.Load += new System.EventHandler(this.FrmPAStatusLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

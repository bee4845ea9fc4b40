namespace TALRARA.Attachment
{
    partial class FrmAttach
    {
        internal System.Windows.Forms.RadioButton rdoClaim;
        internal System.Windows.Forms.RadioButton rdoPreAuth;
        internal System.Windows.Forms.TextBox txtNumber;
        private System.Windows.Forms.Label lblFile;
        internal System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblUserName;
        internal System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        internal System.Windows.Forms.TextBox txtPassword;
        internal System.Windows.Forms.Button btnSend;

        private void InitializeComponent()
        {
            this.rdoClaim = new System.Windows.Forms.RadioButton();
            this.rdoPreAuth = new System.Windows.Forms.RadioButton();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.lblFile = new System.Windows.Forms.Label();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rdoClaim
            // 
            this.rdoClaim.AutoSize = true;
            this.rdoClaim.Checked = true;
            this.rdoClaim.Location = new System.Drawing.Point(12, 12);
            this.rdoClaim.Name = "rdoClaim";
            this.rdoClaim.Text = "Claim number";
            // 
            // rdoPreAuth
            // 
            this.rdoPreAuth.AutoSize = true;
            this.rdoPreAuth.Location = new System.Drawing.Point(130, 12);
            this.rdoPreAuth.Name = "rdoPreAuth";
            this.rdoPreAuth.Text = "Pre-authorization number";
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(12, 40);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(150, 20);
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(12, 75);
            this.lblFile.Name = "lblFile";
            this.lblFile.Text = "File:";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(90, 72);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(250, 20);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(346, 70);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.BtnBrowseClick);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(12, 105);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "User name:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(90, 102);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(150, 20);
            this.txtUserName.TextChanged += new System.EventHandler(this.TxtCredentialsTextChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 135);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(90, 132);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(150, 20);
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new System.EventHandler(this.TxtCredentialsTextChanged);
            // 
            // btnSend
            // 
            this.btnSend.Enabled = false;
            this.btnSend.Location = new System.Drawing.Point(321, 130);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(100, 23);
            this.btnSend.Text = "Send";
            this.btnSend.Click += new System.EventHandler(this.BtnSendClick);
            // 
            // FrmAttach
            // 
            this.AcceptButton = this.btnSend;
            this.ClientSize = new System.Drawing.Size(433, 165);
            this.Controls.Add(this.rdoClaim);
            this.Controls.Add(this.rdoPreAuth);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnSend);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAttach";
            this.Text = "Send Attachment";
            this.Load += new System.EventHandler(this.FrmAttachLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

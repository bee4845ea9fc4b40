namespace TALRARA.Claim.Send
{
    partial class FrmSendClaims
    {
        internal System.Windows.Forms.DataGridView grdRolist;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSend;
        private System.Windows.Forms.Label lblUserName;
        internal System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        internal System.Windows.Forms.TextBox txtPassword;
        internal System.Windows.Forms.Button btnSend;

        private void InitializeComponent()
        {
            this.grdRolist = new System.Windows.Forms.DataGridView();
            this.colSend = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdRolist)).BeginInit();
            this.SuspendLayout();
            // 
            // grdRolist
            // 
            this.grdRolist.AllowUserToAddRows = false;
            this.grdRolist.AllowUserToDeleteRows = false;
            this.grdRolist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSend});
            this.grdRolist.Location = new System.Drawing.Point(12, 12);
            this.grdRolist.Name = "grdRolist";
            this.grdRolist.Size = new System.Drawing.Size(760, 300);
            // 
            // colSend
            // 
            this.colSend.DataPropertyName = "dosend";
            this.colSend.HeaderText = "Send";
            this.colSend.Name = "colSend";
            this.colSend.Width = 40;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(12, 327);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "User name:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(90, 324);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(150, 20);
            this.txtUserName.TextChanged += new System.EventHandler(this.TxtCredentialsTextChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(260, 327);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(330, 324);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(150, 20);
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new System.EventHandler(this.TxtCredentialsTextChanged);
            // 
            // btnSend
            // 
            this.btnSend.Enabled = false;
            this.btnSend.Location = new System.Drawing.Point(672, 322);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(100, 23);
            this.btnSend.Text = "Send";
            this.btnSend.Click += new System.EventHandler(this.BtnSendClick);
            // 
            // FrmSendClaims
            // 
            this.AcceptButton = this.btnSend;
            this.ClientSize = new System.Drawing.Size(784, 357);
            this.Controls.Add(this.grdRolist);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnSend);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSendClaims";
            this.Text = "Send Claims";
            this.Load += new System.EventHandler(this.FrmSendClaimsLoad);
            ((System.ComponentModel.ISupportInitialize)(this.grdRolist)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

namespace TALRARA
{
    partial class frmErr
    {
        internal System.Windows.Forms.Label lblMessage;
        internal System.Windows.Forms.TextBox lblDetails;
        private System.Windows.Forms.Button btnOk;

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblDetails = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(460, 40);
            // 
            // lblDetails
            // 
            this.lblDetails.Location = new System.Drawing.Point(12, 56);
            this.lblDetails.Multiline = true;
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.ReadOnly = true;
            this.lblDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lblDetails.Size = new System.Drawing.Size(460, 160);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(205, 226);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            // 
            // frmErr
            // 
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(484, 261);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblDetails);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmErr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Error";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

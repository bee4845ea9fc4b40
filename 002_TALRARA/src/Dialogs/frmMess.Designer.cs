namespace TALRARA
{
    partial class frmMess
    {
        internal System.Windows.Forms.CheckBox Warn_Flag;
        internal System.Windows.Forms.CheckBox Img_Flag;
        internal System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.Button btnOk;

        private void InitializeComponent()
        {
            this.Warn_Flag = new System.Windows.Forms.CheckBox();
            this.Img_Flag = new System.Windows.Forms.CheckBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Warn_Flag
            // 
            this.Warn_Flag.Name = "Warn_Flag";
            this.Warn_Flag.Visible = false;
            // 
            // Img_Flag
            // 
            this.Img_Flag.Name = "Img_Flag";
            this.Img_Flag.Visible = false;
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(12, 12);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(32, 32);
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(56, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(330, 70);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(160, 90);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            // 
            // frmMess
            // 
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(400, 125);
            this.Controls.Add(this.Warn_Flag);
            this.Controls.Add(this.Img_Flag);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMess";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FrmMessLoad);
            this.ResumeLayout(false);
        }
    }
}

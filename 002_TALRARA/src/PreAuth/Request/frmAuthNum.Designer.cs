namespace TALRARA.PreAuth.Request
{
    partial class frmAuthNum
    {
        private System.Windows.Forms.Label lblAuthNum;
        internal System.Windows.Forms.TextBox txtAuthNum;
        internal System.Windows.Forms.Button btnPrint;
        internal System.Windows.Forms.Button btnPreview;
        internal System.Windows.Forms.Button btnExit;

        private void InitializeComponent()
        {
            this.lblAuthNum = new System.Windows.Forms.Label();
            this.txtAuthNum = new System.Windows.Forms.TextBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblAuthNum
            // 
            this.lblAuthNum.AutoSize = true;
            this.lblAuthNum.Location = new System.Drawing.Point(12, 15);
            this.lblAuthNum.Name = "lblAuthNum";
            this.lblAuthNum.Text = "Authorization Number:";
            // 
            // txtAuthNum
            // 
            this.txtAuthNum.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold);
            this.txtAuthNum.Location = new System.Drawing.Point(140, 11);
            this.txtAuthNum.Name = "txtAuthNum";
            this.txtAuthNum.ReadOnly = true;
            this.txtAuthNum.Size = new System.Drawing.Size(160, 26);
            this.txtAuthNum.TabStop = false;
            // 
            // btnPrint
            // 
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnPrint.Location = new System.Drawing.Point(63, 50);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.BtnPrintClick);
            // 
            // btnPreview
            // 
            this.btnPreview.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnPreview.Location = new System.Drawing.Point(144, 50);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 1;
            this.btnPreview.Text = "Preview";
            this.btnPreview.Click += new System.EventHandler(this.BtnPreviewClick);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnExit.Location = new System.Drawing.Point(225, 50);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.BtnExitClick);
            // 
            // frmAuthNum
            // 
            this.AcceptButton = this.btnPrint;
            this.ClientSize = new System.Drawing.Size(314, 86);
            this.Controls.Add(this.lblAuthNum);
            this.Controls.Add(this.txtAuthNum);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmAuthNum";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pre-Authorization Received";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

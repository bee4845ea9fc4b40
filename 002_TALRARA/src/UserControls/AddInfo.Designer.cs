namespace TALRARA.UserControls
{
    partial class AddInfo
    {
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.TextBox txtInfo;

        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(0, 3);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(120, 17);
            this.lblInfo.Text = "Additional Info:";
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new System.Drawing.Point(125, 0);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Size = new System.Drawing.Size(219, 20);
            this.txtInfo.TabIndex = 0;
            this.txtInfo.TextChanged += new System.EventHandler(this.TxtInfoTextChanged);
            // 
            // AddInfo
            // 
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.txtInfo);
            this.Name = "AddInfo";
            this.Size = new System.Drawing.Size(344, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

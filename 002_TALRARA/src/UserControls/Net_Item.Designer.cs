namespace TALRARA.UserControls
{
    partial class Net_Item
    {
        private System.Windows.Forms.Label lblNetItem;
        private System.Windows.Forms.TextBox txtAmount;

        private void InitializeComponent()
        {
            this.lblNetItem = new System.Windows.Forms.Label();
            this.txtAmount = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblNetItem
            // 
            this.lblNetItem.Location = new System.Drawing.Point(0, 3);
            this.lblNetItem.Name = "lblNetItem";
            this.lblNetItem.Size = new System.Drawing.Size(120, 17);
            this.lblNetItem.Text = "Amount:";
            // 
            // txtAmount
            // 
            this.txtAmount.Location = new System.Drawing.Point(125, 0);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(219, 20);
            this.txtAmount.TabIndex = 0;
            this.txtAmount.TextChanged += new System.EventHandler(this.TxtAmountTextChanged);
            // 
            // Net_Item
            // 
            this.Controls.Add(this.lblNetItem);
            this.Controls.Add(this.txtAmount);
            this.Name = "Net_Item";
            this.Size = new System.Drawing.Size(344, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

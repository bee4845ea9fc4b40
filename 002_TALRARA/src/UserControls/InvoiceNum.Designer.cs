namespace TALRARA.UserControls
{
    partial class InvoiceNum
    {
        private System.Windows.Forms.Label lblInvoice;
        private System.Windows.Forms.TextBox txtInvoice;

        private void InitializeComponent()
        {
            this.lblInvoice = new System.Windows.Forms.Label();
            this.txtInvoice = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblInvoice
            // 
            this.lblInvoice.Location = new System.Drawing.Point(0, 3);
            this.lblInvoice.Name = "lblInvoice";
            this.lblInvoice.Size = new System.Drawing.Size(120, 17);
            this.lblInvoice.Text = "Invoice Number:";
            // 
            // txtInvoice
            // 
            this.txtInvoice.Location = new System.Drawing.Point(125, 0);
            this.txtInvoice.Name = "txtInvoice";
            this.txtInvoice.Size = new System.Drawing.Size(219, 20);
            this.txtInvoice.TabIndex = 0;
            this.txtInvoice.TextChanged += new System.EventHandler(this.TxtInvoiceTextChanged);
            // 
            // InvoiceNum
            // 
            this.Controls.Add(this.lblInvoice);
            this.Controls.Add(this.txtInvoice);
            this.Name = "InvoiceNum";
            this.Size = new System.Drawing.Size(344, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

namespace TALRARA.UserControls
{
    partial class RentalVin
    {
        private System.Windows.Forms.Label lblVin;
        private System.Windows.Forms.TextBox txtVin;

        private void InitializeComponent()
        {
            this.lblVin = new System.Windows.Forms.Label();
            this.txtVin = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblVin
            // 
            this.lblVin.Location = new System.Drawing.Point(0, 3);
            this.lblVin.Name = "lblVin";
            this.lblVin.Size = new System.Drawing.Size(120, 17);
            this.lblVin.Text = "Rental VIN:";
            // 
            // txtVin
            // 
            this.txtVin.Location = new System.Drawing.Point(125, 0);
            this.txtVin.Name = "txtVin";
            this.txtVin.Size = new System.Drawing.Size(219, 20);
            this.txtVin.TabIndex = 0;
            this.txtVin.TextChanged += new System.EventHandler(this.TxtVinTextChanged);
            // 
            // RentalVin
            // 
            this.Controls.Add(this.lblVin);
            this.Controls.Add(this.txtVin);
            this.Name = "RentalVin";
            this.Size = new System.Drawing.Size(344, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

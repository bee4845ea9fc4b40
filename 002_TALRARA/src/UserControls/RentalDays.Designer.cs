namespace TALRARA.UserControls
{
    partial class RentalDays
    {
        private System.Windows.Forms.Label lblDays;
        private System.Windows.Forms.TextBox txtDays;

        private void InitializeComponent()
        {
            this.lblDays = new System.Windows.Forms.Label();
            this.txtDays = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblDays
            // 
            this.lblDays.Location = new System.Drawing.Point(0, 3);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(120, 17);
            this.lblDays.Text = "Rental Days:";
            // 
            // txtDays
            // 
            this.txtDays.Location = new System.Drawing.Point(125, 0);
            this.txtDays.Name = "txtDays";
            this.txtDays.Size = new System.Drawing.Size(219, 20);
            this.txtDays.TabIndex = 0;
            this.txtDays.TextChanged += new System.EventHandler(this.TxtDaysTextChanged);
            // 
            // RentalDays
            // 
            this.Controls.Add(this.lblDays);
            this.Controls.Add(this.txtDays);
            this.Name = "RentalDays";
            this.Size = new System.Drawing.Size(344, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

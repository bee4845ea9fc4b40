namespace TALRARA.UserControls
{
    partial class RentalReason
    {
        protected System.Windows.Forms.Label lblReason;
        private System.Windows.Forms.ComboBox cmbReason;

        private void InitializeComponent()
        {
            this.lblReason = new System.Windows.Forms.Label();
            this.cmbReason = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblReason
            // 
            this.lblReason.Location = new System.Drawing.Point(0, 3);
            this.lblReason.Name = "lblReason";
            this.lblReason.Size = new System.Drawing.Size(120, 17);
            this.lblReason.Text = "Rental Reason:";
            // 
            // cmbReason
            // 
            this.cmbReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReason.Location = new System.Drawing.Point(125, 0);
            this.cmbReason.Name = "cmbReason";
            this.cmbReason.Size = new System.Drawing.Size(219, 21);
            this.cmbReason.TabIndex = 0;
            this.cmbReason.SelectedIndexChanged += new System.EventHandler(this.CmbReasonSelectedIndexChanged);
            // 
            // RentalReason
            // 
            this.Controls.Add(this.lblReason);
            this.Controls.Add(this.cmbReason);
            this.Name = "RentalReason";
            this.Size = new System.Drawing.Size(344, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

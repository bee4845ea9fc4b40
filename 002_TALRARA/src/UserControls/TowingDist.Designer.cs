namespace TALRARA.UserControls
{
    partial class TowingDist
    {
        private System.Windows.Forms.Label lblDistance;
        private System.Windows.Forms.TextBox txtDistance;

        private void InitializeComponent()
        {
            this.lblDistance = new System.Windows.Forms.Label();
            this.txtDistance = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblDistance
            // 
            this.lblDistance.Location = new System.Drawing.Point(0, 3);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(120, 17);
            this.lblDistance.Text = "Towing Distance:";
            // 
            // txtDistance
            // 
            this.txtDistance.Location = new System.Drawing.Point(125, 0);
            this.txtDistance.Name = "txtDistance";
            this.txtDistance.Size = new System.Drawing.Size(219, 20);
            this.txtDistance.TabIndex = 0;
            this.txtDistance.TextChanged += new System.EventHandler(this.TxtDistanceTextChanged);
            // 
            // TowingDist
            // 
            this.Controls.Add(this.lblDistance);
            this.Controls.Add(this.txtDistance);
            this.Name = "TowingDist";
            this.Size = new System.Drawing.Size(344, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

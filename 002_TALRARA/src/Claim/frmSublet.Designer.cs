namespace TALRARA.Claim
{
    partial class frmSublet
    {
        private System.Windows.Forms.ListBox lstSublets;
        private System.Windows.Forms.Label lblNetItem;
        private System.Windows.Forms.ComboBox cmbNetItem;
        private System.Windows.Forms.Button btnAssign;
        private System.Windows.Forms.Button btnClose;

        private void InitializeComponent()
        {
            this.lstSublets = new System.Windows.Forms.ListBox();
            this.lblNetItem = new System.Windows.Forms.Label();
            this.cmbNetItem = new System.Windows.Forms.ComboBox();
            this.btnAssign = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstSublets
            // 
            this.lstSublets.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.lstSublets.Location = new System.Drawing.Point(12, 12);
            this.lstSublets.Name = "lstSublets";
            this.lstSublets.Size = new System.Drawing.Size(360, 134);
            this.lstSublets.TabIndex = 0;
            // 
            // lblNetItem
            // 
            this.lblNetItem.Location = new System.Drawing.Point(12, 158);
            this.lblNetItem.Name = "lblNetItem";
            this.lblNetItem.Size = new System.Drawing.Size(84, 17);
            this.lblNetItem.Text = "Net Item Type:";
            // 
            // cmbNetItem
            // 
            this.cmbNetItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNetItem.Location = new System.Drawing.Point(98, 155);
            this.cmbNetItem.Name = "cmbNetItem";
            this.cmbNetItem.Size = new System.Drawing.Size(274, 21);
            this.cmbNetItem.TabIndex = 1;
            // 
            // btnAssign
            // 
            this.btnAssign.Location = new System.Drawing.Point(216, 188);
            this.btnAssign.Name = "btnAssign";
            this.btnAssign.Size = new System.Drawing.Size(75, 23);
            this.btnAssign.TabIndex = 2;
            this.btnAssign.Text = "Assign";
            this.btnAssign.Click += new System.EventHandler(this.BtnAssignClick);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(297, 188);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            // 
            // frmSublet
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(384, 223);
            this.Controls.Add(this.lstSublets);
            this.Controls.Add(this.lblNetItem);
            this.Controls.Add(this.cmbNetItem);
            this.Controls.Add(this.btnAssign);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSublet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Assign Sublets";
            this.Load += new System.EventHandler(this.FrmSubletLoad);
            this.ResumeLayout(false);
        }
    }
}

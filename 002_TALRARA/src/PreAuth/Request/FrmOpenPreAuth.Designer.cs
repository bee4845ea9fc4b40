namespace TALRARA.PreAuth.Request
{
    partial class FrmOpenPreAuth
    {
        internal System.Windows.Forms.DataGridView grdSaved;
        internal System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.grdSaved = new System.Windows.Forms.DataGridView();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdSaved)).BeginInit();
            this.SuspendLayout();
            // 
            // grdSaved
            // 
            this.grdSaved.AllowUserToAddRows = false;
            this.grdSaved.AllowUserToDeleteRows = false;
            this.grdSaved.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdSaved.Location = new System.Drawing.Point(12, 12);
            this.grdSaved.MultiSelect = false;
            this.grdSaved.Name = "grdSaved";
            this.grdSaved.ReadOnly = true;
            this.grdSaved.RowHeadersVisible = false;
            this.grdSaved.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdSaved.Size = new System.Drawing.Size(560, 250);
            this.grdSaved.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(416, 272);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Open";
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(497, 272);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // FrmOpenPreAuth
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(584, 307);
            this.Controls.Add(this.grdSaved);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOpenPreAuth";
            this.Text = "Open Saved Request";
            this.Load += new System.EventHandler(this.FrmOpenPreAuthLoad);
            ((System.ComponentModel.ISupportInitialize)(this.grdSaved)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

namespace TALRARA.Claim.Edit
{
    partial class FrmJobStorySplit
    {
        private System.Windows.Forms.TextBox txtStory;
        internal System.Windows.Forms.TextBox txtComplaint;
        private System.Windows.Forms.Button btnComplaint;
        internal System.Windows.Forms.TextBox txtCause;
        private System.Windows.Forms.Button btnCause;
        internal System.Windows.Forms.TextBox txtCure;
        private System.Windows.Forms.Button btnCure;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.txtStory = new System.Windows.Forms.TextBox();
            this.btnComplaint = new System.Windows.Forms.Button();
            this.txtComplaint = new System.Windows.Forms.TextBox();
            this.btnCause = new System.Windows.Forms.Button();
            this.txtCause = new System.Windows.Forms.TextBox();
            this.btnCure = new System.Windows.Forms.Button();
            this.txtCure = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtStory
            // 
            this.txtStory.Location = new System.Drawing.Point(12, 12);
            this.txtStory.Multiline = true;
            this.txtStory.Name = "txtStory";
            this.txtStory.ReadOnly = true;
            this.txtStory.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtStory.Size = new System.Drawing.Size(560, 120);
            this.txtStory.TabIndex = 0;
            // 
            // btnComplaint
            // 
            this.btnComplaint.Location = new System.Drawing.Point(12, 144);
            this.btnComplaint.Name = "btnComplaint";
            this.btnComplaint.Size = new System.Drawing.Size(90, 23);
            this.btnComplaint.TabIndex = 1;
            this.btnComplaint.Text = "Complaint >";
            this.btnComplaint.Click += new System.EventHandler(this.BtnComplaintClick);
            // 
            // txtComplaint
            // 
            this.txtComplaint.Location = new System.Drawing.Point(108, 144);
            this.txtComplaint.Multiline = true;
            this.txtComplaint.Name = "txtComplaint";
            this.txtComplaint.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComplaint.Size = new System.Drawing.Size(464, 60);
            this.txtComplaint.TabIndex = 2;
            // 
            // btnCause
            // 
            this.btnCause.Location = new System.Drawing.Point(12, 214);
            this.btnCause.Name = "btnCause";
            this.btnCause.Size = new System.Drawing.Size(90, 23);
            this.btnCause.TabIndex = 3;
            this.btnCause.Text = "Cause >";
            this.btnCause.Click += new System.EventHandler(this.BtnCauseClick);
            // 
            // txtCause
            // 
            this.txtCause.Location = new System.Drawing.Point(108, 214);
            this.txtCause.Multiline = true;
            this.txtCause.Name = "txtCause";
            this.txtCause.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCause.Size = new System.Drawing.Size(464, 60);
            this.txtCause.TabIndex = 4;
            // 
            // btnCure
            // 
            this.btnCure.Location = new System.Drawing.Point(12, 284);
            this.btnCure.Name = "btnCure";
            this.btnCure.Size = new System.Drawing.Size(90, 23);
            this.btnCure.TabIndex = 5;
            this.btnCure.Text = "Correction >";
            this.btnCure.Click += new System.EventHandler(this.BtnCureClick);
            // 
            // txtCure
            // 
            this.txtCure.Location = new System.Drawing.Point(108, 284);
            this.txtCure.Multiline = true;
            this.txtCure.Name = "txtCure";
            this.txtCure.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCure.Size = new System.Drawing.Size(464, 60);
            this.txtCure.TabIndex = 6;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(416, 354);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(497, 354);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            // 
            // FrmJobStorySplit
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(584, 389);
            this.Controls.Add(this.txtStory);
            this.Controls.Add(this.btnComplaint);
            this.Controls.Add(this.txtComplaint);
            this.Controls.Add(this.btnCause);
            this.Controls.Add(this.txtCause);
            this.Controls.Add(this.btnCure);
            this.Controls.Add(this.txtCure);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmJobStorySplit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Split Story";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

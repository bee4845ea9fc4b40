namespace TALRARA.Claim
{
    partial class frmNewROAddInfo
    {
        private System.Windows.Forms.Label lblJobCard;
        internal System.Windows.Forms.TextBox txtJobCard;
        private System.Windows.Forms.Label lblOpenDate;
        internal System.Windows.Forms.DateTimePicker dtOpenDate;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.TextBox txtYear;
        private System.Windows.Forms.Label lblMake;
        private System.Windows.Forms.TextBox txtMake;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.TextBox txtModel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.lblJobCard = new System.Windows.Forms.Label();
            this.txtJobCard = new System.Windows.Forms.TextBox();
            this.lblOpenDate = new System.Windows.Forms.Label();
            this.dtOpenDate = new System.Windows.Forms.DateTimePicker();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblYear = new System.Windows.Forms.Label();
            this.txtYear = new System.Windows.Forms.TextBox();
            this.lblMake = new System.Windows.Forms.Label();
            this.txtMake = new System.Windows.Forms.TextBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.txtModel = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblJobCard
            // 
            this.lblJobCard.Location = new System.Drawing.Point(12, 15);
            this.lblJobCard.Name = "lblJobCard";
            this.lblJobCard.Size = new System.Drawing.Size(110, 20);
            this.lblJobCard.Text = "Job Card Number:";
            // 
            // txtJobCard
            // 
            this.txtJobCard.Location = new System.Drawing.Point(128, 12);
            this.txtJobCard.MaxLength = 20;
            this.txtJobCard.Name = "txtJobCard";
            this.txtJobCard.ReadOnly = true;
            this.txtJobCard.Size = new System.Drawing.Size(244, 20);
            this.txtJobCard.TabIndex = 0;
            // 
            // lblOpenDate
            // 
            this.lblOpenDate.Location = new System.Drawing.Point(12, 41);
            this.lblOpenDate.Name = "lblOpenDate";
            this.lblOpenDate.Size = new System.Drawing.Size(110, 20);
            this.lblOpenDate.Text = "Opened Date:";
            // 
            // dtOpenDate
            // 
            this.dtOpenDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtOpenDate.Location = new System.Drawing.Point(128, 38);
            this.dtOpenDate.Name = "dtOpenDate";
            this.dtOpenDate.Size = new System.Drawing.Size(120, 20);
            this.dtOpenDate.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(12, 67);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(110, 20);
            this.lblName.Text = "Customer Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(128, 64);
            this.txtName.MaxLength = 30;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(244, 20);
            this.txtName.TabIndex = 2;
            // 
            // lblYear
            // 
            this.lblYear.Location = new System.Drawing.Point(12, 93);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(110, 20);
            this.lblYear.Text = "Vehicle Year:";
            // 
            // txtYear
            // 
            this.txtYear.Location = new System.Drawing.Point(128, 90);
            this.txtYear.MaxLength = 4;
            this.txtYear.Name = "txtYear";
            this.txtYear.Size = new System.Drawing.Size(244, 20);
            this.txtYear.TabIndex = 3;
            // 
            // lblMake
            // 
            this.lblMake.Location = new System.Drawing.Point(12, 119);
            this.lblMake.Name = "lblMake";
            this.lblMake.Size = new System.Drawing.Size(110, 20);
            this.lblMake.Text = "Vehicle Make:";
            // 
            // txtMake
            // 
            this.txtMake.Location = new System.Drawing.Point(128, 116);
            this.txtMake.MaxLength = 10;
            this.txtMake.Name = "txtMake";
            this.txtMake.Size = new System.Drawing.Size(244, 20);
            this.txtMake.TabIndex = 4;
            // 
            // lblModel
            // 
            this.lblModel.Location = new System.Drawing.Point(12, 145);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(110, 20);
            this.lblModel.Text = "Vehicle Model:";
            // 
            // txtModel
            // 
            this.txtModel.Location = new System.Drawing.Point(128, 142);
            this.txtModel.MaxLength = 20;
            this.txtModel.Name = "txtModel";
            this.txtModel.Size = new System.Drawing.Size(244, 20);
            this.txtModel.TabIndex = 5;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(216, 174);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 174);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            // 
            // frmNewROAddInfo
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 209);
            this.Controls.Add(this.lblJobCard);
            this.Controls.Add(this.txtJobCard);
            this.Controls.Add(this.lblOpenDate);
            this.Controls.Add(this.dtOpenDate);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblYear);
            this.Controls.Add(this.txtYear);
            this.Controls.Add(this.lblMake);
            this.Controls.Add(this.txtMake);
            this.Controls.Add(this.lblModel);
            this.Controls.Add(this.txtModel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewROAddInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Repair Order";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

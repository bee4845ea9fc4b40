namespace TALRARA
{
    partial class frmHelp
    {
        internal System.Windows.Forms.TextBox txtHelp;

        private void InitializeComponent()
        {
            this.txtHelp = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtHelp
            // 
            this.txtHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHelp.Multiline = true;
            this.txtHelp.Name = "txtHelp";
            this.txtHelp.ReadOnly = true;
            this.txtHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // frmHelp
            // 
            this.ClientSize = new System.Drawing.Size(480, 320);
            this.Controls.Add(this.txtHelp);
            this.Name = "frmHelp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

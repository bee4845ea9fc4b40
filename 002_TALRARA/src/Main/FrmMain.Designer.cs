namespace GWM.Main
{
    partial class FrmMain
    {
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuSetup;
        private System.Windows.Forms.ToolStripMenuItem mnuDealerSetup;
        private System.Windows.Forms.ToolStripMenuItem mnuSystemSettings;

        private void InitializeComponent()
        {
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDealerSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSystemSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuSetup});
            this.mnuMain.Name = "mnuMain";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "&File";
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.MnuExitClick);
            // 
            // mnuSetup
            // 
            this.mnuSetup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDealerSetup,
            this.mnuSystemSettings});
            this.mnuSetup.Name = "mnuSetup";
            this.mnuSetup.Text = "&Setup";
            // 
            // mnuDealerSetup
            // 
            this.mnuDealerSetup.Name = "mnuDealerSetup";
            this.mnuDealerSetup.Text = "&Dealer Setup";
            this.mnuDealerSetup.Click += new System.EventHandler(this.MnuDealerSetupClick);
            // 
            // mnuSystemSettings
            // 
            this.mnuSystemSettings.Name = "mnuSystemSettings";
            this.mnuSystemSettings.Text = "System &Settings";
            this.mnuSystemSettings.Click += new System.EventHandler(this.MnuSystemSettingsClick);
            // 
            // FrmMain
            // 
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.mnuMain);
            this.MainMenuStrip = this.mnuMain;
            this.Name = "FrmMain";
            this.Text = "GWM - Warranty Claims";
            this.Load += new System.EventHandler(this.FrmMainLoad);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

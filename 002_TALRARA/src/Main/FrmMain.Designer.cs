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
        private System.Windows.Forms.ToolStripMenuItem mnuSendDiagnostics;
        private System.Windows.Forms.ToolStripMenuItem mnuClaims;
        private System.Windows.Forms.ToolStripMenuItem mnuSendClaims;
        private System.Windows.Forms.ToolStripMenuItem mnuTransSummary;
        private System.Windows.Forms.ToolStripMenuItem mnuSendAttachment;
        private System.Windows.Forms.ToolStripMenuItem mnuStandardCodes;
        private System.Windows.Forms.ToolStripMenuItem mnuPreAuth;
        private System.Windows.Forms.ToolStripMenuItem mnuRepairOrders;
        private System.Windows.Forms.ToolStripMenuItem mnuPreAuthStatus;

        private void InitializeComponent()
        {
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDealerSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSystemSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSendDiagnostics = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClaims = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSendClaims = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTransSummary = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSendAttachment = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStandardCodes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPreAuth = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRepairOrders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPreAuthStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuClaims,
            this.mnuSetup});
            this.mnuMain.Name = "mnuMain";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSendDiagnostics,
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
            // mnuSendDiagnostics
            // 
            this.mnuSendDiagnostics.Name = "mnuSendDiagnostics";
            this.mnuSendDiagnostics.Text = "Send &Diagnostics";
            this.mnuSendDiagnostics.Click += new System.EventHandler(this.MnuSendDiagnosticsClick);
            // 
            // mnuClaims
            // 
            this.mnuClaims.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRepairOrders,
            this.mnuSendClaims,
            this.mnuTransSummary,
            this.mnuSendAttachment,
            this.mnuPreAuth,
            this.mnuPreAuthStatus});
            this.mnuClaims.Name = "mnuClaims";
            this.mnuClaims.Text = "&Claims";
            // 
            // mnuRepairOrders
            // 
            this.mnuRepairOrders.Name = "mnuRepairOrders";
            this.mnuRepairOrders.Text = "&Repair Orders...";
            this.mnuRepairOrders.Click += new System.EventHandler(this.MnuRepairOrdersClick);
            // 
            // mnuSendClaims
            // 
            this.mnuSendClaims.Name = "mnuSendClaims";
            this.mnuSendClaims.Text = "Send &Claims...";
            this.mnuSendClaims.Click += new System.EventHandler(this.MnuSendClaimsClick);
            // 
            // mnuTransSummary
            // 
            this.mnuTransSummary.Name = "mnuTransSummary";
            this.mnuTransSummary.Text = "&Transaction Summary...";
            this.mnuTransSummary.Click += new System.EventHandler(this.MnuTransSummaryClick);
            // 
            // mnuSendAttachment
            // 
            this.mnuSendAttachment.Name = "mnuSendAttachment";
            this.mnuSendAttachment.Text = "Send &Attachment...";
            this.mnuSendAttachment.Click += new System.EventHandler(this.MnuSendAttachmentClick);
            // 
            // mnuPreAuth
            // 
            this.mnuPreAuth.Name = "mnuPreAuth";
            this.mnuPreAuth.Text = "&Pre-Authorization...";
            this.mnuPreAuth.Click += new System.EventHandler(this.MnuPreAuthClick);
            // 
            // mnuPreAuthStatus
            // 
            this.mnuPreAuthStatus.Name = "mnuPreAuthStatus";
            this.mnuPreAuthStatus.Text = "Pre-Authorization &Status...";
            this.mnuPreAuthStatus.Click += new System.EventHandler(this.MnuPreAuthStatusClick);
            // 
            // mnuSetup
            // 
            this.mnuSetup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDealerSetup,
            this.mnuSystemSettings,
            this.mnuStandardCodes});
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
            // mnuStandardCodes
            // 
            this.mnuStandardCodes.Name = "mnuStandardCodes";
            this.mnuStandardCodes.Text = "Standard Codes &Update...";
            this.mnuStandardCodes.Click += new System.EventHandler(this.MnuStandardCodesClick);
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

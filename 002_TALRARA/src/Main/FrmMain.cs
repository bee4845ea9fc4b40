/*
 * Runs the main window as a menu of jobs. Each menu handler opens one dialog modally over this
 * form and disposes it once it closes. Three setup items first pass through PasswordAccepted:
 * standard codes and dealer setup check the setup password, and system settings checks its own.
 * PasswordAccepted lets the screen open at once when modComm reports no password is set; otherwise
 * it shows frmPass and treats any result but Yes as a refusal.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using TALRARA;
using TALRARA.Attachment;
using TALRARA.Claim;
using TALRARA.Claim.Send;
using TALRARA.Common;
using TALRARA.PreAuth.Request;
using TALRARA.PreAuth.Status;
using TALRARA.Setup;

#endregion

namespace GWM.Main
{
    /// <summary>
    /// The main window: one menu item per job that has no other start.
    /// </summary>
    partial class FrmMain : Form
    {
        #region Constructors

        internal FrmMain()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void FrmMainLoad(object sender, EventArgs e)
        {
            FormManager.CenterForm(this);
        }

        private void MnuExitClick(object sender, EventArgs e)
        {
            // Closing this form ends the Application.Run loop that Program.Main started with it,
            // so the program exits.
            Close();
        }

        private void MnuSendDiagnosticsClick(object sender, EventArgs e)
        {
            ExceptionTracker.SendExceptionsToZALDETIA();
        }

        private void MnuRepairOrdersClick(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog closes, and the using block disposes it
            // afterwards; each menu item below follows the same pattern.
            using (FrmJobHe repairOrders = new FrmJobHe())
                repairOrders.ShowDialog(this);
        }

        private void MnuSendClaimsClick(object sender, EventArgs e)
        {
            using (FrmSendClaims sendClaims = new FrmSendClaims())
                sendClaims.ShowDialog(this);
        }

        private void MnuTransSummaryClick(object sender, EventArgs e)
        {
            using (FrmTransSum transSum = new FrmTransSum())
                transSum.ShowDialog(this);
        }

        private void MnuSendAttachmentClick(object sender, EventArgs e)
        {
            using (FrmAttach attach = new FrmAttach())
                attach.ShowDialog(this);
        }

        private void MnuPreAuthClick(object sender, EventArgs e)
        {
            using (FrmPreAuth preAuth = new FrmPreAuth())
                preAuth.ShowDialog(this);
        }

        private void MnuPreAuthStatusClick(object sender, EventArgs e)
        {
            using (FrmPAStatus paStatus = new FrmPAStatus())
                paStatus.ShowDialog(this);
        }

        private void MnuStandardCodesClick(object sender, EventArgs e)
        {
            // A refused or cancelled password returns here before the form is created.
            if (!PasswordAccepted(CacheManager.PasswordType.SetupPassword))
                return;
            using (FrmStandardCodes standardCodes = new FrmStandardCodes())
                standardCodes.ShowDialog(this);
        }

        private void MnuDealerSetupClick(object sender, EventArgs e)
        {
            if (!PasswordAccepted(CacheManager.PasswordType.SetupPassword))
                return;
            using (FrmDealerInfo dealerInfo = new FrmDealerInfo())
                dealerInfo.ShowDialog(this);
        }

        private void MnuSystemSettingsClick(object sender, EventArgs e)
        {
            // Uses a different password type from the two setup items, so the two passwords gate
            // different screens.
            if (!PasswordAccepted(CacheManager.PasswordType.SystemSettingsPassword))
                return;
            using (FrmSysSet sysSet = new FrmSysSet())
                sysSet.ShowDialog(this);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Asks for the section's password when one is set; only DialogResult.Yes from the
        /// password form counts as a correct password.
        /// </summary>
        private bool PasswordAccepted(CacheManager.PasswordType section)
        {
            // With no password set for this section, the screen opens without a prompt.
            if (!modComm.PasswordRequired(section))
                return true;

            using (frmPass secPass = new frmPass())
            {
                // Set before ShowDialog so the dialog has the section when it runs.
                secPass.PasswordType = section;
                // OK, Cancel or closing the window all fall through to the error message below;
                // only Yes is accepted.
                if (secPass.ShowDialog(this) == DialogResult.Yes)
                    return true;
            }

            FormManager.ShowMessageDialog("Password Incorrect", false, false, "Password Incorrect.  The screen could not be opened.", this);
            return false;
        }

        #endregion
    }
}

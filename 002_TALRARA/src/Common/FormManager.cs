using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using GWM.Main;

namespace TALRARA.Common
{
    internal class FormManager
    {
        private static FrmMain appMainForm;
        private static Form _ownerForm;

        /// <summary>
        /// Centers a forms location on the primary display device.
        /// </summary>
        /// <param name="currentForm">Reference to a form to center on the current display device.</param>
        internal static void CenterForm(Form currentForm)
        {
            int TheScreenHeight;
            int TheScreenWidth;

            Rectangle BoundingBox = Screen.PrimaryScreen.Bounds;

            TheScreenHeight = BoundingBox.Height;
            TheScreenWidth = Screen.PrimaryScreen.Bounds.Width;

            // Integer division rounds toward zero; on a 1024-pixel-wide screen a 300-pixel form
            // gets Left = 362. A form larger than the screen gets a negative position.
            currentForm.Left = ( TheScreenWidth - currentForm.Width ) / 2;
            currentForm.Top = ( TheScreenHeight - currentForm.Height ) / 2;

            //KeyDown and KeyPress events not working without the next line:
            currentForm.KeyPreview = true;

            //Needed to make mouse wheel work.
            if (currentForm.Name != "frmSServ")
            {
                currentForm.Activate();
            }
        }

        /// <summary>
        /// Get or sets the main form.
        /// </summary>
        internal static FrmMain MainForm
        {
            get { return appMainForm; }
            set { appMainForm = value; }
        }

        /// <summary>
        /// Show the main form.
        /// </summary>
        internal static void ShowMainForm()
        {
            // MainForm has to be set before this is called; there is no null check here.
            FormManager.CenterForm(appMainForm);
            appMainForm.Visible = true;
        }

        /// <summary>
        /// Prints the document on the printer chosen in the print dialog, the way the repair-order
        /// screen prints a claim. A cancelled dialog prints nothing.
        /// </summary>
        internal static void PrintDocument(PrintDocument document, IWin32Window parentForm)
        {
            using (PrintDialog printDialog = new PrintDialog())
            {
                if (printDialog.ShowDialog(parentForm) == DialogResult.OK)
                {
                    document.PrinterSettings.PrinterName = printDialog.PrinterSettings.PrinterName;
                    document.Print();
                }
            }
        }

        /// <summary>
        /// Show Message dialog form.
        /// </summary>
        /// <param name="text">The text containing the message to be displayed by a frmMess object.</param>
        internal static void ShowMessageDialog(string text, bool warnFlag, bool imageFlag, string labelMessage, IWin32Window parentForm)
        {
            frmMess dialogMessage = new frmMess();

            dialogMessage.Text = text;
            dialogMessage.Warn_Flag.Checked = warnFlag;
            dialogMessage.Img_Flag.Checked = imageFlag;

            dialogMessage.lblMessage.Text = labelMessage;

            if (parentForm != null)
            {
                dialogMessage.ShowDialog(parentForm);
            }
            else
            {
                // With no parent given, the dialog is owned by _ownerForm; no assignment to that
                // field is visible here, so it may be null, and the dialog then has no owner.
                dialogMessage.ShowDialog(_ownerForm);
            }
        }

        


        /// <summary>
        /// Show the waiting form.
        /// </summary>
        internal static void ShowWaitForm()
        {
            // The flag is set before the worker starts, and CloseWaitForm works by removing it, so
            // the waiting form's lifetime depends on this cache entry.
            CacheManager.AddDynamicData("SHOWWAITFORM", true);
            TALRARA.Dialogs.WaitingThread waitingThread = new TALRARA.Dialogs.WaitingThread();

            waitingThread.DoWork += new System.ComponentModel.DoWorkEventHandler(waitingThread.ShowWaitingForm);
            waitingThread.RunWorkerAsync();
        }

        /// <summary>
        /// Closes the waiting form.
        /// </summary>
        internal static void CloseWaitForm()
        {
            // This only removes the flag; closing the waiting form is left to the waiting thread's
            // own handling of that flag.
            CacheManager.RemoveDynamicData("SHOWWAITFORM");
        }

        /// <summary>
        /// Show modal form with exception message and details.
        /// </summary>
        /// <param name="message">Main error text.</param>
        /// <param name="details">Exception details.</param>
        /// <param name="parentForm">The form which shows this dialog.</param>
        internal static void ShowErrorDialog(string message, string details, IWin32Window parentForm)
        {
            frmErr errorDialog = new frmErr();

            errorDialog.lblMessage.Text = message;
            errorDialog.lblDetails.Text = details;

            if (parentForm != null)
            {
                errorDialog.ShowDialog(parentForm);
            }
            else
            {
                errorDialog.ShowDialog(_ownerForm);
            }
        }

        /// <summary>
        /// Displays a section of the help based upon the current active window and focused control.
        /// </summary>
        /// <param name="formName">Name used to identify which Form initiated the help request.</param>
        internal static void ShowVeltaRioHelp(string formName)
        {
            frmHelp activeForm;

            activeForm = new frmHelp();
            activeForm.ShowVeltaRioHelp(formName);
        }
    }
}

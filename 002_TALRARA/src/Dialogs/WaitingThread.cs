/*
 * Shows a small message window for as long as a CacheManager flag is set. The caller sets the
 * flag, starts the worker, and clears the flag to close the window. LoadingThread wires
 * ShowWaitingForm to DoWork itself, but the base constructors do not, so code that uses
 * WaitingThread directly must attach it.
 */
#region Using Directives

using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

using TALRARA.Common;

#endregion

namespace TALRARA.Dialogs
{
    /// <summary>
    /// Shows a small message form on its own thread while its CacheManager flag is set.
    /// </summary>
    internal class WaitingThread : BackgroundWorker
    {
        #region Private Fields

        private readonly string _FlagKey;
        private readonly string _Message;

        #endregion

        #region Constructors

        internal WaitingThread() : this("SHOWWAITFORM", "Please wait...")
        {
        }

        protected WaitingThread(string flagKey, string message)
        {
            _FlagKey = flagKey;
            _Message = message;
        }

        #endregion

        #region Methods

        internal void ShowWaitingForm(object sender, DoWorkEventArgs e)
        {
            // The form is created on the worker thread and disposed there once the flag clears.
            using (Form waitForm = new Form())
            {
                waitForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                waitForm.StartPosition = FormStartPosition.CenterScreen;
                waitForm.ClientSize = new System.Drawing.Size(240, 60);
                waitForm.Controls.Add(new Label { Text = _Message, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
                waitForm.Show();

                // If the flag is already unset when this runs, the form closes at once.
                while (CacheManager.GetDynamicData(_FlagKey) != null)
                {
                    // The worker thread has no message loop, so DoEvents keeps the form painted
                    // between the 100 ms checks.
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
            }
        }

        #endregion
    }
}

namespace TALRARA
{
    /// <summary>
    /// The loading form shown at start-up while SHOWLOADFORM is set.
    /// </summary>
    internal class LoadingThread : Dialogs.WaitingThread
    {
        internal LoadingThread() : base("SHOWLOADFORM", "Loading...")
        {
            DoWork += ShowWaitingForm;
        }
    }
}

/*
 * Reports that the database could not be opened; OK ends the whole process with exit code 1 rather
 * than closing just the form.
 */
#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace TALRARA
{
    partial class frmClose : Form
    {
        #region Constructors

        internal frmClose()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void BtnOkClick(object sender, EventArgs e)
        {
            Environment.Exit(1);
        }

        #endregion
    }
}

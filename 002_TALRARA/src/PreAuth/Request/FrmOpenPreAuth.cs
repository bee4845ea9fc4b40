/*
 * Shows the unsubmitted rows of PreAuthDetails. On Open, it copies the current row's repair order
 * number, open date and BAC into properties that the caller reads after the dialog closes.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;

using TALRARA.Common;

#endregion

namespace TALRARA.PreAuth.Request
{
    /// <summary>
    /// Lists the saved requests not yet submitted; OK picks the selected one. The selection
    /// stays blank when nothing is picked.
    /// </summary>
    partial class FrmOpenPreAuth : Form
    {
        #region Constructors

        internal FrmOpenPreAuth()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        internal string SELECTEDRONUM { get; private set; } = string.Empty;
        internal string SELECTEDROOPENDATE { get; private set; } = string.Empty;
        internal string SELECTEDBAC { get; private set; } = string.Empty;

        #endregion

        #region Events

        private void FrmOpenPreAuthLoad(object sender, EventArgs e)
        {
            FormManager.CenterForm(this);
            // Loads only rows with a null SubmittedDate, newest open date first, with RONum
            // breaking ties.
            grdSaved.DataSource = MSSQLDbHelper.ExecuteDataTable("SELECT RONum, ROOpenDate, BAC, VIN, ContactName FROM PreAuthDetails WHERE SubmittedDate IS NULL ORDER BY ROOpenDate DESC, RONum", null);
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            // With an empty grid the button still closes the dialog as OK, but the properties keep
            // their empty defaults.
            if (grdSaved.CurrentRow == null)
            {
                return;
            }
            DataRowView row = (DataRowView)grdSaved.CurrentRow.DataBoundItem;
            SELECTEDRONUM = row["RONum"].ToString();
            // The cast needs ROOpenDate to hold a DateTime; the text follows the current culture's
            // short date pattern.
            SELECTEDROOPENDATE = ((DateTime)row["ROOpenDate"]).ToShortDateString();
            SELECTEDBAC = row["BAC"].ToString();
        }

        #endregion
    }
}

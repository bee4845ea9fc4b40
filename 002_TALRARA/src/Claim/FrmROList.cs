/*
 * Fills a read-only, single-select grid with repair orders opened after a cut-off date, newest
 * first. On OK, it copies the current row's number, open date and BAC into properties for the
 * caller to read after closing. These properties stay empty when no row is current.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using TALRARA.Common;

#endregion

namespace TALRARA.Claim
{
    /// <summary>
    /// Lists the repair orders opened within the look-up days; OK picks the selected one. The
    /// selection stays blank when nothing is picked.
    /// </summary>
    partial class FrmROList : Form
    {
        #region Constructors

        internal FrmROList()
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

        private void FrmROListLoad(object sender, EventArgs e)
        {
            FormManager.CenterForm(this);
            // The cut-off is today plus LookupDays(), so it reaches back only for a negative
            // result. For example, -30 keeps orders opened after the day 30 days ago.
            SqlParameter[] p = { MSSQLDbHelper.CreateSqlParameter("@AYEARAGO", SqlDbType.DateTime, 0, DateTime.Today.AddDays(modComm.LookupDays())) };
            grdROs.DataSource = MSSQLDbHelper.ExecuteDataTable("SELECT RONum, ROOpenDate, BAC, Name, VIN FROM RepairOrder WHERE ROOpenDate > @AYEARAGO ORDER BY ROOpenDate DESC, RONum", p);
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            // btnOk's DialogResult is OK, so the dialog still closes with OK after this early
            // return. Callers must check for an empty SELECTEDRONUM.
            if (grdROs.CurrentRow == null)
            {
                return;
            }
            DataRowView row = (DataRowView)grdROs.CurrentRow.DataBoundItem;
            SELECTEDRONUM = row["RONum"].ToString();
            // Casts assume a non-null DateTime, and the date is stored as a short date string in
            // the current culture.
            SELECTEDROOPENDATE = ((DateTime)row["ROOpenDate"]).ToShortDateString();
            SELECTEDBAC = row["BAC"].ToString();
        }

        #endregion
    }
}

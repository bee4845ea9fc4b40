#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;

using TALRARA.Common;

#endregion

namespace TALRARA.Claim
{
    /// <summary>
    /// Lists the repair orders that share the keyed number (CacheManager.FrmSelectROROList: BAC,
    /// open date); OK hands the selected one's open date and BAC back through CacheManager.
    /// </summary>
    partial class FrmSelectRO : Form
    {
        #region Constructors

        internal FrmSelectRO()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void FrmSelectROLoad(object sender, EventArgs e)
        {
            lblMessage.Text = "Repair order " + CacheManager.FrmSelectRORONum + " has been used more than once. Select the one to open:";
            grdROs.DataSource = CacheManager.FrmSelectROROList;
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            DataRowView row = (DataRowView)grdROs.CurrentRow.DataBoundItem;
            CacheManager.FrmSelectROBAC = row[0].ToString();
            CacheManager.FrmSelectROOpenDate = row[1].ToString();
        }

        #endregion
    }
}

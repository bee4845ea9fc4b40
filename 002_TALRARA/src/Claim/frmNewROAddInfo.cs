#region Using Directives

using System;
using System.Windows.Forms;

using TALRARA.Common;

#endregion

namespace TALRARA.Claim
{
    // Takes the header of a repair order keyed by hand (the job card number too for a ZPTC one):
    // OK hands the open date, name and vehicle over through CacheManager.
    partial class frmNewROAddInfo : Form
    {
        #region Constructors

        internal frmNewROAddInfo()
        {
            InitializeComponent();
            dtOpenDate.MaxDate = DateTime.Today;
        }

        #endregion

        #region Properties

        /// <summary>
        /// A ZPTC repair order is not in the DMS: its job card number is keyed here.
        /// </summary>
        internal bool ZPTC
        {
            set { txtJobCard.ReadOnly = !value; }
        }

        #endregion

        #region Events

        private void BtnOkClick(object sender, EventArgs e)
        {
            if (txtJobCard.Text.Trim() == "")
            {
                return;
            }
            CacheManager.OpenDate = dtOpenDate.Value.Date;
            CacheManager.Name = txtName.Text;
            CacheManager.Year = txtYear.Text;
            CacheManager.Make = txtMake.Text;
            CacheManager.Model = txtModel.Text;
            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}

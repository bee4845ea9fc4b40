/*
 * Lets the user pick one unassigned sublet and a net item type, adds the sublet's sale to the
 * job's net items held in CacheManager, and records the assignment in the database. Both tables
 * are shared through CacheManager and must be loaded before the form opens. Each list box row
 * stands for the SubletUnassignedSublets row at the same position, and FillSublets keeps that true
 * by rebuilding the list after every change.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using TALRARA.Common;

#endregion

namespace TALRARA.Claim
{
    // Assigns the job's unassigned sublets (CacheManager.SubletUnassignedSublets) to net items:
    // the sublet's sale amount is added to the job's net item of the chosen type
    // (CacheManager.SubletNetItems), and the sublet is marked assigned in the database.
    partial class frmSublet : Form
    {
        #region Constructors

        internal frmSublet()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void FrmSubletLoad(object sender, EventArgs e)
        {
            cmbNetItem.DisplayMember = "netitemdescription";
            cmbNetItem.ValueMember = "netitemcode";
            // The combo is bound to a copy, so its binding works on its own table rather than on
            // the cached one.
            cmbNetItem.DataSource = CacheManager.Netitemcodes.Copy();
            FillSublets();
        }

        private void BtnAssignClick(object sender, EventArgs e)
        {
            if (lstSublets.SelectedIndex == -1 || cmbNetItem.SelectedIndex == -1)
            {
                return;
            }

            // The list index can pick the row directly because FillSublets adds one item per row,
            // in row order.
            DataRow sublet = CacheManager.SubletUnassignedSublets.Rows[lstSublets.SelectedIndex];
            string code = cmbNetItem.SelectedValue.ToString();
            decimal sale = Convert.ToDecimal(sublet["SubSale"]);

            // Only the first net item with that code is updated; for example, a Total_Cost of
            // "10.00" plus a sale of 25.50 is stored back as "35.50".
            DataRow[] items = CacheManager.SubletNetItems.Select("Service_Code = '" + code + "'");
            if (items.Length > 0)
            {
                sale += Convert.ToDecimal(items[0]["Total_Cost"], CultureInfo.InvariantCulture);
                items[0]["Total_Cost"] = sale.ToString("0.00", CultureInfo.InvariantCulture);
            }
            else
            {
                // When no item of this type exists yet, a new one is keyed by the sublet's job
                // number, with towing distance and rental days set to zero.
                DataRow item = CacheManager.SubletNetItems.NewRow();
                item["Line_Number"] = sublet["JobNum"];
                item["Service_Code"] = code;
                item["Description"] = cmbNetItem.Text;
                item["Total_Cost"] = sale.ToString("0.00", CultureInfo.InvariantCulture);
                item["Towing_Distance"] = 0;
                item["Rental_Days"] = 0;
                CacheManager.SubletNetItems.Rows.Add(item);
            }

            SqlParameter[] p = new SqlParameter[5];
            p[0] = MSSQLDbHelper.CreateSqlParameter("@LINENUM", SqlDbType.Int, 0, sublet["JobNum"]);
            p[1] = MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, sublet["RONum"]);
            p[2] = MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, sublet["ROOpenDate"]);
            p[3] = MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, sublet["BAC"]);
            p[4] = MSSQLDbHelper.CreateSqlParameter("@SUBNUM", SqlDbType.Int, 0, sublet["SubNum"]);
            // The five values identify the sublet record that is marked as assigned.
            MSSQLDbHelper.ExecuteNonQuery(SqlConstants.UpdateSublets, p, null);

            // Removing the row and then refilling the list keeps list positions aligned with the
            // table rows.
            CacheManager.SubletUnassignedSublets.Rows.Remove(sublet);
            FillSublets();
        }

        #endregion

        private void FillSublets()
        {
            lstSublets.Items.Clear();
            foreach (DataRow row in CacheManager.SubletUnassignedSublets.Rows)
            {
                // The vendor is padded to 30 characters and the sale right-aligned in 12, which
                // gives columns in the form's fixed-width font; a vendor name longer than 30 is
                // not cut and pushes its amount to the right.
                lstSublets.Items.Add(row["SubVendor"].ToString().Trim().PadRight(30) + Convert.ToDecimal(row["SubSale"]).ToString("0.00").PadLeft(12));
            }
        }
    }
}

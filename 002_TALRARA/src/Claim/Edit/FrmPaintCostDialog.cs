#region Using Directives

using System.Windows.Forms;

#endregion

namespace TALRARA.Claim.Edit
{
    // Asks how the labour time guide's paint cost meets the job's paint material net item:
    // Add (OK) adds it to the current cost, Replace (Yes) replaces it.
    partial class FrmPaintCostDialog : Form
    {
        private decimal _CurrentCost;
        private decimal _LTGCost;

        #region Constructors

        internal FrmPaintCostDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        internal decimal CurrentCost
        {
            set
            {
                _CurrentCost = value;
                ShowCosts();
            }
        }

        internal decimal LTGCost
        {
            set
            {
                _LTGCost = value;
                ShowCosts();
            }
        }

        #endregion

        private void ShowCosts()
        {
            lblMessage.Text = string.Format("The job already has paint material of {0:C}. The labor time guide gives a paint cost of {1:C}.\r\n\r\nAdd the new cost to it ({2:C}) or replace it?",
                                            _CurrentCost, _LTGCost, _CurrentCost + _LTGCost);
        }
    }
}

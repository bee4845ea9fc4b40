/*
 * A plain OK dialog whose caller fills in the public message label.
 */
#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace TALRARA
{
    partial class frmBOD : Form
    {
        #region Constructors

        internal frmBOD()
        {
            InitializeComponent();
        }

        #endregion
    }
}

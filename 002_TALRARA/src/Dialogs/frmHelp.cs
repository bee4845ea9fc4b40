/*
 * Shows a read-only help window holding one bracketed section of a text file that sits in the
 * assembly's folder. ShowVeltaRioHelp collects the lines under the header that matches the form
 * name, then shows the window without blocking.
 */
#region Using Directives

using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

#endregion

namespace TALRARA
{
    partial class frmHelp : Form
    {
        #region Constants

        private const string HELPFILE = "GWMHelp.txt";

        #endregion

        #region Constructors

        internal frmHelp()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the section of the help file beside the program headed [formName].
        /// </summary>
        internal void ShowVeltaRioHelp(string formName)
        {
            StringBuilder section = new StringBuilder();
            bool inSection = false;

            foreach (string line in File.ReadAllLines(Path.Combine(Path.GetDirectoryName(typeof(frmHelp).Assembly.Location), HELPFILE)))
            {
                if (line.StartsWith("["))
                {
                    // Any line starting with '[' ends the current section, and a later header with
                    // the same name starts collecting again, so repeated sections are joined in
                    // file order.
                    inSection = line.Trim() == "[" + formName + "]";
                }
                else if (inSection)
                {
                    section.AppendLine(line);
                }
            }

            Text = "Help";
            // Trim removes blank lines around the section. If no header matches, the box is left
            // empty.
            txtHelp.Text = section.ToString().Trim();
            Show();
        }

        #endregion
    }
}

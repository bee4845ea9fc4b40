/*
 * Builds a summary request for the picked payment-cycle date, writes it to a file, posts it with
 * the keyed credentials and loads the reply, each step gating the next. A loaded reply is first
 * stored through modTransSum and then printed one repair order at a time. Print All needs no
 * credentials and prints the summaries of the picked processed-date range. Both print paths end in
 * Print, which attaches the page handler and hands the document to FormManager.
 */
#region Using Directives

using System;
using System.Drawing.Printing;
using System.Windows.Forms;

using TALRARA.Common;
using TALRARA.Communications;

#endregion

namespace TALRARA.Claim.Send
{
    /// <summary>
    /// Requests the transaction summary for a payment cycle, stores and prints it; prints the
    /// summaries of a date range.
    /// </summary>
    partial class FrmTransSum : Form
    {
        #region Constructors

        internal FrmTransSum()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// A null document from PrintOrPreview is skipped, so nothing prints; otherwise the page
        /// handler is attached before the document is handed over, so its pages get drawn.
        /// </summary>
        private void Print(PrintDocument document, PrintPageEventHandler printPage)
        {
            if (document == null)
                return;
            document.PrintPage += printPage;
            FormManager.PrintDocument(document, this);
        }

        /// <summary>
        /// One print per repair order, the way printTransSum lays out a page.
        /// </summary>
        private void PrintSummary(clsRTransSum summary)
        {
            // A null array at any level counts as empty, so a summary with no advisories,
            // dispositions or repair orders prints nothing. Example: one advisory with two
            // dispositions holding three and one repair orders gives four prints.
            foreach (ServiceProcessingAdvisory advisory in summary.ServiceAdvisory ?? new ServiceProcessingAdvisory[0])
            {
                foreach (Disposition disposition in advisory.Dispositions ?? new Disposition[0])
                {
                    foreach (RepairOrderResponse ro in disposition.RepairOrder ?? new RepairOrderResponse[0])
                    {
                        printTransSum print = new printTransSum();
                        print.BAC = advisory.BAC;
                        print.ProcessedDate = disposition.ProcessDate;
                        print.CreateColomns();
                        print.TransList.Rows.Add(ro.JobCardNum, ro.ROOpenedDate, ro.Vin, ro.Odometer);
                        Print(print.PrintOrPreview(CacheManager.PrintPreview.Print), print.PrtDocPrintPage);
                    }
                }
            }
        }

        #endregion

        #region Events

        private void FrmTransSumLoad(object sender, EventArgs e)
        {
            FormManager.CenterForm(this);
        }

        private void TxtCredentialsTextChanged(object sender, EventArgs e)
        {
            // Both fields must be non-empty; text of only spaces still counts as filled.
            btnRequest.Enabled = txtUserName.Text != string.Empty && txtPassword.Text != string.Empty;
        }

        private void BtnRequestClick(object sender, EventArgs e)
        {
            clsGSum request = new clsGSum();
            request.AppArea.SenderComponentID = "Dealer Systems - Repair Order";
            request.AppArea.SenderTaskID = "GetServiceProcessingAdvisory";
            request.AppArea.SenderDealerNumberID = GWMConfigManager.Settings.BACCode;
            request.BAC = GWMConfigManager.Settings.BACCode;
            // Sent as zero-padded year-month-day text whatever the user's culture.
            request.SummaryDate = dtpSummaryDate.Value.ToString("yyyy-MM-dd");
            XmlFileNames.VerifyXmlDirectory();
            CacheManager.Username = txtUserName.Text;
            CacheManager.Password = txtPassword.Text;

            clsRTransSum summary = new clsRTransSum();
            // The && chain stops at the first failing step, so a failed post leaves the reply
            // unread and nothing is stored or printed.
            if (request.CreateFile(XmlFileNames.GetSummary)
                && ClsCommunications.Communications(XmlFileNames.GetSummary, XmlFileNames.ReceivedSummary, "GetServiceProcessingAdvisory")
                && summary.LoadFile(XmlFileNames.ReceivedSummary))
            {
                // Stored before printing, so a fault while printing cannot lose the received
                // summary.
                modTransSum.ProcessTransSummary(summary);
                PrintSummary(summary);
            }
        }

        private void BtnPrintAllClick(object sender, EventArgs e)
        {
            printAllSum print = new printAllSum();
            print.BAC = GWMConfigManager.Settings.BACCode;
            // The range ends go as short date strings in the current culture.
            print.ProcessedDate1 = dtpFrom.Value.ToShortDateString();
            print.ProcessedDate2 = dtpTo.Value.ToShortDateString();
            Print(print.PrintOrPreview(CacheManager.PrintPreview.Print), print.PrtDoc_PrintPage);
        }

        #endregion
    }
}

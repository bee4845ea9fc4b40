/*
 * Prints or previews a status report for a list of repair-authorization records, several records
 * per page with a framed border, a title header on page one and a numbered footer on every page.
 * PrintOrPreview checks that records exist and creates the PrintDocument, and PrtDoc_PrintPage
 * works out the margins for each page and hands them to ProcessStatus. ProcessStatus lays out each
 * page and calls the header, footer and PrintJobInfo helpers. The fields StatusIndex, PageNbr and
 * Preview carry state from one page event to the next and are reset once the last page is drawn.
 */
using System;
using System.Text;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Schema;
using PrintPreview = TALRARA.Common.CacheManager.PrintPreview;
namespace TALRARA.PreAuth.Status
{
    /// <summary>
    /// description:  class for GM - GWM Gpa Status request class
    /// </summary>


    internal class printPAStatus
    {
        /// <summary>
        /// Constants
        /// </summary>
        const string LABEL_FONT = "Courier New";
        const string DETAIL_FONT = "Courier New";
        const float DETAIL_FONT_SIZE = 8;

        /// <summary>
        /// Index of the next record to print; ProcessStatus receives this field by ref, so its
        /// updates survive into the next page event.
        /// </summary>
        private int StatusIndex;
        PrintDocument PrintDoc;
        Boolean Preview = false;

        private ClsRPAStatus _summary = new ClsRPAStatus();
        internal ClsRPAStatus summary
        {
            get { return _summary; }
            set { _summary = value; }
        }

        /// <summary>
        /// Returns null when there are no records, so callers must check before printing. Choosing
        /// Print leaves Preview as it was, and only the final page of a run clears it. On an
        /// exception it shows the error and returns whatever PrintDoc currently holds.
        /// </summary>
        internal PrintDocument PrintOrPreview(PrintPreview PVOption)
        {
            try
            {
                if (PVOption == PrintPreview.Preview) { Preview = true; }
                if (_summary.RepairData == null || _summary.RepairData.Length == 0) { return null; }

                // No PrintPage handler is attached here; PrtDoc_PrintPage has the event signature
                // for that role.
                PrintDoc = new PrintDocument();
                PrintDoc.DefaultPageSettings.Landscape = false;
                return PrintDoc;

            }
            catch (Exception exErr)
            {
                MessageBox.Show(exErr.ToString(), "Error");
                return PrintDoc;
            }
        }

        
        /// <summary>
        /// Starting values only: ProcessStatus sets the footer, line and length fields again on
        /// every page.
        /// </summary>
        int _FooterYPos = 794;
        int _LinesYPos = 187;

        Image _Logo = TALRARA.Properties.Resources.Veltario_Sig_H_RGB_OB;
        int PageNbr = 1;
        int LineLength = 790;

        /// <summary>
        /// PaperSize is in hundredths of an inch. For example, portrait letter paper (850 x 1100)
        /// gives RightMargin 825 and BottomMargin 1075. In landscape the width and height are
        /// swapped.
        /// </summary>
        internal void PrtDoc_PrintPage(object sender,
                System.Drawing.Printing.PrintPageEventArgs e)
        {
            int xPos = 0;
            int yPos = 0;

            try
            {
                int LeftMargin = 25;
                int RightMargin = 0;
                int TopMargin = 25;
                int BottomMargin = 0;

                if (e.PageSettings.Landscape)
                {
                    RightMargin = e.PageSettings.PaperSize.Height - 25;
                    BottomMargin = e.PageSettings.PaperSize.Width - 25;
                }
                else
                {
                    RightMargin = e.PageSettings.PaperSize.Width - 25;
                    BottomMargin = e.PageSettings.PaperSize.Height - 25;
                }

                ProcessStatus(e, LeftMargin, RightMargin, TopMargin,
                             BottomMargin, ref yPos, ref xPos, ref StatusIndex);

            }
            catch (Exception exErr)
            {
                MessageBox.Show(exErr.ToString(), "Error");
            }

        }

        /// <summary>
        /// Lays out one page. The frame and its sizes depend on Preview, the header is drawn only
        /// when PageNbr is 1, and the footer is drawn every time. Records are then drawn from
        /// StatusIndex onward while they fit.
        /// </summary>
        private void ProcessStatus(System.Drawing.Printing.PrintPageEventArgs e,
            int LeftMargin, int RightMargin, int TopMargin, int BottomMargin,
            ref int yPos, ref int xPos, ref int StatusIndex)
        {
                // The result replaces _Logo, so this call runs on the stored image again on every
                // page.
                _Logo = modComm.ResizeImage(100, _Logo);

        

                Int32 x = 0;


                Font fntDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE);
                int h;
                // Line height is the rounded font height in page units, with 0 as the fallback if
                // parsing fails. It sets the spacing between record lines and the fit test.
                if (!Int32.TryParse(Math.Round(fntDetail.GetHeight(e.Graphics)).ToString(), out h)) h = 0;


                xPos = LeftMargin;
                yPos = TopMargin;

                Rectangle printingMarginFrame;
                if (Preview)
                {
                    // With the fixed 25 margins this is (20, 20, RightMargin - 10, 1060). For
                    // RightMargin 825 the frame is 815 wide and LineLength becomes 834.
                    printingMarginFrame = new Rectangle(xPos - 5, yPos - 5, RightMargin - 10, 1060);
                    LineLength = RightMargin + 9;
                    _FooterYPos = 1065;

                    // Page one starts its records at 112, below the title and rule; later pages
                    // start at the top margin.
                    if (PageNbr == 1)
                        _LinesYPos = 112;
                    else
                        _LinesYPos = TopMargin;
                }
                else //Printed
                {
                    // Printed output uses a fixed 770-wide frame, whatever the paper size.
                    printingMarginFrame = new Rectangle(20, 20, 770, 1020);
                    LineLength = 790;
                    _FooterYPos = 1015;

                    if (PageNbr == 1)
                        _LinesYPos = 112;
                    else
                        _LinesYPos = TopMargin;
                }

                Pen penFrame = new Pen(Color.Black, 2);
                e.Graphics.DrawRectangle(penFrame, printingMarginFrame);

                // Index of the last record; the loop below runs up to and including it.
                x = _summary.RepairData.Length - 1;

                // PAGE HEADER --------------------------
                if (PageNbr == 1)
                {
                    PrintPageHeader(e, LeftMargin, RightMargin, TopMargin,
                        ref xPos, ref yPos);
                }

                //PAGE FOOTER -------------------
                PrintPageFooter(e, LeftMargin, ref xPos, ref yPos);

                // DETAIL SECTION ------------------------------
                xPos = LeftMargin;
                yPos = _LinesYPos;
                
                e.HasMorePages = false;

                // Each record is drawn only if five line heights still fit above the footer. For
                // example, with h = 13 and yPos = 112, the test is 177 < 1015. Once a record does
                // not fit, HasMorePages is set and the remaining iterations do nothing, so the
                // next page resumes at StatusIndex.
                for (Int32 i = StatusIndex; i <= x; i++)
                {
                    if (!e.HasMorePages)
                    {
                        if (yPos + (5 * h)  < _FooterYPos)
                        {
                            // PrintJobInfo reads the StatusIndex field, which equals i at this
                            // point because the loop starts at StatusIndex and advances together
                            // with it.
                            PrintJobInfo(e, ref xPos, ref yPos, ref i);
                            StatusIndex = i + 1;
                        }
                        else
                        {
                            e.HasMorePages = true;
                        }
                    }
                }

                if (e.HasMorePages)
                {
                    PageNbr++;
                }
                else
                {
                    // After the last page the state is reset, so the same document can be printed
                    // or previewed again from the first record.
                    Preview = false;
                    StatusIndex = 0;
                    PageNbr = 1;
                }


        }


        private void PrintPageHeader(System.Drawing.Printing.PrintPageEventArgs e,
            int LeftMargin, int RightMargin, int TopMargin, ref int xPos, ref int yPos)
        {


            //HEADER
            Font fntNormal = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            Int32 h;
            Int32.TryParse(Math.Round(fntNormal.GetHeight(e.Graphics)).ToString(), out h);

            xPos = LeftMargin;
            yPos = TopMargin;

            // The logo sits 110 units left of the right end of the rule lines.
            e.Graphics.DrawImage(_Logo, LineLength - 110, TopMargin + 2);

            fntNormal = new Font(LABEL_FONT, 18, FontStyle.Bold);
            StringBuilder sb = new StringBuilder("GM - GWM Pre-Repair Authorization Status");
            e.Graphics.DrawString(sb.ToString(), fntNormal, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + 25;

            float startLinesXPos = LeftMargin - 5;
            // The header rule is drawn 7 units above where the records start, at 105 on page one.
            float startLinesYPos = _LinesYPos - 7;
            float endLinesXPos = LineLength;
            float endLinesYPos = _LinesYPos - 7;
            Pen penLine = new Pen(Color.Black, 2);
            e.Graphics.DrawLine(penLine, startLinesXPos, startLinesYPos, endLinesXPos, endLinesYPos);
            yPos = _LinesYPos;
            // END HEADER ---------------
       }

        private void PrintPageFooter(System.Drawing.Printing.PrintPageEventArgs e,
            int LeftMargin, ref int xPos, ref int yPos)
        {
            //FOOTER ------------------
            Pen penLine = new Pen(Color.Black, 2);
            Font fntSmalllFnt = new Font(DETAIL_FONT, 8, FontStyle.Bold);
            xPos = LeftMargin;

            String sPageNbr = PageNbr.ToString();

            Int32 h;
            Int32.TryParse(Math.Round(fntSmalllFnt.GetHeight(e.Graphics)).ToString(), out h);

            // The footer rule and the footer text both start at _FooterYPos, so the text sits just
            // below the rule.
            yPos = _FooterYPos;

            float startLinesXPos = LeftMargin - 5;
            float startLinesYPos = yPos;
            float endLinesXPos = LineLength;
            float endLinesYPos = yPos;

            e.Graphics.DrawLine(penLine, startLinesXPos, startLinesYPos, endLinesXPos, endLinesYPos);

            StringBuilder sb = new StringBuilder("Page No. ");
            // With the fixed-pitch font, padding the page number to 85 characters pushes the date
            // to a fixed column near the right edge.
            sb.Append(sPageNbr.PadRight(85));
            sb.Append(DateTime.Now.ToShortDateString());
            e.Graphics.DrawString(sb.ToString(), fntSmalllFnt, Brushes.Black, xPos, yPos, new StringFormat());

            // END FOOTER ----------------------
        }

        /// <summary>
        /// Draws five label and value rows for the record at StatusIndex, then leaves a two-line
        /// gap. Each record therefore moves yPos down by 7h, for example 91 units when h = 13.
        /// </summary>
        private void PrintJobInfo(System.Drawing.Printing.PrintPageEventArgs e, 
            ref int xPos, ref int yPos, ref int x)
        {

            Font fntNormal = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            Int32 h;
            if (!Int32.TryParse(Math.Round(fntNormal.GetHeight(e.Graphics)).ToString(), out h)) h = 0;
            fntNormal = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);

            StringBuilder sb; 
            StringBuilder sd;
            
            //repeating line for authorization number
            sb = new StringBuilder("Pre-Authorization Number: ".PadLeft(30));
            // Each label is right-aligned within 30 characters and drawn in bold. Its value is
            // drawn in regular weight at the same point after 30 spaces, so in the fixed-pitch
            // font the value starts in column 31, just after the label.
            e.Graphics.DrawString(sb.ToString(), fntNormal, Brushes.Black, xPos, yPos, new StringFormat());
            fntNormal = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sd = new StringBuilder(string.Empty.PadRight(30));
            sd.Append(_summary.RepairData[StatusIndex].AuthorizationNum);
            e.Graphics.DrawString(sd.ToString(), fntNormal, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + h;

            // repeating line for RONumber
            fntNormal = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sb = new StringBuilder("Job Card Number: ".PadLeft(30));
            e.Graphics.DrawString(sb.ToString(), fntNormal, Brushes.Black, xPos, yPos, new StringFormat());
            fntNormal = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sd = new StringBuilder(string.Empty.PadRight(30));
            sd.Append(_summary.RepairData[StatusIndex].RONum);
            e.Graphics.DrawString(sd.ToString(), fntNormal, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + h;


            // repeating line for ROOpenDate
            fntNormal = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sb = new StringBuilder("Job Card Opened Date: ".PadLeft(30));
            e.Graphics.DrawString(sb.ToString(), fntNormal, Brushes.Black, xPos, yPos, new StringFormat());
            fntNormal = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sd = new StringBuilder(string.Empty.PadRight(30));
            sd.Append(_summary.RepairData[StatusIndex].ROOpenDate);
            e.Graphics.DrawString(sd.ToString(), fntNormal, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + h;




            // repeating line for VIN
            fntNormal = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            // For example, "VIN: " is padded to 25 spaces followed by the label.
            sb = new StringBuilder("VIN: ".PadLeft(30));
            e.Graphics.DrawString(sb.ToString(), fntNormal, Brushes.Black, xPos, yPos, new StringFormat());
            fntNormal = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sd = new StringBuilder(string.Empty.PadRight(30));
            sd.Append(_summary.RepairData[StatusIndex].VIN);
            e.Graphics.DrawString(sd.ToString(), fntNormal, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + h;


            // repeating line for StatusText
            fntNormal = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sb = new StringBuilder("Status: ".PadLeft(30));
            e.Graphics.DrawString(sb.ToString(), fntNormal, Brushes.Black, xPos, yPos, new StringFormat());
            fntNormal = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sd = new StringBuilder(string.Empty.PadRight(30));
            sd.Append(_summary.RepairData[StatusIndex].StatusText);
            e.Graphics.DrawString(sd.ToString(), fntNormal, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + h;

            yPos = yPos + (h * 2);

        }
        }//end print
}//end namespace

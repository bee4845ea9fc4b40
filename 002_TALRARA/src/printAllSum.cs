/*
 * Builds a landscape print report of transaction counts and line details for one BAC over a range
 * of process dates. PrintOrPreview runs five SQL queries that fill a totals table and four status
 * tables, then hands back a new PrintDocument; PrtDoc_PrintPage is the page handler that draws
 * each page from those tables. Page one carries a title, a BAC line and a counts row, then the
 * Accepted, Unaccepted, Rejected and Pending sections follow in that order. Per-section row
 * indexes, running amount totals, the page number and the preview flag stay in fields between page
 * calls, so one print job can span many pages. When the last page is done, that state goes back to
 * its starting values.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using System.Windows;
using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using PrintPreview = TALRARA.Common.CacheManager.PrintPreview;

namespace TALRARA
{
    /// <summary>
    /// Holds the query results and pagination state for one report; set BAC, ProcessedDate1 and
    /// ProcessedDate2, call PrintOrPreview, then let PrtDoc_PrintPage run once per page.
    /// </summary>
    internal class printAllSum
    {
        #region Data 
        private string _BAC;
        /// <summary>
        /// Start of the process-date range, passed as a VarChar parameter to the low end of each
        /// BETWEEN.
        /// </summary>
        private string _ProcessedDate1;
        /// <summary>
        /// End of the process-date range, passed as a VarChar parameter to the high end of each
        /// BETWEEN.
        /// </summary>
        private string _ProcessedDate2;
        /// <summary>
        /// Holds the result of the counts query; only row 0 is ever read, for the five count
        /// columns.
        /// </summary>
        private DataTable _TotalsList = new DataTable();
        /// <summary>
        /// The tables are created once with the instance, and the Fill calls add rows to whatever
        /// they already hold.
        /// </summary>
        private DataTable _AcceptedList = new DataTable();
        private DataTable _PendingList = new DataTable();
        private DataTable _RejectedList = new DataTable();
        private DataTable _UnacceptedList = new DataTable();
        /// <summary>
        /// Index of the next Accepted row to print; it lives in a field so the next page call
        /// resumes where this page stopped.
        /// </summary>
        private int _AcceptedIndex = 0;
        private int _PendingIndex = 0;
        private int _RejectedIndex = 0;
        private int _UnacceptedIndex = 0;
        /// <summary>
        /// Y of the footer rule and the bottom limit for body rows; ProcessStatus sets it again on
        /// every page.
        /// </summary>
        private int _FooterYPos = 794;
        /// <summary>
        /// Y of the rule under the page header; ProcessStatus sets it on every page and
        /// PrintPageHeader moves yPos to it.
        /// </summary>
        private int _LinesYPos = 187;
        /// <summary>
        /// Logo drawn in the page header and the totals block; ProcessStatus replaces it with a
        /// resized copy on each page.
        /// </summary>
        private Image _Logo = Properties.Resources.Veltario_Sig_H_RGB_OB;
        /// <summary>
        /// Width the timestamp is left-padded to in the footer, which pushes it right of the page
        /// number in the fixed-width font.
        /// </summary>
        private int _DatePad = 90;
        /// <summary>
        /// Running sums for the section now printing; they grow across pages and go back to zero
        /// once that section's Totals line is drawn.
        /// </summary>
        private decimal _ApprovedAmtTotal = 0;
        private decimal _PartsAmtTotal = 0;
        private decimal _LaborAmtTotal = 0;
        private decimal _NetItemAmtTotal = 0;
        private decimal _TBFTotal = 0;

        //Report Layout Variables
        private int PageNbr = 1;
        private float DETAIL_FONT_SIZE = 8;
        private float HEADER_FONT_SIZE = 14;
        private float TITLE_FONT_SIZE = 18;
        /// <summary>
        /// Right end of the horizontal rules and the zebra bands, and the anchor for the logo
        /// position; ProcessStatus recomputes it each page.
        /// </summary>
        private int LineLength = 790;
        /// <summary>
        /// Both fonts are fixed-width, which the column layout needs because it aligns columns by
        /// padding strings to character counts.
        /// </summary>
        private String LABEL_FONT = "Courier New";
        private String DETAIL_FONT = "Courier New";
        #endregion
        #region Private Methods        

        /// <summary>
        /// Loads all report data and returns a new landscape PrintDocument; with
        /// PrintPreview.Preview the preview layout is used until the job's last page resets the
        /// flag.
        /// </summary>
        internal PrintDocument PrintOrPreview(PrintPreview PVOption)
        {
            try
            {
                // Preview picks the geometry that ProcessStatus uses for the frame, rules, footer
                // and date padding.
                if (PVOption == PrintPreview.Preview)
                {
                    Preview = true;
                }
                // All five queries run here, before any page is drawn, so the page handler works
                // only from the filled tables.
                FillLists();
                if ((this._TotalsList != null) && (this._TotalsList.Rows.Count < 0))
                {
                    return null;
                }
                // Landscape is set on the document defaults, so e.PageSettings.Landscape is true
                // in the page handler and the margins are taken from swapped paper sides.
                PrintDoc = new PrintDocument();
                PrintDoc.DefaultPageSettings.Landscape = true;
                return PrintDoc;
            }
            catch (Exception ex)
            {
                // On an exception the error is shown and the PrintDoc field is returned as it
                // stands, which is null if no document was created before.
                MessageBox.Show(ex.ToString(), "Error");
                return PrintDoc;
            }
        }

        //Report Print Page Event
        internal void PrtDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Both positions are passed by ref through ProcessStatus into every drawing helper,
            // which move them down the page as they draw.
            int yPos = 0;
            int xPos = 0;
            try
            {
                Pen blackPen = new Pen(Color.Black, 2);
                Font font = new Font(DETAIL_FONT, DETAIL_FONT_SIZE);
                
                // Margins are in the print coordinate units of hundredths of an inch, 25 from each
                // edge.
                int LeftMargin = 25;
                int RightMargin;
                int TopMargin = 25;
                int BottomMargin;
                // PaperSize always gives portrait sizes, so landscape swaps them; for 850 x 1100
                // paper this gives BottomMargin 825 and RightMargin 1075.
                if (e.PageSettings.Landscape)
                {
                    BottomMargin = e.PageSettings.PaperSize.Width - 25;
                    RightMargin = e.PageSettings.PaperSize.Height - 25;
                }
                else 
                {
                    BottomMargin = e.PageSettings.PaperSize.Height - 25;
                    RightMargin = e.PageSettings.PaperSize.Width - 25;
                }
                // ProcessStatus reads Rows[0] of the totals table, so a page is only drawn when
                // the counts query returned a row; otherwise the page stays blank.
                if (_TotalsList.Rows.Count > 0)
                {
                    ProcessStatus(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref yPos, ref xPos);
                }
            }
            catch (Exception ex)
            {
                // Any drawing error is shown in a message box, which ends this page call without
                // touching HasMorePages.
                MessageBox.Show(ex.ToString(), "Error");
            }
        }

        /// <summary>
        /// Draws one page: it sets the layout values for preview or print, puts header and counts
        /// on page 1 only, fills the page with section rows, adds the footer, and then moves to the
        /// next page or resets state for another run.
        /// </summary>
        private void ProcessStatus(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int yPos, ref int xPos)
        {
            // The logo is resized again on every page call, from the image left by the previous
            // call.
            _Logo = modComm.ResizeImage(100, _Logo);

            int TotalsAccepted = 0;
            int TotalsRejected = 0;
            int TotalsUnaccepted = 0;
            int TotalsPending = 0;

            Font fontdata = new Font(DETAIL_FONT, DETAIL_FONT_SIZE);
            int textheight;
            // Rounds the font height in pixels to a whole number, so a height of 12.6 becomes a
            // row step of 13; a failed parse leaves 0.
            if (!int.TryParse(Math.Round((double)fontdata.GetHeight(e.Graphics)).ToString(), out textheight)) { textheight = 0; }

            //the x-start of the report = leftmargin
            xPos = LeftMargin;

            //the y-start of the report = TopMargin
            yPos = TopMargin;

            Rectangle PageRec;
            if (Preview == true)
            {
                // Preview frame: with RightMargin 1075 this is 1065 wide, and the rules run to
                // LineLength 1084.
                PageRec = new Rectangle(xPos - 5, yPos - 5, RightMargin - 10, BottomMargin - TopMargin + 10);
                LineLength = RightMargin + 9;
                _FooterYPos = 794;
                // On page 1 the header rule and the start of the counts block sit at Y 112; later
                // pages have no header and start at the top margin.
                if (PageNbr == 1)
                {
                    _LinesYPos = 112;
                }
                else
                {
                    _LinesYPos = TopMargin;
                }
                _DatePad = 140;
            }
            else 
            {
                // Print frame is 770 high, and with RightMargin 1075 it is 1035 wide; the rules
                // run to 1075 - 25 + 5 = 1055 and the footer rule sits at Y 770.
                PageRec = new Rectangle(xPos - 5, yPos - 5, RightMargin - LeftMargin - 15, 770);
                LineLength = RightMargin - LeftMargin + 5;
                _FooterYPos = 770;
                if (PageNbr == 1)
                {
                    _LinesYPos = 112;
                }
                else
                {
                    _LinesYPos = TopMargin;
                }
                _DatePad = 135;
            }
            
            Pen recPen = new Pen(Color.Black, 2);
            
            //Draw Outer Rectange around entire report
            e.Graphics.DrawRectangle(recPen, PageRec);

            // The header and the counts block are drawn on the first page only; later pages start
            // their rows straight at the top margin.
            if (PageNbr == 1)
            {
                //Page Header
                PrintPageHeader(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos);
                PrintTotals(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos);
            }
            
            //Inner Body Data
            xPos = LeftMargin;
            // Cleared before the sections so that only PrintLines can raise it, when a heading
            // block or a row does not fit above the footer.
            e.HasMorePages = false;

            // A section is printed only if its count from the totals row is above zero and its
            // list still has unprinted rows; a non-numeric count counts as zero.
            if (int.TryParse(_TotalsList.Rows[0]["ROsAccepted"].ToString(), out TotalsAccepted) == false) { TotalsAccepted = 0; }
            if (TotalsAccepted > 0)
            {
                if (_AcceptedIndex < _AcceptedList.Rows.Count)
                {
                    // PrintLines advances _AcceptedIndex by ref, so the next page resumes at the
                    // first row that did not fit.
                    PrintLines(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, "Accepted Transaction Detail", _AcceptedList, ref _AcceptedIndex);
                }
            }
            if (int.TryParse(_TotalsList.Rows[0]["ROsUnaccepted"].ToString(), out TotalsUnaccepted) == false) { TotalsUnaccepted = 0; }
            if (TotalsUnaccepted > 0)
            {
                if (_UnacceptedIndex < _UnacceptedList.Rows.Count)
                {
                    // Sections are drawn in the same order as the counts columns; a later section
                    // gets rows on this page only while HasMorePages is still false.
                    PrintLines(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, "Unaccepted Transaction Detail", _UnacceptedList, ref _UnacceptedIndex);
                }
            }
            if (int.TryParse(_TotalsList.Rows[0]["ROsRejected"].ToString(), out TotalsRejected) == false) { TotalsRejected = 0; }
            if (TotalsRejected > 0)
            {
                if (_RejectedIndex < _RejectedList.Rows.Count)
                {
                    PrintLines(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, "Rejected Transaction Detail", _RejectedList, ref _RejectedIndex);
                }
            }
            if (int.TryParse(_TotalsList.Rows[0]["ROsPending"].ToString(), out TotalsPending) == false) { TotalsPending = 0; }
            if (TotalsPending > 0)
            {
                if (_PendingIndex < _PendingList.Rows.Count)
                {
                    PrintLines(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos, "Pending Transaction Detail", _PendingList, ref _PendingIndex);
                }
            }
            //Page Footer
            PrintPageFooter(e, LeftMargin, RightMargin, TopMargin, BottomMargin, ref xPos, ref yPos);

            //Print Remaining Pages
            if (e.HasMorePages)
            {
                // More pages remain, so the number rises and the section indexes are left where
                // they stopped for the next call.
                PageNbr++;
            }
            else
            {
                // Last page done: preview mode, page number and all four row indexes are reset so
                // the same instance can preview and then print from the start.
                Preview = false;
                PageNbr = 1;
                _AcceptedIndex = 0;
                _PendingIndex = 0;
                _RejectedIndex = 0;
                _UnacceptedIndex = 0;
            }
        }

        /// <summary>
        /// Draws the page-1 title with the date range, the BAC line and a rule, then leaves yPos at
        /// _LinesYPos for the counts block.
        /// </summary>
        private void PrintPageHeader(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos)
        {
            Font fontdata = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            int textheight; 
            if (!int.TryParse(Math.Round((double)fontdata.GetHeight(e.Graphics)).ToString(), out textheight)) { textheight = 0; }

            xPos = LeftMargin;
            yPos = TopMargin;

            // The logo sits 110 units left of the rule's right end, just inside the frame, level
            // with the top margin.
            e.Graphics.DrawImage(_Logo, LineLength - 110, TopMargin + 2);
            fontdata = new Font(LABEL_FONT, TITLE_FONT_SIZE, FontStyle.Bold);

            // The title is the fixed text followed by the raw ProcessedDate1 and ProcessedDate2
            // strings, so dates print in whatever form the caller set.
            StringBuilder sb = new StringBuilder("GM - GWM Transaction Summary for ");
            sb.Append(ProcessedDate1);
            sb.Append(" - ");
            sb.Append(ProcessedDate2);

            e.Graphics.DrawString(sb.ToString(), fontdata, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());
            // The 18-point title takes 25 units plus one detail-row height before the BAC line.
            yPos = yPos + 25;

            yPos = yPos + textheight;
            fontdata = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            // " BAC:" is drawn in bold, and the value is drawn in regular type at the same X after
            // seven blanks, so in the fixed-width font it starts two characters past the label.
            sb = new StringBuilder("BAC:".PadLeft(5));
            e.Graphics.DrawString(sb.ToString(), fontdata, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());
            fontdata = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sb = new StringBuilder(string.Empty.PadRight(7));
            // A null BAC makes PadRight throw, which the catch in PrtDoc_PrintPage reports.
            sb.Append(this._BAC.PadRight(45));
            e.Graphics.DrawString(sb.ToString(), fontdata, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());
            yPos = yPos + textheight;

            // The header rule runs from 5 units left of the margin to LineLength, 7 units above
            // _LinesYPos.
            float x1 = LeftMargin - 5;
            float y1 = _LinesYPos - 7;
            float x2 = LineLength;
            float y2 = _LinesYPos - 7;
            Pen blackPen = new Pen(Color.Black, 2);
            e.Graphics.DrawLine(blackPen, x1, y1, x2, y2);
            yPos = yPos + 4;
            // yPos is set to _LinesYPos whatever the text above used, so the counts block always
            // starts at the same Y on page 1.
            yPos = _LinesYPos;
        }

        /// <summary>
        /// Draws the rule at _FooterYPos and, under it on the same Y, the page number followed by
        /// the current local date and time.
        /// </summary>
        private void PrintPageFooter(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos)
        {
            float x1, y1, x2, y2;

            Pen blackPen = new Pen(Color.Black, 2);

            Font fontdata = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);

            xPos = LeftMargin;

            string pageCount = PageNbr.ToString();

            int textheight;
            if (!int.TryParse(Math.Round((double)fontdata.GetHeight(e.Graphics)).ToString(), out textheight)) { textheight = 0; }

            // The footer always sits at the fixed _FooterYPos from ProcessStatus, not below the
            // last row, so every page has it in the same place.
            yPos = _FooterYPos;
            x1 = LeftMargin - 5;
            y1 = yPos;
            x2 = LineLength;
            y2 = yPos;

            e.Graphics.DrawLine(blackPen, x1, y1, x2, y2);

            StringBuilder sb = new StringBuilder("Page No. ");
            sb.Append(pageCount);

            // DateTime.Now uses the current culture's default format, and padding to _DatePad
            // characters right-aligns it within that width; text longer than the pad is not cut.
            sb.Append(DateTime.Now.ToString().PadLeft(_DatePad));
            e.Graphics.DrawString(sb.ToString(), fontdata, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());
        }

        /// <summary>
        /// Draws the counts block under the page header: a heading, five 27-character label
        /// columns, the five values from totals row 0, and a rule.
        /// </summary>
        private void PrintTotals(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos)
        {
            float x1, y1, x2, y2;
            Pen blackPen = new Pen(Color.Black, 2);
            //Header Title
            Font fontdata = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);

            int textheight;
            if (!int.TryParse(Math.Round((double)fontdata.GetHeight(e.Graphics)).ToString(), out textheight)) { textheight = 0; }

            //Logo
            e.Graphics.DrawImage(_Logo, LineLength - 77, TopMargin + 2);

            fontdata = new Font(LABEL_FONT, HEADER_FONT_SIZE, FontStyle.Bold);

            StringBuilder sb = new StringBuilder("Transaction Summary Counts");
            e.Graphics.DrawString(sb.ToString(), fontdata, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());
            // The 14-point heading takes 20 units before the labels.
            yPos = yPos + 20;

            fontdata = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            // Each label is padded to 27 characters so the value row below lines up under it in
            // the fixed-width font.
            sb = new StringBuilder("Transactions Processed".PadRight(27));
            sb.Append("Transactions Accepted".PadRight(27));
            sb.Append("Transactions Unaccepted".PadRight(27));
            sb.Append("Transactions Rejected".PadRight(27));
            sb.Append("Transactions Pending".PadRight(27));
            e.Graphics.DrawString(sb.ToString(), fontdata, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());
            yPos = yPos + textheight;

            fontdata = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            // Values are taken as stored in the row and padded to the same 27 characters; a value
            // longer than 27 would push the later columns right.
            sb = new StringBuilder(_TotalsList.Rows[0]["ROsProcessed"].ToString().PadRight(27));
            sb.Append(_TotalsList.Rows[0]["ROsAccepted"].ToString().PadRight(27));
            sb.Append(_TotalsList.Rows[0]["ROsUnaccepted"].ToString().PadRight(27));
            sb.Append(_TotalsList.Rows[0]["ROsRejected"].ToString().PadRight(27));
            sb.Append(_TotalsList.Rows[0]["ROsPending"].ToString().PadRight(27));
            e.Graphics.DrawString(sb.ToString(), fontdata, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());
            yPos = yPos + textheight;

            x1 = LeftMargin - 5;
            y1 = yPos;
            x2 = LineLength;
            y2 = yPos;
            e.Graphics.DrawLine(blackPen, x1, y1, x2, y2);
            // Leaves 4 units between the rule and the first section title.
            yPos = yPos + 4;
        }

        /// <summary>
        /// Prints rows of one status table from LineIndex onward until the footer is reached, then
        /// the section's Totals line and a closing rule once all rows are out; LineIndex is updated
        /// by ref so the next page resumes there.
        /// </summary>
        private void PrintLines(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin, int RightMargin, int TopMargin, int BottomMargin, ref int xPos, ref int yPos, string SectionTitle, DataTable LinesTable, ref int LineIndex)
        {
            float x1, y1, x2, y2;
            Pen blackPen = new Pen(Color.Black, 2);

            Font fontdata = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);

            int textheight;
            if (!int.TryParse(Math.Round((double)fontdata.GetHeight(e.Graphics)).ToString(), out textheight)) { textheight = 0; }

            //Field Headings
            Rectangle blackBand;
            // Width of each zebra band, from 4 units left of the margin to 1 unit short of
            // LineLength.
            int width = LineLength - LeftMargin + 3;
            // The section title and the two heading lines are drawn only before the first row, so
            // pages that continue a section show rows without headings.
            if (LineIndex == 0)
            {
                // The title block needs 20 units plus three row heights above the footer; with
                // textheight 13 and footer 770 it fits while yPos is below 711.
                if ((yPos + 20 + (textheight*3)) < _FooterYPos)
                {
                    fontdata = new Font(LABEL_FONT, HEADER_FONT_SIZE, FontStyle.Bold);

                    StringBuilder sb = new StringBuilder(SectionTitle);
                    e.Graphics.DrawString(sb.ToString(), fontdata, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());
                    yPos = yPos + 20;

                    fontdata = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
                    sb = new StringBuilder("Job".PadRight(13));
                    sb.Append("Job Card".PadRight(12));
                    sb.Append("Line #".PadRight(8));
                    sb.Append("Labor".PadRight(7));
                    sb.Append("VIN".PadRight(20));
                    sb.Append("Trans".PadRight(7));
                    sb.Append("Amount".PadRight(15));
                    sb.Append("Labor".PadRight(15));
                    sb.Append("Parts".PadRight(15));
                    sb.Append("Net Item".PadRight(15));
                    sb.Append("Total Before".PadRight(15));
                    e.Graphics.DrawString(sb.ToString(), fontdata, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());
                    yPos = yPos + textheight;

                    fontdata = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
                    sb = new StringBuilder("Card".PadRight(13));
                    sb.Append("Date".PadRight(12));
                    sb.Append("".PadRight(8));
                    sb.Append("Op".PadRight(7));
                    sb.Append("".PadRight(20));
                    sb.Append("Type".PadRight(7));
                    sb.Append("Paid".PadRight(15));
                    sb.Append("Paid".PadRight(15));
                    sb.Append("Paid".PadRight(15));
                    sb.Append("Paid".PadRight(15));
                    sb.Append("Tax".PadRight(20));
                    e.Graphics.DrawString(sb.ToString(), fontdata, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());
                    yPos = yPos + textheight;
                }
                else
                {
                    // No room for the heading block: the section waits for the next page and, with
                    // HasMorePages set, the loop below draws nothing.
                    e.HasMorePages = true;
                }
            }

            //Inner Body Data
            for (int x = LineIndex; x <= LinesTable.Rows.Count - 1; x++)
            {
                // Once any check on this page has raised HasMorePages, the remaining loop passes
                // draw nothing and LineIndex stays at the first row not printed.
                if (!e.HasMorePages)
                {
                    DateTime RODateTime = new DateTime();
                    decimal ApprovedAmt = 0;
                    decimal LaborAmt  = 0;
                    decimal PartsAmt = 0;
                    decimal OtherAmt = 0;
                    decimal TotalBeforeTax = 0;
                    
                    // Unparsable fields fall back to DateTime's default value and zero amounts, so
                    // a bad value prints as that default instead of stopping the page.
                    if (!DateTime.TryParse(LinesTable.Rows[x]["ROOpenDate"].ToString(), out RODateTime)) { RODateTime = new DateTime(); }
                    if (!decimal.TryParse(LinesTable.Rows[x]["ApprovedAmt"].ToString(), out ApprovedAmt)) { ApprovedAmt = 0; }
                    if (!decimal.TryParse(LinesTable.Rows[x]["LaborAmt"].ToString(), out LaborAmt)) { LaborAmt = 0; }
                    if (!decimal.TryParse(LinesTable.Rows[x]["PartsAmt"].ToString(), out PartsAmt)) { PartsAmt = 0; }
                    if (!decimal.TryParse(LinesTable.Rows[x]["OtherAmt"].ToString(), out OtherAmt)) { OtherAmt = 0; }
                    // Total before tax is labor plus parts plus the other amount; ApprovedAmt is
                    // not part of it, so 100 + 50.25 + 10 gives 160.25.
                    TotalBeforeTax = LaborAmt + PartsAmt + OtherAmt;

                    // A row is drawn only if two row heights still fit above the footer; otherwise
                    // the page is marked as having more pages.
                    if ((yPos + (textheight * 2)) < _FooterYPos)
                    {
                        //ROW - Variable
                        if (x % 2 == 0)  //zebra stripping
                        {
                            // Rows with an even table index (0, 2, 4 ...) get a light gray band
                            // behind the text, so the banding stays tied to the table row across
                            // page breaks.
                            Pen pen = new Pen(Color.LightGray, 1);
                            blackBand = new Rectangle(LeftMargin - 4, yPos, width, textheight);
                            e.Graphics.DrawRectangle(pen, blackBand);
                            e.Graphics.FillRectangle(Brushes.LightGray, blackBand);
                        }

                        fontdata = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
                        StringBuilder sb = new StringBuilder(LinesTable.Rows[x]["RONum"].ToString().PadRight(13));
                        sb.Append(RODateTime.ToShortDateString().PadRight(12));
                        sb.Append(LinesTable.Rows[x]["JobNum"].ToString().PadRight(8));
                        sb.Append(LinesTable.Rows[x]["LaborOp"].ToString().PadRight(9));
                        sb.Append(LinesTable.Rows[x]["VIN"].ToString().PadRight(20));
                        sb.Append(LinesTable.Rows[x]["ClaimType"].ToString().PadRight(7));
                        // The format gives group separators, two decimals and at least two integer
                        // digits: 5 prints as 05.00 and 1234.5 as 1,234.50, right-aligned in 13
                        // characters and padded to 15.
                        sb.Append(String.Format("{0:0,0.00}", ApprovedAmt).PadLeft(13).PadRight(15));
                        sb.Append(String.Format("{0:0,0.00}", LaborAmt).PadLeft(13).PadRight(15));
                        sb.Append(String.Format("{0:0,0.00}", PartsAmt).PadLeft(13).PadRight(15));
                        sb.Append(String.Format("{0:0,0.00}", OtherAmt).PadLeft(13).PadRight(15));
                        sb.Append(String.Format("{0:0,0.00}", TotalBeforeTax).PadLeft(13).PadRight(20));
                        e.Graphics.DrawString(sb.ToString(), fontdata, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());
                        yPos = yPos + textheight;

                        // Records the next row to print only after this one is drawn, so a row
                        // that did not fit is printed first on the next page.
                        LineIndex = x + 1;

                        // The sums grow only for drawn rows and stay in fields, so a section split
                        // across pages still totals all of its rows.
                        _ApprovedAmtTotal = _ApprovedAmtTotal + ApprovedAmt;
                        _LaborAmtTotal = _LaborAmtTotal + LaborAmt;
                        _PartsAmtTotal = _PartsAmtTotal + PartsAmt;
                        _NetItemAmtTotal = _NetItemAmtTotal + OtherAmt;
                        _TBFTotal = _TBFTotal + TotalBeforeTax;
                    }
                    else
                    {
                        e.HasMorePages = true;
                    }
                }
            }
            // The Totals line appears only when every row of the section is out, the table is not
            // empty, and one more row height fits above the footer.
            if ((LineIndex == LinesTable.Rows.Count) && (LinesTable.Rows.Count > 0) && ((yPos + textheight) < _FooterYPos))
            {
                fontdata = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
                // The label is padded to 67 characters, the width of the heading columns before
                // Amount (13 + 12 + 8 + 7 + 20 + 7), and the sums use the same 13 and 15 widths as
                // the rows.
                StringBuilder sb = new StringBuilder("Totals".PadRight(67));
                sb.Append(String.Format("{0:0,0.00}", this._ApprovedAmtTotal).PadLeft(13).PadRight(15));
                sb.Append(String.Format("{0:0,0.00}", this._LaborAmtTotal).PadLeft(13).PadRight(15));
                sb.Append(String.Format("{0:0,0.00}", this._PartsAmtTotal).PadLeft(13).PadRight(15));
                sb.Append(String.Format("{0:0,0.00}", this._NetItemAmtTotal).PadLeft(13).PadRight(15));
                sb.Append(String.Format("{0:0,0.00}", this._TBFTotal).PadLeft(13).PadRight(20));
                e.Graphics.DrawString(sb.ToString(), fontdata, Brushes.Black, (float)xPos, (float)yPos, new StringFormat());
                yPos = yPos + textheight;
                // The sums return to zero after being printed, so the next section starts its
                // totals from nothing.
                this._ApprovedAmtTotal = 0;
                this._LaborAmtTotal = 0;
                this._PartsAmtTotal = 0;
                this._NetItemAmtTotal = 0;
                this._TBFTotal = 0;
            }

            // The closing rule needs four row heights of room, a stricter limit than the Totals
            // line, so near the footer a section may end with totals and no rule.
            if ((LineIndex == LinesTable.Rows.Count) && (LinesTable.Rows.Count > 0) && ((yPos + (textheight * 4)) < _FooterYPos))
            {
                x1 = LeftMargin - 5;
                y1 = yPos;
                x2 = LineLength;
                y2 = yPos;
                e.Graphics.DrawLine(blackPen, x1, y1, x2, y2);
                yPos = yPos + 4;
            }
        }

        #region Collection Fill Methods
        /// <summary>
        /// Runs the five queries one after another, each with its own connection; a failure in one
        /// is passed to modComm.HandleException and the rest still run.
        /// </summary>
        private void FillLists()
        {
            FillTotalsList();
            FillAcceptedList();
            FillUnacceptedList();
            FillRejectedList();
            FillPendingList();
        }

        /// <summary>
        /// Fills the totals table with the processed count and the four status counts for the BAC
        /// and date range.
        /// </summary>
        private void FillTotalsList()
        {
            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                conn.Open();
                // Each count is a subquery tied to the outer BAC; Accepted counts every joined
                // row, while the other three count distinct RONum, JobNum and Status triples.
                // Since every column depends only on the BAC, DISTINCT reduces the
                // TransactionSummary matches to one row, and no match gives no row.
                SqlCommand cmd = new SqlCommand("SELECT DISTINCT " + 
                                                      "(SELECT COUNT(tsl.JobNum) FROM TransSumLine as tsl " +
                                                      "WHERE tsl.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 AND tsl.BAC = ts.BAC) " +
                                                      "as ROsProcessed, " +
                                                      "(SELECT COUNT (*) FROM (SELECT dr.RONum, dr.JobNum, dr.Status " +
                                                      "FROM TransSumLine as tsl, DispositionReasons as dr " +
                                                      "WHERE dr.ProcessDate = tsl.ProcessDate AND dr.BAC = tsl.BAC " +
                                                      "AND dr.RONum = tsl.RONum AND dr.JobNum = tsl.JobNum " +
                                                      "AND dr.ROOpenDate = tsl.ROOpenDate AND dr.OEMClaimNumber = tsl.OEMClaimNumber " +
                                                      "AND dr.OEMVersionNumber = tsl.OEMVersionNumber " +
                                                      "AND (dr.Status = 'Accepted and Paid' OR dr.Status = 'Accepted') " +
                                                      "AND tsl.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 AND tsl.BAC = ts.BAC) " +
                                                      "as AcceptedTable) as ROsAccepted, " +
                                                      "(SELECT COUNT (*) FROM (SELECT DISTINCT dr.RONum, dr.JobNum, dr.Status " +
                                                      "FROM TransSumLine as tsl, DispositionReasons as dr " +
                                                      "WHERE dr.ProcessDate = tsl.ProcessDate AND dr.BAC = tsl.BAC AND dr.RONum = tsl.RONum " +
                                                      "AND dr.JobNum = tsl.JobNum AND dr.ROOpenDate = tsl.ROOpenDate " +
                                                      "AND dr.OEMClaimNumber = tsl.OEMClaimNumber AND dr.OEMVersionNumber = tsl.OEMVersionNumber " +
                                                      "AND dr.Status = 'Unaccepted' AND tsl.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 " +
                                                      "AND tsl.BAC = ts.BAC) " +
                                                      "as UnacceptedTable) as ROsUnaccepted, " +
                                                      "(SELECT COUNT (*) FROM (SELECT DISTINCT dr.RONum, dr.JobNum, dr.Status " +
                                                      "FROM TransSumLine as tsl, DispositionReasons as dr " +
                                                      "WHERE dr.ProcessDate = tsl.ProcessDate AND dr.BAC = tsl.BAC AND dr.RONum = tsl.RONum " +
                                                      "AND dr.JobNum = tsl.JobNum AND dr.ROOpenDate = tsl.ROOpenDate " +
                                                      "AND dr.OEMClaimNumber = tsl.OEMClaimNumber AND dr.OEMVersionNumber = tsl.OEMVersionNumber " +
                                                      "AND dr.Status = 'Rejected' AND tsl.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 AND " +
                                                      "tsl.BAC = ts.BAC) " +
                                                      "as RejectedTable) as ROsRejected, " +
                                                      "(SELECT COUNT (*) FROM (SELECT DISTINCT dr.RONum, dr.JobNum, dr.Status " +
                                                      "FROM TransSumLine as tsl, DispositionReasons as dr " +
                                                      "WHERE dr.ProcessDate = tsl.ProcessDate AND dr.BAC = tsl.BAC AND dr.RONum = tsl.RONum " +
                                                      "AND dr.JobNum = tsl.JobNum AND dr.ROOpenDate = tsl.ROOpenDate " +
                                                      "AND dr.OEMClaimNumber = tsl.OEMClaimNumber AND dr.OEMVersionNumber = tsl.OEMVersionNumber " +
                                                      "AND (dr.Status = 'Pending' OR dr.Status = 'Pending Invoice Verification') " +
                                                      "AND tsl.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 AND tsl.BAC = ts.BAC) " +
                                                      "as PendingTable) as ROsPending " +
                                                      "FROM TransactionSummary as ts WHERE ts.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 " +
                                                      "AND ts.BAC = @BAC", conn);
                // The BAC goes in as VarChar 11 and both dates as VarChar 25, as parameters and
                // not as text joined into the SQL.
                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, this._BAC));
                cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE1", SqlDbType.VarChar, 25, this._ProcessedDate1));
                cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE2", SqlDbType.VarChar, 25, this._ProcessedDate2));
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                // The adapter opens and reads on the already open connection; the finally block
                // closes it whether or not Fill succeeds.
                sda.Fill(this._TotalsList);

            }
            catch (Exception ex)
            {
                // Errors are passed to the shared handler with the caption "Print Summary", and
                // the table is left with whatever it already held.
                modComm.HandleException(ex, "Print Summary");
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Fills the Accepted list with line details whose disposition is Accepted or Accepted and
        /// Paid, ordered by RONum and JobNum.
        /// </summary>
        private void FillAcceptedList()
        {
            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                conn.Open();
                // This is the only list query without DISTINCT, which matches the non-distinct
                // Accepted count in the totals query.
                SqlCommand cmd = new SqlCommand("SELECT tsl.RONum, tsl.ROOpenDate, tsl.JobNum, tsl.LaborOp, ts.VIN, ts.ClaimType, " +
                                                    "tsl.ApprovedAmt, tsl.LaborAmt, tsl.PartsAmt, tsl.OtherAmt " +
                                                    "FROM TransactionSummary as ts, TransSumLine as tsl, DispositionReasons as dr " +
                                                    "WHERE ts.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 AND tsl.BAC = @BAC " +
                                                    "AND tsl.ProcessDate = ts.ProcessDate " +
                                                    "AND tsl.BAC = ts.BAC AND dr.ProcessDate = tsl.ProcessDate AND tsl.RONum = ts.RONum  " +
                                                    "AND tsl.ROOpenDate = ts.ROOpenDate AND tsl.OEMClaimNumber = ts.OEMClaimNumber " +
                                                    "AND tsl.OEMVersionNumber = ts.OEMVersionNumber AND dr.BAC = tsl.BAC AND dr.RONum = tsl.RONum " +
                                                    "AND dr.JobNum = tsl.JobNum AND dr.ROOpenDate = tsl.ROOpenDate " +
                                                    "AND dr.OEMClaimNumber = tsl.OEMClaimNumber AND dr.OEMVersionNumber = tsl.OEMVersionNumber " +
                                                    "AND (dr.Status = 'Accepted and Paid' OR dr.Status = 'Accepted') ORDER BY RONum, JobNum", conn);
                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, this._BAC));
                cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE1", SqlDbType.VarChar, 25, this._ProcessedDate1));
                cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE2", SqlDbType.VarChar, 25, this._ProcessedDate2));
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                sda.Fill(this._AcceptedList);

            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "Print Summary");
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Fills the Unaccepted list with distinct line details whose disposition status is
        /// Unaccepted.
        /// </summary>
        private void FillUnacceptedList()
        {
            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                conn.Open();
                // The joins tie each summary line to its header row and its disposition row on
                // process date, BAC, RO number, open date, claim number and version; JobNum also
                // links the line to its disposition.
                SqlCommand cmd = new SqlCommand("SELECT DISTINCT tsl.RONum, tsl.ROOpenDate, tsl.JobNum, tsl.LaborOp, ts.VIN, ts.ClaimType, " +
                                                      "tsl.ApprovedAmt, tsl.LaborAmt, tsl.PartsAmt, tsl.OtherAmt " +
                                                      "FROM TransactionSummary as ts, TransSumLine as tsl, DispositionReasons as dr " +
                                                      "WHERE ts.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 AND tsl.BAC = @BAC " +
                                                      "AND tsl.ProcessDate = ts.ProcessDate " +
                                                      "AND tsl.BAC = ts.BAC AND dr.ProcessDate = tsl.ProcessDate AND tsl.RONum = ts.RONum  " +
                                                      "AND tsl.ROOpenDate = ts.ROOpenDate AND tsl.OEMClaimNumber = ts.OEMClaimNumber " +
                                                      "AND tsl.OEMVersionNumber = ts.OEMVersionNumber AND dr.BAC = tsl.BAC AND dr.RONum = tsl.RONum " +
                                                      "AND dr.JobNum = tsl.JobNum AND dr.ROOpenDate = tsl.ROOpenDate " +
                                                      "AND dr.OEMClaimNumber = tsl.OEMClaimNumber AND dr.OEMVersionNumber = tsl.OEMVersionNumber " +
                                                      "AND dr.Status = 'Unaccepted' ORDER BY RONum, JobNum", conn);
                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, this._BAC));
                cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE1", SqlDbType.VarChar, 25, this._ProcessedDate1));
                cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE2", SqlDbType.VarChar, 25, this._ProcessedDate2));
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                sda.Fill(this._UnacceptedList);

            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "Print Summary");
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Fills the Rejected list with distinct line details whose disposition status is Rejected,
        /// ordered by RONum and JobNum.
        /// </summary>
        private void FillRejectedList()
        {
            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT DISTINCT tsl.RONum, tsl.ROOpenDate, tsl.JobNum, tsl.LaborOp, ts.VIN, ts.ClaimType, " +
                                                    "tsl.ApprovedAmt, tsl.LaborAmt, tsl.PartsAmt, tsl.OtherAmt " +
                                                    "FROM TransactionSummary as ts, TransSumLine as tsl, DispositionReasons as dr " +
                                                    "WHERE ts.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 AND tsl.BAC = @BAC " +
                                                    "AND tsl.ProcessDate = ts.ProcessDate " +
                                                    "AND tsl.BAC = ts.BAC AND dr.ProcessDate = tsl.ProcessDate AND tsl.RONum = ts.RONum  " +
                                                    "AND tsl.ROOpenDate = ts.ROOpenDate AND tsl.OEMClaimNumber = ts.OEMClaimNumber " +
                                                    "AND tsl.OEMVersionNumber = ts.OEMVersionNumber AND dr.BAC = tsl.BAC AND dr.RONum = tsl.RONum " +
                                                    "AND dr.JobNum = tsl.JobNum AND dr.ROOpenDate = tsl.ROOpenDate " +
                                                    "AND dr.OEMClaimNumber = tsl.OEMClaimNumber AND dr.OEMVersionNumber = tsl.OEMVersionNumber " +
                                                    "AND dr.Status = 'Rejected' ORDER BY RONum, JobNum", conn);
                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, this._BAC));
                cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE1", SqlDbType.VarChar, 25, this._ProcessedDate1));
                cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE2", SqlDbType.VarChar, 25, this._ProcessedDate2));
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                sda.Fill(this._RejectedList);

            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "Print Summary");
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Fills the Pending list with distinct line details whose status is Pending or Pending
        /// Invoice Verification, the same two statuses counted as pending in the totals query.
        /// </summary>
        private void FillPendingList()
        {
            SqlConnection conn = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT DISTINCT tsl.RONum, tsl.ROOpenDate, tsl.JobNum, tsl.LaborOp, ts.VIN, ts.ClaimType, " +
                                                   "tsl.ApprovedAmt, tsl.LaborAmt, tsl.PartsAmt, tsl.OtherAmt " +
                                                   "FROM TransactionSummary as ts, TransSumLine as tsl, DispositionReasons as dr " +
                                                   "WHERE ts.ProcessDate BETWEEN @PROCESSDATE1 AND @PROCESSDATE2 AND tsl.BAC = @BAC " +
                                                   "AND tsl.ProcessDate = ts.ProcessDate " +
                                                   "AND tsl.BAC = ts.BAC AND dr.ProcessDate = tsl.ProcessDate AND tsl.RONum = ts.RONum  " +
                                                   "AND tsl.ROOpenDate = ts.ROOpenDate AND tsl.OEMClaimNumber = ts.OEMClaimNumber " +
                                                   "AND tsl.OEMVersionNumber = ts.OEMVersionNumber AND dr.BAC = tsl.BAC AND dr.RONum = tsl.RONum " +
                                                   "AND dr.JobNum = tsl.JobNum AND dr.ROOpenDate = tsl.ROOpenDate " +
                                                   "AND dr.OEMClaimNumber = tsl.OEMClaimNumber AND dr.OEMVersionNumber = tsl.OEMVersionNumber " +
                                                   "AND (dr.Status = 'Pending' OR dr.Status = 'Pending Invoice Verification') ORDER BY RONum, JobNum", conn);
                cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, this._BAC));
                cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE1", SqlDbType.VarChar, 25, this._ProcessedDate1));
                cmd.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE2", SqlDbType.VarChar, 25, this._ProcessedDate2));
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                sda.Fill(this._PendingList);

            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "Print Summary");
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion
        #endregion
        #region Public Properties

        internal string BAC
        {
            get { return _BAC; }
            set { _BAC = value; }
        }
        /// <summary>
        /// Must be set before PrintOrPreview; it is the low end of every date range and appears in
        /// the title.
        /// </summary>
        internal string ProcessedDate1
        {
            get { return _ProcessedDate1; }
            set { _ProcessedDate1 = value; }
        }
        /// <summary>
        /// Must be set before PrintOrPreview; it is the high end of every date range and appears in
        /// the title.
        /// </summary>
        internal string ProcessedDate2
        {
            get { return _ProcessedDate2; }
            set { _ProcessedDate2 = value; }
        }
        #endregion

        /// <summary>
        /// Document created by PrintOrPreview and returned to the caller.
        /// </summary>
        private PrintDocument PrintDoc;
        /// <summary>
        /// True while a preview job is running; it selects the preview layout in ProcessStatus and
        /// is cleared after the last page.
        /// </summary>
        private bool Preview;

    }
}

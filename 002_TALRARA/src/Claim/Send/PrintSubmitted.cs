/*
 * Prints a paged report of submitted repair orders from the rows in Rolist. PrintOrPreview creates
 * the PrintDocument, and PrtDocPrintPage handles each page by passing margins to ProcessRO.
 * ProcessRO draws the border, header and footer, then walks the repair orders from _RoIndex. For
 * each one, PrintClaims loads that order's data into _RoData, prints its header line, then its job
 * lines through PrintJobData. PrintJobData sets HasMorePages once the next line would reach the
 * footer, and the saved indexes let the next page resume there. After the last page, the count and
 * total are printed and the shared state is reset.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using TALRARA.Common;
using TALRARA.DMS;

namespace TALRARA.Claim.Send
{
    /// <summary>
    /// Prints one report across repeated PrintPage calls; _RoIndex and _JobIndex carry the
    /// repair-order row and job row reached between pages, and are reset after the last page.
    /// </summary>
    internal class PrintSubmitted
    {
        /// <summary>
        /// Y position where detail lines start on every page; the title rule is drawn 4 units above
        /// it. When not previewing, it also serves as the footer date's pad width.
        /// </summary>
        private const int _LinesYPos = 90;

        private const string _FONT = "Courier New";
        private const float _TitleFONTSize = 18;
        private const float _DetailFONTSize = 8;

        /// <summary>
        /// A single instance is reused for every repair order, and LoadData refills it each time.
        /// PrintROData reads its REPAIRORDER row 0, and PrintJobData reads its REPAIRORDERJOB rows.
        /// </summary>
        private readonly RepairOrderData _RoData = new RepairOrderData();

        private PrintDocument _PrintDoc;
        /// <summary>
        /// Set only by PrintOrPreview and cleared after the last page, so the preview layout lasts
        /// for one full run of pages.
        /// </summary>
        private bool _Preview;

        /// <summary>
        /// Running count and sum of printed job lines, carried across pages until PrintTotal draws
        /// them and ProcessRO zeroes them.
        /// </summary>
        private int _RepairCount;
        private decimal _TotalSubmitted;

        private int _RoIndex;
        private int _JobIndex;

        private int _LineHeight;
        private Font _PrintFont;

        private System.Text.StringBuilder _Labels;
        private System.Text.StringBuilder _DataLine;

        internal DataTable Rolist
        {
            get { return _Rolist; }
            set { _Rolist = value; }
        }
        private DataTable _Rolist = new DataTable();

        private int _PageNbr = 1;
        /// <summary>
        /// Defaults only; ProcessRO overwrites these three on every page based on _Preview.
        /// </summary>
        private int _LineLength = 790;
        private int _FooterYPos = 794;
        private int _DatePad = 90;
        private readonly Pen _DrPen2 = new Pen(Color.Black, 2);
        private Image _Logo = Properties.Resources.Veltario_Sig_H_RGB_OB;

        /// <summary>
        /// Returns null when Rolist is null or empty, so there is nothing to print. On an exception
        /// it returns whatever _PrintDoc already holds.
        /// </summary>
        internal PrintDocument PrintOrPreview(TALRARA.Common.CacheManager.PrintPreview pvOption)
        {
            try
            {
                if (pvOption == TALRARA.Common.CacheManager.PrintPreview.Preview)
                {
                    _Preview = true;
                }
                if (_Rolist == null || _Rolist.Rows.Count < 1)
                {
                    return null;
                }
                _PrintDoc = new PrintDocument();
                _PrintDoc.DefaultPageSettings.Landscape = false;
                return _PrintDoc;
            }
            catch (Exception ex)
            {
                modComm.HandleException(ex, "Error");
                return _PrintDoc;
            }
        }

        internal void PrtDocPrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                _PrintFont = new Font(_FONT, _DetailFONTSize);

                // PaperSize is in hundredths of an inch, and the long edge is used when in
                // landscape. For example, a portrait width of 850 gives a right margin of 825.
                int rightMargin;
                if (e.PageSettings.Landscape)
                    rightMargin = e.PageSettings.PaperSize.Height - 25;
                else
                    rightMargin = e.PageSettings.PaperSize.Width - 25;

                ProcessRO(e, 25, rightMargin, 25);
            }
            catch (Exception exc)
            {
                modComm.HandleException(exc, "Error");
            }
        }

        private void ProcessRO(PrintPageEventArgs e, int leftMargin, int rightMargin, int topMargin)
        {
            _Logo = modComm.ResizeImage(100, _Logo);

            int roCount, x;

            // The line height is the font height rounded to a whole number; if parsing fails it
            // falls back to 0.
            if (!Int32.TryParse(Math.Round(new Font(_FONT, _DetailFONTSize).GetHeight(e.Graphics)).ToString(System.Globalization.CultureInfo.InvariantCulture), out _LineHeight))
                _LineHeight = 0;

            int xPos = leftMargin;
            int yPos = topMargin;

            Rectangle borderRect;

            // Preview scales the border and rules from rightMargin, while printing uses fixed
            // sizes. For example, a rightMargin of 825 gives a border 815 wide and a line length
            // of 834.
            if (_Preview)
            {
                borderRect = new Rectangle(xPos - 5, yPos - 5, rightMargin-10,1060);
                _LineLength = rightMargin + 9;
                _FooterYPos = 1065;
                _DatePad = 100;
            }
            else
            {
                borderRect = new Rectangle(20, 20, 770, 1020);
                _LineLength = 790;
                _FooterYPos = 1015;
                _DatePad = _LinesYPos;
            }
            e.Graphics.DrawRectangle(_DrPen2, borderRect);

            roCount = _Rolist.Rows.Count;
            // The footer runs after the header so that _LineHeight ends up at the detail font's
            // height rather than the title font's before lines are printed.
            PrintPageHeader(e, leftMargin, topMargin);
            PrintPageFooter(e, leftMargin);

            xPos = leftMargin;
            yPos = _LinesYPos;

            // Cleared on each page so that a page break is only detected from this page's own
            // lines.
            e.HasMorePages = false;
            // PrintClaims moves _RoIndex itself, so after an RO is finished the next loop pass
            // starts at the next RO.
            for (x = _RoIndex; x < roCount; x++)
            {
                if (e.HasMorePages)
                    break;

                PrintClaims(e, ref xPos, ref yPos, ref x);
            }

            // When more pages follow, _RoIndex and _JobIndex are kept so the next PrintPage call
            // resumes at the same point.
            if (e.HasMorePages)
            {
                _PageNbr++;
            }
            else
            {
                // The total is printed only on the final page. _JobIndex needs no reset here
                // because PrintClaims zeroes it when an order's jobs are all done.
                PrintTotal(e, ref xPos, ref yPos);   

                _Preview = false;
                _RoIndex = 0;
                _PageNbr = 1;
                _RepairCount = 0;
                _TotalSubmitted = 0;
            }
        }

        private void PrintPageHeader(PrintPageEventArgs e, int leftMargin, int topMargin)
        {
            _PrintFont = new Font(_FONT, _TitleFONTSize, FontStyle.Bold);
            if (!Int32.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(System.Globalization.CultureInfo.InvariantCulture), out _LineHeight))
                _LineHeight = 0;


            int xPos = leftMargin;
            int yPos = topMargin;

            // The logo is placed right-aligned, 110 units in from the end of the rule.
            e.Graphics.DrawImage(_Logo, _LineLength - 110, topMargin + 2);

            _PrintFont = new Font(_FONT, _TitleFONTSize, FontStyle.Bold);
            _Labels = new System.Text.StringBuilder("GM - GWM Claims Ready To Submit");

            e.Graphics.DrawString(_Labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

            float title_xpos = leftMargin - 5;
            float title_xend = _LineLength;
            var pnTitle = new Pen(Color.Black, 2);
            e.Graphics.DrawLine(pnTitle, title_xpos, _LinesYPos - 4, title_xend, _LinesYPos - 4);
        }

        private void PrintPageFooter(PrintPageEventArgs e, int leftMargin)
        {
            _PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Bold);
            string PageNbr = _PageNbr.ToString(System.Globalization.CultureInfo.InvariantCulture);
            if (!Int32.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(System.Globalization.CultureInfo.InvariantCulture), out _LineHeight))
                _LineHeight = 0;

            int xPos = leftMargin;
            int yPos = _FooterYPos;

            float footer_xpos = leftMargin - 5;
            float footer_ypos = yPos;
            float footer_xend = _LineLength;
            float footer_yend = yPos;
            e.Graphics.DrawLine(_DrPen2, footer_xpos, footer_ypos, footer_xend, footer_yend);

            _Labels = new System.Text.StringBuilder("Page No. ");
            _Labels.Append(PageNbr);
            // The date, in invariant format, is left-padded to _DatePad characters, which pushes
            // it toward the right after the page number.
            _Labels.Append(DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture).PadLeft(_DatePad));
            e.Graphics.DrawString(_Labels.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
        }

        /// <summary>
        /// The RO is reloaded and its header line printed again on each page where it continues,
        /// and job printing resumes at _JobIndex.
        /// </summary>
        private void PrintClaims(PrintPageEventArgs e, ref int xPos, ref int yPos, ref int z)
        {
            // The row is read at _RoIndex rather than at z. The two match because ProcessRO's loop
            // starts at _RoIndex and PrintClaims advances _RoIndex to z + 1.
            LoadData(_Rolist.Rows[_RoIndex]["ronum"].ToString(), _Rolist.Rows[_RoIndex]["roopendate"].ToString(), _Rolist.Rows[_RoIndex]["bac"].ToString());
            
            PrintROData(e, ref xPos, ref yPos);

            // _JobIndex moves forward only when PrintJobData has not requested a new page, so a
            // row skipped for lack of room is printed on the next page.
            for (int job = _JobIndex; job < _RoData.REPAIRORDERJOB.Rows.Count; job++)
            {
                if (e.HasMorePages)
                    break;

                PrintJobData(e, ref xPos, ref yPos);
                if (!e.HasMorePages)
                    _JobIndex = job + 1;
            }

            // All jobs are done, so the next RO starts at its first job. Otherwise the loop
            // stopped at a page break, and the break is kept so that this RO continues on the next
            // page.
            if (_JobIndex >= _RoData.REPAIRORDERJOB.Rows.Count)
            {
                _JobIndex = 0;
                _RoIndex = z + 1;
            }
            else
            {
                e.HasMorePages = true;
            }
        }

        private void PrintTotal(PrintPageEventArgs e, ref int xPos, ref int yPos)
        {
            _PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Bold);
            if (!Int32.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(System.Globalization.CultureInfo.InvariantCulture), out _LineHeight))
                _LineHeight = 0;

            // Leaves one blank line between the last job line and the total.
            yPos += _LineHeight;

            _DataLine = new System.Text.StringBuilder();
            // Fixed-width columns in the monospaced font: the count is padded to 3 characters, the
            // label to 61, and the amount is right-aligned in 20, formatted as currency in the
            // current culture.
            _DataLine.Append(_RepairCount.ToString(System.Globalization.CultureInfo.InvariantCulture).PadRight(3));
            _DataLine.Append("Total Claims ".PadRight(61));
            _DataLine.Append(String.Format("{0:C}", _TotalSubmitted).PadLeft(20));
            e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

            yPos += _LineHeight;
        }

        private void PrintROData(PrintPageEventArgs e, ref int xPos, ref int yPos)
        {
            _PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Bold);
            if (!Int32.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(System.Globalization.CultureInfo.InvariantCulture), out _LineHeight))
                _LineHeight = 0;

            _DataLine = new System.Text.StringBuilder();
            _DataLine.Append(_RoData.REPAIRORDER.Rows[0]["RO_Num"].ToString().PadRight(10));
            // The cast requires OpenDate to hold a DateTime. Any exception here reaches
            // PrtDocPrintPage's catch.
            _DataLine.Append(((DateTime)_RoData.REPAIRORDER.Rows[0]["OpenDate"]).ToShortDateString().PadRight(15));
            _DataLine.Append(_RoData.REPAIRORDER.Rows[0]["Name"].ToString().PadRight(35));
            _DataLine.Append(_RoData.REPAIRORDER.Rows[0]["VehicleYear"].ToString().PadRight(5));
            _DataLine.Append(_RoData.REPAIRORDER.Rows[0]["VehicleMake"].ToString().PadRight(11));
            _DataLine.Append(_RoData.REPAIRORDER.Rows[0]["VehicleModel"].ToString().PadRight(11));
            e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos += _LineHeight;
        }

        private void PrintJobData(PrintPageEventArgs e, ref int xPos, ref int yPos)
        {
            decimal lineTotal;

            // Nothing is drawn once a page break is pending or when the line would reach the
            // footer. The page break is set whenever the line would reach or pass the footer.
            if (!e.HasMorePages && yPos + _LineHeight < _FooterYPos)
            {
                _PrintFont = new Font(_FONT, _DetailFONTSize, FontStyle.Regular);

                if (!Int32.TryParse(Math.Round(_PrintFont.GetHeight(e.Graphics)).ToString(System.Globalization.CultureInfo.InvariantCulture), out _LineHeight))
                    _LineHeight = 0;

                // Only rows with status "R" are drawn and counted. Other rows still advance
                // _JobIndex in PrintClaims but produce no output.
                if (_RoData.REPAIRORDERJOB.Rows[_JobIndex]["Repair_Download_Status"].ToString() == @"R")
                {
                    _DataLine = new System.Text.StringBuilder(string.Empty.PadRight(5));
                    _DataLine.Append("Line Number: ");
                    _DataLine.Append(_RoData.REPAIRORDERJOB.Rows[_JobIndex]["Line_Number"].ToString().PadRight(5));
                    _DataLine.Append("Transaction Type: ");
                    _DataLine.Append(_RoData.REPAIRORDERJOB.Rows[_JobIndex]["Transaction_Type"].ToString().PadRight(11));

                    _DataLine.Append("Line Total: ");
                    // A LineTotal that cannot be parsed, such as an empty value, prints and adds
                    // as 0, but the row still counts toward _RepairCount.
                    if (!decimal.TryParse(_RoData.REPAIRORDERJOB.Rows[_JobIndex]["LineTotal"].ToString(), out lineTotal))
                        lineTotal = 0;
                    _DataLine.Append(String.Format("{0:C}", lineTotal).PadLeft(20));
                    e.Graphics.DrawString(_DataLine.ToString(), _PrintFont, Brushes.Black, xPos, yPos, new StringFormat());

                    yPos += _LineHeight;

                    _RepairCount ++;
                    _TotalSubmitted += lineTotal;
                }
            }
            else if (yPos + _LineHeight >= _FooterYPos)
            {
                e.HasMorePages = true;
            }
        }

        /// <summary>
        /// Forwards the RO number, open date and bac to _RoData.LoadBasicLineData. PrintROData and
        /// PrintJobData then read the tables of _RoData.
        /// </summary>
        private void LoadData(string ro, string roOpenDate, string bac)
        {
            _RoData.LoadBasicLineData(ro, roOpenDate, bac);
        }
    }
}

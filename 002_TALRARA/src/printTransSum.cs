/*
 * Prints a transaction summary for each repair order row in TransList in one print job, and each
 * order starts on its own page. PrintOrPreview returns the document. PrtDocPrintPage has the
 * PrintPage handler signature and draws one page per event for the order at _TransIndex.
 * ProcessStatus looks up that order's job lines. For each job, GetJobDetails, BuildTotalsTable,
 * AddTaxes, BuildAdjustTable and BuildDispositionTable load SQL rows into fields, and the Print
 * methods draw those fields in fixed-width Courier New columns. When a job does not fit, section
 * flags and stored indexes let the next page event resume where drawing stopped.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using TALRARA.Properties;
using PrintPreview = TALRARA.Common.CacheManager.PrintPreview;

namespace TALRARA
{
    class printTransSum
    {
        /// <summary>
        /// Every font in the report uses this size except the 18-point title in PrintPageHeader.
        /// Courier New is monospaced, so columns are laid out by padding strings to character
        /// counts rather than by measuring text.
        /// </summary>
        const float _FontSize = 8;
        const string _LabelFONT = "Courier New";
        const string _DetailFONT = "Courier New";

        /// <summary>
        /// Holds one row per repair order to print. PrtDocPrintPage reads its JobCardNum,
        /// OpenedDate, VIN and Odometer columns by name, which are the columns CreateColomns adds.
        /// </summary>
        private DataTable _TransList = new DataTable();
        /// <summary>
        /// Holds the job lines of the order on the current page, refilled by LookupJobNumber on
        /// every page event. ProcessStatus reads columns 0 to 3 by position, so they must stay in
        /// the SELECT order JobNum, OEMClaimNumber, OEMVersionNumber, LaborOp.
        /// </summary>
        private DataTable _JobList = new DataTable();

        /// <summary>
        /// These are the keys of the job being drawn. ProcessStatus sets the first six before
        /// GetJobDetails binds them as query parameters, and ClearDetailFields blanks them after
        /// each job.
        /// </summary>
        private string _OpenDate = string.Empty;
        private string _JobCardNum = string.Empty;
        private string _OEMClaimNum = string.Empty;
        private string _OEMVersionNum = string.Empty;
        private string _LaborOp = string.Empty;
        private string _JobNumber = string.Empty;

        /// <summary>
        /// These are filled from the first row GetJobDetails reads and drawn by PrintJobHeader and
        /// PrintJobNotes.
        /// </summary>
        private string _TransType = string.Empty;
        private string _TransFlag = string.Empty;
        private string _Adjusted = string.Empty;
        private string _Debit = string.Empty;
        private string _Credit = string.Empty;
        private string _ReturnParts = string.Empty;
        private string _AmtPaid = string.Empty;
        private string _AuthNum = string.Empty;
        private string _ClaimSource = string.Empty;
        private string _Notes = string.Empty;

        // Totals table
        private DataTable _Totals = new DataTable();
        /// <summary>
        /// These are report-wide keys set through the BAC and ProcessedDate properties, used by
        /// every query and printed in the page header.
        /// </summary>
        private string _BAC;
        private string _ProcessedDate;
        /// <summary>
        /// True when some tax row of the current job has a TaxDesc. PrintTotals then adds the
        /// registration column to its header and to every totals row. BuildTotalsTable resets it
        /// for each job.
        /// </summary>
        private bool _RegistrationNum;

        // Adjusts
        private DataTable _Adjustments = new DataTable();
        /// <summary>
        /// These are resume positions shared across page events: _TransIndex picks the TransList
        /// row, _JobIndex the next job of that order, and the other two the next adjustment and
        /// disposition row of a job split over pages. ProcessStatus receives them by ref, so values
        /// written there persist to the next event.
        /// </summary>
        private int _JobIndex;
        private int _TransIndex;
        private int _AdjustIndex;
        private int _DispositionIndex;

        // Disposition
        private DataTable _Dispositions = new DataTable();
        /// <summary>
        /// These are initial values only; ProcessStatus sets _FooterYPos, _LinesYPos, _LineBottom
        /// and _LineLength on every page before anything reads them.
        /// </summary>
        private int _FooterYPos = 794;
        private int _LinesYPos = 187;
        /// <summary>
        /// This is the lowest y a content block may reach, one line height above the footer rule. A
        /// block is drawn only when yPos plus its line count times the line height stays below this
        /// value.
        /// </summary>
        private int _LineBottom;
        /// <summary>
        /// ProcessStatus replaces this field with the result of modComm.ResizeImage on every page,
        /// before PrintPageHeader draws it.
        /// </summary>
        private Image _Logo = Resources.Veltario_Sig_H_RGB_OB;
        /// <summary>
        /// This is the page number within the current order, not the whole job. It returns to 1
        /// when an order ends, and only page 1 gets the page header.
        /// </summary>
        private int _PageNbr = 1;
        /// <summary>
        /// This is the right end x of the header and footer rules; the logo position is taken from
        /// it.
        /// </summary>
        private int _LineLength = 790;

        private PrintDocument _PrintDoc;

        /// <summary>
        /// Selects the preview page geometry in ProcessStatus. PrintOrPreview sets it,
        /// ProcessStatus clears it when an order ends, and PrtDocPrintPage restores it when another
        /// order follows.
        /// </summary>
        private bool _Preview;
        /// <summary>
        /// These are per-job section flags. A flag still false after PrintJobInfo returns means
        /// that section has yet to be drawn, and ProcessStatus then requests another page to resume
        /// the same job.
        /// </summary>
        private bool _JobHeaderPrinted;
        private bool _NotesPrinted;
        private bool _AdjustmentsPrinted;
        private bool _DispositionsPrinted;
        private bool _TotalsPrinted;

        /// <summary>
        /// Returns a new portrait PrintDocument, or null when TransList has no rows. A null
        /// TransList passes the check and yields a document; the first page event then fails on it
        /// and shows the exception in a message box. No PrintPage handler is attached here, so
        /// PrtDocPrintPage must be subscribed to the returned document for anything to print.
        /// </summary>
        internal PrintDocument PrintOrPreview(PrintPreview pvOption)
        {
            try
            {
                // Only Preview turns the flag on. Any other option leaves whatever value _Preview
                // already holds.
                if (pvOption == PrintPreview.Preview)
                {
                    _Preview = true;
                }

                // Rows.Count - 1 < 0 is true only for zero rows.
                if (_TransList != null && (_TransList.Rows.Count - 1) < 0)
                {
                    return null;
                }

                // A new document is created on every call, with default settings except that
                // portrait orientation is forced.
                _PrintDoc = new PrintDocument();
                _PrintDoc.DefaultPageSettings.Landscape = false;

                return _PrintDoc;
            }
            catch (System.Exception ex)
            {
                // On failure the current _PrintDoc is returned, which may be a document from this
                // or an earlier call, or null.
                MessageBox.Show(ex.ToString(), "Error");
                return _PrintDoc;
            }
        }

        internal string BAC
        {
            get { return _BAC; }
            set { _BAC = value; }
        }

        internal string ProcessedDate
        {
            get { return _ProcessedDate; }
            set { _ProcessedDate = value; }
        }

        /// <summary>
        /// PrintOrPreview and PrtDocPrintPage read whatever table this holds at call time.
        /// Replacing it during a print run changes the row that _TransIndex refers to.
        /// </summary>
        internal DataTable TransList
        {
            get { return _TransList; }
            set { _TransList = value; }
        }

        /// <summary>
        /// Adds the four columns that PrtDocPrintPage reads by name to the current TransList.
        /// Calling it twice on the same table throws DuplicateNameException, because
        /// DataColumnCollection rejects a repeated name.
        /// </summary>
        internal void CreateColomns()
        {
            _TransList.Columns.Add("JobCardNum");
            _TransList.Columns.Add("OpenedDate");
            _TransList.Columns.Add("VIN");
            _TransList.Columns.Add("Odometer");
        }

        /// <summary>
        /// Handles one page event. It draws the next page of the order at _TransIndex, then decides
        /// how the print job continues: a new page of the same order, the first page of the next
        /// order, or nothing. An exception is shown in a message box and ends the job after this
        /// page unless ProcessStatus had already set HasMorePages.
        /// </summary>
        internal void PrtDocPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            int yPos = 0;
            int xPos = 0;

            try
            {
                int rightMargin;

                // PaperSize is in hundredths of an inch, so a portrait page 850 wide gives a right
                // margin of 825. Landscape uses the height, the long edge, as the width.
                if (e.PageSettings.Landscape)
                {
                    rightMargin = e.PageSettings.PaperSize.Height - 25;
                }
                else
                {
                    rightMargin = e.PageSettings.PaperSize.Width - 25;
                }

                // One repair order is drawn per page event. When it ends, the next repair order
                // starts on a new page with its own page numbering.
                int i = _TransIndex;
                // ProcessStatus clears _Preview whenever an order finishes. The value is saved
                // here and put back before the next order starts, so every order in one run keeps
                // the same page geometry.
                bool preview = _Preview;
                ProcessStatus(e, 25, rightMargin, 25, ref yPos, ref xPos, ref _JobIndex, _TransList.Rows[i]["JobCardNum"].ToString(), _TransList.Rows[i]["OpenedDate"].ToString(), _TransList.Rows[i]["VIN"].ToString(), _TransList.Rows[i]["Odometer"].ToString(), ref _AdjustIndex,
                    ref _DispositionIndex);
                // HasMorePages false after ProcessStatus means the current order is finished. With
                // three orders: after order 0 ends, _TransIndex becomes 1 and another page is
                // requested; after order 2 ends, nothing follows and the index returns to 0. While
                // an order still needs pages, _TransIndex is left unchanged.
                if (!e.HasMorePages && i < _TransList.Rows.Count - 1)
                {
                    _TransIndex = i + 1;
                    _Preview = preview;
                    e.HasMorePages = true;
                }
                else if (!e.HasMorePages)
                {
                    // Resetting to 0 lets the same document print again from the first order.
                    // _Preview stays false, as ProcessStatus left it.
                    _TransIndex = 0;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error");
            }
        }

        /// <summary>
        /// Draws one page of one order. It sets the page geometry, draws the border, refreshes the
        /// job list, draws the header on page 1 and the footer on every page, then walks the jobs
        /// from jobIndex through PrintJobInfo until one does not fit. On exit, HasMorePages tells
        /// the caller whether this order needs another page, and the ref indexes and flag fields
        /// record where to resume.
        /// </summary>
        private void ProcessStatus(System.Drawing.Printing.PrintPageEventArgs e, int leftMargin, int rightMargin, int topMargin, ref int yPos, ref int xPos, ref int jobIndex, string jobCardNum, string openDate, string vin, string odometer,
            ref int adjustIndex, ref int dispositonIndex)
        {
            // The result replaces the field, so each page passes the previous page's result back
            // into ResizeImage.
            _Logo = modComm.ResizeImage(100, _Logo);

            int jobCount = 0;

            System.Drawing.Rectangle pageBorder;

            System.Drawing.Font textFont = new Font(_LabelFONT, _FontSize, System.Drawing.FontStyle.Bold);

            int lineHeigt;
            // GetHeight returns the height in the page's graphics units. The rounded value becomes
            // an int through a string, and a failed parse gives a line height of 0. Math.Round
            // rounds halves to even, so 12.5 gives 12 and 13.5 gives 14. The other drawing methods
            // repeat this same calculation.
            if (!int.TryParse(System.Math.Round(textFont.GetHeight(e.Graphics)).ToString(), out lineHeigt))
            {
                lineHeigt = 0;
            }
            xPos = leftMargin;
            yPos = topMargin;

            // Preview geometry follows the paper size: with rightMargin 825, the border is 815
            // wide at (20, 20), rules run to x 834 and the footer sits at y 1065. Printing uses
            // fixed values instead. In both cases page 1 starts content at y 112, below the header
            // block, and later pages start at the top margin.
            if (_Preview)
            {
                pageBorder = new System.Drawing.Rectangle((xPos - 5), (yPos - 5), (rightMargin - 10), 1060);

                _LineLength = rightMargin + 9;
                _FooterYPos = 1065;
                // Content must end one line above the footer. With the footer at 1015 and a line
                // height of 13, the limit is 1002.
                _LineBottom = (_FooterYPos - lineHeigt);
                _LinesYPos = _PageNbr == 1 ? 112 : topMargin;
            }
            else
            {
                pageBorder = new System.Drawing.Rectangle(20, 20, 770, 1020);

                _LineLength = 790;
                _FooterYPos = 1015;
                _LineBottom = (_FooterYPos - lineHeigt);
                _LinesYPos = _PageNbr == 1 ? 112 : topMargin;
            }

            System.Drawing.Pen pageBorderPen = new System.Drawing.Pen(System.Drawing.Color.Black, 2);
            e.Graphics.DrawRectangle(pageBorderPen, pageBorder);

            // The job list is rebuilt on every page, so a continuation page re-reads the same
            // list. jobCount is the last row index; it is -1 when no jobs are found, which skips
            // the loop and ends the order on this page.
            LookupJobNumber(jobCardNum, openDate);
            jobCount = _JobList.Rows.Count - 1;

            if (_PageNbr == 1)
            {
                PrintPageHeader(e, leftMargin, topMargin, jobCardNum, openDate, vin, odometer);
            }

            // The footer is drawn before the body, so it shows this page's _PageNbr. The number
            // increases only after the body decides another page is needed.
            PrintPageFooter(e, leftMargin);

            xPos = leftMargin;
            yPos = _LinesYPos;

            e.HasMorePages = false;
            // The loop starts at the job left unfinished on the previous page, or at 0 for a new
            // order.
            for (int i = jobIndex; i <= jobCount; i++)
            {
                // On page 1 every job starts with all sections pending. On later pages the flags
                // carried over from the previous page tell PrintJobInfo which sections of the
                // resumed job are already on paper.
                if (_PageNbr == 1)
                {
                    _JobHeaderPrinted = false;
                    _NotesPrinted = false;
                    _TotalsPrinted = false;
                    _AdjustmentsPrinted = false;
                    _DispositionsPrinted = false;
                }

                // HasMorePages is false on every pass that reaches here, because the loop breaks
                // as soon as it is set.
                if (!e.HasMorePages)
                {
                    // The keys are reloaded on every pass because ClearDetailFields blanked them
                    // after the previous job. Details are queried again even for a resumed job.
                    _JobCardNum = jobCardNum;
                    _OpenDate = openDate;
                    // Columns are read by position in LookupJobNumber's SELECT order: JobNum,
                    // OEMClaimNumber, OEMVersionNumber, LaborOp.
                    _JobNumber = _JobList.Rows[i][0].ToString();
                    _OEMClaimNum = _JobList.Rows[i][1].ToString();
                    _OEMVersionNum = _JobList.Rows[i][2].ToString();
                    _LaborOp = _JobList.Rows[i][3].ToString();

                    GetJobDetails();

                    PrintJobInfo(e, ref xPos, ref yPos, ref adjustIndex, ref dispositonIndex);

                    // Clearing right after drawing keeps a job's tables and values from carrying
                    // into the next job if that job's detail query fails.
                    ClearDetailFields();

                    // A pending section means this job ran out of room. The page ends, jobIndex
                    // stays at i, and the next page resumes this same job.
                    if (!_JobHeaderPrinted || !_NotesPrinted || !_AdjustmentsPrinted || !_DispositionsPrinted || !_TotalsPrinted)
                    {
                        e.HasMorePages = true;
                        break;
                    }

                    // The index is saved before the next job starts so that, if that job
                    // overflows, the next page begins with it rather than redrawing this one.
                    jobIndex = (i + 1);

                    // The flags and the adjustment and disposition indexes are cleared only when
                    // another job follows. After the last job the page-1 reset above clears the
                    // flags, and the indexes are cleared when the order ends.
                    if (i < jobCount)
                    {
                        _JobHeaderPrinted = false;
                        _NotesPrinted = false;
                        _TotalsPrinted = false;
                        _AdjustmentsPrinted = false;
                        _DispositionsPrinted = false;
                        _AdjustIndex = 0;
                        _DispositionIndex = 0;
                    }
                }

            }

            // On the order's last page, every resume value returns to its start: the indexes to 0,
            // the page number to 1, and _Preview off until PrtDocPrintPage restores it for a
            // following order.
            if (e.HasMorePages == true)
            {
                _PageNbr += 1;
            }
            else
            {
                _Preview = false;
                jobIndex = 0;
                adjustIndex = 0;
                dispositonIndex = 0;
                _PageNbr = 1;
            }
        }

        /// <summary>
        /// Draws the title, three label-and-value rows, the logo and the rule under the header
        /// block, on page 1 of each order. Each row is drawn twice at the same point, first as bold
        /// labels and then as regular values. The padding in both strings places each value just
        /// after its label.
        /// </summary>
        private void PrintPageHeader(PrintPageEventArgs e, int leftMargin, int topMargin, string jobCardNum, string openDate, string vin, string odometer)
        {
            int lineHeigt;

            Font sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            if (!int.TryParse(System.Math.Round(sectionFont.GetHeight(e.Graphics)).ToString(), out lineHeigt))
            {
                lineHeigt = 0;
            }

            int xPos = leftMargin;
            int yPos = topMargin;

            // The logo's left edge is 110 to the left of the rule end, for example x 680 with the
            // print length of 790.
            e.Graphics.DrawImage(_Logo, (_LineLength - 110), (topMargin + 2));

            sectionFont = new Font(_LabelFONT, 18, FontStyle.Bold);
            StringBuilder sb = new StringBuilder("GM - GWM Transaction Summary");
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            // The title line takes 25 units; the label rows after it advance by the line height.
            yPos += 25;
            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            // Labels are right-aligned: "BAC:" ends after 20 characters and "Processed Date:"
            // fills offsets 50 to 64. The value string starts with 21 spaces and pads the first
            // value to 45, so values begin at offsets 21 and 66, one space after each label. A
            // first value longer than 45 characters pushes the second value right.
            sb = new StringBuilder("BAC:".PadLeft(20));
            sb.Append(string.Empty.PadRight(30));
            sb.Append("Processed Date:".PadLeft(15));
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Regular);
            sb = new StringBuilder(string.Empty.PadRight(21));
            sb.Append(_BAC.PadRight(45));
            sb.Append(_ProcessedDate);
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            yPos += lineHeigt;
            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            sb = new StringBuilder("Job Card Number:".PadLeft(20));
            sb.Append(string.Empty.PadRight(30));
            sb.Append("Open Date:".PadLeft(15));
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Regular);
            sb = new StringBuilder(string.Empty.PadRight(21));
            sb.Append(jobCardNum.PadRight(45));
            sb.Append(openDate);
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            yPos += lineHeigt;
            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            sb = new StringBuilder("VIN:".PadLeft(20));
            sb.Append(string.Empty.PadRight(30));
            sb.Append("Odometer:".PadLeft(15));
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Regular);
            sb = new StringBuilder(string.Empty.PadRight(21));
            sb.Append(vin.PadRight(45));
            sb.Append(odometer);
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            // The rule sits 7 units above where body content starts, so it moves with _LinesYPos,
            // for example y 105 when content starts at 112.
            float fromX = (leftMargin - 5);
            float fromY = (_LinesYPos - 7);
            float toX = _LineLength;
            float toY = (_LinesYPos - 7);

            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 2); ;
            e.Graphics.DrawLine(pen, fromX, fromY, toX, toY);
        }

        /// <summary>
        /// Draws the footer rule at _FooterYPos and the order's page number, with the text's top on
        /// that rule, starting at the left margin.
        /// </summary>
        private void PrintPageFooter(PrintPageEventArgs e, int leftMargin)
        {
            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 2); ;
            System.Drawing.Font sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);

            int xPos = leftMargin;

            string pageNbr = _PageNbr.ToString();

            int yPos = _FooterYPos;

            float fromX = (leftMargin - 5);
            float fromY = yPos;
            float toX = _LineLength;
            float toY = yPos;

            e.Graphics.DrawLine(pen, fromX, fromY, toX, toY);

            StringBuilder sb = new StringBuilder("Page No. ");
            sb.Append(pageNbr);

            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());
        }

        /// <summary>
        /// Draws the current job's pending sections in a fixed order: header, notes, totals,
        /// adjustments, dispositions. Notes and totals are all or nothing; if the estimate reaches
        /// _LineBottom, the method returns with that flag false and leaves the later sections
        /// untouched. Adjustments and dispositions can stop partway, and the ref parameters carry
        /// their row index.
        /// </summary>
        private void PrintJobInfo(PrintPageEventArgs e, ref int xPos, ref int yPos, ref int adjustIndex, ref int dispositonIndex)
        {
            int lineHeigt;

            Font sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            if (!int.TryParse(System.Math.Round(sectionFont.GetHeight(e.Graphics)).ToString(), out lineHeigt))
            {
                lineHeigt = 0;
            }
            // Job info
            if (!_JobHeaderPrinted)
            {
                PrintJobHeader(e, ref xPos, ref yPos);
                _JobHeaderPrinted = true;
            }

            if (!_NotesPrinted)
            {
                // The estimate counts 80-character lines with integer division, so 170 characters
                // count as 2 lines.
                if (!((yPos + ((_Notes.Length / 80) * lineHeigt)) >= _LineBottom))
                {
                    PrintJobNotes(e, ref xPos, ref yPos);
                    _NotesPrinted = true;
                }
                else
                {
                    _NotesPrinted = false;
                    return;
                }
            }

            // Totals
            if (!_TotalsPrinted)
            {
                // Totals are estimated at one line per _Totals row, which covers the five fixed
                // amounts plus one row per tax.
                if (!((yPos + (_Totals.Rows.Count * lineHeigt)) >= _LineBottom))
                {
                    PrintTotals(e, ref xPos, ref yPos);
                    _TotalsPrinted = true;
                }
                else
                {
                    _TotalsPrinted = false;
                    return;
                }
            }

            // Adjustments
            if (_Adjustments.Rows.Count > 0)
            {
                if (!_AdjustmentsPrinted)
                {
                    // PrintAdjustments sets the flag itself once adjustIndex reaches the row
                    // count.
                    PrintAdjustments(e, ref xPos, ref yPos, ref adjustIndex);
                }
            }
            else
            {
                _AdjustmentsPrinted = true;
            }

            // Disposition
            if (_Dispositions.Rows.Count > 0)
            {
                if (!_DispositionsPrinted)
                {
                    // One blank line separates the dispositions from whatever precedes them.
                    yPos = yPos + lineHeigt;
                    PrintDispositions(e, ref xPos, ref yPos, ref dispositonIndex);
                }
            }
            else
            {
                _DispositionsPrinted = true;
            }

            // Two line heights of space follow every call, leaving a gap before the next job.
            yPos = yPos + (lineHeigt * 2);
        }

        /// <summary>
        /// Draws four rows of job fields as bold labels overlaid with regular values, in four fixed
        /// columns. Labels are right-aligned in widths 18, 19, 22 and 17 with gaps of 8, 8 and 14,
        /// so each label ends where its value begins, at offsets 18, 45, 75 and 106. Values are
        /// padded to 8, 8 and 14 but not cut, so a longer value shifts the columns to its right.
        /// </summary>
        private void PrintJobHeader(PrintPageEventArgs e, ref int xPos, ref int yPos)
        {
            int lineHeigt;
            Font sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            if (!int.TryParse(System.Math.Round(sectionFont.GetHeight(e.Graphics)).ToString(), out lineHeigt))
            {
                lineHeigt = 0;
            }

            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            StringBuilder sb = new StringBuilder("Job Number: ".PadLeft(18));
            sb.Append(string.Empty.PadRight(8));
            sb.Append("Labor Op: ".PadLeft(19));
            sb.Append(string.Empty.PadRight(8));
            sb.Append("Transaction Number: ".PadLeft(22));
            sb.Append(string.Empty.PadRight(14));
            sb.Append("Version Number: ".PadLeft(17));
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Regular);
            sb = new StringBuilder(string.Empty.PadRight(18));
            sb.Append(_JobNumber.PadRight(8));
            sb.Append(string.Empty.PadRight(19));
            sb.Append(_LaborOp.PadRight(8));
            sb.Append(string.Empty.PadRight(22));
            // The column labelled Transaction Number shows the OEM claim number, and Version
            // Number shows the OEM version number.
            sb.Append(_OEMClaimNum.PadRight(14));
            sb.Append(string.Empty.PadRight(17));
            sb.Append(_OEMVersionNum);
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeigt;
            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            sb = new StringBuilder("Transaction Type: ".PadLeft(18));
            sb.Append(string.Empty.PadRight(8));
            sb.Append("Transaction Flag: ".PadLeft(19));
            sb.Append(string.Empty.PadRight(8));
            sb.Append("Authorization Number: ".PadLeft(22));
            sb.Append(string.Empty.PadRight(14));
            sb.Append("Claim Source: ".PadLeft(17));
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Regular);
            sb = new StringBuilder(string.Empty.PadRight(18));
            // Transaction Type holds ClaimType and Transaction Flag holds TransCategory, as
            // GetJobDetails assigns them.
            sb.Append(_TransType.PadRight(8));
            sb.Append(string.Empty.PadRight(19));
            sb.Append(_TransFlag.PadRight(8));
            sb.Append(string.Empty.PadRight(22));
            sb.Append(_AuthNum.PadRight(14));
            sb.Append(string.Empty.PadRight(17));
            sb.Append(_ClaimSource);
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeigt;
            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            sb = new StringBuilder("Adjusted: ".PadLeft(18));
            sb.Append(string.Empty.PadRight(8));
            sb.Append("Debit: ".PadLeft(19));
            sb.Append(string.Empty.PadRight(8));
            sb.Append("Credit: ".PadLeft(22));
            sb.Append(string.Empty.PadRight(14));
            sb.Append("Parts Return: ".PadLeft(17));
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Regular);
            sb = new StringBuilder(string.Empty.PadRight(18));
            sb.Append(_Adjusted.PadRight(8));
            sb.Append(string.Empty.PadRight(19));
            sb.Append(_Debit.PadRight(8));
            sb.Append(string.Empty.PadRight(22));
            sb.Append(_Credit.PadRight(14));
            sb.Append(string.Empty.PadRight(17));
            sb.Append(_ReturnParts);
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeigt;
            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            sb = new StringBuilder("Amount Paid: ".PadLeft(18));
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Regular);
            sb = new StringBuilder(string.Empty.PadRight(18));
            sb.Append(_AmtPaid);
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeigt;
        }

        /// <summary>
        /// Draws the Notes heading and the notes cut into 80-character pieces, one per line, in a
        /// single DrawString call. Newlines become spaces first, so the only line breaks are the
        /// ones added here. For 170 characters the pieces are 80, 80 and 10, and yPos moves down
        /// three lines after the heading line. Empty notes draw only the heading.
        /// </summary>
        private void PrintJobNotes(PrintPageEventArgs e, ref int xPos, ref int yPos)
        {
            int lineHeigt;
            Font sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            if (!int.TryParse(System.Math.Round(sectionFont.GetHeight(e.Graphics)).ToString(), out lineHeigt))
            {
                lineHeigt = 0;
            }

            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            StringBuilder sb = new StringBuilder("Notes");
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeigt;

            _Notes = _Notes.Replace('\n', ' ');

            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Regular);
            sb = new StringBuilder();
            string remainingStr = _Notes;
            int lineCnt = 0;
            while (remainingStr.Length > 0)
            {
                if (remainingStr.Length > 80)
                {
                    sb.AppendLine(remainingStr.Substring(0, 80));
                    remainingStr = remainingStr.Substring(80);
                }
                else
                {
                    sb.AppendLine(remainingStr);
                    remainingStr = string.Empty;
                }
                lineCnt++;
            }
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + (lineHeigt * lineCnt);
        }

        /// <summary>
        /// Draws a blank line, the Totals heading, a column header and one line per _Totals row.
        /// Type is padded to 30 characters and the amount is right-aligned in 25 and then padded to
        /// 30. Amounts therefore end at offset 55, and the registration number, shown only when
        /// _RegistrationNum is set, starts at 60.
        /// </summary>
        private void PrintTotals(PrintPageEventArgs e, ref int xPos, ref int yPos)
        {
            int lineHeigt;
            Font sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            if (!int.TryParse(System.Math.Round(sectionFont.GetHeight(e.Graphics)).ToString(), out lineHeigt))
            {
                lineHeigt = 0;
            }

            yPos = yPos + lineHeigt;
            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            StringBuilder sb = new StringBuilder("Totals");
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeigt;
            sb = new StringBuilder("Type".PadRight(30));
            sb.Append("Amount".PadLeft(25).PadRight(30));
            if (_RegistrationNum)
            {
                sb.Append("Registration Number");
            }
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeigt;

            for (int i = 0; i < _Totals.Rows.Count; i++)
            {
                sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Regular);
                sb = new StringBuilder(_Totals.Rows[i][0].ToString().PadRight(30));
                sb.Append(_Totals.Rows[i][1].ToString().PadLeft(25).PadRight(30));
                if (_RegistrationNum)
                {
                    sb.Append(_Totals.Rows[i][2].ToString());
                }
                e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

                yPos = yPos + lineHeigt;
            }
        }

        /// <summary>
        /// Draws the Adjustments heading and column header, then rows from adjustIndex while each
        /// next line fits above _LineBottom. The heading is drawn again on every page the section
        /// continues on. adjustIndex moves past each drawn row, so a page that runs out of room
        /// leaves it at the first undrawn row.
        /// </summary>
        private void PrintAdjustments(PrintPageEventArgs e, ref int xPos, ref int yPos, ref int adjustIndex)
        {
            int lineHeigt;
            Font sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            if (!int.TryParse(System.Math.Round(sectionFont.GetHeight(e.Graphics)).ToString(), out lineHeigt))
            {
                lineHeigt = 0;
            }

            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            StringBuilder sb = new StringBuilder("Adjustments");
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeigt;
            sb = new StringBuilder("Adjustment Reason".PadRight(30));
            sb.Append("Amount".PadLeft(25).PadRight(30));
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeigt;

            for (int i = adjustIndex; i < _Adjustments.Rows.Count; i++)
            {
                // A row takes one line, so it fits when yPos plus one line height stays below
                // _LineBottom.
                if (!((yPos + lineHeigt) >= _LineBottom))
                {
                    decimal dAdjAmt = new decimal(0);
                    // The amount is read from column 1 as text, and text that is not a decimal
                    // prints as zero.
                    if (!decimal.TryParse(_Adjustments.Rows[i][1].ToString(), out dAdjAmt))
                    {
                        dAdjAmt = 0;
                    }

                    string adjustAmt;
                    // USD uses the "C" format, which takes its symbol and separators from the
                    // current culture. Other currencies use the custom "0,0.00" pattern with the
                    // code appended; for example, 1234.5 with CAD gives 1,234.50 CAD under a
                    // culture that uses comma and period.
                    if (_Adjustments.Rows[i][2].ToString() == "USD")
                    {
                        adjustAmt = string.Format("{0:C}", dAdjAmt);
                    }
                    else
                    {
                        StringBuilder sb1 = new StringBuilder();
                        sb1.Append(string.Format("{0:0,0.00}", dAdjAmt));
                        sb1.Append(" ");
                        sb1.Append(_Adjustments.Rows[i][2].ToString());
                        adjustAmt = sb1.ToString();
                    }

                    sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Regular);
                    StringBuilder sb2 = new StringBuilder(_Adjustments.Rows[i][0].ToString().PadRight(30));
                    sb2.Append(adjustAmt.PadLeft(25).PadRight(30));
                    e.Graphics.DrawString(sb2.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

                    yPos = yPos + lineHeigt;
                    adjustIndex = i + 1;
                }
                else
                {
                    // The flag stays false, so ProcessStatus starts another page, and adjustIndex
                    // already points at this row.
                    _AdjustmentsPrinted = false;
                    return;
                }
            }
            if (adjustIndex >= _Adjustments.Rows.Count)
            {
                _AdjustmentsPrinted = true;
            }
        }

        /// <summary>
        /// Draws the Dispositions heading and column header, then rows from dispositionIndex.
        /// Status is padded to 35 and reason code to 15, so the description starts at offset 50.
        /// Descriptions over 50 characters continue on extra lines indented by 50 spaces. A row is
        /// never split: it moves whole to the next page when its lines would reach _LineBottom.
        /// </summary>
        private void PrintDispositions(PrintPageEventArgs e, ref int xPos, ref int yPos, ref int dispositionIndex)
        {
            int lineHeigt;
            Font sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            if (!int.TryParse(System.Math.Round(sectionFont.GetHeight(e.Graphics)).ToString(), out lineHeigt))
            {
                lineHeigt = 0;
            }

            sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Bold);
            StringBuilder sb = new StringBuilder("Dispositions");
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeigt;
            sb = new StringBuilder("Status".PadRight(35));
            sb.Append("Reason Code".PadRight(15));
            sb.Append("Description");
            e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeigt;

            for (int i = dispositionIndex; i < _Dispositions.Rows.Count; i++)
            {
                string desc = _Dispositions.Rows[i][2].ToString();

                // DescriptionLineAdvances gives the row's line count; for example, 120 characters
                // need 3 lines of 50, 50 and 20.
                if (!((yPos + (DescriptionLineAdvances(desc) * lineHeigt)) >= _LineBottom))
                {
                    sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Regular);
                    sb = new StringBuilder(_Dispositions.Rows[i][0].ToString().PadRight(35));
                    sb.Append(_Dispositions.Rows[i][1].ToString().PadRight(15));
                    if (desc.Length > 50)
                    {
                        sb.Append(desc.Substring(0, 50));
                        desc = desc.Substring(50);
                    }
                    else
                    {
                        sb.Append(desc);
                        desc = string.Empty;
                    }
                    e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());

                    yPos = yPos + lineHeigt;
                    // Each continuation line takes the next 50 characters until the description is
                    // used up.
                    while (desc.Length > 0)
                    {
                        sectionFont = new Font(_LabelFONT, _FontSize, FontStyle.Regular);
                        sb = new StringBuilder(string.Empty.PadRight(50));
                        if (desc.Length > 50)
                        {
                            sb.Append(desc.Substring(0, 50));
                            desc = desc.Substring(50);
                        }
                        else
                        {
                            sb.Append(desc);
                            desc = string.Empty;
                        }
                        e.Graphics.DrawString(sb.ToString(), sectionFont, System.Drawing.Brushes.Black, xPos, yPos, new StringFormat());
                        yPos = yPos + lineHeigt;
                    }
                    dispositionIndex = i + 1;
                }
                else
                {
                    // The flag stays false, so ProcessStatus starts another page, and the heading
                    // is drawn again there before this row.
                    _DispositionsPrinted = false;
                    return;
                }
            }
            if (dispositionIndex >= _Dispositions.Rows.Count)
            {
                _DispositionsPrinted = true;
            }
        }

        /// <summary>
        /// Fills _JobList with the job lines of one repair order for the report's BAC and processed
        /// date. The table is replaced before connecting, so a failed open or query leaves it empty
        /// and the order prints with no jobs. Errors go to modComm.HandleException with a context
        /// label, and the connection is closed in every case.
        /// </summary>
        private void LookupJobNumber(string jobCardNum, string openDate)
        {
            SqlConnection cnRpt = new SqlConnection(GWMConfigManager.ConnectionString);
            _JobList = new DataTable();
            try
            {
                cnRpt.Open();

                string sqlCmd = "SELECT JobNum, OEMClaimNumber, OEMVersionNumber, LaborOp FROM TransSumLine " +
                                "WHERE BAC = @BAC AND ProcessDate = @PROCESSDATE AND RONum = @RONUM " +
                                "AND ROOpenDate = @OPENDATE";

                SqlCommand cmdTrans = new SqlCommand(sqlCmd, cnRpt);
                // SqlClient binds parameters by name, so the order of these Add calls need not
                // match the query text.
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, BAC));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.VarChar, 25, ProcessedDate));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 25, openDate));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, jobCardNum));

                try
                {
                    SqlDataAdapter lookupAdap = new SqlDataAdapter(cmdTrans);
                    lookupAdap.Fill(_JobList);
                }
                catch (System.Exception ex)
                {
                    modComm.HandleException(ex, "Print: " + jobCardNum + ", " + openDate);
                }
            }
            catch (System.Exception ex)
            {
                modComm.HandleException(ex, "BAC Codes");
            }
            finally
            {
                cnRpt.Close();
            }
        }

        /// <summary>
        /// Loads the current job's summary and line values and builds the totals, adjustment and
        /// disposition tables from them. Only the first joined row is read. With no row, every
        /// detail field and table is cleared, the job keys included, so the job is drawn with blank
        /// values.
        /// </summary>
        private void GetJobDetails()
        {
            SqlConnection cnRpt = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                cnRpt.Open();

                // The two tables are joined on process date, RO number, open date, BAC, OEM claim
                // number and version, and the line side is narrowed to this job by @LINENUM and
                // the claim keys.
                string sqlCmd = "SELECT ts.ClaimSource, ts.TransCategory, ts.ToBePaidAmt, ts.ToBePaidCurr, ts.AuthNum, " +
                                "ts.AdjustedInd, ts.CreditInd, ts.DebitInd, ts.Notes, ts.ClaimSource, ts.ClaimType, " +
                                "tsl.ApprovedAmt, tsl.ApprovedCurr, tsl.LaborAmt, tsl.LaborCurr, tsl.PartsAmt, " +
                                "tsl.PartsCurr, tsl.OtherAmt, tsl.OtherCurr, tsl.HandlingAmt, tsl.HandlingCurr, " +
                                "tsl.PartsReturnInd FROM TransactionSummary ts, TransSumLine tsl " +
                                "WHERE tsl.ProcessDate = @PROCESSDATE AND tsl.RONum = @RONUM " +
                                "AND tsl.ROOpenDate = @OPENDATE AND tsl.BAC = @BAC AND tsl.JobNum = @LINENUM " +
                                "AND tsl.OEMClaimNumber = @OEMCLAIMNUM AND tsl.OEMVersionNumber = @OEMVERSION " +
                                "AND ts.ProcessDate = tsl.ProcessDate AND ts.RONum = tsl.RONum " +
                                "AND ts.ROOpenDate = tsl.ROOpenDate AND ts.BAC = tsl.BAC " +
                                "AND ts.OEMClaimNumber = tsl.OEMClaimNumber " +
                                "AND ts.OEMVersionNumber = tsl.OEMVersionNumber";

                SqlCommand cmdTrans = new SqlCommand(sqlCmd, cnRpt);
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, _BAC));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.VarChar, 25, _ProcessedDate));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 25, _OpenDate));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, _JobCardNum));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.VarChar, 4, _JobNumber));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, _OEMClaimNum));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.VarChar, 4, _OEMVersionNum));

                SqlDataReader reader = cmdTrans.ExecuteReader();
                try
                {
                    if (reader.HasRows)
                    {
                        reader.Read();

                        _TransType = reader["ClaimType"].ToString();
                        _TransFlag = reader["TransCategory"].ToString();

                        decimal dApprvdAmt;
                        // ToBePaidAmt is parsed from its text; a NULL reads as an empty string and
                        // prints as zero.
                        if (!decimal.TryParse(reader["ToBePaidAmt"].ToString(), out dApprvdAmt))
                        {
                            dApprvdAmt = 0;
                        }

                        // This uses the same formatting rule as adjustments: culture currency for
                        // USD, otherwise the number plus the currency code.
                        if (reader["ToBePaidCurr"].ToString() == "USD")
                        {
                            _AmtPaid = string.Format("{0:C}", dApprvdAmt);
                        }
                        else
                        {
                            StringBuilder s1 = new StringBuilder();
                            s1.Append(string.Format("{0:0,0.00}", dApprvdAmt));
                            s1.Append(" ");
                            s1.Append(reader["ToBePaidCurr"].ToString());
                            _AmtPaid = s1.ToString();
                        }

                        _AuthNum = reader["AuthNum"].ToString();
                        _ClaimSource = reader["ClaimSource"].ToString();
                        // These indicators keep only their first character. An empty value prints
                        // as a blank.
                        _Adjusted = reader["AdjustedInd"].ToString().PadRight(1).Substring(0, 1);
                        _Credit = reader["CreditInd"].ToString().PadRight(1).Substring(0, 1);
                        _Debit = reader["DebitInd"].ToString().PadRight(1).Substring(0, 1);
                        _ReturnParts = reader["PartsReturnInd"].ToString().PadRight(1).Substring(0, 1);
                        _Notes = reader["Notes"].ToString();

                        // GetDecimal throws on NULL. The inner catch reports it and the three
                        // table builders are skipped, leaving the tables empty as
                        // ClearDetailFields left them.
                        int appAmtIdx = reader.GetOrdinal("ApprovedAmt");
                        int laborAmtIdx = reader.GetOrdinal("LaborAmt");
                        int partAmtIdx = reader.GetOrdinal("PartsAmt");
                        int otherAmtIdx = reader.GetOrdinal("OtherAmt");
                        int handlingAmtIdx = reader.GetOrdinal("HandlingAmt");

                        BuildTotalsTable(reader.GetDecimal(appAmtIdx), reader["ApprovedCurr"].ToString(), reader.GetDecimal(laborAmtIdx), reader["LaborCurr"].ToString(),
                            reader.GetDecimal(partAmtIdx), reader["PartsCurr"].ToString(), reader.GetDecimal(otherAmtIdx), reader["OtherCurr"].ToString(),
                            reader.GetDecimal(handlingAmtIdx), reader["HandlingCurr"].ToString());

                        BuildAdjustTable();
                        BuildDispositionTable();
                    }
                    else
                    {
                        ClearDetailFields();
                    }
                }
                catch (System.Exception ex)
                {
                    modComm.HandleException(ex, "Print: " + _JobCardNum + ", " + _OpenDate);
                }
                finally
                {
                    reader.Close();
                }
            }
            catch (System.Exception ex)
            {
                modComm.HandleException(ex, "Print: " + _JobCardNum + ", " + _OpenDate);
            }
            finally
            {
                cnRpt.Close();
            }
        }

        /// <summary>
        /// Rebuilds _Totals with five fixed rows in the order approved, labor, parts, other and
        /// handling, each amount formatted like the adjustments. AddTaxes then appends one row per
        /// tax. Column 2 is empty for the fixed rows, and _RegistrationNum starts false for each
        /// job.
        /// </summary>
        private void BuildTotalsTable(decimal approvedAmt, string approvedCurr, decimal laborAmt, string laborCurr,
                                                 decimal partsAmt, string partsCurr, decimal otherAmt, string otherCurr, decimal handlingAmt,
                                                 string handlingCurr)
        {
            _RegistrationNum = false;
            _Totals = new DataTable();
            _Totals.Columns.Add("Type");
            _Totals.Columns.Add("Amount");
            _Totals.Columns.Add("Tax Registration Number");

            // Totals
            DataRow totalsRow = _Totals.NewRow();
            totalsRow[0] = "Approved Amount";
            totalsRow[2] = "";
            if (approvedCurr == "USD")
            {
                totalsRow[1] = string.Format("{0:C}", approvedAmt);
            }
            else
            {
                StringBuilder sb1 = new StringBuilder();
                sb1.Append(string.Format("{0:0,0.00}", approvedAmt));
                sb1.Append(" ");
                sb1.Append(approvedCurr);
                totalsRow[1] = sb1.ToString();
            }
            _Totals.Rows.Add(totalsRow);

            totalsRow = _Totals.NewRow();
            totalsRow[0] = "Labor Amount";
            totalsRow[2] = "";
            if (laborCurr == "USD")
            {
                totalsRow[1] = string.Format("{0:C}", laborAmt);
            }
            else
            {
                StringBuilder sb2 = new StringBuilder();
                sb2.Append(string.Format("{0:0,0.00}", laborAmt));
                sb2.Append(" ");
                sb2.Append(laborCurr);
                totalsRow[1] = sb2.ToString();
            }
            _Totals.Rows.Add(totalsRow);

            totalsRow = _Totals.NewRow();
            totalsRow[0] = "Parts Amount";
            totalsRow[2] = "";
            if (partsCurr == "USD")
            {
                totalsRow[1] = string.Format("{0:C}", partsAmt);
            }
            else
            {
                StringBuilder sb3 = new StringBuilder();
                sb3.Append(string.Format("{0:0,0.00}", partsAmt));
                sb3.Append(" ");
                sb3.Append(partsCurr);
                totalsRow[1] = sb3.ToString();
            }
            _Totals.Rows.Add(totalsRow);

            totalsRow = _Totals.NewRow();
            totalsRow[0] = "Other Amount";
            totalsRow[2] = "";
            if (otherCurr == "USD")
            {
                totalsRow[1] = string.Format("{0:C}", otherAmt);
            }
            else
            {
                StringBuilder sb4 = new StringBuilder();
                sb4.Append(string.Format("{0:0,0.00}", otherAmt));
                sb4.Append(" ");
                sb4.Append(otherCurr);
                totalsRow[1] = sb4.ToString();
            }
            _Totals.Rows.Add(totalsRow);

            totalsRow = _Totals.NewRow();
            totalsRow[0] = "Parts Handling Amount";
            totalsRow[2] = "";
            if (handlingCurr == "USD")
            {
                totalsRow[1] = string.Format("{0:C}", handlingAmt);
            }
            else
            {
                StringBuilder sb5 = new StringBuilder();
                sb5.Append(string.Format("{0:0,0.00}", handlingAmt));
                sb5.Append(" ");
                sb5.Append(handlingCurr);
                totalsRow[1] = sb5.ToString();
            }
            _Totals.Rows.Add(totalsRow);

            // Passing the fields by ref lets AddTaxes add rows to this same table and switch the
            // registration column on.
            AddTaxes(ref _Totals, ref _RegistrationNum);
        }

        /// <summary>
        /// Appends one row per tax line of the current job to totals. The label is "Tax - " and the
        /// tax type, plus " - " and the type ID when that is not empty. The amount is formatted
        /// like the fixed totals, and TaxDesc goes to the third column. A NULL TaxTypeID or TaxDesc
        /// reads as an empty string through ToString. Rows added before a failure stay in the
        /// table.
        /// </summary>
        private void AddTaxes(ref DataTable totals, ref bool registrationNum)
        {
            SqlConnection cnRpt = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                cnRpt.Open();

                string sqlCmd = "SELECT TaxType, TaxTypeID, TaxDesc, TaxAmt, TaxCurr FROM TransSumLineTax " +
                                "WHERE ProcessDate = @PROCESSDATE AND RONum = @RONUM AND ROOpenDate = @OPENDATE " +
                                "AND BAC = @BAC AND JobNum = @LINENUM AND OEMClaimNumber = @OEMCLAIMNUM " +
                                "AND OEMVersionNumber = @OEMVERSION";

                SqlCommand cmdTrans = new SqlCommand(sqlCmd, cnRpt);
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, _BAC));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.VarChar, 25, _ProcessedDate));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 25, _OpenDate));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, _JobCardNum));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.VarChar, 4, _JobNumber));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, _OEMClaimNum));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.VarChar, 4, _OEMVersionNum));

                SqlDataReader reader = cmdTrans.ExecuteReader();
                try
                {
                    while (reader.Read())
                    {
                        DataRow taxRow = totals.NewRow();
                        int taxAmtIdx = reader.GetOrdinal("TaxAmt");
                        StringBuilder sb = new StringBuilder();
                        sb.Append("Tax - ");
                        sb.Append(reader["TaxType"].ToString());
                        if (reader["TaxTypeID"].ToString() != string.Empty)
                        {
                            sb.Append(" - ");
                            sb.Append(reader["TaxTypeID"].ToString());
                        }

                        taxRow[0] = sb;
                        if (reader["TaxCurr"].ToString() == "USD")
                        {
                            taxRow[1] = string.Format("{0:C}", reader.GetDecimal(taxAmtIdx));
                        }
                        else
                        {
                            StringBuilder sb1 = new StringBuilder();
                            sb1.Append(string.Format("{0:0,0.00}", reader.GetDecimal(taxAmtIdx)));
                            sb1.Append(" ");
                            sb1.Append(reader["TaxCurr"].ToString());
                            taxRow[1] = sb1.ToString();
                        }

                        // One non-empty description is enough to show the registration column for
                        // every totals row, and the fixed rows print an empty value there.
                        if (reader["TaxDesc"].ToString() != string.Empty)
                        {
                            registrationNum = true;
                        }
                        taxRow[2] = reader["TaxDesc"].ToString();

                        totals.Rows.Add(taxRow);
                    }
                }
                catch (System.Exception ex)
                {
                    modComm.HandleException(ex, "Print: " + _JobCardNum + ", " + _OpenDate);
                }
                finally
                {
                    reader.Close();
                }
            }
            catch (System.Exception ex)
            {
                modComm.HandleException(ex, "BAC Codes");
            }
            finally
            {
                cnRpt.Close();
            }
        }

        /// <summary>
        /// Replaces _Adjustments with the current job's adjustment rows. PrintAdjustments reads
        /// reason, amount and currency by positions 0, 1 and 2, so the SELECT order must stay. The
        /// table is replaced before connecting, so on failure it is empty and the section is
        /// treated as having nothing to print.
        /// </summary>
        private void BuildAdjustTable()
        {
            _Adjustments = new DataTable();
            SqlConnection cnRpt = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                cnRpt.Open();

                string sqlCmd = "SELECT AdjustmentReason, AdjustedAmt, AdjustedCurr FROM AdjustReason " +
                                "WHERE ProcessDate = @PROCESSDATE AND RONum = @RONUM AND ROOpenDate = @OPENDATE " +
                                "AND BAC = @BAC AND JobNum = @LINENUM AND OEMClaimNumber = @OEMCLAIMNUM " +
                                "AND OEMVersionNumber = @OEMVERSION";

                SqlCommand cmdTrans = new SqlCommand(sqlCmd, cnRpt);
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, _BAC));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.VarChar, 25, _ProcessedDate));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 25, _OpenDate));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, _JobCardNum));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.VarChar, 4, _JobNumber));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, _OEMClaimNum));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.VarChar, 4, _OEMVersionNum));

                try
                {
                    SqlDataAdapter lookupAdap = new SqlDataAdapter(cmdTrans);
                    lookupAdap.Fill(_Adjustments);
                }
                catch (System.Exception ex)
                {
                    modComm.HandleException(ex, "Print: " + _JobCardNum + ", " + _OpenDate);
                }
            }
            catch (System.Exception ex)
            {
                modComm.HandleException(ex, "BAC Codes");
            }
            finally
            {
                cnRpt.Close();
            }
        }

        /// <summary>
        /// Replaces _Dispositions with the current job's disposition rows. PrintDispositions reads
        /// status, reason code and description by positions 0, 1 and 2. The table is replaced
        /// before connecting, so on failure it is empty and the section counts as done.
        /// </summary>
        private void BuildDispositionTable()
        {
            _Dispositions = new DataTable();
            SqlConnection cnRpt = new SqlConnection(GWMConfigManager.ConnectionString);
            try
            {
                cnRpt.Open();

                string sqlCmd = "SELECT Status, ReasonCode, Description FROM DispositionReasons " +
                                "WHERE ProcessDate = @PROCESSDATE AND RONum = @RONUM AND ROOpenDate = @OPENDATE " +
                                "AND BAC = @BAC AND JobNum = @LINENUM AND OEMClaimNumber = @OEMCLAIMNUM " +
                                "AND OEMVersionNumber = @OEMVERSION";

                SqlCommand cmdTrans = new SqlCommand(sqlCmd, cnRpt);
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 11, _BAC));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@PROCESSDATE", SqlDbType.VarChar, 25, _ProcessedDate));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@OPENDATE", SqlDbType.VarChar, 25, _OpenDate));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@RONUM", SqlDbType.VarChar, 20, _JobCardNum));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@LINENUM", SqlDbType.VarChar, 4, _JobNumber));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@OEMCLAIMNUM", SqlDbType.VarChar, 12, _OEMClaimNum));
                cmdTrans.Parameters.Add(DbHelper.CreateParameter("@OEMVERSION", SqlDbType.VarChar, 4, _OEMVersionNum));

                try
                {
                    SqlDataAdapter lookupAdap = new SqlDataAdapter(cmdTrans);
                    lookupAdap.Fill(_Dispositions);
                }
                catch (System.Exception ex)
                {
                    modComm.HandleException(ex, "Print: " + _JobCardNum + ", " + _OpenDate);
                }
            }
            catch (System.Exception ex)
            {
                modComm.HandleException(ex, "BAC Codes");
            }
            finally
            {
                cnRpt.Close();
            }
        }

        /// <summary>
        /// Blanks every per-job field and replaces the three tables with empty ones. ProcessStatus
        /// calls it after each job is drawn, and GetJobDetails calls it when no detail row exists,
        /// so a job whose query fails does not show the previous job's values.
        /// </summary>
        private void ClearDetailFields()
        {
            _OpenDate = string.Empty;
            _JobCardNum = string.Empty;
            _OEMClaimNum = string.Empty;
            _OEMVersionNum = string.Empty;
            _LaborOp = string.Empty;
            _JobNumber = string.Empty;

            _TransType = string.Empty;
            _TransFlag = string.Empty;
            _Adjusted = string.Empty;
            _Debit = string.Empty;
            _Credit = string.Empty;
            _ReturnParts = string.Empty;
            _AmtPaid = string.Empty;
            _AuthNum = string.Empty;
            _ClaimSource = string.Empty;
            _Notes = string.Empty;

            _Totals = new DataTable();
            _Adjustments = new DataTable();
            _Dispositions = new DataTable();
        }

        /// <summary>
        /// Returns the number of lines a description takes at 50 characters per line, rounded up,
        /// with a minimum of 1 for the status and reason line. 0 characters give 1, 50 give 1, and
        /// 51 give 2.
        /// </summary>
        private int DescriptionLineAdvances(string desc)
        {
            int advance = 0;

            advance = desc.Length / 50;
            if (desc.Length % 50 > 0)
            {
                advance++;
            }
            if (advance == 0) advance++;

            return advance;
        }
    }
}

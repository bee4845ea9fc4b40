/*
 * Prints a claim for one job card, either to a printer or to a preview. Header values and four
 * DataTables are assigned first. PrintOrPreview then creates a portrait PrintDocument, and
 * PrtDocPrintPage draws each page once it is subscribed to that document's PrintPage event.
 * ProcessStatus lays out every page: the border and footer on all pages, the header block only on
 * page 1, then as many Repairs rows as its space estimate allows, then the totals block. Each job
 * is joined to its Labor, Parts and NetItems rows by Line_Number text, and its amounts feed
 * running totals kept in fields. Labour captions and the deductible come from SQL Server queries.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using PrintPreview = TALRARA.Common.CacheManager.PrintPreview;

namespace TALRARA.Claim
{
    /// <summary>
    /// Instance fields carry the page number, the next job and the running totals from one
    /// PrintPage call to the next, so all pages of a run share them until ProcessStatus resets them
    /// after the last page.
    /// </summary>
    internal class PrintClaim
    {
        /// <summary>
        /// Both fonts are Courier New, a fixed-width face. Every column is built by padding strings
        /// with spaces, so the bold label string and the regular value string drawn at the same
        /// point line up only because each character has the same width.
        /// </summary>
        private const string _LabelFONT = "Courier New";
        private const string _DetailFONT = "Courier New";

        /// <summary>
        /// The title size is used only for the page-1 heading. Every other line uses the 8-point
        /// detail size, which also sets the line height the layout steps by.
        /// </summary>
        private const float _TitleFONTSize = 18F;
        private const float _DetailFONTSize = 8F;

        /// <summary>
        /// Header values shown on page 1. Each starts empty and is set through its property.
        /// FindDeductible also reads _JobCardNum, _OpenDate and _BAC as query keys.
        /// </summary>
        string _BAC = string.Empty;
        string _JobCardNum = string.Empty;
        string _Customer = string.Empty;
        string _CustomerName = string.Empty;
        string _HomePhone = string.Empty;
        string _WorkPhone = string.Empty;
        string _ReferNum = string.Empty;
        string _ForeignTourist = string.Empty;
        string _OpenDate = string.Empty;
        string _Odometer = string.Empty;
        string _Vin = string.Empty;
        string _NonGM = string.Empty;
        string _Advisor = string.Empty;
        string _FullDebit = string.Empty;
        string _Adjustment = string.Empty;
        string _AdjustmentReason = string.Empty;

        /// <summary>
        /// Claim detail tables, empty until assigned. Each Repairs row is one job. A Labor, Parts
        /// or NetItems row belongs to a job when its Line_Number text equals the job's.
        /// </summary>
        DataTable _Repairs     = new DataTable();
        DataTable _Labor       = new DataTable();
        DataTable _Parts       = new DataTable();
        DataTable _NetItems    = new DataTable();

        /// <summary>
        /// Running totals, added to as each job prints and read by PrintTotals. ProcessStatus
        /// clears all of them except _Deductible after the last page, and FindDeductible overwrites
        /// _Deductible each time the totals print.
        /// </summary>
        decimal _PartsTotal = 0;
        decimal _LaborTotal = 0;
        decimal _NetItemTotal = 0;
        decimal _CustomerParticipation = 0;
        decimal _ROTotal = 0;
        decimal _Deductible = 0;

        /// <summary>
        /// Index of the next Repairs row to print. ProcessStatus receives it by reference, so
        /// progress carries from one page to the next.
        /// </summary>
        int _JobIndex = 0;
        /// <summary>
        /// _FooterYPos, _LinesYPos, _DatePad and _LineLength are all set again by ProcessStatus at
        /// the start of every page, so these starting values are replaced before anything is drawn.
        /// </summary>
        int _FooterYPos = 794;
        int _LinesYPos = 187;
        Image _Logo = TALRARA.Properties.Resources.Veltario_Sig_H_RGB_OB;

        private int _DatePad = 90;

        /// <summary>
        /// Page currently being drawn. It is printed in the footer and decides whether the header
        /// goes on this page.
        /// </summary>
        private int _PageNbr = 1;
        
        /// <summary>
        /// X position where the horizontal rules end; the logo position is also derived from it.
        /// </summary>
        int _LineLength = 790;

        PrintDocument _PrintDoc;
        /// <summary>
        /// Selects the preview geometry in ProcessStatus. It is set by PrintOrPreview and cleared
        /// after the last page, so a later run uses the printer geometry unless PrintOrPreview is
        /// called again with Preview.
        /// </summary>
        private bool _Preview = false;

        /// <summary>
        /// The getter is private here and on every string property below, so outside code can only
        /// assign header values, and this class reads them back when drawing.
        /// </summary>
        internal string BAC
        {
            #region get
            private get
            {
                return this._BAC;
            }
            #endregion
            #region set
            set
            {

                this._BAC = value;
            }
            #endregion
        }

        internal string JobCardNum
        {
            #region get
            private get
            {
                return this._JobCardNum;
            }
            #endregion
            #region set
            set
            {

                this._JobCardNum = value;
            }
            #endregion
        }
        internal string Customer
        {
            #region get
            private get
            {
                return this._Customer;
            }
            #endregion
            #region set
            set
            {

                this._Customer = value;
            }
            #endregion
        }
        internal string CustomerName
        {
            #region get
            private get
            {
                return this._CustomerName;
            }
            #endregion
            #region set
            set
            {

                this._CustomerName = value;
            }
            #endregion
        }

        internal string HomePhone
        {
            #region get
            private get
            {
                return this._HomePhone;
            }
            #endregion
            #region set
            set
            {

                this._HomePhone = value;
            }
            #endregion
        }
        internal string WorkPhone
        {
            #region get
            private get
            {
                return this._WorkPhone;
            }
            #endregion
            #region set
            set
            {

                this._WorkPhone = value;
            }
            #endregion
        }
        internal string ReferNum
        {
            #region get
            private get
            {
                return this._ReferNum;
            }
            #endregion
            #region set
            set
            {

                this._ReferNum = value;
            }
            #endregion
        }

        internal string ForeignTourist
        {
            #region get
            private get
            {
                return this._ForeignTourist;
            }
            #endregion
            #region set
            set
            {

                this._ForeignTourist = value;
            }
            #endregion
        }
        internal string OpenDate
        {
            #region get
            private get
            {
                return this._OpenDate;
            }
            #endregion
            #region set
            set
            {

                this._OpenDate = value;
            }
            #endregion
        }
        internal string Odometer
        {
            #region get
            private get
            {
                return this._Odometer;
            }
            #endregion
            #region set
            set
            {

                this._Odometer = value;
            }
            #endregion
        }
        internal string VIN
        {
            #region get
            private get
            {
                return this._Vin;
            }
            #endregion
            #region set
            set
            {

                this._Vin = value;
            }
            #endregion
        }
        internal string NonGM
        {
            #region get
            private get
            {
                return this._NonGM;
            }
            #endregion
            #region set
            set
            {

                this._NonGM = value;
            }
            #endregion
        }
        internal string Advisor
        {
            #region get
            private get
            {
                return this._Advisor;
            }
            #endregion
            #region set
            set
            {

                this._Advisor = value;
            }
            #endregion
        }
        internal string FullDebit
        {
            #region get
            private get
            {
                return this._FullDebit;
            }
            #endregion
            #region set
            set
            {

                this._FullDebit = value;
            }
            #endregion
        }
        internal string Adjustment
        {
            #region get
            private get
            {
                return this._Adjustment;
            }
            #endregion
            #region set
            set
            {

                this._Adjustment = value;
            }
            #endregion
        }
        internal string AdjustmentReason
        {
            #region get
            private get
            {
                return this._AdjustmentReason;
            }
            #endregion
            #region set
            set
            {

                this._AdjustmentReason = value;
            }
            #endregion
        }

        /// <summary>
        /// Set-only table properties. Each stores a reference to the caller's table, so row changes
        /// made to it before the last page is drawn show up on the pages drawn after them.
        /// </summary>
        internal DataTable Repairs
        {
            set
            {
                _Repairs = value;
            }
        }
        internal DataTable Labor
        {
            set
            {
                _Labor = value;
            }
        }
        internal DataTable Parts
        {
            set
            {
                _Parts = value;
            }
        }
        internal DataTable NetItems
        {
            set
            {
                _NetItems = value;
            }
        }

        /// <summary>
        /// Returns a new portrait PrintDocument, or null when the job card number is null or blank.
        /// PrtDocPrintPage is not attached to the document here, so nothing is drawn until that
        /// handler is subscribed to its PrintPage event.
        /// </summary>
        internal PrintDocument PrintOrPreview(PrintPreview pvOption)
        {
            try
            {
                // The preview flag is set before the job card check, so it stays set even when
                // null is returned. Any option other than Preview leaves the field at whatever
                // value it already had.
                if (pvOption == PrintPreview.Preview)
                {
                    _Preview = true;
                }
                if ( JobCardNum == null || JobCardNum.Trim() == string.Empty )
                {
                    return null;
                }
                _PrintDoc = new PrintDocument();

                _PrintDoc.DefaultPageSettings.Landscape = false;
            }
            catch (Exception p)
            {
                // After showing the exception, the method falls through and returns whatever
                // _PrintDoc holds at that point.
                MessageBox.Show(p.ToString(), "Print Error");
            }

            return _PrintDoc;
        }

        /// <summary>
        /// PrintPage handler. It works out the page's right edge and passes the page to
        /// ProcessStatus along with the shared job index, so each call continues where the previous
        /// page stopped.
        /// </summary>
        internal void PrtDocPrintPage(object sender, PrintPageEventArgs e)
        {
            try // catch any errors that will prevent printing from occuring:
            {
                int right, left;

                // PaperSize gives the sheet's portrait dimensions in hundredths of an inch, so a
                // landscape page takes its width from Height. For Letter in portrait, 850 − 25
                // gives a right value of 825.
                if (e.PageSettings.Landscape)
                {
                    right = e.PageSettings.PaperSize.Height - 25;
                }
                else
                {
                    right = e.PageSettings.PaperSize.Width - 25;
                }
                // The same 25 is passed as both the left margin and the top margin.
                left = 25;

                ProcessStatus(e, left, right, left, ref _JobIndex);

            }
            catch (Exception p)
            {
                MessageBox.Show(p.ToString(), "Print Error");

            }
        }

        /// <summary>
        /// Draws one page and decides whether another follows. rightMargin sizes the preview border
        /// and rules. topMargin is where the header starts on page 1 and where jobs start on later
        /// pages. jobIndex is read and advanced, so the next call resumes at the first unprinted
        /// job.
        /// </summary>
        private void ProcessStatus(PrintPageEventArgs e, int leftMargin, int rightMargin, int topMargin, ref int jobIndex)
        {
            // get line height
            int lineHeight;
            Font labelFont = new Font(_DetailFONT, _DetailFONTSize);
            // Line height is the font height for this Graphics, rounded to whole units. If the
            // text fails to parse, 0 is used, which would draw every following line at the same y.
            if (!int.TryParse(Math.Round(labelFont.GetHeight(e.Graphics)).ToString(System.Globalization.CultureInfo.InvariantCulture), out lineHeight))
            {
                lineHeight = 0;
            }

            int lastRow;
            int xPos = leftMargin;
            int yPos = topMargin;

            Rectangle borderRect;
            // Preview and printer pages use separate geometry. In preview on Letter, a rightMargin
            // of 825 gives a border from (20, 20) that is 815 wide and 1060 tall, with rules
            // ending at x 834. The printer branch uses a fixed 770 by 1020 border and rules ending
            // at 790.
            if (_Preview)
            {
                borderRect = new Rectangle(xPos - 5, yPos - 5, rightMargin - 10, 1060);
                _LineLength = rightMargin + 9;
                _FooterYPos = 1065;
                // Page 1 leaves room for the header, so jobs start at 185. Later pages have no
                // header and start at the top margin.
                _LinesYPos = (_PageNbr == 1) ? 185 : topMargin;
                _DatePad = 100;
            }
            else
            {
                borderRect = new Rectangle(20, 20, 770, 1020);
                _LineLength = 790;
                _FooterYPos = 1015;
                _LinesYPos = (_PageNbr == 1) ? 185 : topMargin;
                _DatePad = 90;
            }

            // The border, the footer and, on page 1, the header are drawn before any job, so they
            // appear on every page, including a page that holds only the totals.
            Pen bluePen = new Pen(Color.Black, 2);
            e.Graphics.DrawRectangle(bluePen, borderRect);

            // With an empty Repairs table lastRow is −1, the loop below runs zero times, and only
            // the totals are drawn.
            lastRow = _Repairs.Rows.Count - 1; //     lastRow measures the number of detail lines - 1 to print:

            if (_PageNbr == 1)
                this.PrintPageHeader(e, leftMargin, topMargin);

            // The footer reads _PageNbr and the _FooterYPos and _DatePad values set above, so this
            // call must come after the layout branch.
            PrintPageFooter(e, leftMargin);

            xPos = leftMargin;
            yPos = _LinesYPos;

            // HasMorePages also serves as the loop's stop flag. Once a job does not fit, it turns
            // true and every later row is skipped, although the loop still runs on until row
            // reaches lastRow + 1.
            e.HasMorePages = false;   // set initial e.HasMorePages value
            int row;
            for (row = jobIndex; row <= lastRow; row++)
            {
                // Deleted rows are skipped. jobIndex moves past a deleted row only when a later
                // row prints on the same page.
                if (!e.HasMorePages && _Repairs.Rows[row].RowState != DataRowState.Deleted)
                {
                    // The space estimate is a fixed 11 rows per job plus one row per matching
                    // labour time and one per comment line. For example, with lineHeight 13, 2
                    // labour times and one comment line the job needs 14 × 13 = 182, so it prints
                    // only if yPos + 182 is above the footer line.
                    int estHeight = 11 + NumLaborTimes(_Repairs.Rows[row]["Line_Number"].ToString()) + NumCommentLines(_Repairs.Rows[row]);

                    if (yPos + (estHeight) * lineHeight < _FooterYPos)
                    {
                        // PrintJobInfo moves yPos down by the rows it draws and adds this job's
                        // amounts to the running totals. It takes the row index by reference but
                        // leaves it unchanged.
                        this.PrintJobInfo(e, ref xPos, ref yPos, ref row);
                        jobIndex = row + 1;                      // keep track of where we printed up to:
                    }
                    else
                    {
                        e.HasMorePages = true;
                    }
                }
            }
            // Totals print only when every job has been placed and at least five line heights
            // remain above the footer. Otherwise the page ends, and the next call finds no jobs
            // left and draws the totals from the top margin of a fresh page.
            if (!e.HasMorePages && row > lastRow && yPos + (5) * lineHeight < _FooterYPos)
            {
                PrintTotals(e, ref xPos, ref yPos);
            }
            else
            {
                e.HasMorePages = true;
            }

            // On a continuing page only the page number moves on, because jobIndex was already
            // advanced inside the loop.
            if (e.HasMorePages)
            {	// if there are more lines, prepare for next page:
                _PageNbr++;
            }
            else
            {
                // After the last page, the shared state returns to its starting values so the same
                // object can print again. jobIndex is the _JobIndex field passed by reference, so
                // setting it here resets that field. _Deductible is left alone because
                // FindDeductible recalculates it before totals print.
                _Preview = false;
                jobIndex = 0;
                _PageNbr = 1;
                _PartsTotal = 0;
                _LaborTotal = 0;
                _NetItemTotal = 0;
                _CustomerParticipation = 0;
                _ROTotal = 0;
            }
        }
        /// <summary>
        /// Draws the page-1 block: the logo at the right end of the rules, the title, nine rows of
        /// label and value pairs, and a rule below them. Each row draws its bold labels and its
        /// regular values as two strings at the same point. With a 13-unit line height and
        /// topMargin 25, rows start at y 50 and the last is drawn at 154, above the rule at 185 − 7
        /// = 178.
        /// </summary>
        private void PrintPageHeader(PrintPageEventArgs e, int leftMargin, int topMargin)
        {
            // The resized image replaces _Logo, so each later page 1, such as a print after a
            // preview, resizes the previous result instead of the resource.
            _Logo = modComm.ResizeImage(100, _Logo);

            int lineHeight, xPos = leftMargin, yPos = topMargin;

            // The logo's x is 110 left of the rule end, so with the printer rule length of 790 it
            // is drawn at x 680.
            e.Graphics.DrawImage(_Logo, _LineLength - 110, topMargin + 2);

            Font labelFont = new Font(_LabelFONT, _TitleFONTSize, FontStyle.Bold);
            StringBuilder scratchText = new StringBuilder("GM - GWM Claim");

            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + 25;

            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Bold);
            if (!int.TryParse(Math.Round(labelFont.GetHeight(e.Graphics)).ToString(System.Globalization.CultureInfo.InvariantCulture), out lineHeight))
            {
                lineHeight = 0;
            }

            // A label is right-aligned in 25 columns and its value starts after 26 spaces, leaving
            // one blank column between them. Counting from 1, "BAC:" occupies columns 22 to 25 and
            // the value begins at column 27.
            scratchText = new StringBuilder("BAC:".PadLeft(25));
            scratchText.Append(string.Empty.PadRight(30));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Regular);
            StringBuilder dataText = new StringBuilder(string.Empty.PadRight(26));
            dataText.Append(BAC.PadRight(45));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Bold);
            scratchText = new StringBuilder("Job Card Number:".PadLeft(25));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(26));
            dataText.Append(JobCardNum.PadRight(45));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Bold);
            scratchText = new StringBuilder("Customer:".PadLeft(25));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(26));
            dataText.Append(Customer.PadRight(45)); ;
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Bold);
            scratchText = new StringBuilder("Name:".PadLeft(25));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(26));
            dataText.Append(CustomerName.PadRight(45));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            // In two-column rows the second label is right-aligned to end at column 88 (25 + 43 +
            // 20). Its value starts after 26 + 63 = 89 characters, at column 90, again one column
            // after its label.
            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Bold);
            scratchText = new StringBuilder("Home:".PadLeft(25));
            scratchText.Append(string.Empty.PadRight(43));
            scratchText.Append("Work:".PadLeft(20));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(26));
            dataText.Append(HomePhone.PadRight(63));
            dataText.Append(WorkPhone);
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Bold);
            scratchText = new StringBuilder("Reference Number:".PadLeft(25));
            scratchText.Append(string.Empty.PadRight(43));
            scratchText.Append("Foreign Tourist:".PadLeft(20));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(26));
            dataText.Append(ReferNum.PadRight(63));
            dataText.Append(ForeignTourist);
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Bold);
            scratchText = new StringBuilder("Job Card Opened Date:".PadLeft(25));
            scratchText.Append(string.Empty.PadRight(43));
            scratchText.Append("Odometer:".PadLeft(20));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(26));
            dataText.Append(OpenDate.PadRight(63));
            dataText.Append(Odometer);
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Bold);
            // The VIN row has three columns. The Non GM label ends at column 60 and its value
            // starts at 62 (26 + 35 + 1). The advisor label ends at 88 and its value starts at 90
            // (26 + 35 + 28 + 1). PadRight never truncates, so a VIN longer than 35 characters
            // shifts the values after it to the right.
            scratchText = new StringBuilder("VIN:".PadLeft(25));
            scratchText.Append(string.Empty.PadRight(25));
            scratchText.Append("Non GM:".PadLeft(10));
            scratchText.Append(string.Empty.PadRight(5));
            scratchText.Append("Service Advisor Number:");
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(26));
            dataText.Append(VIN.PadRight(35));
            dataText.Append(NonGM.PadRight(28));
            dataText.Append(Advisor.PadRight(25));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            // Labels on this row appear only when their value is non-empty, and blanks of the same
            // width keep the rest of the text in place. When Adjustment is empty, the reason is
            // neither labelled nor printed.
            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Bold);
            scratchText = new StringBuilder();
            scratchText.Append((FullDebit != string.Empty) ? "Full Debit:".PadLeft(25) : string.Empty.PadLeft(25));
            scratchText.Append(string.Empty.PadRight(5));
            if (Adjustment != string.Empty)
            {
                scratchText.Append("Adjustment:".PadLeft(15));
                scratchText.Append(string.Empty.PadRight(5));
                scratchText.Append("Adjustment Reason:");
            }
            else
            {
                scratchText.Append(string.Empty.PadLeft(15));
            }
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font(_DetailFONT, _DetailFONTSize, FontStyle.Regular);
            // Values on this row start at column 27 for the full debit, column 48 (26 + 21 + 1)
            // for the adjustment and column 72 (26 + 21 + 24 + 1) for the reason.
            dataText = new StringBuilder(string.Empty.PadRight(26));
            dataText.Append((FullDebit != string.Empty) ? FullDebit.PadRight(21) : string.Empty.PadRight(21));
            if (Adjustment != string.Empty)
            {
                dataText.Append(Adjustment.PadRight(24));
                dataText.Append(this.AdjustmentReason);
            }
            else
            {
                dataText.Append(string.Empty.PadRight(25));
            }
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());

            Pen bluePen = new Pen(Color.Black, 2);
            // The separator sits 7 units above where jobs start on page 1. It uses _LinesYPos and
            // _LineLength, which ProcessStatus sets before calling this method.
            e.Graphics.DrawLine(bluePen, leftMargin - 5, _LinesYPos - 7, _LineLength, _LinesYPos - 7);
        }

        /// <summary>
        /// Draws the rule at _FooterYPos and, just below it, the page number followed by the
        /// current date and time, right-aligned in a field _DatePad characters wide.
        /// </summary>
        private void PrintPageFooter(PrintPageEventArgs e, int leftMargin)
        {
            Pen bluePen = new Pen(Color.Black, 2);

            Font labelFont = new Font("Courier New", 8, FontStyle.Bold);
            int xPos = leftMargin;
            string pgNbr = _PageNbr.ToString(System.Globalization.CultureInfo.InvariantCulture);

            int yPos = _FooterYPos;
            e.Graphics.DrawLine(bluePen, leftMargin - 5, yPos, _LineLength, yPos);

            StringBuilder scratchText = new StringBuilder("Page No. ");
            scratchText.Append(pgNbr);
            // The invariant culture gives the same date format on every machine. On page 1 of a
            // printer run the text is "Page No. 1" (10 characters) followed by a 90-wide date
            // field, so the time ends at column 100.
            scratchText.Append(DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture).PadLeft(_DatePad));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());      
        }

        /// <summary>
        /// Draws one job from Repairs row z: the header fields, one row per labour time, the
        /// labour, parts, net item, customer participation and line totals, the auth code, wrapped
        /// comments, then two blank rows. Every amount is also added to its running total, so each
        /// job must be drawn only once per run, which ProcessStatus ensures by advancing jobIndex
        /// after each call.
        /// </summary>
        private void PrintJobInfo(PrintPageEventArgs e, ref int xPos, ref int yPos, ref int z)
        {
            // get line height
            int lineHeight;
            int partCount = 0;
            decimal partTotal = 0;
            decimal niTotal = 0;

            Font labelFont = new Font("Courier New", 8, FontStyle.Bold);
            if (!int.TryParse(Math.Round(labelFont.GetHeight(e.Graphics)).ToString(System.Globalization.CultureInfo.InvariantCulture), out lineHeight))
            {
                lineHeight = 0;
            }
            // Column values are read through ToString, so a DBNull field reads as an empty string
            // and the job still prints.
            string lineNum    = _Repairs.Rows[z]["Line_Number"].ToString();
            string tmpOp      = _Repairs.Rows[z]["Labor_Op"].ToString();
            string tmpTran    = _Repairs.Rows[z]["Transaction_Type"].ToString();
            string tmpTech    = _Repairs.Rows[z]["Tech_No"].ToString();
            string tmpComplnt = _Repairs.Rows[z]["Complaint_Code"].ToString();
            string tmpCause   = _Repairs.Rows[z]["Fail_Code"].ToString();
            string tmpPart    = _Repairs.Rows[z]["Failed_Part"].ToString();
            string tmpAuth    = _Repairs.Rows[z]["Authorization_Code"].ToString();
            string tmpComments = JobComments(_Repairs.Rows[z]);
            decimal laborRate;
            // An empty or unparseable rate or customer share counts as 0, which makes that labour
            // total or participation 0 rather than stopping the page.
            if (!decimal.TryParse(_Repairs.Rows[z]["LaborRate"].ToString(), out laborRate))
            {
                laborRate = 0;
            }
            decimal custPart;
            if (!decimal.TryParse(_Repairs.Rows[z]["Cust_Part"].ToString(), out custPart))
            {
                custPart = 0;
            }
            labelFont = new Font("Courier New", 8, FontStyle.Bold);
            // In the job header row, "Job Number: " is right-aligned to end at column 18, and its
            // value starts at column 19 after 18 spaces. The other fields follow at the same fixed
            // widths.
            StringBuilder scratchText = new StringBuilder("Job Number: ".PadLeft(18));
            scratchText.Append(string.Empty.PadRight(8));
            scratchText.Append("Transaction Type: ".PadLeft(19));
            scratchText.Append(string.Empty.PadRight(8));
            scratchText.Append("Labour Op: ".PadLeft(14));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font("Courier New", 8, FontStyle.Regular);
            StringBuilder dataText = new StringBuilder(string.Empty.PadRight(18));
            dataText.Append(lineNum.PadRight(8));
            dataText.Append(string.Empty.PadRight(19));
            dataText.Append(tmpTran.PadRight(8));
            dataText.Append(string.Empty.PadRight(15));
            dataText.Append(tmpOp.PadRight(14));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            labelFont = new Font("Courier New", 8, FontStyle.Bold);
            scratchText = new StringBuilder("Technician: ".PadLeft(18));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font("Courier New", 8, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(18));
            dataText.Append(tmpTech.PadRight(8));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            labelFont = new Font("Courier New", 8, FontStyle.Bold);
            scratchText = new StringBuilder("Comp Code: ".PadLeft(18));
            scratchText.Append(string.Empty.PadRight(8));
            scratchText.Append("Cause Code: ".PadLeft(19));
            scratchText.Append(string.Empty.PadRight(8));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font("Courier New", 8, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(18));
            dataText.Append(tmpComplnt.PadRight(8));
            dataText.Append(string.Empty.PadRight(19));
            dataText.Append(tmpCause.PadRight(8));
            dataText.Append(string.Empty.PadRight(22));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            decimal numHours = 0;
            // PrintLaborTimes draws one row per matching labour time, moves yPos down past those
            // rows, and sums their hours into numHours, which starts at 0 here.
            PrintLaborTimes(e, ref xPos, ref yPos, lineNum, ref numHours);

            // Labour is hours times the job's rate, so 1.5 hours at a rate of 80 gives 120. The
            // {0:C} formats below use the current culture's currency format.
            decimal labTotal = numHours * laborRate;
            _LaborTotal += labTotal;

            labelFont = new Font("Courier New", 8, FontStyle.Bold);
            scratchText = new StringBuilder("Labour Total: ".PadLeft(27));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font("Courier New", 8, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(27));
            dataText.Append(string.Format("{0:C}", labTotal).PadLeft(20));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            // partCount and partTotal start at 0 and CalculateParts adds to them, so they hold
            // only this job's parts.
            CalculateParts( lineNum, ref partCount, ref partTotal);
            _PartsTotal += partTotal;

            labelFont = new Font("Courier New", 8, FontStyle.Bold);
            scratchText = new StringBuilder("Parts Total: ".PadLeft(27));
            scratchText.Append(string.Empty.PadRight(20));
            scratchText.Append("Part Count: ".PadLeft(19));
            scratchText.Append(string.Empty.PadRight(8));
            scratchText.Append("Causal Part: ".PadLeft(14));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font("Courier New", 8, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(27));
            dataText.Append(string.Format("{0:C}", partTotal).PadLeft(20));
            dataText.Append(string.Empty.PadRight(19));
            dataText.Append(partCount.ToString(System.Globalization.CultureInfo.InvariantCulture).PadRight(8));
            dataText.Append(string.Empty.PadRight(15));
            dataText.Append(tmpPart.PadRight(14));

            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            CalculateNITotal(lineNum, ref niTotal);
            _NetItemTotal += niTotal;

            labelFont = new Font("Courier New", 8, FontStyle.Bold);
            scratchText = new StringBuilder("Net Item Total: ".PadLeft(27));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font("Courier New", 8, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(27));
            dataText.Append(string.Format("{0:C}", niTotal).PadLeft(20));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            _CustomerParticipation += custPart;

            labelFont = new Font("Courier New", 8, FontStyle.Bold);
            scratchText = new StringBuilder("Customer Participation: ".PadLeft(27));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font("Courier New", 8, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(27));
            dataText.Append(string.Format("{0:C}", custPart).PadLeft(20));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            // The line total subtracts the customer's share. Labour 120, parts 55 and net items
            // 10, less a customer share of 20, gives 165. _ROTotal sums these line totals, so it
            // already excludes customer participation.
            decimal grossTotal = labTotal + partTotal + niTotal - custPart;
            _ROTotal += grossTotal;

            labelFont = new Font("Courier New", 8, FontStyle.Bold);
            scratchText = new StringBuilder("Line Total: ".PadLeft(27));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font("Courier New", 8, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(27));
            dataText.Append(string.Format("{0:C}", grossTotal).PadLeft(20));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            labelFont = new Font("Courier New", 8, FontStyle.Bold);
            scratchText = new StringBuilder("Auth Code: ".PadLeft(18));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font("Courier New", 8, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(18));
            dataText.Append(tmpAuth.PadRight(8));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            labelFont = new Font("Courier New", 8, FontStyle.Bold);
            scratchText = new StringBuilder("Comments");
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            labelFont = new Font("Courier New", 8, FontStyle.Regular);
            dataText = new StringBuilder();
            // Comments are cut into 80-character pieces, each drawn on its own line, and yPos
            // moves down by the number of pieces. A 170-character text gives pieces of 80, 80 and
            // 10, so numLines is 3.
            string tmpStr = tmpComments;
            int numLines = 0;
            while (tmpStr.Length > 0)
            {
                if (tmpStr.Length > 80)
                {
                    dataText.AppendLine(tmpStr.Substring(0, 80));
                    tmpStr = tmpStr.Substring(80);
                }
                else
                {
                    dataText.AppendLine(tmpStr);
                    tmpStr = string.Empty;
                }
                numLines++;
            }
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + (lineHeight * (numLines));

            // Two blank rows separate this job from the next.
            yPos = yPos + (lineHeight * 2);
        }

        /// <summary>
        /// Draws the totals block for the whole claim and the deductible note. It runs only after
        /// all jobs have printed, which FindDeductible relies on because it subtracts the
        /// accumulated customer participation.
        /// </summary>
        private void PrintTotals(PrintPageEventArgs e, ref int xPos, ref int yPos)
        {
            int lineHeight;
            Font labelFont = new Font("Courier New", 8, FontStyle.Bold);
            if (!int.TryParse(Math.Round(labelFont.GetHeight(e.Graphics)).ToString(System.Globalization.CultureInfo.InvariantCulture), out lineHeight))
            {
                lineHeight = 0;
            }

            // The deductible is queried here, once per run, so a change in the database between
            // runs shows up in the next printout.
            FindDeductible();

            labelFont = new Font("Courier New", 8, FontStyle.Bold);
            // Each label is right-aligned to end at column 52 (27 blanks plus a 25-wide field).
            // Each amount is right-aligned in the 20 columns after that, ending at column 72.
            StringBuilder scratchText = new StringBuilder("Totals: ".PadLeft(27));
            scratchText.Append("Labour Total: ".PadLeft(25));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font("Courier New", 8, FontStyle.Regular);
            StringBuilder dataText = new StringBuilder(string.Empty.PadRight(52));
            dataText.Append(string.Format("{0:C}", _LaborTotal).PadLeft(20));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            labelFont = new Font("Courier New", 8, FontStyle.Bold);
            scratchText = new StringBuilder(string.Empty.PadLeft(27));
            scratchText.Append("Parts Total: ".PadLeft(25));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font("Courier New", 8, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(52));
            dataText.Append(string.Format("{0:C}", _PartsTotal).PadLeft(20));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            labelFont = new Font("Courier New", 8, FontStyle.Bold);
            scratchText = new StringBuilder(string.Empty.PadLeft(27));
            scratchText.Append("Net Item Total: ".PadLeft(25));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font("Courier New", 8, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(52));
            dataText.Append(string.Format("{0:C}", _NetItemTotal).PadLeft(20));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            labelFont = new Font("Courier New", 8, FontStyle.Bold);
            scratchText = new StringBuilder(string.Empty.PadLeft(27));
            scratchText.Append("Customer Participation: ".PadLeft(25));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font("Courier New", 8, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(52));
            dataText.Append(string.Format("{0:C}", _CustomerParticipation).PadLeft(20));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            labelFont = new Font("Courier New", 8, FontStyle.Bold);
            scratchText = new StringBuilder(string.Empty.PadLeft(27));
            scratchText.Append("Deductible*: ".PadLeft(25));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font("Courier New", 8, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(52));
            dataText.Append(string.Format("{0:C}", _Deductible).PadLeft(20));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            labelFont = new Font("Courier New", 8, FontStyle.Bold);
            scratchText = new StringBuilder(string.Empty.PadLeft(27));
            scratchText.Append("Transaction Total: ".PadLeft(25));
            e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            labelFont = new Font("Courier New", 8, FontStyle.Regular);
            dataText = new StringBuilder(string.Empty.PadRight(52));
            // The transaction total is the summed line totals less the deductible, so line totals
            // of 500 with a deductible of 60 show 440.
            dataText.Append(string.Format("{0:C}", (_ROTotal - _Deductible)).PadLeft(20));
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;

            yPos = yPos + lineHeight;
            labelFont = new Font("Courier New", 8, FontStyle.Regular);
            dataText = new StringBuilder("*Deductible amount is not sent to GM");
            e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
            yPos = yPos + lineHeight;
        }

        /// <summary>
        /// Scans every Labor row whose Line_Number text equals lineNum, so the rows it draws are
        /// exactly the ones NumLaborTimes counted for the space estimate. Each row's hours are
        /// added to numHours. Its caption is right-aligned in 25 columns, followed by ": ", with
        /// the time right-aligned in the 6 columns after the caption.
        /// </summary>
        private void PrintLaborTimes(PrintPageEventArgs e, ref int xPos, ref int yPos, string lineNum, ref decimal numHours)
        {
            int lineHeight;
            Font labelFont = new Font("Courier New", 8, FontStyle.Bold);
            if (!int.TryParse(Math.Round(labelFont.GetHeight(e.Graphics)).ToString(System.Globalization.CultureInfo.InvariantCulture), out lineHeight))
            {
                lineHeight = 0;
            }

            for (int z = 0; z < _Labor.Rows.Count; z++)
            {
                if (lineNum == _Labor.Rows[z]["Line_Number"].ToString())
                {
                    decimal timeToAdd;
                    string tmpTime;
                    string tmpCaption;
                    if (!decimal.TryParse(_Labor.Rows[z]["Time"].ToString(), out timeToAdd))
                    {
                        timeToAdd = 0;
                    }
                    // Times show at least two integer digits and one decimal, so 1.5 prints as
                    // 01.5 and an unparseable time as 00.0.
                    tmpTime = string.Format("{0:00.0}", timeToAdd);
                    switch (_Labor.Rows[z]["Time_Type"].ToString())
                    {
                        // Only BASE has a built-in caption. Any other code is looked up in the
                        // database for each row, and a code with no match gives an empty caption,
                        // which leaves just the colon.
                        case "BASE":
                            tmpCaption = "Base Labour Time";
                            break;
                        default:
                            tmpCaption = LookupTimeLabel(_Labor.Rows[z]["Time_Type"].ToString());
                            break;
                    }
                    numHours = numHours + timeToAdd;

                    labelFont = new Font("Courier New", 8, FontStyle.Bold);
                    StringBuilder scratchText = new StringBuilder(tmpCaption.PadLeft(25));
                    scratchText.Append(": ");
                    e.Graphics.DrawString(scratchText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
                    labelFont = new Font("Courier New", 8, FontStyle.Regular);
                    StringBuilder dataText = new StringBuilder(string.Empty.PadLeft(25));
                    dataText.Append(tmpTime.PadLeft(6));
                    e.Graphics.DrawString(dataText.ToString(), labelFont, Brushes.Black, xPos, yPos, new StringFormat());
                    yPos = yPos + lineHeight;
                }
            }
        }

        /// <summary>
        /// Counts a job's labour rows with the same Line_Number test PrintLaborTimes uses.
        /// ProcessStatus adds the result to the job's height estimate.
        /// </summary>
        private int NumLaborTimes(string lineNum)
        {
            int ltCount = 0;
            for (int z = 0; z < _Labor.Rows.Count; z++)
            {
                if (lineNum == _Labor.Rows[z]["Line_Number"].ToString())
                {
                    ltCount++;
                }
            }
            return ltCount;
        }

        /// <summary>
        /// Joins the four comment fields, each trimmed, with single spaces, and ends with a
        /// newline. Empty fields still leave their separators, so a job with no comments yields
        /// three spaces and a newline rather than an empty string.
        /// </summary>
        private static string JobComments(DataRow row)
        {
            StringBuilder tmpComments = new StringBuilder(row["Comments"].ToString().Trim());
            tmpComments.Append(" ");
            tmpComments.Append(row["PreAuthComments"].ToString().Trim());
            tmpComments.Append(" ");
            tmpComments.Append(row["GMAuthComments"].ToString().Trim());
            tmpComments.Append(" ");
            tmpComments.AppendLine(row["SelfAuthComments"].ToString().Trim());
            return tmpComments.ToString();
        }

        /// <summary>
        /// Estimates the printed comment rows for the space check. It cuts the text into
        /// 80-character pieces as PrintJobInfo does, then counts the lines in each piece after
        /// trimming its trailing CR and LF. For example, 80 characters of text plus the closing
        /// \r\n give pieces of 80 and 2. The second piece trims to empty but still counts as one
        /// line, so the result is 2.
        /// </summary>
        private int NumCommentLines(DataRow row)
        {
            string tmpStr = JobComments(row);
            int numLines = 0;
            while (tmpStr.Length > 0)
            {
                string chunk = (tmpStr.Length > 80) ? tmpStr.Substring(0, 80) : tmpStr;
                tmpStr = tmpStr.Substring(chunk.Length);
                numLines += chunk.TrimEnd('\r', '\n').Split('\n').Length;
            }
            return numLines;
        }

        /// <summary>
        /// Returns the en-US description for a labour time code from LaborTimeFields, taken from
        /// the first column of the first row. It returns an empty string when no row matches or an
        /// error occurs, and errors go to modComm.HandleException instead of being thrown. A new
        /// connection is opened for every call, so a job with several non-BASE times runs one query
        /// per row.
        /// </summary>
        private string LookupTimeLabel(string timeCode)
        {
            string tmpTime = string.Empty;
            using ( SqlConnection dbConn = new SqlConnection(GWMConfigManager.ConnectionString) )
            {
                try
                {
                    dbConn.Open();
                    SqlCommand dbCmd = new SqlCommand("SELECT TimeDesc FROM LaborTimeFields WHERE LanguageCode = @LANGUAGE AND TimeCode = @TIMECODE", dbConn);
                    dbCmd.Parameters.Add(DbHelper.CreateParameter("@LANGUAGE", SqlDbType.VarChar, 10, "en-US"));
                    dbCmd.Parameters.Add(DbHelper.CreateParameter("@TIMECODE", SqlDbType.VarChar, 5, timeCode));
                    SqlDataReader tmpPR = dbCmd.ExecuteReader();
                    try
                    {
                        // HasRows guards the single Read, so a code with no match leaves the empty
                        // string in place.
                        if (tmpPR.HasRows)
                        {
                            tmpPR.Read();
                            tmpTime = tmpPR[0].ToString();
                        }
                    }
                    catch (Exception err)
                    {
                        modComm.HandleException(err, "Time Code Lookup");
                    }
                    finally
                    {
                        tmpPR.Close();
                    }
                }
                catch (Exception errr)
                {
                    modComm.HandleException(errr, "BAC Codes");
                }
                finally
                {
                    dbConn.Close();
                }
            }
            return tmpTime;
        }
        
        /// <summary>
        /// Adds the quantity, and the cost times the quantity, of every Parts row for the job to
        /// the caller's values. Rows of 2 at 12.50 and 1 at 30 add 3 to partCount and 55 to
        /// partTotal. A quantity that does not parse counts as 0, so that row adds nothing even
        /// when its cost parses.
        /// </summary>
        private void CalculateParts(string lineNum, ref int partCount, ref decimal partTotal)
        {
            for (int z = 0; z < _Parts.Rows.Count; z++)
            {
                if (lineNum == _Parts.Rows[z]["Line_Number"].ToString())
                {
                    int tmpQty;
                    if (!int.TryParse(_Parts.Rows[z]["Item_Quantity"].ToString(), out tmpQty))
                    {
                        tmpQty = 0;
                    }
                    partCount = partCount + tmpQty;

                    decimal curTotal;
                    if (!decimal.TryParse( _Parts.Rows[z]["Part_Cost"].ToString(), out curTotal ))
                    {
                        curTotal = 0;
                    }
                    partTotal = partTotal + curTotal * tmpQty;
                }
            }
        }

        /// <summary>
        /// Adds each matching NetItems row's Total_Cost as a whole amount, with no quantity. An
        /// unparseable cost counts as 0.
        /// </summary>
        private void CalculateNITotal(string lineNum, ref decimal niTotal)
        {
            for (int z = 0; z < _NetItems.Rows.Count; z++)
            {
                if (lineNum == _NetItems.Rows[z]["Line_Number"].ToString())
                {
                    decimal curTotal;
                    if (!decimal.TryParse(_NetItems.Rows[z]["Total_Cost"].ToString(), out curTotal))
                    {
                        curTotal = 0;
                    }
                    niTotal = niTotal + curTotal;
                }
            }
        }

        /// <summary>
        /// Sets _Deductible from the sum of Deductible rows for this job card, open date and BAC,
        /// less the customer participation accumulated so far. The batch stores the SUM in a
        /// variable and then selects it, so it returns one row whose value is NULL when nothing
        /// matches. That case, like any error, leaves the amount at 0.
        /// </summary>
        private void FindDeductible()
        {
            decimal DeductAmt = 0;
            using (SqlConnection dbConn = new SqlConnection(GWMConfigManager.ConnectionString))
            {
                try
                {
                    dbConn.Open();
                    SqlCommand dbCmd = new SqlCommand(@"DECLARE @DEDUCT_AMT money; 
                                                                SELECT @DEDUCT_AMT = SUM(DeductibleAmount) 
                                                                FROM Deductible WHERE RONum = @RONUM AND ROOpenDate = @OPENDATE AND BAC = @BAC 
                                                                SELECT 'ReturnStatus' = @DEDUCT_AMT;", dbConn);
                    // The job card number is the RONum key of the query.
                    dbCmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@RONUM", SqlDbType.VarChar, 20, _JobCardNum));
                    dbCmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@OPENDATE", SqlDbType.DateTime, 0, _OpenDate));
                    dbCmd.Parameters.Add(MSSQLDbHelper.CreateSqlParameter("@BAC", SqlDbType.VarChar, 11, _BAC));
                    SqlDataReader tmpPR = dbCmd.ExecuteReader();
                    try
                    {
                        if (tmpPR.HasRows)
                        {
                            tmpPR.Read();
                            if ( tmpPR[0] != System.DBNull.Value )
                            {
                                // GetDecimal reads the money value that the batch selects.
                                DeductAmt = tmpPR.GetDecimal(0);
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        modComm.HandleException(err, "Validate");
                    }
                    finally
                    {
                        tmpPR.Close();
                    }
                }

                catch (Exception err)
                {
                    modComm.HandleException(err, "Validate");
                }
                finally
                {
                    dbConn.Close();
                }
            }
            // Only a positive remainder is stored. For example, a deductible of 100 with 40
            // customer share gives 60, while 30 against 40 sets _Deductible to 0.
            if (DeductAmt - _CustomerParticipation > 0)
            {
                _Deductible = DeductAmt - _CustomerParticipation;
            }
            else
            {
                _Deductible = 0;
            }
        }
    }
}

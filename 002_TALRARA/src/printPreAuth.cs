/*
 * Lays out one pre-repair authorization form on a Windows Forms print page, using string values
 * set through the class's properties. A caller sets the properties and calls PrintOrPreview to get
 * a portrait PrintDocument, or null when no authorization number is set. The caller must also
 * attach PrtDoc_PrintPage to that document's PrintPage event. Each page event runs
 * PrtDoc_PrintPage, then ProcessStatus, which picks preview or print geometry and draws the
 * border, the header on page one, the footer, and then the body through PrintJobInfo. Shared
 * fields such as Preview, PageNbr, LineLength and the Y positions carry layout state between these
 * calls and across the pages of a job.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using PrintPreview = TALRARA.Common.CacheManager.PrintPreview;

namespace TALRARA
{
    /// <summary>
    /// Holds one authorization's values from the time its properties are set until it is printed.
    /// An instance can be used for more than one job because ProcessStatus puts Preview and PageNbr
    /// back to their starting values when a job finishes.
    /// </summary>
    internal class printPreAuth
    {
        #region "Class Level Member Variables"

        private string _BusinessUnit = string.Empty;
        private string _TransType = string.Empty;
        /// <summary>
        /// Unlike its neighbours, this field has no initializer and starts null;
        /// StringBuilder.Append with a null string appends nothing, so an unset BAC prints as a
        /// blank value.
        /// </summary>
        private string _BAC;
        private string _ServiceAgent = string.Empty;
        private string _ContactName = string.Empty;
        private string _ContactPhone = string.Empty;
        private string _JobCardNum = string.Empty;
        private string _OpenDate = string.Empty;
        private string _ReferenceNumber = string.Empty;
        private string _VIN = string.Empty;
        private string _Odometer = string.Empty;
        private string _OdometerUnits = string.Empty;
        private string _LaborOp = string.Empty;
        private string _LaborTime = string.Empty;
        private string _SuppTime = string.Empty;
        private string _OLHTime = string.Empty;
        private string _LaborRate = string.Empty;
        private string _LaborTotal = string.Empty;
        private string _PartsTotal = string.Empty;
        private string _NetItemTotal = string.Empty;
        private string _TaxTotal = string.Empty;
        private string _Deductible = string.Empty;
        private string _TotalBeforeTax = string.Empty;
        private string _Comments = string.Empty;
        private string _AuthorizationCodes = string.Empty;
        private string _NetItems = string.Empty;
        /// <summary>
        /// Tells PrintJobInfo how many printed lines the NetItems text takes; the body moves down
        /// lineHeight times this count, so it has to match the number of lines in NetItems.
        /// </summary>
        private int _NetItemsCount;
        private string _AuthorizationNumber = string.Empty;
        /// <summary>
        /// Starting values only: ProcessStatus overwrites this field and the two Y positions below
        /// it for every page, before anything reads them.
        /// </summary>
        private int _FooterYPos = 794;
        private int _AuthNumYpos = 750;
        private int _LinesYPos = 187;
        /// <summary>
        /// Replaced on every page by the result of modComm.ResizeImage, so each call receives the
        /// image returned by the previous call rather than this resource.
        /// </summary>
        private Image _Logo = global::TALRARA.Properties.Resources.Veltario_Sig_H_RGB_OB;

        /// <summary>
        /// Label and detail strings are drawn one over the other at the same point, so both fonts
        /// must be the monospaced Courier New for the padded columns to line up.
        /// </summary>
        private const string LABEL_FONT = "Courier New";
        private const string DETAIL_FONT = "Courier New";

        /// <summary>
        /// Set only by PrintOrPreview; on an exception it is what the catch block returns.
        /// </summary>
        private PrintDocument PrintDoc = null;
        /// <summary>
        /// Page counter shared across PrintPage events; it controls the header and the top of the
        /// body, and it goes back to 1 when a job ends.
        /// </summary>
        int PageNbr = 1;
        /// <summary>
        /// Selects the preview geometry in ProcessStatus; it is set here on request and cleared
        /// only after the last page of a job.
        /// </summary>
        private bool Preview = false;

        /// <summary>
        /// Used only for the authorization number line at the bottom of the form; every other line
        /// uses DETAIL_FONT_SIZE.
        /// </summary>
        private const float AUTH_FONT_SIZE = 16;
        private const float DETAIL_FONT_SIZE = 8;
        /// <summary>
        /// Right end of the header and footer rules, and the anchor for the logo's X position;
        /// ProcessStatus recomputes it on every page.
        /// </summary>
        int LineLength = 790;

        #endregion

        /// <summary>
        /// Print or Preview to Screen
        /// </summary>
        /// <returns></returns>
        internal System.Drawing.Printing.PrintDocument PrintOrPreview(PrintPreview PVOption)
        {
            try
            {
                // Any other option leaves Preview unchanged, so a preview request stays in effect
                // until ProcessStatus finishes a job and clears it.
                if (PVOption == PrintPreview.Preview) { Preview = true; }

                //Evaluate there is an Authorization Number to print
                if (_AuthorizationNumber == null || _AuthorizationNumber == string.Empty)
                    return null;

                // Reached only when an authorization number is present; a null or empty number has
                // already returned null, so callers must check the result before printing.
                PrintDoc = new System.Drawing.Printing.PrintDocument();

                // Portrait is the default here, so PrtDoc_PrintPage takes the right margin from
                // the paper width unless a caller switches the page to landscape.
                PrintDoc.DefaultPageSettings.Landscape = false;

                // PrintPage is not subscribed here, so PrtDoc_PrintPage runs only after the caller
                // attaches it to this document.
                return PrintDoc;
            }
            catch (Exception ex)
            {
                // Errors are shown to the user, not rethrown. The return below gives back whatever
                // PrintDoc held when the failure happened, which may be null.
                MessageBox.Show(ex.ToString(), "Error");

                return PrintDoc;
            }
        }

        /// <summary>
        /// Builds the Printing/Preview Pages.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void PrtDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Shared cursor passed by reference down through ProcessStatus and every drawing
            // helper, each of which moves it.
            int yPos = 0;
            int xPos = 0;

            try
            {
                //Margins
                int LeftMargin = 25;

                int RightMargin;

                // The right margin sits 25 units in from the paper edge across the printed
                // direction. For portrait Letter at 850 wide, that is 825.
                if (e.PageSettings.Landscape)
                    RightMargin = (e.PageSettings.PaperSize.Height - 25);
                else
                    RightMargin = (e.PageSettings.PaperSize.Width- 25);

                // The 25-unit top and left margins are the origin for the title, the border and
                // the later-page body start.
                int TopMargin = 25;

                // Any exception thrown while drawing, such as a null string field reaching
                // PadRight or Length, ends up in the message box below, and the page is left
                // partly drawn.
                ProcessStatus(e, LeftMargin, RightMargin, TopMargin, ref yPos, ref xPos);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error");
            }
        }

        /// <summary>
        /// Proccess the Printing/Previewing of the form
        /// </summary>
        /// <param name="e"></param>
        private void ProcessStatus(System.Drawing.Printing.PrintPageEventArgs e,
                                   int LeftMargin, int RightMargin, int TopMargin, 
                                   ref int yPos, ref int xPos)
        {
            // Runs on every page, so the logo used by PrintPageHeader is always the freshly
            // returned image.
            _Logo = modComm.ResizeImage(100, _Logo);

            Font fontHeighth = new Font(DETAIL_FONT, DETAIL_FONT_SIZE);
            int lineHeight;
            // The rounded font height is turned into an int by way of a string; if parsing fails
            // the height is 0.
            if (!int.TryParse(Math.Round(fontHeighth.GetHeight(e.Graphics)).ToString(), out lineHeight)) { lineHeight = 0; }

            //Initialize Vertical and Horizontal Positioning
            xPos = LeftMargin;
            yPos = TopMargin;

            //Draw Border around page
            System.Drawing.Rectangle rectForm;
            // Preview geometry follows the paper width and uses a taller frame; printing uses a
            // fixed frame. The footer and authorization Y positions differ between the two.
            if (Preview)
            {
                // With Letter portrait, RightMargin is 825, so the frame is 815 wide starting at x
                // = 20, and LineLength becomes 834. That lets the rules reach just inside the
                // frame's right edge.
                rectForm = new System.Drawing.Rectangle(xPos - 5, yPos - 5, RightMargin - 10, 1060);
                LineLength = RightMargin + 9;
                _FooterYPos = 1065;
                _AuthNumYpos = 1000;

                //First page leaves room for the header
                if (PageNbr == 1) { _LinesYPos = 112; }
                else { _LinesYPos = TopMargin; }
            }
            else
            {
                // A fixed 770 by 1020 frame at (20,20), with the rules ending at x = 790, whatever
                // the paper size.
                rectForm = new System.Drawing.Rectangle(20, 20, 770, 1020);
                LineLength = 790;
                _FooterYPos = 1015;
                _AuthNumYpos = 950;

                //First page leaves room for the header
                if (PageNbr == 1) { _LinesYPos = 112; }
                else { _LinesYPos = TopMargin; }
            }

            // A 2-unit pen shared by the frame here and by the rules drawn in the header and
            // footer.
            Pen blackPen = new Pen(Color.Black, 2);
            e.Graphics.DrawRectangle(blackPen, rectForm);

            //Print PageHeader
            if (PageNbr == 1) { PrintPageHeader(e, LeftMargin, RightMargin, TopMargin, ref xPos, ref yPos); }

            //Print PageFooter
            PrintPageFooter(e, LeftMargin, ref xPos, ref yPos);

            //Reset Position for Print Detail
            xPos = LeftMargin;
            yPos = _LinesYPos;

            PrintJobInfo(e, LeftMargin, ref xPos, ref yPos);

            //Evaluate Next Page or Finish Job
            if (e.HasMorePages)
            {
                // HasMorePages is not set anywhere in this class, so this branch runs only if
                // another handler sets it; otherwise each job ends after one page.
                PageNbr++;
            }
            else
            {
                // Resetting here lets the next PrintOrPreview call start a fresh job at page 1 in
                // print mode.
                Preview = false;
                PageNbr = 1;
            }
        }
      
        /// <summary>
        /// Prints the page header.
        /// </summary>
        /// <param name="e">The Graphics Object to print on</param>
        private void PrintPageHeader(System.Drawing.Printing.PrintPageEventArgs e, 
                                     int LeftMargin, int RightMargin, int TopMargin, 
                                     ref int xPos, ref int yPos)
        {
            Font fontHeighth = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            int lineHeight;

            //Get Line Height
            int.TryParse(Math.Round(fontHeighth.GetHeight(e.Graphics)).ToString(), out lineHeight);

            //Print Logo
            xPos = LeftMargin;
            yPos = TopMargin;
            // The logo's left edge is 110 units left of the rule's end. In print mode that is x =
            // 680, next to the title at the same top margin.
            e.Graphics.DrawImage(_Logo, LineLength - 110, TopMargin + 2);

            //Print Title         
            Font fontHeader = new Font(LABEL_FONT, 18, FontStyle.Bold);
            // The title is drawn at the top-left margin in an 18-point bold face, above the rule
            // that separates the header from the body.
            StringBuilder titleText = new StringBuilder("GM - GWM Pre-Repair Authorization");

            e.Graphics.DrawString(titleText.ToString(), fontHeader, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + 25;

            //Add Line
            float x1 = LeftMargin - 5;
            // The rule is drawn 7 units above the body's start line. On page one _LinesYPos is
            // 112, so the rule lies at y = 105. ProcessStatus must set _LinesYPos before calling
            // this method.
            float y1 = _LinesYPos - 7;
            float x2 = LineLength;
            float y2 = _LinesYPos - 7;
            Pen blackPen = new Pen(Color.Black, 2);
            e.Graphics.DrawLine(blackPen, x1, y1, x2, y2);

            //Reset Y Position
            yPos = _LinesYPos;
        }

        /// <summary>
        /// Prints the page footer.
        /// </summary>
        /// <param name="e">The Graphics Object to print on</param>
        private void PrintPageFooter(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin,
                                     ref int xPos, ref int yPos)
        {
            float x1, y1, x2, y2;
            Pen blackPen = new Pen(Color.Black, 2);

            //Set Fonts
            Font fontBlack = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);

            xPos = LeftMargin;
            // Taken before padding so the page number comes from the current page count.
            string pageNbr = PageNbr.ToString();
            int lineHeight;

            //Get Line Height
            int.TryParse(Math.Round(fontBlack.GetHeight(e.Graphics)).ToString(), out lineHeight);

            /****** Print bottom portion of page. *****/
            yPos = _FooterYPos;

            //Add Line with Footer Information
            x1 = LeftMargin - 5;
            // The footer text is drawn at the same Y as the rule, so its top edge sits on the
            // line.
            y1 = yPos;
            x2 = LineLength;
            y2 = yPos;
            e.Graphics.DrawLine(blackPen, x1, y1, x2, y2);

            //Add Page Number Label
            StringBuilder labelText = new StringBuilder("Page No. ");
            // Padding the page number to 85 characters pushes the date to a fixed column. "Page
            // No. " is 9 characters, so in the monospaced font the date always starts at character
            // 94.
            labelText.Append(pageNbr.PadRight(85));
            labelText.Append(System.DateTime.Now.ToShortDateString());

            // The date comes from ToShortDateString and so follows the current culture's short
            // date format.
            e.Graphics.DrawString(labelText.ToString(), fontBlack, Brushes.Black, xPos, yPos, new StringFormat());
        }

        /// <summary>
        /// Prints the body.
        /// </summary>
        /// <param name="e">The Graphics Object to print on</param>
        private void PrintJobInfo(System.Drawing.Printing.PrintPageEventArgs e, int LeftMargin,
                                  ref int xPos, ref int yPos)
        {
            StringBuilder sbLabelLine;
            StringBuilder sbDetailLine;

            //Set Fonts
            System.Drawing.Font fontLabel = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            int lineHeight;
            if (!int.TryParse(Math.Round(fontLabel.GetHeight(e.Graphics)).ToString(), out lineHeight)) { lineHeight = 0; }

            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            Font fontDetail;

            // Labels are right-aligned to end at character 22, so "BAC: " gets 17 leading spaces.
            // Each value's detail string starts with 22 spaces, so every value begins at character
            // 22, right after its label.
            sbLabelLine = new StringBuilder("Business Unit: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(25));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            // Drawn at the same (xPos, yPos) as the bold label; the leading spaces keep the
            // regular-weight value from overprinting the label text.
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            sbDetailLine.Append(_BusinessUnit);
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            // Each field row moves down by one rounded 8-point line height before the next label
            // is drawn.
            yPos = yPos + lineHeight;

            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sbLabelLine = new StringBuilder("Transaction Type: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(25));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            sbDetailLine.Append(_TransType);
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;

            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sbLabelLine = new StringBuilder("BAC: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(25));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            sbDetailLine.Append(_BAC);
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;

            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sbLabelLine = new StringBuilder("Service Agent: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(25));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            sbDetailLine.Append(_ServiceAgent);
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;

            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sbLabelLine = new StringBuilder("Contact Name: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(25));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            sbDetailLine.Append(_ContactName);
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;

            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sbLabelLine = new StringBuilder("Phone: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(25));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            sbDetailLine.Append(_ContactPhone);
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;

            //Job Card Num and Open Date
            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            // Second column: 22 + 25 characters bring the second label to character 47, and
            // padding it to 25 makes it end at character 72.
            sbLabelLine = new StringBuilder("Job Card Number: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(25));
            sbLabelLine.Append("Job Card Opened Date: ".PadLeft(25));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            // The job card number is padded to 25 characters, so the open date lands at 22 + 25 +
            // 25 = 72, under the end of its label. A value longer than 25 is not cut, and it
            // shifts the date to the right.
            sbDetailLine.Append(_JobCardNum.PadRight(25));
            sbDetailLine.Append(string.Empty.PadRight(25));
            sbDetailLine.Append(_OpenDate);
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;

            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sbLabelLine = new StringBuilder("Reference Number: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(25));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            sbDetailLine.Append(_ReferenceNumber.PadRight(25));
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;

            //Vehicle Id Number and Odometer
            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            // "Odometer: " is padded to 25 characters, so, like the open date, it ends at
            // character 72 where the detail line places the reading.
            sbLabelLine = new StringBuilder("VIN: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(25));
            sbLabelLine.Append("Odometer: ".PadLeft(25));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            sbDetailLine.Append(_VIN.PadRight(25));
            sbDetailLine.Append(string.Empty.PadRight(25));
            // The units are appended after a single space, so an empty units value leaves a
            // trailing space after the reading.
            sbDetailLine.Append(_Odometer); sbDetailLine.Append(" "); sbDetailLine.Append(_OdometerUnits);
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;

            //Labor Op Code
            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sbLabelLine = new StringBuilder("Labor Op Code: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(25));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            sbDetailLine.Append(_LaborOp.PadRight(25));
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;

            //Labor, Supp and OLH Time
            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);

            // Three columns: "Supp Time: " ends at character 47 and "OLH Time: " ends at character
            // 72. Each label ends where the matching value starts on the detail line.
            sbLabelLine = new StringBuilder("Labor Time: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(10));
            sbLabelLine.Append("Supp Time: ".PadLeft(15));
            sbLabelLine.Append(string.Empty.PadRight(10)); ;
            sbLabelLine.Append("OLH Time: ".PadLeft(15));
            sbLabelLine.Append(string.Empty.PadRight(10));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            // 22 + LaborTime padded to 10 + 15 puts the supplemental time at 47; adding 10 + 15
            // more puts the OLH time at 72. A labor or supplemental time longer than 10 characters
            // shifts the values to its right.
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            sbDetailLine.Append(_LaborTime.PadRight(10));
            sbDetailLine.Append(string.Empty.PadRight(15));
            sbDetailLine.Append(_SuppTime.PadRight(10)); ;
            sbDetailLine.Append(string.Empty.PadRight(15));
            sbDetailLine.Append(_OLHTime);
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;

            //Labor Rate
            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sbLabelLine = new StringBuilder("Labor Rate: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(25));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            sbDetailLine.Append(_LaborRate);
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;

            //Labor Total
            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sbLabelLine = new StringBuilder("Labor Total: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(20));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            // Money values are right-aligned in a 20-character field so they end at character 42.
            // For example, "125.00" gets 14 spaces and fills characters 36 to 41.
            sbDetailLine.Append(_LaborTotal.PadLeft(20));
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;

            //Parts Total
            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sbLabelLine = new StringBuilder("Parts Total: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(20));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            sbDetailLine.Append(_PartsTotal.PadLeft(20));
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;

            //Net Item Total
            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sbLabelLine = new StringBuilder("Net Item Total: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(20));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            sbDetailLine.Append(_NetItemTotal.PadLeft(20));
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;

            //Tax Total
            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sbLabelLine = new StringBuilder("Tax: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(20));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            sbDetailLine.Append(_TaxTotal.PadLeft(20));
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;

            //Deductible
            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sbLabelLine = new StringBuilder("Deductible: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(20));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            sbDetailLine.Append(_Deductible.PadLeft(20));
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;

            //Total Before Taxes
            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sbLabelLine = new StringBuilder("Total Before Taxes: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(20));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            sbDetailLine.Append(_TotalBeforeTax.PadLeft(20));
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;

            //Net Items
            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sbLabelLine = new StringBuilder("Net Items: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(25));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            if (_NetItemsCount > 0)
            {
                // Net items are placed at a fixed X of 175 units instead of by character padding,
                // and their text may hold several lines.
                xPos = 175;
                fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
                sbDetailLine = new StringBuilder(_NetItems);
                e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

                // The body moves down by one line per counted item. A NetItemsCount that does not
                // match the lines in NetItems leaves a gap, or lets the Comments row overlap the
                // items.
                yPos = yPos + (lineHeight * _NetItemsCount);
            }
            else { yPos = yPos + lineHeight; }
            xPos = LeftMargin;

            //Comments
            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sbLabelLine = new StringBuilder("Comments: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(25));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Evaluate Number of Comment Lines
            int lineCnt = 0;
            string tempText = _Comments;
            StringBuilder multiLine = new StringBuilder();

            // Comments are cut into 75-character lines. A 160-character comment gives lines of 75,
            // 75 and 10, so lineCnt is 3. An empty comment skips the loop. A null comment passes
            // this test and then throws at Length.
            while (tempText != string.Empty)
            {
                if (tempText.Length > 75)
                {
                    // AppendLine adds a line break after each piece, and DrawString honours those
                    // breaks, so one call draws every comment line stacked.
                    multiLine.AppendLine(tempText.Substring(0, 75));
                    tempText = tempText.Substring(75);
                    lineCnt++;
                }
                else if (tempText.Length > 0)
                {
                    multiLine.AppendLine(tempText);
                    tempText = string.Empty;
                    lineCnt++;
                }
            }

            // With no comment text, one blank line is still reserved so the authorization code row
            // keeps its spacing.
            if (lineCnt > 0)
            {
                xPos = 175;
                fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
                sbDetailLine = new StringBuilder(multiLine.ToString());
                e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

                yPos = yPos + (lineHeight * lineCnt);
            }
            else { yPos = yPos + lineHeight; }
            xPos = LeftMargin;

            //Authorization Code
            fontLabel = new Font(LABEL_FONT, DETAIL_FONT_SIZE, FontStyle.Bold);
            sbLabelLine = new StringBuilder("Authorizaton Code: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(20));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, DETAIL_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(22));
            sbDetailLine.Append(_AuthorizationCodes);
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Black, xPos, yPos, new StringFormat());

            yPos = yPos + lineHeight;
            // The authorization number is pinned to a fixed Y from ProcessStatus (950 when
            // printing, 1000 in preview), however long the body above it is. A long body can reach
            // it.
            yPos = _AuthNumYpos;
            //Authorization Number
            fontLabel = new Font(LABEL_FONT, AUTH_FONT_SIZE, FontStyle.Bold);
            // 12 spaces plus "Authorizaton Number: " padded to 22 fill 34 characters, so the 34
            // leading spaces on the detail line place the number right after the label.
            sbLabelLine = new StringBuilder(string.Empty.PadRight(12));
            sbLabelLine.Append("Authorizaton Number: ".PadLeft(22));
            sbLabelLine.Append(string.Empty.PadRight(20));
            e.Graphics.DrawString(sbLabelLine.ToString(), fontLabel, Brushes.Black, xPos, yPos, new StringFormat());

            //Add Detail Line             
            fontDetail = new Font(DETAIL_FONT, AUTH_FONT_SIZE, FontStyle.Regular);
            sbDetailLine = new StringBuilder(string.Empty.PadRight(34));
            sbDetailLine.Append(_AuthorizationNumber);
            // Only the authorization number is drawn in red, in the larger 16-point font.
            e.Graphics.DrawString(sbDetailLine.ToString(), fontDetail, Brushes.Red, xPos, yPos, new StringFormat());

            // This advance uses the 8-point line height measured at the top of the method, not the
            // 16-point font.
            yPos = yPos + lineHeight;
        }

        #region "Data Row Class Properties"

        /// <summary>
        /// Resets only the open date, job card number, labor op and transaction type; every other
        /// field keeps its current value.
        /// </summary>
        private void ClearDetailFields()
        {
            _OpenDate = string.Empty;
            _JobCardNum = string.Empty;
            _LaborOp = string.Empty;
            _TransType = string.Empty;
        }

        /// <summary>
        /// Plain pass-through properties with no checks; each value is printed exactly as stored,
        /// so formatting such as currency or dates has to be done by the caller.
        /// </summary>
        internal string BusinessUnit { get { return _BusinessUnit; } set { _BusinessUnit = value; } }
        internal string TransType { get { return _TransType; } set { _TransType = value; } }
        internal string BAC { get { return _BAC; } set { _BAC = value; } }
        internal string ServiceAgent { get { return _ServiceAgent; } set { _ServiceAgent = value; } }
        internal string ContactName { get { return _ContactName; } set { _ContactName = value; } }
        internal string ContactPhone { get { return _ContactPhone; } set { _ContactPhone = value; } }
        internal string JobCardNum { get { return _JobCardNum; } set { _JobCardNum = value; } }
        internal string OpenDate { get { return _OpenDate; } set { _OpenDate = value; } }
        internal string ReferenceNumber { get { return _ReferenceNumber; } set { _ReferenceNumber = value; } }
        internal string VIN { get { return _VIN; } set { _VIN = value; } }
        internal string Odometer { get { return _Odometer; } set { _Odometer = value; } }
        internal string OdometerUnits { get { return _OdometerUnits; } set { _OdometerUnits = value; } }
        internal string LaborOp { get { return _LaborOp; } set { _LaborOp = value; } }
        internal string LaborTime { get { return _LaborTime; } set { _LaborTime = value; } }
        internal string SuppTime { get { return _SuppTime; } set { _SuppTime = value; } }
        internal string OLHTime { get { return _OLHTime; } set { _OLHTime = value; } }
        internal string LaborRate { get { return _LaborRate; } set { _LaborRate = value; } }
        internal string LaborTotal { get { return _LaborTotal; } set { _LaborTotal = value; } }
        internal string PartsTotal { get { return _PartsTotal; } set { _PartsTotal = value; } }
        internal string NetItemTotal { get { return _NetItemTotal; } set { _NetItemTotal = value; } }
        internal string TaxTotal { get { return _TaxTotal; } set { _TaxTotal = value; } }
        internal string Deductible { get { return _Deductible; } set { _Deductible = value; } }
        internal string TotalBeforeTax { get { return _TotalBeforeTax; } set { _TotalBeforeTax = value; } }
        /// <summary>
        /// Printed in 75-character lines; a null value reaches the Length check in PrintJobInfo and
        /// throws.
        /// </summary>
        internal string Comments { get { return _Comments; } set { _Comments = value; } }
        internal string AuthorizationCodes { get { return _AuthorizationCodes; } set { _AuthorizationCodes = value; } }
        /// <summary>
        /// Line breaks in this text are kept when it is drawn, so each item can sit on its own
        /// line.
        /// </summary>
        internal string NetItems { get { return _NetItems; } set { _NetItems = value; } }
        /// <summary>
        /// Must equal the number of lines in NetItems; zero or less hides NetItems and reserves one
        /// line.
        /// </summary>
        internal int NetItemsCount { get { return _NetItemsCount; } set { _NetItemsCount = value; } }
        /// <summary>
        /// PrintOrPreview returns null while this is null or empty, so set it before asking for a
        /// document.
        /// </summary>
        internal string AuthorizationNumber { get { return _AuthorizationNumber; } set { _AuthorizationNumber = value; } }

        #endregion
    }
}

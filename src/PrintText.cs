using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace NORRONEX.Solvitra
{
    /// <summary>
    /// Prints or previews a plain text, page by page, through the WinForms printing dialogs.
    /// </summary>
    class PrintText
    {
        private Boolean _multipage;
        private string _textToPrint = "";
        /// <summary>
        /// _textToPrint is consumed page by page. _wholeText keeps the full text so the next print
        /// or preview starts over.
        /// </summary>
        private string _wholeText = "";
        private PrintDocument _docToPrint = new PrintDocument();
        private PrintDialog _dialForPrint = new PrintDialog();
        private PrintPreviewDialog _dialForPrintPreview = new PrintPreviewDialog();
        private string _docName = "";

        public PrintText()
        {
        }

        public PrintText(string textToPrint, PrintDocument docToPrint, PrintDialog dialForPrint)
        {
            _textToPrint = _wholeText = textToPrint;
            _docToPrint = docToPrint;
            _dialForPrint = dialForPrint;
        }

        /// <summary>
        /// This constructor keeps the PrintDocument created by the field initializer.
        /// </summary>
        public PrintText(string textToPrint, PrintDialog dialForPrint, string docName)
        {
            _textToPrint = _wholeText = textToPrint;
            _dialForPrint = dialForPrint;
            _docName = docName;
        }

        public string textToPrint
        {
            get { return _textToPrint; }
            // Setting the text also resets the saved whole text.
            set { _textToPrint = _wholeText = value; }
        }

        public PrintDocument docToPrint
        {
            get { return _docToPrint; }
            set { _docToPrint = value; }
        }

        public PrintDialog dialForPrint
        {
            get { return _dialForPrint; }
            set { _dialForPrint = value; }
        }

        public PrintPreviewDialog dialForPrintPreview
        {
            get { return _dialForPrintPreview; }
            set { _dialForPrintPreview = value; }
        }

        public void Print(object sender, EventArgs e)
        {
            _docToPrint.DocumentName = _docName;
            _dialForPrint.AllowSomePages = true;
            _dialForPrint.ShowHelp = true;
            _dialForPrint.Document = _docToPrint;

            // The handler is attached only for this call and removed below, so repeated calls do
            // not add duplicate handlers.
            _docToPrint.PrintPage += new PrintPageEventHandler(printDocument3_PrintPage);

            if (_dialForPrint.ShowDialog() == DialogResult.OK)
            {
                _multipage = false;
                _docToPrint.Print();
            }
            _docToPrint.PrintPage -= new PrintPageEventHandler(printDocument3_PrintPage);
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The previous page's state is used only until it is overwritten at the end of this
            // method.
            e.HasMorePages = _multipage;

            int charactersOnPage = 0;
            int linesPerPage = 0;
            Font drawFont = System.Drawing.SystemFonts.DefaultFont;
            // Barva textu.
            Brush drawBrush = Brushes.Black;

            // create TAB properties
            const Int32 defaultTabWidth = 100;
            // Cloned so that SetTabStops does not alter the shared GenericTypographic format.
            StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
            // 100 tab stops, each 100 units apart.
            var tabStops = new float[100];
            for (var idx = 0; idx < tabStops.Length; idx++)
            {
                tabStops[idx] = defaultTabWidth; // tab width
            }
            format.SetTabStops(0, tabStops);

            // Sets the value of charactersOnPage to another number. After the page number determines the number of characters.
            e.Graphics.MeasureString(_textToPrint, drawFont, e.MarginBounds.Size, format, out charactersOnPage, out linesPerPage);
            // Print each character and a centered page.
            e.Graphics.DrawString(_textToPrint, drawFont, drawBrush, e.MarginBounds, format);
            // A copy of the rest of the section to be printed.
            _textToPrint = _textToPrint.Substring(charactersOnPage);
            // The page count follows from what MeasureString fits into the margins, not from a
            // line count.
            _multipage = e.HasMorePages = (_textToPrint.Length > 0);
            // the whole text again for the next print or preview
            if (!_multipage) { _textToPrint = _wholeText; }
        }

        private void printDocument2_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Print the content:
            Font printFont = new Font("Microsoft Sans Serif", 10);
            float linesPerPage = e.MarginBounds.Top;
            float xPos = 50;
            float x = e.MarginBounds.Right;
            string empID = "EMPLOYEE ID:-  " + _textToPrint;
            string empName = "EMPLOYEE NAME:-  " + _textToPrint;
            e.Graphics.DrawString(empID, printFont, Brushes.Black, xPos, linesPerPage);
            linesPerPage = linesPerPage + (printFont.GetHeight() * 2);
            e.Graphics.DrawString(empName, printFont, Brushes.Black, xPos, linesPerPage);
            printFont.Dispose();
            e.HasMorePages = false;
        }

        protected void printDocument3_PrintPage(object sender, PrintPageEventArgs ev)
        {
            Single linesPerPage = 0;
            Single yPos = 0;
            int count = 0;
            Single leftMargin = ev.MarginBounds.Left;
            Single topMargin = ev.MarginBounds.Top;
            string line = null;
            StringReader tw = new StringReader(_textToPrint);
            // Create font to use when printing body:
            Font printFont = System.Drawing.SystemFonts.DefaultFont;
            // Create a SolidBrush to print the request body text.
            SolidBrush brush = new SolidBrush(Color.Black);
            // Calculate the number of lines per page.
            linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);

            // Print each page.
            while (count < linesPerPage && ((line = tw.ReadLine()) != null))
            {
                // With a line height of 15 and a top margin of 100, the third line is drawn at y =
                // 130.
                yPos = topMargin + (count * printFont.GetHeight(ev.Graphics));
                ev.Graphics.DrawString(line, printFont, brush, leftMargin, yPos, new StringFormat());
                count++;
            }
            // The unprinted rest is kept for the next PrintPage event.
            _textToPrint = tw.ReadToEnd();

            // Check if there is more data to print. If there is more data to print set the HasMorePages
            // property of the PrintPageEventArgs object to true, and the recursion continues.
            if (_textToPrint.Length > 0)
            {
                ev.HasMorePages = true;
            }
            else
            {
                ev.HasMorePages = false;
                // Restored so the next print or preview has the whole text.
                _textToPrint = _wholeText; // the whole text again for the next print or preview
            }

            brush.Dispose();

        }

        // Print preview
        public void printPreview(object sender, EventArgs e)
        {
            _dialForPrintPreview.Document = _docToPrint;

            // Preview pages with printDocument1_PrintPage while Print uses
            // printDocument3_PrintPage, so page breaks can differ between preview and printout.
            _docToPrint.PrintPage += new PrintPageEventHandler(printDocument1_PrintPage);

            _dialForPrintPreview.ShowDialog();
            _docToPrint.PrintPage -= new PrintPageEventHandler(printDocument1_PrintPage);
        }
    }
}

using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// Direct printing.  I.E. prints to any printer.
    /// 
    ///  Excludes a print preview.  For that you need to collect a string list object and use an existing print
    ///     preview component
    /// 
    /// </summary>
    public class TextLineCollectionPrinter
    {
        /// <summary>
        /// Set in constructor.  Used to set the font used to print the data.
        /// </summary>
        private Font tabulateFont;

        /// <summary>
        /// Does the printer print the footer on each page.
        /// </summary>
        private bool DoFooter;

        /// <summary>
        /// Set by constructor.  Set to null to not use a footer.
        /// </summary>
        private string FooterString = string.Empty;

        /// <summary>
        /// The page number to be printed underneath the foot string.  Set by the constructor.
        /// 
        /// Cumulative page number is maintained when printer prints multiple pages and returns
        /// to the to the client with more data to print.
        /// 
        /// If set to 0, page number is not printed.
        /// Set to 0 to exclude printing the page number in the footer.
        /// </summary>
        private int tabulatePageNum;


        /// <summary>
        /// The printer whose handler each document holds; callers make a new printer for each job.
        /// </summary>
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<PrintDocument, TextLineCollectionPrinter> subscribed =
            new System.Runtime.CompilerServices.ConditionalWeakTable<PrintDocument, TextLineCollectionPrinter>();

        /// <summary>
        /// Hands the document to this printer, replacing the handler of an earlier printer on it.
        /// </summary>
        private void Subscribe(PrintDocument pd)
        {
            TextLineCollectionPrinter previous;
            if (subscribed.TryGetValue(pd, out previous))
            {
                pd.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(previous.TabulateToPrinter);
                subscribed.Remove(pd);
            }
            subscribed.Add(pd, this);
            pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(TabulateToPrinter);
        }

        public TextLineCollectionPrinter(Font tabulateFont, string FooterString, int tabulatePageNum)
        {
            this.tabulateFont = tabulateFont;
            this.FooterString = FooterString;
            this.tabulatePageNum = tabulatePageNum;
        }

        public void DirectOutputToPrinter(PrintDocument pd)
        {
            // The footer is dropped when the text is null or empty or the page number is 0.
            // Otherwise the text is cut to 75 characters. The cut is stored in the field, so it
            // persists for later calls.
            DoFooter = true;
            if (string.IsNullOrEmpty(FooterString))
            {
                DoFooter = false;
            }
            else if (0 == tabulatePageNum)
            {
                DoFooter = false;
            }

            if (DoFooter)
            {
                FooterString = FooterString.Substring(0, Math.Min(FooterString.Length, 75)); ;
            }

            Subscribe(pd);
            pd.Print();
        }

        /// <summary>
        /// Used to pass the print document in to PrintView()
        /// </summary>
        /// <param name="pd"></param>
        public void DirectOutputToPrintPreview(PrintDocument pd)
        {
            // The footer is always on here, without the empty-text, zero-page or length checks.
            // Nothing prints until the caller prints or previews pd.
            DoFooter = true;
            Subscribe(pd);
        }


        /// <summary>
        /// PrintPage handler. The sender must be the PrintDocument and must implement
        /// ITextLineServer. Rows per page are the margin height divided by the line height: 900 /
        /// 15 gives 60 text rows (0 to 59), and the footer goes on row 60.
        /// </summary>
        private void TabulateToPrinter(object o, PrintPageEventArgs e)
        {
            ITextLineServer TextLines = o as ITextLineServer;

            // Logic:
            // Sequentially print each {line}, until "Bottom" runs off the page

            float bottommost = (float)Math.Floor(e.MarginBounds.Height / tabulateFont.GetHeight(e.Graphics));
            int idx = 0;
            string currentLine = null;
            float yPos;

            for (; idx < bottommost; idx++)
            {
                if (false == TextLines.GetLine(out currentLine))
                {
                    break;  // reached end of line
                }

                yPos = e.MarginBounds.Top +
                        ((float)idx * tabulateFont.GetHeight(e.Graphics));

                e.Graphics.DrawString(currentLine, tabulateFont, Brushes.Black,
                    e.MarginBounds.Left, yPos);


            } // for "Bottom" 

            // Page size monitoring
            if (null != currentLine)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }

            if (DoFooter)
            {
                string footerWithPageNum = FooterString + " " + tabulatePageNum.ToString();
                yPos = e.MarginBounds.Top + (bottommost * tabulateFont.GetHeight(e.Graphics));
                e.Graphics.DrawString(footerWithPageNum, tabulateFont, Brushes.Black,
                    e.MarginBounds.Left, yPos);
                // The page number carries across pages and across later print jobs on this same
                // instance.
                tabulatePageNum++;
            }


            if (false == e.HasMorePages)
            {
                // Rewinds the source after the last page so the same line server can be printed
                // again.
                TextLines.ResetToBeginning();
            }


        }
    }
}

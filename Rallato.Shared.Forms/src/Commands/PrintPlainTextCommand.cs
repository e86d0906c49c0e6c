/*
 * Prints a plain-text string passed as the command parameter, one default-font line per row, after
 * the user confirms a print dialog. The text lives in a StringReader field shared across page
 * events, so each page continues reading from where the last one stopped. The reader is disposed
 * when printing ends.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Rallato.Common.MVPCore.Commands;

namespace Rallato.Shared.Forms.Commands
{
    public class PrintPlainTextCommand : ICommand
    {
        private StringReader _stringReader;

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // Blank, null or non-string parameters disable the command.
            return !string.IsNullOrWhiteSpace(parameter as string);
        }

        public void Execute(object parameter)
        {
            PrintDocument printDocument = new PrintDocument();
            PrintDialog printDialog = new PrintDialog { Document = printDocument };

            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                _stringReader = new StringReader(parameter as string);

                if (_stringReader != null)
                {
                    printDocument.PrintPage += OnPrintPage;
                    printDocument.EndPrint += OnEndPrint;
                    printDocument.Print();
                }
            }
        }

        private void OnEndPrint(object sender, PrintEventArgs e)
        {
            _stringReader?.Dispose();
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            int count = 0;
            string line = null;

            // Example: a margin area 1000 units tall and a font height of 16 give 62.5, so the
            // loop prints up to 63 lines because count is compared against a fractional limit.
            float linesPerPage = e.MarginBounds.Height / SystemFonts.DefaultFont.GetHeight(e.Graphics);

            float leftMargin = e.MarginBounds.Left;
            float topMargin = e.MarginBounds.Top;
            float xPos = leftMargin;
            while (count < linesPerPage && ((line = _stringReader.ReadLine()) != null))
            {
                float yPos = topMargin + (count * SystemFonts.DefaultFont.GetHeight(e.Graphics));
                count++;
                e.Graphics.DrawString(line, SystemFonts.DefaultFont, Brushes.Black, new PointF(xPos, yPos));
            }
            // A null line means the text is used up; otherwise another page event continues from
            // the reader. Lines wider than the page are not wrapped.
            e.HasMorePages = line != null;
        }
    }
}

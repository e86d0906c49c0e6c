using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Rallato.Common.ReportViewControl;

namespace RallatoPrint
{
	/// <summary>
	/// Prints a previewable document: the text its viewer control shows, over as many pages as it
	/// takes, on the default printer (a picture of the control would reach the page as an image).
	/// </summary>
	internal static class DocumentPrinter
	{
		/// <summary>True when the document went to the printer; a missing printer or a print
		/// error is shown to the user and gives false.</summary>
		public static bool Print(IPreviewableDoc doc, IWin32Window owner)
		{
			Control view = doc.PreviewControl as Control;
			if (view == null)
				return false;
			try
			{
				string text = view.Text;
				using (PrintDocument pd = new PrintDocument())
				{
					if (!pd.PrinterSettings.IsValid)
						throw new InvalidPrinterException(pd.PrinterSettings);
					pd.PrintPage += delegate(object sender, PrintPageEventArgs e)
					{
						// In points, the unit Mono's printer draws text in (the margins are in hundredths of an inch).
						e.Graphics.PageUnit = GraphicsUnit.Point;
						RectangleF m = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
						int chars, lines;
						e.Graphics.MeasureString(text, view.Font, m.Size, StringFormat.GenericTypographic, out chars, out lines);
						e.Graphics.DrawString(text, view.Font, Brushes.Black, m, StringFormat.GenericTypographic);
						text = text.Substring(chars);
						e.HasMorePages = chars > 0 && text.Length > 0;
					};
					pd.Print();
				}
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(owner, ex.Message, "Print", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
		}
	}
}

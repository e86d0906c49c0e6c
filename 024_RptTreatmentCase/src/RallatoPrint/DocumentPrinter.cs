using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Rallato.Common.ReportViewControl;

namespace RallatoPrint
{
	/// <summary>
	/// Prints a previewable document: the picture of its viewer control, scaled to the page, on
	/// the default printer.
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
				Size size = view.Width > 0 && view.Height > 0 ? view.Size : new Size(850, 1100);
				using (Bitmap page = new Bitmap(size.Width, size.Height))
				using (PrintDocument pd = new PrintDocument())
				{
					view.DrawToBitmap(page, new Rectangle(Point.Empty, size));
					if (!pd.PrinterSettings.IsValid)
						throw new InvalidPrinterException(pd.PrinterSettings);
					pd.PrintPage += delegate(object sender, PrintPageEventArgs e)
					{
						Rectangle m = e.MarginBounds;
						float scale = Math.Min((float)m.Width / page.Width, (float)m.Height / page.Height);
						e.Graphics.DrawImage(page, m.Left, m.Top, page.Width * scale, page.Height * scale);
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

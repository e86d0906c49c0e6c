using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Rallato.Common.ReportViewControl;

namespace RallatoPrint
{
	/// <summary>
	/// Prints a previewable document: the lines of text its viewer control shows, over as many pages
	/// as they take, on the default printer (a picture of the control would reach the page as an image).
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
				string[] lines = view.Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
				int next = 0;
				using (PrintDocument pd = new PrintDocument())
				{
					if (!pd.PrinterSettings.IsValid)
						throw new InvalidPrinterException(pd.PrinterSettings);
					pd.PrintPage += delegate(object sender, PrintPageEventArgs e)
					{
						// In points, the unit Mono's printer draws text in (the margins are in hundredths of an inch).
						e.Graphics.PageUnit = GraphicsUnit.Point;
						RectangleF m = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
						// a line at a time, a long one wrapped within the margins
						float y = m.Top;
						while (next < lines.Length)
						{
							float height = e.Graphics.MeasureString(lines[next], view.Font, (int)m.Width).Height;
							if (y + height > m.Bottom && y > m.Top)
								break;
							e.Graphics.DrawString(lines[next++], view.Font, Brushes.Black, new RectangleF(m.Left, y, m.Width, height));
							y += height;
						}
						e.HasMorePages = next < lines.Length;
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

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Rallato.Presenter
{
	/// <summary>
	/// Captures the screen image of a window of this program (the Presenter's main form for a
	/// snapshot) into an image or an image file.
	/// </summary>
	public class ScreenCapture
	{
		/// <summary>
		/// The window's image as it is on the screen, frame included. A window that cannot be
		/// read from the screen is drawn into the bitmap instead.
		/// </summary>
		public Image CaptureWindow(IntPtr handle)
		{
			Control control = Control.FromHandle(handle);
			if (control == null)
				throw new ArgumentException("The window does not belong to this program.", "handle");
			Rectangle bounds = (control.Parent == null) ? control.Bounds : control.RectangleToScreen(control.ClientRectangle);
			Bitmap image = new Bitmap(Math.Max(1, bounds.Width), Math.Max(1, bounds.Height));
			try
			{
				using (Graphics g = Graphics.FromImage(image))
					g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
			}
			catch (Exception)
			{
				control.DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
			}
			return image;
		}

		public void CaptureWindowToFile(IntPtr handle, string filename, ImageFormat format)
		{
			// through a managed stream, so the program's backslash paths resolve as its other file calls do
			using (Image image = CaptureWindow(handle))
			using (FileStream file = File.Create(filename))
				image.Save(file, format);
		}
	}
}

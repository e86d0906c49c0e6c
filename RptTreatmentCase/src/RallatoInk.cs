using System;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Ink;

namespace RptTreatmentCase
{
	/// <summary>
	/// This class encapsulates the code required to draw ink on an image
	/// </summary>
	public class RallatoInk 
	{
		private Image m_image;
		private Ink m_ink;

		public RallatoInk(Ink ink, Image image)
		{
			m_image = image;
			m_ink = ink;
		}

		/// <summary>
		/// Returns null when either the image or the ink is missing. Otherwise it draws on a clone,
		/// so the stored image is left unchanged.
		/// </summary>
		public Image GetOverlaidImage(bool forChart)
		{
			if(m_image == null || m_ink == null)
				return null;

			// First overlay the ink on the image
			Image newImage = (Image)m_image.Clone();

			int width = newImage.Size.Width;
			int height = newImage.Size.Height;

			Graphics g = Graphics.FromImage(newImage);
			Renderer renderer = new Renderer();

			// Chart ink is scaled from a 244 by 368 surface to the image size. For example, a 488
			// by 736 image gives ratios of 2.0 and 2.0.
			if (forChart)
			{
				// The size of teethControl is now different than the graphical teeth image sent by Dent.exe
				// 244 width
				// 368 height
			
				float wRatio = width/(float)(244);
				float hRatio = height/(float)(368);
				renderer.Scale (wRatio, hRatio);
			}
			
			renderer.Draw(g, m_ink.Strokes);
			g.Dispose();
			return newImage;
		}

		public Byte[] GetOverlayImageBytes(bool forChart)
		{
			if(m_image == null || m_ink == null)
				return null;

			Byte[] imgBytes = null;

			Image newImage = GetOverlaidImage(forChart);
			
			// Store the data in a byte array
			imgBytes = new Byte[newImage.Width * newImage.Height];

			ImageConverter ic = new ImageConverter();
			// The converter returns a new byte array holding the encoded image.
			imgBytes = (byte[])ic.ConvertTo(newImage, imgBytes.GetType());

			return imgBytes;
		}
	}
}

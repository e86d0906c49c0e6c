namespace Rallato.Presenter
{
    using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Keeps the caller's image in m_Picture and shows a shrunk copy in Image, so every resize
	/// scales from the original rather than from an earlier copy.
	/// </summary>
	public class SnapshotPictureBox : PictureBox
	{
		#region Private Data

		//--- PRIVATE DATA ---

		private Image m_Picture = null;
		private Image m_Scaled = null;

		#endregion Private Data

		// CONSTRUCTORS AND DECONSTRUCTORS

		/// <summary>
		/// This object represents a custom picture box that sizes its picture to the size of the box. 
		/// </summary>
		public SnapshotPictureBox()
		{
		}
	
		// MEMBERS

		/// <summary>
		/// Scales and sets the picture.
		/// </summary>
		public Image Picture {
            get { return m_Picture; }
		    set 
            {
                m_Picture = value;
                Image oldScaled = m_Scaled;
                Image = ScaleToFit(m_Picture); 
                m_Scaled = Image != m_Picture ? Image : null;
                if (oldScaled != null && oldScaled != Image) oldScaled.Dispose();
            }
		}

		/// <summary>
		/// Overridden to scale the picture when the control is resized.
		/// </summary>
		/// <param name="e">The basic event args.</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			Image oldScaled = m_Scaled;
			Image = ScaleToFit(m_Picture);
			m_Scaled = Image != m_Picture ? Image : null;
			if (oldScaled != null && oldScaled != Image) oldScaled.Dispose();
			base.OnSizeChanged(e);
		}

		// PRIVATE

		private Image ScaleToFit(Image image)
		{
			// Null images and images with no size are shown as given.
			if (image == null || image.Width <= 0 || image.Height <= 0)
				return image;

			// Check to see if we need to resize at all.
			float multX = (float) Width / image.Width;
			float multY = (float) Height / image.Height;
			// The image is only ever shrunk; one that already fits is shown at its own size.
			if (multX >= 1.0 && multY >= 1.0)
				return image;

			// Calculate the new size.
			Size newsize = new Size();
			// The smaller factor is used so that both sides fit. For example, 800x600 in a 400x400
			// box gives 0.5 and 0.667, so the copy is 400x300.
			if (multX < multY) 
			{
				// A side is never less than 1 pixel, because a zero-sized box gives a factor of 0
				// and a Bitmap needs a positive size.
				newsize.Width  = Math.Max(1, (int) (image.Width  * multX) );
				newsize.Height = Math.Max(1, (int) (image.Height * multX) );
			}
			else
			{
				newsize.Width  = Math.Max(1, (int) (image.Width  * multY) );
				newsize.Height = Math.Max(1, (int) (image.Height * multY) );
			}
            
			// Create the new image.
			Image new_image = new Bitmap(image, newsize);

			return new_image;
		}

    }
}

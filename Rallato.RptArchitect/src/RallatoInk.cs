using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Ink;

namespace Rallato.RptArchitect
{
    /// <summary>
    /// Combines ink strokes with an image.
    /// </summary>
    public class RallatoInk
    {
        // member variables
        private Image m_image = null;
        private Ink m_ink = null;
		
        #region Constructor

        /// <summary>
        /// Constructor. Initializes it with an image and an ink object
        /// </summary>
        public RallatoInk(Ink ink, Image image)
        {
            m_image = image;
            m_ink = ink;
        }

        #endregion

        /// <summary>
        /// Returns an overlayed image of the m_ink strokes over the m_image
        /// </summary>
        public Image GetOverlaidImage(bool forChart)
        {
            // With no image or no ink there is nothing to combine, so null is returned.
            if (m_image == null || m_ink == null)
                return null;

            // Drawing goes onto a clone, so the caller's m_image is left unchanged by every call.
            Image overlaid = (Image)m_image.Clone();
            int width, height;
            
            //set up for drawing the ink onto the image
            Size size = overlaid.Size;
            width = size.Width;
            height = overlaid.Size.Height;
            // Graphics.FromImage throws for indexed pixel formats, so the image must use a
            // non-indexed format.
            Graphics g = Graphics.FromImage(overlaid);
            
            Renderer r = new Renderer();
            if (forChart)
            {
                float scale_x;
                float scale_y;
                // Chart strokes are stretched from a fixed 244 by 368 layout to the image size; a
                // 488 by 736 chart gives a scale of 2 on each axis.
                scale_x = (float)width / 244;
                scale_y = (float)height / 368;
                r.Scale(scale_x, scale_y);
            }
            r.Draw(g, m_ink.Strokes);
            g.Dispose();

            return overlaid;
        }

        //returns a byte arry of an overlaid image.
        //expects forChart paramter to be false for drawings
        public byte[] GetOverlayImageBytes(bool forChart)
        {
            if (m_image == null || m_ink == null)
                return null;
            byte[] rtnBuf = null;
            Image overlaid = GetOverlaidImage(forChart);
             
            // This buffer is replaced by the converter's result on the next line, so its size has
            // no effect on the returned bytes.
            rtnBuf = new byte[overlaid.Width * overlaid.Height];
            ImageConverter ic = new ImageConverter();
            rtnBuf = (byte[])ic.ConvertTo(overlaid, rtnBuf.GetType());
            return rtnBuf;
        }
    }
}

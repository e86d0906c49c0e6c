using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Resources;
using Rallato.Common.Perio.Dialogs;

namespace Rallato.PerioResources
{
   /// <summary>
	/// This is the Bitmap tooth set.
	/// </summary>
	public class RallatoToothBmpSet : IRallatoToothImageSet
	{
		private string m_Name;

		private ArrayList m_Images = new ArrayList();

		private bool m_DataView;

		/// <summary>
		/// Creates a new bitmap tooth set based on the data contained in the 
      /// Teeth BMP resource manager.
      /// 
      /// Loads:
      /// Image0 - Image31, drawn first for each tooth
      /// Image32 - Image63, drawn second for each tooth, inverted for lingual drawing
		/// </summary>
      public RallatoToothBmpSet(string Name, ResourceManager TeethBmpResMgr)
		{
			m_Name = Name;

			// Keys Image0 to Image63 are tried in order; a missing key is skipped, so later images
			// shift down and the index arithmetic in DrawTooth no longer matches tooth numbers.
			for (int i=0; i<64; i++)
			{
				String sImageNum = "Image"+i.ToString();
				Object data = TeethBmpResMgr.GetObject(sImageNum);

				if (data != null)
				{
					m_Images.Add(data);
				}
			}
		}

      /// <summary>
      /// Creates tooth image bmp's from a resource reader.
      /// 
      /// Loads:
      /// Image0 - Image31, drawn first for each tooth
      /// Image32 - Image63, drawn second for each tooth, inverted for lingual drawing
      /// </summary>
      /// <param name="Name"></param>
      /// <param name="TeethBmpResReader"></param>
      public RallatoToothBmpSet(string Name, ResourceReader TeethBmpResReader)
      {
         m_Name = Name;

         for (int i=0; i<64; i++)
         {
            String sImageNum = "Image"+i.ToString();
            Object data = Load(sImageNum, TeethBmpResReader);

            if (data != null)
            {
               m_Images.Add(data);
            }
         }
      }

      /// <summary>
      /// Loads the data for a tooth image from a resource reader, returning null if it is not found.      
      /// </summary>
      /// <param name="lookupKey"></param>
      /// <param name="reader"></param>
      /// <returns></returns>
      private object Load(string lookupKey, ResourceReader reader)
      {
         object oReturnObject = null;

         // Each lookup walks the whole resource from the start, so building a set scans it up to
         // 64 times; a key that is not found returns null.
         System.Collections.IDictionaryEnumerator enumerator = reader.GetEnumerator();

         enumerator.Reset();

         while (enumerator.MoveNext()) 
         {
            if ((string)enumerator.Key == lookupKey)
            {
               oReturnObject = enumerator.Value;
               break;
            }
         }

         return oReturnObject;
      }

	   /// <summary>
		/// The friendly name of this tooth set.
		/// </summary>
		public string Name()
		{
			return m_Name;
		}

		/// <summary>
		/// This function draws a picture of a Tooth, using a specified
		/// Drawing Context. The caller needs to set the drawing context 
		/// transformation matrix appropriately. 
		/// 
		/// The occlusal and facial parts of the image is drawn centered around 
		/// the current image 0,0 position, so the image has to be translated 
		/// appropriately by the caller.
		/// </summary>
		public void DrawTooth(
         int InternalToothNum, 
         int ToothImageId, 
         Graphics g, 
         Matrix matrix,
         bool InvertLingual, 
         bool useNewColor, 
         Color newColor, 
         bool dataView)
		{
			if (InternalToothNum<1 || InternalToothNum>32)
			{
				return;
			}
			
			// The first transform uses the box size only, to get the on-screen width and height of
			// one tooth image; the second set of points gives its position.
			PointF [] pts = new PointF[2];

			pts[0] = new PointF(0, 0);

			if (dataView) 
			{
				// Data view uses a 32 by 96 box, the normal view 48 by 142, both in untransformed
				// units.
				pts[1] = new PointF(32, 96);
			}
			else
			{
				pts[1] = new PointF(48, 142);
			}

			// Width and height are taken as absolute values so a mirroring matrix still gives a
			// positive size.
			matrix.TransformPoints(pts);

			float width  = Math.Abs(pts[1].X-pts[0].X);
			float height = Math.Abs(pts[1].Y-pts[0].Y);

			if (dataView) 
			{
				pts[0].X = -16;
				pts[0].Y = 219;
				pts[1].X =  16;
				pts[1].Y = 314;
			}
			else 
			{
				pts[0].X = -24;
				pts[0].Y = 177;
				pts[1].X =  24;
				pts[1].Y = 323;
			}

			matrix.TransformPoints(pts);


			// Min of the two corners gives the top-left corner whichever way the matrix flips the
			// axes.
			RectangleF r = new RectangleF(
				Math.Min(pts[0].X, pts[1].X),
				Math.Min(pts[0].Y, pts[1].Y),
				width,
				height);

			// Draw the occlusal view part of the tooth
			Bitmap bm = (Bitmap)(m_Images[(InternalToothNum-1)] as Image);
				
			if (useNewColor) 
			{
				// Create image attributes that remap black to the new color
				ImageAttributes ia = new ImageAttributes();
				ColorMap cm = new ColorMap();
				cm.OldColor = Color.FromArgb(0,0,0);
				cm.NewColor = newColor;
				ia.SetRemapTable(new ColorMap[] {cm} );

				// This overload uses the color mapping
				Rectangle rt = new Rectangle((int)r.X,(int)r.Y,(int)r.Width,(int)r.Height);
				g.DrawImage(
					bm,
					rt,
					0.0f, // srcX
					0.0f, // srcY
					bm.Width, // srcWidth
					bm.Height, // srcHeight,
					GraphicsUnit.Pixel,
					ia);
			}
			else 
			{
				g.DrawImage(bm, r);
			}

			if (dataView) 
			{
				pts[0].X = -16;
				pts[1].X =  16;

				if (!InvertLingual)
				{
					pts[0].Y = -5;
					pts[1].Y = 90;
				} 
				else
				{
					if (InternalToothNum > 16)
					{
						// Both points get the same Y so the rectangle is anchored at one edge, and
						// the negative height then makes the image draw upward from it, flipped
						// vertically.
						pts[0].Y = 115;
						pts[1].Y = 115;
					}
					else
					{
						pts[0].Y = 11;
						pts[1].Y = 11;
					}
				
					// A negative height makes DrawImage mirror the image vertically, which gives
					// the inverted lingual picture.
					height = -height;
				}
			}
			else 
			{
				if (!InvertLingual)
				{
					pts[0].X = -24;
					pts[0].Y = -14;
					pts[1].X =  24;
					pts[1].Y = 131;
				}
				else
				{
					pts[0].X = -24;
					pts[1].X =  24;
					height = -height;

					// Teeth 17 to 32 use a different anchor row than teeth 1 to 16.
					if (InternalToothNum > 16)
					{
						pts[0].Y = 161;
						pts[1].Y = 161;
					}
					else
					{
						pts[0].Y = 20;
						pts[1].Y = 20;
					}
				}
			}

			matrix.TransformPoints(pts);

			r = new RectangleF(
				Math.Min(pts[0].X, pts[1].X),
				Math.Min(pts[0].Y, pts[1].Y),
				width,
				height);

            
			//  Draw the facial view part of the tooth
			// NB - these images reversed for lingual drawing
			bm = (Bitmap)(m_Images[(InternalToothNum-1)+32] as Image);

			if (useNewColor) 
			{
				// Create image attributes that remap black to the new color
				ImageAttributes ia = new ImageAttributes();
				ColorMap cm = new ColorMap();
				cm.OldColor = Color.FromArgb(0,0,0);
				cm.NewColor = newColor;
				ia.SetRemapTable(new ColorMap[] {cm} );

				// This overload uses the color mapping
				Rectangle rt = new Rectangle((int)r.X,(int)r.Y,(int)r.Width,(int)r.Height);
				g.DrawImage(
					bm,
					rt,
					0.0f, // srcX
					0.0f, // srcY
					bm.Width, // srcWidth
					bm.Height, // srcHeight,
					GraphicsUnit.Pixel,
					ia);
			}
			else
			{
				g.DrawImage(bm, r);
			}	
		}

		public bool DataView
		{
			get
			{
				return m_DataView;
			}
			set
			{
				m_DataView = value;
			}
		}
	}
}

/*
 * Loads 26 vector tooth outlines from a binary resource embedded in the assembly and draws them.
 * RallatoToothWMFSet builds one WMFTooth per image id (0–25). Each WMFTooth follows a pointer
 * table into the stream and collects its shapes, each a point list tagged polyline or polygon.
 * Callers first map a tooth number to an image id with MapToothNumberToToothImageId, then pass
 * both numbers to DrawTooth.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection; 
using Rallato.Common.Perio.Dialogs;

namespace Rallato.PerioResources
{
	internal class ToothWMFData
	{
		public ToothWMFDataDrawType Type; // polyline, polygon
		public ArrayList Points = new ArrayList(); // Points
		
		public ToothWMFData ()
		{
		}
	}
	
	internal class WMFTooth
	{
		private ArrayList m_ToothWMFData = new ArrayList();

		public WMFTooth(int ToothNum, BinaryReader binReader)
		{
			int iOffset;

			for (int i=0; i<4; i++)
			{
				// Each tooth has a 10-byte table entry starting at byte 20, read as four 16-bit
				// pointers. For example, tooth 3, slot 2 reads the pointer at 20+30+4 = 54. A zero
				// pointer means the slot has no shapes.
				iOffset = 20 + (ToothNum*10) + i*2;

				binReader.BaseStream.Seek(iOffset, SeekOrigin.Begin);
				short ptrPoints = binReader.ReadInt16();
				if (ptrPoints != 0)
				{
					binReader.BaseStream.Seek(ptrPoints, SeekOrigin.Begin);
					byte nPolys = binReader.ReadByte();

               for (int k = 0; k < nPolys; k++)
               {
					   ToothWMFData wmfData = new ToothWMFData();
					   // Only bytes 1 and 2 set Type; any other byte leaves the enum's default
					   // value.
					   byte polyType = binReader.ReadByte();

					   if (polyType == 0x01) 
					   {
						   wmfData.Type = ToothWMFDataDrawType.Polyline;
					   } 
					   else if (polyType == 0x02)
					   {
						   wmfData.Type = ToothWMFDataDrawType.Polygon;
					   }
                  
					   // Points follow as 32-bit X,Y pairs, and each one must be read so that the
					   // next shape's type byte lines up.
					   short nPoints = binReader.ReadInt16();
					   for (int j=0; j<nPoints; j++)
					   {
						   Point pt = new Point();
						   pt.X = binReader.ReadInt32();
						   pt.Y = binReader.ReadInt32();
						   wmfData.Points.Add(pt);
					   }
					   m_ToothWMFData.Add(wmfData);
				   }
				}
			}
		}

		public ArrayList ToothWMFData
		{
			get
			{
				return m_ToothWMFData;
			}
		}
	}

	public class RallatoToothWMFSet : IRallatoToothImageSet
	{
		private ArrayList m_WMF = new ArrayList();

		/// <summary>
		/// Builds a Classic tooth set from the binary tooth resource.
		/// </summary>
		public RallatoToothWMFSet()
		{
			// create a bin reader for the wmf data
			BinaryReader binReader = new BinaryReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Rallato.PerioResources.res.TEETHBIN.DAT"));

			// Must cover every id the map can return (0–25).
			for (int i=0; i<26; i++)
			{
				WMFTooth tooth = new WMFTooth(i, binReader);
				m_WMF.Add(tooth);
			}
		}

		public string Name()
		{
			return "Pelnero Classic";
		}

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
			if (InternalToothNum<1 || InternalToothNum>52)
			{
				return;
			}
			
			// Restore at the end undoes the replaced transform for the caller.
			GraphicsState gs = g.Save();
			g.Transform = matrix;

			SolidBrush brush = new SolidBrush(Color.White);
			Pen pen = new Pen(Color.Black);

         foreach (ToothWMFData wmfData in (m_WMF[ToothImageId] as WMFTooth).ToothWMFData)
         {
            if (wmfData.Type == ToothWMFDataDrawType.Polyline) 
            {
               g.DrawLines(pen, (Point[])wmfData.Points.ToArray(typeof(Point)));
            } 
            else if (wmfData.Type == ToothWMFDataDrawType.Polygon) 
            {
               Point[] pts = (Point[])wmfData.Points.ToArray(typeof(Point));
               // Filled white before outlining, which covers shapes drawn earlier in the list.
               g.FillPolygon(brush, pts, FillMode.Alternate);
               g.DrawPolygon(pen, pts);
            }
         }
			
			pen.Dispose();
			brush.Dispose();
			g.Restore(gs);
		}
	
		public int MapToothNumberToToothImageId(int InternalToothNum)
		{
			// Map the tooth number to the id of the WMF image
			
			int[] imageIds = {
			                       	7, 6, 5, 4, 3, 2, 1, 0, 0, 1, 2, 3, 4, 5, 6, 7,
			                       	8, 9, 10, 11, 12, 13, 14, 15, 15, 14, 13, 12, 11, 10, 9, 8,
			                       	20, 19, 18, 17, 16, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 25, 24, 23, 22, 21
			                       };

         // Mirrored teeth share an image: numbers 8 and 9 both give id 0, and 33 gives 20. Numbers
         // outside 1–52 throw.
         return imageIds[InternalToothNum - 1];
		}
	}
}

using System;
using System.Drawing;

namespace Rallato.Shared.Nondb.PaintType
{
	/// <summary>
	/// One treatment painted on a 3D tooth: tooth, paint type, surfaces and chart status, with the
	/// paint image looked up in the paint-type data (PaintTypeUtility). Success tells whether an
	/// image was found for that tooth, paint type and surfaces.
	/// </summary>
	public class Paint3dRecord
	{
		public readonly short Tooth;
		public readonly short PaintType;
		public readonly PaintSurfMaskFlags Surfaces;
		public readonly short Status;
		public readonly Bitmap Image;
		public readonly bool Success;

		public Paint3dRecord(short tooth, short paintType, short surfaces, short status)
		{
			Tooth = tooth;
			PaintType = paintType;
			Surfaces = (PaintSurfMaskFlags)surfaces;
			Status = status;
			string file = null;
			try
			{
				Image = PaintTypeUtility.Instance.ReadData(tooth, paintType, Surfaces, PaintSurfMaskFlags.None, PaintSurfMaskFlags.None, ref file);
			}
			catch (Exception ex)
			{
				Console.WriteLine("Paint3dRecord: {0}", ex.Message);
			}
			Success = Image != null;
		}
	}
}

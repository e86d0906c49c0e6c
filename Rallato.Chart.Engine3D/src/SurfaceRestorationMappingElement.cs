/*
 * Holds one pair that links a surface restoration flag to its paint surface mask flag, kept in
 * public fields that the constructor sets.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Rallato.Chart.Engine3D
{
	#region SurfaceRestorationMappingElement internal class

	internal class SurfaceRestorationMappingElement
	{
		/// <summary>
		/// Public and writable, so nothing stops later code from changing a pair.
		/// </summary>
		public Rallato.PORep.Progress.SurfaceRestorationFlags m_SRFlag;
		public Rallato.Shared.Nondb.PaintType.PaintSurfMaskFlags m_PaintSurfMaskFlag;

		public SurfaceRestorationMappingElement( Rallato.PORep.Progress.SurfaceRestorationFlags SRFlag, 
												 Rallato.Shared.Nondb.PaintType.PaintSurfMaskFlags  PaintSurfMaskFlag)
		{
			m_SRFlag = SRFlag;
			m_PaintSurfMaskFlag = PaintSurfMaskFlag;
		}//SurfaceRestorationMappingElement 
	}//SurfaceRestorationMappingElement class

	#endregion

}//namespace Rallato.Chart.Engine3D

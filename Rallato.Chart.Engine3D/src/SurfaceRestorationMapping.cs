/*
 * Builds a fixed table that pairs each surface restoration flag with the paint surface mask flag
 * of the same surface. The static constructor fills the list once, before the class is first used,
 * with ten pairs in a set order. GetMappings returns that list itself rather than a copy, so any
 * change a caller makes to it is seen by every later caller.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Collections;

namespace Rallato.Chart.Engine3D
{
	#region SurfaceRestorationMapping internal class

	internal class SurfaceRestorationMapping
	{
		/// <summary>
		/// Holds only SurfaceRestorationMappingElement objects; ArrayList is untyped, so each item
		/// must be cast when read.
		/// </summary>
		private static ArrayList m_Mappings;
		
		static SurfaceRestorationMapping()
		{
			m_Mappings = new ArrayList();

			// Each pair keeps matching names on both sides; for example, VERTEX_MESIAL_SURFACE
			// goes with VERTEX_MESIAL_SURF, and crown surfaces come before root surfaces.
			m_Mappings.Add(new SurfaceRestorationMappingElement( 
				Rallato.PORep.Progress.SurfaceRestorationFlags.VERTEX_MESIAL_SURFACE,
				Rallato.Shared.Nondb.PaintType.PaintSurfMaskFlags.VERTEX_MESIAL_SURF));

			m_Mappings.Add(new SurfaceRestorationMappingElement( 
				Rallato.PORep.Progress.SurfaceRestorationFlags.VERTEX_DISTAL_SURFACE,
				Rallato.Shared.Nondb.PaintType.PaintSurfMaskFlags.VERTEX_DISTAL_SURF));

			m_Mappings.Add(new SurfaceRestorationMappingElement( 
				Rallato.PORep.Progress.SurfaceRestorationFlags.VERTEX_FACIAL_SURFACE,
				Rallato.Shared.Nondb.PaintType.PaintSurfMaskFlags.VERTEX_FACIAL_SURF));

			m_Mappings.Add(new SurfaceRestorationMappingElement( 
				Rallato.PORep.Progress.SurfaceRestorationFlags.VERTEX_LINGUAL_SURFACE,
				Rallato.Shared.Nondb.PaintType.PaintSurfMaskFlags.VERTEX_LINGUAL_SURF));

			m_Mappings.Add(new SurfaceRestorationMappingElement( 
				Rallato.PORep.Progress.SurfaceRestorationFlags.VERTEX_OCCLUSAL_SURFACE,
				Rallato.Shared.Nondb.PaintType.PaintSurfMaskFlags.VERTEX_OCCLUSAL_SURF));

			m_Mappings.Add(new SurfaceRestorationMappingElement( 
				Rallato.PORep.Progress.SurfaceRestorationFlags.VERTEX_ROOT_FACIAL_SURFACE,
				Rallato.Shared.Nondb.PaintType.PaintSurfMaskFlags.VERTEX_ROOT_FACIAL_SURF));

			m_Mappings.Add(new SurfaceRestorationMappingElement( 
				Rallato.PORep.Progress.SurfaceRestorationFlags.VERTEX_ROOT_DISTAL_SURFACE,
				Rallato.Shared.Nondb.PaintType.PaintSurfMaskFlags.VERTEX_ROOT_DISTAL_SURF));

			m_Mappings.Add(new SurfaceRestorationMappingElement( 
				Rallato.PORep.Progress.SurfaceRestorationFlags.VERTEX_ROOT_SURFACE,
				Rallato.Shared.Nondb.PaintType.PaintSurfMaskFlags.VERTEX_ROOT_SURF));

			m_Mappings.Add(new SurfaceRestorationMappingElement( 
				Rallato.PORep.Progress.SurfaceRestorationFlags.VERTEX_ROOT_MESIAL_SURFACE,
				Rallato.Shared.Nondb.PaintType.PaintSurfMaskFlags.VERTEX_ROOT_MESIAL_SURF));

			// ROOT_COUNTERSINK is the tenth and last pair; a new surface is mapped only if it gets
			// its own Add here.
			m_Mappings.Add(new SurfaceRestorationMappingElement( 
				Rallato.PORep.Progress.SurfaceRestorationFlags.ROOT_COUNTERSINK,
				Rallato.Shared.Nondb.PaintType.PaintSurfMaskFlags.ROOT_COUNTERSINK_SURF));
		}//SurfaceRestorationMapping

		/// <summary>
		///  Returns the map of the surface restoration element to mesh object surface number
		/// </summary>
		public static ArrayList GetMappings()
		{
			// Never null when called, because the static constructor runs before this first
			// access.
			return m_Mappings;
		}//GetMappings

	}//SurfaceRestorationMapping

	#endregion

}//namespace Rallato.Chart.Engine3D

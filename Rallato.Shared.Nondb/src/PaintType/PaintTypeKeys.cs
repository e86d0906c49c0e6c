using System;

namespace Rallato.Shared.Nondb.PaintType
{
	/// <summary>
	/// Surfaces, pits and cusps of a paint-type image. The bits are those MODCodesData.Save
	/// writes; the VERTEX_* names of the 3D engine are aliases of the crown surfaces, and the root
	/// surfaces have bits of their own.
	/// </summary>
	[Serializable, Flags]
	public enum PaintSurfMaskFlags
	{
		None = 0,
		Mesial = 0x1,
		Occlusal = 0x2,
		Distal = 0x4,
		Lingual = 0x8,
		Facial = 0x10,
		Class5 = 0x20,
		ClassFive = Class5,
		MesialPit = 0x40,
		DistalPit = 0x80,
		MesiobuccalCusp = 0x100,
		MesiolingualCusp = 0x200,
		DistobuccalCusp = 0x400,
		DistolingualCusp = 0x800,
		MesiobuccalPit = 0x1000,
		MesiolingualPit = 0x2000,
		DistobuccalPit = 0x4000,
		DistolingualPit = 0x8000,
		/// <summary>No surface given at all (looked up as the DistolingualPit image).</summary>
		Undefined = 0x10000,

		VERTEX_MESIAL_SURF = Mesial,
		VERTEX_OCCLUSAL_SURF = Occlusal,
		VERTEX_DISTAL_SURF = Distal,
		VERTEX_LINGUAL_SURF = Lingual,
		VERTEX_FACIAL_SURF = Facial,
		VERTEX_ROOT_SURF = 0x20000,
		VERTEX_ROOT_MESIAL_SURF = 0x40000,
		VERTEX_ROOT_DISTAL_SURF = 0x80000,
		VERTEX_ROOT_FACIAL_SURF = 0x100000,
		ROOT_COUNTERSINK_SURF = 0x200000
	}

	/// <summary>
	/// Paint-type codes, the same numbers as Rallato.PORep.EPaintType. This assembly cannot
	/// reference Rallato.PORep (PORep references it), so the codes the paint-type files are keyed
	/// by are listed here for its own use.
	/// </summary>
	[Serializable]
	internal enum EPaintType
	{
		Undefined = 0, SurfaceRestoration = 1, Pin = 2, Post = 3, Apicoectomy = 4, Abscess = 5,
		Sealant = 6, Crown_Solid = 7, Crown_Hatched = 8, Crown_Outline = 9, RootCanal = 10,
		Crown_34_Solid = 11, Crown_34_Hatched = 12, Crown_34_Outlined = 13, Bridge_Solid = 14,
		Bridge_Hatched = 15, Bridge_Outline = 16, BridgeRetainer_Solid = 17,
		BridgeRetainer_Hatched = 18, BridgeRetainer_Outline = 19, Denture_Solid = 20,
		Denture_Distal = Denture_Solid, Denture_Hatched = 21, Denture_Outline = 22,
		Impacted_Distal = 23, Impacted_Mesial = 24, Drifting_Distal = 25, Drifting_Mesial = 26,
		Extraction = 27, Implant = 28, Implant_Blade = 29, Unerupted = 30, OpenContact_Mesial = 31,
		OpenContact_Distal = 32, NonFunctionalTooth = 33, Hypersensitivity = 34, Recession = 35,
		Fractured = 36, WatchTooth = 37, BoxedTooth = 38, CircledTooth = 39, SurfaceRest_Solid = 40,
		SurfaceRest_Hatched = 41, SurfaceRest_Dotted = 42, Abrasion = 43, Inlay_Dotted = 44,
		Inlay_Hatched = 45, Inlay_Solid = 46
	}

	/// <summary>
	/// The representative teeth the paint-type images are drawn for, with the numbers of
	/// Rallato.PORep.ERallatoToothNumber (not referenceable from here, see EPaintType).
	/// </summary>
	[Serializable]
	internal enum ERallatoToothNumber : short
	{
		Permanent1 = 1, Permanent4 = 4, Permanent6 = 6, Permanent8 = 8, Permanent17 = 17,
		Permanent20 = 20, Permanent24 = 24, Permanent30 = 30, Permanent32 = 32,
		PrimaryA = 33, PrimaryC = 35, PrimaryE = 37, PrimaryK = 43, PrimaryM = 45, PrimaryO = 47,
		PrimaryR = 50
	}

	/// <summary>
	/// Key and value of the paint-type index file (PaintTypesBitmap.idx): an image is found by
	/// tooth, paint type and up to three surface masks, and lies at offset/filesize in the .dat file.
	/// </summary>
	public sealed class RecordLayout
	{
		[Serializable]
		public struct IndexKey
		{
			public int teethno;
			public int painttype;
			public PaintSurfMaskFlags mod1;
			public PaintSurfMaskFlags mod2;
			public PaintSurfMaskFlags mod3;
		}

		[Serializable]
		public struct IndexValue
		{
			public int offset;
			public int filesize;
		}
	}

	/// <summary>Reads the images of the paint-type data file.</summary>
	public interface IRecordLayoutStructReader
	{
		void Open();
		System.Drawing.Bitmap Read(int offset, int ssize, ref string file);
		void Close();
		void CleanUp();
		bool EOF { get; }
	}
}

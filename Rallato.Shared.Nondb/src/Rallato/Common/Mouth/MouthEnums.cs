using System;

namespace Rallato.Common.Mouth
{
	/// <summary>Arch of a mouth-area procedure; the numbers are those stored with the procedure.</summary>
	public enum EMouthArch : byte
	{
		Undefined = 0,
		Upper = 1,
		Lower = 2
	}

	/// <summary>Quadrant of a procedure; the numbers are those stored with the procedure.</summary>
	public enum EMouthQuadrant : byte
	{
		Undefined = 0,
		Upper_Right = 1,
		QuadrantUpperRight = Upper_Right,
		Upper_Left = 2,
		QuadrantUpperLeft = Upper_Left,
		Lower_Left = 3,
		QuadrantLowerLeft = Lower_Left,
		Lower_Right = 4,
		QuadrantLowerRight = Lower_Right
	}

	/// <summary>Sextant of a procedure; the numbers are those stored with the procedure.</summary>
	public enum EMouthSextant : byte
	{
		Undefined = 0,
		Sextant_1 = 1,
		Sextant1 = Sextant_1,
		Sextant_2 = 2,
		Sextant2 = Sextant_2,
		Sextant_3 = 3,
		Sextant3 = Sextant_3,
		Sextant_4 = 4,
		Sextant4 = Sextant_4,
		Sextant_5 = 5,
		Sextant5 = Sextant_5,
		Sextant_6 = 6,
		Sextant6 = Sextant_6
	}

	/// <summary>
	/// Tooth numbering of the practice; the number is the [General] IntlToothNum setting.
	/// </summary>
	public enum EToothNumberingSystem
	{
		Universal = 0,
		UsDefault = Universal,
		International = 1,
		INTLorFDI = International
	}

	/// <summary>
	/// Surfaces, pits and cusps painted on a tooth of the 2D chart; the bits are those of the
	/// paint-type MOD codes (PaintType.MODCodesData).
	/// </summary>
	[Flags]
	public enum EPaint2DSurfMaskFlags
	{
		None = 0,
		Mesial = 0x1,
		Occlusal = 0x2,
		Distal = 0x4,
		Lingual = 0x8,
		Facial = 0x10,
		Class5 = 0x20,
		MesialPit = 0x40,
		DistalPit = 0x80,
		MesialBuccalCusp = 0x100,
		MesialLingualCusp = 0x200,
		DistalBuccalCusp = 0x400,
		DistalLingualCusp = 0x800,
		MesialBuccalPit = 0x1000,
		MesialLingualPit = 0x2000,
		DistalBuccalPit = 0x4000,
		DistalLingualPit = 0x8000
	}
	/// <summary>
	/// The 32 places of the mouth in universal order, 1 (upper right third molar) to 32 (lower right
	/// third molar); a place holds a permanent or a primary tooth as the dentition says.
	/// </summary>
	public enum EToothPosition : byte
	{
		Undefined = 0,
		UR1 = 1, UR2, UR3, UR4, UR5, UR6, UR7, UR8,
		UL9, UL10, UL11, UL12, UL13, UL14, UL15, UL16,
		LL17, LL18, LL19, LL20, LL21, LL22, LL23, LL24,
		LR25, LR26, LR27, LR28, LR29, LR30, LR31, LR32
	}

	/// <summary>Whether a tooth place holds the permanent or the primary tooth.</summary>
	public enum EDentitionState : byte
	{
		Permanent = 0,
		Adult = Permanent,
		PERMANENT = Permanent,
		Primary = 1,
		PRIMARY = Primary
	}

	/// <summary>How a tooth place's surfaces are written (MouthEnumExtensionHelper.MouthPosition): Maxilla incisal and facial, Mandible occlusal and buccal.</summary>
	public enum EMouthPosition : byte
	{
		Maxilla = 0,
		Mandible = 1
	}

	/// <summary>The state of a tooth the perio chart draws, from the chart's latest treatments.</summary>
	public enum EPerioToothState
	{
		None = 0,
		MissingTooth,
		ImplantSpinal,
		PartialCrown,
		Pontic,
		Unerupted,
		Hidden,
		ImpactedDistal,
		ImpactedMesial,
		OnCrown,
		OnImplant,
		OnImplantWithCrown,
		ImplantNoCrown,
		MesialTilt,
		DistalTilt
	}
}

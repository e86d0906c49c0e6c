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
}

/*
 * Names four kinds of paint command, numbered 1 to 4, and a flags mask with one bit per tooth
 * surface, pit or cusp, so several combine with bitwise OR.
 */
namespace Rallato.PORep.Chart
{
	public enum PaintCommandType
	{
		POLYGON = 1,
		POLYLINE =2,
		CIRCLE = 3,
		COLORCHANGE = 4
	}

	[System.Flags]
	public enum Paint2DSurfMaskFlags
	{
		None = 0x0, 
		Mesial = 0x1,
		Occlusal = 0x2,
		Distal = 0x4,
		Lingual = 0x8,
		Facial = 0x10, 
		Class5 = 0x20,
		MesialPit = 0x40,
		DistalPit = 0x80,
		MesiobuccalCusp = 0x100,
		MesiolingualCusp = 0x200,
		DistobuccalCusp = 0x400,
		DistolingualCusp = 0x800,
		MesiobuccalPit = 0x1000,
		MesiolingualPit = 0x2000,
		DistobuccalPit = 0x4000,
		DistolingualPit = 0x8000

	} 


}

/*
 * Names crown, root, bridge and two implant kinds, plus NOT_TOOTH_TYPE.
 */
namespace Rallato.Chart.Engine3D
{
	public enum Etooth_Adornments
	{
		CROWN,
		ROOT,
		BRIDGE,
		IMPLANT_SCREW,
		IMPLANT_BLADE,
		NOT_TOOTH_TYPE
	}
}

/*
 * Lists four implant entries: screw and blade, each top and bottom.
 */
namespace Rallato.Chart.Engine3D
{
	public enum EImplantOrder
	{
		SCREW_TOP,
		SCREW_BOTTOM,
		BLADE_TOP,
		BLADE_BOTTOM
	}
}

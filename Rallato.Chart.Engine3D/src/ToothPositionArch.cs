/*
 * Places a tooth in upper or lower arch; Undefined is zero.
 */
namespace Rallato.Chart.Engine3D
{
	internal enum ToothPositionArch
	{
		Undefined,
		Upper,
		Lower
	}
}

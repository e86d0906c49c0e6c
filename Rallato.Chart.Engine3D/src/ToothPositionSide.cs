/*
 * Places a tooth on left or right side; Undefined is zero.
 */
namespace Rallato.Chart.Engine3D
{
	internal enum ToothPositionSide
	{
		Undefined,
		Left,
		Right
	}
}

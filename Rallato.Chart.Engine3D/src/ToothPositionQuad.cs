/*
 * Lists quadrant values UL, UR, LR and LL; Undefined is zero.
 */
namespace Rallato.Chart.Engine3D
{
	internal enum ToothPositionQuad
	{
		Undefined,
		UL,
		UR,
		LR,
		LL
	}
}

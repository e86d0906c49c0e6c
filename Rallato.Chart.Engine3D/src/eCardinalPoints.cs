/*
 * Lists twenty-three compass-style points, clockwise from N to NNNW.
 */
namespace Rallato.Chart.Engine3D
{
	public enum eCardinalPoints
	{
		N,
		NNNE,
		NNE,
		NE,
		ENE,
		E,
		ESE,
		SE,
		SSE,
		SSSE,
		SSSSE,
		SL,
		SR,
		SSSSW,
		SSSW,
		SSW,
		SW,
		WSW,
		W,
		WNW,
		NW,
		NNW,
		NNNW
	}
}

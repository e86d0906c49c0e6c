/*
 * Lists six treatment fill styles, from Solid through to None.
 */
namespace Rallato.Chart.Engine3D
{
	public enum TreatmentFillType
	{
		Solid,
		Hatched,
		Dotted,
		Outlined,
		SolidTranslucent,
		None
	}
}

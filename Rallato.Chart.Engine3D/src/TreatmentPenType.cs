/*
 * Chooses a thick or thin pen, with Thick as default.
 */
namespace Rallato.Chart.Engine3D
{
	public enum TreatmentPenType
	{
		Thick,
		Thin
	}
}

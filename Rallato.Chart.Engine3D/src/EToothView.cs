/*
 * Numbers three tooth view kinds from one: permanent, primary, mixed.
 */
namespace Rallato.Chart.Engine3D
{
	public enum EToothView
	{
		Permanent = 1,
		Primary = 2,
		Mixed = 3
	}
}

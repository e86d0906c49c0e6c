/*
 * Chooses between two color-key modes: transparent or opaque, transparent default.
 */
namespace Rallato.Chart.Engine3D
{
	public enum TransparencyMode
	{
		ColorKeyTransparent,
		ColorKeyOpaque
	}
}

/*
 * Numbers three view levels from one: linear, arch and three-dimensional.
 */
namespace Rallato.Chart.Engine3D
{
	public enum ELevel
	{
		LinearView = 1,
		ArchView = 2,
		ThreeDView = 3
	}
}

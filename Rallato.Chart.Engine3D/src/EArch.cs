/*
 * Lists two arches, TOP and BOTTOM, with TOP as default.
 */
namespace Rallato.Chart.Engine3D
{
	public enum EArch
	{
		TOP,
		BOTTOM
	}
}

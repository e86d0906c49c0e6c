/*
 * Lists four engine choices, with None as the zero default.
 */
namespace Rallato.Chart.Engine3D
{
	public enum Eengine
	{
		None,
		Linear,
		Arch,
		Full3D
	}
}

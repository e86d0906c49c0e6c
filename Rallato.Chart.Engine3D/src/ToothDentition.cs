/*
 * Lists permanent and primary dentition, plus a Toggle choice.
 */
namespace Rallato.Chart.Engine3D
{
	internal enum ToothDentition
	{
		Permanent,
		Primary,
		Toggle
	}
}

/*
 * Declares three bridge line choices: mesial, distal, or both.
 */
namespace Rallato.Chart.Engine3D
{
	internal enum BridgeLinesType
	{
		Mesial,
		Distal,
		Both
	}
}

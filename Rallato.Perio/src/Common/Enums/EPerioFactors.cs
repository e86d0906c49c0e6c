namespace Rallato.Perio.Common.Enums;

/// <summary>
/// Enumeration that describes Perio Factors other than tooth health, such as Deep restorations or proper fitting Dentures.
/// </summary>
public enum EPerioFactors
{
	/// <summary>
	/// None of these factors
	/// </summary>
	None,

	/// <summary>
	/// Tooth has issues
	/// </summary>
	Tooth,

	/// <summary>
	/// Denture has issues
	/// </summary>
	Prosthesis
}

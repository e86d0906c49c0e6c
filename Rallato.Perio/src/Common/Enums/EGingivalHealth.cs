namespace Rallato.Perio.Common.Enums;

/// <summary>
/// Enumeration that defines the Gingival Health: regular, reduced perio, or reduced non perio
/// </summary>
public enum EGingivalHealth : byte
{
	/// <summary>
	/// None of the possible healths
	/// </summary>
	None,

	/// <summary>
	/// Intact or regular gingival margin
	/// </summary>
	Intact,

	/// <summary>
	/// Reduced gingival margin: regular form or tissue height due to Periodontitis
	/// </summary>
	ReducedStablePerio,

	/// <summary>
	/// Reduced gingival margins that are not solely as result of Periodontitis
	/// </summary>
	ReducedNonPerio
}

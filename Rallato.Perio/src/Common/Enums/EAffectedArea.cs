namespace Rallato.Perio.Common.Enums;

/// <summary>
/// Defines where the Issue the Gingival Diagnosis describes occurs
/// </summary>
public enum EAffectedArea
{
	/// <summary>
	/// Doesn't apply
	/// </summary>
	None,

	/// <summary>
	/// Affecting the mouth everywhere vs one specific location
	/// </summary>
	Localized,

	/// <summary>
	/// In a certain area
	/// </summary>
	Generalized,

	/// <summary>
	/// Related to one ore more teeth
	/// </summary>
	Distribution,
	// Other names the callers use.
	Implant
}

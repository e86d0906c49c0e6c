namespace Rallato.Perio.Common.Enums;

/// <summary>
/// Enumeration describes what is going on with the Implants of the teeth
/// </summary>
public enum EImplantDiseases
{
	/// <summary>
	/// Doesn't map to an Axiom state
	/// </summary>
	None,

	/// <summary>
	/// Doesn't map to an Axiom state
	/// </summary>
	Health,

	/// <summary>
	/// Map to the Plaque only tooth diagnosis state
	/// </summary>
	Mucositis,

	/// <summary>
	/// Maps to both the Moderate and Extensive tooth diagnosis states
	/// </summary>
	Implantitis,

	/// <summary>
	/// Doesn't map to an Axiom state
	/// </summary>
	Deficiencies
}

namespace Rallato.Perio.Common.Enums;

/// <summary>
/// The diseases and conditions enumerations deals with what problems or issues are affecting the mouth and causing disease.
/// Gingivitis affects the cells of the Opcerum and is defined by Periodontists/Dentists and the AAP as the following types
/// </summary>
public enum EGingivitisCause : int
{
	/// <summary>
	/// Doesn't map to anything
	/// </summary>
	None,

	/// <summary>
	/// Associated with dental plaque only
	/// </summary>
	Associated,

	/// <summary>
	/// Mediated by dental plaque and Risk factors
	/// </summary>
	Mediated,

	/// <summary>
	/// Drug-induced (combetition between plaque and drug supply
	/// </summary>
	DrugInduced
}

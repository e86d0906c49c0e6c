namespace Rallato.Perio.Common.Enums;

/// <summary>
/// Marginal Gingiva Disease Types
/// </summary>
public enum EGingivalDiseases : byte
{
	/// <summary>
	/// Clean
	/// </summary>
	None,

	/// <summary>
	/// Genetic/Developmental
	/// </summary>
	GeneticOrDevelopmental,

	/// <summary>
	/// Infections
	/// </summary>
	Infections,

	/// <summary>
	/// Inflammatory or Immune disease
	/// </summary>
	InflammatoryOrImmune,

	/// <summary>
	/// Reactive Process
	/// </summary>
	ReactiveProcesses,

	/// <summary>
	/// Neoplasms
	/// </summary>
	Neoplasms,

	/// <summary>
	/// Endocrine, Nutritional and Matabolic Disease
	/// </summary>
	EndocrineNutritionalAndMetabolic,

	/// <summary>
	/// Tramatic injury
	/// </summary>
	TraumaticLesions,

	/// <summary>
	/// Pigmentation
	/// </summary>
	Pigmentation
}

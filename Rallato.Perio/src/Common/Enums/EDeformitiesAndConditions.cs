namespace Rallato.Perio.Common.Enums;

/// <summary>
/// Enumeration for the deformities and condition the ‘Multiple Factor Etiologies that Disturb the Marginal
/// and Interproximal Gingival Health’ situation, of the ‘Gingival Diseases’ AAP classification.
/// </summary>
public enum EDeformitiesAndConditions : byte
{
	/// <summary>
	/// All of the categories
	/// </summary>
	None,

	/// <summary>
	/// Phenotype
	/// </summary>
	Phenotype,

	/// <summary>
	/// Gingival recession
	/// </summary>
	Recession,

	/// <summary>
	/// Gingival reduction
	/// </summary>
	GingivaReduction,

	/// <summary>
	/// Decreased depth
	/// </summary>
	DecreasedDepth,

	/// <summary>
	/// Aberrant frenum/muscle position
	/// </summary>
	AberrantFrenumMusclePosition,

	/// <summary>
	/// Gingival excess
	/// </summary>
	GingivalExcess,

	/// <summary>
	/// Color
	/// </summary>
	Color,

	/// <summary>
	/// Tooth surface factors that modify/predispose to periodontal diseases
	/// </summary>
	ExposedRootCondition
}

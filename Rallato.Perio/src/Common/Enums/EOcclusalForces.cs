namespace Rallato.Perio.Common.Enums;

/// <summary>
/// Enumeration that describes the mouth occlusal movement, and the forces affecting the mouth.
/// </summary>
public enum EOcclusalForces
{
	/// <summary>
	/// Doesn't map to an axiom state
	/// </summary>
	None,

	/// <summary>
	/// Direct to the occlusion
	/// </summary>
	Primary,

	/// <summary>
	/// Has some degree of buffering of mastication (grinding, chewing, movement of foods
	/// </summary>
	Secondary,

	/// <summary>
	/// Movement of teeth due to brace forces
	/// </summary>
	Orthodontic
}

namespace Rallato.Perio.Common.Enums;

/// <summary>
/// Enumeration that describes what systemic issues a patient may have causing Periodontal issues.  These needs to be given
/// on the Periodontal page of the UISTATE system
/// </summary>
public enum EPerioOtherConditions : byte
{
	/// <summary>
	/// No issues seen or observed
	/// </summary>
	None,

	/// <summary>
	/// Any issues from outside the oral cavity, such as diabetes, lung damage, arthritis, infections, etc.
	/// </summary>
	Systemic,

	/// <summary>
	/// Things like Tumors, Growths, Cysts, etc
	/// </summary>
	Other,

	/// <summary>
	/// Damage to the mouth issues outside of the periodontally attached area (often seen with deep reverted gums)
	/// </summary>
	Mucogingival,

	/// <summary>
	/// Focuses upon losing of frictional surfage (teeth) and/or their periodontal attachment.
	/// Top roots exposed area as result of traumatic occlusal forces (active occlusal
	/// disorders such as malocclusion, parafunctions, and less or more dental substance that should have occlusal contact) is either lost due to traumatically caused furcation areas.
	/// This tissue destruction will also most likely show up radiographically as bony lesions.
	/// </summary>
	TraumaticOcclusalForces,

	/// <summary>
	/// Ok, now this is very strange, and I am not sure the use of it.  One could say
	/// that any tooth path to perio health has gone wrong if the tooth is missing,
	/// and that any denture path has gone wrong is the denture is missing.
	/// </summary>
	ToothAndProsthesis
}

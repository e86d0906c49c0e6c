namespace Rallato.Perio.Common.Enums;

/// <summary>
/// This enumeration is very important and it breaks down the layers of the enumeration needed for AAP classification of perio.
/// basically, the AAP classification requires the user to choose one of the following conditions:
///
/// 1. Health status of the Gingiva ( Peri/Gingival/None)
/// 2. The Disease & Conditions area of the mouth effected: Localized, Generalized or Distribution
/// 3. Gingivitis: plaque on tooth
/// 4. The other types of GD (Periodontitis happens if one of the other 4 happen, if one doesn’t then the patient has None).
/// 5. Relationship of Age Onset, types and related effects of the four categories of Periodontitis.
///
/// These enumeration list the choices for the AAP classification, but several of them are conditional: they cannot
/// be combined.
///
/// 1.    The doctor/dentist should be required to choose an item to go on (Health, gingivitis, other, all may have)
/// 2.    When they have, they can then click the details box, this should occur with the first setting
/// 3.    If Health is chosen, only two choices for the Details box:  1st: Periodontally or Gingivally ; second None
/// 4.    If Gingivitis is chosen, only 3 choices: Out of Four
/// 5.    If other is chosen, all choices are available.
/// </summary>
public enum EHealthDiseasesAndConditions
{
	/// <summary>
	/// None, didn't choose one of the Conditions
	/// </summary>
	None,

	/// <summary>
	/// Perio or Gingival Health
	/// </summary>
	PerioGingivalHealth,

	/// <summary>
	/// Gingivitis Condition
	/// </summary>
	Gingivitis,

	/// <summary>
	/// Only other type condition
	/// </summary>
	GingivalDiseases
}

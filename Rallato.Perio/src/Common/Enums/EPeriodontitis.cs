namespace Rallato.Perio.Common.Enums;

/// <summary>
/// Enumeration of AAP (American Academy of Peridontology) states that describes
/// the various classes of Periodontis.  Periodontitis occurs when doctors
/// have found that one of the other four states have happened.
/// </summary>
public enum EPeriodontitis
{
  /// <summary>
  /// Combination of all of the Other Types of Gingival Diseases that is described
  /// in the AAP classification criteria uised to state the patient has no Ginginival Diseases
  /// </summary>
  None,

  /// <summary>
  /// Necrotizing Gingivitis
  /// </summary>
  NecroGingivitis,

  /// <summary>
  /// Necrotizing Periodontitis
  /// </summary>
  NecroPeriodontitis,

  /// <summary>
  /// Necrotizing Stomatitis
  /// </summary>
  NecroStomatitis,

  /// <summary>
  /// Something is wrong in the body leading to damage in the mouth (ie: Diabetes, etc)
  /// </summary>
  Systemic,

  /// <summary>
  /// Used to classify between the two that follow: Chronic and Aggressive.
  /// Denotes the sudden or snuck-up on relationship between the Patient
  /// and the age they started having ill health.  One could say that you shouldn't
  /// have zero moths, or kids don't floss and have perio issues, and adult perio
  /// patients do floss, but have head gear, or a lot of dental work - so this distinquishes
  /// whether you started at a later age, or basically have an underlying disease
  /// that you be either chronic or aggrissive
  /// </summary>
  Periodontitis
}

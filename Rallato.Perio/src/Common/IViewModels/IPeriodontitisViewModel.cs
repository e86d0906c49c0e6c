using System.Collections.Generic;

using Rallato.Perio.Common.Enums;
using Rallato.Perio.Common.Perio.Business;

namespace Rallato.Perio.Common.IViewModels
{
  /// <summary>
  /// ViewModel needed by the Perio Chart to interact with the EPerio/Disease Conditions uistate
  /// </summary>
  public interface IPeriodontitisViewModel
  {
    /// <summary>
    /// Current Type of Periodontitis that the patient suffers from.  Can be none (or gingivitis)
    /// </summary>
    EPeriodontitis PeriodontitisType { get; set; }

    /// <summary>
    /// The current stage of periodontitis having been diagnosed
    /// </summary>
    EPerioStage PerioStage { get; set; }

    /// <summary>
    /// The current grade of periodontitis having been diagnosed
    /// </summary>
    EPerioGrade PerioGrade { get; set; }

    /// <summary>
    /// Current area affected
    /// </summary>
    EAffectedArea AreaAffected { get; set; }

    /// <summary>
    /// Details about the area being affected
    /// </summary>
    string AreaAffectedDetails { get; set; }

    /// <summary>
    /// Current conidition having been diagnosed
    /// </summary>
    EPerioOtherConditions OtherCondition { get; set; }


    /// <summary>
    /// Set to true if the supporting info should be editable
    /// </summary>
    bool SupportingInformationEnabled { get; }

    /// <summary>
    /// Currently selected item in the supporting info items, needed for seeing what kind of last exam
    /// it is
    /// </summary>
    object SupportingInfo { get; set; }

    /// <summary>
    /// Information about the last exam (XRay, Tooth, Implant, Numeric) that corresponds with the placeholder information
    /// in thep lacehodler array
    /// </summary>
    List<object> SupportingInfoItems { get; }

    /// <summary>
    /// Current Implants diagnisos of the tooth.  Can be non-existent
    /// </summary>
    EImplantDiseases ImplantDisease { get; set; }

    /// <summary>
    /// What Implants are affected
    /// </summary>
    string AffectedImplants { get; set; }

    /// <summary>
    /// Loads the periodontitis fields from the theme data.
    /// </summary>
    void CopyThemeToViewModel(IExamInfoThemeData theme);
    /// <summary>
    /// Saves the fields back into the theme.
    /// </summary>
    void CopyViewModelToTheme(IExamInfoThemeData theme);
  }
}

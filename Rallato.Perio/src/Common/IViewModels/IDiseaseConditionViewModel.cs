using System.Collections.Generic;

using Rallato.Perio.Common.Enums;
using Rallato.Perio.Common.Perio.Business;

namespace Rallato.Perio.Common.IViewModels
{
  ///<summary>
  /// View model defining how the Perio Chart needs to interact with a Diseases and Conditions uistate
  ///</summary>
  public interface IDiseaseConditionViewModel
  {
    /// <summary>
    /// All of the conditions that are valid
    /// </summary>
    List<EHealthDiseasesAndConditions> DiseasesAndConditions { get; }

    /// <summary>
    /// Current value for the disease/condition
    /// </summary>
    EHealthDiseasesAndConditions Condition { get; set; }

    /// <summary>
    /// True if the supporting information (drop down below the disease/condition) should be used
    /// </summary>
    bool SupportingInfoEnabled { get; }

    /// <summary>
    /// An item in SupportingInformationItems.  The type of this item will determine how to use
    /// AreaAffectedDetails below
    /// </summary>
    object SupportingInfo { get; set; }

    /// <summary>
    /// A list of all of the various types of supporting information.  All are strings
    /// as mentioned above, how AreaAffectedDetails is used is specific to the type
    /// of object in here
    /// </summary>
    List<object> SupportingInformationItems { get; }

    /// <summary>
    /// A list of all of the possible areas affected.
    /// </summary>
    List<EAffectedArea> PossibleAreas { get; }

    /// <summary>
    /// The current value for the area affected of the patient
    /// </summary>
    EAffectedArea AreaAffected { get; set; }

    /// <summary>
    ///  Details about the area affected
    /// </summary>
    string AreaAffectedDetails { get; set; }

    /// <summary>
    /// Loads the view model fields from the stored theme data.
    /// </summary>
    void CopyThemeToViewModel(IExamInfoThemeData theme);

    /// <summary>
    /// Writes the edited fields back into the theme; the reverse of CopyThemeToViewModel.
    /// </summary>
    void CopyViewModelToTheme(IExamInfoThemeData theme);


  }


}

/*
 * Gives report drawing read-only access to perio values. Site-level values are addressed by tooth
 * number plus a site location seen from the dentist's point of view. Tooth-wide values such as
 * mobility, plaque and bone loss take only the tooth number.
 */
namespace Rallato.Perio.Common
{
	public interface IReportGraphicalPerioData
	{
		// read only data access methods
		
		int GetGingivalMargin(int toothNumber, SiteLocationDentistPOV siteLocation);
		int GetClinicalAttachmentLevel(int toothNumber, SiteLocationDentistPOV siteLocation);
		int GetMucogingivalJunction(int toothNumber, SiteLocationDentistPOV siteLocation);
		bool GetBleeding(int toothNumber, SiteLocationDentistPOV siteLocation);
		bool GetSuppuration(int toothNumber, SiteLocationDentistPOV siteLocation);
		/// <summary>
		/// HasFurcation pairs with GetFurcation, so a site without furcation can be told apart from
		/// one with a grade of zero.
		/// </summary>
		bool HasFurcation(int toothNumber, SiteLocationDentistPOV siteLocation);
		int GetFurcation(int toothNumber, SiteLocationDentistPOV siteLocation);
		int GetMobility(int toothNumber);
		/// <summary>
		/// Blank checks sit beside the int getters, so callers can tell an unrecorded site from a
		/// recorded zero before drawing it.
		/// </summary>
		bool IsPocketDepthBlank(int toothNumber, SiteLocationDentistPOV siteLocation);
		int GetPocketDepth(int toothNumber, SiteLocationDentistPOV siteLocation);
		PlaqueEnum GetPlaque (int toothNumber);
		BoneLossEnum GetBoneLoss(int toothNumber);

		bool IsGingivalMarginBlank(int toothNumber, SiteLocationDentistPOV siteLocation);
		bool IsMucogingivalJunctionBlank(int toothNumber, SiteLocationDentistPOV siteLocation);
		bool IsClinicalAttachmentLevelBlank(int toothNumber, SiteLocationDentistPOV siteLocation);
		
	}
}

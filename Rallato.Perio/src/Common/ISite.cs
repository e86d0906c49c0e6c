namespace Rallato.Perio.Common
{
	/// <summary>
	/// Summary description for ISite.
	/// </summary>
	public interface ISite
	{
		// all one site stuff
		bool Bleeding { get; set; }
		/// <summary>
		/// Measurements for one site; each has a Blank flag that marks no entry separately from its
		/// value.
		/// </summary>
		int PocketDepth { get; set; }
		int GingivalMargin { get; set; }
		int ClinicalAttachmentLevel { get; set; }

		// Furcation grade in a Site
		bool HasFurcationGrade { get;}
		int FurcationGrade { get; set; }

		bool Suppuration { get; set; }
		int MucogingivalJunction { get; set;}
		
		// To Determine if the measurement states are blank
		bool PocketDepthBlank { get; set; }
		bool GingivalMarginBlank { get; set; }
		bool MucogingivalJunctionBlank { get; set;}
		bool ClinicalAttachmentLevelBlank { get; set; }
		bool FurcationGradeBlank { get; set;}

		void SetUpdated(bool value);
		
		bool SuppurationBlank { get; set; }
		bool BleedingBlank { get; set; }
		
		SiteLocationDentistPOV LocationDentistPOV { get; set; }
		SiteType DentalPosition { get; set;}
		int ToothPosition { get;}
		event SiteChangedHandler SiteChanged;
		/// <summary>
		/// Answers the blank question for one measure given as a parameter.
		/// </summary>
		bool MeasurementBlank(Measure meas);
		/// <summary>
		/// Turns SiteChanged raising off or on, for bulk updates.
		/// </summary>
		void DisableUpdates(bool disable);
	}
}

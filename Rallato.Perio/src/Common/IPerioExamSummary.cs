namespace Rallato.Perio.Common
{
	/// <summary>
	/// Summary description for IPerioExamSummary.
	/// </summary>
	public interface IPerioExamSummary
	{
		/// <summary>
		/// The total count of teeth in the perioexam
		/// </summary>
		int TotalTeeth{get;}
		/// <summary>
		/// Counts over the whole exam: a tooth is counted once however many of its sites qualify,
		/// and site counts count each site.
		/// </summary>
		int TotalSites{get;}
		
		int BleedingTeeth{get;}
		int BleedingSites{get;}
		
		int SuppuratingTeeth{get;}
		int SuppuratingSites{get;}

		int FurcatingTeeth{get;}
		int FurcatingSites{get;}
		
		int MobileTeeth{get;}
		
		// Site Level Summary Properties
		int ShallowPocketsTeeth{get;}
		/// <summary>
		/// Count tables of sites per value, for clinical attachment level and pocket depth.
		/// </summary>
		int[ , ] GetClinicalAttachmentSiteCounts { get; }
		int[ , ] GetPocketDepthSiteCounts { get; }
		int ShallowPocketsSites{get;}
		int MediumPocketsTeeth{get;}
		int MediumPocketsSites{get;}
		int DeepPocketsTeeth{get;}
		int DeepPocketsSites{get;}

		int ShallowClinicalAttachmentLevelTeeth{get;}
		int ShallowClinicalAttachmentLevelSites{get;}
		int MediumClinicalAttachmentLevelTeeth{get;}
		int MediumClinicalAttachmentLevelSites{get;}
		int DeepClinicalAttachmentLevelTeeth{get;}
		int DeepClinicalAttachmentLevelSites{get;}

		event SomethingChanged dataChanged;

		// indexs
		// probing depths: ranges 0-12
		// attachment levels : ranges 0-17
		int AverageValue(int i,bool useMissingMeasurements);
		int LowValue(int i);

		// There is a precise moment that the stuff here is true.
		//When thats true the summary pane calls this function
		void OnDataChanged();

	}
}

/*
 * Exposes the summary pane's counts, mostly as paired teeth and sites totals. Pocket depth and
 * clinical attachment level are split into bands named 1-3, 4-5 and 6 or more. It also gives six
 * average values, six low values and a flag for including missing measurements.
 */
namespace Rallato.Perio.Common
{
	public interface ISummaryPaneData
	{
		int TotalTeeth { get; }
		int BleedingTeeth { get; }
		int BleedingSites { get; }
		int SuppuratingTeeth { get; }
		int SuppuratingSites { get; }
		int FurcationsTeeth { get; }
		int FurcationsSites { get; }
		int MobilityTeeth { get; }
		int MobilitySites { get; }
		int PocketDepth1_3CountTeeth { get; }
		int PocketDepth1_3CountSites { get; }
		int PocketDepth4_5CountTeeth { get; }
		int PocketDepth4_5CountSites { get; }
		int PocketDepth6PlusCountTeeth{ get; }
		int PocketDepth6PlusCountSites { get; }
		int ClinicalAttachmentLevel1_3CountTeeth{ get; }
		int ClinicalAttachmentLevel1_3CountSites{ get; }
		int ClinicalAttachmentLevel4_5CountTeeth{ get; }
		int ClinicalAttachmentLevel4_5CountSites{ get; }
		int ClinicalAttachmentLevel6PlusCountTeeth{ get; }
		int ClinicalAttachmentLevel6PlusCountSites{ get; }

		// Information for the graph statistic views
		int AveS1 { get; }
		int AveS2 { get; }
		int AveS3 { get; }
		int AveS4 { get; }
		int AveS5 { get; }
		int AveS6 { get; }

		int LowS1 { get; }
		int LowS2 { get; }
		int LowS3 { get; }
		int LowS4 { get; }
		int LowS5 { get; }
		int LowS6 { get; }
   
		/// <summary>
		/// The only settable member here; all the counts and values are read-only.
		/// </summary>
		bool IncludeMissingMeasurements { get; set; }
	}
}

using System.Drawing.Drawing2D;

using Pelnero.Tracing.EventTracking;
using Pelnero.Tracing.EventTracking.Pendo;

using Rallato.Perio.Common.Enums;


using BRIVINO.Interfaces;

namespace Rallato.Perio.Common
{
    /// <summary>
    /// Per-site and per-tooth data for one chart pane; values are read and written by laterality,
    /// with a separate blank state for each measure.
    /// </summary>
    public interface IPaneData
	{
		// Called whenever a data element in the Pane has changed
		event SomethingChanged ToothInformationChanged;

    
		//
		// Given a laterality, are the values  "blank"
		//
		bool ProbingDepthIsBlank(Laterality laterality);
		/// <summary>
		/// Blank means no value has been entered, which is distinct from a recorded value of zero.
		/// </summary>
		bool GingivalMarginIsBlank(Laterality laterality);
		bool ClinicalAttachmentLevelIsBlank(Laterality laterality);
		bool MucogingivalJunctionIsBlank(Laterality laterality);
		bool FurcationIsBlank(Laterality laterality);
		bool BleedingIsBlank(Laterality laterality);
		bool SuppurationIsBlank(Laterality laterality);
	
		//
		// Tooth-wide values are "blank" are tooth works on sextants
		//
		bool PlaqueIsBlank();
		/// <summary>
		/// Plaque, bone loss and mobility are stored once per tooth, so they take no laterality.
		/// </summary>
		bool BoneLossIsBlank();
		bool MobilityIsBlank();

		//
		// Getters
		//
		int GetProbingDepth(Laterality laterality);
		int GetGingivalMargin(Laterality laterality);
		int GetClinicalAttachmentLevel(Laterality laterality);
		int GetMucogingivalJunction(Laterality laterality);


		/// <summary>
		/// Reads the bleeding flag from the previous exam, kept apart from the bleeding recorded in
		/// this exam.
		/// </summary>
		bool GetBleedingFromPrevExam(Laterality laterality);
		bool GetSuppurationFromPrevExam(Laterality laterality);

		bool GetBleeding(Laterality laterality);
		bool GetSuppuration(Laterality laterality);

		// from the user
		bool HasFurcationGrade(Laterality laterality);
		int GetFurcationGrade(Laterality laterality);
		/// <summary>
		/// The opposite variants address the furcation grade on the other side of the tooth from
		/// the given laterality.
		/// </summary>
		bool HasFurcationGradeOpposite(Laterality laterality);
		int GetFurcationGradeOpposite(Laterality laterality);
		bool FurcationIsBlankOpposite(Laterality laterality);
		void SetFurcationGradeOpposite(Laterality laterality, int value);
        
		// sextant values
		byte GetMobility();
		PlaqueEnum GetPlaque();
		BoneLossEnum GetBoneLoss();

		// Get a string that tells what this pane is about sortof
		string GetToothSideString();
		string GetToothCodeLongString();

		//
		// setters
		//
		void SetProbingDepth(Laterality laterality, int value);
		void SetGingivalMargin(Laterality laterality, int value);
		void SetClinicalAttachmentLevel(Laterality laterality, int value);
		void SetMucogingivalJunction(Laterality laterality,int value);

		/// <summary>
		/// Clearing to blank is a separate call because setting a value of zero would still count
		/// as entered.
		/// </summary>
		void SetProbingDepthToBlank(Laterality laterality);
		void SetMucogingivalJunctionToBlank(Laterality laterality);
		void SetGingivalMarginToBlank(Laterality laterality);
		void SetClinicalAttachmentLevelToBlank(Laterality laterality);

		void SetFurcationGrade(Laterality laterality, int value);

		void SetBleeding(Laterality laterality, bool value);
		void SetSuppuration(Laterality laterality, bool value);

		void SetUpdated(Laterality laterality, bool value);
		void BlankFurcationGrade(Laterality laterality);

		// sextant values
		void SetMobility(byte value);
		void SetPlaque(PlaqueEnum value);
		void SetBoneLoss(BoneLossEnum value);

		// used to figure out what this pane is about
		void SetCurrentToothSide(byte toothNumber, ToothSide side, Laterality laterality);
		void SetCurrentToothSide(CursorPosition cp);

		// some objects need to be injected into the pane datas it seems
		// Notify the pane when they may potentially change
		void InjectCurrentExamProvider(ICurrentExamProvider examProvider);
		void SetCurrentExamDirty(bool isDirty);

		// These methods are to provide a pane the details of what the application was already doing 
		// with regard to tracking data.
		void InjectTrackingEventServiceFactory(ITrackingEventServiceFactory trackingEventService);
		void TrackPaneButtonPress(EPerioTracking trackingType);
	}
}

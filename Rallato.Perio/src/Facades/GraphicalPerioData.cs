/*
 * Adapts the patient's current perio exam into per-tooth and per-site values for the graphical
 * chart, replacing blank readings with fixed fallback values. It subscribes to the exam provider
 * so that a change of current exam moves the tooth-change handler to the new exam. After that move
 * it rebuilds the title bar and raises DataChanged. A change to a single tooth raises DataChanged
 * as well. A change of patient does not rebind anything; it raises TimeToClose instead. The
 * display options, numbering system and visual-preferences provider are held here only so that the
 * chart can reach them.
 */
using System;
using Rallato.Perio.Common;

namespace Rallato.Perio.Facades
{
    /// <summary>
    /// The data model used by the graphical charts window.
    /// </summary>
    public class GraphicalPerioData : IGraphicalPerioData, IReportGraphicalPerioData
    {

        #region Variables

        IVisualPreferencesProvider          _vpProvider;
        ICurrentExamProvider                _examProvider;
        IPatientProvider                    _patientProvider;
        /// <summary>
        /// Built from the patient object, and built again after each change of current exam.
        /// </summary>
        PerioClasses.TitleBarManager        titleBarManager;
        IVisualDisplayOptions               _gcVisualDisplayOptions;
        UIToothNumberingSystem              _internationalNumbers;
        /// <summary>
        /// The exam whose ExamToothChanged currently has the handler attached. Keeping it lets the
        /// handler be removed from the right exam when the current exam changes.
        /// </summary>
        IPerioExam                          _subscribedExam;

        #endregion

        #region Java Files

        /// <summary>
        /// Constructor of Graphical Perio data
        /// </summary>
        /// <param name="vpp">visual preference is used to get some needed exam data</param>
        /// <param name="provider">patient provide</param>
        /// <param name="displayOption">display option allow us know how to show a tooth</param>
        /// <param name="internationNums">number allow us know numbering system for a tooth</param>
        public GraphicalPerioData(IVisualPreferencesProvider vpp, IPatientProvider provider, IVisualDisplayOptions displayOption, UIToothNumberingSystem internationNums)
        {
            _patientProvider = provider;
            // provider.Patient and its current exam must both be non-null here, because
            // SetExamProvider dereferences them without checking.
            SetExamProvider(provider.Patient.Exams);
            _vpProvider = vpp;
            _gcVisualDisplayOptions = displayOption;
            _internationalNumbers = internationNums;
            // Patient changes are only relayed as TimeToClose; the exam subscriptions stay on the
            // old patient's exam provider.
            _patientProvider.CurrentPatientChanged += new PatientChangedEventHandler(CurrentPatientChanged);
            titleBarManager = new Rallato.Perio.PerioClasses.TitleBarManager(_patientProvider.Patient);
        }
        #endregion

        #region Java Files

		/// <summary>
		/// Only the exam that is current at this moment gets the tooth-changed handler; when the
		/// current exam changes, the handler moves to the new exam in CurrentExamChanged.
		/// </summary>
		private void SetExamProvider(ICurrentExamProvider examProvider)
		{
			_examProvider = examProvider;
			// Subscribes to the current-exam event before recording the current exam, so a change
			// fired later goes to CurrentExamChanged, which moves the tooth subscription.
			_examProvider.CurrentExamChanged += new ExamChangedEventHandler(CurrentExamChanged);

			_subscribedExam = _examProvider.CurrentExam;
			_subscribedExam.ExamToothChanged += new ToothChangedHandler(ASingleToothChanged);
		}


        /// <summary>
        /// The visual preferences.
        /// </summary>
        public IVisualPreferences VisualPrefences
        {
            get 
            {
                return _vpProvider.VisualPreferences;
            }
            set
            {
                _vpProvider.VisualPreferences = value;
            }
        }


        /// <summary>
        /// Gets or sets the GC visual display options.
        /// </summary>
        /// <value>The GC visual display options.</value>
        public IVisualDisplayOptions GCVisualDisplayOptions
        {
            get 
            {
                return _gcVisualDisplayOptions;
            }
            set
            {
                _gcVisualDisplayOptions = value;
            }
        }


        /// <summary>
        /// Gets or sets the international numbers.
        /// </summary>
        /// <value>The international numbers.</value>
        public UIToothNumberingSystem InternationalNumbers
        {
            get 
            {
                return _internationalNumbers;
            }
            set
            {
                _internationalNumbers = value;
            }
        }

        /// <summary>
        /// Gets or sets the visual preferences provider.
        /// </summary>
        /// <value>The VP provider.</value>
        public IVisualPreferencesProvider VPProvider
        {
            get
            {
                return _vpProvider;
            }
            set
            {
                _vpProvider = value;
            }
        }

		/// <summary>
		/// The tooth position is ignored; any single-tooth change asks the chart to redraw
		/// everything through DataChanged.
		/// </summary>
		private void ASingleToothChanged(byte ToothPosition)
		{
			if (DataChanged != null)
				DataChanged();
		}

		/// <summary>
		/// The exam being shown in the graphical charts window.
		/// </summary>
		public IPerioExam Exam
		{
			get 
			{
				// Reads the provider on every access, so all getters below use whatever exam is
				// current at that moment.
				return _examProvider.CurrentExam;
			}
		}

		public string TitleBarText
		{
			get 
			{
				// The result is the fixed prefix followed by whatever GetPerioTitleString appends
				// for the patient.
				return titleBarManager.GetPerioTitleString("Pelnero Perio Graphic Chart - ");
			}
		}

        #endregion

        #region Common methods.
        
        public bool IsGingivalMarginBlank(int toothNumber, SiteLocationDentistPOV siteLocation)
        {
            return Exam[toothNumber].GetSite(siteLocation).GingivalMarginBlank;
        }

        /// <summary>
        /// A blank margin comes back as -100, not as 0. For example, if tooth 3 at a site has a
        /// blank margin, the method returns -100, while a measured margin of 0 returns 0. Callers
        /// must test for -100 or call IsGingivalMarginBlank first.
        /// </summary>
        public int GetGingivalMargin(int toothNumber, SiteLocationDentistPOV siteLocation)
        {
            return (Exam[toothNumber].GetSite(siteLocation).GingivalMarginBlank)
                ? -100
                : Exam[toothNumber].GetSite(siteLocation).GingivalMargin;
        }

        public bool IsClinicalAttachmentLevelBlank(int toothNumber, SiteLocationDentistPOV siteLocation)
        {
            return Exam[toothNumber].GetSite(siteLocation).ClinicalAttachmentLevelBlank;
        }

        public int GetClinicalAttachmentLevel(int toothNumber, SiteLocationDentistPOV siteLocation)
        {
            // The same -100 fallback for a blank value, applied to clinical attachment level.
            return (Exam[toothNumber].GetSite(siteLocation).ClinicalAttachmentLevelBlank)
                ? -100
                : Exam[toothNumber].GetSite(siteLocation).ClinicalAttachmentLevel;
        }

        public bool IsMucogingivalJunctionBlank(int toothNumber, SiteLocationDentistPOV siteLocation)
        {
            return Exam[toothNumber].GetSite(siteLocation).MucogingivalJunctionBlank;
        }

        public int GetMucogingivalJunction(int toothNumber, SiteLocationDentistPOV siteLocation)
        {
            return (Exam[toothNumber].GetSite(siteLocation).MucogingivalJunctionBlank)
                ? -100
                : Exam[toothNumber].GetSite(siteLocation).MucogingivalJunction;
        }

        public bool GetBleeding(int toothNumber, SiteLocationDentistPOV siteLocation)
        {
            // A blank bleeding reading counts as no bleeding, so a blank reading and a recorded
            // "no" cannot be told apart here.
            return (Exam[toothNumber].GetSite(siteLocation).BleedingBlank) ?
                false :
                Exam[toothNumber].GetSite(siteLocation).Bleeding;
        }

        public bool GetSuppuration(int toothNumber, SiteLocationDentistPOV siteLocation)
        {
            return (Exam[toothNumber].GetSite(siteLocation).SuppurationBlank) ?
                false :
                Exam[toothNumber].GetSite(siteLocation).Suppuration;
        }

        public bool HasFurcation(int toothNumber, SiteLocationDentistPOV siteLocation)
        {
            return Exam[toothNumber].GetSite(siteLocation).HasFurcationGrade;
        }

        /// <summary>
        /// Checks FurcationGradeBlank, not HasFurcationGrade, so a blank grade returns 0 whatever
        /// HasFurcation reports.
        /// </summary>
        public int GetFurcation(int toothNumber, SiteLocationDentistPOV siteLocation)
        {
            return (Exam[toothNumber].GetSite(siteLocation).FurcationGradeBlank)
                ? 0
                : Exam[toothNumber].GetSite(siteLocation).FurcationGrade;
        }

        public int GetMobility(int toothNumber)
        {
            // A blank mobility returns 0, the same value as a measured mobility of 0.
            return (Exam[toothNumber].MobilityBlank)
                ? 0
                : Exam[toothNumber].Mobility;
        }

        public bool IsPocketDepthBlank(int toothNumber, SiteLocationDentistPOV siteLocation)
        {
            return Exam[toothNumber].GetSite(siteLocation).PocketDepthBlank;
        }

        /// <summary>
        /// As with the other depth values, a blank pocket depth returns -100.
        /// </summary>
        public int GetPocketDepth(int toothNumber, SiteLocationDentistPOV siteLocation)
        {
            return (Exam[toothNumber].GetSite(siteLocation).PocketDepthBlank)
                ? -100
                : Exam[toothNumber].GetSite(siteLocation).PocketDepth;
        }

        public PlaqueEnum GetPlaque(int toothNumber)
        {
            // Blank plaque maps to PlaqueEnum.Error, not to any real plaque level.
            return (Exam[toothNumber].PlaqueBlank)
                ? PlaqueEnum.Error
                : Exam[toothNumber].Plaque;
        }

        public BoneLossEnum GetBoneLoss(int toothNumber)
        {
            return (Exam[toothNumber].BoneLossBlank)
                ? BoneLossEnum.Error
                : Exam[toothNumber].BoneLoss;
        }

        #endregion


		/// <summary>
		/// Raised after a single-tooth change and after a change of current exam; handlers take no
		/// arguments and must read the data again.
		/// </summary>
		public event SomethingChanged  DataChanged;

        private void CurrentExamChanged(IPerioExam newExam)
        {
            // Removing a newly created delegate works because delegates compare equal when they
            // have the same target and method. The null checks allow the provider to report no
            // current exam.
            if (_subscribedExam != null)
                _subscribedExam.ExamToothChanged -= new ToothChangedHandler(ASingleToothChanged);
            _subscribedExam = newExam;
            if (_subscribedExam != null)
                _subscribedExam.ExamToothChanged += new ToothChangedHandler(ASingleToothChanged);
            // The title bar manager is rebuilt so that the title reflects the newly current exam.
            titleBarManager = new Rallato.Perio.PerioClasses.TitleBarManager(_patientProvider.Patient);
            if (DataChanged != null)
                DataChanged();
        }

        public bool IsUSToothNumbering()
        {
            // True only for the US numbering value; every other numbering system returns false.
            return (InternationalNumbers == UIToothNumberingSystem.ToothNumberingUnitedStates)
                ? true
                : false;
        }

        private void CurrentPatientChanged(IPatient newPatient)
        {
            // The window is asked to close rather than rebind, so a chart never shows a patient
            // other than the one it was opened for.
            if (TimeToClose != null)
                TimeToClose();
        }

        public event SomethingChanged TimeToClose;
    }
}

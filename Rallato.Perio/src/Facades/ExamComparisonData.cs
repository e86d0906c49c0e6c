/*
 * Serves an exam-comparison view with per-site periodontal values for several exam dates of the
 * current patient. The constructor sorts the chosen dates and subscribes to two events: tooth
 * changes on the current exam, which it re-raises as ToothChanged, and patient changes, which it
 * turns into TimeToClose. SiteIsBlank and GetSiteData both find one site through GetSite, going
 * from exam date to tooth position to side and laterality. GetComparison subtracts two such values
 * taken from different dates. Display flags, display options and preference providers are only
 * stored and returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Rallato.Perio.Business;
using Rallato.Perio.Common;
using Rallato.Perio.PerioClasses;

namespace Rallato.Perio.Facades
{
	/////////////////////////////////////////////////////////////////////////////
	///
	/// <summary>
	/// Facade built to provide access to the ExamComparison user control.
	/// </summary>
	///
	/////////////////////////////////////////////////////////////////////////////
	public class ExamComparisonData : IExamComparisonData
	{
		#region Fields

		bool _hasPrivacyRequests=false;

		/// <summary>
		/// Visual Preferences Controller for the current program. Defaults to null.
		/// </summary>
		IVisualPreferencesProvider _visualPreferencesProvider = null;

		/// <summary>
		/// Visual Prefs 
		/// </summary>
		IVisualDisplayOptions _displayOptions = null;

		bool showFurcation  = false;
		bool showMobility   = false;
		bool showSuppuration = false;
		bool showBleeding   = false;
		bool showMGJ		= false;

		int compareSelection = 0;

		TitleBarManager titleBarManager;

		private System.Collections.ArrayList _selectedDates;

		private BRIVINO.Interfaces.Voice.IVoiceProvider m_VoiceProvider;

		private IPatientProvider _patientProvider;

		private IVisualDisplayOptions _ecVisualDisplayOptions = null;

		private UIToothNumberingSystem _internationalNumbers;

		#endregion

		public ExamComparisonData(IPatientProvider patientProvider, IVisualDisplayOptions dispOpts, ArrayList selectedDates, UIToothNumberingSystem internationalNums, ICompareExamsSortOrderData sortData)
		{
			_selectedDates = selectedDates;
			// OldestToNewest sorts ascending; any other order negates the comparison, so the
			// newest date comes first. For example, Jan 1 and Mar 1 become Mar 1, Jan 1. The list
			// must hold boxed DateTime values for this comparer to work.
			var sortFunction = sortData.SortOrder == CompareExamsSortOrderEnum.OldestToNewest
				? Comparer<DateTime>.Create((x, y) => x.CompareTo(y))
				: Comparer<DateTime>.Create((x, y) => x.CompareTo(y)*-1);
			// ArrayList.Sort reorders the caller's list in place, because the field holds the same
			// reference.
			_selectedDates.Sort(sortFunction);
			_patientProvider = patientProvider;
			_ecVisualDisplayOptions = dispOpts;
			_internationalNumbers = internationalNums;
			// Patient reads through _patientProvider, so this must run after the provider is
			// assigned above. The handler is attached to whichever exam is current at construction
			// time.
			Patient.Exams.CurrentExam.ExamToothChanged += new ToothChangedHandler(CurrentExam_ExamToothChanged);
			_patientProvider.CurrentPatientChanged += new PatientChangedEventHandler(CurrentPatientChanged);
		}

		#region IPerioPrefsProvider Members

		public string TitleBarText(string baseText)
		{
			// A new TitleBarManager is built on each call from the patient current at that moment.
			titleBarManager = new TitleBarManager(Patient);
			return titleBarManager.GetPerioTitleString(baseText);
		}

		public bool IsUSToothNumbering()
		{
			return InternationalNumbers == UIToothNumberingSystem.American;
		}

		private string PatientLastName
		{
			get { return this.Patient.Patient.LastName; }
		}

		private string PatientMiddleInitial
		{
			// Takes only the first character, so the middle name must have at least one character.
			get { return this.Patient.Patient.MiddleName.Substring(0, 1); }
		}

		private string PatientFirstName
		{
			get { return this.Patient.Patient.FirstName; }
		}

		private string PatientPreferredName
		{
			get { return this.Patient.Patient.PreferredName; }
		}

		public bool HasPrivacyRequests
		{
			get {
				return _hasPrivacyRequests;
			}
			set
			{
				_hasPrivacyRequests = value;
			}
		}


		/// <summary>
		/// The getter builds a new list of culture-formatted short date strings on each read. The
		/// setter stores the list as given, without the sorting the constructor applies, and its
		/// items must be DateTime for the getter's loop.
		/// </summary>
		public ArrayList ExamDates
		{
			get
			{
				ArrayList temp = new ArrayList();
				foreach(DateTime date in _selectedDates)
				{
					temp.Add(date.ToShortDateString());
				}
				return temp;
			}
			set
			{
				_selectedDates = value;
			}
		}

		public string DateOfCurrentExam()
		{
			return this.Patient.Exams.CurrentExam.DateOfExam.ToShortDateString();
		}

		public bool HasCurrentExamBeenSaved()
		{
			return this.Patient.Exams.CurrentExam.HasExamBeenSaved;
		}

		public event SomethingChanged TimeToClose;

		/// <summary>
		/// Returns false for any measure that has no blank flag on the site, including Mobility.
		/// </summary>
		public bool SiteIsBlank(DateTime date, Measure type, byte toothPosition, MouthQuadrant jaw, ToothSide side, Laterality laterality)
		{
				ISite s = GetSite(date, laterality, side, toothPosition);
				switch(type)
				{
					case Measure.PocketDepth:
						return s.PocketDepthBlank;
					case Measure.Bleeding:
						return s.BleedingBlank;
					case Measure.Suppuration:
						return s.SuppurationBlank;
					case Measure.GingivalMargin:
						return s.GingivalMarginBlank;
					case Measure.ClinicalAttachment:
						return s.ClinicalAttachmentLevelBlank;
					case Measure.MucoGingivalJuntionDistance:
						return s.MucogingivalJunctionBlank;
					case Measure.FurcationGrade:
						return s.FurcationGradeBlank;
					case Measure.Mobility:
					case Measure.Class:
					case Measure.Crown:
					case Measure.Implant:
					case Measure.None:
					default:
						return false;
				}
		}

		private ISite GetSite(DateTime date, Laterality laterality, ToothSide side,
		                      byte toothPosition)
		{
			// Indexes the exam by date and then the tooth by position. Both must exist for the
			// given date and position.
			return Patient.Exams[date][toothPosition].GetSite(side, laterality);
		}

		/// <summary>
		/// Bleeding and suppuration map to 1 or 0. Furcation yields 0 when no grade is recorded.
		/// Mobility is read from the tooth rather than the site.
		/// </summary>
		public int GetSiteData(DateTime date, Measure type, byte toothPosition, MouthQuadrant jaw, ToothSide side, Laterality laterality)
		{
			ISite s = GetSite(date,laterality,side,toothPosition);
			switch(type)
			{
				case Measure.PocketDepth:
					return s.PocketDepth;
				case Measure.Bleeding:
					return s.Bleeding ? 1: 0;
				case Measure.Suppuration:
					return s.Suppuration ? 1: 0;
				case Measure.GingivalMargin:
					return s.GingivalMargin;
				case Measure.ClinicalAttachment:
					return s.ClinicalAttachmentLevel;
				case Measure.MucoGingivalJuntionDistance:
					return s.MucogingivalJunction;
				case Measure.FurcationGrade:
					return s.HasFurcationGrade ? s.FurcationGrade : 0;
				case Measure.Mobility:
					return Patient.Exams[date][toothPosition].Mobility;
				case Measure.Class:
				case Measure.Crown:
				case Measure.Implant:
				case Measure.None:
				default:
					return 0;
			}

		}

		public int GetComparison(DateTime upper, DateTime lower, Measure type, byte toothPosition, MouthQuadrant jaw, ToothSide side, Laterality laterality, bool oldToNew)
		{

			int upperSiteValue = GetSiteData(upper,type,toothPosition,jaw,side,laterality);
			int lowerSiteValue = GetSiteData(lower,type,toothPosition,jaw,side,laterality);
			// For example, an upper value of 5 and a lower value of 3 give 3 − 5 = −2 when
			// oldToNew is true, and 5 − 3 = 2 otherwise.
			return oldToNew ? lowerSiteValue - upperSiteValue : upperSiteValue - lowerSiteValue;
		}

		public int CompareSelection
		{
			get { return this.compareSelection; }
			set { this.compareSelection = value; }
		}

		public bool ShowMGJ
		{
			get { return this.showMGJ; }
			set { this.showMGJ = value; }
		}

		public bool ShowBleeding
		{
			get { return this.showBleeding; }
			set { this.showBleeding = value; }
		}

		public bool ShowSuppuration
		{
			get { return this.showSuppuration; }
			set { this.showSuppuration = value; }
		}

		public bool ShowMobility
		{
			get { return this.showMobility; }
			set { this.showMobility = value; }
		}

		public bool ShowFurcation
		{
			get { return this.showFurcation; }
			set { this.showFurcation = value; }
		}

		public event SomethingChanged Update;
		public event ToothChangedHandler ToothChanged;

		private void CurrentPatientChanged(IPatient newPatient)
		{
			// A patient change closes the comparison instead of reloading it. Nothing happens if
			// no one has subscribed.
			if(this.TimeToClose != null)
			{
				TimeToClose();
			}
		}
		#endregion

		#region IPerioPrefsProvider Members


		public void InjectVisualPreferencesProvider(IVisualPreferencesProvider vp)
		{
			_visualPreferencesProvider = vp;
		}

		public void InjectVisualDisplayOptions(IVisualDisplayOptions displayOptions)
		{
			_displayOptions = displayOptions;
		}

		public IVisualPreferencesProvider GetVisualPreferencesProvider()
		{
			return _visualPreferencesProvider;
		}

		public IVisualPreferences GetVisualPreferences()
		{
			// InjectVisualPreferencesProvider must be called first, because the field starts as
			// null.
			return _visualPreferencesProvider.VisualPreferences;
		}

		public IVisualDisplayOptions DisplayOptions
		{
			get
			{
				return _displayOptions;
			}

			set
			{
				_displayOptions = value;
			}
		}

		public IPrintFacade Printer
		{
			get
			{
				// No print support is given here; callers always get null.
				return null;
			}
		}

		public IPatient Patient
		{
			get
			{
				// Resolved on each access, so it follows the provider's current patient.
				return this._patientProvider.Patient;
			}
		}

		public IVisualDisplayOptions ECVisualDisplayOptions
		{
			get { return _ecVisualDisplayOptions; }
			set { _ecVisualDisplayOptions = value; }
		}

		#endregion

		private void CurrentExam_ExamToothChanged(byte ToothPosition)
		{
			if(ToothChanged != null)
			{
				// Passes the tooth position from the exam's event on to this facade's subscribers,
				// if there are any.
				ToothChanged(ToothPosition);
			}
		}

		public BRIVINO.Interfaces.Voice.IVoiceProvider VoiceProvider
		{
			get {
				return m_VoiceProvider;
			}
			set {
				m_VoiceProvider = value;
			}
		}

		public UIToothNumberingSystem InternationalNumbers
		{
			get
			{
				// Set only in the constructor. IsUSToothNumbering tests this value against
				// American.
				return _internationalNumbers;
			}
		}
	}
}

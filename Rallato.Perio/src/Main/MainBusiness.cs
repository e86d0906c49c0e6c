/*
 * Holds the current patient and points the pane, grid, exam-info and summary data objects at that
 * patient's exam collection. InjectTopLevel must run before CreateInitialPatient, which reads
 * visual preferences through the top-level object, and before SelectPatient, which uses the
 * database taken from it. SelectPatient loads a chosen patient, re-points pane and grid data at
 * its exams, selects today's exam and then raises CurrentPatientChanged.
 */
using System;
using Rallato.Perio.Business;
using Rallato.Perio.Common;
using Rallato.Perio.Facades;

namespace Rallato.Perio.Main
{
	public class MainBusiness : IMainBusiness, IPatientProvider

	{
		private IPaneData _paneData;
		private IPerioExamSummary _summaryPaneData;
		private IExamInfoData _examInfoData;
		private IGridData _gridData;
		private IDataBase _database;
		private IDentalProvider _currentDentalProvider;
		private IPatient _patient;
		/// <summary>
		/// Set only by InjectTopLevel and null until then.
		/// </summary>
		private ITopLevel _mainObjects;
		public MainBusiness()
		{
			_paneData = new PaneData();
			_gridData = new GridData();
			_examInfoData = new ExamInfoData();
		}
		/// <summary>
		/// Builds an empty patient whose exams use db, then wires pane, grid, exam-info and summary
		/// data to those exams. SummaryPaneData stays null until this runs.
		/// </summary>
		public IPatient CreateInitialPatient(IDataBase db)
		{
			_patient = new PerioPatient();
			IExams exams = new Exams();
			exams.InjectDatabase(db);
			_patient.InjectExams(exams);
			_paneData.InjectCurrentExamProvider(_patient.Exams);
			_gridData.InjectVisualPreferences(_mainObjects.Preferences.VisualPreferencesProvider
				.VisualPreferences);
			_gridData.InjectCurrentExamProvider(_patient.Exams);
			_summaryPaneData = new PerioExamSummary(Patient.Exams);
			_examInfoData.InjectCurrentExamProvider(Patient.Exams);
			_examInfoData.InjectPatientProvider(this);
			return _patient;
		}
		public IPatient Patient
		{
			get
			{
				// Throws rather than returning null, so CurrentExam checks the field directly to
				// avoid the exception.
				if (_patient == null)
				{
					throw new PatientMustAlwaysBeSet();
				}
				return _patient;
			}
		}
		public event PatientChangedEventHandler CurrentPatientChanged;
		public bool SelectPatient()
		{
			if (_patient.Exams == null)
			{
				throw new Exception("do it.");
			}
			// Pane and grid providers are re-injected only when the load succeeds; exam-info and
			// summary data are not re-injected here.
			if (_database.SelectAndLoadPatient(_patient))
			{
				_paneData.InjectCurrentExamProvider(_patient.Exams);
				_gridData.InjectCurrentExamProvider(_patient.Exams);
				// Today's exam is selected before listeners are told about the new patient.
				SelectExam(DateTime.Today);
				FirePatientChanged();
				return true;
			}
			return false;
		}
		public void FirePatientChanged()
		{
			// With no subscribers the event is null, so nothing is raised.
			if (CurrentPatientChanged != null)
			{
				CurrentPatientChanged(_patient);
			}
		}
		public IPerioExam CurrentExam
		{
			get
			{
				if (_patient == null)
					return null;

				if (Patient.Exams == null)
					return null;

				return Patient.CurrentExam;
			}
		}
		public IGridData GridData
		{
			get
			{
				return _gridData;
			}
		}
		public IPaneData PaneData
		{
			get
			{
				return _paneData;
			}
		}
		public IPerioExamSummary SummaryPaneData
		{
			get
			{
				return _summaryPaneData;
			}
		}
		public IExamInfoData ExamInfoData
		{
			get
			{
				return _examInfoData;
			}
		}

		public IDentalProvider DentalProvider
		{
			get
			{
				return _currentDentalProvider;
			}
			set
			{
				_currentDentalProvider = value;
			}
		}
		public event ExamChangedEventHandler CurrentExamChanged;
		public void SelectExam(DateTime date)
		{
			// Passes the patient's default dental provider ID, not the DentalProvider property.
			Patient.Exams.SelectExam(date, Patient.DefaultDentalProviderID);
		}
		public int Count
		{
			get
			{
				return Patient.Exams.Count;
			}
		}
		public IDataBase Database
		{
			get
			{
				return _database;
			}
		}
		public void InjectTopLevel(ITopLevel top)
		{
			_mainObjects = top;
			// The database is cached here because SelectPatient reads it from this field.
			_database = _mainObjects.DataBase;
			PerioExam.InjectPreferences(top.Preferences);
		}
	}
}

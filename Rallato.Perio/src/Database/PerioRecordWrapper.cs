/*
 * Wraps a PerioExamRecord so it can be used through IPerioRecord. Most properties pass straight
 * through, narrowing short values to the record's byte fields and creating empty Notes or ExamData
 * buffers the first time they are read. Constructors either load a record by patient and exam date
 * or start from a blank one, and the patient-and-date constructor fills in defaults when nothing
 * was found. Save decides between insert and update by checking whether a PerioRecord already
 * exists for that patient and date. ChangeDate builds on Save and the static delete helper to move
 * an exam to another date.
 */
using Rallato.Common;
using Rallato.Common.Patient;
using Rallato.Perio.Common;
using Rallato.Perio.Common.Enums;
using Rallato.PORep;
using Rallato.PORep.FamilyFile;
using Rallato.PORep.Progress;
using Rallato.Persist.Common;
using System;
using System.Windows.Forms;

namespace Rallato.Perio.Database
{
	public class PerioRecordWrapper : IPerioRecord
	{
		private PerioExamRecord _record;

		/// <summary>
		/// The byte cast keeps only the low 8 bits in an unchecked context, so a value of 300 would
		/// be stored as 44. The same applies to PatientStatus and PerioStatus.
		/// </summary>
		public short CaseType
		{
			get
			{
				return _record.CaseType;
			}
			set
			{
				_record.CaseType = (byte)value;
			}
		}

		public bool History => _record.History;

		public DateTime Date
		{
			get
			{
				return _record.Date;
			}
			set
			{
				_record.Date = value;
			}
		}

		/// <summary>
		/// A null Notes is replaced by a zeroed 14-byte array that is stored on the record, so a
		/// first read also changes the record.
		/// </summary>
		public byte[] Notes
		{
			get
			{
				if (_record.Notes == null)
				{
					_record.Notes = new byte[14];
				}
				return _record.Notes;
			}
			set
			{
				_record.Notes = value;
			}
		}

		/// <summary>
		/// Goes through int to read the enum and through byte to write it, so only the low byte of
		/// the short reaches the record.
		/// </summary>
		public short PatientStatus
		{
			get
			{
				return (short)(int)_record.PatientStatus;
			}
			set
			{
				_record.PatientStatus = (EPatientStatus)(byte)value;
			}
		}

		public short PerioStatus
		{
			get
			{
				return _record.PerioStatus;
			}
			set
			{
				_record.PerioStatus = (byte)value;
			}
		}

		/// <summary>
		/// A null ExamData is replaced by a zeroed 1728-byte array that is stored on the record, so
		/// a first read also changes the record.
		/// </summary>
		public byte[] ExamData
		{
			get
			{
				if (_record.ExamData == null)
				{
					_record.ExamData = new byte[1728];
				}
				return _record.ExamData;
			}
			set
			{
				_record.ExamData = value;
			}
		}

		public string ProviderId
		{
			get
			{
				return _record.ProviderId;
			}
			set
			{
				_record.ProviderId = value;
			}
		}

		/// <summary>
		/// This is the only member that checks for a missing record, and it throws a plain
		/// Exception with a message.
		/// </summary>
		public int PatientId
		{
			get
			{
				if (_record == null)
				{
					throw new Exception("record not set");
				}
				return _record.PatientId;
			}
			set
			{
				_record.PatientId = value;
			}
		}

		public string MiscNotes
		{
			get
			{
				return _record.MiscNote;
			}
			set
			{
				_record.MiscNote = value;
			}
		}

		public EHealthDiseasesAndConditions DiseaseOrCondition
		{
			get
			{
				return _record.HealthConditionType;
			}
			set
			{
				_record.HealthConditionType = value;
			}
		}

		public EGingivalHealth GingivalHealth
		{
			get
			{
				return _record.GingivalHealth;
			}
			set
			{
				_record.GingivalHealth = value;
			}
		}

		public EGingivitisCause GingivitisCause
		{
			get
			{
				return _record.GingivitisCause;
			}
			set
			{
				_record.GingivitisCause = value;
			}
		}

		public EGingivalDiseases GingivalDisease
		{
			get
			{
				return _record.GingivalDisease;
			}
			set
			{
				_record.GingivalDisease = value;
			}
		}

		public EAffectedArea DiseaseArea
		{
			get
			{
				return _record.HealthAffectedArea;
			}
			set
			{
				_record.HealthAffectedArea = value;
			}
		}

		public string DiseaseAreaDetails
		{
			get
			{
				return _record.HealthNote;
			}
			set
			{
				_record.HealthNote = value;
			}
		}

		public EPeriodontitis PeriodontitisType
		{
			get
			{
				return _record.PeriodontiumType;
			}
			set
			{
				_record.PeriodontiumType = value;
			}
		}

		public EPerioStage PeriodontitisStage
		{
			get
			{
				return _record.PeriodontitisStage;
			}
			set
			{
				_record.PeriodontitisStage = value;
			}
		}

		public EPerioGrade PeriodontitisGrade
		{
			get
			{
				return _record.Grade;
			}
			set
			{
				_record.Grade = value;
			}
		}

		public EAffectedArea PeriodontitisArea
		{
			get
			{
				return _record.PAffectedArea;
			}
			set
			{
				_record.PAffectedArea = value;
			}
		}

		public string PeriodontitisAreaDetails
		{
			get
			{
				return _record.PeriodontitisNote;
			}
			set
			{
				_record.PeriodontitisNote = value;
			}
		}

		public EPerioOtherConditions OtherCondition
		{
			get
			{
				return _record.OtherConditionType;
			}
			set
			{
				_record.OtherConditionType = value;
			}
		}

		public EDeformitiesAndConditions MucogingivalConditions
		{
			get
			{
				return _record.PerioDeformatiesType;
			}
			set
			{
				_record.PerioDeformatiesType = value;
			}
		}

		public EOcclusalForces OcclusalForce
		{
			get
			{
				return _record.OcclusalForce;
			}
			set
			{
				_record.OcclusalForce = value;
			}
		}

		public EPerioFactors ToothOrProsthesisFactors
		{
			get
			{
				return _record.PerioFactor;
			}
			set
			{
				_record.PerioFactor = value;
			}
		}

		public EImplantDiseases ImplantDiseases
		{
			get
			{
				return _record.ImplantDisease;
			}
			set
			{
				_record.ImplantDisease = value;
			}
		}

		public string AffectedImplants
		{
			get
			{
				return _record.ImplantNote;
			}
			set
			{
				_record.ImplantNote = value;
			}
		}

		public EPerioRiskFactors RiskFactors
		{
			get
			{
				return _record.RiskFactor;
			}
			set
			{
				_record.RiskFactor = value;
			}
		}

		public EPerioHealth HealthFactors
		{
			get
			{
				return _record.Health;
			}
			set
			{
				_record.Health = value;
			}
		}

		/// <summary>
		/// Gives a new exam its defaults: provider "DDS1", an active patient, empty notes, zero
		/// status, risk and health values, History false, and exam data from
		/// ExamToRecord.NewExamData.
		/// </summary>
		private void InitializeNewPerioRecord(PerioExamRecord record, DateTime date, int patientID)
		{
			record.Date = date;
			record.PatientId = patientID;
			record.ExamData = ExamToRecord.NewExamData();
			record.Notes = new byte[14];
			record.ProviderId = "DDS1";
			record.CaseType = 0;
			record.PatientStatus = EPatientStatus.Active;
			record.PerioStatus = 0;
			record.RiskFactor = 0;
			record.Health = 0;
			record.History = false;
		}

		/// <summary>
		/// A patient id of 0 is rejected up front. A loaded record whose PatientId is still 0 is
		/// treated as not found and replaced by a freshly initialized record for this patient and
		/// date.
		/// </summary>
		public PerioRecordWrapper(int patientId, DateTime date)
		{
			if (patientId == 0)
			{
				throw new IllegalPatientID();
			}
			_record = new PerioExamRecord(null, patientId, date);
			if (_record.PatientId == 0)
			{
				_record = new PerioExamRecord();
				InitializeNewPerioRecord(_record, date, patientId);
			}
		}

		public PerioRecordWrapper()
		{
			_record = new PerioExamRecord();
		}

		public PerioRecordWrapper(PerioExamRecord record)
		{
			_record = record;
		}

		/// <summary>
		/// Loads by the exam's patient and date, but unlike the patient-and-date constructor it
		/// does not fill in defaults when nothing was found.
		/// </summary>
		public PerioRecordWrapper(IPerioExam exam)
		{
			_record = new PerioExamRecord(null, exam.PatientId, exam.DateOfExam);
		}

		/// <summary>
		/// A PerioRecord whose PatientId is 0 means no exam exists for this patient and date, so
		/// the record is inserted, but only if the patient still exists. Otherwise the user is
		/// shown a message box and false is returned. An existing exam is updated in place after
		/// KeyValueChanged is cleared.
		/// </summary>
		public bool Save()
		{
			PerioRecord perioRecord = new PerioRecord(_record.PatientId, _record.Date);
			if (perioRecord.PatientId == 0)
			{
				SmallPatientRecord smallPatientRecord = new SmallPatientRecord(_record.PatientId);
				if (smallPatientRecord.PatientId != 0)
				{
					return _record.Insert();
				}
				MessageBox.Show("The current patient information is no longer valid.\nA Family Edit may have taken place at another workstation.\n\nPlease click Cancel from any dialog boxes that are displayed,\nperform a Refresh from the File menu, and try again.", "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			_record.KeyValueChanged = false;
			return _record.Update(null);
		}

		/// <summary>
		/// Throws CanNotDeleteNonExistantRecord with this record's patient and date when the
		/// underlying delete reports failure.
		/// </summary>
		public void Delete()
		{
			if (!_record.Delete(null))
			{
				throw new CanNotDeleteNonExistantRecord(PatientId, Date);
			}
		}

		/// <summary>
		/// The result of the underlying delete is ignored, so calling this for a date that has no
		/// exam does not throw.
		/// </summary>
		public static void DeleteIfExists(int id, DateTime date)
		{
			new PerioRecord(id, date).Delete();
		}

		/// <summary>
		/// Returns whether a PerioRecord could be loaded for the key pair of patient id and exam
		/// date.
		/// </summary>
		public static bool ExamForDateExists(int patientID, DateTime examDate)
		{
			return new PerioRecord().Load<PerioRecord>(new object[] { patientID, examDate });
		}

		/// <summary>
		/// Save looks the record up under the new date, so moving from date A to date B inserts a
		/// row at B when none exists there. The row at A is deleted only if that save succeeded and
		/// A differs from B, which keeps a same-date call from deleting the record it just saved.
		/// </summary>
		public void ChangeDate(DateTime newDate)
		{
			DateTime date = Date;
			Date = newDate;
			if (Save() && date != newDate)
			{
				DeleteIfExists(PatientId, date);
			}
		}

		/// <summary>
		/// Marks the record as changed.
		/// </summary>
		public void ForceDirty()
		{
			_record.Dirty = true;
		}
	}
}

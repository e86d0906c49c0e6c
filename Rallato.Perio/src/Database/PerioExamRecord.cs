/*
 * Maps one row of the PerioMouth table, keyed by patient and exam date, onto properties that each
 * set Dirty only when a new value differs from the stored one. The two key setters also raise
 * KeyValueChanged and drop the cached note. The free-text note lives in a separate
 * NotesPerioRecord. That note is created on demand through MiscNote and written only after the
 * exam row itself succeeds in Insert, Update or Delete. LoadAllForPatient reads every exam for a
 * patient through the filter declared on the class.
 */
using System;
using Rallato.Perio.Common;
using Rallato.Persist;
using Rallato.PORep;
using Rallato.PORep.Misc;
using Rallato.Common.Patient;
using Rallato.Perio.Common.Enums;
using NotesPerioRecord = Rallato.PORep.Progress.PerioRecord.NotesPerioRecord;

namespace Rallato.Perio.Database
{
    /// <summary>
    /// PerioExamRecord 
    /// 
    /// Table.................PerioMouth
    /// Primary Key...........PatId, PerioDate
    /// Filters...............LoadPerioExamRecordsForPatient - fetches all the exams for PatId
    ///                       
    /// </summary>
    [TableMapping("PerioMouth"),
     DefineFilter("LoadPerioExamRecordsForPatient", "PatId = ?", "@PatId")]
    public class PerioExamRecord : Persistent
    {
        #region Private fields
        /// <summary>
        /// The filter name used by LoadAllForPatient; it must match the DefineFilter attribute on
        /// the class.
        /// </summary>
        internal const string SELBY_PATID = "LoadPerioExamRecordsForPatient";

        /// <summary>
        /// First half of the composite key; together with _date it also keys the separate note
        /// record.
        /// </summary>
        int _patientId;

        /// <summary>
        /// Second half of the key; compared with DateTime equality, so a different time of day on
        /// the same day counts as a different key.
        /// </summary>
        DateTime _date;

        string _providerId;

        byte _caseType;

        EPatientStatus _patientStatus;

        byte _perioStatus;

        /// <summary>
        /// One byte per note slot; the setter compares references, not contents.
        /// </summary>
        byte[] _notes;

        bool _history;

        /// <summary>
        /// Packed per-tooth exam bytes; like _notes, only a new array reference marks the record
        /// dirty.
        /// </summary>
        byte[] _examData;

        /// <summary>
        /// The free-text note is kept in its own record keyed by patient and date; it is loaded
        /// lazily by MiscNote and saved by the Insert, Update and Delete overrides.
        /// </summary>
        NotesPerioRecord _noteRecord;

        /// <summary>
        /// Backing fields for the diagnosis columns below, one per column. Stage and
        /// PeriodontitisStage share an enum type, as do HealthAffectedArea and PAffectedArea, but
        /// each pair maps to two separate columns.
        /// </summary>
        EPerioRiskFactors riskFactor;
        EPerioStage stage;
        EPerioHealth health;
        EPerioGrade grade;
        EHealthDiseasesAndConditions healthConditionType;
        EGingivalHealth gingivalHealth;
        EGingivalDiseases gingivalDisease;
        EGingivitisCause gingivitisCause;
        EAffectedArea healthAffectedArea;
        EPeriodontitis periodontiumType;
        EPerioStage periodontitisStage;
        EAffectedArea pAffectedArea;
        EPerioOtherConditions otherConditionType;
        EDeformitiesAndConditions perioDeformatiesType;
        EOcclusalForces occlusalForce;
        EPerioFactors perioFactor;
        EImplantDiseases implantDisease;
        string healthNote;
        string periodontitisNote;
        string implantNote;
        #endregion

        #region Construction

        /// <summary>
        /// For having this record loaded from a data stream.
        /// </summary>
        public PerioExamRecord()
        {
        }

        /// <summary>
        /// Load the specified perio record from the database
        /// </summary>
        public PerioExamRecord(Rallato.Persist.Common.IConnection con, int patientId, DateTime date)
        {
            // The key values are passed in the same order as the key columns, PatId then
            // PerioDate.
            Load<PerioExamRecord>(new object[] {patientId, date}, con);
        }

        #endregion

        #region Properties

        /// <summary>
        /// PatientId and Date are the only two KeyColumn properties on this class.
        /// </summary>
        [ColumnMapping("PatId"), KeyColumn]
        public int PatientId
        {
            get
            {
                return _patientId;
            }
            // Changing a key drops the cached note so the next MiscNote read loads the note for
            // the new key; any note text not yet saved is lost.
            set
            {
                // Assigning the current value again leaves Dirty and KeyValueChanged untouched.
                if(_patientId != value)
                {
                    if(_noteRecord != null)
                    {
                        _noteRecord = null;
                    }
                    // A key change is flagged apart from Dirty, so the persistence layer can tell
                    // an edited key from an edited value.
                    KeyValueChanged = true;
                    Dirty = true;
                    _patientId = value;
                }
            }
        }
        
        [ColumnMapping("PerioDate"), KeyColumn]
        public DateTime Date
        {
            get
            {
                return _date;
            }
            // Same as PatientId: the date is part of the key, so the cached note is dropped when
            // it changes.
            set
            {
                if (_date != value)
                {
                    if (_noteRecord != null)
                    {
                        _noteRecord = null;
                    }
                    KeyValueChanged = true;
                    Dirty = true;
                    _date = value;
                }
            }
        }

        [ColumnMapping("ProvId")]
        public string ProviderId
        {
            get
            {
                return _providerId;
            }
            set
            {
                // String inequality in C# compares text, so assigning an equal string does not
                // mark the record dirty.
                if(_providerId != value)
                {
                    Dirty = true;
                    _providerId = value;
                }
            }
        }

        [ColumnMapping("CaseType")]
        public byte CaseType
        {
            get
            {
                return _caseType;
            }
            set
            {
                if(_caseType != value)
                {
                    Dirty = true;
                    _caseType = value;
                }
            }
        }

        [ColumnMapping("PatStatus")]
        public EPatientStatus PatientStatus
        {
            get
            {
                return _patientStatus;
            }
            set
            {
                if(_patientStatus != value)
                {
                    Dirty = true;
                    _patientStatus = value;
                }
            }
        }

        [ColumnMapping("PerioStatus")]
        public byte PerioStatus
        {
            get
            {
                return _perioStatus;
            }
            set
            {
                if(_perioStatus != value)
                {
                    Dirty = true;
                    _perioStatus = value;
                }
            }
        }

        [ColumnMapping("Notes")]
        public byte[] Notes
        {
            get
            {
                return _notes;
            }
            set
            {
                // This is a reference comparison. Changing bytes inside the existing array leaves
                // Dirty false; to have such edits counted as changes, assign a new array.
                if(_notes != value)
                {
                    Dirty = true;
                    _notes = value;
                }
            }
        }

        [ColumnMapping("History")]
        public bool History
        {
            get
            {
                return _history;
            }
            set
            {
                if(_history != value)
                {
                    Dirty = true;
                    _history = value;
                }
            }
        }

        [ColumnMapping("ExamData")]
        public byte[] ExamData
        {
            get
            {
                return _examData;
            }
            set
            {
                // Same reference rule as Notes: in-place edits to the exam bytes are not seen
                // here.
                if(_examData != value)
                {
                    Dirty = true;
                    _examData = value;
                }
            }
        }

		/// <summary>
		/// Every diagnosis property from here down uses an early return on an equal value, with the
		/// same effect as the guarded setters above.
		/// </summary>
		[ColumnMapping("RiskFactor")]
		public EPerioRiskFactors RiskFactor
		{
			get
			{
				return riskFactor;
			}
			set
			{
				if (riskFactor == value)
				{
					return;
				}
				Dirty = true;
				riskFactor = value;
			}
		}

		[ColumnMapping("Stage")]
		public EPerioStage Stage
		{
			get
			{
				return stage;
			}
			set
			{
				if (stage == value)
				{
					return;
				}
				Dirty = true;
				stage = value;
			}
		}

		[ColumnMapping("Health")]
		public EPerioHealth Health
		{
			get
			{
				return health;
			}
			set
			{
				if (health == value)
				{
					return;
				}
				Dirty = true;
				health = value;
			}
		}

		[ColumnMapping("Grade")]
		public EPerioGrade Grade
		{
			get
			{
				return grade;
			}
			set
			{
				if (grade == value)
				{
					return;
				}
				Dirty = true;
				grade = value;
			}
		}

		[ColumnMapping("HealthConditionType")]
		public EHealthDiseasesAndConditions HealthConditionType
		{
			get
			{
				return healthConditionType;
			}
			set
			{
				if (healthConditionType == value)
				{
					return;
				}
				Dirty = true;
				healthConditionType = value;
			}
		}

		[ColumnMapping("GingivalHealth")]
		public EGingivalHealth GingivalHealth
		{
			get
			{
				return gingivalHealth;
			}
			set
			{
				if (gingivalHealth == value)
				{
					return;
				}
				Dirty = true;
				gingivalHealth = value;
			}
		}

		[ColumnMapping("GingivalDisease")]
		public EGingivalDiseases GingivalDisease
		{
			get
			{
				return gingivalDisease;
			}
			set
			{
				if (gingivalDisease == value)
				{
					return;
				}
				Dirty = true;
				gingivalDisease = value;
			}
		}

		[ColumnMapping("GingivitisCause")]
		public EGingivitisCause GingivitisCause
		{
			get
			{
				return gingivitisCause;
			}
			set
			{
				if (gingivitisCause == value)
				{
					return;
				}
				Dirty = true;
				gingivitisCause = value;
			}
		}

		[ColumnMapping("HealthAffectedArea")]
		public EAffectedArea HealthAffectedArea
		{
			get
			{
				return healthAffectedArea;
			}
			set
			{
				if (healthAffectedArea == value)
				{
					return;
				}
				Dirty = true;
				healthAffectedArea = value;
			}
		}

		[ColumnMapping("PeriodontiumType")]
		public EPeriodontitis PeriodontiumType
		{
			get
			{
				return periodontiumType;
			}
			set
			{
				if (periodontiumType == value)
				{
					return;
				}
				Dirty = true;
				periodontiumType = value;
			}
		}

		[ColumnMapping("PeriodontitisStage")]
		public EPerioStage PeriodontitisStage
		{
			get
			{
				return periodontitisStage;
			}
			set
			{
				if (periodontitisStage == value)
				{
					return;
				}
				Dirty = true;
				periodontitisStage = value;
			}
		}

		[ColumnMapping("PAffectedArea")]
		public EAffectedArea PAffectedArea
		{
			get
			{
				return pAffectedArea;
			}
			set
			{
				if (pAffectedArea == value)
				{
					return;
				}
				Dirty = true;
				pAffectedArea = value;
			}
		}

		[ColumnMapping("OtherConditionType")]
		public EPerioOtherConditions OtherConditionType
		{
			get
			{
				return otherConditionType;
			}
			set
			{
				if (otherConditionType == value)
				{
					return;
				}
				Dirty = true;
				otherConditionType = value;
			}
		}

		[ColumnMapping("PerioDeformatiesType")]
		public EDeformitiesAndConditions PerioDeformatiesType
		{
			get
			{
				return perioDeformatiesType;
			}
			set
			{
				if (perioDeformatiesType == value)
				{
					return;
				}
				Dirty = true;
				perioDeformatiesType = value;
			}
		}

		[ColumnMapping("OcclusalForce")]
		public EOcclusalForces OcclusalForce
		{
			get
			{
				return occlusalForce;
			}
			set
			{
				if (occlusalForce == value)
				{
					return;
				}
				Dirty = true;
				occlusalForce = value;
			}
		}

		[ColumnMapping("PerioFactor")]
		public EPerioFactors PerioFactor
		{
			get
			{
				return perioFactor;
			}
			set
			{
				if (perioFactor == value)
				{
					return;
				}
				Dirty = true;
				perioFactor = value;
			}
		}

		[ColumnMapping("ImplantDisease")]
		public EImplantDiseases ImplantDisease
		{
			get
			{
				return implantDisease;
			}
			set
			{
				if (implantDisease == value)
				{
					return;
				}
				Dirty = true;
				implantDisease = value;
			}
		}

		[ColumnMapping("HealthNote")]
		public string HealthNote
		{
			get
			{
				return healthNote;
			}
			set
			{
				// Null and an empty string are not equal, so switching between them marks the
				// record dirty.
				if (healthNote == value)
				{
					return;
				}
				Dirty = true;
				healthNote = value;
			}
		}

		[ColumnMapping("PeriodontitisNote")]
		public string PeriodontitisNote
		{
			get
			{
				return periodontitisNote;
			}
			set
			{
				if (periodontitisNote == value)
				{
					return;
				}
				Dirty = true;
				periodontitisNote = value;
			}
		}

		[ColumnMapping("ImplantNote")]
		public string ImplantNote
		{
			get
			{
				return implantNote;
			}
			set
			{
				if (implantNote == value)
				{
					return;
				}
				Dirty = true;
				implantNote = value;
			}
		}

		#endregion Properties

		#region Persist Overrides

		/// <summary>
		/// The note record is removed only after the exam row is deleted. It is loaded here if it
		/// was never read, and NoteId 0 means no stored note exists.
		/// </summary>
		public override bool Delete(Rallato.Persist.Common.IConnection con = null)
        {
            // The base row is deleted first; if that fails, the note is left alone and false is
            // returned.
            if(base.Delete(con))
            {
                if(_noteRecord == null)
                {
                    _noteRecord = new NotesPerioRecord(PatientId, Date);
                }

                if(_noteRecord.NoteId != 0)
                {
                    // The result of the note delete is not checked; true is returned whenever the
                    // exam row itself was deleted.
                    _noteRecord.Delete(con);
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// After the exam row is saved, an existing note is updated, or deleted if its text is now
        /// empty. A new note with text is inserted under this record's key, and NoteId goes back to
        /// 0 if that insert fails so a later Update will try the insert again.
        /// </summary>
        public override bool Update(Rallato.Persist.Common.IConnection con = null)
        {
            // Note handling runs only after the exam row has been saved; a failed base update
            // returns false and leaves the note untouched.
            if(base.Update(con))
            {
                // A null note record means MiscNote was never read or written since the last key
                // change, so the stored note is not touched.
                if(_noteRecord != null)
                {
                    if(_noteRecord.NoteId != 0)
                    {
                        // Text counts as present only when it is non-null and at least one
                        // character long. A note blanked to "" or null is deleted.
                        if(_noteRecord.Text != null && _noteRecord.Text.Length > 0)
                        {
                            _noteRecord.Update(con);
                        }
                        else if(_noteRecord.Delete(con))
                        {
                            // With NoteId back at 0, a later Update that sets text again takes the
                            // insert branch rather than updating a removed row.
                            _noteRecord.NoteId = 0;
                        }
                    }
                    else if(_noteRecord.Text != null && _noteRecord.Text.Length > 0)
                    {
                        // The note's id is the patient id; together with Date this ties the note
                        // to this exam's key.
                        _noteRecord.NoteId = PatientId;
                        _noteRecord.Date = Date;
                        if(_noteRecord.Insert(con) == false)
                        {
                            _noteRecord.NoteId = 0;
                        }
                    }
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// A note is inserted only when text was set; an empty note leaves no row.
        /// </summary>
        public override bool Insert(Rallato.Persist.Common.IConnection con = null)
        {
            // The base row is inserted first, so the note is never written for an exam row that
            // failed to insert.
            if(base.Insert(con))
            {
                if(_noteRecord != null && _noteRecord.Text != null && 
                    _noteRecord.Text.Length > 0)
                {
                    _noteRecord.NoteId = PatientId;
                    _noteRecord.Date = Date;
                    // The result of the note insert is not checked here, and NoteId keeps the
                    // patient id. A later Update will therefore take the update branch for this
                    // note.
                    _noteRecord.Insert(con);
                }

                return true;
            }
            return false;
        }

        #endregion

        #region Misc. Note Methods/Property
        
        /// <summary>
        /// Reading or writing loads the note for the current PatientId and Date, so set the key
        /// before touching this.
        /// </summary>
        public string MiscNote
        {
            get
            {
                // The same note instance is reused on later reads until a PatientId or Date change
                // clears it.
                if(_noteRecord == null)
                {
                    _noteRecord = new NotesPerioRecord(PatientId, Date);
                }
                return _noteRecord.Text;
            }
            set
            {
                if(_noteRecord == null)
                {
                    _noteRecord = new NotesPerioRecord(PatientId, Date);
                }
                // Setting the text changes only the note record; it does not set Dirty on this
                // exam record.
                _noteRecord.Text = value;
            }
        }

        #endregion

        /// <summary>
        /// Load all the exams for the specified patient
        /// </summary>
        public static EntityCollection<PerioExamRecord> LoadAllForPatient(int patientId)
        {
            // Calls the overload below with a null connection.
            return LoadAllForPatient(null, patientId);
        }

        /// <summary>
        /// Load all the exams for the specified patient
        /// </summary>
        public static EntityCollection<PerioExamRecord> LoadAllForPatient(Rallato.Persist.Core.Connection con, int patientId)
        {
            // SELBY_PATID names the class-level filter "PatId = ?", and patientId fills its single
            // @PatId parameter, so every exam row stored for that patient is returned.
            return EntityCollection<PerioExamRecord>.LoadByFilter(con, SELBY_PATID, patientId);
        }
}
}

/*
 * Maps PeroMouth_dat rows, keyed by patient and date, and PrimPerm_dat rows to persistent objects.
 * A PerioRecord lazily pairs with one NotesPerioRecord from NotesPerio_dat whose NoteID holds the
 * patient id and whose Date matches. Its Delete, Update and Save first run the base operation on
 * its own row, and carry the text note along only when that succeeds. Changing either key of a
 * PerioRecord drops the cached note. DentitionRecord keeps, per patient and date, a mask of which
 * tooth places are primary, and sorts by that date.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Progress
{
	#region Patient PerioRecord
	[TableMapping("PeroMouth_dat"),
	DefineFilter("LoadPerioRecordsForPatient", "PatientId = ?", "@patientId")]
	public class PerioRecord: Persistent
	{
		int m_patientId;
		DateTime m_date;
		string m_providerId;
		short m_caseType,m_patientStatus,m_perioStatus;
		byte[] m_notes,m_examData;

		/// <summary>
		/// Cached note for this record's key. It is null until MiscNote or Delete first loads it,
		/// and is reset to null whenever PatientId or Date changes.
		/// </summary>
		NotesPerioRecord m_noteRecord;

		public PerioRecord()
		{
		}

		public PerioRecord(int patientId, DateTime date)
		{
			Load(patientId,date);
		}

		[KeyColumn, ColumnMapping("PatientId")]
		public int PatientId
		{
			get{ return m_patientId; }
			set
			{
				if (m_patientId != value)
				{
					// The cached note belongs to the old key. Dropping it makes later MiscNote
					// reads and writes, and the note handling in Update, load and use the note for
					// the new key instead.
					if(m_noteRecord != null)
					{
						m_noteRecord = null;
					}
					KeyValueChanged = true;
					Dirty = true;
					m_patientId = value; 
				}
			}
		}
		[KeyColumn, ColumnMapping("Date")]
		public DateTime Date
		{
			get{ return m_date; }
			set 
			{
				if (m_date != value)
				{
					if(m_noteRecord != null)
					{
						m_noteRecord = null;
					}
					KeyValueChanged = true;
					Dirty = true;
					m_date = value; 
				}
			}
		}
		[ColumnMapping("ProviderId")]
		public string ProviderId
		{
			get{ return m_providerId; }
			set
			{
				if (m_providerId != value)
				{
					Dirty = true;
					m_providerId = value;
				}
			}
		}
		[ColumnMapping("CaseType")]
		public short CaseType
		{
			get{ return m_caseType; }
			set
			{
				if (m_caseType != value)
				{
					Dirty = true;
					m_caseType = value;
				}
			}
		}		
		[ColumnMapping("PatientStatus")]
		public short PatientStatus
		{
			get{ return m_patientStatus; }
			set
			{
				if (m_patientStatus != value)
				{
					Dirty = true;
					m_patientStatus = value;
				}
			}
		}		
		[ColumnMapping("PerioStatus")]
		public short PerioStatus
		{
			get{ return m_perioStatus; }
			set
			{
				if (m_perioStatus != value)
				{
					Dirty = true;
					m_perioStatus = value;
				}
			}
		}		
		[ColumnMapping("Notes")]
		public byte[] Notes
		{
			get{ return m_notes; }
			set
			{
				if (m_notes != value)
				{
					Dirty = true;
					m_notes = value;
				}
			}
		}
		[ColumnMapping("ExamData")]
		public byte[] ExamData
		{
			get{ return m_examData; }
			set
			{
				if (m_examData != value)
				{
					Dirty = true;
					m_examData = value;
				}
			}
		}

		#region Notes References
		/// <summary>
		/// Rows of NotesPerio_dat. A PerioRecord stores its own PatientId as NoteId, so the pair
		/// (NoteId, Date) matches one PeroMouth_dat row.
		/// </summary>
		[TableMapping("NotesPerio_dat")]
		public class NotesPerioRecord : Persistent
		{
			int m_noteID;
			DateTime m_date;
			string m_text;

			public NotesPerioRecord()
			{
			}

			public NotesPerioRecord(int noteID, DateTime date)
			{
				Load(noteID, date);
			}

			[ColumnMapping("NoteID"), KeyColumn]
			public int NoteId
			{
				get{ return m_noteID;}
				set
				{
					if ( m_noteID != value)
					{
						KeyValueChanged = true;
						Dirty = true;
						m_noteID = value;
					}
				}
			}

			[ColumnMapping("Date"), KeyColumn]
			public DateTime Date
			{
				get{ return m_date;}
				set
				{
					if ( m_date != value)
					{
						KeyValueChanged = true;
						Dirty = true;
						m_date = value;
					}
				}
			}

			[ColumnMapping("Text")]
			public string Text
			{
				get{ return m_text; }
				set
				{
					if (m_text != value)
					{
						Dirty = true;
						m_text = value;
					}
				}
			}
			public static EntityCollection LoadAll()
			{
				// Opens a fresh connection and returns every row of the table, unfiltered.
				return new Manager().CreateConnection().GetEntities(typeof(NotesPerioRecord));
			}
		}
		#endregion

		/// <summary>
		/// Declared without override, this method and the Update and Save below hide the base
		/// methods. Their note handling therefore runs only when the call is made through a
		/// PerioRecord-typed reference.
		/// </summary>
		public bool Delete()
		{
			if(base.Delete()) //Delete PerioRecord
			{
				if(m_noteRecord == null) //If NotesPerio record not in entity cache
				{
					// Loads the note by (PatientId, Date) so it can be removed even if it was
					// never read. The code treats NoteId 0 as meaning no stored note row.
					m_noteRecord = new NotesPerioRecord(PatientId, Date);
				}

				if(m_noteRecord.NoteId != 0) //If NotesPerio record exists
				{
					m_noteRecord.Delete();
				}

				// The result reflects only the delete of this record's own row; the note delete's
				// outcome is not returned.
				return true;
			}
			return false;
		}

		public bool Update()
		{
			// Note changes are written only after this row updates, and only if the note was
			// loaded through MiscNote. Setting MiscNote does not itself mark this record Dirty.
			if(base.Update()) //Update PerioRecord
			{
				if(m_noteRecord != null) //NotesPerio not updated yet
				{
					if(m_noteRecord.NoteId != 0) //NoteId points to record in database
					{
						if(m_noteRecord.Text != null && m_noteRecord.Text.Length != 0) //Has text, not blank
						{
							m_noteRecord.Update();
						}
						else
						{
							// A note emptied to null or empty text is deleted rather than kept.
							// Resetting NoteId to 0 lets a later Update with new text insert it
							// again.
							if(m_noteRecord.Delete())
							{
								m_noteRecord.NoteId = 0;
							}
						}
					}
					else
					{
						if(m_noteRecord.Text != null && m_noteRecord.Text.Length != 0) //Don't insert into database if blank
						{
							// A new note takes its keys from this row. For example, PatientId 42
							// gives a note with NoteId 42 and this record's Date.
							m_noteRecord.NoteId = PatientId;
							m_noteRecord.Date = Date;
							if(!m_noteRecord.Save()) //Insert in Database
							{
								// If the insert fails, NoteId goes back to 0, so the next Update
								// tries the insert again.
								m_noteRecord.NoteId = 0;
							}
						}
					}
				}
				// True once this row is updated, whatever happened to the note.
				return true;
			}
			return false;
		}

		public bool Save()
		{
			if(base.Save()) //Save PerioRecord
			{
				// Only a note with non-empty text is inserted, with keys copied from this row. The
				// note's Save result is not checked.
				if(m_noteRecord != null && m_noteRecord.Text != null && m_noteRecord.Text.Length != 0)
				{
					m_noteRecord.NoteId = PatientId;
					m_noteRecord.Date = Date;
					m_noteRecord.Save();
				}
				return true;
			}
			return false;
		}

		public string MiscNote
		{
			get
			{
				// The first access loads the note for the current key. Reads and writes then use
				// that cached object until a key changes.
				if(m_noteRecord == null)
				{
					m_noteRecord = new NotesPerioRecord(PatientId, Date);
				}
				return m_noteRecord.Text;
			}
			set
			{
				if(m_noteRecord == null)
				{
					m_noteRecord = new NotesPerioRecord(PatientId, Date);
				}
				m_noteRecord.Text = value;
			}
		}

		public static EntityCollection LoadAllForPatient(int patientId)
		{
			return LoadAllForPatient(null, patientId);
		}
		public static EntityCollection LoadAllForPatient(Connection con, int patientId)
		{
			// Without a connection, a new Manager and connection are made. The filter matches
			// PatientId and returns every stored date for that patient.
			if (con == null)
			{
				Manager mgr = new Manager();
				con = mgr.CreateConnection();
			}
			return con.GetEntities(typeof(PerioRecord), "LoadPerioRecordsForPatient", patientId); 
		}
	}
	#endregion

	#region Patient Dentition
	/// <summary>
	/// The filter returns the patient's rows ordered by ToothNumber; use CompareTo to order them by
	/// date instead.
	/// </summary>
	[TableMapping("PrimPerm_dat"),
	DefineFilter("LoadForSpecificPatient", "PatId = ? Order BY ToothNumber", "@patientId")]

	public class DentitionRecord : Persistent, IComparable<DentitionRecord>
	{
		int m_patId;
		int m_primPermKey;
		DateTime m_date;
		bool m_history;
		short m_toothNumber;

		public DentitionRecord()
		{
		}

		/// <summary>
		/// Values go through the property setters, which mark the record Dirty. Date always
		/// receives the current time, which differs from the field default, so a new record is
		/// dirty even for patient 0 and tooth 0.
		/// </summary>
		public DentitionRecord(int patientId, short toothNumber)
		{
			PatientId = patientId;
			ToothPosition = toothNumber;
			Date = DateTime.Now;
		}

		[ColumnMapping("PatId")]
		public int PatientId
		{
			get{ return m_patId; }
			set
			{
				if (m_patId != value)
				{
					Dirty = true;
					m_patId = value;
				}
			}
		}

		[AutoNumber, ColumnMapping("PrimPermKey")]
		public int PrimPermKey
		{
			get{ return m_primPermKey; }
			set
			{
				if (m_primPermKey != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_primPermKey = value;
				}
			}
		}

		[ColumnMapping("Date")]
		public DateTime Date
		{
			get{ return m_date; }
			set
			{
				if (m_date != value)
				{
					Dirty = true;
					m_date = value;
				}
			}
		}

		[ColumnMapping("History")]
		public bool History
		{
			get{ return m_history; }
			set
			{
				if (m_history != value)
				{
					Dirty = true;
					m_history = value;
				}
			}
		}

		[ColumnMapping("ToothNumber")]
		public short ToothPosition
		{
			get{ return m_toothNumber;}
			set
			{
				if (m_toothNumber != value)
				{
					Dirty = true;
					m_toothNumber = value;
				}
			}
		}
		/// <summary>
		/// The dentition of the 32 tooth places as of Date: bit (place - 1) is set where the
		/// primary tooth stands.
		/// </summary>
		[ColumnMapping("PrimaryMask")]
		public int PrimaryMask
		{
			get { return m_primaryMask; }
			set
			{
				if (m_primaryMask != value)
				{
					Dirty = true;
					m_primaryMask = value;
				}
			}
		}
		int m_primaryMask;

		/// <summary>The date the dentition took effect (the Date column).</summary>
		public DateTime ChangeDate
		{
			get { return Date; }
			set { Date = value; }
		}

		public Rallato.Common.Mouth.EDentitionState GetDentitionState(Rallato.Common.Mouth.EToothPosition toothPosition)
		{
			// Example: a position whose value is 3 tests bit 1 << 2 = 4. A mask of 4 gives
			// Primary; a mask of 0 gives Permanent.
			return (m_primaryMask & (1 << ((int)toothPosition - 1))) != 0
				? Rallato.Common.Mouth.EDentitionState.Primary : Rallato.Common.Mouth.EDentitionState.Permanent;
		}

		public void SetDentitionState(Rallato.Common.Mouth.EToothPosition toothPosition, Rallato.Common.Mouth.EDentitionState state)
		{
			int bit = 1 << ((int)toothPosition - 1);
			// The value goes through PrimaryMask, so Dirty is set only when the bit actually
			// flips. Example: with mask 4, setting position value 3 to Permanent gives 4 & ~4 = 0.
			PrimaryMask = state == Rallato.Common.Mouth.EDentitionState.Primary ? (m_primaryMask | bit) : (m_primaryMask & ~bit);
		}

		/// <summary>
		/// A new, unsaved record for the patient with every place permanent, dated now.
		/// </summary>
		public static DentitionRecord GetStdDentitionRecord(int patientId)
		{
			// Tooth number 0 comes from the argument, and the zero mask from the field default.
			return new DentitionRecord(patientId, 0);
		}

		/// <summary>Records sort by the date the dentition took effect.</summary>
		public int CompareTo(DentitionRecord other)
		{
			// A null other sorts first. Equal dates compare as 0.
			return other == null ? 1 : ChangeDate.CompareTo(other.ChangeDate);
		}

		public static EntityCollection<DentitionRecord> LoadAllForPatient(int patientId)
		{
			return LoadAllForPatient(null, patientId);
		}
		public static EntityCollection<DentitionRecord> LoadAllForPatient(Connection con, int patientId)
		{
			if (con == null)
			{
				Manager mgr = new Manager();
				con = mgr.CreateConnection();
			}
			// The generic overload returns typed DentitionRecord entries, in the filter's
			// ToothNumber order.
			return con.GetEntities<DentitionRecord>("LoadForSpecificPatient", patientId); 
		}
	}
		#endregion
}

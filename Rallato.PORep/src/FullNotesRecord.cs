namespace Rallato.PORep
{
	using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;

	/// <summary>
	/// A note of any type (NoteType: 4 a procedure code note, 66 a patient medical alert note, 68 program settings, ...) keyed by the id of what it belongs to.
	/// </summary>
	[TableMapping("FullNotes")]
	public class FullNotesRecord : Persistent
	{
		private short m_notetype;
		private int m_noteid;
		private DateTime m_notedate;
		private string m_notetext = string.Empty;

		public FullNotesRecord()
		{
		}

		public FullNotesRecord(byte noteType, int noteId)
		{
			Load((short)noteType, noteId);
		}

		[ColumnMapping("NoteType"), KeyColumn]
		public short Notetype
		{
			get { return m_notetype; }
			set { if (m_notetype != value) { KeyValueChanged = true; Dirty = true; m_notetype = value; } }
		}

		[ColumnMapping("NoteId"), KeyColumn]
		public int Noteid
		{
			get { return m_noteid; }
			set { if (m_noteid != value) { KeyValueChanged = true; Dirty = true; m_noteid = value; } }
		}

		[ColumnMapping("NoteDate")]
		public DateTime Notedate
		{
			get { return m_notedate; }
			set { if (m_notedate != value) { Dirty = true; m_notedate = value; } }
		}

		[ColumnMapping("NoteText")]
		public string Notetext
		{
			get { return m_notetext; }
			set { if (m_notetext != value) { Dirty = true; m_notetext = value; } }
		}

		/// <summary>
		/// The note of an appointment, or an empty string.
		/// </summary>
		public static string GetNoteForAppt(int appointmentId)
		{
			FullNotesRecord note = new FullNotesRecord();
			return note.Load(APPOINTMENT_NOTE, appointmentId) ? note.Notetext : string.Empty;
		}

		private const short APPOINTMENT_NOTE = 3;
	}
}

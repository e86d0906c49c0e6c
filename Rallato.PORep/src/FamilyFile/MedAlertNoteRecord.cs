namespace Rallato.PORep.FamilyFile
{
	using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;

	/// <summary>
	/// The medical alert note of a patient (note type 66, keyed by the patient id).
	/// </summary>
	[TableMapping("FullNotes")]
	[ConstantColumnParameter("NoteType", (short)66)]
	public class MedAlertNoteRecord : Persistent
	{
		private int m_noteId;
		private string m_noteText = string.Empty;

		public MedAlertNoteRecord()
		{
		}

		/// <summary>
		/// Loads the patient's note; a patient without one gets an empty note for patientId, which
		/// Insert adds.
		/// </summary>
		public MedAlertNoteRecord(int patientId)
		{
			if (!Load(patientId))
				m_noteId = patientId;
		}

		[ColumnMapping("NoteId"), KeyColumn]
		public int NoteId
		{
			get { return m_noteId; }
			set { if (m_noteId != value) { KeyValueChanged = true; Dirty = true; m_noteId = value; } }
		}

		[ColumnMapping("NoteText")]
		public string NoteText
		{
			get { return m_noteText; }
			set { if (m_noteText != value) { Dirty = true; m_noteText = value; } }
		}
	}
}

namespace Rallato.PORep.TreatmentPlan
{
	using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;

	/// <summary>
	/// The text of a treatment-case note template, keyed by the template's note id.
	/// </summary>
	[TableMapping("NotesTxTemplate_dat")]
	public class NotesTxTemplateRecord : Persistent
	{
		private int m_noteID;
		private string m_text = string.Empty;

		public NotesTxTemplateRecord()
		{
		}

		/// <summary>
		/// Loads the template text; a template with no text yet keeps noteId, so Save adds it.
		/// </summary>
		public NotesTxTemplateRecord(int noteId)
		{
			if (!Load(noteId))
				m_noteID = noteId;
		}

		[ColumnMapping("NoteId"), KeyColumn]
		public int NoteID
		{
			get { return m_noteID; }
			set { if (m_noteID != value) { KeyValueChanged = true; Dirty = true; m_noteID = value; } }
		}

		[ColumnMapping("Text")]
		public string Text
		{
			get { return m_text; }
			set { if (m_text != value) { Dirty = true; m_text = value; } }
		}
	}
}

/*
 * Maps one row of the ClinicalNote table: a patient's note text with its provider, visit date,
 * creation, change and lock times, and signature. The key constructor loads a single note, and
 * LoadAllForPatient returns every note of a patient through the LoadByPatient filter. NoteIsLocked
 * works out the lock state from the lock date and signature fields.
 */
namespace Rallato.PORep.Progress
{
	using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;
	using IConnection = Rallato.Persist.Common.IConnection;

	/// <summary>
	/// A clinical note of a patient by a provider. Signing it (SignatureId) locks it.
	/// </summary>
	[TableMapping("ClinicalNote")]
	[DefineFilter("LoadByPatient", "PatId = ?", "@PatId")]
	public class ClinicalNoteRecord : Persistent
	{
		private int m_key;
		private int m_patientId;
		private string m_providerId = string.Empty;
		private DateTime m_entryDate;
		private DateTime m_createDate;
		private DateTime m_modifiedDate;
		/// <summary>
		/// DateTime.MinValue, the field's default, stands for no lock time; NoteIsLocked relies on
		/// this.
		/// </summary>
		private DateTime m_lockedDate;
		private int m_signatureId;
		private string m_text = string.Empty;

		public ClinicalNoteRecord()
		{
		}

		public ClinicalNoteRecord(int key)
		{
			Load(key);
		}

		[ColumnMapping("CNotesId"), AutoNumber]
		public int Key
		{
			get { return m_key; }
			set { if (m_key != value) { KeyValueChanged = true; Dirty = true; m_key = value; } }
		}

		[ColumnMapping("PatId")]
		public int PatientId
		{
			get { return m_patientId; }
			set { if (m_patientId != value) { Dirty = true; m_patientId = value; } }
		}

		[ColumnMapping("ProvId")]
		public string ProviderId
		{
			get { return m_providerId; }
			set { if (m_providerId != value) { Dirty = true; m_providerId = value; } }
		}

		/// <summary>
		/// The date the note is about (the visit).
		/// </summary>
		[ColumnMapping("EntryDateTime")]
		public DateTime EntryDate
		{
			get { return m_entryDate; }
			set { if (m_entryDate != value) { Dirty = true; m_entryDate = value; } }
		}

		[ColumnMapping("CreateDateTime")]
		public DateTime CreateDate
		{
			get { return m_createDate; }
			set { if (m_createDate != value) { Dirty = true; m_createDate = value; } }
		}

		[ColumnMapping("ModifiedDateTime")]
		public DateTime ModifiedDate
		{
			get { return m_modifiedDate; }
			set { if (m_modifiedDate != value) { Dirty = true; m_modifiedDate = value; } }
		}

		[ColumnMapping("LockedDateTime")]
		public DateTime LockedDate
		{
			get { return m_lockedDate; }
			set { if (m_lockedDate != value) { Dirty = true; m_lockedDate = value; } }
		}

		[ColumnMapping("SignatureId")]
		public int SignatureId
		{
			get { return m_signatureId; }
			set { if (m_signatureId != value) { Dirty = true; m_signatureId = value; } }
		}

		[ColumnMapping("NoteText")]
		public string Text
		{
			get { return m_text; }
			set { if (m_text != value) { Dirty = true; m_text = value; } }
		}

		/// <summary>
		/// A note is locked once it has been signed (its locked date is set).
		/// </summary>
		public bool NoteIsLocked
		{
			// Either sign is enough. A nonzero SignatureId locks the note even while LockedDate is
			// still MinValue, and a set LockedDate locks it even with SignatureId 0.
			get { return m_lockedDate != DateTime.MinValue || m_signatureId != 0; }
		}

		public static EntityCollection LoadAllForPatient(IConnection con, int patientId)
		{
			// Only a Connection instance is used as given; any other IConnection, like null, is
			// replaced by a new connection from Manager.
			return ((con as Connection) ?? Manager.GetNewConnection()).GetEntities(typeof(ClinicalNoteRecord), "LoadByPatient", patientId);
		}
	}
}

namespace Rallato.PORep
{
	using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;

	/// <summary>The kind of an office journal entry (the contact type stored with it).</summary>
	public enum EOfficeJournalTypes
	{
		eGENERALC = 1
	}

	/// <summary>
	/// An entry of the office journal: a contact with a patient, a referral or a provider on a day
	/// and time, with its title and text (what admin.p_sp_addpatientofficejournal writes).
	/// </summary>
	[TableMapping("OfficeJournal")]
	public class ContactRecord : Persistent
	{
		private int m_journalId;
		private int m_patId;
		private int m_referralId;
		private EOfficeJournalTypes m_contactType;
		private string m_providerId = string.Empty;
		private DateTime m_date;
		private int m_contactTime;
		private string m_title = string.Empty;
		private string m_data = string.Empty;

		[ColumnMapping("JournalId"), AutoNumber]
		public int JournalId
		{
			get { return m_journalId; }
			set { if (m_journalId != value) { KeyValueChanged = true; Dirty = true; m_journalId = value; } }
		}

		[ColumnMapping("PatId")]
		public int PatId
		{
			get { return m_patId; }
			set { if (m_patId != value) { Dirty = true; m_patId = value; } }
		}

		[ColumnMapping("RefId")]
		public int ReferralId
		{
			get { return m_referralId; }
			set { if (m_referralId != value) { Dirty = true; m_referralId = value; } }
		}

		[ColumnMapping("ContactType")]
		public EOfficeJournalTypes ContactType
		{
			get { return m_contactType; }
			set { if (m_contactType != value) { Dirty = true; m_contactType = value; } }
		}

		[ColumnMapping("ProvId")]
		public string ProviderId
		{
			get { return m_providerId; }
			set { if (m_providerId != value) { Dirty = true; m_providerId = value; } }
		}

		[ColumnMapping("ContactDate")]
		public DateTime Date
		{
			get { return m_date; }
			set { if (m_date != value) { Dirty = true; m_date = value; } }
		}

		/// <summary>The time of day in milliseconds, as the journal stores it.</summary>
		[ColumnMapping("ContactTime")]
		public int ContactTime
		{
			get { return m_contactTime; }
			set { if (m_contactTime != value) { Dirty = true; m_contactTime = value; } }
		}

		public TimeSpan TimeOfDay
		{
			get { return TimeSpan.FromMilliseconds(m_contactTime); }
			set { ContactTime = (int)value.TotalMilliseconds; }
		}

		[ColumnMapping("Description")]
		public string Title
		{
			get { return m_title; }
			set { if (m_title != value) { Dirty = true; m_title = value; } }
		}

		[ColumnMapping("NoteText")]
		public string Data
		{
			get { return m_data; }
			set { if (m_data != value) { Dirty = true; m_data = value; } }
		}
	}
}

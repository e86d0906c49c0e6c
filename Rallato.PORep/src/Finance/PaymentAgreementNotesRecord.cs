/*
 * Maps rows of AgreementNotes_dat keyed by NoteId and NoteDate together, and finds a guarantor's
 * note for one calendar day through the ForGuarantorOnDay filter. Every setter flags Dirty only
 * when the value changes.
 */
namespace Rallato.PORep.Finance
{
	using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;

	/// <summary>
	/// A dated note on a guarantor's payment agreement (Noteid is the guarantor id), one per day.
	/// </summary>
	[TableMapping("AgreementNotes_dat")]
	[DefineFilter("ForGuarantorOnDay", "NoteId = ? AND NoteDate >= ? AND NoteDate < ?", "@NoteId", "@From", "@To")]
	public class PaymentAgreementNotesRecord : Persistent
	{
		private int m_noteid;
		private DateTime m_notedate;
		private byte m_notetype;
		/// <summary>
		/// Starts empty rather than null, so a new record's Notetext reads as an empty string.
		/// </summary>
		private string m_notetext = string.Empty;

		public PaymentAgreementNotesRecord()
		{
		}

		[ColumnMapping("NoteId"), KeyColumn]
		public int Noteid
		{
			get { return m_noteid; }
			set { if (m_noteid != value) { KeyValueChanged = true; Dirty = true; m_noteid = value; } }
		}

		[ColumnMapping("NoteDate"), KeyColumn]
		public DateTime Notedate
		{
			get { return m_notedate; }
			set { if (m_notedate != value) { KeyValueChanged = true; Dirty = true; m_notedate = value; } }
		}

		[ColumnMapping("NoteType")]
		public byte Notetype
		{
			get { return m_notetype; }
			set { if (m_notetype != value) { Dirty = true; m_notetype = value; } }
		}

		[ColumnMapping("NoteText")]
		public string Notetext
		{
			get { return m_notetext; }
			set { if (m_notetext != value) { Dirty = true; m_notetext = value; } }
		}

		/// <summary>
		/// The guarantor's note of the day of date, or null.
		/// </summary>
		public static PaymentAgreementNotesRecord GetPmtAgreementNoteForGuar(int guarId, DateTime date)
		{
			// date.Date drops the time, so 15:30 on a day gives the range from that midnight up to
			// the next; the always-true predicate makes Find take the first row returned.
			return EntityCollection<PaymentAgreementNotesRecord>.LoadByFilter("ForGuarantorOnDay", guarId, date.Date, date.Date.AddDays(1)).Find(n => true);
		}
	}
}

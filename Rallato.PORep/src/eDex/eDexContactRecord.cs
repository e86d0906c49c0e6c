/*
 * Maps a row of eDexContact_dat to one contact and implements the empty IRallatoContact interface.
 * Addresses and Phones are plain strings here; this class neither parses nor checks what they
 * contain. The ByCategoryId filter lets GetContactsByCategoryID load every contact of one category
 * in a single query. Each setter raises the inherited Dirty flag only on a real change, and the
 * AutoNumber key ContactID also raises KeyValueChanged.
 */
namespace Rallato.PORep.eDex
{
	using System;
	using Rallato.Common.eDexEntities;
	using Rallato.Persist;
	using Rallato.Persist.Core;
	using IConnection = Rallato.Persist.Common.IConnection;

	/// <summary>
	/// A contact of the contact list: name, company and web address, its category, its addresses
	/// and phone numbers (each kept as XML text), e-mail, location note and medical specialty.
	/// </summary>
	[TableMapping("eDexContact_dat")]
	[DefineFilter("ByCategoryId", "ContactCategoryID = ?", "@ContactCategoryID")]
	public class eDexContactRecord : Persistent, IRallatoContact
	{
		private int m_contactID;
		private string m_contactName = string.Empty;
		private string m_companyName = string.Empty;
		private string m_url = string.Empty;
		/// <summary>
		/// Holds a category id; this is the value the ByCategoryId filter matches.
		/// </summary>
		private int m_contactCategoryID;
		private string m_addresses = string.Empty;
		private string m_phones = string.Empty;
		private string m_email = string.Empty;
		private string m_locationNote = string.Empty;
		/// <summary>
		/// MedicalSpecialtyId and MedicalSpecialtyStr are stored separately; setting one never
		/// updates the other.
		/// </summary>
		private int m_medicalSpecialtyId;
		private string m_medicalSpecialtyStr = string.Empty;
		/// <summary>
		/// Unlike RecurringTaskRecord, this class has no Insert or Update override that stamps this
		/// time, so it changes only when it is set.
		/// </summary>
		private DateTime m_autoModifiedTime;

		public eDexContactRecord()
		{
		}

		public eDexContactRecord(int contactId)
		{
			// The result of Load is not checked, and contactId is not stored here when Load
			// returns false.
			Load(contactId);
		}

		[ColumnMapping("ContactID"), AutoNumber]
		public int ContactID
		{
			get { return m_contactID; }
			set { if (m_contactID != value) { KeyValueChanged = true; Dirty = true; m_contactID = value; } }
		}

		[ColumnMapping("ContactName")]
		public string ContactName
		{
			get { return m_contactName; }
			set { if (m_contactName != value) { Dirty = true; m_contactName = value; } }
		}

		[ColumnMapping("CompanyName")]
		public string CompanyName
		{
			get { return m_companyName; }
			set { if (m_companyName != value) { Dirty = true; m_companyName = value; } }
		}

		[ColumnMapping("Url")]
		public string Url
		{
			get { return m_url; }
			set { if (m_url != value) { Dirty = true; m_url = value; } }
		}

		[ColumnMapping("ContactCategoryID")]
		public int ContactCategoryID
		{
			get { return m_contactCategoryID; }
			set { if (m_contactCategoryID != value) { Dirty = true; m_contactCategoryID = value; } }
		}

		[ColumnMapping("Addresses")]
		public string Addresses
		{
			get { return m_addresses; }
			set { if (m_addresses != value) { Dirty = true; m_addresses = value; } }
		}

		[ColumnMapping("Phones")]
		public string Phones
		{
			get { return m_phones; }
			set { if (m_phones != value) { Dirty = true; m_phones = value; } }
		}

		[ColumnMapping("Email")]
		public string Email
		{
			get { return m_email; }
			set { if (m_email != value) { Dirty = true; m_email = value; } }
		}

		[ColumnMapping("LocationNote")]
		public string LocationNote
		{
			get { return m_locationNote; }
			set { if (m_locationNote != value) { Dirty = true; m_locationNote = value; } }
		}

		[ColumnMapping("MedicalSpecialtyId")]
		public int MedicalSpecialtyId
		{
			get { return m_medicalSpecialtyId; }
			set { if (m_medicalSpecialtyId != value) { Dirty = true; m_medicalSpecialtyId = value; } }
		}

		[ColumnMapping("MedicalSpecialtyStr")]
		public string MedicalSpecialtyStr
		{
			get { return m_medicalSpecialtyStr; }
			set { if (m_medicalSpecialtyStr != value) { Dirty = true; m_medicalSpecialtyStr = value; } }
		}

		[ColumnMapping("AutoModifiedTime")]
		public DateTime AutoModifiedTime
		{
			get { return m_autoModifiedTime; }
			set { if (m_autoModifiedTime != value) { Dirty = true; m_autoModifiedTime = value; } }
		}

		/// <summary>The contacts of a category, through con or a new connection when con is null.</summary>
		public static EntityCollection<eDexContactRecord> GetContactsByCategoryID(int contactCategoryID, IConnection con)
		{
			// The category id fills the single parameter of the ByCategoryId filter, and con is
			// passed straight to LoadByFilter.
			return EntityCollection<eDexContactRecord>.LoadByFilter(con, "ByCategoryId", contactCategoryID);
		}
	}
}

/*
 * Maps rows of Referral_dat to a referral entity, a person or non-person source with name, contact
 * and gratuity columns. Referrals can be loaded all at once or by a name range narrowed by Type.
 * Each setter compares before assigning and sets Dirty only on a real change, and the ReferralId
 * key also sets KeyValueChanged. Two properties expose a value in another form than it is kept in:
 * IsNonPerson is a boolean view of NonPersonFlag, and UseEmail is a short backed by a bool. The
 * name columns carry ad hoc range tags, and the range loader builds its filter from this type
 * through AdhocFilterGenerator.
 */
using System;
using System.Data.SqlClient;
using Rallato.Common;
using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.Common.Referral;
using Rallato.Common.Utilities;

namespace Rallato.PORep.Referral
{
	[TableMapping("Referral_dat")]
	[AdHocFilter()]
	public class ReferralRecord : Persistent
	{
		#region Constructor

		public ReferralRecord (){}
		public ReferralRecord(int referralId)
		{
			// Fills the entity from the row keyed by referralId through the base Load.
			base.Load(referralId);
		}
		#endregion

		#region Public Properties

		[ColumnMapping("Type")]
        public EReferralType Type
		{
			get {return m_type;}
			set {
				if (m_type != value) {
					Dirty = true; 
					m_type = value;
				}
			}
		}
	
		[ColumnMapping("ReferralId")]
		[AutoNumber()]
		public int ReferralId
		{
			get {return m_referralId;}
			set {
				if (m_referralId != value) {
                    // Only a real change to the key sets KeyValueChanged and Dirty, so reassigning
                    // the same id leaves the entity untouched.
                    base.KeyValueChanged = true;  // this is a key column so we need to set this so the update wont bomb if there is no such record already in the Db.
					Dirty = true; 
					m_referralId = value;
				}
			}
		}
		
		/// <summary>
		/// The second ColumnMapping argument tags this column for ad hoc name-range filtering; the
		/// first and middle name columns each carry a tag of their own.
		/// </summary>
		[ColumnMapping("LastName", EAdhocRangeColumn.eAdhocLastname)]
		public string LastName
		{
			get {return m_lastName;}
			set {
				if (m_lastName != value) {
					Dirty = true; 
					m_lastName = value;
				}
			}
		}

		[ColumnMapping("FirstName", EAdhocRangeColumn.eAdhocFirstname)]
		public string FirstName
		{
			get {return m_firstName;}
			set {
				if (m_firstName != value) {
					Dirty = true; 
					m_firstName = value;
				}
			}
		}

		[ColumnMapping("MI", EAdhocRangeColumn.eAdhocMiddlename)]
		public string MiddleName
		{
			get {return m_mI;}
			set {
				if (m_mI != value) {
					Dirty = true; 
					m_mI = value;
				}
			}
		}
		
		[ColumnMapping("SpecialtyId")]
		public short SpecialtyId
		{
			get {return m_specialtyId;}
			set {
				if (m_specialtyId != value) {
					Dirty = true; 
					m_specialtyId = value;
				}
			}
		}
		
		[ColumnMapping("Salutation")]
		public string Salutation
		{
			get {return m_salutation;}
			set {
				if (m_salutation != value) {
					Dirty = true; 
					m_salutation = value;
				}
			}
		}

		[ColumnMapping("Title")]
		public string Title
		{
			get {return m_title;}
			set {
				if (m_title != value) {
					Dirty = true; 
					m_title = value;
				}
			}
		}
		
		[ColumnMapping("AddressId")]
		public int AddressId
		{
			get {return m_addressId;}
			set {
				if (m_addressId != value) {
					Dirty = true; 
					m_addressId = value;
				}
			}
		}
		
		[ColumnMapping("LastGratDate")]
		public DateTime LastGratuityDate
		{
			get {return m_lastGratDate;}
			set {
				if (m_lastGratDate != value) {
					Dirty = true; 
					m_lastGratDate = value;
				}
			}
		}
		
		[ColumnMapping("Grat")]
		public string Gratuity
		{
			get {return m_grat;}
			set {
				if (m_grat != value) {
					Dirty = true; 
					m_grat = value;
				}
			}
		}
	
		[ColumnMapping("Email")]
		public string EmailAddress
		{
			get {return m_email;}
			set {
				if (m_email != value) {
					Dirty = true; 
					m_email = value;
				}
			}
		}
		
		[ColumnMapping("Fax")]
		public string Fax
		{
			get {return m_fax;}
			set {
				if (m_fax != value) {
					Dirty = true; 
					m_fax = value;
				}
			}
		}
		
		[ColumnMapping("OtherPhone")]
		public string OtherPhone
		{
			get {return m_otherPhone;}
			set {
				if (m_otherPhone != value) {
					Dirty = true; 
					m_otherPhone = value;
				}
			}
		}
		
		/// <summary>The referral is an office or other source, not a person (NonPersonFlag 1).</summary>
		public bool IsNonPerson
		{
			// Any nonzero flag reads as non-person; writing true stores 1 and false stores 0,
			// going through NonPersonFlag so Dirty is set only on a change. Example: a stored flag
			// of 2 reads as true, and writing true then changes it to 1 and marks the entity
			// dirty.
			get { return NonPersonFlag != 0; }
			set { NonPersonFlag = (short)(value ? 1 : 0); }
		}

		[ColumnMapping("NonPersonFlag")]
		public short NonPersonFlag
		{
			get {return m_nonPersonFlag;}
			set {
				if (m_nonPersonFlag != value) {
					Dirty = true; 
					m_nonPersonFlag = value;
				}
			}
		}
		
		[ColumnMapping("SecEmail")]
		public string SecondaryEmailAddress
		{
			get {return m_secEmail;}
			set {
				if (m_secEmail != value) {
					Dirty = true; 
					m_secEmail = value;
				}
			}
		}
		
		[ColumnMapping("ContactId")]
		public string ContactId
		{
			get {return m_contactId;}
			set {
				if (m_contactId != value) {
					Dirty = true; 
					m_contactId = value;
				}
			}
		}
		
		[ColumnMapping("SendEmail")]
		public short SendEmail
		{
			get {return m_sendEmail;}
			set {
				if (m_sendEmail != value) {
					Dirty = true; 
					m_sendEmail = value;
				}
			}
		}
		
		[ColumnMapping("UseEmail")]
		public short UseEmail
		{
			get 
			{
				// The bool field is exposed as 1 or 0 for the short column.
				if (m_useEmail)
					return 1;
				return 0;
			}
			set {
				// Compares against the normalized getter, and any nonzero value stores true;
				// writing 0 while the field is true clears it and sets Dirty, while writing 1 when
				// it is already true does nothing.
				if (UseEmail != value) {
					Dirty = true; 
					if (value == 0)
						m_useEmail = false;
					else
						m_useEmail = true;
				}
			}
		}

		#region Data Members
		private	EReferralType		m_type;
		private	int		m_referralId;
		private	string		m_lastName;
		private	string		m_firstName;
		private	string		m_mI;
		private	short		m_specialtyId;
		private	string		m_salutation;
		private	string		m_title;
		private	int		m_addressId;
		private	DateTime	m_lastGratDate;
		private	string		m_grat;
		private	string		m_email;
		private	string		m_fax;
		private	string		m_otherPhone;
		private	short		m_nonPersonFlag;
		private	string		m_secEmail;
		private	string		m_contactId;
		private	short		m_sendEmail;
		/// <summary>
		/// Backing for UseEmail; because it is a bool, only whether the column was zero or nonzero
		/// is kept, not its exact value.
		/// </summary>
		private	bool		m_useEmail;
		#endregion

		#endregion

		#region Static (Factory)
		public static EntityCollection LoadAll() 
		{
			// Loads every referral row, with no filter, over a new connection.
			Manager m = new Manager ();
			Connection c = m.CreateConnection ();
			return c.GetEntities(typeof (ReferralRecord));
		}

		public static EntityCollection LoadByLFMNameRangeAndType(string rangeStart, string rangeEnd, bool toReferral)
		{
            EntityCollection resultCollection = null;
            Manager m = new Manager();
            Connection c = m.CreateConnection();

            // The generator builds the name-range filter text for this type from rangeStart and
            // rangeEnd.
            AddhocFilterItems filter = AdhocFilterGenerator.GenerateAdhocFilter_Name_LFM(typeof(ReferralRecord), rangeStart, rangeEnd);
			// Appends a raw Type condition to the generated filter string, Type = 2 when
			// toReferral is true and Type = 1 otherwise, so the range query returns only one kind
			// of referral.
			if (toReferral)
				filter.AddHocFilter += " And Type = 2";
			else
				filter.AddHocFilter += " And Type = 1";

            // Runs the combined ad hoc filter on the new connection and returns its result
            // directly.
            resultCollection = c.GetEntitiesAdHoc(typeof(ReferralRecord), filter);
            return resultCollection;
		}
		#endregion
	}
}

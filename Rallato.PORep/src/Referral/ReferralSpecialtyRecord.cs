/*
 * Maps rows of DefReferralSpec_dat onto a Persistent entity keyed by the short DefId column,
 * holding an X12 code and a description. Each setter changes the field and marks the record dirty
 * only when the new value differs. LoadAll opens a new connection on each call and fetches every
 * row.
 */
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Referral
{
	/// <summary>
	/// Serves as the data access object for the DefReferralSpec_dat table.
	/// Specifies a specialist class for use with prescriptions and referrals
	/// </summary>
	[TableMapping("DefReferralSpec_dat")]
	public class ReferralSpecialtyRecord : Persistent
	{
		private short   m_referralId;
		private string  m_x12Code;
		private string  m_description;

		public ReferralSpecialtyRecord()
		{}

		public ReferralSpecialtyRecord(short referralId)
		{
			Load(referralId);
		}

		[ColumnMapping("DefId")]
		[KeyColumn]
		public short ReferralId
		{
			get { return m_referralId;}
			set
			{
				// Comparing first means that assigning the current key again leaves both
				// KeyValueChanged and Dirty untouched.
				if (m_referralId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_referralId = value;
				}
			}
		}

		[ColumnMapping ("X12Code")]
		public string X12Code
		{
			get { return m_x12Code; }
			set
			{
				if (m_x12Code != value)
				{
					Dirty = true;
					m_x12Code = value;
				}
			}
		}

		[ColumnMapping ("Description")]
		public string Description
		{
			get { return m_description; }
			set
			{
				if (m_description != value)
				{
					Dirty = true;
					m_description = value;
				}
			}
		}

		public static Rallato.Persist.EntityCollection LoadAll()
		{
			Manager manager = new Manager();
			Connection con = manager.CreateConnection();
			// No filter name is passed, so the whole table comes back in one collection.
			return con.GetEntities(typeof (ReferralSpecialtyRecord));
		}
	}
}

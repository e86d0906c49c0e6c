/*
 * Maps rows of Clminf_dat, each tying a claim-info id to a referral id, a referral id number and
 * that number's type. The type is held once as a short and read through two enum-typed properties:
 * RefIdType for the column, and RefIdNumberType as a second view that writes through RefIdType.
 * Setters mark Dirty only on a real change, and the auto-numbered key also sets KeyValueChanged.
 * Records load by key on the default or a given connection, or all at once through LoadAll.
 */
namespace Rallato.PORep.Claims
{
	using Persist;
	using Persist.InterFaces;
	using Persist.Core;
	using Common;
	using Common.Referral;

	/// <summary>
	/// Summary description for ClmInfoRecord.
	/// </summary>
	[TableMapping("Clminf_dat")]
	public class ClmInfoRecord : Persistent
	{
		private int m_claimInfId;
		private int m_referralId;
		private short m_refIdType;
		private string m_refIdNumber;

		#region ClmInfo Record Constructor(s)
		public ClmInfoRecord()
		{
		}
	
		public ClmInfoRecord(int claimInfId)
		{
			this.Load(claimInfId);
		}

		public ClmInfoRecord(int claimInfId, Rallato.Persist.Common.IConnection con)
		{
			// Loads on the caller's connection instead of a new one.
			this.Load<ClmInfoRecord>(claimInfId, con);
		}
		#endregion //ClmInfo Record Constructor(s)

		#region Columns
		[ColumnMapping("ClaimInfId"), AutoNumber()]
		public int ClaimInfId
		{
			get{return m_claimInfId;}
			set
			{
				if(m_claimInfId != value)
				{
					this.KeyValueChanged = true;
					this.Dirty = true;
					m_claimInfId = value;
				}
			}
		}

		[ColumnMapping("ReferralId")]
		public int ReferralId
		{
			get{return m_referralId;}
			set
			{
				if(m_referralId != value)
				{
					this.Dirty = true;
					m_referralId = value;
				}
			}
		}

		/// <summary>
		/// Stored as a short in the column and exposed as EReferralType; the cast in each direction
		/// keeps the two in step.
		/// </summary>
		/// <summary>The kind of the referral id number (the RefIdType column).</summary>
		public Rallato.Common.Referral.EReferralIdNumberType RefIdNumberType
		{
			get { return (Rallato.Common.Referral.EReferralIdNumberType)m_refIdType; }
			// Goes through the RefIdType setter, so its change check and Dirty flag apply here
			// too; the value travels as its underlying short, so 2 stays 2.
			set { RefIdType = (EReferralType)(short)value; }
		}

		[ColumnMapping("RefIdType")]
		public EReferralType RefIdType
		{
			get{return (EReferralType)m_refIdType;}
			set
			{
				if(m_refIdType != (short)value)
				{
					this.Dirty = true;
					m_refIdType = (short)value;
				}
			}
		}

		[ColumnMapping("RefIdNumber")]
		public string RefIdNumber
		{
			get{return m_refIdNumber;}
			set
			{
				if(m_refIdNumber != value)
				{
					this.Dirty = true;
					m_refIdNumber = value;
				}
			}
		}
		#endregion //Columns

		#region Generic Callable Methods
		public bool Save(int referralId, string refIdNumber, short refIdType)
		{
			// Writes the three backing fields directly rather than through their setters, then
			// hands the record to the base Save; ClaimInfId is left as it is.
			m_referralId = referralId;
			m_refIdNumber = refIdNumber;
			m_refIdType = refIdType;
			return base.Save();
		}

		public static EntityCollection LoadAll()
		{
			Manager manager = new Manager();
			Connection connection = manager.CreateConnection();
			return connection.GetEntities(typeof(ClmInfoRecord));
		}
		#endregion //Generic Callable Methods
	}
}

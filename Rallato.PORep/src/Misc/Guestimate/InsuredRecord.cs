/*
 * Maps one row of Insured_dat to a Persistent object holding an insured's plan, party, id numbers
 * and family benefit and deductible totals for the current and the last year. Rows are read either
 * through the constructors, which load by the InsuredId key, or through LoadInsByInsId, which
 * returns the matches as a collection on a new connection. The mapped setters mark the record
 * Dirty, the key setter only on a real change and together with KeyValueChanged. The getters for
 * last year's benefits and standard deductible turn a stored negative into zero through their own
 * setters.
 */
using Rallato.Persist.Core;
using Rallato.Persist;
using Rallato.PORep.Finance;

namespace Rallato.PORep.Misc.Guestimate
{
	/// <summary>
	/// Summary description for InsuredRecord.
	/// </summary>

	[TableMappingAttribute("Insured_dat")]
	[DefineFilterAttribute("SelectByInsuredId","InsuredId = ?","@InsuredId")]
	
	public class InsuredRecord : Persistent
	{
		private int m_insuredId;
		private int m_insPlanId;
		private int m_insPartyId;
		private string m_idNum;
		private string m_idNum2;
		private decimal m_familyBenefits;
		private short m_ins;
		private decimal m_famStdDeductMet;
		private decimal m_famPrvDeductMet;
		private decimal m_famOthDeductMet;
		private decimal m_famBenefitsLastYr;
		private decimal m_famStdDeductLastYr;
		private decimal m_famPrvDeductLastYr;
		private decimal m_famOthDeductLastYr;

		public InsuredRecord()
		{
		}
		//-----------------------------------------------------------
		// loads the record for the insured id
		public InsuredRecord(int insuredId)
		{
			// Loads the row whose key column InsuredId equals insuredId; no connection is passed
			// here, unlike the next constructor.
			Load(insuredId);
		}

		public InsuredRecord(int insuredId, Rallato.Persist.Common.IConnection con)
		{
			// Same load by key, but through the caller's connection, so it can run alongside the
			// caller's other work on that connection.
			Load<InsuredRecord>(insuredId, con);
		}
		//------------------------------------------------------------
		// properties
		//------------------------------------------------------------
		/// <summary>
		/// insured id
		/// </summary>
		[ColumnMappingAttribute("InsuredId")]
		[KeyColumnAttribute()] 
		public int InsuredId
		{
			get { return m_insuredId; }
			set 
			{ 
				if(m_insuredId != (value))
				{
					KeyValueChanged = true;
					Dirty = true;
					m_insuredId = value; 
				}
			}
		}

		/// <summary>
		/// Insurance plan id
		/// </summary>
		[ColumnMappingAttribute("InsPlanId")]
		public int InsPlanId
		{
			get 
			{
				return m_insPlanId; 
			}
			set 
			{ 
				// Dirty is raised on every assignment, even when the value is unchanged.
				Dirty = true;
				m_insPlanId = value; 
			}
		}

		/// <summary>
		/// The carrier (insurance plan) of the insured: the business objects' name for InsPlanId.
		/// </summary>
		public int CarrierId
		{
			// CarrierId has no column of its own: both accessors go straight through InsPlanId, so
			// setting it marks the record Dirty and the value lands in the InsPlanId column.
			get { return InsPlanId; }
			set { InsPlanId = value; }
		}
	
		/// <summary>
		/// insurance party id
		/// </summary>
		[ColumnMappingAttribute("InsPartyId")]
		public int InsPartyId
		{
			get 
			{
				return m_insPartyId; 
			}
			set 
			{ 
				Dirty = true;
				m_insPartyId = value; 
			}
		}

		/// <summary>
		/// id #
		/// </summary>
		[ColumnMappingAttribute("IdNum")]
		public string IdNum
		{
			get 
			{
				return m_idNum; 
			}
			set 
			{ 
				Dirty = true;
				m_idNum = value; 
			}
		}

		/// <summary>
		/// Also, Id #  -- for 2nd ins plan id
		/// </summary>
		[ColumnMappingAttribute("IdNum2")]
		public string IdNum2
		{
			get 
			{
				return m_idNum2; 
			}
			set 
			{ 
				Dirty = true;
				m_idNum2 = value; 
			}
		}

		/// <summary>
		/// family benefits
		/// </summary>
		[ColumnMappingAttribute("FamilyBenefits")]
		public decimal FamilyBenefits
		{
			get 
			{
				return m_familyBenefits; 
			}
			set 
			{ 
				Dirty = true;
				m_familyBenefits = value; 
			}
		}

		/// <summary>
		/// Ins
		/// </summary>
		[ColumnMappingAttribute("Ins")]
		public short Ins
		{
			get 
			{
				return m_ins; 
			}
			set 
			{ 
				Dirty = true;
				m_ins = value; 
			}
		}

		/// <summary>
		/// FamStdDeductMet
		/// </summary>
		[ColumnMappingAttribute("FamStdDeductMet")]
		public decimal FamStdDeductMet
		{
			get 
			{
				return m_famStdDeductMet; 
			}
			set 
			{ 
				Dirty = true;
				m_famStdDeductMet = value; 
			}
		}

		/// <summary>
		/// FamPrvDeductMet
		/// </summary>
		[ColumnMappingAttribute("FamPrvDeductMet")]
		public decimal FamPrvDeductMet
		{
			get 
			{
				return m_famPrvDeductMet; 
			}
			set 
			{ 
				Dirty = true;
				m_famPrvDeductMet = value; 
			}
		}

		/// <summary>
		/// FamOthDeductMet
		/// </summary>
		[ColumnMappingAttribute("FamOthDeductMet")]
		public decimal FamOthDeductMet
		{
			get 
			{
				return m_famOthDeductMet; 
			}
			set 
			{ 
				Dirty = true;
				m_famOthDeductMet = value; 
			}
		}

		/// <summary>
		///  FamBenefitsLastYr
		/// </summary>
		[ColumnMappingAttribute("FamBenefitsLastYr")]
		public decimal FamBenefitsLastYr
		{
			get 
			{
				// A stored negative is reset on read: the getter assigns 0 through the setter,
				// which also raises Dirty, so merely reading can make a loaded record count as
				// changed. Example: a row holding -25.00 returns 0 and is Dirty afterwards.
				if(m_famBenefitsLastYr < 0)
				{
					FamBenefitsLastYr = 0;
				}
				return m_famBenefitsLastYr; 
			}
			set 
			{ 
				Dirty = true;
				m_famBenefitsLastYr = value; 
			}
		}

		/// <summary>
		/// FamStdDeductLastYr
		/// </summary>
		[ColumnMappingAttribute("FamStdDeductLastYr")]
		public decimal FamStdDeductLastYr
		{
			get 
			{
				// Same clamp as FamBenefitsLastYr: a negative reads back as 0 and leaves the
				// record Dirty.
				if(m_famStdDeductLastYr < 0)
				{
					FamStdDeductLastYr = 0;
				}

				return m_famStdDeductLastYr; 
			}
			set 
			{ 
				Dirty = true;
				m_famStdDeductLastYr = value; 
			}
		}

		/// <summary>
		/// FamPrvDeductLastYr
		/// </summary>
		[ColumnMappingAttribute("FamPrvDeductLastYr")]
		public decimal FamPrvDeductLastYr
		{
			get 
			{
				// No clamp here: a negative stored value is returned as it is.
				return m_famPrvDeductLastYr; 
			}
			set 
			{ 
				Dirty = true;
				m_famPrvDeductLastYr = value; 
			}
		}

		/// <summary>
		/// FamOthDeductLastYr
		/// </summary>
		[ColumnMappingAttribute("FamOthDeductLastYr")]
		public decimal FamOthDeductLastYr
		{
			get 
			{
				return m_famOthDeductLastYr; 
			}
			set 
			{ 
				Dirty = true;
				m_famOthDeductLastYr = value; 
			}
		}

		//=============================================================
		// SQL
		/// <summary>
		/// Get insured information for a given insured id
		/// </summary>
		/// <param name="insuredId"></param>
		/// <returns></returns>
		public static EntityCollection LoadInsByInsId(int insuredId)
		{
			// A new Manager connection is made on every call; insuredId fills @InsuredId of
			// SelectByInsuredId, and the collection is empty when no row matches.
			Manager mgr = new Manager();
			Connection con = mgr.CreateConnection();
			return (con.GetEntities(typeof(InsuredRecord), "SelectByInsuredId", insuredId));
		}

	}
}

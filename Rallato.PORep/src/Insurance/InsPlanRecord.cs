namespace Rallato.PORep
{
	using Rallato.Persist;

	/// <summary>
	/// An insurance plan a patient holds: the insured row (Insured_dat) naming the carrier and the
	/// insured party.
	/// </summary>
	[TableMapping("Insured_dat")]
	public class InsPlanRecord : Persistent
	{
		private int m_insuredId;
		private int m_carrierId;
		private int m_insPartyId;
		private string m_idNum = string.Empty;
		private string m_companyName;

		public InsPlanRecord()
		{
		}

		public InsPlanRecord(int insuredId)
		{
			Load(insuredId);
		}

		[ColumnMapping("InsuredId"), KeyColumn]
		public int InsuredId
		{
			get { return m_insuredId; }
			set { if (m_insuredId != value) { KeyValueChanged = true; Dirty = true; m_insuredId = value; } }
		}

		/// <summary>
		/// The carrier (InsCarrierRecord) of the plan.
		/// </summary>
		[ColumnMapping("InsPlanId")]
		public int CarrierId
		{
			get { return m_carrierId; }
			set { if (m_carrierId != value) { Dirty = true; m_carrierId = value; m_companyName = null; } }
		}

		[ColumnMapping("InsPartyId")]
		public int InsPartyId
		{
			get { return m_insPartyId; }
			set { if (m_insPartyId != value) { Dirty = true; m_insPartyId = value; } }
		}

		[ColumnMapping("IdNum")]
		public string IdNum
		{
			get { return m_idNum; }
			set { if (m_idNum != value) { Dirty = true; m_idNum = value; } }
		}

		/// <summary>
		/// The carrier's company name, read on first use.
		/// </summary>
		public string CompanyName
		{
			get
			{
				if (m_companyName == null)
					m_companyName = new InsCarrierRecord(m_carrierId).CompanyName ?? string.Empty;
				return m_companyName;
			}
		}
	}
}

namespace Rallato.PORep.Finance
{
	using Rallato.Persist;

	/// <summary>
	/// A payment type (definition type 6); the lowest ids are the program's own types.
	/// </summary>
	[TableMapping("DefPayment_dat")]
	public class PaymentTypeRecord : Persistent
	{
		private short m_id;
		private string m_description;

		public PaymentTypeRecord()
		{
		}

		[ColumnMapping("DefId"), KeyColumn]
		public short Id
		{
			get { return m_id; }
			set { if (m_id != value) { KeyValueChanged = true; Dirty = true; m_id = value; } }
		}

		[ColumnMapping("Description")]
		public string Description
		{
			get { return m_description; }
			set { if (m_description != value) { Dirty = true; m_description = value; } }
		}
	}
}

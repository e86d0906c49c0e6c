/*
 * Maps one received EOB payment row and answers queries over all such rows. The instance side is a
 * plain column map whose setters mark the record Dirty only on a real change. The static side
 * either runs a declared filter through EntityCollection.LoadByFilter or sends counting SQL
 * straight to a connection: the one passed in, or a new one from Manager when that is null. Its
 * EOBID is the key that EOBClaimRecord rows point back to.
 */
namespace Rallato.PORep.EOB
{
	using System;
	using Rallato.Common.Claims;
	using Rallato.Persist;
	using Rallato.Persist.Core;
	using IConnection = Rallato.Persist.Common.IConnection;
	using SPParamTuple = Rallato.Persist.Common.SPParamTuple;

	/// <summary>
	/// An electronic explanation of benefits (EOB) as received from a payor: the payment (amount, method,
	/// check or reference number, bank), its handling and production dates, and how far it is processed.
	/// </summary>
	[TableMapping("EOBClaimBatch_dat")]
	[DefineFilter("ByPayorNameNotProcessed", "PayorName = ? AND Status <> ?", "@PayorName", "@Status")]
	[DefineFilter("ByPayorNameProcessedSince", "PayorName = ? AND CompleteDate >= ?", "@PayorName", "@CompleteDate")]
	public class EOBClaimBatchRecord : Persistent
	{
		private int m_eobid;
		private DateTime m_receiveDate;
		/// <summary>
		/// The string columns start as empty strings, not null, so an unloaded record's text fields
		/// can be compared without null checks. The DateTime fields start at DateTime.MinValue.
		/// </summary>
		private string m_payorName = string.Empty;
		private string m_payorID = string.Empty;
		private decimal m_amount;
		private string m_refNumber = string.Empty;
		private EEOBPaymentMethodType m_method;
		private EEOBTransactionHandlingType m_transcode;
		private string m_bankNum = string.Empty;
		private DateTime m_prodDate;
		/// <summary>
		/// This status is compared against EEOBStatusType.Processed by the not-processed filter and
		/// counted per value by NumberOfEOBsWithStatus.
		/// </summary>
		private EEOBStatusType m_status;
		private DateTime m_completeDate;
		private bool m_docCenter;
		private int m_dcAttachID;
		private string m_checkNumber = string.Empty;

		public EOBClaimBatchRecord()
		{
		}

		public EOBClaimBatchRecord(int eobid)
		{
			Load(eobid);
		}

		/// <summary>
		/// EOBID is the auto-numbered key, and its setter is the only one in the class that also
		/// raises KeyValueChanged.
		/// </summary>
		[ColumnMapping("EOBID"), AutoNumber]
		public int EOBID
		{
			get { return m_eobid; }
			set { if (m_eobid != value) { KeyValueChanged = true; Dirty = true; m_eobid = value; } }
		}

		[ColumnMapping("ReceiveDate")]
		public DateTime ReceiveDate
		{
			get { return m_receiveDate; }
			set { if (m_receiveDate != value) { Dirty = true; m_receiveDate = value; } }
		}

		[ColumnMapping("PayorName")]
		public string PayorName
		{
			get { return m_payorName; }
			set { if (m_payorName != value) { Dirty = true; m_payorName = value; } }
		}

		[ColumnMapping("PayorID")]
		public string PayorID
		{
			get { return m_payorID; }
			set { if (m_payorID != value) { Dirty = true; m_payorID = value; } }
		}

		[ColumnMapping("Amount")]
		public decimal Amount
		{
			get { return m_amount; }
			set { if (m_amount != value) { Dirty = true; m_amount = value; } }
		}

		[ColumnMapping("RefNumber")]
		public string RefNumber
		{
			get { return m_refNumber; }
			set { if (m_refNumber != value) { Dirty = true; m_refNumber = value; } }
		}

		[ColumnMapping("Method")]
		public EEOBPaymentMethodType Method
		{
			get { return m_method; }
			set { if (m_method != value) { Dirty = true; m_method = value; } }
		}

		[ColumnMapping("Transcode")]
		public EEOBTransactionHandlingType Transcode
		{
			get { return m_transcode; }
			set { if (m_transcode != value) { Dirty = true; m_transcode = value; } }
		}

		[ColumnMapping("BankNum")]
		public string BankNum
		{
			get { return m_bankNum; }
			set { if (m_bankNum != value) { Dirty = true; m_bankNum = value; } }
		}

		[ColumnMapping("ProdDate")]
		public DateTime ProdDate
		{
			get { return m_prodDate; }
			set { if (m_prodDate != value) { Dirty = true; m_prodDate = value; } }
		}

		[ColumnMapping("Status")]
		public EEOBStatusType Status
		{
			get { return m_status; }
			set { if (m_status != value) { Dirty = true; m_status = value; } }
		}

		[ColumnMapping("CompleteDate")]
		public DateTime CompleteDate
		{
			get { return m_completeDate; }
			set { if (m_completeDate != value) { Dirty = true; m_completeDate = value; } }
		}

		[ColumnMapping("DocCenter")]
		public bool DocCenter
		{
			get { return m_docCenter; }
			set { if (m_docCenter != value) { Dirty = true; m_docCenter = value; } }
		}

		[ColumnMapping("DCAttachID")]
		public int DCAttachID
		{
			get { return m_dcAttachID; }
			set { if (m_dcAttachID != value) { Dirty = true; m_dcAttachID = value; } }
		}

		[ColumnMapping("CheckNumber")]
		public string CheckNumber
		{
			get { return m_checkNumber; }
			set { if (m_checkNumber != value) { Dirty = true; m_checkNumber = value; } }
		}

		/// <summary>The EOBs of a payor not yet processed.</summary>
		public static EntityCollection<EOBClaimBatchRecord> SelectByPayorNameANDNotProcessed(string payorName)
		{
			// The status argument fills the Status <> ? slot, so every status other than Processed
			// counts as not processed. The arguments bind in the order the filter lists its
			// parameters, payor name first.
			return EntityCollection<EOBClaimBatchRecord>.LoadByFilter("ByPayorNameNotProcessed", payorName, EEOBStatusType.Processed);
		}

		/// <summary>The EOBs of a payor completed on or after processedSince.</summary>
		public static EntityCollection<EOBClaimBatchRecord> SelectByPayorNameProcessDate(string payorName, DateTime processedSince)
		{
			// CompleteDate >= ? makes the bound inclusive. A processedSince at midnight of a day
			// takes in EOBs completed at any time that day, along with every later one.
			return EntityCollection<EOBClaimBatchRecord>.LoadByFilter("ByPayorNameProcessedSince", payorName, processedSince);
		}

		/// <summary>How many EOBs there are, through con or a new connection when con is null.</summary>
		public static int NumberOfEOBs(IConnection con)
		{
			// COUNT(*) comes back as an object, and Convert.ToInt32 turns whatever numeric type
			// the provider returns into an int.
			return Convert.ToInt32((con ?? Manager.GetNewConnection()).ExecuteSQLScalarQuery("SELECT COUNT(*) FROM EOBClaimBatch_dat"));
		}

		/// <summary>How many EOBs are in the given status.</summary>
		public static int NumberOfEOBsWithStatus(EEOBStatusType status, IConnection con)
		{
			// The status enum is bound as its short value to the single positional ? in the SQL.
			return Convert.ToInt32((con ?? Manager.GetNewConnection()).ExecuteSQLScalarQuery("SELECT COUNT(*) FROM EOBClaimBatch_dat WHERE Status = ?",
				new SPParamTuple("@Status", (short)status)));
		}

		/// <summary>Whether an EOB with this reference number was received already.</summary>
		public static bool RefNumberReceived(string refNumber, IConnection con)
		{
			// Any count above zero gives true. The match is an exact equality on RefNumber.
			return Convert.ToInt32((con ?? Manager.GetNewConnection()).ExecuteSQLScalarQuery("SELECT COUNT(*) FROM EOBClaimBatch_dat WHERE RefNumber = ?",
				new SPParamTuple("@RefNumber", refNumber))) > 0;
		}
	}
}

/*
 * Maps one procedure line of an EOB claim and loads all the lines of a claim. EOBClaimID links the
 * line to its EOBClaimRecord, and its own EOBProcID is the key that EOBClaimAdjRecord rows use for
 * line-level adjustments. The id constructor loads one line by EOBProcID, and setters mark the
 * record Dirty only on an actual change.
 */
namespace Rallato.PORep.EOB
{
	using System;
	using Rallato.Common.Claims;
	using Rallato.Persist;
	using Rallato.Persist.Core;
	using IConnection = Rallato.Persist.Common.IConnection;

	/// <summary>
	/// A procedure line of an EOB claim: the procedure it answers (RallatoProcID), its codes and date,
	/// the amounts charged, allowed and paid, and its place on the claim.
	/// </summary>
	[TableMapping("EOBClaimProc_dat")]
	[DefineFilter("ByEOBClaimId", "EOBClaimID = ?", "@EOBClaimID")]
	public class EOBClaimProcRecord : Persistent
	{
		private int m_eobProcID;
		private int m_eobClaimID;
		private string m_eobProcCode = string.Empty;
		private int m_rallatoProcID;
		private decimal m_procCharge;
		private decimal m_procPmtAmt;
		private string m_eobProcCode2 = string.Empty;
		private DateTime m_eobProcDate;
		/// <summary>
		/// ProcAdjFlag and EOBClaimProcOrder are bytes, so each holds only 0 to 255. An order value
		/// above 255 does not fit in EOBClaimProcOrder.
		/// </summary>
		private byte m_procAdjFlag;
		private byte m_eobClaimProcOrder;
		private decimal m_allowedAmount;

		public EOBClaimProcRecord()
		{
		}

		public EOBClaimProcRecord(int eobProcID)
		{
			Load(eobProcID);
		}

		/// <summary>
		/// EOBProcID is the auto-numbered key, and its setter is the only one in the class that
		/// raises KeyValueChanged.
		/// </summary>
		[ColumnMapping("EOBProcID"), AutoNumber]
		public int EOBProcID
		{
			get { return m_eobProcID; }
			set { if (m_eobProcID != value) { KeyValueChanged = true; Dirty = true; m_eobProcID = value; } }
		}

		[ColumnMapping("EOBClaimID")]
		public int EOBClaimID
		{
			get { return m_eobClaimID; }
			set { if (m_eobClaimID != value) { Dirty = true; m_eobClaimID = value; } }
		}

		[ColumnMapping("EOBProcCode")]
		public string EOBProcCode
		{
			get { return m_eobProcCode; }
			set { if (m_eobProcCode != value) { Dirty = true; m_eobProcCode = value; } }
		}

		[ColumnMapping("RallatoProcID")]
		public int RallatoProcID
		{
			get { return m_rallatoProcID; }
			set { if (m_rallatoProcID != value) { Dirty = true; m_rallatoProcID = value; } }
		}

		[ColumnMapping("ProcCharge")]
		public decimal ProcCharge
		{
			get { return m_procCharge; }
			set { if (m_procCharge != value) { Dirty = true; m_procCharge = value; } }
		}

		[ColumnMapping("ProcPmtAmt")]
		public decimal ProcPmtAmt
		{
			get { return m_procPmtAmt; }
			set { if (m_procPmtAmt != value) { Dirty = true; m_procPmtAmt = value; } }
		}

		[ColumnMapping("EOBProcCode2")]
		public string EOBProcCode2
		{
			get { return m_eobProcCode2; }
			set { if (m_eobProcCode2 != value) { Dirty = true; m_eobProcCode2 = value; } }
		}

		[ColumnMapping("EOBProcDate")]
		public DateTime EOBProcDate
		{
			get { return m_eobProcDate; }
			set { if (m_eobProcDate != value) { Dirty = true; m_eobProcDate = value; } }
		}

		[ColumnMapping("ProcAdjFlag")]
		public byte ProcAdjFlag
		{
			get { return m_procAdjFlag; }
			set { if (m_procAdjFlag != value) { Dirty = true; m_procAdjFlag = value; } }
		}

		[ColumnMapping("EOBClaimProcOrder")]
		public byte EOBClaimProcOrder
		{
			get { return m_eobClaimProcOrder; }
			set { if (m_eobClaimProcOrder != value) { Dirty = true; m_eobClaimProcOrder = value; } }
		}

		[ColumnMapping("AllowedAmount")]
		public decimal AllowedAmount
		{
			get { return m_allowedAmount; }
			set { if (m_allowedAmount != value) { Dirty = true; m_allowedAmount = value; } }
		}

		/// <summary>The procedure lines of an EOB claim.</summary>
		public static EntityCollection<EOBClaimProcRecord> SelectByEOBClaimID(int eobClaimId)
		{
			// The filter SQL sets no ORDER BY, so the line order comes from the database.
			// EOBClaimProcOrder is the column to sort on when the claim's own order matters.
			return EntityCollection<EOBClaimProcRecord>.LoadByFilter("ByEOBClaimId", eobClaimId);
		}
	}
}

/*
 * Holds one adjustment row and loads the adjustments of one EOB claim. EOBClaimID points at an
 * EOBClaimRecord's key and EOBProcID at one of that claim's EOBClaimProcRecord lines, so
 * SelectByEOBClaimID returns claim-level and line-level adjustments together. The id constructor
 * loads a single row by its EOBAdjID.
 */
namespace Rallato.PORep.EOB
{
	using System;
	using Rallato.Common.Claims;
	using Rallato.Persist;
	using Rallato.Persist.Core;
	using IConnection = Rallato.Persist.Common.IConnection;

	/// <summary>
	/// An adjustment of an EOB claim, or of one of its procedure lines (EOBProcID): its group, reason
	/// code and amount.
	/// </summary>
	[TableMapping("EOBClaimAdj_dat")]
	[DefineFilter("ByEOBClaimId", "EOBClaimID = ?", "@EOBClaimID")]
	public class EOBClaimAdjRecord : Persistent
	{
		private int m_eobAdjID;
		private int m_eobClaimID;
		private EEOBClaimLevelType m_claimProcType;
		private int m_eobProcID;
		private EEOBClaimAdjGroupType m_claimAdjGroup;
		/// <summary>
		/// The reason starts as an empty string rather than null, so a new, unloaded record never
		/// hands out null.
		/// </summary>
		private string m_claimAdjReason = string.Empty;
		private decimal m_claimAdjAmount;

		public EOBClaimAdjRecord()
		{
		}

		public EOBClaimAdjRecord(int eobAdjID)
		{
			Load(eobAdjID);
		}

		/// <summary>
		/// EOBAdjID is the auto-numbered key, and its setter is the only one in this class that
		/// raises KeyValueChanged.
		/// </summary>
		[ColumnMapping("EOBAdjID"), AutoNumber]
		public int EOBAdjID
		{
			get { return m_eobAdjID; }
			set { if (m_eobAdjID != value) { KeyValueChanged = true; Dirty = true; m_eobAdjID = value; } }
		}

		[ColumnMapping("EOBClaimID")]
		public int EOBClaimID
		{
			get { return m_eobClaimID; }
			set { if (m_eobClaimID != value) { Dirty = true; m_eobClaimID = value; } }
		}

		[ColumnMapping("ClaimProcType")]
		public EEOBClaimLevelType ClaimProcType
		{
			get { return m_claimProcType; }
			set { if (m_claimProcType != value) { Dirty = true; m_claimProcType = value; } }
		}

		[ColumnMapping("EOBProcID")]
		public int EOBProcID
		{
			get { return m_eobProcID; }
			set { if (m_eobProcID != value) { Dirty = true; m_eobProcID = value; } }
		}

		[ColumnMapping("ClaimAdjGroup")]
		public EEOBClaimAdjGroupType ClaimAdjGroup
		{
			get { return m_claimAdjGroup; }
			set { if (m_claimAdjGroup != value) { Dirty = true; m_claimAdjGroup = value; } }
		}

		[ColumnMapping("ClaimAdjReason")]
		public string ClaimAdjReason
		{
			get { return m_claimAdjReason; }
			set { if (m_claimAdjReason != value) { Dirty = true; m_claimAdjReason = value; } }
		}

		[ColumnMapping("ClaimAdjAmount")]
		public decimal ClaimAdjAmount
		{
			get { return m_claimAdjAmount; }
			set { if (m_claimAdjAmount != value) { Dirty = true; m_claimAdjAmount = value; } }
		}

		/// <summary>The adjustments of an EOB claim and of its procedure lines.</summary>
		public static EntityCollection<EOBClaimAdjRecord> SelectByEOBClaimID(int eobClaimId)
		{
			// The filter matches EOBClaimID only, so the rows of every procedure line of the claim
			// come back as well. Callers tell them apart by EOBProcID.
			return EntityCollection<EOBClaimAdjRecord>.LoadByFilter("ByEOBClaimId", eobClaimId);
		}
	}
}

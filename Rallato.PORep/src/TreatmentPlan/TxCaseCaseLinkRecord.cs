/*
 * Maps TxCaseCase_dat rows, each linking up to four TxCase ids under an auto-numbered CaseLinkId,
 * with a colour and a recommended id. The class-level LoadLinkByCaseID filter matches a row when
 * any of its four case id columns equals the given value. LoadByCaseId supplies the same id once
 * for each placeholder. Apart from the id setter, every setter marks the record dirty even when
 * the value is unchanged.
 */
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.TreatmentPlan
{
	/// <summary>
	/// Serves as the data access object for the TxCaseCase_dat table.
	/// This is a named relationship between one or more TxCase records.
	/// </summary>
	[TableMapping("TxCaseCase_dat"),
	DefineFilter("LoadLinkByCaseID", "TxCaseId1 = ? OR TxCaseId2 = ? OR TxCaseId3 = ? OR TxCaseId4 = ?",
		new string[] { "@caseID1", "@caseID2", "@caseID3", "@caseID4" } )]
	public class TxCaseCaseLinkRecord : Persistent
	{
		private int m_caseLinkId;
		private int m_color;
		private int m_txCaseId1;
		private int m_txCaseId2;
		private int m_txCaseId3;
		private int m_txCaseId4;
		private int m_recommendedId;
		public TxCaseCaseLinkRecord()
		{
		}

		public TxCaseCaseLinkRecord(int caseLinkId)
		{
			Load(caseLinkId);
		}

		// The key is marked AutoNumber, not KeyColumn, but the setter still flags KeyValueChanged,
		// and only when the value actually differs.
		[ColumnMapping("CaseLinkId"), AutoNumber]
		public int CaseLinkId
		{
			get { return m_caseLinkId;}
			set
			{
				if (m_caseLinkId != value)
				{
					KeyValueChanged = true; 
					Dirty = true;
					m_caseLinkId = value;
				}
			}
		}

		[ColumnMapping("Color")]
		public int Color
		{
			get { return m_color;}
			set
			{
				Dirty = true;
				m_color = value;
			}
		}

		[ColumnMapping("TxCaseId1")]
		public int TxCaseId1
		{
			get { return m_txCaseId1;}
			set
			{
				Dirty = true;
				m_txCaseId1 = value;
			}
		}

		[ColumnMapping("TxCaseId2")]
		public int TxCaseId2
		{
			get { return m_txCaseId2;}
			set
			{
				Dirty = true;
				m_txCaseId2 = value;
			}
		}

		[ColumnMapping("TxCaseId3")]
		public int TxCaseId3
		{
			get { return m_txCaseId3;}
			set
			{
				Dirty = true;
				m_txCaseId3 = value;
			}
		}

		[ColumnMapping("TxCaseId4")]
		public int TxCaseId4
		{
			get { return m_txCaseId4;}
			set
			{
				Dirty = true;
				m_txCaseId4 = value;
			}
		}

		[ColumnMapping("RecommendedId")]
		public int RecommendedId
		{
			get { return m_recommendedId;}
			set
			{
				Dirty = true;
				m_recommendedId = value;
			}
		}

		public static EntityCollection LoadByCaseId(int caseId)
		{
			// Passing null makes the other overload open its own connection.
			return LoadByCaseId(null, caseId);
		}

		public static EntityCollection LoadByCaseId (Connection con, int caseID)
		{
			// Callers can pass an existing connection to reuse it; a null one is replaced by a
			// connection from a new Manager.
			if (con == null)
				con = new Manager().CreateConnection();
			// The four arguments fill @caseID1 to @caseID4 in order. For example, caseID 7 returns
			// every link row that holds 7 in any of TxCaseId1 to TxCaseId4.
			return con.GetEntities(typeof(TxCaseCaseLinkRecord), "LoadLinkByCaseID", caseID, caseID, caseID, caseID);
		}
	}
}

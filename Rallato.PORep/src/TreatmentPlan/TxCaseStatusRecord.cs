/*
 * Maps TxCaseStatus_dat rows, each recording a status, a comment, a modification time and the
 * owning CaseId under an auto-numbered CaseStatusId. Status is an ECaseStatus whose integer value
 * indexes CaseStatusStrLookup to produce StatusString. QueryMetaData exposes ModifiedDate,
 * StatusString and Comment as grid columns. LoadByCaseId uses the SearchByCaseID filter to fetch
 * every status row for one case.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.TreatmentPlan
{
	/// <summary>
	/// Serves as the data access object for the TxCaseStatus_dat table.
	/// This is the status for a TxCase as well as a commment for why it
	/// was set to the current status, and the timestamp for when it was set to the
	/// current status.
	/// </summary>
	[TableMapping("TxCaseStatus_dat")]
	[DefineFilter("SearchByCaseID", "CaseId =  ?", "@CaseId")]
	public class TxCaseStatusRecord : Persistent, IMetaDataCollection
	{
		private int			 m_caseStatusId;
		private DateTime	 m_modifiedDate;
		private ECaseStatus	 m_status;
		private string		 m_comment;
		private int			 m_caseId;
		
		/// <summary>
		/// StatusString indexes this array directly by the cast status, so entry order has to
		/// follow the integer values of ECaseStatus. The 11 entries cover indices 0 to 10.
		/// </summary>
		public static string[] CaseStatusStrLookup = { "(Select Status)",
														 "Created",
														 "Printed",
														 "Pre-Auth (Prim)",
														 "Pre-Auth (Sec)",
														 "Follow-Up Made",
													     "Referred",
														 "Proposed",
														 "Accepted",
														 "Rejected",
														 "Completed" };

		public TxCaseStatusRecord()
		{}

		public TxCaseStatusRecord(int caseStatusId)
		{
			Load(caseStatusId);
		}


		[AutoNumber]
		[ColumnMapping("CaseStatusId")]
		public int CaseStatusId
		{
			get  { return m_caseStatusId; }
			set
			{
				if (m_caseStatusId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_caseStatusId = value;
				}
			}
		}

		[ColumnMapping ("ModifiedDate")]
		public DateTime ModifiedDate
		{
			get  { return m_modifiedDate; }
			set
			{
				Dirty = true;
				m_modifiedDate = value;
			}
		}

		[ColumnMapping("Status")]
		public ECaseStatus Status
		{
			get  {return m_status; }
			set
			{
				Dirty = true;
				m_status = value;
			}
		}


		[ColumnMapping("Comment")]
		public string Comment
		{
			get  {return m_comment; }
			set
			{
				Dirty = true;
				m_comment = value;
			}
		}

		[ColumnMapping("CaseId")]
		public int CaseId
		{
			get  {return m_caseId; }
			set
			{
				Dirty = true;
				m_caseId = value;
			} 
		}

		public string StatusString
		{
			// A status of 8 yields "Accepted"; a status value outside 0 to 10 throws
			// IndexOutOfRangeException.
			get { return CaseStatusStrLookup[(int) Status]; }
		}


		public static EntityCollection LoadByCaseId(int CaseId)
		{
			Manager		manager = new Manager();
			Connection	con     = manager.CreateConnection();
			// Each call opens a new connection from a new Manager, and the CaseId argument fills
			// the single @CaseId placeholder.
			return	 con.GetEntities(typeof(TxCaseStatusRecord),"SearchByCaseID", CaseId);
		}

		public object QueryMetaData(EMetaDataType type)
		{
			object metaData = null;
			// Any other metadata type leaves the result null, so callers get null back.
			if (type == EMetaDataType.RallatoUtlraGrid)
			{
				DUGMetaData metaDataTemp = new DUGMetaData(base.GetType().ToString());
				metaDataTemp.Add(new DUGMetaDataElement("ModifiedDate", "Date", EDefaultColumnState.Show, 0, 100));
				// StatusString is listed instead of Status, so the grid column shows the lookup
				// label rather than the enum value.
				metaDataTemp.Add(new DUGMetaDataElement("StatusString", "Status", EDefaultColumnState.Show, 1, 150));
				metaDataTemp.Add(new DUGMetaDataElement("Comment", "Comment", EDefaultColumnState.Show, 2, 200));
				metaData = metaDataTemp;
			}
			return metaData;
		}
	}

}

using System;

using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep;

namespace Rallato.Controls.Tx
{
	/// <summary>
	/// RallatoCaseNode holds a reference to a database TxCase.
	/// </summary>
	public class RallatoCaseNode : RallatoNode
	{
		/// <summary>
		/// Set once in the constructor and never replaced, so every property below reads the case
		/// the node was built from.
		/// </summary>
		private TxCase m_case = null;

		/// <summary>
		/// RallatoCaseNode constructor.
		/// </summary>
		public RallatoCaseNode(TxCase txcase)
			: base(txcase.CaseId.ToString(), txcase.Description + "\r\n" + txcase.MostRecentHistoryStatusString)
		{
			// The key is the case id, so two nodes for the same case id cannot share one key
			// collection. The text puts the description and latest history status on two lines,
			// and a null case throws before this line runs.
			m_case = txcase;
		}

		/// <summary>
		/// TxCase status.
		/// </summary>
		public ECaseStatus caseStatus
		{
			get
			{
				// Read live from the case, so a changed status shows here even though the node
				// text stays as built.
				return m_case.Status;
			}
		}

		/// <summary>
		/// TxCase priority.
		/// </summary>
		public ECasePriority casePriority 
		{
			get
			{
				return m_case.Priority;
			}
		}

		/// <summary>
		/// Access reference to TxCase.
		/// </summary>
		public TxCase Case
		{
			get
			{
				return m_case;
			}
		}

		/// <summary>
		/// Access TxCase PatientId.
		/// </summary>
		public int PatientId
		{
			get
			{
				return m_case.PatientId;
			}
		}

		/// <summary>
		/// Access TxCase IsRecommended.
		/// </summary>
		public Boolean IsRecommended
		{
			get
			{
				return m_case.IsRecommended;
			}
		}

		/// <summary>
		/// Access TxCase IsDefaultCase.
		/// </summary>
		public Boolean IsDefault
		{
			get
			{
				return m_case.IsDefaultCase;
			}
		}

		/// <summary>
		/// Position of TxCase in TxPlan.
		/// </summary>
		public Int16 Position
		{
			get
			{
				return m_case.Position;
			}
		}


	}
}

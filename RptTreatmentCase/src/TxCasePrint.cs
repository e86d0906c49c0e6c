/*
 * Holds two small types. One is a read-only pairing of the case report data with the options
 * dialog for the gathering step; the other holds money totals for one visit, which ResetVisit
 * zeroes.
 */
using Rallato.Shared;

namespace RptTreatmentCase
{
	public class TxCaseDataForGathering
	{
		private Rallato.Common.Reports.TxPlanner.IRptTreatmentCase m_iRptTreatmentCase = null;
		private ITxCaseDialog m_iTxCaseDialog = null;

		/// <summary>
		/// Either argument may be null; GetDataForGathering passes the dialog field, which stays
		/// null until RunDialog has run.
		/// </summary>
		public TxCaseDataForGathering(Rallato.Common.Reports.TxPlanner.IRptTreatmentCase iRptTreatmentCase, ITxCaseDialog iTxCaseDialog)
		{
			m_iRptTreatmentCase = iRptTreatmentCase;
			m_iTxCaseDialog = iTxCaseDialog;
		}

		public Rallato.Common.Reports.TxPlanner.IRptTreatmentCase iRptTreatmentCase
		{
			get { return m_iRptTreatmentCase; }
		}

		public ITxCaseDialog iTxCaseDialog
		{
			get { return m_iTxCaseDialog; }
		}
	}

	/// <summary>
	/// Class to store visit totals
	/// </summary>
	public class VisitTotals
	{
		public short VisitNumber;
		public decimal ProcAmount;
		public decimal PatPortion;
		public decimal PrimIns;
		public decimal SecIns;
		public decimal FeeSchedule;

		public VisitTotals()
		{
			// Reuses ResetVisit, so a fresh instance and a reset one hold the same zeroed state.
			ResetVisit();
		}
		public void ResetVisit()
		{
			VisitNumber = 0;
			ProcAmount = 0;
			PatPortion = 0;
			PrimIns = 0;
			SecIns = 0;
			FeeSchedule = 0;
		}
	}
}

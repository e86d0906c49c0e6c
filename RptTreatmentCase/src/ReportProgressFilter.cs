using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep;


namespace RptTreatmentCase
{
	/// <summary>
	/// Summary description for ProgressFilter.
	/// </summary>
	internal class ReportProgressFilter : ProgressFilter
	{
		private TxCase m_caseRecord;

		public ReportProgressFilter(ProgressItems progressItems) : base(progressItems)
		{
			// The filter starts from the default charting state before any case is selected.
			base.SetToDefaultChartingState ();
		}

		public TxCase ViewByCase
		{
			get { return m_caseRecord; }
			set
			{
				// The change event fires only when a different case is assigned. Assigning the
				// same case again does not re-filter.
				if (m_caseRecord != value)
				{
					m_caseRecord = value;
					base.OnFilterModified (new POAEventArgs(EInfoChangedReason.FilterChanged));
				}
			}
		}

		protected override bool IsValidProcedure (ProcedureContainer item)
		{
			// Don't filter procedures if we aren't viewing by case
			if (m_caseRecord == null)
			{
				return base.IsValidProcedure (item);
			}
			
			// When viewing by case, a procedure must be in the date range, not invalidated, and
			// tied to the case. Base validity rules are not applied on this path.
			return this.DateIsInRange (item.Date) && ! item.IsInvalidated && ProcedureTiedToSelectedCase (item);
		}		

		/// <summary>
		/// Determines if the procedure is tied to the currently-selected case.
		/// </summary>
		private bool ProcedureTiedToSelectedCase (ProcedureContainer item)
		{
			bool valid = false;

			// It is valid if:
			//	The procedure's case ID and current case ID match
			//	OR
			//	The chart status is one of the statuses listed below
			//	OR
			//	This is the default case and the procedure's case ID is zero
			if(item.TxCaseId == m_caseRecord.CaseId
				|| item.Procedure.ChartStatus == EChartStatus.AlreadyRecorded
				|| item.Procedure.ChartStatus == EChartStatus.Cancelled
				|| item.Procedure.ChartStatus == EChartStatus.Planned
				|| item.Procedure.ChartStatus == EChartStatus.StartedAndCompleted
				|| (m_caseRecord.IsDefaultCase && item.TxCaseId == 0))
			{
				valid = true;
			}

			return valid;
		}
	}
}

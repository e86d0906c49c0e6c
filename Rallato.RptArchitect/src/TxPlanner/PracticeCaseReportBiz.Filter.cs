using System;
using System.Collections.Generic;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep;

namespace Rallato.RptArchitect.TxPlanner
{
	public partial class PracticeCaseReportBiz
	{
		/// <summary>
		/// The loader's filter from the dialog's choices: patient and provider bounds ("All" leaves
		/// a bound open), the statuses and priorities chosen (none when "All"), the finance
		/// expiration range, and the procedure date range on the entry date or the procedure date.
		/// </summary>
		private TxTreatmentPraticeFilter GetTxTreatmentPraticeFilter()
		{
			TxTreatmentPraticeFilter filter = new TxTreatmentPraticeFilter();
			filter.BeginPatientName = BoundOrNull(m_pracCaseReportDlg.PatientNameFrom);
			filter.EndPatientName = BoundOrNull(m_pracCaseReportDlg.PatientNameTo);
			filter.BeginProvider = BoundOrNull(m_pracCaseReportDlg.ProviderFrom);
			filter.EndProvider = BoundOrNull(m_pracCaseReportDlg.ProviderTo);

			List<ECaseStatus> statuses = new List<ECaseStatus>();
			if (!m_pracCaseReportDlg.CaseStatusAll)
				foreach (ECaseStatus status in Enum.GetValues(typeof(ECaseStatus)))
					if (m_pracCaseReportDlg.IsCaseStatusSelected(status))
						statuses.Add(status);

			List<ECasePriority> priorities = new List<ECasePriority>();
			if (!m_pracCaseReportDlg.CasePriorityAll)
				foreach (ECasePriority priority in Enum.GetValues(typeof(ECasePriority)))
					if (m_pracCaseReportDlg.IsCaseSeveritySelected(priority))
						priorities.Add(priority);

			filter.CaseFilter = new TxCaseFilter(priorities.ToArray(), statuses.ToArray(),
				m_pracCaseReportDlg.ExpirationFromDate, m_pracCaseReportDlg.ExpirationToDate);

			if (m_pracCaseReportDlg.UseEntryDate)
				filter.ProcedureFilter = new TxProcedureFilter(m_pracCaseReportDlg.ProcDateFrom, m_pracCaseReportDlg.ProcDateTo,
					DateTime.MinValue, DateTime.MaxValue);
			else
				filter.ProcedureFilter = new TxProcedureFilter(DateTime.MinValue, DateTime.MaxValue,
					m_pracCaseReportDlg.ProcDateFrom, m_pracCaseReportDlg.ProcDateTo);
			return filter;
		}

		private static string BoundOrNull(string bound)
		{
			return String.Compare(bound, StringManager.GetString("AllString"), true) == 0 ? null : bound;
		}
	}
}

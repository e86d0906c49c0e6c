/*
 * Caches display settings for a treatment case dialog in static fields, loaded once per process
 * unless a reload is requested. The constants are value paths under the PRESENTER settings key.
 * LoadSettings reads only the finance status flag from application settings; every other flag is
 * set to false and the fee schedule number to 0.
 */
using Microsoft.Win32;

namespace Rallato.RptArchitect.TxPlanner
{
	public class TxCaseDlgAppearance
	{
		private const string PRESENTER_KEY = "PRESENTER";
		private const string FINANCE_STATUS = "Display\\FinanceStatus";
		private const string PAT_BALANCE = "Display\\PatBalance";
		private const string FAMILY_BALANCE = "Display\\FamilyBalance";
		private const string TX_CASE_NOTE = "Display\\TxCaseNote";
		private const string PAT_EDUCATION = "Display\\PatEducation";
		private const string PRESENTER = "Display\\Presenter";
		private const string HIDE_SSN = "Display\\HideSSN";
		private const string HIDE_CHART_NUM = "Display\\HideChartNum";
		private const string HIDE_BIRTHDAY = "Display\\HideBirthday";
		private const string SUBTOTALS = "Display\\Subtotals";
		private const string ALT_DESCRIPTIONS = "Display\\AltDescriptions";
		private const string EXCLUDE_COMP_PROCS = "Display\\ExcludeCompProcs";
		private const string COMPARE_TO_FEE = "Display\\CompareToFee";
		private const string FEE_SCHED_NUM = "Display\\FeeSchedNum";
		private const string PRINT_PREVIEW = "Display\\PrintPreview";

		/// <summary>
		/// Guards LoadSettings so the settings are read only on the first call; afterwards only a
		/// call with reloadit true reads them again.
		/// </summary>
		private static bool m_hasLoadedSettings = false;
		private static bool m_FinanceStatus;
		private static bool m_PatBalance;
		private static bool m_FamilyBalance;
		private static bool m_TxCaseNote;
		private static bool m_PatEducation;
		private static bool m_Presenter;
		private static bool m_HideSSN;
		private static bool m_HideChartNum;
		private static bool m_HideBirthday;
		private static bool m_Subtotals;
		private static bool m_AltDescriptions;
		private static bool m_ExcludeCompletedProcs;
		private static bool m_CompareToFee;
		private static int m_FeeSchedNum;
		private static bool m_PrintPreview;

		public TxCaseDlgAppearance()
		{
		}

		private static void LoadSettings(bool reloadit)
		{
			if(!m_hasLoadedSettings || reloadit)
			{
				m_FinanceStatus = Rallato.Shared.Nondb.RegFuncs.GetAppSettingsBool(PRESENTER_KEY, FINANCE_STATUS, false);
				m_PatBalance = false;
				m_FamilyBalance = false;
				m_TxCaseNote = false;
				m_PatEducation = false;
				m_Presenter = false;
				m_HideSSN = false;
				m_HideChartNum = false;
				m_HideBirthday = false;
				m_Subtotals = false;
				m_AltDescriptions = false;
				m_ExcludeCompletedProcs = false;
				m_CompareToFee = false;
				m_FeeSchedNum = 0;
				m_PrintPreview = false;

				// Set after all fields are assigned, so a later call without reloadit keeps these
				// values, including the fixed false and 0 defaults.
				m_hasLoadedSettings = true;
			}
		}
	}
}

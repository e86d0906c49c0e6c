/*
 * Holds serializable print settings that also act as a named theme through ITheme: ThemeName reads
 * and writes Title, and ToString returns Title too. A new instance turns on only the plan total
 * and the fee expiration date. GetDefaultSettings also turns on the cover page, names the theme
 * "Default" and sets its type to the enum's default value.
 */
using System;
using Rallato.PORep;
using Rallato.Common.Interfaces.Settings;

namespace RptTreatmentCase
{
	[Serializable]
	public class TxCasePrintOptions : ITheme
	{
		public bool TxPlanTotal;
		public bool FeeExpirationDate;
		public bool FinanceStatus;
		public bool PatBalance;
		public bool FamilyBalance;
		public bool TxCaseNote;
		public bool GraphicChart;
		public bool PatEducation;
		public bool SignedConsent;
		public bool Snapshots;
		public bool HideSSN;
		public bool HideChartNum;
		public bool HideBirthday;
		public bool Subtotals;
		public bool FriendlyDescription;
		public bool ExcludeCompletedProcs;
		public bool UseDentalPlanMaximums;
		public bool CompareToFee;
		public bool UseCoverPage;
		public bool HideFamBenefits;
		public bool IncludeProcNotes;
		public bool HideInsEstimates;
		public bool HideInsBenefits;
		public bool PrintPreview;
		public string Title="";
		public string FeeSched="";

		public string TeethStyle="";

		public string ReportStyle="";

		/// <summary>
		/// Starts as EThemeType.Default. GetDefaultSettings overwrites it with default(EThemeType),
		/// which equals Default only if that member's value is zero.
		/// </summary>
		private EThemeType m_themeType = EThemeType.Default;		// use default to invalidate this instance

		public DUGMetaData columnMetaData;


		public TxCasePrintOptions()
		{
			TxPlanTotal = true;
			FeeExpirationDate = true;
		}

		public static TxCasePrintOptions GetDefaultSettings()
		{
			TxCasePrintOptions newSettings = new TxCasePrintOptions();
			newSettings.ThemeName = "Default";
			newSettings.ThemeType = default(EThemeType);
			newSettings.UseCoverPage = true;

			return newSettings;
		}



		#region ITheme Members

		public override string ToString()
		{
			return Title;
		}

		public string ThemeName
		{
			get
			{
				return Title;
			}
			set
			{
				Title = value;
			}
		}

		public EThemeType ThemeType
		{
			get
			{
				return m_themeType;
			}
			set
			{
				m_themeType = value;
			}
		}



		#endregion
	}
}

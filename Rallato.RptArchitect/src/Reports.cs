using CrystalDecisions.CrystalReports.Engine;

namespace Rallato.RptArchitect.Chart.ClinicalNotes
{
	/// <summary>
	/// The clinical notes report, over ClinicalNotesDataset.
	/// </summary>
	public class ClinicalNotesReport : ReportClass
	{
		public override string ResourceName
		{
			get { return "ClinicalNotesReport.rpt"; }
			set { }
		}
	}
}

namespace Rallato.RptArchitect.SignedConsent
{
	/// <summary>
	/// The signed consent form, over SignedConsentDataset.
	/// </summary>
	public class ConsentReport : ReportClass
	{
		public override string ResourceName
		{
			get { return "ConsentReport.rpt"; }
			set { }
		}
	}
}

namespace Rallato.RptArchitect.TxPlanner
{
	/// <summary>
	/// The patient treatment-case report, over PatTreatmentCaseDataset. Its column sections are
	/// moved to fit the columns the user chose.
	/// </summary>
	public class PatTxCaseRpt : ReportClass
	{
		public override string ResourceName
		{
			get { return "PatTxCaseRpt.rpt"; }
			set { }
		}

		public Section Section3 { get { return ReportDefinition.Sections["Section3"]; } }
		public Section Section7 { get { return ReportDefinition.Sections["Section7"]; } }
		public Section Section8 { get { return ReportDefinition.Sections["Section8"]; } }
		public Section Section10 { get { return ReportDefinition.Sections["Section10"]; } }
	}
}

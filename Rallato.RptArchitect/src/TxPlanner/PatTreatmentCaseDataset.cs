/*
 * Declares the empty tables the treatment-case report layout reads, with one AddTable call per
 * table; a column with no type is text. A procedure belongs to a case when their CaseId values are
 * equal. No DataRelation is added here, so the match rests on those values alone.
 */
namespace Rallato.RptArchitect.TxPlanner
{
	/// <summary>
	/// The data of the patient treatment-case report (PatTxCaseRpt): the cases, their procedures
	/// (linked by CaseId), totals and insurance benefits.
	/// </summary>
	public class PatTreatmentCaseDataset : ReportDataSet
	{
		public PatTreatmentCaseDataset() : base("PatTreatmentCaseDataset")
		{
			AddTable("ReportData", "Date, Provider, Phone, Address1, Address2, CityStateZip, FeeSchedName");
			AddTable("PatientData", "PatName, Birthday, ChartNum, SSNum");
			// FirstProcDate is the only DateTime column; the other dates in these tables are text.
			AddTable("CaseData", "CaseName, Status, LastUpdated, Priority, FinanceStatus, AdjType, AdjAmount:decimal, Comment, " +
				"CaseNote, LinkedNames, CaseId:int, FirstProcDate:date");
			AddTable("ProcedureData", "Date, ProcDate, Visit, Tooth, Surface, ProcCode, Provider, Description, Fee:decimal, " +
				"PatPortion:decimal, PrimIns:decimal, SecIns:decimal, FeeAmt:decimal, CaseId:int");
			AddTable("DisplayColumnData", "ShowDate:bool, ShowVisit:bool, ShowTooth:bool, ShowSurface:bool, ShowProcCode:bool, " +
				"ShowProvider:bool, ShowDescription:bool, ShowFee:bool, ShowPatPortion:bool, ShowPrimIns:bool, ShowSecIns:bool, " +
				"ShowFeeSchedule:bool");
			AddTable("TotalsData", "TreatmentPlan:decimal, EstPatPay:decimal, Deductible:decimal, EstInsPay:decimal, " +
				"Adjustments:decimal, PatBalance:decimal, FamBalance:decimal");
			AddTable("PrimInsBenefits", "AnnualPlanBenefits:decimal, PaidBenefitsYTD:decimal, PendingInsEstYTD:decimal, " +
				"EstBenefitsRemaining:decimal, BenefitsExpire, OwedYTD_Standard:decimal, OwedYTD_Preventive:decimal, " +
				"OwedYTD_Other:decimal, PrimaryIns");
			// The secondary columns repeat the primary ones with an S prefix (SecondaryIns in
			// place of PrimaryIns), so the names of the two benefit tables do not clash in the
			// layout.
			AddTable("SecInsBenefits", "SAnnualPlanBenefits:decimal, SPaidBenefitsYTD:decimal, SPendingInsEstYTD:decimal, " +
				"SEstBenefitsRemaining:decimal, SBenefitsExpire, SOwedYTD_Standard:decimal, SOwedYTD_Preventive:decimal, " +
				"SOwedYTD_Other:decimal, SecondaryIns");
			// Country is the only text column among the options.
			AddTable("ReportOptions", "SubtotalsByVisit:bool, FinanceStatus:bool, PatBalance:bool, FamilyBalance:bool, FeeSched:bool, " +
				"ShowSSN:bool, ShowChartNum:bool, ShowBirthday:bool, Country");
		}
	}
}

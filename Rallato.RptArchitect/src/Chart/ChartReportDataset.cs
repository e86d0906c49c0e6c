/*
 * Builds the empty tables the chart report layout reads through ReportDataSet.AddTable. A column
 * with no type is text, and the others take the type named after the colon, so a misspelt type
 * throws ArgumentException while the data set is being constructed.
 */
namespace Rallato.RptArchitect.Chart
{
	/// <summary>
	/// The data of the patient chart report (ChartReport).
	/// </summary>
	public class ChartReportDataset : ReportDataSet
	{
		public ChartReportDataset() : base("ChartReportDataset")
		{
			AddTable("ReportData", "Date, Provider, Phone, Address1, Address2, CityStateZip, Image:bytes, ShowImage:bool, " +
				"ShowLegend:bool, ShowTotals:bool, ShowProcedures:bool, HideSSN:bool, HideChartNum:bool, HideBirthdate:bool");
			AddTable("PatientData", "PatName, Birthdate, ChartNum, SSNumber");
			AddTable("ProcedureData", "Tooth, Description, Amount:decimal, PatAmount:decimal, InsAmount:decimal, " +
				"SecInsAmount:decimal, ProcType, Surface, Code, Provider");
			AddTable("DisplayColumnData", "ShowTooth:bool, ShowDescription:bool, ShowAmount:bool, ShowPatAmount:bool, " +
				"ShowInsAmount:bool, ShowSurface:bool, ShowCode:bool, ShowProvider:bool, ShowSecInsAmount:bool, ShowProcType:bool");
			// Five color slots, each split into R_, G_ and B_ int columns, for fifteen columns in
			// all.
			AddTable("ColorLegend", "R_TxPlan:int, G_TxPlan:int, B_TxPlan:int, R_Completed:int, G_Completed:int, B_Completed:int, " +
				"R_Condition:int, G_Condition:int, B_Condition:int, R_ExistThisProv:int, G_ExistThisProv:int, B_ExistThisProv:int, " +
				"R_ExistOtherProv:int, G_ExistOtherProv:int, B_ExistOtherProv:int");
		}
	}
}

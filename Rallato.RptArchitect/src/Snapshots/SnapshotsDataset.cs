namespace Rallato.RptArchitect.Snapshots
{
	/// <summary>
	/// The data of the snapshots report (SnapshotRpt): two snapshots a row.
	/// </summary>
	public class SnapshotsDataset : ReportDataSet
	{
		public SnapshotsDataset() : base("SnapshotsDataset")
		{
			AddTable("ReportData", "Date, Provider, Phone, Address1, Address2, CityStateZip, ShowSSNum:bool, ShowChartNum:bool, " +
				"ShowBirthday:bool, Country");
			AddTable("PatientData", "PatName, ChartNum, SSNum, Birthday");
			AddTable("CaseData", "CaseName, Priority");
			AddTable("Snapshots", "Image1:bytes, Image2:bytes, Text1, Text2");
		}
	}
}

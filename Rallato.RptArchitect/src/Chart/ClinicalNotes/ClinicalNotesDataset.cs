namespace Rallato.RptArchitect.Chart.ClinicalNotes
{
	/// <summary>
	/// The data of the clinical notes report (ClinicalNotesReport): notes are linked to their
	/// patient by PatientID.
	/// </summary>
	public class ClinicalNotesDataset : ReportDataSet
	{
		public ClinicalNotesDataset() : base("ClinicalNotesDataset")
		{
			AddTable("HeaderData", "DateRange, ProviderRange, PatientName, SSN, Birthdate, ChartNum, ReportDate, PatientRange");
			AddTable("ReportOptions", "ShowSSN:bool, ShowBirthdate:bool, ShowChartNum:bool");
			AddTable("Notes", "Date, Provider, Note, NoteID:int, PatientID:int, CreatedOn");
			AddTable("PatientData", "PatientID:int, NameFML, Birthdate, SSNum, ChartNum");
			Relations.Add("PatientNotes", Tables["PatientData"].Columns["PatientID"], Tables["Notes"].Columns["PatientID"], false);
		}
	}
}

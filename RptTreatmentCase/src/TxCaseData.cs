namespace RptTreatmentCase
{
	/// <summary>
	/// Class to store the miscellaneous text items in TxCaseDB
	/// </summary>
	/// 
	public class TxCaseData
	{
		public string CaseName;
		public string Priority;
		public string AlternateCases;
		public string CaseNote;
		public string TeethImage;

		/// <summary>
		/// Every text item starts as an empty string, so none is null unless it is reassigned.
		/// </summary>
		public TxCaseData()
		{
			CaseName = "";
			Priority = "";
			AlternateCases = "";
			CaseNote = "";
			TeethImage = "";
		}
	}
}

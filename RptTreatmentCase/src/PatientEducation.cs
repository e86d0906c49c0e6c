/*
 * Holds one patient education item's image path, text path, text and topic title; each starts as
 * an empty string, never null.
 */
namespace RptTreatmentCase
{
	/// <summary>
	/// Stores the patient education items
	/// </summary>
	public class PatientEducation
	{
		public string patEdImagePath;
		public string patEdTextPath;
		public string patEdText;
		public string patEdTopicTitle;

		public PatientEducation()
		{
			patEdImagePath = "";
			patEdTextPath = "";
			patEdText = "";
			patEdTopicTitle = "";
		}
	}
}

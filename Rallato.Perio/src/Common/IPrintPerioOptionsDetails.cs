/*
 * Holds print settings: web address and email, preview, cover page and option display flags, and
 * switches that hide patient identifiers.
 */
namespace Rallato.Perio.Common
{
	public interface IPrintPerioOptionsDetails
	{
		string WebAddress { get; set;}
		string Email { get; set;}

		bool PrintPreview {get; set;}
		bool PrintCoverPage{get; set;}
		bool DisplayPrintOptions {get; set;}
		bool HideSSN{get; set;}
		bool HideChartNumber{get; set;}
		bool HideBirthday{get; set;}		

		void Update();
	}
}

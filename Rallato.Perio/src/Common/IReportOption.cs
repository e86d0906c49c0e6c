/*
 * Names one report option set. Its letters, charts and other options are stored as int fields and
 * toggled one by one through enum-keyed get and set methods.
 */
namespace Rallato.Perio.Common
{
	public interface IReportOption
	{
    
		string OptionName{get;set;}
		int Letters{get;set;}
		int Charts{get;set;}
		int OtherOptions{get;set;}
    
		bool GetLetter(Letters letter);
		void SetLetter(Letters letter, bool on);
		bool GetChart(Charts chart);
		void SetChart(Charts chart, bool on);
		bool GetOtherOptions(OtherOptions option);
		void SetOtherOption(OtherOptions option, bool on);

		/// <summary>
		/// Returns nothing and takes the values to copy as its argument.
		/// </summary>
		void Clone(IReportOption newValues);
	}
}

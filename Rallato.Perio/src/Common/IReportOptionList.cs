/*
 * Keeps report options reachable by index or by name through both methods and indexers; both add
 * forms return an int.
 */
namespace Rallato.Perio.Common
{
	public interface IReportOptionList
	{
		int AddReportOption(string a_OptionName,int a_Letters,int a_Charts,int a_OtherOptions);
		string[] GetReportOptionNames();
		IReportOption GetReport(int idx);
		IReportOption GetReport(string name);
		IReportOption this[int idx] { get; }
		IReportOption this[string name] { get; }
		int Count { get;}
		int Add(IReportOption reportOption);
		void Update(IReportOption reportOption);
	}
}

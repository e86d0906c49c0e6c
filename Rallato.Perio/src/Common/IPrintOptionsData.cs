/*
 * Merges two print-detail contracts and adds a single call that saves the options and prints.
 */
namespace Rallato.Perio.Common
{
	public interface IPrintOptionsData : IPrintPerioExamDataDetails, IPrintPerioOptionsDetails
	{
		void SaveOptionsAndPrint();
	}
}

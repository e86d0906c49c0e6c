/*
 * Loads and stores IPrintPerioOptionsDetails as a whole object.
 */
namespace Rallato.Perio.Common
{
	public interface IPrintPerioOptionsPreferences
	{
		IPrintPerioOptionsDetails LoadPrintDetails();
		void StorePrintDetails(IPrintPerioOptionsDetails details);
	}
}

namespace Rallato.Perio.Common
{
	/// <summary>
	/// Patient and exam text shown in the title bar; clientChanged signals that it should be read
	/// again.
	/// </summary>
	public interface ITitleBarData
	{
		// Patient Related Information methods
		string GetFirstName();
		string GetMiddleName();
		string GetLastName();
		string GetPreferredName();

		// Exam Related Information Methods
		string GetProvider();  
		string GetPerioDate();
		bool GetIsNewPerio();

		// User preference requests
		string GetRequests();
		event GUIClientChangedEventHandler clientChanged;
	}
}

namespace Rallato.Shared.Nondb
{
	/// <summary>
	/// A progress dialog a long job reports to and the user can abort.
	/// </summary>
	public interface IAbortDlg
	{
		void RunAbortDialog(int NumberOfCycles, string title);
		void UpdateStatus(string status);
		void CloseDialog();
		bool UserAborted();
		void ResetAbortDlg(int NumberOfCycles, string title);
	}
}

using System.Collections.Generic;
using System.Windows.Forms;

namespace Rallato.Shared.Forms.CdtUpdateNotifier.DataSource {
	/// <summary>
	/// This interface exposes methods that will be used to return information and data from the database
	/// that the Cdt Update Notifier will need to make its calculations
	/// </summary>
	public interface ICdtUpdateNotificationDao {

		/// <summary>Returns a string with the current CDT version that we are using.</summary>
		/// <returns></returns>
		string GetProcCodeVersion();

		/// <summary>
		/// Returns a string with the formatted machine names of the machines that we should not
		/// notify the user on. If all machines return "*".
		/// </summary>
		/// <returns>Formatted string of machines and/or "*"</returns>
		string GetDoNotNotifyOnMachinesString();

		/// <summary>Set the No Notify string to our universal value of "*"</summary>
		void SetDoNotNotifyOnAllMachines();

		/// <summary>Set the No Notify string to our formatted list value</summary>
		/// <param name="machines"></param>
		void SetDoNotNotifyOnMachines(IList<string> machines);

		/// <summary>Returns a list of machines that should not be notified when the user logs on</summary>
		/// <returns></returns>
		IList<string> DoNotNotifyOnMachinesList();

		/// <summary>Returns true if there are any deprecated codes in the database.</summary>
		/// <returns></returns>
		bool AreThereDeprecatedCodes();

		/// <summary>Redundant, but I think its good to have this stuff fairly well separated.</summary>
		/// <returns>CDT version string</returns>
		string GetCDTLabel();

		/// <summary>The ada cdt label can be null. It can also just contain nothing if no entry exists in the database.</summary>
		/// <returns>ADA cdt version label</returns>
		string GetADACDTLabel();

		/// <summary>
		/// Launches the Procedure code browser from the database. Used when we want to change our CDT because the user has cancelled the Cdt dialog
		/// and no longer wants to be notified.
		/// </summary>
		/// <param name="hParent">Parent window for the procedure code browser</param>
		/// <returns>DialogResult as an Int</returns>
		int LaunchProcedureCodeEditor( nint hParent );

		/// <summary>Shows the ADA What's New Dialog using the ShowDialog() method</summary>
		/// <param name="parent">Parent form for the ADA Form (Control because the main efforts I've seen are made through
		/// IComponent which every member of Control inherits.</param>
		void ShowWhatsNew( Control parent );

		/// <summary>
		/// Used to tell Pelnero to bring up the "ShowLicensedCdtUpdateNotificationDialog" CDT update form
		/// </summary>
		/// <param name="hParent">Parent window for the update form</param>
		void ShowCdtUpdateDialog( nint hParent );
	}
}

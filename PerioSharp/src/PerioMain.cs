/*
 * Entry point that passes command-line arguments to MainDialog.LaunchMainWindow.
 */
using System;
using Rallato.Perio.Main;

namespace PerioSharp {

	/// <summary>
	/// Main.
	/// </summary>
	public class PerioMain {

		/// <summary>
		/// Runs the main thread in a single-threaded COM apartment.
		/// </summary>
		[STAThread]
		static void Main(string[] args) {
			MainDialog.LaunchMainWindow(args);
		}
	}
}

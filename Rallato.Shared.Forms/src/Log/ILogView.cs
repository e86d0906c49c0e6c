using Rallato.Common.MVPCore;
using Rallato.Common.MVPCore.Commands;

namespace Rallato.Shared.Forms.Log
{
	/// <summary>
	/// A view that collects log messages one at a time and exposes a print command.
	/// </summary>
	public interface ILogView : IView
	{
		/// <summary>
		/// Appends the specified message to the log. 
		/// </summary>
		/// <param name="message"></param>
		void LogMessage(string message);

		/// <summary>
		/// The Print command.
		/// </summary>
		ICommand PrintCommand { get; set; }
	}
}

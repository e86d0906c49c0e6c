using Rallato.Perio.Common;

namespace Rallato.Perio.Facades
{
	/// <summary>
	/// The print options of the print options dialog and of the printed reports: loaded from the
	/// print preferences when made, stored back by Update.
	/// </summary>
	public class PrintOptionsData : IPrintOptionsData
	{
		private readonly IPrintPerioOptionsPreferences _printPreferences;

		public PrintOptionsData(IPreferences preferences)
		{
			_printPreferences = preferences.PrintOptions;
			IPrintPerioOptionsDetails stored = _printPreferences.LoadPrintDetails();
			WebAddress = stored.WebAddress;
			Email = stored.Email;
			PrintPreview = stored.PrintPreview;
			PrintCoverPage = stored.PrintCoverPage;
			DisplayPrintOptions = stored.DisplayPrintOptions;
			HideSSN = stored.HideSSN;
			HideChartNumber = stored.HideChartNumber;
			HideBirthday = stored.HideBirthday;
		}

		public string WebAddress { get; set; }
		public string Email { get; set; }
		public bool PrintPreview { get; set; }
		public bool PrintCoverPage { get; set; }
		public bool DisplayPrintOptions { get; set; }
		public bool HideSSN { get; set; }
		public bool HideChartNumber { get; set; }
		public bool HideBirthday { get; set; }

		/// <summary>
		/// Stores the options as they are now.
		/// </summary>
		public void Update()
		{
			_printPreferences.StorePrintDetails(this);
		}

		/// <summary>
		/// Called when the options dialog closes with Print: the options are kept for the next
		/// print.
		/// </summary>
		public void SaveOptionsAndPrint()
		{
			Update();
		}
	}
}

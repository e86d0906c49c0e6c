using System;
using System.Windows.Forms;

using Rallato.Perio.Common;
using Rallato.Shared.Nondb;

namespace Rallato.Perio.Main
{
	/// <summary>
	/// The help menu targets: the Perio help file (contents, dental terms, how to use help) in
	/// the program folder, and the About box. The main window owns what is shown.
	/// </summary>
	public class HelpDialog
	{
		private const string HelpFileName = "Perio.chm";

		private readonly IntPtr _mainWindowHandle;
		private readonly Control _mainWindow;
		private readonly EPerioHelpType _helpType;

		public HelpDialog(IntPtr mainWindowHandle, Control mainWindow, EPerioHelpType helpType)
		{
			_mainWindowHandle = mainWindowHandle;
			_mainWindow = mainWindow;
			_helpType = helpType;
		}

		public static string HelpFile
		{
			get { return RegFuncs.GetPelneroExePath() + HelpFileName; }
		}

		public DialogResult ShowDialog()
		{
			switch (_helpType)
			{
				case EPerioHelpType.Contents:
					Help.ShowHelp(_mainWindow, HelpFile, HelpNavigator.TableOfContents);
					return DialogResult.OK;
				case EPerioHelpType.DentalTerms:
					Help.ShowHelp(_mainWindow, HelpFile, HelpNavigator.KeywordIndex, "Dental Terms");
					return DialogResult.OK;
				case EPerioHelpType.UsingHelp:
					Help.ShowHelp(_mainWindow, HelpFile, HelpNavigator.Topic, "Using_Help.htm");
					return DialogResult.OK;
				case EPerioHelpType.About:
					return MessageBox.Show(_mainWindow,
						Application.ProductName + " Perio\nVersion " + Application.ProductVersion,
						"About Perio", MessageBoxButtons.OK, MessageBoxIcon.Information);
				default:
					throw new NotImplementedException("Help for " + _helpType + " is not available.");
			}
		}
	}
}

/*
 * Shows the DxPort export setup form through its presenter and returns the presenter's boolean
 * result.
 */
using System;
using System.Windows.Forms;
using Rallato.Common;
using Rallato.Shared.Forms.ReportForms.DxPort;

namespace Rallato.Shared.Forms
{
	public static class DxPortSetupDialog
	{
		public static bool Launch(IntPtr hWndParent)
		{
			// Wraps a raw window handle so callers holding only an HWND can reach the IWin32Window
			// overload.
			var window = new NativeWindow();
			window.AssignHandle(hWndParent);
			return Launch(window);
		}

		public static bool Launch(IWin32Window parent)
		{
			var screen = new DxPortExportSetupForm();
			var presenter = new DxPortExportSetupPresenter(screen, OptionsProvider.INF);
			var dlgResult = presenter.Launch(true);

			return dlgResult;
		}
	}
}

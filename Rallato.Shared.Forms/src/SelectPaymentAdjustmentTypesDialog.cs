/*
 * Runs the day-sheet dialog for picking payment and adjustment types and packages the user's
 * choices as byte IDs. The launcher builds the form, a DAO on a new connection and a presenter. It
 * reads the form's selections into the result only when the presenter reports success. A
 * select-all choice is recorded as an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Rallato.Common;
using Rallato.Shared.Forms.Data;
using Rallato.Shared.Forms.ReportForms.DaySheet;
using Rallato.Persist.Core;

namespace Rallato.Shared.Forms
{
	public class SelectPaymentAdjustmentTypesResult
	{
		public SelectPaymentAdjustmentTypesResult()
		{
			// Lists start empty, so a dialog that returns false still leaves a non-null result
			// with nothing selected.
			SelectedPayments = new List<byte>();
			SelectedAdjustments = new List<byte>();
		}

		/// <summary>
		/// Appends rather than replaces, so a second call adds to earlier IDs.
		/// </summary>
		public void Setup(IEnumerable<byte> payments, IEnumerable<byte> adjustments, bool isCheckDetailIncluded)
		{
			SelectedPayments.AddRange(payments);
			SelectedAdjustments.AddRange(adjustments);
			IsCheckDetailIncluded = isCheckDetailIncluded;
		}

		public List<byte> SelectedAdjustments { get; private set; }

		public List<byte> SelectedPayments { get; private set; }

		public bool IsCheckDetailIncluded { get; private set; }
	}

	public class DaySheetSelectPaymentAdjustmentTypesDialog
	{
		public static bool Launch(IntPtr hWndParent, out SelectPaymentAdjustmentTypesResult result)
		{
			var window = new NativeWindow();
			window.AssignHandle(hWndParent);
			return Launch(window, out result);
		}

		public static bool Launch(IWin32Window parent, out SelectPaymentAdjustmentTypesResult result)
		{
			// Assigned before launching so the out parameter is set on every return path.
			result = new SelectPaymentAdjustmentTypesResult();
			var screen = new _selectPaymentAdjustmentTypesForm();
			var dao = new PaymentAdjustmentTypesDao(Manager.GetNewConnection());
			var presenter = new SelectPaymentAdjustmentTypesPresenter(screen, OptionsProvider.INF, OptionsProvider.Registry, dao);
			var dlgResult = presenter.Launch(true);
			if (dlgResult)
			{
				// The Select is lazy, but Setup's AddRange enumerates it at once. Convert.ToByte
				// throws if an Id does not fit in a byte.
				var payments = screen.IsSelectAllPayments ? Enumerable.Empty<byte>() : screen.SelectedPaymentTypes.Select(_ => Convert.ToByte(_.Id));
				var adjustments = screen.IsSelectAllAdjustments ? Enumerable.Empty<byte>() : screen.SelectedAdjustmentTypes.Select(_ => Convert.ToByte(_.Id));
				result.Setup(payments, adjustments, screen.IsCheckDetailIncluded);
			}
			return dlgResult;
		}
	}
}

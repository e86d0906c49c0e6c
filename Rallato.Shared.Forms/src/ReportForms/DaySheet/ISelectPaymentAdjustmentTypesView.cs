using System.Collections.Generic;
using Rallato.Common.MVPCore;

namespace Rallato.Shared.Forms.ReportForms.DaySheet
{
	/// <summary>
	/// The select payment adjustment types for day sheet dialog
	/// </summary>
	internal interface ISelectPaymentAdjustmentTypesView : IView
	{
		/// <summary>
		/// The collection of payment types
		/// </summary>
		IEnumerable<DefinitionViewModel> PaymentTypes { get; set; }

		/// <summary>
		/// The collection of adjustment types
		/// </summary>
		IEnumerable<DefinitionViewModel> AdjustmentTypes { get; set; }

		/// <summary>
		/// The collection of selected payment types
		/// </summary>
		IEnumerable<DefinitionViewModel> SelectedPaymentTypes { get; set; }

		/// <summary>
		/// The collection of selected adjustment types
		/// </summary>
		IEnumerable<DefinitionViewModel> SelectedAdjustmentTypes { get; set; }

		/// <summary>
		/// The select all adjustments check box value
		/// </summary>
		bool IsSelectAllAdjustments { get; set; }

		/// <summary>
		/// The select all payment check box value
		/// </summary>
		bool IsSelectAllPayments { get; set; }

		/// <summary>
		/// The check detail check box value
		/// </summary>
		bool IsCheckDetailIncluded { get; set; }
	}
}

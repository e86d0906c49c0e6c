using System.Collections.Generic;
using Rallato.PORep.Finance;
using Rallato.PORep.Misc;

namespace Rallato.Shared.Forms.ReportForms.DaySheet
{
	/// <summary>
	/// The Dao that allows us to fetch data associated with selecting payment and adjustment types
	/// </summary>
	/// <remarks>Created for the QAssist project</remarks>
	public interface ISelectPaymentAdjustmentTypesDao
	{
		IEnumerable<DefAdjustmentRecord> LoadAllAdjustments();

		/// <summary>
		/// Per IAssignPaymentsDao, the system payment types are those with IDs of -2 and below.
		/// </summary>
		IEnumerable<PaymentTypeRecord> LoadAllPaymentTypesExcludingSystemPaymentTypes();

		IEnumerable<PaymentTypeRecord> LoadAllPaymentTypesIncludingSystemPaymentTypes();
	}
}

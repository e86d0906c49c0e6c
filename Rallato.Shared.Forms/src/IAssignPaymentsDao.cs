using System.Collections.Generic;
using Rallato.PORep.Finance;

namespace Rallato.Shared.Forms
{
	/// <summary>
	/// The Dao that allows us to fetch data associated with assgining payments
	/// </summary>
	/// <remarks>Created for the QAssist project</remarks>
	public interface IAssignPaymentsDao
	{
		/// <summary>
		/// Loads the all payment types excluding system payment types (-2 and below).
		/// </summary>
		/// <returns>All payment types excluding system payment types (-2 and below)</returns>
		IEnumerable<PaymentTypeRecord> LoadAllPaymentTypesExcludingSystemPaymentTypes();

		/// <summary>
		/// Loads the all payment types including excluding system payment types.
		/// </summary>
		/// <returns>All payment types including system payment types</returns>
		IEnumerable<PaymentTypeRecord> LoadAllPaymentTypesIncludingSystemPaymentTypes();
	}
}

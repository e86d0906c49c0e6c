using System.Collections.Generic;
using Rallato.PORep.Misc;

namespace Rallato.Shared.Forms
{
	/// <summary>
	/// The Dao that allows us to fetch data associated with assgining adjustments
	/// </summary>
	/// <remarks>Created for the QAssist project</remarks>
	public interface IAssignAdjustmentDao
	{
		/// <summary>
		/// Loads a list of all adjustments
		/// </summary>
		/// <returns>A list of all adjustments</returns>
		IEnumerable<DefAdjustmentRecord> LoadAllAdjustments();
	}
}

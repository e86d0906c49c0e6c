/*
 * Data source that loads every procedure code and every procedure category record.
 */
using System.Collections.Generic;
using Rallato.PORep;
using Rallato.PORep.Misc;

namespace Rallato.Shared.Forms.SelectProcedureCode
{
	public interface ISelectProcedureCodeDao
	{
		IEnumerable<ProcedureCodeRecord> LoadAllProcedureCodes();

		IEnumerable<ProcCodeCatRecord> LoadAllProcedureCategories();
	}
}

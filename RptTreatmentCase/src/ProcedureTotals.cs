/*
 * Holds five decimal totals matching ProcedureData's money fields; the constructor sets each one
 * to zero.
 */
namespace RptTreatmentCase
{
	/// <summary>
	/// Stores procedure totals.
	/// </summary>
	public class ProcedureTotals
	{
		public decimal ProcAmount;
		public decimal PatPortion;
		public decimal PrimIns;
		public decimal SecIns;
		public decimal FeeSched;

		public ProcedureTotals()
		{
			ProcAmount = 0;
			PatPortion = 0;
			PrimIns = 0;
			SecIns = 0;
			FeeSched = 0;
		}
	}
}

using System;
using Rallato.PORep;

namespace RptTreatmentCase
{
	/// <summary>
	/// Summary description for ProcedureData.
	/// </summary>
	public class ProcedureData
	{
		public EChartStatus chartStatus;
		public DateTime procDate;				// date of procedure
		public short visit;						// visit number
		public string tooth;
		public string surface;
		public string procCode;						// Procedure Code
		public string provider;						// Performing Provider
		public string description;
		public decimal procAmount;					// procedure amount
		public decimal patPortion;					// pat portion
		public decimal primIns;						// primary insurance expectation
		public decimal secIns;						// secondary insurance expectation
		public decimal feeSched;					// fee schedule amount
		public string note;							// procedure note from progress note, when available
		public bool completed;
		
		public VisitTotals visitTotals;

		public ProcedureData()
		{
			chartStatus = default(EChartStatus);
			// procDate defaults to today rather than an empty date, so a procedure left unset
			// carries the current date.
			procDate = System.DateTime.Today;
			visit = 0;
			tooth = "";
			surface = "";
			procCode = "";
			provider = "";
			description = "";
			procAmount = 0;
			patPortion = 0;
			primIns = 0;
			secIns = 0;
			feeSched = 0;
			note = "";
			// Stays null until totals are assigned, so readers must check for null before using
			// it.
			visitTotals = null;
            completed = false;
		}
	}
}

/*
 * Packages the report date, provider contact details, patient identity fields, case name and tooth
 * image path. A new instance is dated today and has every string empty rather than null.
 */
using System;
using Rallato.ReportBase;
using Rallato.Common.Reports.TxPlanner;
namespace RptTreatmentCase
{
	/// <summary>
	/// Use this class to package the data to be sent to ReportBase.exe
	/// </summary>
	public class ReportInfo
	{
		public System.DateTime reportDate;
		public string provName;
		public string provPhone;
		public string provAddress1;
		public string provAddress2;
		public string provCity;
		public string provState;
		public string provZip;
		public string provWebAddress;
		public string provEMailAddress;

		public string patName;
		/// <summary>
		/// Kept as a string, not a DateTime, so its format is whatever the caller writes into it.
		/// </summary>
		public string patBirthdate;
		public string patChartNum;
		public string patSSN;

		public string caseName;
		public string toothImagePath;

		public ReportInfo()
		{
			reportDate = System.DateTime.Today;
			provName = "";
			provPhone = "";
			provAddress1 = "";
			provAddress2 = "";
			provCity = "";
			provState = "";
			provZip = "";
			provWebAddress = "";
			provEMailAddress = "";

			patName = "";
			patBirthdate = "";
			patChartNum = "";
			patSSN = "";

			caseName = "";
			toothImagePath = "";
		}
	}
}

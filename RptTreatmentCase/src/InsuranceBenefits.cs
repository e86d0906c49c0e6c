using System;

namespace RptTreatmentCase
{
	/// <summary>
	/// Stores insurance benefits totals for the helper
	/// </summary>
	public class InsuranceBenefits
	{
		// Patient's benefits information
		public decimal annualPlanBenefits;		// defined as MaxAnnualPlanAmount for the patient.
		public decimal paidBenefitsYTD;
        public decimal pendingInsEstYTD;		// TW 4725 InsuranceEst includes PendingEst
		public decimal estBenefitsRemaining;
		public System.DateTime benefitsExpire;
		public decimal owedYTD_Standard;
		public decimal owedYTD_Preventive;
		public decimal owedYTD_Other;

		// Family Benefits
		public decimal famAnnualBenefits;		// defined as MaxAnnualPlanAmount for the patient.
		public decimal famPaidBenefitsYTD;
        public decimal famPendingInsEstYTD;		// TW 4725 InsuranceEst includes PendingEst
		public decimal famEstBenefitsRemaining;
		public decimal famOwedYTD_Standard;
		public decimal famOwedYTD_Preventive;
		public decimal famOwedYTD_Other;
		// Patient's Insurance Plan Name
		public string insuranceName;

		/// <summary>
		/// All amounts start at zero and benefitsExpire starts at today. Unset benefits therefore
		/// show zeros rather than being empty.
		/// </summary>
		public InsuranceBenefits()
		{
			annualPlanBenefits = 0;
			paidBenefitsYTD = 0;
            pendingInsEstYTD = 0;
			estBenefitsRemaining = 0;
			benefitsExpire = System.DateTime.Today;
			owedYTD_Standard = 0;
			owedYTD_Preventive = 0;
			owedYTD_Other = 0;

			famAnnualBenefits = 0;
			famPaidBenefitsYTD = 0;
            famPendingInsEstYTD = 0;
			famEstBenefitsRemaining = 0;
			famOwedYTD_Standard = 0;
			famOwedYTD_Preventive = 0;
			famOwedYTD_Other = 0;

			insuranceName = "";
		}
	}
}

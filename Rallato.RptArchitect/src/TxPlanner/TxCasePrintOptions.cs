using System;
using Rallato.Shared;

namespace Rallato.RptArchitect.TxPlanner
{
	/// <summary>
	/// Summary description for TxCasePrintOptions.
	/// </summary>
	[System.Serializable]
	public class TxCasePrintOptions : CurrentOptionsBase
	{
		// print settings
		public bool FinanceStatus;
		public bool PatBalance;
		public bool FamilyBalance;
		public bool TxCaseNote;
		public bool PatEducation;
		public bool SignedConsent;
		public bool Snapshots;		
		public bool HideSSN;
		public bool HideChartNum;
		public bool HideBirthday;
		public bool Subtotals;
		public bool FriendlyDescription;  // aka the two line summary desc....
		public bool ExcludeCompletedProcs;
		public bool UseDentalPlanMaximums;
		public bool CompareToFee;
		public string FeeSched;
		public string PrinterName;
		public Rallato.Shared.Settings.Chart.EToothSets TeethStyle;
		public double TopMargin;
		public double BottomMargin;
		public bool UseTopBanner;
		public bool UseBottomBanner;
		public bool UseColorHeaders;
		public bool HideFamBenefits;
		public bool IncludeProcNotes;
		public bool HideInsEstimates;
		public bool HideInsBenefits;
        public bool PrintPreview;
        public Rallato.PORep.DUGMetaData columnMetaData;	    
    
		public TxCasePrintOptions()
		{
			
		}
		
		#region overrides

		/// <summary>
		/// The user wants to see the name of this object
		/// </summary>
		/// <returns>The title name</returns>
		public override string ToString()
		{
			return Title;
		}

		#endregion

		#region virtual methods
		/// <summary>
		/// Make a copy of this object
		/// </summary>
		/// <returns>A copy of this object</returns>
		public override CurrentOptionsBase DeepClone()
		{
			TxCasePrintOptions copyMe = new TxCasePrintOptions();
			// A title never set stays unset on the copy, so the copy keeps TitleChanged false.
			if (TitleChanged)
				copyMe.Title = Title;

			// print settings
			copyMe.FinanceStatus = FinanceStatus;
			copyMe.PatBalance = PatBalance;
			copyMe.FamilyBalance = FamilyBalance;
			copyMe.TxCaseNote = TxCaseNote;
			copyMe.PatEducation = PatEducation;
			copyMe.SignedConsent = this.SignedConsent;
			copyMe.Snapshots = this.Snapshots;
			copyMe.HideSSN = HideSSN;
			copyMe.HideChartNum = HideChartNum;
			copyMe.HideBirthday = HideBirthday;
			copyMe.Subtotals = Subtotals;
			
			copyMe.FriendlyDescription = FriendlyDescription;
			copyMe.ExcludeCompletedProcs = ExcludeCompletedProcs;
			copyMe.UseDentalPlanMaximums = UseDentalPlanMaximums;
			copyMe.CompareToFee  = CompareToFee;
			copyMe.FeeSched  = FeeSched;
			copyMe.PrinterName = PrinterName;
			copyMe.PrintPreview = PrintPreview;
            // The column metadata is cloned, not shared, so editing a copy's columns leaves the
            // source as it was. This line throws when columnMetaData is null.
            copyMe.columnMetaData = columnMetaData.DeepClone();
			copyMe.TeethStyle = TeethStyle;
			copyMe.TopMargin = TopMargin;
			copyMe.BottomMargin = BottomMargin;
			copyMe.UseTopBanner = UseTopBanner;
			copyMe.UseBottomBanner = UseBottomBanner;
			copyMe.UseColorHeaders = UseColorHeaders;
			copyMe.HideFamBenefits = HideFamBenefits;
			copyMe.IncludeProcNotes = IncludeProcNotes;
			copyMe.HideInsEstimates = HideInsEstimates;
			copyMe.HideInsBenefits = HideInsBenefits;
			
            return copyMe;
		}
		#endregion
	}
}

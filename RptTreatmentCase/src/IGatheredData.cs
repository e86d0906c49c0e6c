using System;
using System.Collections;



namespace RptTreatmentCase
{
	/// <summary>
	/// The set of public methods provided by GatherData
	/// </summary>
	public interface IGatheredData
	{
		/// <summary>
		/// The object containing all of the info for the report
		/// </summary>
		ReportInfo GetReportInfo();

		/// <summary>
		/// The object containing the options selected by the user
		/// </summary>
		ReportOptions GetReportOptions();			
		
		/// <summary>
		/// The object containing the appearance options, like colors, logo, etc.
		/// </summary>
		AppearanceOptions GetAppearanceOptions();			
		
		/// <summary>
		/// The object containing options for how to display the procedures
		/// </summary>
		ProcedureDisplayOptions GetProcedureDisplayOptions();

		/// <summary>
		/// An array of all the ProcedureData to use for the body of the report
		///  Basically the data for the body rows of the report
		/// </summary>
		ProcedureData[] GetProcedureDataArray();
	
		/// <summary>
		/// The object containing the sums of the amounts in the ProcedureData array
		/// </summary>
		ProcedureTotals GetProcedureTotals();
		
		/// <summary>
		/// The object containing the main totals for the selected treatment case
		/// </summary>
		TxCaseTotals GetTxCaseTotals();

		/// <summary>
		/// Primary insurance benefits info.  Contains access to EstimatedBenefits
		///  object, if there exists an estimate already for the selected insurance plan
		/// </summary>
		InsuranceBenefits GetPrimInsuranceBenefits(); 

        /// <summary>
        /// Secondary insurance benefits info.  Contains access to EstimatedBenefits
        ///  object, if there exists an estimate already for the selected insurance plan
        /// </summary>
        InsuranceBenefits GetSecInsuranceBenefits(); 
	
		/// <summary>
		/// The treatment case and Insurance plan data to show w/ the procs
		///  This data would only be used if we are combining the TxCase report into
		///  one big report with the procs, clinical notes, graphic charting, etc.  
		///  This data is the optional header area for the report that contains the
		///  pt name, address, phone num, tx case name, ins plan names.
		/// </summary>
		TxCaseData GetTxCaseData();
		
		/// <summary>
		/// Array of patient education info objects.
		/// </summary>
		ArrayList GetPatientEducationArray();

		/// <summary>
		/// Array of signed consent info objects.
		/// </summary>
		ArrayList GetSignedConsentArray();

        /// <summary>
        /// An array of Snapshot objects.  We'll show all units and other info 
        /// about the image.  If no snapshots for the treatment case then this 
        /// Array will be empty.
        /// </summary>
        Snapshot[] GetSnapshotArray();
	}
}

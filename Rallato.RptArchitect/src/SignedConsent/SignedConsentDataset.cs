namespace Rallato.RptArchitect.SignedConsent
{
	/// <summary>
	/// The data of the signed consent report (ConsentReport).
	/// </summary>
	public class SignedConsentDataset : ReportDataSet
	{
		public SignedConsentDataset() : base("SignedConsentDataset")
		{
			AddTable("ReportData", "ReportTitle, ProcedureText, PatientName, PatSignature:bytes, ShowPatSig:bool, PatDate, " +
				"ProvName, ProvSignature:bytes, ShowProvSig:bool, provDate, BlankSignature:bool");
		}
	}
}

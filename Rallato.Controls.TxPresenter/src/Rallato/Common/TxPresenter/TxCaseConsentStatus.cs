namespace Rallato.Common.TxPresenter
{
	/// <summary>
	/// The signing state of the consents recorded for a treatment case (TxCaseHelper.GetCaseConsentStatus).
	/// </summary>
	public enum TxCaseConsentStatus
	{
		NoConsents,
		UnsignedConsents,
		MissingSignature,
		AllSigned
	}
}

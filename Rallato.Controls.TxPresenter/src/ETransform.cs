namespace Rallato.Controls.TxPresenter
{
	/// <summary>
	/// Where PanelBControl sends the transformed case detail.
	/// </summary>
	public enum ETransform
	{
		HtmlToBrowser,
		HtmlToFile
	}
}

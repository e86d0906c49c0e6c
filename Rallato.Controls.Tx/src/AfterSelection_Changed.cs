namespace Rallato.Controls.Tx
{
	/// <summary>
	/// Raised by TxExplorerBar after the selection in its case tree changed.
	/// </summary>
	public delegate void AfterSelection_Changed(object sender, TxSelectionEventArgs e);
}

namespace Rallato.Common.Reports.TxPlanner
{
	/// <summary>
	/// What the treatment-case report dialog needs from its caller: whether to offer the snapshot
	/// choice, and whether there are snapshots to choose.
	/// </summary>
	public interface IForTxCaseDlg
	{
		bool ShowSnapshotCheckbox { get; }
		bool EnableSnapshotCheckbox { get; }
	}
}

namespace RptTreatmentCase
{
	/// <summary>
	/// Stores the snapshot items.
	/// </summary>
	public class Snapshot
	{
		public string snapshotPath;

		/// <summary>
		/// The path starts empty, not null.
		/// </summary>
		public Snapshot()
		{
			snapshotPath = "";
		}
	}
}

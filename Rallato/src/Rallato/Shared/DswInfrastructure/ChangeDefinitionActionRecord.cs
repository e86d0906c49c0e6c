using Rallato.Persist;

namespace Rallato.Shared.DswInfrastructure
{
	/// <summary>
	/// A definition change made in trial mode, kept in the trial snapshot's DEFCHANGES table: what
	/// was done (Action, "4" a merge), when, the definition's type and description, and its old and
	/// new ids.
	/// </summary>
	public class ChangeDefinitionActionRecord
	{
		[ColumnMapping("Action")]
		public string Action { get; set; }

		[ColumnMapping("Date")]
		public string Date { get; set; }

		[ColumnMapping("DefType")]
		public byte DefType { get; set; }

		[ColumnMapping("DefDesc")]
		public string DefDesc { get; set; }

		[ColumnMapping("OldID")]
		public short OldID { get; set; }

		[ColumnMapping("NewID")]
		public byte NewID { get; set; }
	}
}

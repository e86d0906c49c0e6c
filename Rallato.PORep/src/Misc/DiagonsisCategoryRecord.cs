using System.Collections;
using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.Common;
namespace Rallato.PORep.Misc

{
	/// <summary>
	/// Represents a diagnosis category.
	/// </summary>
	[TableMapping("DefDiagonsis_dat")]
	public class DiagonsisCategoryRecord : Persistent, System.IComparable
	{
		#region Constructor

		public DiagonsisCategoryRecord() {}
		public DiagonsisCategoryRecord(short defId)
		{
			// Loads by the single DefId key column.
			base.Load(defId);
		}
		#endregion

		#region Public Properties

		[ColumnMapping("DefId")]
		[KeyColumn()]
		public short DefId
		{
			get {return m_defId;}
			set {
				if (m_defId != value) {
					base.KeyValueChanged = true;  // this is a key column so we need to set this so the update wont bomb if there is no such record already in the Db.
					Dirty = true;
					m_defId = value;
				}
			}
		}

		[ColumnMapping("Description")]
		public string Description
		{
			get {return m_description;}
			set {
				if (m_description != value) {
					Dirty = true;
					m_description = value;
				}
			}
		}

		#region Data Members
		private	short		m_defId;
		private	string		m_description;
		#endregion

		#endregion

		#region Static (Factory)

	/// <summary>
	/// This is where we specially handle returning the list of DiagonsisCategoryRecords.	
	/// </summary>
    public static EntityCollection Load()
    {
        Manager m = new Manager ();
        Connection c = m.CreateConnection ();
        // Returns every diagnosis category, unfiltered and in no order set here; sort with
        // DefaultDiagCategoryRecSorter if order matters.
        return	c.GetEntities(typeof (DiagonsisCategoryRecord));
	}

		#endregion

		/// <summary>The default order is by DefId, as DefaultDiagCategoryRecSorter orders.</summary>
		public int CompareTo(object obj)
		{
			return new DefaultDiagCategoryRecSorter().Compare(this, obj);
		}
	}

	/// <summary>
	/// A Comparer object used to Sort the entity records according to defID
	/// </summary>
	public class DefaultDiagCategoryRecSorter : IComparer
	{
		/// <summary>
		/// Orders by ascending DefId. Both arguments must be DiagonsisCategoryRecord; any other
		/// type makes the cast give null and the compare throw.
		/// </summary>
		public int Compare(object x, object y)
		{
			DiagonsisCategoryRecord rec1 = x as DiagonsisCategoryRecord;
			DiagonsisCategoryRecord rec2 = y as DiagonsisCategoryRecord;
			// Both ids are short, so the difference fits in an int and cannot overflow, e.g. 3 - 7
			// gives -4.
			return rec1.DefId - rec2.DefId;
		}
	}
}

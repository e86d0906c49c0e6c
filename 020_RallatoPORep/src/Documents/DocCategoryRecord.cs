using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Documents
{
	/// <summary>
	/// Document Category table
	/// </summary>
	[TableMapping("DCDocCat_dat")]
	public class DocCategoryRecord : Persistent
	{
		private int m_key;
		private string m_name;

		public DocCategoryRecord()
		{
		}

			/// <summary>
			/// Loads the category with the given id right away.
			/// </summary>
			public DocCategoryRecord(int key)
			{
				Load(key);
			}

		[ColumnMapping("Id"), AutoNumber]
		public int Key
		{
			get { return m_key; }
			set { if(m_key != value) {KeyValueChanged = true; Dirty = true; m_key = value; } }
		}

		[ColumnMapping("Name")]
		public string Name
		{
			get { return m_name; }
			set { if(m_name != value) { Dirty = true; m_name = value; } }
		}

		/// <summary>
		/// Loads every document category.
		/// </summary>
		public static EntityCollection LoadAll()
		{
			Rallato.Persist.Core.Manager manager = new Rallato.Persist.Core.Manager();
			Rallato.Persist.Core.Connection connection = manager.CreateConnection();
			return connection.GetEntities(typeof(PORep.Documents.DocCategoryRecord));
		}

		/// <summary>
		/// Returns the name, so list controls display it; this is null when the name is unset.
		/// </summary>
		public override string ToString()
		{
			return m_name;
		}
	}
}

/*
 * Maps DefBillingType_dat rows, each a short auto-numbered DefId with a description, onto a
 * persistent record that loads by id or all at once. Setters set Dirty only when the value
 * changes, and DefId also sets KeyValueChanged.
 */
namespace Rallato.PORep.Misc
{
	using Rallato.Persist;
	using Rallato.Persist.InterFaces;
	using Rallato.Persist.Core;

	/// <summary>
	/// Summary description for Records.
	/// </summary>
	[TableMapping("DefBillingType_dat")]
	[DefineFilter(FilterName="SelectAll", Filter="*", FilterParameterNames="")]

	public class DefBillingTypeRecord: Persistent
	{
		private short m_defId;
		private string m_description;
		#region "Constructors"
		public DefBillingTypeRecord()
		{
		}

		public DefBillingTypeRecord(short defId)
		{
			this.Load (defId);
		}
		#endregion

		#region "Properties"

		[ColumnMapping("DefId"), AutoNumber]
		public short DefId
		{
			get{return m_defId;}
			set
			{
				if(m_defId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_defId = value;
				}
			}
		}

		[ColumnMapping("Description")]
		public string Description
		{
			get{return m_description;}
			set
			{
				if(m_description != value)
				{
					Dirty = true;
					m_description = value;
				}
			}
		}

		#endregion

		#region	"Generic Callable Methods"
		/// <summary>
		/// Reads the whole table through GetEntities without a filter name, on a connection made
		/// for this call.
		/// </summary>
		public static EntityCollection LoadAll()
		{
			Manager manager = new Manager();
			Connection connection = manager.CreateConnection();
			return connection.GetEntities(typeof(DefBillingTypeRecord));	
		}
		#endregion
	}
}

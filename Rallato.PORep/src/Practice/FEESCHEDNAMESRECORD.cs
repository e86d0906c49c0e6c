/*
 * Maps FeeSchedNames_dat rows, each pairing a short fee schedule id with its name. The id is a
 * KeyColumn but not AutoNumber. Setters flag Dirty only on a change, and the id setter also sets
 * KeyValueChanged.
 */
namespace Rallato.PORep.Practice
{
	using Persist;
	using Persist.InterFaces;
	using Persist.Core;
	using Common;

	/// <summary>
	/// Summary description for FeeSchedNamesRecord.
	/// </summary>
	[TableMapping("FeeSchedNames_dat")]
	public class FeeSchedNamesRecord : Persistent
	{
		#region Member variables
		private short m_feeScheduleId;
		private string m_name;
		#endregion

		#region Constructors
		public FeeSchedNamesRecord()
		{
		}

		public FeeSchedNamesRecord(short feeScheduleId)
		{
			this.Load(feeScheduleId);
		}
		#endregion

		#region Columns
		[ColumnMapping("FeeScheduleId"), KeyColumn()]
		public short FeeScheduleId
		{
			get{return m_feeScheduleId;}
			set
			{
				if (m_feeScheduleId != value)
				{
					this.KeyValueChanged = true;
					this.Dirty = true;
					m_feeScheduleId = value;
				}
			}
		}

		[ColumnMapping("Name")]
		public string Name
		{
			get{return m_name;}
			set
			{
				if (m_name != value)
				{
					this.Dirty = true;
					m_name = value;
				}
			}
		}
		#endregion

		#region Static Generic Methods
		/// <summary>
		/// Returns every fee schedule name row, read through a connection created for this call.
		/// </summary>
		public static EntityCollection LoadAllFeeScheduleNames()
		{
			Manager manager = new Manager();
			Connection	connection = manager.CreateConnection();
			return connection.GetEntities(typeof(FeeSchedNamesRecord));
		}
		#endregion
	}
}

/*
 * Maps rows of the CNPrompt_dat table onto a persistent record holding a prompt's image index,
 * category, position, description and XML text. Each setter changes its field only when the new
 * value differs, and then sets Dirty. The key setter also sets KeyValueChanged, so the base class
 * can tell an edited row from an unchanged one. The key constructor fills the record through the
 * inherited Load, and LoadAll returns every row through a fresh connection.
 */
namespace Rallato.PORep.CNSupport
{
	using Persist;
	using Persist.InterFaces;
	using Persist.Core;
	using Common;

	/// <summary>
	/// Summary description for CNPromptRecord.
	/// </summary>
	[TableMapping("CNPrompt_dat")]
	public class CNPromptRecord : Persistent
	{
		private int m_key;
		private short m_imageIndex;
		private short m_categoryId;
		private short m_position;
		private string m_description;
		private string m_xMLText;

		#region CNPromptRecord ctor(s)
		public CNPromptRecord()
		{
		}

		public CNPromptRecord(int key)
		{
			// Fills the fields from the row whose Key matches, through the base class's Load.
			this.Load(key);
		}
		#endregion //CNPromptRecord ctor(s)

		#region Columns
		[ColumnMapping("Key"), AutoNumber()]
		public int Key
		{
			get{return m_key;}
			set
			{
				if(m_key != value)
				{
					this.KeyValueChanged = true;
					this.Dirty = true;
					m_key = value;
				}
			}
		}

		[ColumnMapping("ImageIndex")]
		public short ImageIndex
		{
			get{return m_imageIndex;}
			set
			{
				if(m_imageIndex != value)
				{
					this.Dirty = true;
					m_imageIndex = value;
				}
			}
		}

		[ColumnMapping("CategoryId")]
		public short CategoryId
		{
			get{return m_categoryId;}
			set
			{
				if(m_categoryId != value)
				{
					this.Dirty = true;
					m_categoryId = value;
				}
			}
		}

		[ColumnMapping("Position")]
		public short Position
		{
			get{return m_position;}
			set
			{
				if(m_position != value)
				{
					this.Dirty = true;
					m_position = value;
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
					this.Dirty = true;
					m_description = value;
				}
			}
		}

		[ColumnMapping("XMLText")]
		public string XMLText
		{
			get{return m_xMLText;}
			set
			{
				if(m_xMLText != value)
				{
					this.Dirty = true;
					m_xMLText = value;
				}
			}
		}
		#endregion //Columns

		public static EntityCollection LoadAll()
		{
			// A new Manager and connection are made on every call; none is kept between calls.
			Manager manager = new Manager();
			Connection connection = manager.CreateConnection();
			return connection.GetEntities(typeof(CNPromptRecord));
		}

	}
}

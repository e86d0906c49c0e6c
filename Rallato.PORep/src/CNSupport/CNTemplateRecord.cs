/*
 * Maps one row of the CNTemplate_dat table onto a Persistent entity: a key, an image index, a
 * category, a position, a description and an XML text. Every setter assigns only when the new
 * value differs and then sets Dirty, and the Key setter also sets KeyValueChanged. The int
 * constructor hands the key to the base Load, and LoadAll reads every row of the table through a
 * connection it creates itself.
 */
using Rallato.Drawing;
using Rallato.Drawing.Geo;
using Rallato.Drawing.Toolkit;
using Rallato.Drawing.SAModes;
using Rallato.Persist;
using Rallato.Persist.Core;
using System.Drawing.Imaging;

namespace Rallato.PORep.CNSupport
{
	[TableMapping("CNTemplate_dat")]
	public class CNTemplateRecord : Persistent
	{
		#region CNTemplateRecord Constructors

		public CNTemplateRecord()
		{
		}

		public CNTemplateRecord(int key)
		{
			Load(key);
		}

		#endregion CNTemplateRecord Constructors

		#region Templates Record Data Members

		private int			m_key;
		private short		m_imageIndex;
		private int		m_categoryId;
		private int		m_position;
		private string		m_description;
		private string		m_xMLText;

		#endregion Templates Record Data Members
 


		#region Templates Record Properties

		/// <summary>
		/// AutoNumber marks Key as the generated column, and changing it sets KeyValueChanged as
		/// well as Dirty, unlike the other columns.
		/// </summary>
		[ColumnMappingAttribute("Key"), AutoNumber()]
		public int Key
		{
			get { return m_key; }
			set {
				// Comparing first means that assigning the current value leaves both Dirty and
				// KeyValueChanged as they are.
				if (m_key != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_key = value;
				}
			}
		}

		[ColumnMappingAttribute("ImageIndex")]
		public short ImageIndex
		{
			get { return m_imageIndex; }
			set {
				if (m_imageIndex != value)
				{
					Dirty = true;
					m_imageIndex = value;
				}
			}
		}

		[ColumnMappingAttribute("CategoryId")]
		public int CategoryId
		{
			get { return m_categoryId; }
			set {
				if (m_categoryId != value)
				{
					Dirty = true;
					m_categoryId = value;
				}
			}
		}

		[ColumnMappingAttribute("Position")]
		public int Position
		{
			get { return m_position; }
			set {
				if (m_position != value)
				{
					Dirty = true;
					m_position = value;
				}
			}
		}

		[ColumnMappingAttribute("Description")]
		public string Description
		{
			get { return m_description; }
			set {
				if (m_description != value)
				{
					Dirty = true;
					m_description = value;
				}
			}
		}

		/// <summary>
		/// Kept as a plain string, and nothing in this class parses or checks the XML.
		/// </summary>
		[ColumnMappingAttribute("XMLText")]
		public string XMLText
		{
			get { return m_xMLText; }
			set {
				if (m_xMLText != value)
				{
					Dirty = true;
					m_xMLText = value;
				}
			}
		}

		#endregion Templates Record Properties

		#region Templates 'Static' Methods

		public static EntityCollection LoadAll()
		{
            // A new Manager and connection are made on each call, and no connection can be passed
            // in.
            Manager manager = new Manager();
            Connection con = manager.CreateConnection();
            return con.GetEntities(typeof(CNTemplateRecord));
		}

		#endregion 'Static' Methods
    }
}

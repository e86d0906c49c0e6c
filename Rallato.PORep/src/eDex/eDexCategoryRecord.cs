/*
 * Maps a row of eDexCategory_dat to a contact category and exposes it through
 * IRallatoContactCategory. Each property setter raises the inherited Dirty flag only when the
 * value changes. The ContactCategoryId key is an AutoNumber column, and changing it also raises
 * KeyValueChanged.
 */
namespace Rallato.PORep.eDex
{
	using System;
	using Rallato.Common.eDexEntities;
	using Rallato.Persist;
	using Rallato.Persist.Core;

	/// <summary>
	/// A category of the contact list: its description, color (packed ARGB), reserved type, whether
	/// its contacts are searched, and its image.
	/// </summary>
	[TableMapping("eDexCategory_dat")]
	public class eDexCategoryRecord : Persistent, IRallatoContactCategory
	{
		private int m_contactCategoryId;
		private DateTime m_modifiedTime;
		private string m_description = string.Empty;
		/// <summary>
		/// The packed color is kept as a plain int; nothing here converts it to or from a color
		/// type.
		/// </summary>
		private int m_rGBColor;
		private int m_reserveType;
		private bool m_includeInSearches;
		private int m_imageIndex;

		public eDexCategoryRecord()
		{
		}

		public eDexCategoryRecord(int contactCategoryId)
		{
			// The result of Load is not checked, and unlike MedicalLogRecord's constructor,
			// nothing here keeps the id when Load returns false.
			Load(contactCategoryId);
		}

		[ColumnMapping("ContactCategoryId"), AutoNumber]
		public int ContactCategoryId
		{
			get { return m_contactCategoryId; }
			set { if (m_contactCategoryId != value) { KeyValueChanged = true; Dirty = true; m_contactCategoryId = value; } }
		}

		[ColumnMapping("ModifiedTime")]
		public DateTime ModifiedTime
		{
			get { return m_modifiedTime; }
			set { if (m_modifiedTime != value) { Dirty = true; m_modifiedTime = value; } }
		}

		[ColumnMapping("Description")]
		public string Description
		{
			get { return m_description; }
			set { if (m_description != value) { Dirty = true; m_description = value; } }
		}

		[ColumnMapping("RGBColor")]
		public int RGBColor
		{
			get { return m_rGBColor; }
			set { if (m_rGBColor != value) { Dirty = true; m_rGBColor = value; } }
		}

		[ColumnMapping("ReserveType")]
		public int ReserveType
		{
			get { return m_reserveType; }
			set { if (m_reserveType != value) { Dirty = true; m_reserveType = value; } }
		}

		[ColumnMapping("IncludeInSearches")]
		public bool IncludeInSearches
		{
			get { return m_includeInSearches; }
			set { if (m_includeInSearches != value) { Dirty = true; m_includeInSearches = value; } }
		}

		[ColumnMapping("ImageIndex")]
		public int ImageIndex
		{
			get { return m_imageIndex; }
			set { if (m_imageIndex != value) { Dirty = true; m_imageIndex = value; } }
		}

		/// <summary>
		/// Explicit implementation that forwards to the inherited Update, so the interface call and
		/// the record's own Update share one path. The class declares no Delete, so the interface's
		/// Delete(IConnection) is met by a member inherited from Persistent.
		/// </summary>
		bool IRallatoContactCategory.Update()
		{
			return Update();
		}
	}
}

/*
 * Maps a row of PaintX_dat whose key is made of three columns, ToothImageId, PaintId and
 * SurfacesBitMask, each marked KeyColumn, so changing any of them sets KeyValueChanged along with
 * Dirty. The other columns hold a command count, a data size and a byte array. The three-argument
 * constructor passes the whole key to the base Load in that order. PaintCategoryId is a read-only
 * alias that returns the PaintId field.
 */
using Rallato.Drawing;
using Rallato.Drawing.Geo;
using Rallato.Drawing.Toolkit;
using Rallato.Drawing.SAModes;
using Rallato.Persist;
using Rallato.Persist.Core;
using System.Drawing.Imaging;

namespace Rallato.PORep.Chart
{
	[TableMapping("PaintX_dat")]
	public class Paint2dRecord : Persistent
	{
		#region Paint2dRecord Constructors

		public Paint2dRecord()
		{
		}

		public Paint2dRecord(short toothImageId, short paintId, short surfacesBitMask)
		{
			Load(toothImageId, paintId, surfacesBitMask);
		}

		#endregion Paint2dRecord Constructors

        #region Local Member Data

		private short m_toothImageId;
		private short m_paintId;
		private short m_surfacesBitMask;
		private short m_cmdCount;
		/// <summary>
		/// Stored separately from Data, and nothing in this class keeps it equal to the array's
		/// length.
		/// </summary>
		private short m_dataSize;
		private byte[] m_data;

        #endregion

        #region Local Properties
		
		[KeyColumn(), ColumnMappingAttribute("ToothImageId")]
		public short ToothImageId
		{
			get { return m_toothImageId; }
			set {
				if (m_toothImageId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_toothImageId = value;
				}
			}
		}

		[KeyColumn(), ColumnMappingAttribute("PaintId")]
		public short PaintId
		{
			get { return m_paintId; }
			set {
				if (m_paintId != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_paintId = value;
				}
			}
		}

		[KeyColumn(), ColumnMappingAttribute("SurfacesBitMask")]
		public short SurfacesBitMask
		{
			get { return m_surfacesBitMask; }
			set {
				if (m_surfacesBitMask != value)
				{
					KeyValueChanged = true;
					Dirty = true;
					m_surfacesBitMask = value;
				}
			}
		}

		/// <summary>
		/// The paint category of the row found (the PaintId column); 0 when no row matched.
		/// </summary>
		public short PaintCategoryId
		{
			// Reads the same field as PaintId, so it changes whenever PaintId is set.
			get { return m_paintId; }
		}

		[ColumnMappingAttribute("CmdCount")]
		public short CmdCount
		{
			get { return m_cmdCount; }
			set {
				if (m_cmdCount != value)
				{
					Dirty = true;
					m_cmdCount = value;
				}
			}
		}

		[ColumnMappingAttribute("DataSize")]
		public short DataSize
		{
			get { return m_dataSize; }
			set {
				if (m_dataSize != value)
				{
					Dirty = true;
					m_dataSize = value;
				}
			}
		}

		[ColumnMappingAttribute("Data")]
		public byte[] Data
		{
			get { return m_data; }
			set {
				// This compares array references, not contents, so writing new bytes into the
				// existing array and assigning it back leaves Dirty unset.
				if (m_data != value)
				{
					Dirty = true;
					m_data = value;
				}
			}
		}
        #endregion
    }
}

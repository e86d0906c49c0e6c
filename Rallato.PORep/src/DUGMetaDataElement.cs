/*
 * Describes one grid column: its data column name, shown alias, display state, width, span,
 * origin, alignment, sort style and sort position. The setters for alias, name, state, width,
 * origin and alignment store the new value and then raise MetaDataChangedHandler with one
 * EChangedFields flag, but only when the value really changes. Span, sort style and sorting
 * position change silently. DUGMetaData holds these elements, sorts them by OriginX or, through
 * DUGMetaDataSortOrdinalSorter, by SortingOrdinal, and copies them one by one in DeepClone.
 */
using System;

namespace Rallato.PORep
{
	/// <summary>
	/// Summary description for DUGMetaDataElement.
	/// </summary>
	[Serializable]
	public class DUGMetaDataElement: System.ICloneable
	{
		/// <summary>
		/// Sorting position of an element that has none; DUGMetaDataSortOrdinalSorter treats it as
		/// Int32.MaxValue, so such elements sort after every ordered one.
		/// </summary>
		public const int NOT_SORTED = -1;
		/// <summary>
		/// Values are distinct powers of two, so they can be combined, e.g. Width | OrgX gives 24;
		/// the setters here only ever raise one flag at a time.
		/// </summary>
		[Flags]
		public enum EChangedFields
		{
			NoChange	= 0,
			Alias		= 1,
			Name		= 2,
			State		= 4,
			Width		= 8,
			OrgX		= 16,
			OrgY		= 32,
			Alignment	= 64,
			// The name the progress notes use for a change of shown/hidden state.
			VisibilityChanged = State
		}

		/// <summary>The column states under the names the grids use, as EDefaultColumnState values.</summary>
		public static class EColumnStates
		{
			public const EDefaultColumnState Hidden = EDefaultColumnState.Hide;
		}
		/// <summary>How a column's values compare when the grid sorts on it.</summary>
		public enum ESortCompareColumnOverride
		{
			Default = 0,
			Numeric = 1
		}

		/// <summary>The comparison the grid sorts the column with; Default sorts the column's text.</summary>
		public ESortCompareColumnOverride ESortComparer { get; set; }

		private string				m_dataColumnName;
		private string				m_columnAlias;
		private EDefaultColumnState m_eState;
		/// <summary>
		/// The width of 30 only survives the internal parameterless constructor, since every other
		/// constructor sets the width; the spans of 1 stay for the two ordinal constructors.
		/// </summary>
		private int					m_columnWidth	= 30;
		private int					m_spanX			= 1;
		private int					m_spanY			= 1;
		private int					m_OrgX;
		private int					m_OrgY;
		private int					m_sortPosition = NOT_SORTED;
		private EColumnHAlign		m_eCTAlign;
		private EColumnSortStyle	m_eSort;

		public delegate void MetaDataChanged(DUGMetaDataElement changedElement, EChangedFields changedstuff);
		public event MetaDataChanged MetaDataChangedHandler;

		#region Constructors
		/// <summary>
		/// Takes the column's ordinal as OriginX; OriginY stays 0 and both spans stay 1.
		/// </summary>
		public DUGMetaDataElement(string dataColumnName
			,string columnAlias
			,EDefaultColumnState eState
			,int ordinal
			,int columnWidth
			)
		{
			m_dataColumnName = dataColumnName;
			m_columnAlias = columnAlias;
			m_eState = eState;
			m_OrgX = ordinal;
			m_columnWidth = columnWidth;
		}
		public DUGMetaDataElement(string dataColumnName
			,string columnAlias
			,EDefaultColumnState eState
			,int ordinal
			,int columnWidth
			,EColumnSortStyle eSort
			)
		{
			m_dataColumnName = dataColumnName;
			m_columnAlias = columnAlias;
			m_eState = eState;
			m_OrgX = ordinal;
			m_columnWidth = columnWidth;
			m_eSort = eSort;
		}

		/// <summary>
		/// Places the column by explicit spans and origin instead of an ordinal; alignment and sort
		/// style keep their enum defaults.
		/// </summary>
		public DUGMetaDataElement(string dataColumnName
			,string columnAlias
			,EDefaultColumnState eState
			,int columnWidth
			,int spanX
			,int spanY
			,int orgX
			,int orgY)
		{
			m_dataColumnName = dataColumnName;
			m_columnAlias = columnAlias;
			m_eState = eState;
			m_columnWidth = columnWidth;
			m_spanX = spanX;
			m_spanY = spanY;
			m_OrgX = orgX;
			m_OrgY = orgY;
		}
		public DUGMetaDataElement(string dataColumnName
			,string columnAlias
			,EDefaultColumnState eState
			,int columnWidth
			,int spanX
			,int spanY
			,int orgX
			,int orgY
			,EColumnHAlign eHAlign)
		{
			m_dataColumnName = dataColumnName;
			m_columnAlias = columnAlias;
			m_eState = eState;
			m_columnWidth = columnWidth;
			m_spanX = spanX;
			m_spanY = spanY;
			m_OrgX = orgX;
			m_OrgY = orgY;
			m_eCTAlign = eHAlign;
		}
		
		/// <summary>
		/// Leaves every field at its initial value: null names, width 30, spans of 1 and
		/// NOT_SORTED.
		/// </summary>
		internal DUGMetaDataElement()
		{

		}
		#endregion //Constructors
		/// <summary>
		/// The null check lets a property change with no subscriber; handlers run synchronously
		/// after the field is stored, so they read the new value.
		/// </summary>
		private void OnMetaDataChanged(EChangedFields fields)
		{
			if(MetaDataChangedHandler != null)
			{
				MetaDataChangedHandler(this, fields);
			}
		}
	
		#region properties
		public string ColumnAlias {
			get
			{
				return m_columnAlias;
			}
			set
			{
				if(m_columnAlias != value)
				{
					m_columnAlias = value;
					OnMetaDataChanged(EChangedFields.Alias);
				}
			}
		}

		public EDefaultColumnState ColumnState {
			get
			{
				return m_eState;
			}
			set
			{
				if(m_eState != value)
				{
					m_eState = value;
					OnMetaDataChanged(EChangedFields.State);
				}
			}
		}

		public int Width {
			get
			{
				return m_columnWidth;
			}
			set
			{
				if(m_columnWidth != value)
				{
					m_columnWidth = value;
					OnMetaDataChanged(EChangedFields.Width);
				}
			}
		}

		public string DataColumnName {
			get
			{
				return m_dataColumnName;
			}
			set
			{
				if(m_dataColumnName != value)
				{
					m_dataColumnName = value;
					OnMetaDataChanged(EChangedFields.Name);
				}
			}
		}

		public int SpanX {
			get
			{
				return m_spanX;
			}
			set
			{
				m_spanX = value;
			}
		}

		public int SpanY {
			get
			{
				return m_spanY;
			}
			set
			{
				m_spanY = value;
			}
		}

		public int OriginX {
			get
			{
				return m_OrgX;
			}
			set
			{
				if(m_OrgX != value)
				{
					m_OrgX = value;
					OnMetaDataChanged(EChangedFields.OrgX);
				}
			}
		}

		public int OriginY {
			get
			{
				return m_OrgY;
			}
			set
			{
				if(m_OrgY != value)
				{
					m_OrgY = value;
					OnMetaDataChanged(EChangedFields.OrgY);
				}
			}
		}

		public EColumnHAlign HAlign
		{
			get
			{
				return m_eCTAlign;
			}
			set
			{
				if(m_eCTAlign != value)
				{
					m_eCTAlign = value;
					OnMetaDataChanged(EChangedFields.Alignment);
				}
				m_eCTAlign = value;
			}
		}
		public EColumnSortStyle SortSytle
		{
			get
			{
				return m_eSort;
			}
			set
			{
				m_eSort = value;
			}
		}
		public int SortingOrdinal
		{
			get
			{
				return m_sortPosition;
			}
			set
			{
				m_sortPosition = value;
			}
		}		

		#endregion
		public override string ToString() // Forward to ColumnAlias because other visual
		{                                    // controls, like drag-n-drop, use ToString.
			return m_columnAlias;
		}

		#region ICloneable Members

		/// <summary>
		/// Copies through the eight-argument constructor and then sets HAlign and ESortComparer.
		/// The copy starts with no MetaDataChangedHandler subscribers, so setting HAlign on it
		/// raises nothing.
		/// </summary>
		public object Clone()
		{
			DUGMetaDataElement retVal = new DUGMetaDataElement(
				m_dataColumnName,
				m_columnAlias,
				m_eState,
				m_columnWidth, 
				m_spanX,
				m_spanY,
				m_OrgX,
				m_OrgY);
			retVal.HAlign = this.HAlign;
			retVal.ESortComparer = this.ESortComparer;
			return retVal;

		}

		#endregion
	}
}

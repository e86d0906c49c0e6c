/*
 * Maps PETopic_dat rows describing patient-education topics: a category, a title, the names of a
 * multimedia file, a print graphic and a print text file, and a topic type. Setters flag Dirty
 * only on a real change, and the auto-numbered TopicId also sets KeyValueChanged. Topics load
 * singly by id, all together, or by category through the SearchTopicsByCategory filter.
 * PETopicRecordSorter orders them by title.
 */
namespace Rallato.PORep.PatientEd
{
	using System;
	using Persist;
	using Persist.InterFaces;
	using Persist.Core;
	using Common;

	/// <summary>
	/// Summary description for PETopicRecord.
	/// </summary>
	[DefineFilter(FilterName="SearchTopicsByCategory", Filter="CategoryId =  ?", FilterParameterNames="@CatId")]  
	[TableMapping("PETopic_dat")]
	public class PETopicRecord : Persistent
	{
		private int m_topicId;
		private short m_categoryId;
		private string m_title;
		private string m_multimediaFileName;
		private string m_printGraphicFileName;
		private string m_printTextFileName;
		private Rallato.Common.POAssist.EPatientEducationTopicTypes m_topicType;


		#region PETopicRecord ctor(s)
		public PETopicRecord()
		{
		}

		public PETopicRecord(int topicId)
		{
			this.Load(topicId);
		}
		#endregion //PETopicRecord ctor(s)

		#region Columns
		[ColumnMapping("TopicId"), AutoNumber()]
		public int TopicId
		{
			get{return m_topicId;}
			set
			{
				if(m_topicId != value)
				{
					this.KeyValueChanged = true;
					this.Dirty = true;
					m_topicId = value;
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

		[ColumnMapping("Title")]
		public string Title
		{
			get{return m_title;}
			set
			{
				if(m_title != value)
				{
					this.Dirty = true;
					m_title = value;
				}
			}
		}

		[ColumnMapping("MultimediaFileName")]
		public string MultimediaFileName
		{
			get{return m_multimediaFileName;}
			set
			{
				if(m_multimediaFileName != value)
				{
					this.Dirty = true;
					m_multimediaFileName = value;
				}
			}
		}

		[ColumnMapping("PrintGraphicFileName")]
		public string PrintGraphicFileName
		{
			get{return m_printGraphicFileName;}
			set
			{
				if(m_printGraphicFileName != value)
				{
					this.Dirty = true;
					m_printGraphicFileName = value;
				}
			}
		}

		[ColumnMapping("PrintTextFileName")]
		public string PrintTextFileName
		{
			get{return m_printTextFileName;}
			set
			{
				if(m_printTextFileName != value)
				{
					this.Dirty = true;
					m_printTextFileName = value;
				}
			}
		}
		[ColumnMapping("TopicType")]
		public Rallato.Common.POAssist.EPatientEducationTopicTypes TopicType
		{
			get{return m_topicType;}
			set
			{
				if(m_topicType != value)
				{
					this.Dirty = true;
					m_topicType = value;
				}
			}
		}
		
		#endregion //Columns

		#region "Static Generic Callable Methods"
		public static EntityCollection LoadAll()
		{
			Manager manager = new Manager();
			Connection connection = manager.CreateConnection();
			return connection.GetEntities(typeof(PETopicRecord));
		}
		/// <summary>
		/// Passes CatId as the filter's one parameter, giving the topics whose CategoryId equals
		/// it; each call opens its own connection.
		/// </summary>
		public static EntityCollection LoadByCategory(short CatId)
		{
			Manager manager = new Manager();
			Connection connection = manager.CreateConnection();
			return connection.GetEntities(typeof(PETopicRecord), "SearchTopicsByCategory", CatId);
		}
		#endregion

	}

	/// <summary>
	/// Implements the non-generic IComparer, so it can be handed to ArrayList.Sort or any other
	/// sort that takes one.
	/// </summary>
	public class PETopicRecordSorter : System.Collections.IComparer
	{
		public int Compare(object x, object y)
		{
			PETopicRecord xRec = x as PETopicRecord;
			PETopicRecord yRec = y as PETopicRecord;
			
			// String.Compare here is culture-sensitive and case-sensitive, and a null title
			// compares less than any non-null one, so untitled topics sort first.
			return  System.String.Compare(xRec.Title,yRec.Title);
		}
	}
}

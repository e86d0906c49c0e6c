namespace Rallato.PORep.RecurringTask
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Xml;
	using Rallato.Common.RecurringTasks;
	using Rallato.Persist;
	using Rallato.Persist.Core;
	using Rallato.PORep.Partners;

	/// <summary>
	/// A task template of the scheduler: a partner component whose AdditionalInfo holds the
	/// template's XML (TaskXLMData: Description, Category, Version, ImageData in base64, Priority).
	/// </summary>
	[TableMapping("PartnerComp")]
	public class TaskTemplateRecord : PartnerComponentBaseRecord
	{
		public TaskTemplateRecord()
		{
		}

		public TaskTemplateRecord(string guid) : base(guid)
		{
		}

		private string XmlValue(string element)
		{
			if (string.IsNullOrEmpty(AdditionalInfo))
				return null;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(AdditionalInfo);
				XmlNode node = doc.DocumentElement == null ? null : doc.DocumentElement.SelectSingleNode(element);
				return node == null ? null : node.InnerText;
			}
			catch (XmlException)
			{
				return null;
			}
		}

		/// <summary>The template's picture, or null when it has none.</summary>
		public Bitmap IconImage
		{
			get
			{
				string data = XmlValue("ImageData");
				if (string.IsNullOrEmpty(data))
					return null;
				try
				{
					using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(data)))
						return new Bitmap(new Bitmap(ms));
				}
				catch (Exception)
				{
					return null;
				}
			}
		}

		/// <summary>The template's priority; 0 when it gives none.</summary>
		public int Priority
		{
			get
			{
				int priority;
				return int.TryParse(XmlValue("Priority"), out priority) ? priority : 0;
			}
		}
	}

	/// <summary>
	/// A queue of recurring tasks: when it runs next and by which pattern. The pattern is kept
	/// serialized in PatternBytes.
	/// </summary>
	[TableMapping("RecurTaskQueue_dat")]
	public class RecurringTaskQueueRecord : Persistent
	{
		private int m_queueId;
		private string m_description = string.Empty;
		private double m_displayIndex;
		private DateTime m_nextRunDate;
		private byte[] m_patternBytes;

		public RecurringTaskQueueRecord()
		{
		}

		[AutoNumber, ColumnMapping("QueueId")]
		public int QueueId
		{
			get { return m_queueId; }
			set { if (m_queueId != value) { KeyValueChanged = true; Dirty = true; m_queueId = value; } }
		}

		[ColumnMapping("Description")]
		public string Description
		{
			get { return m_description; }
			set { if (m_description != value) { Dirty = true; m_description = value; } }
		}

		[ColumnMapping("DisplayIndex")]
		public double DisplayIndex
		{
			get { return m_displayIndex; }
			set { if (m_displayIndex != value) { Dirty = true; m_displayIndex = value; } }
		}

		[ColumnMapping("NextRunDate")]
		public DateTime NextRunDate
		{
			get { return m_nextRunDate; }
			set { if (m_nextRunDate != value) { Dirty = true; m_nextRunDate = value; } }
		}

		[ColumnMapping("PatternBytes")]
		public byte[] PatternBytes
		{
			get { return m_patternBytes; }
			set { Dirty = true; m_patternBytes = value; }
		}

		/// <summary>The recurrence pattern; null when the queue has none.</summary>
		public IRecurrencePatternData PatternData
		{
			get
			{
				if (m_patternBytes == null || m_patternBytes.Length == 0)
					return null;
				using (MemoryStream ms = new MemoryStream(m_patternBytes))
					return (IRecurrencePatternData)new BinaryFormatter().Deserialize(ms);
			}
			set
			{
				if (value == null)
				{
					PatternBytes = null;
					return;
				}
				using (MemoryStream ms = new MemoryStream())
				{
					new BinaryFormatter().Serialize(ms, value);
					PatternBytes = ms.ToArray();
				}
			}
		}

		/// <summary>
		/// The first run of the pattern after the date; the date itself when the queue has no pattern.
		/// </summary>
		public DateTime CalculateNextRunDate(DateTime asOfDate)
		{
			IRecurrencePatternData pattern = PatternData;
			return pattern == null ? asOfDate : pattern.GetNextRunDate(asOfDate);
		}
	}

	/// <summary>
	/// A task scheduled in a queue (QueueId -1 with RunOnce: a task run at once), with its
	/// template and settings.
	/// </summary>
	[TableMapping("RecurTask_dat")]
	public class RecurringTaskRecord : Persistent
	{
		private int m_taskId;
		private int m_queueId;
		private string m_description = string.Empty;
		private bool m_runOnce;
		private byte[] m_settingsBytes;
		private bool m_taskIsSuspended;
		private string m_templateGUID = string.Empty;
		private short m_consecutiveFails;
		private DateTime m_autoModifiedTime;

		public RecurringTaskRecord()
		{
		}

		[AutoNumber, ColumnMapping("TaskId")]
		public int TaskId
		{
			get { return m_taskId; }
			set { if (m_taskId != value) { KeyValueChanged = true; Dirty = true; m_taskId = value; } }
		}

		[ColumnMapping("QueueId")]
		public int QueueId
		{
			get { return m_queueId; }
			set { if (m_queueId != value) { Dirty = true; m_queueId = value; } }
		}

		[ColumnMapping("Description")]
		public string Description
		{
			get { return m_description; }
			set { if (m_description != value) { Dirty = true; m_description = value; } }
		}

		[ColumnMapping("RunOnce")]
		public bool RunOnce
		{
			get { return m_runOnce; }
			set { if (m_runOnce != value) { Dirty = true; m_runOnce = value; } }
		}

		[ColumnMapping("SettingsBytes")]
		public byte[] SettingsBytes
		{
			get { return m_settingsBytes; }
			set { Dirty = true; m_settingsBytes = value; }
		}

		[ColumnMapping("TaskIsSuspended")]
		public bool TaskIsSuspended
		{
			get { return m_taskIsSuspended; }
			set { if (m_taskIsSuspended != value) { Dirty = true; m_taskIsSuspended = value; } }
		}

		[ColumnMapping("TemplateGUID")]
		public string TemplateGUID
		{
			get { return m_templateGUID; }
			set { if (m_templateGUID != value) { Dirty = true; m_templateGUID = value; } }
		}

		[ColumnMapping("ConsecutiveFails")]
		public short ConsecutiveFails
		{
			get { return m_consecutiveFails; }
			set { if (m_consecutiveFails != value) { Dirty = true; m_consecutiveFails = value; } }
		}

		/// <summary>When the task was last written; every insert and update stamps it.</summary>
		[ColumnMapping("AutoModifiedTime")]
		public DateTime AutoModifiedTime
		{
			get { return m_autoModifiedTime; }
			set { if (m_autoModifiedTime != value) { Dirty = true; m_autoModifiedTime = value; } }
		}

		public override bool Insert(Rallato.Persist.Common.IConnection con = null)
		{
			AutoModifiedTime = DateTime.Now;
			return base.Insert(con);
		}

		public override bool Update(Rallato.Persist.Common.IConnection con = null)
		{
			AutoModifiedTime = DateTime.Now;
			return base.Update(con);
		}
	}
}

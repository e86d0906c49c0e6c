namespace Rallato.PORep
{
	using System;
	using Persist;
	using Persist.InterFaces;
	using Persist.Core;
	using Common;

	/// <summary>
	/// Summary description for RecallPendingRecord.
	/// </summary>
	[TableMapping("Recpend_dat")]
	[DefineFilter(FilterName="LoadByPatientId", Filter="PatId = ?", FilterParameterNames="@patientId")]
	public class RecallPendingRecord : Persistent, IMetaDataCollection
	{
		private int m_recallId;
		private int m_patientId;
		private int m_guarantorId;
		private int m_appointmentId;
		private DateTime m_createDate;
		private DateTime m_dueDate;
		private DateTime m_priorWorkDate;
		private short m_provType;
		private string m_providerId;
		private int m_appointmentTime;
		private int m_status;
		private string m_recallType; // the Name for this records RecallTypeRecord

		#region RecallPendingRecord Constructor(s)
		public RecallPendingRecord()
		{
		}
	
		public RecallPendingRecord(int recallId, int patientId)
		{
			this.Load(recallId, patientId);
		}

		/// <summary>The patient's pending recall of the type; PatientId stays 0 when there is none.</summary>
		public RecallPendingRecord(Rallato.Persist.Common.IConnection con, int recallId, int patientId)
		{
			this.Load<RecallPendingRecord>(new object[] { recallId, patientId }, con);
		}
		#endregion 

		#region static  GetPendingRecallsForPatient(int patientId)
		/// <summary>
		/// Returns the pending recalls for one patient, dropping any whose due date gives a day of
		/// year of zero or less.
		/// </summary>
		public static EntityCollection GetPendingRecallsForPatient(int patientId)
		{
			Manager mgr = new Manager();
             
            Connection connection = mgr.CreateConnection();
             
            // The filter "LoadByPatientId" binds patientId to PatId, so only this patient's rows
            // come back.
            EntityCollection EC  = connection.GetEntities(typeof(RecallPendingRecord), "LoadByPatientId", patientId);
			int i = EC.Count;
			// Records are removed from the collection while it is being enumerated, so the
			// enumerator must tolerate removal for this loop to be valid.
			foreach(RecallPendingRecord rr in EC)
			{
				// DateTime.DayOfYear is always at least 1, so this test never removes a record as
				// written.
				if(rr.m_dueDate.DayOfYear <= 0)
					EC.Remove(rr);
			
			}
			return EC;
		}
		#endregion 

		#region Columns
		/// <summary>
		/// RecallId and PatientId together form the key; changing either sets KeyValueChanged so
		/// the record is treated as a different row.
		/// </summary>
		[KeyColumn()]
		[ColumnMapping("RecallId")]
		public int RecallId
		{
			get{return m_recallId;}
			set
			{
				if(m_recallId != value)
				{
					this.KeyValueChanged = true;
					this.Dirty = true;
					m_recallId = value;
				}
			}
		}

		[ColumnMapping("PatId")]
		[KeyColumn()]
		public int PatientId
		{
			get{return m_patientId;}
			set
			{
				if(m_patientId != value)
				{
					this.KeyValueChanged = true;
					this.Dirty = true;
					m_patientId = value;
				}
			}
		}

		[ColumnMapping("GuarId")]
		public int GuarantorId
		{
			get{return m_guarantorId;}
			set
			{
				this.Dirty = true;
				m_guarantorId = value;
			}
		}

		[ColumnMapping("ApptId")]
		public int AppointmentId
		{
			get{return m_appointmentId;}
			set
			{
				this.Dirty = true;
				m_appointmentId = value;
			}
		}

		
		[ColumnMapping("SetDate")]
		public DateTime CreateDate
		{
			get{return m_createDate;}
			set
			{
				this.Dirty = true;
				m_createDate = value;
			}
		}

		
		[ColumnMapping("DueDate")]
		public DateTime DueDate
		{
			get{return m_dueDate;}
			set
			{
				this.Dirty = true;
				m_dueDate = value;
			}
		}

		[ColumnMapping("PriorDate")]
		public DateTime PriorWorkDate
		{
			get{return m_priorWorkDate;}
			set
			{
				this.Dirty = true;
				m_priorWorkDate = value;
			}
		}

		[ColumnMapping("ProvType")]
		public short ProvType
		{
			get{return m_provType;}
			set
			{
				this.Dirty = true;
				m_provType = value;
			}
		}

		
		/// <summary>
		/// Like the other columns, this setter sets Dirty, so a change made only here is
		/// flagged for saving.
		/// </summary>
		[ColumnMapping("ProviderId")]
		public string ProviderId
		{
			get{return m_providerId;}
			set
			{
				this.Dirty = true;
				m_providerId = value;
			}
		}

		[ColumnMapping("Time")]
		public int AppointmentTime
		{
			get{return m_appointmentTime;}
			set
			{
				this.Dirty = true;
				m_appointmentTime = value;
			}
		}

        /// <summary>
        /// Display text for the grid; with no appointment (id zero or less) it shows a fixed
        /// placeholder instead of querying.
        /// </summary>
        public string ApptTime
        {
            get
            {
                // Reading this property loads the appointment and, as a side effect, overwrites
                // m_providerId.
                if( m_appointmentId > 0 )
                    return LoadAppointmentTime( m_appointmentId );
                else
                    return "[No Appointment]";
            }
        }

		public string DateTimeString
		{
			get
			{
				string s="";
				s = this.ApptTime.ToString();
				return s;
			}
		}

		[ColumnMapping("Status")]
		public int Status
		{
			get{return m_status;}
			set
			{
				this.Dirty = true;
				m_status = value;
			}
		}

		/// <summary>
		/// The name is loaded on first read and cached; an empty string result is cached too, so
		/// the lookup runs once per record.
		/// </summary>
		public string RecallType
		{
			get
			{
				if (m_recallType == null )
				{
					m_recallType = LoadRecallType( m_recallId, m_patientId);
				}
				return m_recallType;
			}
		}
 
		#endregion Columns

		#region Support Methods
		/// <summary>
		/// Looks up the patient-specific recall type first, then falls back to the generic type
		/// stored under patient id zero.
		/// </summary>
		public string LoadRecallType(int recallId, int patientId)
		{
			// okay, so the typical recall type is held in RecallTypeRecord. Because 
			// Continuing Care adds a complication, we must load a RecallTypeRecord 
			// based on the Id plus the PatId and fall back to the generic record for 
			// the Id
			
			// Get RT For This Patient
			RecallTypeRecord recalltype = new RecallTypeRecord(recallId,patientId);
			// A PatId above zero shows the patient-specific row was actually found.
			if( (null != recalltype) && 0 < recalltype.PatId )
				return recalltype.Name;
			// No RT for this patient, Get the generic RT matchiing this RecallPendingRecords RecallId.
			if( 0 != patientId)
			{
				// The fallback is skipped when patientId is already zero, since the first lookup
				// was the generic one.
				recalltype = new RecallTypeRecord(recallId,0);
				if(null != recalltype )
					return recalltype.Name;
			}
			//If nothing is retreived, return empty string
			return "";
		}

		public string LoadAppointmentTime(int apptId)
		{
            ApptRecord appt = new ApptRecord( apptId );
            if( appt.AppointmentId > 0 )
            {
                m_providerId = appt.ProviderId;
                return appt.DateTimeString;
            }
            // With no matching appointment this returns a zero TimeSpan as text, "00:00:00".
            return  new TimeSpan().ToString();
		}
		
		#endregion Support Methods

		#region DUG Support Methods

		/// <summary>
		/// required for every object our class that will be rendered in a grid
		/// </summary>
		/// <param name="type">type of metadata being requested</param>
		/// <returns>a metadata collection</returns>
		public object QueryMetaData(EMetaDataType type)
		{
			object retVal = null;
			if(type == EMetaDataType.RallatoUtlraGrid)
			{
				DUGMetaData md = new DUGMetaData();
				// The ordinals run 0, 1, 3, 4; the grid orders columns by these values, so the gap
				// leaves position 2 unused.
				md.Add(new DUGMetaDataElement("RecallType",    "Continuing Care", EDefaultColumnState.DisplayCurrent,  0, 100));
				md.Add(new DUGMetaDataElement("DueDate",       "Due Date",		  EDefaultColumnState.DisplayCurrent,  1, 80));
				md.Add(new DUGMetaDataElement("DateTimeString","Appointment",	  EDefaultColumnState.DisplayCurrent,  3, 140));
				md.Add(new DUGMetaDataElement("ProviderId",    "Prov",			  EDefaultColumnState.DisplayCurrent,  4, 40));
				retVal = md;
			}
			return retVal;
		}

		#endregion
	}
}

/*
 * Maps appointments in Appt_dat to rows for a patient-selection grid, pairing each appointment
 * with a SelectPatientRecord that supplies name, chart number, birth date and other patient
 * columns. The static loaders query appointments by date or by patient and then build that patient
 * record for each result. The derived patient properties read through it without a null check, so
 * they can only be read on records returned by these loaders. For new patients, or where the
 * patient row fails to load, the date loader parses the stored appointment name into last, first
 * and middle parts. QueryMetaData describes the grid columns, with one header chosen by region.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using Rallato.Common;
using Rallato.Persist;
using Rallato.Persist.Extensions;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc.SelectPatient
{
	/// <summary>
	/// Represents an appointment listed in the patient selection
	/// </summary>
	[TableMapping("Appt_dat")]
	[DefineFilter("ApptforPatient", "PatID =  ?", "@PatID")]
	[DefineFilter("ApptByDate", "Date =  ?", "@ApptDate")]
	public class SelectPatientApptRecord : Persistent, IMetaDataCollection
	{
		#region Constructor

		public SelectPatientApptRecord()
		{}

		public SelectPatientApptRecord(int appointmentId)
		{
			// Fills the record from the appointment row keyed by appointmentId;
			// m_apptPatientRecord stays null, so the derived patient properties cannot be read on
			// a record built this way.
			base.Load(appointmentId);
		}
		#endregion

		#region Public Properties

		[ColumnMapping("PatientId")]
		[ForeignKey("PAT_DAT", "PatID")]
		public int PatientID
		{
			get {return m_patientId;}
			// Raises Dirty even when the value is unchanged, as do Date, ApptTime, ApptProvider,
			// HomePhone and NewPatAddrId; only InternalPatientName compares first.
			set {
				Dirty = true;
				m_patientId = value;
			}
		}

		[ColumnMapping("PatientName")]
		public string InternalPatientName
		{
			// The raw name stored on the appointment; LoadPatientApptInfoByDate splits it into the
			// patient record's name parts when no patient row is loaded.
			get {return this.m_patientName;}
			set {
				if (m_patientName != value) {
					Dirty = true;
					m_patientName = value;
				}
			}
		}

		[ColumnMapping("Time")]
		public TimeSpan ApptTime
		{
			get {return this.m_time;}
			set {
				Dirty = true;
				m_time = value;
			}
		}

		[ColumnMapping("Date")]
		public DateTime Date
		{
			get {return this.m_date;}
			set {
				Dirty = true;
				m_date = value;
			}
		}

		[ColumnMapping("ProviderId")]
		public string ApptProvider
		{
			get {return this.m_apptProvider;}
			set {
				Dirty = true;
				m_apptProvider = value;
			}
		}

		[ColumnMapping("Phone")]
		public string HomePhone
		{
			get 
			{
				// A null or empty stored phone falls back to the linked patient record's home
				// phone when one is attached; otherwise the stored value, possibly null or empty,
				// is returned. The setter writes only the appointment's own column.
				if (m_phone == null || m_phone.Length == 0)
					if (m_apptPatientRecord != null)
						return m_apptPatientRecord.HomePhone;
				return this.m_phone;
			}
			set {
				Dirty = true;
				m_phone = value;
			}
		}

		[ColumnMapping("NewPatAddressId")]
		public int NewPatAddrId
		{
			get {return this.m_newPatAddressId;}
			set {
				Dirty = true;
				m_newPatAddressId = value;
			}
		}

		//-------------------------------------Derived Patient Properties------------------------------------
		public string LastName
		{
			// These properties pass straight through to the patient record, so setting one changes
			// that record, not this appointment, and does not set this entity's Dirty.
			get { return m_apptPatientRecord.LastName; }
			set { m_apptPatientRecord.LastName = value; }
		}
		public string FirstName
		{
			get { return m_apptPatientRecord.FirstName; }
			set { m_apptPatientRecord.FirstName = value; }
		}
		public string MiddleName
		{
			get { return m_apptPatientRecord.MiddleName; }
			set { m_apptPatientRecord.MiddleName = value; }
		}
		public string ChartNumber
		{
			get { return m_apptPatientRecord.ChartNumber; }
			set { m_apptPatientRecord.ChartNumber = value; }
		}

		public string SSN
		{
			get { return m_apptPatientRecord.SSN; }
			set { m_apptPatientRecord.SSN = value; }
		}

		public DateTime BirthDate
		{
			get { return m_apptPatientRecord.BirthDate; }
			set { m_apptPatientRecord.BirthDate = value; }
		}

		public string Status
		{
			// Read-only view of the patient record's StatusString.
			get { return m_apptPatientRecord.StatusString; }
		}

		public string PreferredName
		{
			get { return m_apptPatientRecord.PreferredName; }
			set { m_apptPatientRecord.PreferredName = value; }
		}

		public string Provider
		{
			get { return m_apptPatientRecord.Provider; }
			set { m_apptPatientRecord.Provider = value; }
		}

		//-------------------------------------Other Derived Properties----------------------------------------
		public bool IsExistingPatient
		{
			// An appointment counts as an existing patient only when it has no new-patient address
			// id, so any nonzero NewPatAddrId marks a new patient.
			get { return (this.m_newPatAddressId == 0); }
		}

		public string AppointmentTime
		{
			get 
			{ 
				DateTime apptTime = this.Date;
				// Adds the time-of-day TimeSpan to Date and formats the result with the current
				// culture's short time pattern; for example a midnight date plus 9:30 gives 9:30
				// AM under en-US.
				return apptTime.Add(this.ApptTime).ToShortTimeString();
			}
		}

		#region Data Members
		private	int		m_patientId;
		private	DateTime	m_date;
		private	string		m_apptProvider;
		private	TimeSpan	m_time;
		private	string		m_phone;
		private	int			m_newPatAddressId;
		private	string		m_patientName;
		private SelectPatientRecord m_apptPatientRecord;
		#endregion

		#endregion
		#region Static (Factory)

		/// <summary> This is called by the Select Patient Dialog to obtain all the
        /// appointments on the desired date.  For each appointment of an existing
        /// patient, the patient's record is loaded from the database.  For a new
        /// patient, the name is derived from the appointment and set on a new
        /// patient record.
        /// </summary>
		public static EntityCollection LoadPatientApptInfoByDate(DateTime ApptDate) 
		{
            Manager m = new Manager ();
			// One connection serves the appointment query and every patient load that follows.
			Connection c = m.CreateConnection ();

            EntityCollection apptInfo = c.GetEntities(typeof (SelectPatientApptRecord), "ApptByDate", ApptDate);
            foreach (SelectPatientApptRecord apptRecord in apptInfo)
            {
                // create the patient shell, tie to the appt
                apptRecord.m_apptPatientRecord = new SelectPatientRecord();
                // The patient record loads through the same connection in the condition below.
                apptRecord.m_apptPatientRecord.Connection = c;

                // if existing patient, load info; otherwise derive the name from the appointment
                if ( ! ( apptRecord.IsExistingPatient &&
                        apptRecord.m_apptPatientRecord.Load(apptRecord.PatientID)) )
                {
                    // Reached for new patients and for existing patients whose row failed to load;
                    // the && short-circuits, so Load runs only when IsExistingPatient holds.
                    string name = apptRecord.InternalPatientName;

                    // The NP- prefix is added only for a new patient with no PatientID; an
                    // existing patient whose load failed keeps the bare name. Example: "Smith,
                    // John" becomes "NP-Smith, John", giving last name NP-Smith.
                    if(!apptRecord.IsExistingPatient && apptRecord.PatientID == 0)
                        name = "NP-" + name;    // prepend "NP-" on Last Name

                    // derive the name
                    int crsp = name.IndexOf(",");

                    // Text before the first comma is the last name and the remainder is parsed
                    // further; with no comma the whole name becomes the last name and first and
                    // middle names end up empty.
                    if (crsp != -1)
                    {
                        // last_name portion
                        apptRecord.m_apptPatientRecord.LastName = name.Substring(0, crsp).Trim();
                        name = name.Substring(crsp+1).Trim();
                    }
                    else
                    {
                        apptRecord.m_apptPatientRecord.LastName = name.Trim();
                        name = "";
                    }


                    // first_name portion
                    crsp = name.IndexOf(" ");

                    // In the remainder, text before the first space is the first name and
                    // everything after it, trimmed, is the middle name. Tracing "Smith, John
                    // Quincy Adams": last Smith, first John, middle "Quincy Adams".
                    if(crsp != -1)
                    {
                        apptRecord.m_apptPatientRecord.FirstName = name.Substring(0, crsp).Trim();
                        name = name.Substring(crsp+1).Trim();
                    }
                    else
                    {
                        apptRecord.m_apptPatientRecord.FirstName = name.Trim();
                        name = "" ;
                    }
                    // middle name
                    apptRecord.m_apptPatientRecord.MiddleName = name;
                }
            } // end foreach

			// Returns the collection the query produced, now with patient records attached; with
			// no appointments the loop does nothing.
			return apptInfo;
		}

        /// <summary> This returns all the appointments for a given patient
        /// </summary>
        public static EntityCollection LoadAllApptForPatient(int patientId)
        {
            Manager m = new Manager ();
            Connection c = m.CreateConnection ();

            // ApptforPatient binds patientId to its PatID = ? filter.
            EntityCollection apptCollection = c.GetEntities(typeof (SelectPatientApptRecord),
                "ApptforPatient", patientId); 

            foreach (SelectPatientApptRecord apptRecord in apptCollection)
            {
                // create the patient shell
                apptRecord.m_apptPatientRecord = new SelectPatientRecord();
                // No name parsing happens here: a new patient's appointment keeps a freshly
                // constructed patient record with nothing loaded, and only existing patients get
                // the connection and a Load call.
                if (apptRecord.IsExistingPatient)
                {
                    apptRecord.m_apptPatientRecord.Connection = c;
                    apptRecord.m_apptPatientRecord.Load(apptRecord.PatientID);
                }
            }

            return apptCollection;
        }
		#endregion

        #region IMetaDataCollection Members

        /// <summary> the data collection implementation for defining the grid columns
        /// </summary>
        public object QueryMetaData(EMetaDataType type)
        {
            object result = null;
			// Only the grid metadata type is answered; any other type returns null.
			if (type == EMetaDataType.RallatoUtlraGrid)
			{
                // The metadata is keyed by this type's full name, and each element names a
                // property and its header text, with indices 0 through 11 in the order the
                // elements are added.
                DUGMetaData metaData = new DUGMetaData(this.GetType().ToString());

                metaData.Add(new DUGMetaDataElement("LastName", "Last Name", EDefaultColumnState.EDCIncluded, 0, 90));
                metaData.Add(new DUGMetaDataElement("FirstName", "First Name", EDefaultColumnState.EDCIncluded, 1, 90));
                metaData.Add(new DUGMetaDataElement("MiddleName", "MI", EDefaultColumnState.EDCIncluded, 2, 25));
                metaData.Add(new DUGMetaDataElement("PreferredName", "Preferred Name", EDefaultColumnState.EDCIncluded, 3, 93));
                metaData.Add(new DUGMetaDataElement("HomePhone", "Home Phone", EDefaultColumnState.EDCIncluded, 4, 80));
                metaData.Add(new DUGMetaDataElement("ChartNumber", "Chart #", EDefaultColumnState.EDCIncluded, 5, 80));

                // The SSN column keeps index 6 in every case; only its header changes with the
                // current region's three-letter ISO code: SIN for Canada, Vet # for New Zealand
                // and Australia, SS # otherwise.
                if(System.Globalization.RegionInfo.CurrentRegion.ThreeLetterISORegionName == "CAN")
                    metaData.Add(new DUGMetaDataElement("SSN", "SIN", EDefaultColumnState.EDCIncluded, 6, 80));
                else if(System.Globalization.RegionInfo.CurrentRegion.ThreeLetterISORegionName == "NZL")  // New Zealand
                    metaData.Add(new DUGMetaDataElement("SSN", "Vet #", EDefaultColumnState.EDCIncluded, 6, 80));
                else if(System.Globalization.RegionInfo.CurrentRegion.ThreeLetterISORegionName == "AUS")  // Australia
                    metaData.Add(new DUGMetaDataElement("SSN", "Vet #", EDefaultColumnState.EDCIncluded, 6, 80));
                else
                    metaData.Add(new DUGMetaDataElement("SSN", "SS #", EDefaultColumnState.EDCIncluded, 6, 80));
                
                metaData.Add(new DUGMetaDataElement("BirthDate", "Birthday", EDefaultColumnState.EDCIncluded, 7, 80));
                metaData.Add(new DUGMetaDataElement("Status", "Status", EDefaultColumnState.EDCIncluded, 8, 80));
                metaData.Add(new DUGMetaDataElement("Provider", "Prov", EDefaultColumnState.EDCIncluded, 9, 60));
                metaData.Add(new DUGMetaDataElement("AppointmentTime", "Ap. Time", EDefaultColumnState.EDCIncluded, 10, 80));
                metaData.Add(new DUGMetaDataElement("ApptProvider", "Ap. Prov", EDefaultColumnState.EDCIncluded, 11, 90));

				result = metaData;
            }
            return result;
		}
		#endregion
    }
}

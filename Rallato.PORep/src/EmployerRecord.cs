using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep
{
    /// <summary>
    /// This is a persistent class which describes the Emp_dat table.
    /// </summary>
    [TableMapping("Emp_dat")]
    [AdHocFilter]
    public class EmployerRecord : Persistent
    {
        /// <summary>
        /// Strings start as null rather than empty. Setting one to "" therefore counts as a change
        /// and marks the record dirty.
        /// </summary>
        private short m_type = 0;
        private int m_employerId = 0;
        private string m_name = null;
        private string m_street = null;
        private string m_city = null;
        private string m_country = null;
        private string m_extension = null;
        private string m_state = null;
        private string m_zip = null;
        private string m_phone = null;
        private string m_street2 = null;

        /// <summary>
        /// The "zZero-arg constructor for this class.
        /// </summary>
        public EmployerRecord() { }
        /// <summary>
        /// The constructor that takes a employerId key.
        /// </summary>
	public EmployerRecord(int employerId)
	{
	    // Load the data (implicitly sets the key property)
	    this.Load(employerId);
	}

        // ------------------------------------------------
        // Persistence access methods
        // ------------------------------------------------
	
        /// <summary>
        /// This property is the Type.  The set method automatically
        /// sets the record status to "dirty" if the value changes.
        /// </summary>
        [ColumnMapping("Type")]
        public short Type
        {
            get { return m_type; }
            set 
            {
		if(m_type != value)
		{
		    this.Dirty = true;
		    m_type = value;
		}
            }
        }

        /// <summary>
        /// This property is the EmployerId.  The set method automatically
        /// sets the record status to "dirty" if the value changes.
        /// </summary>
        [ColumnMapping("EmpId")]
	[AutoNumber()]
        public int EmployerId
        {
            get { return m_employerId; }
            set 
            {
		// EmpId is an AutoNumber column, so the database assigns it on insert. Changing it here
		// also flags the key as changed.
		if(m_employerId != value)
		{
		    this.KeyValueChanged = true;
		    this.Dirty = true;
		    m_employerId = value;
		}
            }
        }

        /// <summary>
        /// This property is the Name.  The set method automatically
        /// sets the record status to "dirty" if the value changes.
        /// </summary>
        [ColumnMapping("Name", EAdhocRangeColumn.Major)]
        public string Name
        {
            get { return m_name; }
            set 
            {
		if(m_name != value)
		{
		    this.Dirty = true;
		    m_name = value;
		}
            }
        }

        /// <summary>
        /// This property is the Street.  The set method automatically
        /// sets the record status to "dirty" if the value changes.
        /// </summary>
        [ColumnMapping("Street")]
        public string Street
        {
            get { return m_street; }
            set 
            {
		if(m_street != value)
		{
		    this.Dirty = true;
		    m_street = value;
		}
            }
        }

        /// <summary>
        /// This property is the City.  The set method automatically
        /// sets the record status to "dirty" if the value changes.
        /// </summary>
        [ColumnMapping("City")]
        public string City
        {
            get { return m_city; }
            set 
            {
		if(m_city != value)
		{
		    this.Dirty = true;
		    m_city = value;
		}
            }
        }

        /// <summary>
        /// This property is the Country.  The set method automatically
        /// sets the record status to "dirty" if the value changes.
        /// </summary>
        [ColumnMapping("Country")]
        public string Country
        {
            get { return m_country; }
            set 
            {
		if(m_country != value)
		{
		    this.Dirty = true;
		    m_country = value;
		}
            }
        }

        /// <summary>
        /// This property is the Extension.  The set method automatically
        /// sets the record status to "dirty" if the value changes.
        /// </summary>
        [ColumnMapping("Ext")]
        public string Extension
        {
            get { return m_extension; }
            set 
            {
		if(m_extension != value)
		{
		    this.Dirty = true;
		    m_extension = value;
		}
            }
        }

        /// <summary>
        /// This property is the State.  The set method automatically
        /// sets the record status to "dirty" if the value changes.
        /// </summary>
        [ColumnMapping("State")]
        public string State
        {
            get { return m_state; }
            set 
            {
		if(m_state != value)
		{
		    this.Dirty = true;
		    m_state = value;
		}
            }
        }
        /// <summary>
        /// This property is the Zip.  The set method automatically
        /// sets the record status to "dirty" if the value changes.
        /// </summary>
        [ColumnMapping("Zip")]
        public string Zip
        {
            get { return m_zip; }
            set 
            {
		if(m_zip != value)
		{
		    this.Dirty = true;
		    m_zip = value;
		}
            }
        }

        /// <summary>
        /// This property is the Phone.  The set method automatically
        /// sets the record status to "dirty" if the value changes.
        /// </summary>
        [ColumnMapping("Phone")]
        public string Phone
        {
            get { return m_phone; }
            set 
            {
		if(m_phone != value)
		{
		    this.Dirty = true;
		    m_phone = value;
		}
            }
        }

        /// <summary>
        /// This property is the Street2.  The set method automatically
        /// sets the record status to "dirty" if the value changes.
        /// </summary>
        [ColumnMapping("Street2")]
        public string Street2
        {
            get { return m_street2; }
            set 
            {
		if(m_street2 != value)
		{
		    this.Dirty = true;
		    m_street2 = value;
		}
            }
        }
        public static EntityCollection LoadAll()
        {
            // Create a connection and load the EmployerRecord's.
            Manager man = new Manager();
            Connection con = man.CreateConnection();

	    // Returns every employer row, and it uses a fresh connection for each call.
	    return (con.GetEntities(typeof(EmployerRecord)));
	}

        /// <summary>
        /// Return a static EntityCollection containing all of the 
        /// employers that fall in the given range
        /// </summary>
        /// <returns>An EntityCollection containing the matching EmployerRecord objects</returns>
        public static EntityCollection LoadByEmployerRange(string rangeStart, string rangeEnd)
        {
            // Create a connection and load the EmployerRecord's.
            Manager man = new Manager();
            Connection con = man.CreateConnection();
	    // The range bounds go to the ad hoc filter generator against the column marked as the
	    // Major range column, which is Name. Both bounds are passed through as given, with no null
	    // or ordering check.
	    return(con.GetEntitiesAdHoc(typeof(EmployerRecord),
		Rallato.Persist.Core.AdhocFilterGenerator.GenerateAdhocFilter_CompleteName(typeof(EmployerRecord), rangeStart, rangeEnd)));
	}
    }
}

/*
 * Maps rows of RefActs_dat, each recording a referral act for a patient: the referral id, the
 * patient, the provider referral type, the date and who referred. The referral's names, title and
 * specialty id come from REFERRAL_DAT through ForeignColumn mappings on ReferralId, and the
 * specialty text is fetched lazily through ReferralSpecialtyRecord. ReferralName_TLFMS assembles a
 * display name from those parts. The save and update methods copy this record's own columns into a
 * ReferralActsRec and write that object instead of this one.
 */
using System;
using Rallato.Common.Referral;
using Rallato.Persist.Core;
using Rallato.Persist;

namespace Rallato.PORep.Referral
{
    [TableMapping("RefActs_dat")]
    [DefineFilter("AllForPatientByType", "PatId = ? AND p.Type = ?"
            , "@patientId", "@type")]
    [DefineFilter("ByReferralPatAndDate", "p.ReferralId = ? AND PatId = ? AND RefActDate = ?"
            , "@ReferralId", "@patientId", "@RefActDate")]
    public class ReferralActsRecord : Persistent
    {
        #region ReferralActsRmd Constructors

        public ReferralActsRecord() {}

        public ReferralActsRecord(int referralActsId)
        {
            Load(referralActsId);
        }
        #endregion ReferralActsRmd Constructors

        #region Local Member Data

        private int m_referralActsId;
        private int m_referralId;
        private int m_patientId;
        private EProviderReferralType m_type;
        private DateTime m_date;
        private EReferralType m_byType;
        private string m_referralLastName;
        private string m_referralFirstName;
        private string m_referralMiddleName;
        private short m_referralSpecialtyId;
        private string m_referralSpecialty;
        private string m_title;

        #endregion Member Data

        #region Local Properties

        [ColumnMapping("RefActsId"), AutoNumber()]
        public int ReferralActsId
        {
            get { return m_referralActsId; }
            set {
                if (m_referralActsId != value)
                {
                    // Key changes set KeyValueChanged. All other setters here except Title set
                    // Dirty on every assignment without comparing.
                    KeyValueChanged = true;
                    Dirty = true;
                    m_referralActsId = value;
                }
            }
        }
        /// <summary>
        /// ForeignKey ties ReferralId to REFERRAL_DAT, the same key that the ForeignColumn
        /// properties below join on.
        /// </summary>
        [ColumnMapping("ReferralId"), ForeignKey("REFERRAL_DAT","ReferralId")]
        public int ReferralId
        {
            get { return m_referralId; }
            set { 
                    Dirty = true;
                    m_referralId = value;
            }
        }

        [ColumnMapping("PatId")]
        public int PatientId
        {
            get { return m_patientId; }
            set { 
                    Dirty = true;
                    m_patientId = value;
            }
        }

        [ColumnMapping("Type")]
        public EProviderReferralType Type
        {
            get { return m_type; }
            set { 
                    Dirty = true;
                    m_type = value;
            }
        }

        [ColumnMapping("RefActDate")]
        public DateTime Date
        {
            get { return m_date; }
            set { 
                    Dirty = true;
                    m_date = value;
            }
        }

        [ColumnMapping("RefByType")]
        public EReferralType ByType
        {
            get { return m_byType; }
            set { 
                    Dirty = true;
                    m_byType = value;
            }
        }

        /// <summary>
        /// Read from the joined REFERRAL_DAT row. The setter changes only this object, and the copy
        /// methods below do not carry names to ReferralActsRec.
        /// </summary>
        [ForeignColumn("REFERRAL_DAT", "LastName", "ReferralId")]
        public string ReferralLastName
        {
            get { return m_referralLastName; }
            set { 
                    Dirty = true;
                    m_referralLastName = value;
            }
        }

        [ForeignColumn("REFERRAL_DAT", "FirstName", "ReferralId")]
        public string ReferralFirstName
        {
            get { return m_referralFirstName; }
            set
            {
                Dirty = true;
                m_referralFirstName = value;
            }
        }

        [ForeignColumn("REFERRAL_DAT", "MI", "ReferralId")]
        public string ReferralMiddleName
        {
	        get { return m_referralMiddleName;}
	        set { 
                    Dirty = true;
                    m_referralMiddleName = value;
            }
        }

        public string ReferralSpecialty
        {
            get 
            {
                // Cached after the first read, but a null Description leaves the cache null, so
                // the lookup runs again on the next read. Reading this before ReferralSpecialtyId
                // is filled looks up id 0.
                if (m_referralSpecialty == null)
                {
                    ReferralSpecialtyRecord rec = new ReferralSpecialtyRecord(this.ReferralSpecialtyId);
                    m_referralSpecialty = rec.Description;
                }
                return m_referralSpecialty;
            }
            set
            {
                // Setting a value replaces the cached text and stops further lookups, and this
                // property is not mapped to any column.
                Dirty = true;
                m_referralSpecialty = value;
            }
        }

        [ForeignColumn("REFERRAL_DAT", "SpecialtyId", "ReferralId")]
        public short ReferralSpecialtyId
        {
            get { return m_referralSpecialtyId; }
            set
            {
                // Changing the id does not clear the cached specialty text, so ReferralSpecialty
                // keeps returning the old description.
                Dirty = true;
                m_referralSpecialtyId = value;
            }
        }

        [ForeignColumn("REFERRAL_DAT", "Title", "ReferralId")] 
        public string Title
        {
            get { return m_title; }
            set
            {
                if (m_title != value)
                {
                    Dirty = true;
                    m_title = value;
                }
            }
        }

        public string ReferralName_TLFMS
        {
            get
            {
                string str = "";

                // With LastName Smith, FirstName Ann, MI B and specialty Ortho this gives Smith,
                // Ann B (Ortho), while an empty MI gives Smith, Ann (Ortho). Reading
                // ReferralSpecialty here can trigger its lookup.
                if (ReferralMiddleName.Length > 0)
                {
                    str = string.Format("{0}, {1} {2} ({3})", ReferralLastName,
                        ReferralFirstName, ReferralMiddleName, ReferralSpecialty);
                }
                else
                {
                    str = string.Format("{0}, {1} ({2})", ReferralLastName,
                        ReferralFirstName, ReferralSpecialty);
                }

                if (Title.Length > 0)
                {
                    // A Title of Dr. turns the example above into Dr. Smith, Ann B (Ortho), with
                    // one space between the title and the name.
                    str = string.Format("{0} {1}", Title, str);
                }

                return str;
            }
        }

        #endregion Local Properties

        #region Static Methods

        public static EntityCollection LoadAllReferralForPatientByType(Connection con, int patientId, 
            EProviderReferralType etype)
        {
            Manager man;

            // A null con is replaced by a connection made for this call, and the Manager is needed
            // only to create it.
            if (con == null)
            {
                man = new Manager();
                con = man.CreateConnection();
            }

            // The arguments fill the AllForPatientByType placeholders in order, the patient id and
            // then the type.
            return con.GetEntities(typeof(ReferralActsRecord), "AllForPatientByType", patientId, etype);
        }

        public static EntityCollection LoadByReferralPatientAndDate(Connection con, int referralId, int patientId
            , DateTime refActDate)
        {
            Manager man;

            if (con == null)
            {
                man = new Manager();
                con = man.CreateConnection();
            }

            // The order matches ByReferralPatAndDate: referral, then patient, then date. The date
            // is compared with =, so it must equal the stored RefActDate exactly.
            return con.GetEntities(typeof(ReferralActsRecord), "ByReferralPatAndDate", referralId, patientId, refActDate);
        }

        #endregion Static Methods

        #region Non Static Methods

        public bool UpdateReferralActsRec()
        {
            bool ret = false;
            // Builds a ReferralActsRec from this record's key and overwrites its columns with this
            // record's values, so the result is whatever its Update returns.
            ReferralActsRec par = new ReferralActsRec(m_referralActsId);
            if (par != null)
            {
                par.ReferralId = m_referralId;
                par.PatId = m_patientId;
                par.RefActDate = m_date;
                // ByType is stored there as a short, so the enum is cast, whereas Type is passed
                // as the enum itself.
                par.RefByType = (short)m_byType;
                par.Type = m_type;
                ret = par.Update();
            }

            return ret;
        }
        public bool SaveReferralActsRec()
        {
            bool ret = false;
            // Writes a new ReferralActsRec rather than saving this object, so neither Dirty nor
            // KeyValueChanged changes here.
            ReferralActsRec par = new ReferralActsRec();

            if (par != null)
            {
                par.ReferralId = m_referralId;
                par.PatId = m_patientId;
                par.RefActDate = m_date;
                par.RefByType = (short)m_byType;
                par.Type = m_type;
                ret = par.Save();
                // Copies the new key straight into the field, bypassing the key setter. This runs
                // even when Save returns false.
                m_referralActsId = par.RefActsId;
            }

            return ret;
        }

        #endregion Non Static Methods
    }
}

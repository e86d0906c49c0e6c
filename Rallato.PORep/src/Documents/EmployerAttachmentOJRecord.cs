/*
 * Maps the rows of the shared DCAttach_dat attachment table that belong to employers, adding the
 * employer's id and Name from EMP_DAT through foreign columns. Each static loader makes a new
 * Manager connection and picks one of the declared filters by its name. LoadByRange chooses the
 * filter from which name bounds are given, and each range filter also fixes EAttachType to 3.
 * GetAttachmentSubRecord copies the DCAttach_dat values into a DocAttachmentRecord for code that
 * works with the generic attachment type.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

using Rallato.Common.Documents;

namespace Rallato.PORep.Documents
{
    [TableMapping("DCAttach_dat")]
    [DefineFilter("NameRangeUpperOnly", "Name <= ? and EAttachType = 3", new string[] { "@LastName" })]
    [DefineFilter("NameRangeLowerOnly", "Name >= ? and EAttachType = 3", new string[] { "@LastName" })]
    [DefineFilter("NameRangeLower&Upper", "Name >= ? and Name <= ? and EAttachType = 3", new string[] { "@LastNameBegin", "@LastNameEnd" })]

    [DefineFilter("OnlyEmployerTypes", "EAttachType = ?", new string[] { "@EAttachType" })]

    public class EmployerAttachmentOJRecord : Persistent, IGetAttachmentSubRecord
    {
        // The loaders pass these names to GetEntities to pick a filter, so each must match the
        // first argument of a DefineFilter attribute above exactly, including the ampersand in the
        // two-bound name.
        internal const string FN_ONLY_EMPLOYER_TYPES = "OnlyEmployerTypes";

        internal const string FN_NAME_RANGE_LU = "NameRangeLower&Upper";
        internal const string FN_NAME_RANGE_LO = "NameRangeLowerOnly";
        internal const string FN_NAME_RANGE_UO = "NameRangeUpperOnly";

        private int m_employerId;

        // Comes from EMP_DAT through the EmpId link rather than from a DCAttach_dat column. Its
        // setter flags a key change as well as Dirty.
        [ForeignColumn("EMP_DAT", "EmpId", "EmpId")]
        public Int32 EmployerId
        {
            get { return m_employerId; }
            set
            {
                if (m_employerId != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_employerId = value;
                }
            }
        }

        private string m_name;

        // The name range filters compare Name, so LoadByRange bounds apply to the employer's name
        // as read through EMP_DAT, not to any attachment column.
        [ForeignColumn("EMP_DAT", "Name", "EmpId")]
        public String Name
        {
            get { return m_name; }
            set
            {
                if (m_name != value)
                {
                    Dirty = true;
                    m_name = value;
                }
            }
        }

        private int m_autoIncKey;

        // AttachId row number. Like EmployerId, changing it sets KeyValueChanged together with
        // Dirty.
        [ColumnMapping("AttachId")]
        public int AutoIncKey
        {
            get { return m_autoIncKey; }
            set
            {
                if (m_autoIncKey != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_autoIncKey = value;
                }
            }
        }

        private int m_documentId;

        [ColumnMapping("DocId")]
        public int DocumentId
        {
            get { return m_documentId; }
            set
            {
                if (m_documentId != value)
                {
                    Dirty = true;
                    m_documentId = value;
                }
            }
        }

        private EAttachmentEntityType m_attachedToType;

        [ColumnMapping("EAttachType")]
        public EAttachmentEntityType AttachedToType
        {
            get { return m_attachedToType; }
            set
            {
                if (m_attachedToType != value)
                {
                    Dirty = true;
                    m_attachedToType = value;
                }
            }
        }

        private int m_attachToId;
        // The ForeignKey attribute ties EAttachId to EMP_DAT.EmpId, so for these rows it holds the
        // employer the document is attached to.
        [ForeignKey("EMP_DAT", "EmpId")]
        [ColumnMapping("EAttachId")]
        public int AttachToId
        {
            get { return m_attachToId; }
            set
            {
                if (m_attachToId != value)
                {
                    Dirty = true;
                    m_attachToId = value;
                }
            }
        }

        private DateTime m_modifiedDate;

        [ColumnMapping("ModifiedDate")]
        public DateTime ModifiedDate
        {
            get { return m_modifiedDate; }
            set
            {
                if (m_modifiedDate != value)
                {
                    Dirty = true;
                    m_modifiedDate = value;
                }
            }
        }

        private int m_signatureId;

        [ColumnMapping("SignatureId")]
        public int SignatureId
        {
            get { return m_signatureId; }
            set
            {
                if (m_signatureId != value)
                {
                    Dirty = true;
                    m_signatureId = value;
                }
            }
        }

        

        // Builds a DocAttachmentRecord from the six values mapped to DCAttach_dat columns.
        // EmployerId and Name are not carried over because they come from EMP_DAT.
        public DocAttachmentRecord GetAttachmentSubRecord()
        {
            DocAttachmentRecord r = new DocAttachmentRecord();

            r.AttachedToType = this.AttachedToType;
            r.AttachToId = this.AttachToId;
            r.AutoIncKey = this.AutoIncKey;
            r.DocumentId = this.DocumentId;
            r.ModifiedDate = this.ModifiedDate;
            r.SignatureId = this.SignatureId;

            // The flags are copied after the assignments, so the result reports this record's
            // dirty and key-change state rather than whatever the property setters above left on
            // it.
            r.Dirty = this.Dirty;
            r.KeyValueChanged = this.KeyValueChanged;

            return r;
        }

        public static EntityCollection LoadAll()
        {
            Manager m = new Manager();
            Connection c = m.CreateConnection();
            // Uses only the type filter, so attachments of the Employer type come back with no
            // name bound applied.
            return c.GetEntities(typeof(EmployerAttachmentOJRecord), FN_ONLY_EMPLOYER_TYPES, EAttachmentEntityType.Employer);
        }

        public static EntityCollection LoadByRange(string rs, string re)
        {
            Manager m = new Manager();
            Connection c = m.CreateConnection();

            // Null and empty are treated alike. Example: rs "B" with re "" takes the lower-only
            // branch and returns names >= "B". Both "B" and "D" return names from "B" through "D"
            // inclusive. Both empty falls back to LoadAll.
            if (string.IsNullOrEmpty(rs) && string.IsNullOrEmpty(re))
            {
                return LoadAll();
            }
            else if (string.IsNullOrEmpty(rs))
            {
                // Only an upper bound is given, so re fills the single parameter of the upper-only
                // filter.
                return c.GetEntities(typeof(EmployerAttachmentOJRecord), FN_NAME_RANGE_UO, re);
            }
            else if (string.IsNullOrEmpty(re))
            {
                return c.GetEntities(typeof(EmployerAttachmentOJRecord), FN_NAME_RANGE_LO, rs);
            }

            // Both bounds are set. rs must come first because the filter lists the lower bound's
            // placeholder before the upper one's.
            return c.GetEntities(typeof(EmployerAttachmentOJRecord), FN_NAME_RANGE_LU, rs, re);
        }
    }
}

/*
 * Maps rows of the entitylink table, each tying a contact (Entityid) to a patient and a guarantor
 * under a byte link type, and loads them through the named filters or raw SQL. The scalar setters
 * mark the record dirty only when the value actually changes, which is how the persistence base
 * can tell that a row needs saving. The contact behind a link is read lazily through Record. The
 * name, phone, location and specialty helpers read from that contact, and the phone helpers give
 * an empty string where no phone of that type exists. CopyContactToNewFamily chains a patient
 * lookup, a contact insert, a link update and the family query to move a patient's contact to a
 * new guarantor.
 */
using Rallato.Common;
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using System;
using System.Collections.Generic;

namespace Rallato.POAssist.eDexEntities
{
    /// <summary>
    /// LoadByGuarID matches family links of type 0 by guarantor, or type 1 links by patient. The
    /// parameters bind in the order given.
    /// </summary>
    [DefineFilter("LoadByGuarID", "(guarId = ? and linktype = 0) OR (patientid = ? AND linktype =1) ", new[] { "@guarid", "@patientid" })]
    [DefineFilter("LoadByPatientID", "patientId = ? and linktype = ? ", new[] { "@patientid", "@linktype" })]
    [DefineFilter("LoadSpecificByPatientID", "patientId = ? and linktype = ? AND entityId = ?", new[] { "@patientid", "@linktype", "@entityid" })]
    [DefineFilter("LoadByLinkType", "linktype = ? ", new[] { "@linktype" })]
    [DefineFilter("LoadByEntityAndType", "EntityId = ? AND linktype = ? ", new[] { "@EntityId", "@linktype" })]
    [DefineFilter("LoadByEntityAndTypeAndGuar", "EntityId = ?  AND linktype = ? AND GuarId = ?", new[] { "@EntityId", "@linktype", "@GuarId" })]
    [TableMapping("entitylink")]
    public class EntityLinkRecord : Persistent
    {
        // The string passed to LoadByFilter must equal one of the DefineFilter names on this
        // class, and its extra arguments bind to that filter's placeholders in order.
        private const string SELBY_GUARID = "LoadByGuarID";

        private const string SELBY_PATID = "LoadByPatientID";

        private const string SELSPECIFICBY_PATID = "LoadSpecificByPatientID";

        private const string SELBY_TYPE = "LoadByLinkType";

        private const string SELBY_ENTITY_TYPE = "LoadByEntityAndType";

        private const string SELBY_ENTITY_TYPE_GUAR = "LoadByEntityAndTypeAndGuar";

        // Database key, marked AutoNumber; it stays 0 on a record built with the parameterless
        // constructor.
        private int _entityLinkId;

        private byte _linktype;

        private int _entityid;

        private int _patientid;

        private int _guarid;

        private string _relationship;

        // Cached contact for Entityid; it stays null until Record is first read or assigned.
        private eDexContact _contactRecord;

        // Lazily loads the contact by Entityid. Assigning a contact also sets Entityid; assigning
        // null is ignored.
        public eDexContact Record
        {
            get
            {
                // After this call _contactRecord is never null, so Record always returns a
                // contact; with Entityid 0 it is a new, unsaved one.
                EnsureRecordLoaded();
                return _contactRecord;
            }
            set
            {
                if (value != null)
                {
                    // Dirty is set whenever a non-null contact is assigned, even if it is the one
                    // already held.
                    base.Dirty = true;
                    _contactRecord = value;
                    // This writes the field directly rather than through Entityid, which is why
                    // Dirty is set explicitly above.
                    _entityid = value.ContactID;
                }
            }
        }

        public EntityLinkRecord()
        {
        }

        public EntityLinkRecord(int entitylinkid, IConnection con = null)
        {
            // Loads the row whose EntityLinkId matches; con is passed on to Load, which receives
            // null when none is given.
            Load<EntityLinkRecord>(entitylinkid, con);
        }

        // Copies a link for another patient and clears the relationship. EntityLinkId is copied
        // too, so the copy points at the same row until it is inserted.
        public EntityLinkRecord(EntityLinkRecord copyrec, int patId)
        {
            Patientid = patId;
            Entityid = copyrec.Entityid;
            Linktype = copyrec.Linktype;
            GuarId = copyrec.GuarId;
            Relationship = string.Empty;
            EntityLinkId = copyrec.EntityLinkId;
        }

        [ColumnMapping("EntityLinkId")]
        [AutoNumber]
        public int EntityLinkId
        {
            get
            {
                return _entityLinkId;
            }
            set
            {
                // Assigning the current value leaves Dirty as it was, so reassigning an unchanged
                // value does not force a save; the other scalar setters follow the same pattern.
                if (_entityLinkId != value)
                {
                    base.Dirty = true;
                    _entityLinkId = value;
                }
            }
        }

        [ColumnMapping("Linktype")]
        public byte Linktype
        {
            get
            {
                return _linktype;
            }
            set
            {
                if (_linktype != value)
                {
                    base.Dirty = true;
                    _linktype = value;
                }
            }
        }

        // Typed view of the stored byte; the enum values must fit in a byte.
        public EntityLinkType EntityLinktype
        {
            get
            {
                // There is no range check, so a stored byte that no EntityLinkType member names
                // comes back as that bare number.
                return (EntityLinkType)Linktype;
            }
            set
            {
                Linktype = (byte)value;
            }
        }

        [ColumnMapping("Entityid")]
        public int Entityid
        {
            get
            {
                return _entityid;
            }
            set
            {
                if (_entityid != value)
                {
                    base.Dirty = true;
                    _entityid = value;
                }
            }
        }

        [ColumnMapping("Patientid")]
        public int Patientid
        {
            get
            {
                return _patientid;
            }
            set
            {
                if (_patientid != value)
                {
                    base.Dirty = true;
                    _patientid = value;
                }
            }
        }

        [ColumnMapping("guarid")]
        public int GuarId
        {
            get
            {
                return _guarid;
            }
            set
            {
                if (_guarid != value)
                {
                    base.Dirty = true;
                    _guarid = value;
                }
            }
        }

        [ColumnMapping("relationship")]
        public string Relationship
        {
            get
            {
                return _relationship;
            }
            set
            {
                if (_relationship != value)
                {
                    base.Dirty = true;
                    _relationship = value;
                }
            }
        }

        public string FullName
        {
            get
            {
                // Reading Record can load the contact from the database the first time any of
                // these helpers is called.
                string result = string.Empty;
                if (Record != null)
                {
                    result = Record.ContactName;
                }

                return result;
            }
        }

        public string WorkPhone
        {
            get
            {
                string result = string.Empty;
                // WorkNum is the first Work-type phone or null. For example, a contact with only a
                // mobile number gives an empty WorkPhone, while MobilePhone returns that number.
                if (Record != null && Record.WorkNum != null)
                {
                    result = Record.WorkNum.Number;
                }

                return result;
            }
        }

        public string MobilePhone
        {
            get
            {
                string result = string.Empty;
                if (Record != null && Record.CellNum != null)
                {
                    result = Record.CellNum.Number;
                }

                return result;
            }
        }

        public string Fax
        {
            get
            {
                string result = string.Empty;
                if (Record != null && Record.FaxNum != null)
                {
                    result = Record.FaxNum.Number;
                }

                return result;
            }
        }

        public string Location
        {
            get
            {
                string result = string.Empty;
                if (Record != null)
                {
                    result = Record.LocationNote;
                }

                return result;
            }
        }

        public string Speciality
        {
            get
            {
                string result = string.Empty;
                if (Record != null)
                {
                    result = Record.MedicalSpecialtyStr;
                }

                return result;
            }
        }

        // Loads at most once. Changing Entityid later does not replace a contact that is already
        // cached; only assigning Record does.
        private void EnsureRecordLoaded()
        {
            if (_contactRecord != null)
            {
                return;
            }

            if (_entityid != 0)
            {
                // A non-zero id loads that contact's row; otherwise an empty contact is created
                // that has not been saved.
                _contactRecord = new eDexContact(_entityid);
            }
            else
            {
                _contactRecord = new eDexContact();
            }
        }

        public static EntityCollection<EntityLinkRecord> GetContactForGuarid(Connection con, int guarId, int patId)
        {
            // Unlike the other loaders, con is not passed, so this query ignores the given
            // connection.
            return EntityCollection<EntityLinkRecord>.LoadByFilter("LoadByGuarID", guarId, patId);
        }

        public static EntityCollection<EntityLinkRecord> GetContactsByType(Connection con, int type)
        {
            return EntityCollection<EntityLinkRecord>.LoadByFilter(con, "LoadByLinkType", type);
        }

        public static EntityCollection<EntityLinkRecord> GetContactsByEntityIdAndType(Connection con, int entityid, int type)
        {
            // The byte cast matches the Linktype column type. In the default unchecked context
            // only the low eight bits survive, so 257 would query type 1.
            return EntityCollection<EntityLinkRecord>.LoadByFilter(con, "LoadByEntityAndType", entityid, (byte)type);
        }

        // With several matches this returns the first only; with none it returns null.
        public static EntityLinkRecord GetContactForPatientid(IConnection con, int patId, int type)
        {
            EntityCollection<EntityLinkRecord> entityCollection = EntityCollection<EntityLinkRecord>.LoadByFilter(con, "LoadByPatientID", patId, (byte)type);
            if (entityCollection != null && entityCollection.Count >= 1)
            {
                return entityCollection[0];
            }

            return null;
        }

        // Copies the type-1 contact into a new contact row and moves the existing link to the new
        // guarantor. A family-level copy with Patientid 0 is inserted unless the patient is the
        // guarantor or another patient already links that contact.
        public static void CopyContactToNewFamily(int patId, int oldGuarId, int newGuardId, IConnection con = null)
        {
            // Type 1 is the only type GetEmergencyContactsByFamily returns;
            // GetEmergencyContactsForPatientByFamily also includes type 4.
            EntityLinkRecord patientContact = GetContactForPatientid(con, patId, 1);
            if (patientContact != null)
            {
                // Only the name, mobile number and category are carried into the new contact; work
                // and fax numbers, email, address and specialty are not.
                eDexContact eDexContact = new eDexContact();
                eDexContact.ContactName = patientContact.FullName;
                // This reuses the same PhoneData instance, so the old and new contacts share one
                // object.
                eDexContact.CellNum = patientContact.Record.CellNum;
                eDexContact.ContactCategoryID = patientContact.Record.ContactCategoryID;
                eDexContact.Save(con);
                patientContact.GuarId = newGuardId;
                // ContactID is read after Save, so this relies on the insert filling in the new
                // contact row's id.
                patientContact.Entityid = eDexContact.ContactID;
                // Update rewrites the existing link row, keyed by its EntityLinkId, with the new
                // guarantor and contact.
                patientContact.Update(con);
                // This uses its own connection rather than con, and patId 0, so every row comes
                // back as a non-matching "other" row.
                EntityCollection<EntityLinkRecord> entityCollection = GetEmergencyContactsForPatientByFamily(null, 0, newGuardId);
                // Example: patient 5 moves to guarantor 9 and gets new contact 70. If no row for
                // guarantor 9 links contact 70 under a Patientid other than 5, a second row with
                // Patientid 0 is added. If patId is 9 itself, nothing more is inserted.
                if (patId != newGuardId && entityCollection.Find((EntityLinkRecord p) => p.Entityid == patientContact.Entityid && p.Patientid != patientContact.Patientid) == null)
                {
                    patientContact.Patientid = 0;
                    // Insert adds a row from the same object, so the patient's updated link
                    // remains and a family-level link is added beside it.
                    patientContact.Insert(con);
                }
            }
        }

        // Returns type 1 and 4 links for the family: the patient's own links first, then links
        // from other members whose contact the patient does not already have. The relationship
        // text is kept only on the patient's own rows.
        public static EntityCollection<EntityLinkRecord> GetEmergencyContactsForPatientByFamily(IConnection con, int patId, int guarId)
        {
            // Records whether this method opened the connection, so that it knows whether to
            // dispose it at the end.
            bool ownsConnection = false;
            if (con == null)
            {
                ownsConnection = true;
                con = new Manager().CreateConnection();
            }

            EntityCollection<EntityLinkRecord> entityCollection = EntityCollection<EntityLinkRecord>.EmptyCollection();
            // The ids are put into the SQL as integers, which limits the text to digits and a
            // sign.
            string sql = $"select  entitylinkid, linktype, entityid, patientid, guarid, max(case when patientid = {patId} then relationship else '' end)" + $" as relationship from admin.entitylink WHERE linktype in (1,4) AND guarId = {guarId} group by entitylinkid, linktype,entityid, patientid, guarid, relationship";
            // Each result row comes back as an EntityLinkRecord, and the relationship is already
            // blanked on rows that do not belong to patId.
            List<EntityLinkRecord> list = con.ExecuteSQLQuerySelect<EntityLinkRecord>(sql);
            foreach (EntityLinkRecord item in list)
            {
                // The first pass keeps the patient's own rows in the order the query returned
                // them.
                if (item.Patientid == patId)
                {
                    entityCollection.Add(item);
                }
            }

            foreach (EntityLinkRecord item2 in list)
            {
                if (item2.Patientid != patId)
                {
                    bool alreadyListed = false;
                    foreach (EntityLinkRecord item3 in entityCollection)
                    {
                        // The inner loop also scans rows added earlier in this pass, so only the
                        // first other member's row for each contact is kept. Example: patient 7
                        // links contact 50, member 8 links contacts 50 and 60, and member 9 links
                        // 60; the result is 7/50 followed by 8/60.
                        if (item3.Entityid == item2.Entityid)
                        {
                            alreadyListed = true;
                            break;
                        }
                    }

                    if (!alreadyListed)
                    {
                        entityCollection.Add(item2);
                    }
                }
            }

            // Only a connection opened here is disposed; a connection passed in by the caller is
            // left open. An exception before this point leaks the new connection.
            if (ownsConnection)
            {
                con.Dispose();
            }

            return entityCollection;
        }

        public static EntityCollection<EntityLinkRecord> GetEmergencyContactsByFamily(IConnection con, int guarId)
        {
            bool ownsConnection = false;
            if (con == null)
            {
                ownsConnection = true;
                con = new Manager().CreateConnection();
            }

            EntityCollection<EntityLinkRecord> entityCollection = EntityCollection<EntityLinkRecord>.EmptyCollection();
            // Unlike the per-patient query, this takes only type 1, keeps every row's stored
            // relationship and does not drop rows that share a contact.
            string sql = "select  entitylinkid, linktype, entityid, patientid, guarid, relationship " + $"  from admin.entitylink WHERE linktype = 1 AND guarId = {guarId} ";
            List<EntityLinkRecord> collection = con.ExecuteSQLQuerySelect<EntityLinkRecord>(sql);
            // Rows keep the order the query returned them.
            entityCollection.AddRange(collection);
            if (ownsConnection)
            {
                con.Dispose();
            }

            return entityCollection;
        }

        public static EntityLinkRecord GetSpecificContactForPatientid(IConnection con, int patId, int type, int entityId)
        {
            // Parameters bind in the filter's order: patient, then link type as a byte, then
            // entity.
            EntityCollection<EntityLinkRecord> entityCollection = EntityCollection<EntityLinkRecord>.LoadByFilter("LoadSpecificByPatientID", patId, (byte)type, entityId);
            // Returns a result only when exactly one row matches; several matches give null, the
            // same as none.
            if (entityCollection != null && entityCollection.Count == 1)
            {
                return entityCollection[0];
            }

            return null;
        }

        public static EntityLinkRecord GetBaseContactForLink(IConnection con, int entityId, int type, int guarId)
        {
            EntityCollection<EntityLinkRecord> entityCollection = EntityCollection<EntityLinkRecord>.LoadByFilter("LoadByEntityAndTypeAndGuar", entityId, (byte)type, guarId);
            // A link is returned only when one exists for this contact, type and guarantor; zero
            // or several matches give null.
            if (entityCollection != null && entityCollection.Count == 1)
            {
                return entityCollection[0];
            }

            return null;
        }
    }
}

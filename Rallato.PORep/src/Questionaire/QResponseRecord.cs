/*
 * Maps PQ_Response_dat rows to a questionnaire response, with ResponseUniqueID as the
 * auto-numbered key. Each response is tied to a response set and to a question by their unique
 * ids. Setters mark the record Dirty only when the value really changes. Static loaders return all
 * responses, those of one set, or those of one question. The filtered loaders accept a connection
 * the caller may share, and open a new one when it is null.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Questionaire
{
    [TableMapping("PQ_Response_dat")]
    [DefineFilter("LoadByResponseSetId", "ResponseSetUniqueID = ?", "@setId")]
    [DefineFilter("LoadByQuestionUID", "QuestionUniqueID = ?", "@questionId")]
    [DefineFilter("LoadByQuestionUIDTop1", "QuestionUniqueID = ?", "@questionId")]
    public class QResponseRecord : Persistent
    {
        private Int32 m_responseUniqueID;
        private Int32 m_responseSetUniqueID;
        private Int32 m_questionUniqueID;
        private Int16 m_responseType;
        private Int16 m_responseChangeFlag;
        private String m_responseInfo;

        public QResponseRecord()
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="responseUniqueID"></param>
        public QResponseRecord(Int32 responseUniqueID)
        {
            // Passes the id to the base Load. The default constructor instead leaves every field
            // at its zero or null value.
            Load(responseUniqueID);
        }

        [ColumnMapping("ResponseUniqueID")]
        [AutoNumber]
        public Int32 ResponseUniqueID
        {
            get { return m_responseUniqueID; }
            set
            {
                // Only the key setter raises KeyValueChanged; the other setters set Dirty alone.
                if (m_responseUniqueID != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_responseUniqueID = value;
                }
            }
        }

        [ColumnMapping("ResponseSetUniqueID")]
        public Int32 ResponseSetUniqueID
        {
            get { return m_responseSetUniqueID; }
            set
            {
                if (m_responseSetUniqueID != value)
                {
                    Dirty = true;
                    m_responseSetUniqueID = value;
                }
            }
        }

        [ColumnMapping("QuestionUniqueID")]
        public Int32 QuestionUniqueID
        {
            get { return m_questionUniqueID; }
            set
            {
                if (m_questionUniqueID != value)
                {
                    Dirty = true;
                    m_questionUniqueID = value;
                }
            }
        }

        [ColumnMapping("ResponseType")]
        public Int16 ResponseType
        {
            get { return m_responseType; }
            set
            {
                if (m_responseType != value)
                {
                    Dirty = true;
                    m_responseType = value;
                }
            }
        }

        [ColumnMapping("ResponseChangeFlag")]
        public Int16 ResponseChangeFlag
        {
            get { return m_responseChangeFlag; }
            set
            {
                if (m_responseChangeFlag != value)
                {
                    Dirty = true;
                    m_responseChangeFlag = value;
                }
            }
        }

        [ColumnMapping("ResponseInfo")]
        public String ResponseInfo
        {
            get { return m_responseInfo; }
            set
            {
                // String != compares contents, so assigning equal text does not mark the record
                // dirty. Null and the empty string still count as different values.
                if (m_responseInfo != value)
                {
                    Dirty = true;
                    m_responseInfo = value;
                }
            }
        }

        /// <summary>
        /// Opens its own connection on each call and applies no filter.
        /// </summary>
        public static new EntityCollection LoadAll()
        {
            Manager mgr = new Manager();
            Connection con = mgr.CreateConnection(); ;
            return con.GetEntities(typeof(QResponseRecord));
        }

        public static EntityCollection LoadAllForSet(Connection con, Int32 setId)
        {
            // When con is null, this method creates the connection itself. A connection that is
            // passed in is used as it is.
            if (con == null)
            {
                Manager mgr = new Manager();
                con = mgr.CreateConnection(); ;
            }
            // setId is bound to ResponseSetUniqueID through the LoadByResponseSetId filter.
            return con.GetEntities(typeof(QResponseRecord), "LoadByResponseSetId", setId);
        }

        public static EntityCollection LoadAllForQuestion(Connection con, Int32 questionUID)
        {
            if (con == null)
            {
                Manager mgr = new Manager();
                con = mgr.CreateConnection(); ;
            }
            // Returns the responses whose QuestionUniqueID equals questionUID, through the
            // LoadByQuestionUID filter.
            return con.GetEntities(typeof(QResponseRecord), "LoadByQuestionUID", questionUID);
        }

        public static EntityCollection LoadFirstForQuestion(Connection con, Int32 questionUID)
        {
            if (con == null)
            {
                Manager mgr = new Manager();
                con = mgr.CreateConnection(); ;
            }
            // Uses the LoadByQuestionUIDTop1 filter, whose declared condition is the same
            // QuestionUniqueID test that LoadByQuestionUID uses. The result still comes back as a
            // collection, so the caller must handle an empty one when no response exists.
            return con.GetEntities(typeof(QResponseRecord), "LoadByQuestionUIDTop1", questionUID);
        }
    }


}

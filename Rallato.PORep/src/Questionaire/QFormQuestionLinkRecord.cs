/*
 * Links questions to questionnaire forms through PQ_FormQuest_dat rows, each holding a form id, a
 * question id and the question's QuestionOrder on that form. A row is loaded by its auto-numbered
 * FormQuestionUID. The static loaders return all links, the links of one form, or the links of one
 * question across forms.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Questionaire
{
    [TableMapping("PQ_FormQuest_dat")]
    [DefineFilter("LoadByFormUID", "FormUniqueID = ?", new string[] { "@FormUniqueID" })]    
    [DefineFilter("LoadByQuestionUID", "QuestionUniqueID = ?", new string[] { "@QuestionUniqueID" })]
    public class QFormQuestionLinkRecord : Persistent
    {
        private int m_formQuestionUID;

        // Marked AutoNumber. This is the value the one-argument constructor passes to Load.
        [ColumnMapping("FormQuestionUID")]
        [AutoNumber()]
        public Int32 FormQuestionUID
        {
            get { return m_formQuestionUID; }
            set
            {
                if (m_formQuestionUID != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_formQuestionUID = value;
                }
            }
        }

        private int m_formUniqueID;

        [ColumnMapping("FormUniqueID")]
        public Int32 FormUniqueID
        {
            get { return m_formUniqueID; }
            set
            {
                if (m_formUniqueID != value)
                {
                    Dirty = true;
                    m_formUniqueID = value;
                }
            }
        }

        private int m_questionUniqueID;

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

        private short m_questionOrder;

        // Int16, so an order value must lie between -32768 and 32767.
        [ColumnMapping("QuestionOrder")]
        public Int16 QuestionOrder
        {
            get { return m_questionOrder; }
            set
            {
                if (m_questionOrder != value)
                {
                    Dirty = true;
                    m_questionOrder = value;
                }
            }
        }
	public QFormQuestionLinkRecord()
	{
	}

	public QFormQuestionLinkRecord(int formQuestionUID)
	{
		Load(formQuestionUID);
	}

	public static EntityCollection LoadAll()
	{
		Manager m = new Manager();
		Connection c = m.CreateConnection();

		return c.GetEntities(typeof (QFormQuestionLinkRecord));
	}

        public static EntityCollection LoadByFormUID(Connection con, int FormUID)
        {
            // Null means open a new connection through Manager. A connection that is passed in is
            // reused.
            if (con == null)
            {
                Manager m = new Manager();
                con = m.CreateConnection();
            }
            // One row per question on the form. The same question can sit on many forms, and
            // LoadByQuestionUID lists those links from the question's side.
            return con.GetEntities(typeof(QFormQuestionLinkRecord), "LoadByFormUID", FormUID);
        }

        public static EntityCollection LoadByQuestionUID(Connection con, int QuestionUID)
        {
            // Same connection rule as LoadByFormUID: a null connection is replaced, and one that
            // is passed in is used as is.
            if (con == null)
            {
                Manager m = new Manager();
                con = m.CreateConnection();
            }
            return con.GetEntities(typeof(QFormQuestionLinkRecord), "LoadByQuestionUID", QuestionUID);
        }
    }
}

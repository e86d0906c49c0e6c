/*
 * Maps PELink_dat rows that link a procedure id to a topic id, and the two ids together form the
 * composite key of the record. Static methods each open their own new connection. They list every
 * link, the links of one topic or of one procedure, or report whether a given pair is stored.
 */
using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.PatientEd
{
    [TableMapping("PELink_dat")]
    [DefineFilter("SearchLinksByProc", "ProcId =  ?", "@ProcId")]
    [DefineFilter("SearchLinksByTopic", "TopicId =  ?", "@TopicId")]
    [DefineFilter("SearchByLinksByTopicAndProc", "ProcId =  ? AND TopicId =  ?", new String[] {"@ProcId","@TopicId"})]
    public class PELinkRecord : Persistent
    {
        private Int32 m_procId;
        private Int32 m_topicId;

        public PELinkRecord()
        {
        }

        [ColumnMapping("ProcId")]
        [KeyColumn]
        public  Int32 ProcId
        {
            get { return m_procId; }
            set
            {
                // Both key setters raise KeyValueChanged along with Dirty, since either id is part
                // of the key.
                if (m_procId != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_procId = value;
                }
            }
        }

        [ColumnMapping("TopicId")]
        [KeyColumn]
        public Int32 TopicId
        {
            get { return m_topicId; }
            set
            {
                if (m_topicId != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_topicId = value;
                }
            }
        }

        public static new EntityCollection LoadAll()
        {
            Manager mgr = new Manager();
            Connection con = mgr.CreateConnection();
            return con.GetEntities(typeof(PELinkRecord));
        }

        public static EntityCollection LoadAllByTopic(Int32 TopicId)
        {
            Manager mgr = new Manager();
            Connection con = mgr.CreateConnection();
            // TopicId is bound to the TopicId column through the SearchLinksByTopic filter.
            return con.GetEntities(typeof(PELinkRecord), "SearchLinksByTopic", TopicId);
        }

        public static EntityCollection LoadAllByProc(Int32 ProcId)
        {
            Manager mgr = new Manager();
            Connection con = mgr.CreateConnection();
            // ProcId is bound to the ProcId column through the SearchLinksByProc filter.
            return con.GetEntities(typeof(PELinkRecord), "SearchLinksByProc", ProcId);
        }


        public static bool DoesLinkRecordExist(Int32 TopicId, Int32 ProcId)
        {
            Manager mgr = new Manager();
            Connection con = mgr.CreateConnection();
            // The arguments go ProcId first to match the order of the ? placeholders in the
            // filter, although this method takes TopicId first.
            EntityCollection ec = con.GetEntities(typeof(PELinkRecord), "SearchByLinksByTopicAndProc", ProcId, TopicId);
            // One or more matching rows give true; an empty collection gives false.
            if( ec.Count == 0 )
                return false;
            return true;
        }
    }
}

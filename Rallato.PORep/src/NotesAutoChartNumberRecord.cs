/*
 * Maps NotesAutoChartNumber_dat rows, each with a Text, whose key is the pair Type and NoteId. The
 * constructors load one row by that pair, or by NoteId alone with Type 0. The static loaders
 * return every row, or every row with a given NoteId whatever its Type.
 */
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep
{
    [TableMapping("NotesAutoChartNumber_dat")]
    [DefineFilter("LoadByNoteID", "NoteID = ?", new string[] { "@NoteID" })]

    public class NotesAutoChartNumberRecord : Persistent
    {
        // First part of the two-column key. Changing it sets KeyValueChanged as well as Dirty, as
        // NoteId's setter does.
        private short m_type;

        [ColumnMapping("Type")]
        [KeyColumn()]
        public System.Int16 Type
        {
            get { return m_type; }
            set
            {
                if (m_type != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_type = value;
                }
            }
        }

        private int m_noteId;

        [ColumnMapping("NoteId")]
        [KeyColumn()]
        public int NoteId
        {
            get { return m_noteId; }
            set
            {
                if (m_noteId != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_noteId = value;
                }
            }
        }

        private string m_text;

        [ColumnMapping("Text")]
        public string Text
        {
            get { return m_text; }
            set
            {
                if (m_text != value)
                {
                    Dirty = true;
                    m_text = value;
                }
            }
        }

        public NotesAutoChartNumberRecord()
        {
        }

        public NotesAutoChartNumberRecord(short type, int noteId)
        {
            // Load gets the full two-part key, Type then NoteId, in the same order the KeyColumn
            // properties are declared.
            Load(type, noteId);
        }

        /// <summary>The note of type 0 with the id (a letter's note is keyed by its character code).</summary>
        public NotesAutoChartNumberRecord(int noteId) : this(0, noteId)
        {
        }
        public static EntityCollection LoadAll()
        {
            Manager m = new Manager();
            Connection c = m.CreateConnection();

            return c.GetEntities(typeof(NotesAutoChartNumberRecord));
        }

        public static EntityCollection LoadByNoteID(Connection con, int NoteID)
        {
            if (con == null)
            {
                Manager m = new Manager();
                con = m.CreateConnection();
            }
            // May return several rows for one NoteId, one per Type, because NoteId is only half of
            // the key. A null connection is replaced with a new one first.
            return con.GetEntities(typeof(NotesAutoChartNumberRecord), "LoadByNoteID", NoteID);
        }

        public bool Save()
        {
            // Public wrappers that expose the inherited Save and Update and return their result
            // unchanged.
            return base.Save();
        }

        public bool Update()
        {
            return base.Update();
        }
    }
}

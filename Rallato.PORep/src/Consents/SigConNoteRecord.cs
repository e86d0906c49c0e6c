/*
 * Maps one row of NotesConsentTable_dat to a Persistent entity. The row is keyed by NoteId and
 * holds a note's Text, and it can be loaded singly by id or with all other rows.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Consents
{
    [TableMapping("NotesConsentTable_dat")]
    public class SigConNoteRecord : Persistent
    {
        private int m_noteId;

        public SigConNoteRecord()
        {
        }

        public SigConNoteRecord(int noteId)
        {
            // Hands the id to the inherited Load. NoteId is the only KeyColumn here, so this one
            // argument supplies the whole key.
            Load(noteId);
        }
        
        [ColumnMapping("NoteId")]
        [KeyColumn()]
        public Int32 NoteId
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
        public String Text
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

	public static EntityCollection LoadAll()
	{
		Manager m = new Manager();
		Connection c = m.CreateConnection();

		// No filter name is passed, so the result covers every row of the mapped table rather than
		// a subset.
		return c.GetEntities(typeof (SigConNoteRecord));


	}

    }
}

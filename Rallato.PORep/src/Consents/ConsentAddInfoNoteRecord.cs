/*
 * Maps each row of the NotesConAddInfoTable_dat table to an object holding a key and a text,
 * tracks edits through the inherited Dirty flag, and fetches all records through a new connection
 * on each call.
 */
using Rallato.Persist;
using Rallato.PORep;
using Rallato.PORep.Forms;
using Core = Rallato.Persist.Core;

namespace Rallato.PORep.Consents
{
	[TableMapping("NotesConAddInfoTable_dat")]
	public class ConsentAddInfoNoteRecord : Persistent
	{
		public ConsentAddInfoNoteRecord()
		{
		}

		public ConsentAddInfoNoteRecord(int noteId)
		{
			Load(noteId);
		}

		private int m_noteId;
		[ColumnMapping("NoteId"), KeyColumn]
		public int NoteId
		{
			get 
			{
				return m_noteId;
			}
			set
			{
				if(m_noteId != value)
				{
					// Unlike a change to Text, a changed NoteId also raises KeyValueChanged
					// because it is the KeyColumn.
					KeyValueChanged = true;
					Dirty = true;
				}

				m_noteId = value;
			}
		}

		private string m_text;
		[ColumnMapping("Text")]
		public string Text
		{
			get 
			{
				return m_text;
			}
			set
			{
				if(m_text != value)
				{
					Dirty = true;
				}

				m_text = value;
			}
		}

		public static EntityCollection LoadAll()
		{
			Core.Manager mgr = new Core.Manager();
			Core.Connection cnct = mgr.CreateConnection();
			
			return cnct.GetEntities(typeof(ConsentAddInfoNoteRecord));
		}
	}
}

/*
 * Holds one note per NoteType in an array indexed by the enum's integer value, and exposes it
 * through an indexer, an enumerator and a list property marked for XML serialization. The
 * constructor creates a Note for every NoteType except All.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;

using Rallato.Perio.Common;
using Rallato.XMLEngine;


namespace Rallato.Perio.Preferences
{
	[Serializable]
	[XMLDocument("ExamInfoNotes")]
	public class Notes : INotes
	{
		// separate choice lists into respective notes
		public Notes()
		{
			_notes = new INote[14];
			foreach (NoteType notetype in Enum.GetValues(typeof(NoteType)))
				if (notetype != NoteType.All)
					_notes[(int)notetype] = new Note(notetype);
		}
	
		public INote this[NoteType index]
		{
			get { return _notes[(int)index];  }
			set	{ _notes[(int)index] = value; }	
		}

		public IEnumerator GetEnumerator()
		{
			return _notes.GetEnumerator();
		}

		[XMLList("ExamInfoNotesArray")]
		public List<Note> NoteList
		{
			get
			{
				List <Note> _retList = new List<Note>();
				
				foreach (Note temp in _notes)
					_retList.Add(temp);

				return _retList;
			}
			set
			{
				// Assigning the list replaces the array with one sized to the incoming count, so
				// slots then follow list order rather than being reset to the enum values.
				_notes = new Note[value.Count]; 
				int index = 0;
				foreach(Note temp in value)
				{
					_notes[index++] = temp;
				}	
			}
		}
		#region Private
		private INote[] _notes;

		#endregion

	}
}

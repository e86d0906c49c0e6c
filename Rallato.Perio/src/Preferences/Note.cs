using System;

using Rallato.Perio.Common;
using Rallato.XMLEngine;

namespace Rallato.Perio.Preferences
{
	/// <summary>
	/// One exam information note: its type and the index of the chosen text in the type's list
	/// (the comma-separated PERIONOTE entry of the INF file, keyed by INFKeyString). The value is
	/// stored in one byte of the exam record; an index outside the list reads as empty text.
	/// </summary>
	[Serializable]
	[XMLDocument("ExamInfoNote")]
	public class Note : INote
	{
		private NoteType _type;
		private int _value;

		public Note()
		{
		}

		public Note(NoteType type)
		{
			_type = type;
		}

		[XMLSingleNode("Type")]
		public NoteType Type
		{
			get { return _type; }
			set { _type = value; }
		}

		[XMLSingleNode("Value")]
		public int Value
		{
			get { return _value; }
			set { _value = value; }
		}

		/// <summary>
		/// The INF key of the note's list: the type's name in capitals, e.g. "BONELOSS".
		/// </summary>
		public string INFKeyString
		{
			get { return _type.ToString().ToUpperInvariant(); }
		}

		public string[] GetValueStrings()
		{
			return AllPreferences.PerioNoteStrings(_type);
		}

		public string ValueDisplayString
		{
			get
			{
				string[] strings = GetValueStrings();
				return _value >= 0 && _value < strings.Length ? strings[_value] : string.Empty;
			}
		}

		/// <summary>
		/// Chooses the text by value; text that is not in the list leaves the value unchanged.
		/// </summary>
		public void SetValueByString(string value)
		{
			int index = Array.IndexOf(GetValueStrings(), value);
			if (index >= 0)
			{
				_value = index;
			}
		}
	}
}

namespace Rallato.PORep.Misc
{
	using System;
	using Rallato.Persist;

	/// <summary>
	/// A practice option: a value by section and key.
	/// </summary>
	[TableMapping("Options_dat")]
	public class OptionsRecord : Persistent
	{
		private string m_section;
		private string m_optionKey;
		private string m_optionvalue;

		public OptionsRecord()
		{
		}

		/// <summary>
		/// Loads the option; when it is not stored, Optionvalue is defaultValue.
		/// </summary>
		public OptionsRecord(string section, string optionKey, string defaultValue)
		{
			if (!Load(section, optionKey))
			{
				m_section = section;
				m_optionKey = optionKey;
				m_optionvalue = defaultValue;
			}
		}

		[ColumnMapping("Section"), KeyColumn]
		public string Section
		{
			get { return m_section; }
			set { if (m_section != value) { KeyValueChanged = true; Dirty = true; m_section = value; } }
		}

		[ColumnMapping("OptionKey"), KeyColumn]
		public string OptionKey
		{
			get { return m_optionKey; }
			set { if (m_optionKey != value) { KeyValueChanged = true; Dirty = true; m_optionKey = value; } }
		}

		[ColumnMapping("OptionValue")]
		public string Optionvalue
		{
			get { return m_optionvalue; }
			set { if (m_optionvalue != value) { Dirty = true; m_optionvalue = value; } }
		}

		/// <summary>
		/// The option as a number; defaultValue when it is not stored or not a number.
		/// </summary>
		public static int GetOptionsValue(string section, string optionKey, int defaultValue)
		{
			int value;
			return int.TryParse(new OptionsRecord(section, optionKey, null).Optionvalue, out value) ? value : defaultValue;
		}
	}
}

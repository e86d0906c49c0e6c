using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Rallato.Common.Interfaces.Settings;
using Rallato.Shared.Legacy;
using Rallato.Customizer;
using Rallato.XMLEngine;

namespace Rallato.SettingsEngine.Themes
{
	/// <summary>
	/// The named themes of one kind (themeType, an XMLEngine class implementing ITheme): the
	/// themes shared by all users and, with the user flavors, the logged-in user's own, each kept
	/// in a Customizer file of the manager's name. Changes are kept until Save; DumpChangesAndReload
	/// drops them and reads the files again.
	/// </summary>
	public class ThemeManager
	{
		private readonly string m_name;
		private readonly Type m_themeType;
		private readonly EThemeManagerFlavor m_flavor;
		private readonly List<ITheme> m_themes = new List<ITheme>();

		public ThemeManager(string name, Type themeType, EThemeManagerFlavor flavor)
		{
			m_name = name;
			m_themeType = themeType;
			m_flavor = flavor;
			DumpChangesAndReload();
		}

		public ITheme[] Themes
		{
			get { return m_themes.ToArray(); }
		}

		/// <summary>Adds the theme, or replaces the theme of the same name.</summary>
		public void AddOrReplace(ITheme theme)
		{
			Remove(theme.ThemeName);
			m_themes.Add(theme);
		}

		public void Remove(string themeName)
		{
			m_themes.RemoveAll(t => String.Equals(t.ThemeName, themeName, StringComparison.CurrentCultureIgnoreCase));
		}

		public void DumpChangesAndReload()
		{
			m_themes.Clear();
			Read(SharedFile());
			if (UserFile() != SharedFile())
				Read(UserFile());
		}

		/// <summary>Writes the themes: the user's own to the user's file, the others to the shared file.</summary>
		public void Save()
		{
			bool userThemes = UserFile() != SharedFile();
			Write(SharedFile(), m_themes.FindAll(t => !userThemes || !IsUserTheme(t)));
			if (userThemes)
				Write(UserFile(), m_themes.FindAll(IsUserTheme));
		}

		private static bool IsUserTheme(ITheme theme)
		{
			return theme.ThemeType == EThemeType.User || theme.ThemeType == EThemeType.Personal || theme.ThemeType == EThemeType.eSavedTheme;
		}

		private string SharedFile()
		{
			return Customization.GetCustomFileName("", "Themes", m_name);
		}

		private string UserFile()
		{
			if (m_flavor == EThemeManagerFlavor.SoftwareIndependentFlavor || m_flavor == EThemeManagerFlavor.WhiteTheme)
				return SharedFile();
			return Customization.GetCustomFileName(Password.GetLoggedUserId(), "Themes", m_name);
		}

		private void Read(string file)
		{
			if (!File.Exists(file))
				return;
			XLMGenerator generator = new XLMGenerator();
			foreach (XElement element in XElement.Load(file).Elements("Theme"))
				AddOrReplace((ITheme)generator.ToClass(m_themeType, element.Value));
		}

		private static void Write(string file, List<ITheme> themes)
		{
			XLMGenerator generator = new XLMGenerator();
			XElement root = new XElement("Themes");
			foreach (ITheme theme in themes)
				root.Add(new XElement("Theme", generator.ToXML(theme)));
			root.Save(file);
		}
	}
}

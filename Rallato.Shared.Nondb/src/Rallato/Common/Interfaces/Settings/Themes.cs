namespace Rallato.Common.Interfaces.Settings
{
	/// <summary>Kinds of theme (a named set of settings a user can pick).</summary>
	public enum EThemeType
	{
		Default = 0,
		DEFULT = Default,
		Standard = 1,
		StandardDisplay = 2,
		LinksSharedDisplay = 3,
		User = 4,
		Personal = 5,
		eSavedTheme = 6,
		Reserve = 7,
		Blend = 8,
		PerioOnly = 9,
		ProcedureButtonSetTheme = 10
	}

	/// <summary>Which themes a theme manager offers and where it keeps them.</summary>
	public enum EThemeManagerFlavor
	{
		SaveRestore = 0,
		System_And_User_Custom = 1,
		SoftwareIndependentFlavor = 2,
		WhiteTheme = 3
	}

	/// <summary>A named set of settings.</summary>
	public interface ITheme
	{
		string ThemeName { get; set; }
		EThemeType ThemeType { get; set; }
	}

	public delegate void ThemeElementChanging(IThemeEx before);

	/// <summary>A theme that reports a change of one of its elements (with its state before).</summary>
	public interface IThemeEx : ITheme
	{
		event ThemeElementChanging OnThemeElementChanging;
	}

	/// <summary>Owner of the current theme of a part of the program.</summary>
	public interface ISettingsManager
	{
		ITheme CurrentTheme { get; set; }
		ITheme GetDefaultTheme();
		string GetDefaultThemeName();
	}
}

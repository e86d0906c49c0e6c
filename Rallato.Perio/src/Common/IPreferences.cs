
/*
 * Groups the preference stores behind settable properties. These are path and script storage, last
 * script, print options, skip conditions, beep, visual themes, display options and tooth
 * numbering.
 */
namespace Rallato.Perio.Common
{
	public interface IPreferences
	{
		IPathScriptPreferences TrailPreferences { get; set; }
		ILastUsedScriptPreference LastScript { get; set; }
		IPrintPerioOptionsPreferences PrintOptions { get; set; }
		/// <summary>
		/// SkipPreferences saves and loads an ISkipConditions, while Skip holds a conditions object
		/// itself.
		/// </summary>
		ISkipConditionsPreferences SkipPreferences { get; set; }
		ISkipConditions Skip { get; set; }
		bool PlayBeep { get; set; }
		IVisualPreferencesProvider VisualPreferencesProvider { get; set; }
        IExamInfoDataTheme ExamInfoDataTheme { get ; set ;} 
		IVisualDisplayOptions GCDisplayOption { get; set; }
		IVisualDisplayOptions ECDisplayOption { get; set; }
		UIToothNumberingSystem ToothNumberingSystem { get; set; }
    }
}

/*
 * Keeps one lazily created settings manager for the perio summary pane, which stores the current
 * exam-info theme and builds a standard default theme when asked.
 */
using Rallato.Perio.Common;
using Rallato.Perio.Preferences;
using Rallato.POAssist;

using Rallato.SettingsEngine;
using Rallato.SettingsEngine.Themes;
using Rallato.Common.Interfaces.Settings;


namespace Rallato.Perio.SummaryPane
{
    public class PerioTemplateManager : ISettingsManager
    {
        private static PerioTemplateManager _instance = null;
        private ExamInfoTheme _currentTheme;

        public static PerioTemplateManager TheInstance
        {
            get
            {
                // The instance is created on the first read of TheInstance, and every later read
                // returns that same object.
                if (_instance == null)
                {
                    _instance = new PerioTemplateManager();
                }
                return _instance;
            }
        }

        #region ISettingsManager Members

        public ITheme CurrentTheme
        {
            get
            {
                return _currentTheme;
            }
            set
            {
                // The cast means a theme of any other type throws InvalidCastException, while null
                // is stored as null.
                _currentTheme = (ExamInfoTheme)value;
            }
        }

        public ITheme GetDefaultTheme()
        {
            // Each call returns a new theme object, so changes a caller makes to it are not shared
            // with other callers.
            return new ExamInfoTheme() { ThemeType = EThemeType.Standard };
        }

        public string GetDefaultThemeName()
        {
            return "Default";
        }
        #endregion
    }
}

using System;

using Rallato.Common.Interfaces.Settings;

namespace Rallato.Controls
{
    /// <summary>
    /// A ButtonSetManager manages the sets of ButtonSets available to the global
    /// Button Set Button/ Set Editor.
    /// </summary>
    public class ButtonSetManager : ISettingsManager
    {
        private static ButtonSetManager _instance;
        private ButtonSetTheme _currentTheme;

        #region Properties
        public static ButtonSetManager TheInstance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ButtonSetManager();
                }

                return _instance;
            }
        }
        
        #endregion
        private ButtonSetManager()
        {
            InitializeTheme(true);
        }

        private void InitializeTheme(bool reload)
        {
            
        }

        #region ISettingsManager Members

        /// <summary>
        /// Note that this method doesn't inform any Control that the theme has changed
        /// </summary>
        public ITheme CurrentTheme
        {
            get
            {
                return _currentTheme;
            }
            set
            {
                _currentTheme = (ButtonSetTheme)value;
            }
        }

        [Obsolete]
        public ITheme GetDefaultTheme()
        {
            ButtonSetTheme buttonSet = new ButtonSetTheme();
            buttonSet.ThemeType = Rallato.Common.Interfaces.Settings.EThemeType.User;


            buttonSet.AddDefaultButtons();            

            return buttonSet;
        }

        public string GetDefaultThemeName()
        {
            return "Default";
        }

        #endregion

    }
}

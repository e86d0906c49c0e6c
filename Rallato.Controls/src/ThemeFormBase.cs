using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rallato.Common.Interfaces.Settings;

namespace Rallato.SettingsEngine.Themes
{
    /// <summary>
    /// Base of the dialogs that edit a theme (a named set of settings): a theme list at the top,
    /// Save and Manage buttons for the named themes of a <see cref="ThemeManager"/> (and for the
    /// office's reserve themes), and OK/Cancel.
    /// The dialog shows the startup theme, shows a theme picked from the list, saves the dialog's
    /// state under a name, and on OK hands the dialog's theme to the settings manager.
    /// </summary>
    public class ThemeFormBase : Form
    {
        private const string ModifiedMark = " (Modified)";

        protected ComboBox themeComboBox;
        protected Label themesLabel;
        protected Button saveThemeButton;
        protected Button manageThemeButton;
        protected Button saveReserveButton;
        protected Button manageReserveButton;
        protected Button OKButton;
        protected Button cancelButton;

        private readonly ISettingsManager _settingsManager;
        private readonly EThemeManagerFlavor _flavor;
        private ITheme _shownTheme;
        private bool _themeModified;

        /// <summary>Designer use only.</summary>
        public ThemeFormBase()
        {
            InitializeComponent();
        }

        /// <param name="name">The name the manager keeps its themes under.</param>
        /// <param name="themeType">The theme class (an XMLEngine class implementing ITheme).</param>
        /// <param name="settingsManager">Owner of the current theme.</param>
        /// <param name="flavor">Which themes are offered and where they are kept.</param>
        public ThemeFormBase(string name, Type themeType, ISettingsManager settingsManager, EThemeManagerFlavor flavor)
        {
            _settingsManager = settingsManager;
            _flavor = flavor;
            Manager = new ThemeManager(name, themeType, flavor);
            InitializeComponent();
        }

        /// <summary>The named themes of this dialog.</summary>
        public ThemeManager Manager { get; private set; }

        private void InitializeComponent()
        {
            themesLabel = new Label { AutoSize = true, Location = new Point(4, 8), Text = "&Theme:" };
            themeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(70, 4), Size = new Size(180, 21), DisplayMember = "ThemeName" };
            saveThemeButton = new Button { Location = new Point(4, 300), Size = new Size(123, 24), Text = "S&ave Theme..." };
            manageThemeButton = new Button { Location = new Point(129, 300), Size = new Size(123, 24), Text = "&Manage Themes..." };
            // Reserve themes are the office's themes, offered where the manager keeps system and user themes apart.
            bool reserve = _flavor == EThemeManagerFlavor.System_And_User_Custom;
            saveReserveButton = new Button { Location = new Point(4, 270), Size = new Size(123, 24), Text = "Save &Reserve...", Visible = reserve };
            manageReserveButton = new Button { Location = new Point(129, 270), Size = new Size(123, 24), Text = "Manage R&eserve...", Visible = reserve };
            OKButton = new Button { Location = new Point(182, 330), Size = new Size(75, 24), Text = "OK" };
            cancelButton = new Button { Location = new Point(262, 330), Size = new Size(75, 24), Text = "Cancel", DialogResult = DialogResult.Cancel };
            themeComboBox.SelectedIndexChanged += ThemeComboBox_SelectedIndexChanged;
            saveThemeButton.Click += (s, e) => SaveTheme(false);
            manageThemeButton.Click += (s, e) => ManageThemes(false);
            saveReserveButton.Click += (s, e) => SaveTheme(true);
            manageReserveButton.Click += (s, e) => ManageThemes(true);
            OKButton.Click += (s, e) =>
            {
                ApplyThemeToSettingManager(CurrentDialogTheme());
                DialogResult = DialogResult.OK;
            };
            AcceptButton = OKButton;
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { themesLabel, themeComboBox, saveThemeButton, manageThemeButton, saveReserveButton, manageReserveButton, OKButton, cancelButton });
        }

        /// <summary>Called by the derived dialog once its controls exist: lists the themes and shows the startup theme.</summary>
        protected void DoExtraContructionStuff()
        {
            if (Manager == null)
                return;
            FillThemeList();
            ITheme startup = GetStartupTheme();
            if (startup != null)
                ShowTheme(startup);
        }

        /// <summary>Marks the shown theme as changed in the dialog.</summary>
        protected void SetThemeModifiedBit()
        {
            if (_themeModified)
                return;
            _themeModified = true;
            if (!Text.EndsWith(ModifiedMark))
                Text += ModifiedMark;
        }

        private void ClearThemeModifiedBit()
        {
            _themeModified = false;
            if (Text.EndsWith(ModifiedMark))
                Text = Text.Substring(0, Text.Length - ModifiedMark.Length);
        }

        /// <summary>Shows the theme in the dialog's controls.</summary>
        protected virtual void ApplyThemeToDialog(ITheme theme)
        {
        }

        /// <summary>Builds a theme from the dialog's controls.</summary>
        protected virtual void GetThemeFromDialog(ref ITheme outTheme)
        {
        }

        /// <summary>The theme the dialog opens with: the settings manager's current theme.</summary>
        public virtual ITheme GetStartupTheme()
        {
            return _settingsManager == null ? null : _settingsManager.CurrentTheme;
        }

        /// <summary>Makes the theme the settings manager's current theme (on OK).</summary>
        public virtual void ApplyThemeToSettingManager(ITheme theme)
        {
            if (_settingsManager != null && theme != null)
                _settingsManager.CurrentTheme = theme;
        }

        private ITheme CurrentDialogTheme()
        {
            ITheme theme = null;
            GetThemeFromDialog(ref theme);
            return theme ?? _shownTheme;
        }

        private void ShowTheme(ITheme theme)
        {
            _shownTheme = theme;
            ApplyThemeToDialog(theme);
            ClearThemeModifiedBit();
        }

        private void FillThemeList()
        {
            themeComboBox.BeginUpdate();
            themeComboBox.Items.Clear();
            foreach (ITheme theme in Manager.Themes.OrderBy(t => t.ThemeName, StringComparer.CurrentCultureIgnoreCase))
                themeComboBox.Items.Add(theme);
            themeComboBox.EndUpdate();
        }

        private void ThemeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ITheme theme = themeComboBox.SelectedItem as ITheme;
            if (theme != null && !ReferenceEquals(theme, _shownTheme))
                ShowTheme(theme);
        }

        /// <summary>Saves the dialog's state as a named theme (replacing one of the same name); a reserve theme is the office's.</summary>
        private void SaveTheme(bool reserve)
        {
            string name = AskName(themeComboBox.Text);
            if (string.IsNullOrWhiteSpace(name))
                return;
            ITheme theme = CurrentDialogTheme();
            if (theme == null)
                return;
            theme.ThemeName = name.Trim();
            if (reserve)
                theme.ThemeType = EThemeType.Reserve;
            Manager.AddOrReplace(theme);
            Manager.Save();
            _shownTheme = theme;
            FillThemeList();
            themeComboBox.SelectedItem = theme;
            ClearThemeModifiedBit();
        }

        /// <summary>Lists the named themes (the reserve ones, or the others) and deletes the ones the user removes.</summary>
        private void ManageThemes(bool reserve)
        {
            using (Form form = new Form { Text = "Manage Themes", ClientSize = new Size(260, 240), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                ListBox list = new ListBox { Bounds = new Rectangle(8, 8, 160, 224), DisplayMember = "ThemeName" };
                list.Items.AddRange(Manager.Themes.Where(t => (t.ThemeType == EThemeType.Reserve) == reserve).Cast<object>().ToArray());
                Button delete = new Button { Text = "&Delete", Bounds = new Rectangle(176, 8, 75, 24) };
                delete.Click += (s, e) =>
                {
                    if (list.SelectedItem != null)
                        list.Items.Remove(list.SelectedItem);
                };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(176, 176, 75, 24) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(176, 208, 75, 24) };
                form.Controls.AddRange(new Control[] { list, delete, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                foreach (ITheme theme in Manager.Themes.Where(t => (t.ThemeType == EThemeType.Reserve) == reserve && !list.Items.Contains(t)))
                    Manager.Remove(theme.ThemeName);
                Manager.Save();
                FillThemeList();
            }
        }

        /// <summary>
        /// Offers to save the shown theme when it was changed in the dialog: Yes saves it (asking its
        /// name), No drops the changes, Cancel keeps the dialog open. Unchanged, it answers No.
        /// </summary>
        protected DialogResult PromptToSave()
        {
            if (!_themeModified)
                return DialogResult.No;
            DialogResult result = MessageBox.Show(this, "Save the changes to this theme?", Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                SaveTheme(_shownTheme != null && _shownTheme.ThemeType == EThemeType.Reserve);
                // Closing the name prompt without a name leaves the changes unsaved; the dialog stays open.
                if (_themeModified)
                    return DialogResult.Cancel;
            }
            return result;
        }

        private string AskName(string proposed)
        {
            using (Form form = new Form { Text = "Save Theme", ClientSize = new Size(300, 80), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                TextBox name = new TextBox { Bounds = new Rectangle(8, 12, 284, 20), Text = proposed };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(136, 46, 75, 24) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(217, 46, 75, 24) };
                form.Controls.AddRange(new Control[] { name, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog(this) == DialogResult.OK ? name.Text : null;
            }
        }
    }
}

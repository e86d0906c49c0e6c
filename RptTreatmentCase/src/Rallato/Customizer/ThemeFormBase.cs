using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Common.Interfaces.Settings;
using Themes = Rallato.SettingsEngine.Themes;

namespace Rallato.Customizer.ThemeManager
{
	/// <summary>
	/// Base of the report option dialogs whose options are themes: a list of the named option
	/// sets at the top, "Save Options..." to keep the dialog's options under a name, and OK, which
	/// hands the dialog's options to the caller (ApplyThemeToSettingManager). The named sets are
	/// kept by a theme manager under the key given to the constructor.
	/// </summary>
	public class ThemeFormBase : Form
	{
		private const string ModifiedMark = " (Modified)";

		protected ComboBox themeComboBox;
		protected Label themesLabel;
		protected Button saveThemeButton;
		protected Button manageThemeButton;
		protected Button OKButton;
		protected Button cancelButton;

		private readonly EThemeManagerFlavor m_flavor;
		private readonly string m_key;
		private Themes.ThemeManager m_manager;
		private bool m_filling;

		/// <summary>Designer use only.</summary>
		public ThemeFormBase() : this("", EThemeManagerFlavor.WhiteTheme, "")
		{
		}

		/// <param name="userName">Not used: the option sets are the office's.</param>
		/// <param name="flavor">Where the named option sets are kept.</param>
		/// <param name="key">The name the option sets are kept under.</param>
		public ThemeFormBase(string userName, EThemeManagerFlavor flavor, string key)
		{
			m_flavor = flavor;
			m_key = key;
			themesLabel = new Label { Name = "themesLabel", AutoSize = true, Location = new Point(8, 8), Text = "&Theme:" };
			themeComboBox = new ComboBox { Name = "themeComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(8, 24), Size = new Size(224, 21), DisplayMember = "ThemeName" };
			saveThemeButton = new Button { Name = "saveThemeButton", Text = "&Save..." };
			manageThemeButton = new Button { Name = "manageThemeButton", Text = "&Manage..." };
			OKButton = new Button { Name = "OKButton", Text = "OK" };
			cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
			themeComboBox.SelectedIndexChanged += ThemeComboBox_SelectedIndexChanged;
			saveThemeButton.Click += (s, e) => SaveTheme();
			OKButton.Click += (s, e) =>
			{
				ApplyThemeToSettingManager(GetThemeFromDialog());
				DialogResult = DialogResult.OK;
			};
			AcceptButton = OKButton;
			CancelButton = cancelButton;
			Controls.AddRange(new Control[] { themesLabel, themeComboBox, saveThemeButton, manageThemeButton, OKButton, cancelButton });
		}

		/// <summary>The dialog's options as a theme.</summary>
		public virtual ITheme GetThemeFromDialog()
		{
			return null;
		}

		/// <summary>Shows the theme's options in the dialog.</summary>
		public virtual void ApplyThemeToDialog(ITheme theme)
		{
		}

		/// <summary>The options the dialog opens with.</summary>
		public virtual ITheme GetStartupTheme()
		{
			return null;
		}

		/// <summary>Takes the options chosen (on OK).</summary>
		public virtual void ApplyThemeToSettingManager(ITheme theme)
		{
		}

		/// <summary>Marks the options shown as changed by the user.</summary>
		protected void SetThemeModifiedBit()
		{
			if (!m_filling && !Text.EndsWith(ModifiedMark))
				Text += ModifiedMark;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ITheme startup = GetStartupTheme();
			if (startup == null)
				return;
			m_manager = new Themes.ThemeManager(m_key, startup.GetType(), m_flavor);
			FillThemeList();
			ShowTheme(startup);
		}

		private void ShowTheme(ITheme theme)
		{
			m_filling = true;
			ApplyThemeToDialog(theme);
			m_filling = false;
			if (Text.EndsWith(ModifiedMark))
				Text = Text.Substring(0, Text.Length - ModifiedMark.Length);
		}

		private void FillThemeList()
		{
			m_filling = true;
			themeComboBox.Items.Clear();
			foreach (ITheme theme in m_manager.Themes)
				themeComboBox.Items.Add(theme);
			m_filling = false;
		}

		private void ThemeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ITheme theme = themeComboBox.SelectedItem as ITheme;
			if (!m_filling && theme != null)
				ShowTheme(theme);
		}

		/// <summary>Keeps the dialog's options under a name the user gives (replacing a set of
		/// that name).</summary>
		private void SaveTheme()
		{
			ITheme theme = GetThemeFromDialog();
			if (theme == null || m_manager == null)
				return;
			using (Form form = new Form { Text = "Save Options", ClientSize = new Size(300, 80), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
			{
				TextBox name = new TextBox { Name = "name", Bounds = new Rectangle(8, 12, 284, 20), Text = themeComboBox.Text };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(136, 46, 75, 24) };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(217, 46, 75, 24) };
				form.Controls.AddRange(new Control[] { name, ok, cancel });
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				if (form.ShowDialog(this) != DialogResult.OK || name.Text.Trim().Length == 0)
					return;
				theme.ThemeName = name.Text.Trim();
			}
			m_manager.AddOrReplace(theme);
			m_manager.Save();
			FillThemeList();
			m_filling = true;
			themeComboBox.SelectedIndex = themeComboBox.FindStringExact(theme.ThemeName);
			m_filling = false;
			ShowTheme(theme);
		}
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Shared.Nondb;
using Rallato.XMLEngine;
using Layout = Rallato.SettingsEngine.InfragisticsLayout;

namespace Rallato.Customizer
{
	/// <summary>Which customization is being saved or applied.</summary>
	public enum ECustomizationType
	{
		/// <summary>The customization kept for a user and a form (Customization.Save/Apply).</summary>
		Startup = 0,
		/// <summary>A layout the user saved under a name.</summary>
		Custom = 1,
		/// <summary>A layout the program comes with: only toolbars and docking are applied.</summary>
		Local = 2
	}

	/// <summary>What a customization is: its type, user and name.</summary>
	public class CustomizationInfo
	{
		public CustomizationInfo(ECustomizationType type, string userId, string name)
		{
			Type = type;
			UserId = userId;
			Name = name;
		}

		public ECustomizationType Type { get; private set; }
		public string UserId { get; private set; }
		public string Name { get; private set; }
	}

	/// <summary>A form or control that keeps its customization with the Customizer.</summary>
	public interface ICustomizable
	{
		bool SkipSave(CustomizationInfo CustInfo);
		object GetSaveSetting(CustomizationInfo CustInfo);
		void ApplyResourceSetting(CustomizationInfo CustInfo, object savedSettings);
	}

	/// <summary>A form whose menu lists the user's saved layouts.</summary>
	public interface ILayoutMananger
	{
		void RefreshMenuItems(string[] layoutNames);
	}

	/// <summary>
	/// Named values of a customization: plain values, form position, size and state, and the
	/// layout of toolbars and dock panes.
	/// </summary>
	[Serializable]
	public class CustomizerCollection
	{
		private readonly Hashtable m_items = new Hashtable();

		/// <summary>An object kept by its XMLEngine form (types that are not serializable).</summary>
		[Serializable]
		private sealed class XmlItem
		{
			public string TypeName;
			public string Xml;
		}

		public void AddItem(string key, object value)
		{
			if (value != null && !value.GetType().IsSerializable && Attribute.IsDefined(value.GetType(), typeof(XMLDocumentAttribute)))
				value = new XmlItem { TypeName = value.GetType().AssemblyQualifiedName, Xml = new XLMGenerator().ToXML(value) };
			m_items[key] = value;
		}

		public object GetItem(string key)
		{
			XmlItem xml = m_items[key] as XmlItem;
			if (xml != null)
			{
				Type type = Type.GetType(xml.TypeName, false);
				return type == null ? null : new XLMGenerator().ToClass(type, xml.Xml);
			}
			return m_items[key];
		}

		/// <summary>
		/// Keeps the state of a dialog control: whether a check box is checked, the choice of an
		/// option set, the selected rows of a list box, the text of an edit box.
		/// </summary>
		public void AddControl(string key, Control c)
		{
			switch (c)
			{
				case UltraCheckEditor check: m_items[key] = check.Checked; break;
				case CheckBox box: m_items[key] = box.Checked; break;
				case UltraOptionSet options: m_items[key] = options.CheckedIndex; break;
				case ListBox list:
					int[] selected = new int[list.SelectedIndices.Count];
					list.SelectedIndices.CopyTo(selected, 0);
					m_items[key] = selected;
					break;
				case null: break;
				default: m_items[key] = c.Text; break;
			}
		}

		/// <summary>Gives the control the state AddControl kept under key; a key not kept leaves it as it is.</summary>
		public void ApplyControl(string key, Control c)
		{
			object value = m_items[key];
			if (value == null || c == null)
				return;
			switch (c)
			{
				case UltraCheckEditor check: if (value is bool) check.Checked = (bool)value; break;
				case CheckBox box: if (value is bool) box.Checked = (bool)value; break;
				case UltraOptionSet options:
					if (value is int && (int)value < options.Items.Count)
						options.CheckedIndex = (int)value;
					break;
				case ListBox list:
					int[] selected = value as int[];
					if (selected == null)
						break;
					list.ClearSelected();
					foreach (int index in selected)
						if (index < list.Items.Count)
							list.SetSelected(index, true);
					break;
				default: if (value is string) c.Text = (string)value; break;
			}
		}

		public void AddFormPosAndSize(string key, Form form)
		{
			m_items[key] = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
		}

		public void ApplyFormPosAndSize(string key, Form form)
		{
			if (!(m_items[key] is Rectangle))
				return;
			Rectangle bounds = (Rectangle)m_items[key];
			if (bounds.Width <= 0 || bounds.Height <= 0)
				return;
			Rectangle area = Screen.GetWorkingArea(bounds);
			if (!area.IntersectsWith(bounds))
				bounds.Location = area.Location;
			form.StartPosition = FormStartPosition.Manual;
			form.Bounds = bounds;
			// A form not shown yet scales itself when it loads; the saved bounds are taken again after.
			EventHandler again = null;
			again = (s, e) => { form.Load -= again; form.Bounds = bounds; };
			if (!form.Visible)
				form.Load += again;
		}

		public void AddFormState(string key, Form form)
		{
			m_items[key] = form.WindowState;
		}

		public void ApplyFormState(string key, Form form)
		{
			if (m_items[key] is FormWindowState && (FormWindowState)m_items[key] != FormWindowState.Minimized)
				form.WindowState = (FormWindowState)m_items[key];
		}

		public void AddUltraToolbarManager(string key, UltraToolbarsManager manager)
		{
			m_items[key] = Layout.SaveToolbars(manager);
		}

		public void ApplyUltraToolbarManager(string key, UltraToolbarsManager manager)
		{
			ApplyUltraToolbarManager(key, manager, true);
		}

		/// <summary>applyToolbarLayout false: the toolbars keep where they are.</summary>
		public void ApplyUltraToolbarManager(string key, UltraToolbarsManager manager, bool applyToolbarLayout)
		{
			if (applyToolbarLayout)
				Layout.ApplyToolbars(manager, m_items[key] as string);
		}

		public void AddUltraDockManager(string key, UltraDockManager manager)
		{
			m_items[key] = Layout.SaveDock(manager);
		}

		public void ApplyUltraDockManager(string key, UltraDockManager manager)
		{
			Layout.ApplyDock(manager, m_items[key] as string);
		}
	}

	/// <summary>
	/// Saves and applies the customization of forms and controls (ICustomizable), one file per
	/// user and name under the user's application data (Pelnero\Customizer\&lt;user&gt;); the
	/// files shared by all users are under "AllUsers".
	/// </summary>
	public static class Customization
	{
		public const string FILE_EXTENSION = ".cat";
		private const string ALL_USERS = "AllUsers";

		/// <summary>The file a customization name of this user is kept in (subFolder may be null).</summary>
		public static string GetCustomFileName(string userId, string subFolder, string name)
		{
			string dir = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Pelnero"), "Customizer");
			dir = Path.Combine(dir, SafeName(String.IsNullOrEmpty(userId) ? ALL_USERS : userId));
			if (!String.IsNullOrEmpty(subFolder))
				dir = Path.Combine(dir, SafeName(subFolder));
			Directory.CreateDirectory(dir);
			return Path.Combine(dir, SafeName(name) + FILE_EXTENSION);
		}

		public static void Save(string userId, ICustomizable target)
		{
			Save(new CustomizationInfo(ECustomizationType.Startup, userId, KeyOf(target)), target, GetCustomFileName(userId, null, KeyOf(target)));
		}

		/// <summary>Applies the user's saved customization of target; false when there is none.</summary>
		public static bool Apply(string userId, ICustomizable target)
		{
			return Apply(new CustomizationInfo(ECustomizationType.Startup, userId, KeyOf(target)), target, GetCustomFileName(userId, null, KeyOf(target)));
		}

		internal static void Save(CustomizationInfo info, ICustomizable target, string fileName)
		{
			if (target.SkipSave(info))
				return;
			object settings = target.GetSaveSetting(info);
			if (settings == null)
				return;
			using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
			{
				new BinaryFormatter().Serialize(fs, settings);
			}
		}

		internal static bool Apply(CustomizationInfo info, ICustomizable target, string fileName)
		{
			object settings = Read(fileName);
			if (settings == null)
				return false;
			target.ApplyResourceSetting(info, settings);
			return true;
		}

		internal static object Read(string fileName)
		{
			if (!File.Exists(fileName))
				return null;
			using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				try
				{
					return new BinaryFormatter().Deserialize(fs);
				}
				catch (SerializationException ex)
				{
					// an unreadable file counts as no customization: the form keeps its defaults
					Console.WriteLine("Customization " + fileName + " not read: " + ex.Message);
					return null;
				}
			}
		}

		private static string KeyOf(ICustomizable target)
		{
			return target.GetType().FullName;
		}

		private static string SafeName(string name)
		{
			foreach (char c in Path.GetInvalidFileNameChars())
				name = name.Replace(c, '_');
			return name;
		}
	}

	/// <summary>
	/// The layouts of a module's main form: the startup layout (the layout the form opens with),
	/// layouts the user saves under a name (listed in the form's menu), and the layouts the
	/// program comes with (from the ExePath Layouts folder, else the form as it was built).
	/// </summary>
	public class LayoutManager
	{
		public const string STARTUP_LAYOUT = "Startup";

		private readonly Form m_form;
		private readonly ICustomizable m_customizable;
		private readonly string m_userId;
		private readonly string m_module;
		private readonly string[] m_reservedNames;
		private object m_systemDefault;

		public LayoutManager(Form form, string userId, string moduleName, string[] reservedLayoutNames)
		{
			m_form = form;
			m_customizable = form as ICustomizable;
			if (m_customizable == null)
				throw new ArgumentException("The form keeps no customization.", "form");
			m_userId = userId ?? "";
			m_module = moduleName;
			m_reservedNames = reservedLayoutNames ?? new string[0];
		}

		private string LayoutFile(string name)
		{
			return Customization.GetCustomFileName(m_userId, m_module, name);
		}

		/// <summary>The names of the layouts the user saved, in name order.</summary>
		public string[] CustomLayoutNames
		{
			get
			{
				List<string> names = new List<string>();
				foreach (string file in Directory.GetFiles(Path.GetDirectoryName(LayoutFile(STARTUP_LAYOUT)), "*" + Customization.FILE_EXTENSION))
				{
					string name = Path.GetFileNameWithoutExtension(file);
					if (name != STARTUP_LAYOUT)
						names.Add(name);
				}
				names.Sort(StringComparer.CurrentCultureIgnoreCase);
				return names.ToArray();
			}
		}

		/// <summary>Applies the user's startup layout (and lists the saved layouts in the menu).</summary>
		public void ApplyStarupLayout()
		{
			CaptureSystemDefault();
			Customization.Apply(new CustomizationInfo(ECustomizationType.Startup, m_userId, STARTUP_LAYOUT), m_customizable, LayoutFile(STARTUP_LAYOUT));
			RefreshMenu();
		}

		public void SaveAsStartupLayout()
		{
			Customization.Save(new CustomizationInfo(ECustomizationType.Startup, m_userId, STARTUP_LAYOUT), m_customizable, LayoutFile(STARTUP_LAYOUT));
		}

		/// <summary>Applies a layout the user saved under this name.</summary>
		public void ApplyLayout(string userId, string layoutName, ECustomizationType type, bool refreshMenu)
		{
			Customization.Apply(new CustomizationInfo(type, userId, layoutName), m_customizable,
				Customization.GetCustomFileName(userId, m_module, layoutName));
			if (refreshMenu)
				RefreshMenu();
		}

		/// <summary>
		/// Applies a layout the program comes with: the file of that name in the ExePath Layouts
		/// folder, else the form as it was built.
		/// </summary>
		public void ApplyDefaultLayout(string layoutName)
		{
			CaptureSystemDefault();
			CustomizationInfo info = new CustomizationInfo(ECustomizationType.Local, "", layoutName);
			string shipped = Path.Combine(Path.Combine(Path.Combine(RegFuncs.GetPelneroExePath(), "Layouts"), m_module), layoutName + Customization.FILE_EXTENSION);
			if (!Customization.Apply(info, m_customizable, shipped) && m_systemDefault != null)
				m_customizable.ApplyResourceSetting(info, m_systemDefault);
		}

		/// <summary>Asks for a name and saves the current layout under it.</summary>
		public void SaveAsNewLayout()
		{
			string name = LayoutNameDialog.Ask(m_form, "Save Current Layout", "Layout name:");
			if (String.IsNullOrEmpty(name))
				return;
			foreach (string reserved in m_reservedNames)
			{
				if (String.Equals(reserved, name, StringComparison.CurrentCultureIgnoreCase) || name == STARTUP_LAYOUT)
				{
					MessageBox.Show(m_form, "\"" + name + "\" is the name of a layout that comes with the program.", "Save Current Layout");
					return;
				}
			}
			Customization.Save(new CustomizationInfo(ECustomizationType.Custom, m_userId, name), m_customizable, LayoutFile(name));
			RefreshMenu();
		}

		/// <summary>Lets the user delete saved layouts.</summary>
		public void ManageCustomLayouts()
		{
			foreach (string name in LayoutNameDialog.PickToDelete(m_form, CustomLayoutNames))
				File.Delete(LayoutFile(name));
			RefreshMenu();
		}

		private void CaptureSystemDefault()
		{
			if (m_systemDefault == null)
				m_systemDefault = m_customizable.GetSaveSetting(new CustomizationInfo(ECustomizationType.Local, "", "System"));
		}

		private void RefreshMenu()
		{
			ILayoutMananger menu = m_form as ILayoutMananger;
			if (menu != null)
				menu.RefreshMenuItems(CustomLayoutNames);
		}
	}

	/// <summary>The small dialogs of the layout manager.</summary>
	internal static class LayoutNameDialog
	{
		public static string Ask(IWin32Window owner, string title, string prompt)
		{
			using (Form form = NewDialog(title))
			{
				Label label = new Label { Text = prompt, Left = 10, Top = 12, AutoSize = true };
				TextBox text = new TextBox { Left = 10, Top = 32, Width = 260 };
				form.Controls.Add(label);
				form.Controls.Add(text);
				AddButtons(form, 64);
				return form.ShowDialog(owner) == DialogResult.OK ? text.Text.Trim() : null;
			}
		}

		public static string[] PickToDelete(IWin32Window owner, string[] names)
		{
			using (Form form = NewDialog("Manage Layouts"))
			{
				CheckedListBox list = new CheckedListBox { Left = 10, Top = 10, Width = 260, Height = 140 };
				list.Items.AddRange(names);
				form.Controls.Add(list);
				AddButtons(form, 160);
				((Button)form.AcceptButton).Text = "Delete";
				if (form.ShowDialog(owner) != DialogResult.OK)
					return new string[0];
				List<string> picked = new List<string>();
				foreach (object item in list.CheckedItems)
					picked.Add((string)item);
				return picked.ToArray();
			}
		}

		private static Form NewDialog(string title)
		{
			return new Form
			{
				Text = title,
				FormBorderStyle = FormBorderStyle.FixedDialog,
				MaximizeBox = false,
				MinimizeBox = false,
				ShowInTaskbar = false,
				StartPosition = FormStartPosition.CenterParent,
				ClientSize = new Size(280, 100)
			};
		}

		private static void AddButtons(Form form, int top)
		{
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 110, Top = top, Width = 75 };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 195, Top = top, Width = 75 };
			form.Controls.Add(ok);
			form.Controls.Add(cancel);
			form.AcceptButton = ok;
			form.CancelButton = cancel;
			form.ClientSize = new Size(280, top + 34);
		}
	}
}

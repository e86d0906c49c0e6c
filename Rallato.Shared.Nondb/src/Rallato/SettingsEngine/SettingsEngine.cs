using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Rallato.SettingsEngine
{
	/// <summary>Where a settings file is kept (SettingsEngine.GetSettingFileName).</summary>
	public enum ESettingFileType
	{
		/// <summary>The current user's settings folder.</summary>
		User = 0,
		UserSpecific = User,
		OwnSettingsFile = User,
		/// <summary>Form layouts, in the user's settings folder under Forms.</summary>
		Form = 1,
		/// <summary>Shared by every user of the machine.</summary>
		MACHINE = 2,
		/// <summary>The user's local application data.</summary>
		localAppData = 3,
		/// <summary>Written to the temp folder and to the user's folder; read from the user's folder.</summary>
		FileInTempAndCurrentUser = 4
	}

	/// <summary>What a settings file is being applied from.</summary>
	public class SettingInfo
	{
		public SettingInfo(string name, ESettingFileType type, string fileName)
		{
			Name = name;
			ECustType = type;
			FileName = fileName;
		}

		public string Name { get; private set; }
		public ESettingFileType ECustType { get; private set; }
		public string FileName { get; private set; }
	}

	/// <summary>A form or control whose state is kept in a settings file.</summary>
	public interface ISettingEngineAware
	{
		SettingsArray GetSaveSettings();
		void ApplySavedSettings(SettingInfo info, SettingsArray settings);
	}

	/// <summary>
	/// Saves a form's or control's settings (GetSaveSettings) to its settings file and applies
	/// them back (ApplySavedSettings). The files live under the user's (or the machine's)
	/// application data, in Pelnero\Settings.
	/// </summary>
	public static class SettingsEngine
	{
		public const string FILE_EXTENSION = ".rset";

		public static void GenerateSettingFile(ISettingEngineAware target, string name)
		{
			GenerateSettingFile(target, name, ESettingFileType.User, "");
		}

		public static void GenerateSettingFile(ISettingEngineAware target, string name, ESettingFileType type)
		{
			GenerateSettingFile(target, name, type, "");
		}

		public static void GenerateSettingFile(ISettingEngineAware target, string name, ESettingFileType type, string subName)
		{
			SettingsArray settings = target.GetSaveSettings();
			if (settings == null)
				return;
			Save(settings, GetSettingFileName(name, type, subName));
			if (type == ESettingFileType.FileInTempAndCurrentUser)
				Save(settings, Path.Combine(Path.GetTempPath(), FileName(name, subName)));
		}

		/// <summary>Applies the settings file to target; false when there is no file yet.</summary>
		public static bool ApplySettingFile(ISettingEngineAware target, string name)
		{
			return ApplySettingFile(target, name, ESettingFileType.User, "");
		}

		public static bool ApplySettingFile(ISettingEngineAware target, string name, ESettingFileType type)
		{
			return ApplySettingFile(target, name, type, "");
		}

		public static bool ApplySettingFile(ISettingEngineAware target, string name, ESettingFileType type, string subName)
		{
			string fileName = GetSettingFileName(name, type, subName);
			SettingsArray settings = Load(fileName);
			if (settings == null)
				return false;
			target.ApplySavedSettings(new SettingInfo(name, type, fileName), settings);
			return true;
		}

		/// <summary>The file a setting of this name and type is kept in.</summary>
		public static string GetSettingFileName(string name, ESettingFileType type, string subName)
		{
			Environment.SpecialFolder root;
			string folder = "Settings";
			switch (type)
			{
				case ESettingFileType.MACHINE: root = Environment.SpecialFolder.CommonApplicationData; break;
				case ESettingFileType.localAppData: root = Environment.SpecialFolder.LocalApplicationData; break;
				case ESettingFileType.Form: root = Environment.SpecialFolder.ApplicationData; folder = Path.Combine("Settings", "Forms"); break;
				default: root = Environment.SpecialFolder.ApplicationData; break;
			}
			string dir = Path.Combine(Path.Combine(Environment.GetFolderPath(root), "Pelnero"), folder);
			Directory.CreateDirectory(dir);
			return Path.Combine(dir, FileName(name, subName));
		}

		private static string FileName(string name, string subName)
		{
			string file = String.IsNullOrEmpty(subName) ? name : name + "_" + subName;
			foreach (char c in Path.GetInvalidFileNameChars())
				file = file.Replace(c, '_');
			return file + FILE_EXTENSION;
		}

		internal static void Save(SettingsArray settings, string fileName)
		{
			using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
			{
				new BinaryFormatter().Serialize(fs, settings);
			}
		}

		internal static SettingsArray Load(string fileName)
		{
			if (!File.Exists(fileName))
				return null;
			using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Binder = new SettingsBinder();
				try
				{
					return formatter.Deserialize(fs) as SettingsArray;
				}
				catch (SerializationException)
				{
					// an unreadable file counts as no file: the defaults stay
					return null;
				}
			}
		}

		/// <summary>
		/// Settings files hold settings arrays and plain values (framework types, drawing types,
		/// enums); nothing else is created from a file.
		/// </summary>
		private sealed class SettingsBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				string simpleName = new System.Reflection.AssemblyName(assemblyName).Name;
				if (simpleName == typeof(object).Assembly.GetName().Name
					|| simpleName == typeof(Point).Assembly.GetName().Name
					|| simpleName == typeof(SettingsArray).Assembly.GetName().Name
					|| simpleName == typeof(FormWindowState).Assembly.GetName().Name)
					return null;
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				if (type != null && type.IsEnum)
					return null;
				throw new SerializationException("Unexpected type in a settings file: " + typeName);
			}
		}
	}

	/// <summary>
	/// The settings of one form or control: named values (AddItem/GetItem) and the position,
	/// size and state of forms and controls.
	/// </summary>
	[Serializable]
	public class SettingsArray
	{
		private const string FORM_BOUNDS = "~FormBounds";
		private const string FORM_STATE = "~FormState";
		private const string CONTROL_STATE = "~Control.";

		private readonly Dictionary<string, object> m_items = new Dictionary<string, object>();

		/// <summary>Keeps value under key. persistOnly: kept even when the value is null.</summary>
		public void AddItem(string key, object value, bool persistOnly)
		{
			if (value == null && !persistOnly)
				m_items.Remove(key);
			else
				m_items[key] = value;
		}

		public bool ContainsItem(string key)
		{
			return m_items.ContainsKey(key);
		}

		public object GetItem(string key)
		{
			object value;
			return m_items.TryGetValue(key, out value) ? value : null;
		}

		/// <summary>The value under key, or the default of T when there is none.</summary>
		public T GetItem<T>(string key)
		{
			T value;
			TryGetItem(key, out value);
			return value;
		}

		public bool TryGetItem<T>(string key, out T value)
		{
			object item;
			if (m_items.TryGetValue(key, out item) && item is T)
			{
				value = (T)item;
				return true;
			}
			value = default(T);
			return false;
		}

		/// <summary>Keeps the form's position and size (and its window state).</summary>
		public void AddFormInfo(Form form, bool savePositionAndSize)
		{
			AddFormInfo(form, savePositionAndSize, true);
		}

		public void AddFormInfo(Form form, bool savePositionAndSize, bool saveWindowState)
		{
			if (savePositionAndSize)
			{
				Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
				m_items[FORM_BOUNDS + form.Name] = bounds;
			}
			if (saveWindowState)
				m_items[FORM_STATE + form.Name] = form.WindowState;
		}

		/// <summary>Puts the form back where AddFormInfo found it (kept on a screen).</summary>
		public void ApplyFormInfo(Form form)
		{
			Rectangle bounds;
			if (TryGetItem(FORM_BOUNDS + form.Name, out bounds) && bounds.Width > 0 && bounds.Height > 0)
			{
				Rectangle area = Screen.GetWorkingArea(bounds);
				if (!area.IntersectsWith(bounds))
					bounds.Location = area.Location;
				form.StartPosition = FormStartPosition.Manual;
				form.Bounds = bounds;
			}
			FormWindowState state;
			if (TryGetItem(FORM_STATE + form.Name, out state) && state != FormWindowState.Minimized)
				form.WindowState = state;
		}

		/// <summary>Keeps the value of a check box, radio button, up-down or text control.</summary>
		public void AddControlState(Control control)
		{
			m_items[CONTROL_STATE + control.Name] = ControlValue(control);
		}

		public void ApplyControlState(Control control)
		{
			object value;
			if (!m_items.TryGetValue(CONTROL_STATE + control.Name, out value) || value == null)
				return;
			if (control is CheckBox)
				((CheckBox)control).Checked = (bool)value;
			else if (control is RadioButton)
				((RadioButton)control).Checked = (bool)value;
			else if (control is NumericUpDown)
				((NumericUpDown)control).Value = (decimal)value;
			else
				control.Text = (string)value;
		}

		private static object ControlValue(Control control)
		{
			if (control is CheckBox)
				return ((CheckBox)control).Checked;
			if (control is RadioButton)
				return ((RadioButton)control).Checked;
			if (control is NumericUpDown)
				return ((NumericUpDown)control).Value;
			return control.Text;
		}
	}
}

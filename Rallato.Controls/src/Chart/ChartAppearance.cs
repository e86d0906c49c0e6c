using System;
using System.Drawing;
using Rallato.Common.Mouth;
using Rallato.Shared.Nondb;

namespace Rallato.Shared.Settings.Chart
{
	public delegate void ChartAppearanceChangedHandler(ChartAppearanceEventArgs e);

	/// <summary>
	/// Says which appearance settings changed.
	/// </summary>
	public class ChartAppearanceEventArgs : EventArgs
	{
		/// <summary>
		/// Each value is its own bit, so a handler can test one with (flags &amp; X) != 0. Set
		/// raises one event per changed property, carrying only that property's bit.
		/// </summary>
		[Flags]
		public enum Flags
		{
			None = 0,
			UseColorsInProgressNotes = 0x1,
			TreatmentPlanColor = 0x2,
			CompletedWorkColor = 0x4,
			ExistingWorkColor = 0x8,
			ExistingOtherWorkColor = 0x10,
			ConditionColor = 0x20,
			ClinicalNotesColor = 0x40,
			ExamsColor = 0x80,
			SelectionColor = 0x100,
			InnerColor = 0x200,
			GingivaColor = 0x400,
			NumberColor = 0x800,
			TeethSet = 0x1000,
			BackgroundStyle = 0x2000,
			ShowGingivaLines = 0x4000,
			LandRLegends = 0x8000,
			TxPlanStatuses = 0x10000
		}

		public Flags flags;

		public ChartAppearanceEventArgs(Flags flags)
		{
			this.flags = flags;
		}
	}

	/// <summary>
	/// The chart colours and display choices shared by the chart engines, the progress notes and
	/// the chart reports. Each value is kept in the user's settings (section "Chart", value named
	/// as the property) and read once; setting a value writes it back and raises AppearanceChanged
	/// when it differs.
	/// </summary>
	public static class ChartAppearance
	{
		private const string SECTION = "Chart";

		// Defaults are those of the default display theme.
		private static bool m_useColorsInProgressNotes = ReadBool("UseColorsInProgressNotes", false);
		/// <summary>
		/// Static initializers run in order the first time the class is used. Each reads its value
		/// from the store once, so later outside changes to the store are not picked up.
		/// </summary>
		private static Color m_treatmentPlanColor = ReadColor("TreatmentPlanColor", Color.Red);
		private static Color m_completedWorkColor = ReadColor("CompletedWorkColor", Color.Blue);
		private static Color m_existingWorkColor = ReadColor("ExistingWorkColor", Color.DodgerBlue);
		private static Color m_existingOtherWorkColor = ReadColor("ExistingOtherWorkColor", Color.Green);
		private static Color m_conditionColor = ReadColor("ConditionColor", Color.Black);
		private static Color m_clinicalNotesColor = ReadColor("ClinicalNotesColor", Color.Black);
		private static Color m_examsColor = ReadColor("ExamsColor", Color.Black);
		private static Color m_selectionColor = ReadColor("SelectionColor", Color.RoyalBlue);
		private static Color m_innerColor = ReadColor("InnerColor", Color.FromArgb(255, 11, 23, 64));
		private static Color m_gingivaColor = ReadColor("GingivaColor", Color.FromArgb(255, 38, 59, 135));
		private static Color m_numberColor = ReadColor("NumberColor", Color.FromArgb(255, 75, 174, 235));
		/// <summary>
		/// A stored number outside the enum's named values is cast through unchanged.
		/// </summary>
		private static EToothSets m_teethSet = (EToothSets)ReadInt("TeethSet", (int)EToothSets.Shaded);
		private static EBackgroundStyle m_backgroundStyle = (EBackgroundStyle)ReadInt("BackgroundStyle", (int)EBackgroundStyle.Gradient);
		private static bool m_showGingivaLines = ReadBool("ShowGingivaLines", true);
		private static bool m_landRLegends = ReadBool("LandRLegends", false);

		/// <summary>
		/// This is a static event, so a handler stays referenced until it is removed.
		/// </summary>
		public static event ChartAppearanceChangedHandler AppearanceChanged;

		public static bool UseColorsInProgressNotes
		{
			get { return m_useColorsInProgressNotes; }
			set { Set(ref m_useColorsInProgressNotes, value, "UseColorsInProgressNotes", ChartAppearanceEventArgs.Flags.UseColorsInProgressNotes); }
		}

		public static Color TreatmentPlanColor
		{
			get { return m_treatmentPlanColor; }
			set { Set(ref m_treatmentPlanColor, value, "TreatmentPlanColor", ChartAppearanceEventArgs.Flags.TreatmentPlanColor); }
		}

		public static Color CompletedWorkColor
		{
			get { return m_completedWorkColor; }
			set { Set(ref m_completedWorkColor, value, "CompletedWorkColor", ChartAppearanceEventArgs.Flags.CompletedWorkColor); }
		}

		public static Color ExistingWorkColor
		{
			get { return m_existingWorkColor; }
			set { Set(ref m_existingWorkColor, value, "ExistingWorkColor", ChartAppearanceEventArgs.Flags.ExistingWorkColor); }
		}

		public static Color ExistingOtherWorkColor
		{
			get { return m_existingOtherWorkColor; }
			set { Set(ref m_existingOtherWorkColor, value, "ExistingOtherWorkColor", ChartAppearanceEventArgs.Flags.ExistingOtherWorkColor); }
		}

		public static Color ConditionColor
		{
			get { return m_conditionColor; }
			set { Set(ref m_conditionColor, value, "ConditionColor", ChartAppearanceEventArgs.Flags.ConditionColor); }
		}

		public static Color ClinicalNotesColor
		{
			get { return m_clinicalNotesColor; }
			set { Set(ref m_clinicalNotesColor, value, "ClinicalNotesColor", ChartAppearanceEventArgs.Flags.ClinicalNotesColor); }
		}

		public static Color ExamsColor
		{
			get { return m_examsColor; }
			set { Set(ref m_examsColor, value, "ExamsColor", ChartAppearanceEventArgs.Flags.ExamsColor); }
		}

		public static Color SelectionColor
		{
			get { return m_selectionColor; }
			set { Set(ref m_selectionColor, value, "SelectionColor", ChartAppearanceEventArgs.Flags.SelectionColor); }
		}

		/// <summary>The chart background.</summary>
		public static Color InnerColor
		{
			get { return m_innerColor; }
			set { Set(ref m_innerColor, value, "InnerColor", ChartAppearanceEventArgs.Flags.InnerColor); }
		}

		public static Color GingivaColor
		{
			get { return m_gingivaColor; }
			set { Set(ref m_gingivaColor, value, "GingivaColor", ChartAppearanceEventArgs.Flags.GingivaColor); }
		}

		public static Color NumberColor
		{
			get { return m_numberColor; }
			set { Set(ref m_numberColor, value, "NumberColor", ChartAppearanceEventArgs.Flags.NumberColor); }
		}

		public static EToothSets TeethSet
		{
			get { return m_teethSet; }
			set { Set(ref m_teethSet, value, "TeethSet", ChartAppearanceEventArgs.Flags.TeethSet); }
		}

		public static EBackgroundStyle BackgroundStyle
		{
			get { return m_backgroundStyle; }
			set { Set(ref m_backgroundStyle, value, "BackgroundStyle", ChartAppearanceEventArgs.Flags.BackgroundStyle); }
		}

		public static bool ShowGingivaLines
		{
			get { return m_showGingivaLines; }
			set { Set(ref m_showGingivaLines, value, "ShowGingivaLines", ChartAppearanceEventArgs.Flags.ShowGingivaLines); }
		}

		/// <summary>Whether the chart shows the patient's Left and Right.</summary>
		public static bool LandRLegends
		{
			get { return m_landRLegends; }
			set { Set(ref m_landRLegends, value, "LandRLegends", ChartAppearanceEventArgs.Flags.LandRLegends); }
		}

		/// <summary>
		/// The practice's tooth numbering, from the general setting IntlToothNum (0: universal).
		/// </summary>
		public static EToothNumberingSystem NumberSystem
		{
			get
			{
				// This is read from the store on every get rather than cached. Any non-zero value
				// means International; an unreadable setting gives 0, which is Universal.
				return ReadInt("IntlToothNum", 0, "General") == 0 ? EToothNumberingSystem.Universal : EToothNumberingSystem.International;
			}
		}

		/// <summary>
		/// Writes and notifies only on a real change. The field is assigned before the write, so if
		/// the write throws, the new value stays in memory and no event is raised.
		/// </summary>
		private static void Set<T>(ref T field, T value, string name, ChartAppearanceEventArgs.Flags flag)
		{
			// Color equality also compares names. The fields hold unnamed colours from FromArgb,
			// so assigning Color.Red over a stored red counts as a change and is written again.
			if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(field, value))
				return;
			field = value;
			object stored = value;
			// The stored text must be something ReadInt can parse back. A colour is kept as its
			// signed ARGB (opaque white is -1, since alpha 255 sets the sign bit), an enum as its
			// int, and a bool as "1" or "0".
			if (value is Color)
				stored = ((Color)stored).ToArgb().ToString();
			else if (value is Enum)
				stored = Convert.ToInt32(value).ToString();
			else if (value is bool)
				stored = ((bool)stored) ? "1" : "0";
			RegFuncs.WriteAppSettings(SECTION, name, stored);
			if (AppearanceChanged != null)
				AppearanceChanged(new ChartAppearanceEventArgs(flag));
		}

		/// <summary>
		/// The section defaults to "Chart"; NumberSystem reads from "General".
		/// </summary>
		private static int ReadInt(string name, int defaultValue, string section = SECTION)
		{
			// A setting that cannot be read (no settings store on this machine) keeps its default.
			try
			{
				int value;
				// Text that is not a whole number falls back to the default.
				if (int.TryParse(RegFuncs.GetAppSettingsString(section, name, defaultValue.ToString()), out value))
					return value;
			}
			catch (Exception)
			{
			}
			return defaultValue;
		}

		private static bool ReadBool(string name, bool defaultValue)
		{
			// Any non-zero stored number reads as true.
			return ReadInt(name, defaultValue ? 1 : 0) != 0;
		}

		private static Color ReadColor(string name, Color defaultValue)
		{
			// The alpha comes from the stored bits, and the colour returned is never a named one.
			return Color.FromArgb(ReadInt(name, defaultValue.ToArgb()));
		}
	}
}

/*
 * Holds one process-wide set of periodontal chart display settings in static fields, backed by an
 * injected IAppSettings store: colors, background style, tooth set, warning thresholds, exam
 * values, tooth numbering and print folder. SetAppSettings must run first, because every getter
 * and setter goes through that store. The first getter call runs LoadSettings, which reads every
 * key once, using the field initializers as fallbacks, and then marks the set as loaded. Each
 * setter acts only when the new value differs: it saves the value to the store at once and then
 * raises AppearanceChanged with a flag naming what changed.
 */
using System;
using System.Drawing;

using Rallato.Perio.Common;

namespace Rallato.Perio.GUISettings
{
    //Event Handling for PerioColor and PerioBackgroundStyle 

	public class PerioAppearanceEventArgs:System.EventArgs    
    {
      /// <summary>
      /// Flag identifying the changed setting. The constructor sets it once, and handlers read it
      /// to decide what to refresh.
      /// </summary>
      public EChangedSettingsFlag flags;
      public PerioAppearanceEventArgs(EChangedSettingsFlag newFlags)
      {
        flags = newFlags;
      }
    }

    //Using static members because there should only ever be one set of these
	public class PerioAppearance
	{
		/// <summary>
		/// Section name for the Display keys below. NumberSystem is stored under the
		/// "GENERAL"/"General" section and PrintDirectory under "Print" instead.
		/// </summary>
		private const string PERIOKEY = "Perio";
        /// <summary>
        /// Key names are backslash paths inside the section. Each non-color setter redeclares its
        /// own key as a local constant with the same text, so renaming a key means changing both
        /// the class constant and the setter's copy, or loads and saves will use different keys.
        /// </summary>
        private const string PROBING_DEPTH_RECTANGLE_COLOR = @"Display\ProbingDepthRectangleColor";
        private const string GINGIVAL_MARGIN_LINE_COLOR = @"Display\GingivalMarginLineColor";
        private const string CLINICAL_ATTACHMENT_LEVEL_LINE_COLOR = @"Display\ClinicalAttachmentLevelLineColor";
        private const string MUCOGINGIVAL_JUNCTION_LINE_COLOR = @"Display\MucogingivalJunctionLineColor";
		private const string BORDER_COLOR = @"Display\BorderColor";
        private const string EXAM_1_COLOR = @"Display\Exam1Color";
        private const string EXAM_2_COLOR = @"Display\Exam2Color";
        private const string EXAM_3_COLOR = @"Display\Exam3Color";
        private const string EXAM_4_COLOR = @"Display\Exam4Color";
        private const string EXAM_5_COLOR = @"Display\Exam5Color";
        private const string INNER_COLOR = @"Display\InnerColor";
		private const string GINGIVA_COLOR = @"Display\GingivaColor";
		private const string SELECTION_COLOR = @"Display\SelectionColor";
		private const string NUMBER_COLOR = @"Display\NumberColor";
        private const string PAINT_TYPE_COLOR = @"Display\PaintTypeColor";
        private const string RED_FLAG_LIMIT_RECTANGLE_COLOR = @"Display\RedFlagLimitRectangleColor";
		private const string GINGIVAL_LINES_LINE_COLOR = @"Display\GingivalLinesLineColor";
		private const string BACKGROUND_STYLE = @"Display\BackgroundStyle";
		private const string SHOW_GINGIVALINES = @"Display\ShowGingivaLines";
		private const string SHOW_LANDR_LEGEND = @"Display\showLandRLegend";
		private const string TOOTH_SET = @"Display\View3dTeeth";		
		private const string ROOT_DIRECTION = @"Display\RootDirection";
		private const string SELECTED_PAINT_TYPES = @"Display\SelectedPaintTypes";
		private const string USE_PROBE_DEPTH_WARNING = @"Display\UseProbeDepthWarning";
		private const string PROBE_DEPTH_WARNING = @"Display\ProbeDepthWarning";
		private const string USE_CLINICAL_ATTACHMENT_LEVEL_WARNING = @"Display\UseClinicalAttachmentLevelWarning";
		private const string CLINICAL_ATTACHMENT_LEVEL_WARNING = @"Display\ClinicalAttachmentLevelWarning";
		private const string SHOW_ALL_RED_FLAG = @"Display\ShowAllRedFlag";
		private const string SELECTED_SHOW_MEASUREMENTS = @"Display\SelectedShowMeasurements";
		private const string EXAM_COMPARISON = @"Display\ExamComparison";
		private const string EXAM_HISTORY = @"Display\ExamHistory";
		private const string TOOTH_NSYSTEM = "IntlToothNum";
		private const string PRINT_DIRECTORY = @"Print\PrintDirectory";

        //new interface for app settings
        private static IAppSettings m_AppSettings = null;

        /// <summary>
        /// Private and empty. All state and members are static, so code outside this class never
        /// creates an instance.
        /// </summary>
        private PerioAppearance()
        {
        }

        /// <summary>
        /// Injects the application settings used to load and save the appearance.
        /// </summary>
        /// <param name="anAppSettings"></param>
        public static void SetAppSettings( IAppSettings anAppSettings )
        {
            // Only stores the reference and loads nothing. Loading happens lazily on the first
            // getter, so replacing the store after that first read does not refresh the cached
            // values.
            m_AppSettings = anAppSettings;
        }


        //instance variables that exist to be read from and responded to for events
        private static bool m_hasLoadedSettings = false;

        // for colors

        /// <summary> Probing depth coloring for display</summary>
        private static Color m_ProbingDepthRectangleColor = Color.FromArgb(0, 255, 0);
        /// <summary>
        /// instance variable for colored line to represent gingival margin
        /// </summary>
        private static Color m_GingivalMarginLineColor = Color.FromArgb(255, 70, 70);

        ///<summary>
        ///instance variable for colored line to represent clinical attachment level
        ///</summary>
        private static Color m_ClinicalAttachmentLevelLineColor = Color.FromArgb(255, 219, 37);


        ///<summary>
        ///instance variable for colored line to represent mucogingival junction
        ///</summary>
        private static Color m_MucogingivalJunctionLineColor = Color.FromArgb(75, 174, 235);

        /// <summary>
        /// Border Color
        /// </summary>
        private static Color m_BorderColor = Color.FromArgb(255, 255, 255);

        /// <summary>
        /// Exam 1 color
        /// </summary>
        private static Color m_Exam1Color = Color.FromArgb(75, 174, 253);

        /// <summary>
        /// Exam 2 color
        /// </summary>
        private static Color m_Exam2Color = Color.FromArgb(105, 46, 153);

        /// <summary>
        /// Exam 3 color
        /// </summary>
        private static Color m_Exam3Color = Color.FromArgb(255, 218, 32);

        /// <summary>
        /// Exam 4 color
        /// </summary>
        private static Color m_Exam4Color = Color.FromArgb(16, 177, 1);

        /// <summary>
        /// Exam 5 color
        /// </summary>
        private static Color m_Exam5Color = Color.FromArgb(16, 177, 2);

        /// <summary>
        /// Inner color
        /// </summary>
        private static Color m_innerColor = Color.FromArgb(11, 23, 64);

        /// <summary>
        /// Gingiva color
        /// </summary>
        private static Color m_gingivaColor = Color.FromArgb(38, 59, 135);

        /// <summary>
        /// Selection color
        /// </summary>
        private static Color m_selectionColor = Color.RoyalBlue;

        /// <summary>
        /// Number color
        /// </summary>
        private static Color m_numberColor = Color.FromArgb(75, 174, 235);

        ///<summary>
        ///instance variable for Paint Type bigger blue dot
        ///</summary>
        private static Color m_PaintTypeColor = Color.Blue;


        /// <summary>
        /// instance variable for colored line to represent red flag limit rectangle
        /// </summary>
        private static Color m_RedFlagLimitRectangleColor = Color.FromArgb(255, 0, 0);

        ///<summary>
        ///instance variable for colored line to represent gingival lines
        ///</summary>
        private static Color m_GingivalLinesLineColor = Color.FromArgb(0, 0, 0);


        // for backgroundstyle

        private static EBackgroundStyle m_ebackgroundStyle = EBackgroundStyle.eDentalOffice;

        // for teeth view

        private static bool m_showGingivaLines = true;

        // for LandR
        private static bool m_LandRLegend = true;

        /// <summary>
        /// Default tooth set until LoadSettings reads Display\View3dTeeth. It is stored as the
        /// enum's int value and cast back on load.
        /// </summary>
        private static EToothSets m_eTeethSet = EToothSets.eAdult;

        //instance variable for radiogrpah direction 
        private static bool m_RootDirection = false;

        /// <summary>
        /// SelectedPaintTypes and SelectedShowMeasurements are loaded from the store by LoadSettings;
        /// these initialisers are the defaults when a key is missing.
        /// </summary>
        private static int m_SelectedPaintTypes = 0;

        /// <summary>
        /// Off by default. This switch and the threshold below have separate keys, flags and
        /// setters, so turning the warning off leaves its stored number unchanged.
        /// </summary>
        private static bool m_UseProbeDepthWarning = false;

        private static int m_ProbeDepthWarning = 4;

        /// <summary>
        /// Same split as the probe depth pair: a switch kept apart from its threshold value.
        /// </summary>
        private static bool m_UseClinicalAttachmentLevelWarning = false;

        /// <summary>
        /// LoadSettings passes the literal 5 as its fallback, which matches this initializer.
        /// </summary>
        private static int m_ClinicalAttachmentLevelWarning = 5;

        /// <summary>
        /// True by default, and replaced from Display\ShowAllRedFlag on the first load.
        /// </summary>
        private static bool m_ShowAllRedFlag = true;

        /// <summary>
        /// ExamComparison and ExamHistory are likewise loaded by LoadSettings.
        /// </summary>
        private static int m_ExamComparison = 4;

        /// <summary>
        /// Defaults to 4, like m_ExamComparison, until a stored value replaces it.
        /// </summary>
        private static int m_ExamHistory = 4;

        /// <summary>
        /// Defaults to 255 when Display\SelectedShowMeasurements is missing. The class stores,
        /// compares and returns the int as it is, with no range check.
        /// </summary>
        private static int m_SelectedShowMeasurements = 255;



        /// <summary>
        /// Does not call auto-saving setter, so should only be called on first load
        /// </summary>
        /// <param name="reloadit"></param>
        private static void LoadSettings(bool reloadit)
		{
			// The non-short-circuit | evaluates both operands. The block runs when nothing has
			// been loaded yet or a reload is requested. Each read passes the field's current value
			// as its fallback, so on a forced reload a key missing from the store keeps the
			// in-memory value instead of going back to the initializer.
			if (!m_hasLoadedSettings | reloadit)
			{
                // Colors go through GetSettingColor, which decodes the stored text. A malformed
                // ARGB entry throws there and stops the load before the loaded flag is set.
                m_ProbingDepthRectangleColor = GetSettingColor(PROBING_DEPTH_RECTANGLE_COLOR, m_ProbingDepthRectangleColor);
				m_GingivalMarginLineColor = GetSettingColor(GINGIVAL_MARGIN_LINE_COLOR, m_GingivalMarginLineColor);
                m_ClinicalAttachmentLevelLineColor = GetSettingColor(CLINICAL_ATTACHMENT_LEVEL_LINE_COLOR, m_ClinicalAttachmentLevelLineColor);
                m_MucogingivalJunctionLineColor = GetSettingColor(MUCOGINGIVAL_JUNCTION_LINE_COLOR, m_MucogingivalJunctionLineColor);
				m_BorderColor = GetSettingColor(BORDER_COLOR, m_BorderColor);
                m_Exam1Color = GetSettingColor(EXAM_1_COLOR, m_Exam1Color);
                m_Exam2Color = GetSettingColor(EXAM_2_COLOR, m_Exam2Color);
                m_Exam3Color = GetSettingColor(EXAM_3_COLOR, m_Exam3Color);
                m_Exam4Color = GetSettingColor(EXAM_4_COLOR, m_Exam4Color);
                m_Exam5Color = GetSettingColor(EXAM_5_COLOR, m_Exam5Color);
                m_innerColor = GetSettingColor(INNER_COLOR, m_innerColor);
				m_gingivaColor = GetSettingColor(GINGIVA_COLOR, m_gingivaColor);
				m_selectionColor = GetSettingColor(SELECTION_COLOR, m_selectionColor);
				m_numberColor = GetSettingColor(NUMBER_COLOR, m_numberColor);
                m_PaintTypeColor = GetSettingColor(PAINT_TYPE_COLOR, m_PaintTypeColor);
                m_RedFlagLimitRectangleColor = GetSettingColor(RED_FLAG_LIMIT_RECTANGLE_COLOR, m_RedFlagLimitRectangleColor);
				m_GingivalLinesLineColor = GetSettingColor(GINGIVAL_LINES_LINE_COLOR, m_GingivalLinesLineColor);
				// Enums are stored as ints and cast back without a check, so a stored int that
				// matches no named member still becomes a value of that enum type.
				m_ebackgroundStyle = (EBackgroundStyle)m_AppSettings.GetAppSettingsInt(PERIOKEY, BACKGROUND_STYLE, (int)m_ebackgroundStyle);
				m_showGingivaLines = m_AppSettings.GetAppSettingsBool(PERIOKEY, SHOW_GINGIVALINES, m_showGingivaLines);
				m_LandRLegend = m_AppSettings.GetAppSettingsBool(PERIOKEY, SHOW_LANDR_LEGEND, m_LandRLegend);
				m_eTeethSet = (EToothSets)m_AppSettings.GetAppSettingsInt(PERIOKEY, TOOTH_SET , (int)m_eTeethSet);
				m_RootDirection = m_AppSettings.GetAppSettingsBool(PERIOKEY, ROOT_DIRECTION, m_RootDirection);
				m_UseProbeDepthWarning = m_AppSettings.GetAppSettingsBool(PERIOKEY, USE_PROBE_DEPTH_WARNING, m_UseProbeDepthWarning);
				// The fallback here is the literal 5, not the field's value, so with no stored key
				// this setting loads as 5.
				m_ProbeDepthWarning = m_AppSettings.GetAppSettingsInt(PERIOKEY, PROBE_DEPTH_WARNING, 5);
				m_UseClinicalAttachmentLevelWarning = m_AppSettings.GetAppSettingsBool(PERIOKEY, USE_CLINICAL_ATTACHMENT_LEVEL_WARNING, m_UseClinicalAttachmentLevelWarning);
				m_ClinicalAttachmentLevelWarning = m_AppSettings.GetAppSettingsInt(PERIOKEY, CLINICAL_ATTACHMENT_LEVEL_WARNING, 5);
				m_ShowAllRedFlag = m_AppSettings.GetAppSettingsBool(PERIOKEY, SHOW_ALL_RED_FLAG, m_ShowAllRedFlag);
				// The int settings are taken as stored, with no bounds applied on load.
				m_SelectedPaintTypes = m_AppSettings.GetAppSettingsInt(PERIOKEY, SELECTED_PAINT_TYPES, m_SelectedPaintTypes);
				m_SelectedShowMeasurements = m_AppSettings.GetAppSettingsInt(PERIOKEY, SELECTED_SHOW_MEASUREMENTS, m_SelectedShowMeasurements);
				m_ExamComparison = m_AppSettings.GetAppSettingsInt(PERIOKEY, EXAM_COMPARISON, m_ExamComparison);
				m_ExamHistory = m_AppSettings.GetAppSettingsInt(PERIOKEY, EXAM_HISTORY, m_ExamHistory);
				// Tooth numbering is read from the "GENERAL" section under a key without the
				// Display prefix. Its field has no initializer, so a missing key leaves the enum's
				// default value.
				m_eNumberSystem = (UIToothNumberingSystem)m_AppSettings.GetAppSettingsInt("GENERAL", TOOTH_NSYSTEM, (int)m_eNumberSystem);
				// String.Empty is passed as the fallback, so after the first load the getter
				// returns an empty string, not the field's initial null, when no directory was
				// saved.
				m_PrintDirectory = m_AppSettings.GetAppSettingsString("Print", PRINT_DIRECTORY, String.Empty);

				// Set only after every read has succeeded. If any read throws, the flag stays
				// false and the next getter retries the full load from the start.
				m_hasLoadedSettings = true;
			}
		}

		/// <summary>
		/// Reads a color stored as text. Named colors are saved by name; all others are saved as
		/// "ARGB:" followed by the signed 32-bit value in decimal. The default is encoded the same
		/// way, so the store's fallback parses like a saved entry. Example: the probing depth
		/// default FromArgb(0, 255, 0) is not named and encodes as "ARGB:-16711936" (0xFF00FF00 as
		/// a signed int), while Color.RoyalBlue encodes as "RoyalBlue".
		/// </summary>
		private static Color GetSettingColor(string valueKey, Color defaultColor)
		{
            //the getter 
			const string PERIOKEY = "Perio";

			Color settingColor;
            string defaultColorString;

            // Colors built with FromArgb are never named, even when their channels match a known
            // color. Only values such as Color.RoyalBlue or Color.Blue take this branch.
            if (defaultColor.IsNamedColor)
            {
                defaultColorString = String.Copy(defaultColor.Name);
            }
            else
            {
                defaultColorString = String.Format("ARGB:{0}", defaultColor.ToArgb());
            }

            // When the key is absent the store hands back the encoded default, and it is decoded
            // exactly like a saved value.
            string colorString = m_AppSettings.GetAppSettingsString(PERIOKEY, valueKey, defaultColorString);
            // The length check needs at least one character after the prefix, so "ARGB:" alone
            // falls through to FromName. The prefix match is case-sensitive.
            if (colorString.Length > 5 && colorString.Substring(0, 5) == "ARGB:")
            {
                // Parses the signed value in base 10. For example, "-16711936" gives back alpha
                // 255, red 0, green 255 and blue 0. Text that is not a valid Int32 makes
                // Convert.ToInt32 throw.
                settingColor = Color.FromArgb(Convert.ToInt32(colorString.Substring(5), 10));
            }
            else
            {
                // Any text without the prefix is treated as a color name.
                settingColor = Color.FromName(colorString);
            }
            return settingColor;
		}

        /// <summary>
        /// Changes the color specified
        /// </summary>
        /// <param name="destColor">Desitination color.</param>
        /// <param name="sourceColor">Source color.</param>
        /// <param name="valueKey">Destination value key.</param>
        /// <param name="flag">Flag for what color is being changed</param>
        private static void ApplyColorSetting(ref Color destColor, Color sourceColor, string valueKey, EChangedSettingsFlag flag)
        {
            const string PERIOKEY = "Perio";

            // Color equality also compares how the color was built, so a named color and an ARGB
            // color with the same channels count as different and still cause a write and an
            // event. An equal value returns without writing or notifying.
            if (destColor != sourceColor)
            {
                string sourceColorString;
                if (sourceColor.IsNamedColor)
                {
                    sourceColorString = String.Copy(sourceColor.Name);
                }
                else
                {
                    // Uses the same encoding as GetSettingColor, so whatever is written here
                    // decodes back to a color with the same channels.
                    sourceColorString = String.Format("ARGB:{0}", sourceColor.ToArgb());
                }
                // The field is updated before the write and the event, so handlers that read the
                // property see the new color. Setters never call LoadSettings. If a set comes
                // before the first get, the comparison above uses the initializer, and the later
                // load reads back whatever the store then holds.
                destColor = sourceColor;
                m_AppSettings.WriteAppSettingsString(PERIOKEY, valueKey, sourceColorString);
                // Raised synchronously after the store write. Each color property passes its own
                // flag, except the five exam colors, which all pass eExamColor, so a handler
                // cannot tell from the flag alone which exam color changed.
                OnAppearanceChanged(new PerioAppearanceEventArgs(flag));
            }
        }

        #region PerioColor Setters and Getters

        //calls custom setter to change the color and write to the registry
        public static Color ProbingDepthRectangleColor
        {
            get
            {
                // Every getter first calls LoadSettings(false). The first such call loads the
                // whole set, and later calls do nothing.
                LoadSettings(false);
                return m_ProbingDepthRectangleColor;
            }
            set
            {
                ApplyColorSetting(ref m_ProbingDepthRectangleColor, value, PROBING_DEPTH_RECTANGLE_COLOR, EChangedSettingsFlag.eProbingDepthRectangleColor);
            }
        }

        //calls custom setter to change the color and write to the registry
        public static Color GingivalMarginLineColor
        {
            get
            {
                LoadSettings(false);
                return m_GingivalMarginLineColor;
            }
            set
            {
                ApplyColorSetting(ref m_GingivalMarginLineColor, value, GINGIVAL_MARGIN_LINE_COLOR, EChangedSettingsFlag.eGingivalMarginLineColor);
            }
        }
        //calls custom setter to change the color and write to the registry
        public static Color ClinicalAttachmentLevelLineColor
        {
            get
            {
                LoadSettings(false);
                return m_ClinicalAttachmentLevelLineColor;
            }
            set
            {
                ApplyColorSetting(ref m_ClinicalAttachmentLevelLineColor, value, CLINICAL_ATTACHMENT_LEVEL_LINE_COLOR, EChangedSettingsFlag.eClinicalAttachmentLevelLineColor);
            }
        }
        //calls custom setter to change the color and write to the registry
        public static Color MucogingivalJunctionLineColor
        {
            get
            {
                LoadSettings(false);
                return m_MucogingivalJunctionLineColor;
            }
            set
            {
                ApplyColorSetting(ref m_MucogingivalJunctionLineColor, value, MUCOGINGIVAL_JUNCTION_LINE_COLOR, EChangedSettingsFlag.eMucogingivalJunctionLineColor);
            }
        }
        //calls custom setter to change the color and write to the registry
        public static Color BorderColor
        {
            get
            {
                LoadSettings(false);
                return m_BorderColor;
            }
            set
            {
                ApplyColorSetting(ref m_BorderColor, value, BORDER_COLOR, EChangedSettingsFlag.eBorderColor);
            }
        }
        //calls custom setter to change the color and write to the registry
        public static Color Exam1Color
        {
            get
            {
                LoadSettings(false);
                return m_Exam1Color;
            }
            set
            {
                ApplyColorSetting(ref m_Exam1Color, value, EXAM_1_COLOR, EChangedSettingsFlag.eExamColor);
            }
        }

        //calls custom setter to change the color and write to the registry
        public static Color Exam2Color
        {
            get
            {
                LoadSettings(false);
                return m_Exam2Color;
            }
            set
            {
                ApplyColorSetting(ref m_Exam2Color, value, EXAM_2_COLOR, EChangedSettingsFlag.eExamColor);
            }
        }
        
        //calls custom setter to change the color and write to the registry
        public static Color Exam3Color
        {
            get
            {
                LoadSettings(false);
                return m_Exam3Color;
            }
            set
            {
                ApplyColorSetting(ref m_Exam3Color, value, EXAM_3_COLOR, EChangedSettingsFlag.eExamColor);
            }
        }

        //calls custom setter to change the color and write to the registry
        public static Color Exam4Color
        {
            get
            {
                LoadSettings(false);
                return m_Exam4Color;
            }
            set
            {
                ApplyColorSetting(ref m_Exam4Color, value, EXAM_4_COLOR, EChangedSettingsFlag.eExamColor);
            }
        }

        //calls custom setter to change the color and write to the registry
        public static Color Exam5Color
        {
            get
            {
                LoadSettings(false);
                return m_Exam5Color;
            }
            set
            {
                ApplyColorSetting(ref m_Exam5Color, value, EXAM_5_COLOR, EChangedSettingsFlag.eExamColor);
            }
        }
        
        //calls custom setter to change the color and write to the registry
        public static Color InnerColor
        {
            get
            {
                LoadSettings(false);
                return m_innerColor;
            }
            set
            {
                ApplyColorSetting(ref m_innerColor, value, INNER_COLOR, EChangedSettingsFlag.eInnerColor);
            }
        }

        //calls custom setter to change the color and write to the registry
        public static Color GingivaColor
        {
            get
            {
                LoadSettings(false);
                return m_gingivaColor;
            }
            set
            {
                ApplyColorSetting(ref m_gingivaColor, value, GINGIVA_COLOR, EChangedSettingsFlag.eGingivaColor);
            }
        }

        //calls custom setter to change the color and write to the registry
        public static Color SelectionColor
        {
            get
            {
                LoadSettings(false);
                return m_selectionColor;
            }
            set
            {
                ApplyColorSetting(ref m_selectionColor, value, SELECTION_COLOR, EChangedSettingsFlag.eSelectionColor);
            }
        }

        //calls custom setter to change the color and write to the registry
        public static Color NumberColor
        {
            get
            {
                LoadSettings(false);
                return m_numberColor;
            }
            set
            {
                ApplyColorSetting(ref m_numberColor, value, NUMBER_COLOR, EChangedSettingsFlag.eNumberColor);
            }
        }

		//calls custom setter to change
		public static Color PaintTypesColor
		{
			get
            {
				LoadSettings(false);
				return m_PaintTypeColor;
			}
            set
            {
                ApplyColorSetting(ref m_PaintTypeColor, value, PAINT_TYPE_COLOR, EChangedSettingsFlag.ePaintTypesColor);
            }
		}

        //calls custom setter to change the color and write to the registry
        public static Color GingivalLinesLineColor
        {
            get
            {
                LoadSettings(false);
                return m_GingivalLinesLineColor;
            }
            set
            {
                ApplyColorSetting(ref m_GingivalLinesLineColor, value, GINGIVAL_LINES_LINE_COLOR, EChangedSettingsFlag.eGingivalLinesLineColor);
            }
        }
        //calls custom setter to change the color and write to the registry
        public static Color RedFlagLimitRectangleColor
        {
            get
            {
                LoadSettings(false);
                return m_RedFlagLimitRectangleColor;
            }
            set
            {
                ApplyColorSetting(ref m_RedFlagLimitRectangleColor, value, RED_FLAG_LIMIT_RECTANGLE_COLOR, EChangedSettingsFlag.eRedFlagLimitRectangleColor);
            }
        }
        #endregion

        #region Background Style Getters and Setters

		//Custom setter fires PerioAppearanceChange if different from previous value and saves it to the registry
		public static EBackgroundStyle BackgroundStyle
		{
			get 
			{
				LoadSettings(false);
				return m_ebackgroundStyle;
			
			}
			set
			{
                const string PERIOKEY = "Perio";
                const string BACKGROUND_STYLE = @"Display\BackgroundStyle";
                // The non-color setters compare directly, save to the store first, then update the
                // field, and only then raise the event, so handlers also see the new value.
                if (m_ebackgroundStyle != value)
				{
                    // Written as the enum's int, matching the cast in LoadSettings.
                    m_AppSettings.WriteAppSettingsInt(PERIOKEY, BACKGROUND_STYLE, (int)value);
					m_ebackgroundStyle = value;
					// This setter reports eColorPref rather than a background-specific flag.
					OnAppearanceChanged(new PerioAppearanceEventArgs(EChangedSettingsFlag.eColorPref));
				}
			}
		}

        #endregion

        #region Teeth View Getters and Setters

		public static bool ShowGingivaLines
		{
			get
			{
				LoadSettings(false);
				return m_showGingivaLines;
			}
			set
			{
				const string PERIOKEY = "Perio";
				const string SHOW_GINGIVALINES = @"Display\ShowGingivaLines";
				if (m_showGingivaLines != value)
				{
                    m_AppSettings.WriteAppSettingsBool(PERIOKEY, SHOW_GINGIVALINES, value);
					m_showGingivaLines = value;
					OnAppearanceChanged(new PerioAppearanceEventArgs(EChangedSettingsFlag.eShowGingivaLines));
				}
			}
		}
        #endregion

        #region LandR Getters and Setters

		public static bool LandRLegends
		{
			get
			{
				LoadSettings(false);
				return m_LandRLegend;
			}
			set
			{
				const string PERIOKEY = "Perio";
				const string SHOW_LANDR_LEGEND = @"Display\showLandRLegend";
				if (m_LandRLegend != value)
				{
                    m_AppSettings.WriteAppSettingsBool(PERIOKEY, SHOW_LANDR_LEGEND, value);
					m_LandRLegend = value;
					OnAppearanceChanged(new PerioAppearanceEventArgs(EChangedSettingsFlag.eLandRLegend));
				}
			}
		}
        #endregion

        #region TeethSet Getters and Setters

		public static EToothSets TeethSet
		{
			get
			{
				LoadSettings(false);
				return m_eTeethSet;

			}
			set
			{
				const string PERIOKEY = "Perio";
				const string TOOTH_SET = @"Display\View3dTeeth";
				if (m_eTeethSet != value)
				{
                    m_AppSettings.WriteAppSettingsInt(PERIOKEY, TOOTH_SET, (int)value);
					m_eTeethSet = value;
					OnAppearanceChanged(new PerioAppearanceEventArgs(EChangedSettingsFlag.eTeethSet));
				}
			}
		}

#endregion

        #region RootDirection Getters and Setters

		public static bool RootDirection
		{
			get
			{
				LoadSettings(false);
				return m_RootDirection;
			}
			set
			{
				const string PERIOKEY = "Perio";
				const string ROOT_DIRECTION = @"Display\RootDirection";
				if (m_RootDirection != value)
				{
                    m_AppSettings.WriteAppSettingsBool(PERIOKEY, ROOT_DIRECTION, value);
					m_RootDirection = value;
					OnAppearanceChanged(new PerioAppearanceEventArgs(EChangedSettingsFlag.eRootDirection));
				}
			}
		}
        #endregion

        #region SelectedPaintType Getters and Setters

		public static int SelectedPaintTypes
		{
			get
            {
				LoadSettings(false);
				return m_SelectedPaintTypes;
			}
			set
            {
				const string PERIOKEY = "Perio";
				const string SELECTED_PAINT_TYPES = @"Display\SelectedPaintTypes";
				// No range check: any int is saved and broadcast as given.
				if (m_SelectedPaintTypes != value)
                {
                    m_AppSettings.WriteAppSettingsInt(PERIOKEY, SELECTED_PAINT_TYPES, value);
					m_SelectedPaintTypes = value;
					OnAppearanceChanged(new PerioAppearanceEventArgs(EChangedSettingsFlag.eSelectedPaintTypes));
				}
			}
		}
        #endregion

        #region UseProbeDepthWarning Setters and Getters

		public static bool UseProbeDepthWarning
		{
			get
			{
				LoadSettings(false);
				return m_UseProbeDepthWarning;
			}
			set
			{
				const string PERIOKEY = "Perio";
				const string USE_PROBE_DEPTH_WARNING = @"Display\UseProbeDepthWarning";
				if (m_UseProbeDepthWarning != value)
				{
                    m_AppSettings.WriteAppSettingsBool(PERIOKEY, USE_PROBE_DEPTH_WARNING, value);
					m_UseProbeDepthWarning = value;
					OnAppearanceChanged(new PerioAppearanceEventArgs(EChangedSettingsFlag.eSelectedUseProbeDepthWarning));
				}
			}
		}
        #endregion

        #region ProbeDepthWarning Setters and Getters

		public static int probeDepthWarning
		{
			get
            {
				LoadSettings(false);
				return m_ProbeDepthWarning;
			}
			set
            {
				const string PERIOKEY = "Perio";
				const string PROBE_DEPTH_WARNING = @"Display\ProbeDepthWarning";
				// Any int is accepted, including zero or a negative number. Only a change from the
				// current value writes and notifies.
				if (m_ProbeDepthWarning != value)
                {
                    m_AppSettings.WriteAppSettingsInt(PERIOKEY, PROBE_DEPTH_WARNING, value);
					m_ProbeDepthWarning = value;
					OnAppearanceChanged(new PerioAppearanceEventArgs(EChangedSettingsFlag.eSelectedProbeDepthWarning));
				}
			}
		}
        #endregion

        #region UseClinicalAttachmentLevelWarning Setters and Getters

        public static bool UseClinicalAttachmentLevelWarning
		{
			get
			{
				LoadSettings(false);
				return m_UseClinicalAttachmentLevelWarning;
			}
			set
			{
				const string PERIOKEY = "Perio";
				const string USE_CLINICAL_ATTACHMENT_LEVEL_WARNING = @"Display\UseClinicalAttachmentLevelWarning";
				if (m_UseClinicalAttachmentLevelWarning != value)
				{
                    m_AppSettings.WriteAppSettingsBool(PERIOKEY, USE_CLINICAL_ATTACHMENT_LEVEL_WARNING, value);
					m_UseClinicalAttachmentLevelWarning = value;
					OnAppearanceChanged(new PerioAppearanceEventArgs(EChangedSettingsFlag.eSelectedUseClinicalAttachmentLevelWarning));
				}
			}
		}
        #endregion

        #region ClinicalAttachmentLevelWarning Setters and Getters

		public static int ClinicalAttachmentLevelWarning
		{
			get
			{
				LoadSettings(false);
				return m_ClinicalAttachmentLevelWarning;
			}
			set
			{
				const string PERIOKEY = "Perio";
				const string CLINICAL_ATTACHMENT_LEVEL_WARNING = @"Display\ClinicalAttachmentLevelWarning";
				if (m_ClinicalAttachmentLevelWarning != value)
				{
                    m_AppSettings.WriteAppSettingsInt(PERIOKEY, CLINICAL_ATTACHMENT_LEVEL_WARNING, value);
					m_ClinicalAttachmentLevelWarning = value;
					OnAppearanceChanged(new PerioAppearanceEventArgs(EChangedSettingsFlag.eSelectedClinicalAttachmentLevelWarning));
				}
			}
		}
        #endregion

        #region ShowAllRedFlag Setters and Getters

		public static bool ShowAllRedFlag
		{
			get
			{
				LoadSettings(false);
				return m_ShowAllRedFlag;
			}
			set
			{
				const string PERIOKEY = "Perio";
				const string SHOW_ALL_RED_FLAG = @"Display\ShowAllRedFlag";
				if (m_ShowAllRedFlag != value)
				{
                    m_AppSettings.WriteAppSettingsBool(PERIOKEY, SHOW_ALL_RED_FLAG, value);
					m_ShowAllRedFlag = value;
					OnAppearanceChanged(new PerioAppearanceEventArgs(EChangedSettingsFlag.eSelectedShowAllRedFlag));
				}
			}
		}
        #endregion

        #region ExamComparison Setters and Getters

		public static int ExamComparison
		{
			get
			{
				LoadSettings(false);
				return m_ExamComparison;
			}
			set
			{
				const string PERIOKEY = "Perio";
				const string EXAM_COMPARISON = @"Display\ExamComparison";
				if (m_ExamComparison != value)
				{
                    // Any int is stored, and the class places no bounds on this value.
                    m_AppSettings.WriteAppSettingsInt(PERIOKEY, EXAM_COMPARISON, value);
					m_ExamComparison = value;
					OnAppearanceChanged(new PerioAppearanceEventArgs(EChangedSettingsFlag.eSelectedExamComparison));
				}
			}
		}
        #endregion

        #region ExamHistory Setters and Getters

		public static int ExamHistory
		{
			get
			{
				LoadSettings(false);
				return m_ExamHistory;
			}
			set
			{
				const string PERIOKEY = "Perio";
				const string EXAM_HISTORY = @"Display\ExamHistory";
				if (m_ExamHistory != value)
				{
                    m_AppSettings.WriteAppSettingsInt(PERIOKEY, EXAM_HISTORY, value);
					m_ExamHistory = value;
					OnAppearanceChanged(new PerioAppearanceEventArgs(EChangedSettingsFlag.eSelectedExamHistory));
				}
			}
		}
        #endregion

        #region SelectedShowMeasurements Setters and Getters

		public static int SelectedShowMeasurements
		{
			get
			{
				LoadSettings(false);
				return m_SelectedShowMeasurements;
			}
			set
			{
				const string PERIOKEY = "Perio";
				const string SELECTED_SHOW_MEASUREMENTS = @"Display\SelectedShowMeasurements";
				if (m_SelectedShowMeasurements != value)
				{
                    m_AppSettings.WriteAppSettingsInt(PERIOKEY, SELECTED_SHOW_MEASUREMENTS, value);
					m_SelectedShowMeasurements = value;
					OnAppearanceChanged(new PerioAppearanceEventArgs(EChangedSettingsFlag.eSelectedShowMeasurements));
				}
			}
		}
        #endregion

        #region NumberSystem Setters and Getters

		private static UIToothNumberingSystem m_eNumberSystem;
		public static UIToothNumberingSystem NumberSystem
		{
			get
			{
				LoadSettings(false);
				return m_eNumberSystem;
			}
			set
			{
				const string TOOTH_NSYSTEM = "IntlToothNum";
				// Before the first get, m_eNumberSystem still holds its enum default, so assigning
				// that same value here writes nothing to the store.
				if (m_eNumberSystem != value)
				{
					// Note we use "General", not "GENERAL" this is fine for settings engine.
                    m_AppSettings.WriteAppSettingsInt("General", TOOTH_NSYSTEM, (int)value);
					m_eNumberSystem = value;
					OnAppearanceChanged(new PerioAppearanceEventArgs(EChangedSettingsFlag.eNumberSystem));
				}
			}
		}
        #endregion

        #region PrintDirectory Setters and Getters

		private static String m_PrintDirectory;
		public static String PrintDirectory
		{
			get
			{
				LoadSettings(false);
				return m_PrintDirectory;
			}
			set
			{
				const string PRINT_DIRECTORY = @"Print\PrintDirectory";
				// String inequality compares by value, so assigning an equal string does not
				// write. The value is saved under section "Print", where LoadSettings reads it.
				if (m_PrintDirectory != value)
				{
                    m_AppSettings.WriteAppSettingsString("Print", PRINT_DIRECTORY, value);
					m_PrintDirectory = value;
					OnAppearanceChanged(new PerioAppearanceEventArgs(EChangedSettingsFlag.ePrintDirectory));
				}
			}
		}
        #endregion

        #region Event Handling

		/// <summary>
		/// Custom accessors forward subscriptions to the private static delegate. Because the
		/// delegate is static, a subscriber stays referenced until it unsubscribes.
		/// </summary>
		public static event PerioAppearanceEventHandler AppearanceChanged
		{
			add{PerioAppearance.onAppearanceChanged += value;}
			remove{PerioAppearance.onAppearanceChanged -= value;}
		}

        //handler for appearance changed
		private static PerioAppearanceEventHandler onAppearanceChanged;

        //method to fire event
		protected static void OnAppearanceChanged(PerioAppearanceEventArgs e)
		{
			// Handlers run synchronously on the setter's calling thread, in subscription order. A
			// handler that throws surfaces from the setter after the new value has already been
			// saved.
			if (onAppearanceChanged != null)
			{
				onAppearanceChanged(e);
			}
		}
        #endregion



    }
}

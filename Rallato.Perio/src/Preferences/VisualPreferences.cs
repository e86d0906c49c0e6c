/*
 * Holds one theme's visual settings for the perio charts: display toggles, probing-depth and
 * clinical-attachment red-flag limits, a paint-type bitmask, tooth style and theme name. It also
 * holds three sub-preference objects, for data entry, graphical chart and exam comparison, that
 * own every colour. The constructor builds those three objects and sets the defaults, and each
 * serialised property carries an XML node name under the "VisualPref" document tag. SetColor and
 * GetColor route a ColorPreference value to one property of one sub-object, and GetToothNum turns
 * an internal tooth number into display text through a fixed table.
 */
using System;
using System.Drawing;
using Rallato.Perio.Common;
using Rallato.XMLEngine;
using Rallato.Common.Interfaces.Settings;

namespace Rallato.Perio.Preferences
{

    /// <summary>
    /// Used to capture the different types of visual preferences used in the program.
    /// </summary>
    [Serializable] 
    [XMLDocument("VisualPref")]
    public class VisualPreferences : IVisualPreferences, ITheme
    {
        #region Private Variables
        /// <summary>
        /// Starts false from both its default and the constructor, and is stored under the
        /// "TeethDirection" node.
        /// </summary>
        private bool m_TeethPointSameDirection;

        /// <summary>
        /// Holds the enum's default value only until the constructor sets Style1.
        /// </summary>
        private EToothSets m_ToothStyle;
        /// <summary>
        /// The constructor never assigns this, so it stays null until AppSettings is set, and no
        /// other member of the class reads it.
        /// </summary>
        private IAppSettings m_AppSettings;

        /// <summary>
        /// These three objects hold every colour that SetColor and GetColor reach; if one is
        /// replaced by null through its property, every colour call for that group throws a
        /// NullReferenceException.
        /// </summary>
        private IExamComparisonPreferences examComparisonPref;
        private IGraphicalChartPreferences graphicalChartPref;
        private IDataEntryPreferences dataEntryPref;

        /// <summary>
        /// The constructor writes PerioOnly again through ThemeType, so this initializer and that
        /// call agree.
        /// </summary>
        private EThemeType m_eType = EThemeType.PerioOnly;
        private string m_ThemeName = string.Empty;

        private bool m_GradientOnBackground = true;
        private bool m_ShowGingivaLines = true;
        private bool m_ShowLeftRightLegend = true;

        /// <summary>
        /// Each red-flag limit has its own on/off flag, and turning a flag off leaves the matching
        /// limit value stored as it was.
        /// </summary>
        private bool m_HasProbingDepthRedFlagLimit = true;
        private bool m_ShowEntireMeasurementInRedFlagColor = true;
        private bool m_HasClinicalAttachmentLevelRedFlagLimit = true;

        /// <summary>
        /// One bit per PaintType; the 23 low bits start set, so each paint type in that range is
        /// shown until it is turned off.
        /// </summary>
        public int m_PaintTypes = 0x7fffff;
        /// <summary>
        /// The only constructor replaces the 5 here, and the 6 below, with 4, so a new instance
        /// never exposes these initial values.
        /// </summary>
        private int m_ProbingDepthRedFlagLimit = 5;
        private int m_ClinicalAttachmentLevelRedFlagLimit = 6;

        /// <summary>
        /// Maps internal tooth numbers 1 to 32 to international numbers. Position 0 is only
        /// padding, so 1 gives 18, 8 gives 11, 9 gives 21 and 32 gives 48.
        /// </summary>
        readonly byte[] _internationalToothNumbers = new byte[] { 0,
																18,17,16,
																15,14,13,12,
																11,21,22,23,
																24,25,26,27,
																28,38,37,36,
																35,34,33,32,
																31,41,42,43,
																44,45,46,47,
																48};
        #endregion
        /// <summary>
        /// The constructor overrides several field initializers. The gradient becomes false, both
        /// red-flag limits become 4, and the entire-measurement red-flag colouring becomes false.
        /// </summary>
        public VisualPreferences()
        {
            // Built first so that SetColor and GetColor have a target on a newly built instance.
            examComparisonPref = new ExamComparisonPreferences();
            graphicalChartPref = new GraphicalChartPreferences();
            dataEntryPref = new DataEntryPreferences();

            m_PaintTypes = 0x7fffff;
            m_GradientOnBackground = false;
            m_ShowGingivaLines = true;
            m_ShowLeftRightLegend = true;
            m_ToothStyle = EToothSets.Style1;
            m_TeethPointSameDirection = false;
            m_HasProbingDepthRedFlagLimit = true;
            m_ProbingDepthRedFlagLimit = 4;
            m_ShowEntireMeasurementInRedFlagColor = false;
            m_HasClinicalAttachmentLevelRedFlagLimit = true;
            m_ClinicalAttachmentLevelRedFlagLimit = 4;
            m_ThemeName = "Blue Haven - Contrast [Default]";
            // Goes through the property, whose setter only writes m_eType, so the effect is the
            // same as assigning the field.
            ThemeType = EThemeType.PerioOnly;
        }

        /// <summary>
        /// Changes only the bits of the given flag. Example: with PaintTypes 0x7fffff, clearing a
        /// flag worth 0x4 leaves 0x7ffffb.
        /// </summary>
        public void SetShowPaintType(PaintType whichPaintType, bool showIt)
        {
            // Setting a flag that is already on, or clearing one already off, leaves the mask as
            // it was. Turning the 0x4 flag back on from 0x7ffffb gives 0x7fffff again. Flags above
            // the 23 low bits start off and must be switched on here or through PaintTypes.
            if (showIt)
                m_PaintTypes |= (int) whichPaintType;
            else
                m_PaintTypes &= ~(int) whichPaintType;

        }

        /// <summary>
        /// No range check is made, so zero or a negative limit is stored as given.
        /// </summary>
        [XMLSingleNodeAttribute("PDRedFlagLimit")]
        public int ProbingDepthRedFlagLimit
        {
            get
            {
                return this.m_ProbingDepthRedFlagLimit;
            }
            set
            {
                m_ProbingDepthRedFlagLimit = value;
            }
        }

        /// <summary>
        /// The node name "showGingivalLines" differs from the property name; the attribute string,
        /// not the property name, is what names the stored node.
        /// </summary>
        [XMLSingleNodeAttribute("showGingivalLines")]
        public bool ShowGingivaLines
        {
            get
            {
                return this.m_ShowGingivaLines;
            }
            set
            {
                this.m_ShowGingivaLines = value;
            }
        }

        [XMLSingleNodeAttribute("showLRLegend")]
        public bool ShowLeftRightLegend
        {
            get
            {
                return this.m_ShowLeftRightLegend;
            }
            set
            {
                this.m_ShowLeftRightLegend = value;
            }
        }

        /// <summary>
        /// A new instance holds false here, because the constructor overrides the field's true
        /// initializer.
        /// </summary>
        [XMLSingleNodeAttribute("useGradient")]
        public bool GradientOnBackground
        {
            get
            {
                return this.m_GradientOnBackground;
            }
            set
            {
                this.m_GradientOnBackground = value;
            }
        }


        /// <summary>
        /// Any EToothSets value is accepted; a new instance holds Style1.
        /// </summary>
        [XMLSingleNodeAttribute("toothStyle")]
        public EToothSets ToothStyle
        {
            get
            {
                return this.m_ToothStyle;
            }
            set
            {
                this.m_ToothStyle = value;
            }
        }

        #region ECPREFERENCE
        /// <summary>
        /// Stored without a range check, so any int, including zero or a negative value, is kept as
        /// given.
        /// </summary>
        [XMLSingleNodeAttribute("CALRedFlag")]
        public int ClinicalAttachmentLevelRedFlagLimit
        {
            get { return this.m_ClinicalAttachmentLevelRedFlagLimit; }
            set { m_ClinicalAttachmentLevelRedFlagLimit = value; }
        }


        /// <summary>
        /// Turning this off keeps ClinicalAttachmentLevelRedFlagLimit unchanged, so switching it
        /// back on restores the earlier limit.
        /// </summary>
        [XMLSingleNodeAttribute("useCALRedFlag")]
        public bool HasClinicalAttachmentLevelRedFlagLimit
        {
            get { return m_HasClinicalAttachmentLevelRedFlagLimit; }
            set { m_HasClinicalAttachmentLevelRedFlagLimit = value; }
        }

        /// <summary>
        /// Independent of ProbingDepthRedFlagLimit in the same way: the limit survives while this
        /// flag is off.
        /// </summary>
        [XMLSingleNodeAttribute("usePDRedFlag")]
        public bool HasProbingDepthRedFlagLimit
        {
            get
            {
                return this.m_HasProbingDepthRedFlagLimit;
            }
            set
            {
                this.m_HasProbingDepthRedFlagLimit = value;
            }
        }


        #region IVisualPreferences Members

        /// <summary>
        /// Stored under the "Title" node; a new instance holds the default theme name set by the
        /// constructor.
        /// </summary>
        [XMLSingleNodeAttribute("Title")]
        public string ThemeName
        {
            get
            {
                return this.m_ThemeName;
            }
            set
            {
                this.m_ThemeName = value;
            }
        }

        /// <summary>
        /// The setter only writes m_eType, so the constructor's call through it has no other
        /// effect.
        /// </summary>
        [XMLSingleNodeAttribute("ThemeType")]
        public EThemeType ThemeType
        {
            get
            {
                return this.m_eType;
            }
            set
            {
                this.m_eType = value;
            }
        } 

        /// <summary>
        /// Accepts null without a check, after which the data-entry cases of SetColor and GetColor
        /// throw.
        /// </summary>
        [XMLSingleNodeAttribute("DEPrefs")]
        public IDataEntryPreferences DataEntryPrefs
        {
            get
            {
                return dataEntryPref;
            }
            set
            {
                dataEntryPref = value;
            }
        }

        /// <summary>
        /// Same as DataEntryPrefs: a null here makes the graphical-chart colour cases throw.
        /// </summary>
        [XMLSingleNodeAttribute("GCPrefs")]
        public IGraphicalChartPreferences GraphicalChartPrefs
        {
            get
            {
                return graphicalChartPref;
            }
            set
            {
                graphicalChartPref = value;
            }
        }

        /// <summary>
        /// Same again, for the exam-comparison colour cases.
        /// </summary>
        [XMLSingleNodeAttribute("ECPrefs")]
        public IExamComparisonPreferences ExamComparisonPrefs
        {
            get
            {
                return this.examComparisonPref;
            }
            set
            {
                this.examComparisonPref = value;
            }
        }

        /// <summary>
        /// Setting this replaces the whole mask, every flag at once, where SetShowPaintType touches
        /// a single flag.
        /// </summary>
        [XMLSingleNodeAttribute("paintTypes")]
        public int PaintTypes
        {
            // Returns the whole mask, so a caller can save it and later restore every flag at once
            // through the setter.
            get
            {
                return m_PaintTypes;
            }
            // The value is stored without masking, so bits above the 23 low ones can be set here,
            // unlike the initial value.
            set
            {
                m_PaintTypes = value;
            }
        }


        /// <summary>
        /// It is the only property of the class with no XML node name.
        /// </summary>
        public IAppSettings AppSettings
        {
            get
            {
                return m_AppSettings;
            }
            set
            {
                m_AppSettings = value;
            }
        }



        /// <summary>
        /// Only this flag and its node name tie the value to storage; no method in the class reads
        /// it.
        /// </summary>
        [XMLSingleNodeAttribute("TeethDirection")]
        public bool TeethPointSameDirection
        {
            get
            {
                return m_TeethPointSameDirection;
            }
            set
            {
                m_TeethPointSameDirection = value;
            }
        }

        /// <summary>
        /// Independent of both red-flag on/off flags; the value is kept whether or not either limit
        /// is in use.
        /// </summary>
        [XMLSingleNodeAttribute("EntireRed")]
        public bool ShowEntireMeasurementInRedFlagColor
        {
            get { return m_ShowEntireMeasurementInRedFlagColor; }
            set { m_ShowEntireMeasurementInRedFlagColor = value; }
        }

        /// <summary>
        /// EndUpdate, Commit and BeginUpdate do nothing here; values take effect the moment each
        /// property is set.
        /// </summary>
        public void EndUpdate()
        {
        }

        public void Commit()
        {
        }

        /// <summary>
        /// None of the three update methods has a body, so they may be called in any order, or not
        /// at all.
        /// </summary>
        public void BeginUpdate()
        {
        }

        #endregion

        /// <summary>
        /// A flag whose value is spread over several bits counts as shown when any one of its bits
        /// is set. If a flag used bit 31, the AND would be negative and this would return false.
        /// </summary>
        public bool GetShowPaintType(PaintType whichPaintType)
        {
            // Tested against 0x7ffffb, a 0x4 flag gives 0 and reads as off, while a 0x5 flag gives
            // 0x1 and reads as on. A flag of 0 always reads as off.
            return (((int)whichPaintType & m_PaintTypes) > 0);
        }

        /// <summary>
        /// Values not listed in the switch are ignored without a change. The colours live in the
        /// three sub-preference objects, so replacing one of them swaps its whole group of colours.
        /// </summary>
        public void SetColor(ColorPreference whichColor, Color color)
        {
            // Each case writes one property of a single sub-object, and no two cases share a
            // target.
            switch (whichColor)
            {
                // Values with no suffix, apart from PaintTypeColor and ZoomingColor, go to the
                // data-entry object.
                case ColorPreference.BackgroundStartColor:
                    this.dataEntryPref.BackgroundStartColor = color;
                    break;
                case ColorPreference.BackgroundEndColor:
                    this.dataEntryPref.BackgroundEndColor = color;
                    break;
                case ColorPreference.DataBackgroundStartColor:
                    this.dataEntryPref.DE_DataBackgroundStartColor = color;
                    break;
                case ColorPreference.DataBackgroundEndColor:
                    this.dataEntryPref.DE_DataBackgroundEndColor = color;
                    break;
                // Plain ToothNumbersColor is the data-entry one; the _GC and _EC values set the
                // other objects' ToothNumbersColor.
                case ColorPreference.ToothNumbersColor:
                    this.dataEntryPref.ToothNumbersColor = color;
                    break;
                case ColorPreference.DataLabelColor_DE:
                    this.dataEntryPref.DE_DataLabelColor = color;
                    break;
                case ColorPreference.DataColor:
                    this.dataEntryPref.DE_DataColor = color;
                    break;
                case ColorPreference.RedFlagColor:
                    this.dataEntryPref.DE_RedFlagColor = color;
                    break;
                case ColorPreference.SelectedDataColor:
                    this.dataEntryPref.DE_SelectedDataColor = color;
                    break;
                case ColorPreference.SelectedFocusColor:
                    this.dataEntryPref.DE_SelectedFocusColor = color;
                    break;
                case ColorPreference.RedFlagColor_GC:
                    this.graphicalChartPref.GC_RedFlagColor = color;
                    break;
                case ColorPreference.PDColor_GC:
                    this.graphicalChartPref.GC_PDColor = color;
                    break;
                case ColorPreference.MGJColor_GC:
                    this.graphicalChartPref.GC_MGJColor = color;
                    break;
                case ColorPreference.CALColor_GC:
                    this.graphicalChartPref.GC_CALColor = color;
                    break;
                case ColorPreference.GMColor_GC:
                    this.graphicalChartPref.GC_GMColor = color;
                    break;
                // PaintTypeColor and ZoomingColor carry no suffix but belong to the
                // graphical-chart object.
                case ColorPreference.PaintTypeColor:
                    this.graphicalChartPref.GC_PaintTypesColor = color;
                    break;
                case ColorPreference.ZoomingColor:
                    this.graphicalChartPref.GC_ZoomingColor = color;
                    break;
                case ColorPreference.ToothNumbersColor_GC:
                    this.graphicalChartPref.ToothNumbersColor = color;
                    break;
                case ColorPreference.GingivaLinesColor_GC:
                    this.graphicalChartPref.GC_GingivaLinesColor = color;
                    break;
                case ColorPreference.DataBackgroundColor_GC:
                    this.graphicalChartPref.GC_DataBackgroundColor = color;
                    break;
                case ColorPreference.DataTextColor_GC:
                    this.graphicalChartPref.GC_DataTextColor = color;
                    break;
                case ColorPreference.BackgroundEndColor_GC:
                    this.graphicalChartPref.BackgroundEndColor = color;
                    break;
                case ColorPreference.BackgroundStartColor_GC:
                    this.graphicalChartPref.BackgroundStartColor = color;
                    break;
                // From here on every value targets the exam-comparison object.
                case ColorPreference.FifthColor_EC:
                    this.examComparisonPref.EC_FifthColor = color;
                    break;
                case ColorPreference.FourthColor_EC:
                    this.examComparisonPref.EC_FourthColor = color;
                    break;
                case ColorPreference.ThirdColor_EC:
                    this.examComparisonPref.EC_ThirdColor = color;
                    break;
                case ColorPreference.SecondColor_EC:
                    this.examComparisonPref.EC_SecondColor = color;
                    break;
                case ColorPreference.FirstColor_EC:
                    this.examComparisonPref.EC_FirstColor = color;
                    break;
                case ColorPreference.MGJColor_EC:
                    this.examComparisonPref.EC_MGJColor = color;
                    break;
                case ColorPreference.RedFlagColor_EC:
                    this.examComparisonPref.EC_RedFlagColor = color;
                    break;
                case ColorPreference.DataColor_EC:
                    this.examComparisonPref.EC_DataColor = color;
                    break;
                case ColorPreference.DataLabelColor_EC:
                    this.examComparisonPref.EC_DataLabelsColor = color;
                    break;
                case ColorPreference.ToothNumbersColor_EC:
                    this.examComparisonPref.ToothNumbersColor = color;
                    break;
                case ColorPreference.GingivaLinesColor_EC:
                    this.examComparisonPref.EC_GingivaLinesColor = color;
                    break;
                case ColorPreference.CellBackgroundEndColor_EC:
                    this.examComparisonPref.EC_CellBackgroundEndColor = color;
                    break;
                case ColorPreference.CellBackgroundStartColor_EC:
                    this.examComparisonPref.EC_CellBackgroundStartColor = color;
                    break;
                case ColorPreference.BackgroundEndColor_EC:
                    this.examComparisonPref.BackgroundEndColor = color;
                    break;
                case ColorPreference.BackgroundStartColor_EC:
                    this.examComparisonPref.BackgroundStartColor = color;
                    break;
            }
        }

        /// <summary>
        /// Values not listed fall through to Color.Black rather than throwing.
        /// </summary>
        public Color GetColor(ColorPreference whichColor)
        {
            // Mirrors SetColor case for case, so a colour that is set and then read returns what
            // was stored. A case added to only one of the two breaks that round trip, with the
            // getter falling back to Black.
            switch (whichColor)
            {
                case ColorPreference.BackgroundStartColor:
                    return this.dataEntryPref.BackgroundStartColor;
                case ColorPreference.BackgroundEndColor:
                    return this.dataEntryPref.BackgroundEndColor;
                case ColorPreference.DataBackgroundStartColor:
                    return this.dataEntryPref.DE_DataBackgroundStartColor;
                case ColorPreference.DataBackgroundEndColor:
                    return this.dataEntryPref.DE_DataBackgroundEndColor;
                case ColorPreference.ToothNumbersColor:
                    return this.dataEntryPref.ToothNumbersColor;
                case ColorPreference.DataLabelColor_DE:
                    return this.dataEntryPref.DE_DataLabelColor;
                case ColorPreference.DataColor:
                    return this.dataEntryPref.DE_DataColor;
                case ColorPreference.RedFlagColor:
                    return this.dataEntryPref.DE_RedFlagColor;
                case ColorPreference.SelectedDataColor:
                    return this.dataEntryPref.DE_SelectedDataColor;
                case ColorPreference.SelectedFocusColor:
                    return this.dataEntryPref.DE_SelectedFocusColor;
                case ColorPreference.RedFlagColor_GC:
                    return this.graphicalChartPref.GC_RedFlagColor;
                case ColorPreference.PDColor_GC:
                    return this.graphicalChartPref.GC_PDColor ;
                case ColorPreference.MGJColor_GC:
                    return this.graphicalChartPref.GC_MGJColor;
                case ColorPreference.CALColor_GC:
                    return this.graphicalChartPref.GC_CALColor ;
                case ColorPreference.GMColor_GC:
                    return this.graphicalChartPref.GC_GMColor ;
                case ColorPreference.PaintTypeColor:
                    return this.graphicalChartPref.GC_PaintTypesColor;
                case ColorPreference.ZoomingColor:
                    return this.graphicalChartPref.GC_ZoomingColor ;
                case ColorPreference.ToothNumbersColor_GC:
                    return this.graphicalChartPref.ToothNumbersColor;
                case ColorPreference.GingivaLinesColor_GC:
                    return this.graphicalChartPref.GC_GingivaLinesColor ;
                case ColorPreference.DataTextColor_GC:
                    return this.graphicalChartPref.GC_DataTextColor;
                case ColorPreference.DataBackgroundColor_GC:
                    return this.graphicalChartPref.GC_DataBackgroundColor ;
                case ColorPreference.BackgroundEndColor_GC:
                    return this.graphicalChartPref.BackgroundEndColor ;
                case ColorPreference.BackgroundStartColor_GC:
                    return this.graphicalChartPref.BackgroundStartColor ;
                case ColorPreference.FifthColor_EC:
                    return this.examComparisonPref.EC_FifthColor ;
                case ColorPreference.FourthColor_EC:
                    return this.examComparisonPref.EC_FourthColor ;
                case ColorPreference.ThirdColor_EC:
                    return this.examComparisonPref.EC_ThirdColor ;
                case ColorPreference.SecondColor_EC:
                    return this.examComparisonPref.EC_SecondColor ;
                case ColorPreference.FirstColor_EC:
                    return this.examComparisonPref.EC_FirstColor ;
                case ColorPreference.RedFlagColor_EC:
                    return this.examComparisonPref.EC_RedFlagColor;
                case ColorPreference.MGJColor_EC:
                    return this.examComparisonPref.EC_MGJColor ;
                case ColorPreference.DataColor_EC:
                    return this.examComparisonPref.EC_DataColor ;
                case ColorPreference.DataLabelColor_EC:
                    return this.examComparisonPref.EC_DataLabelsColor ;
                case ColorPreference.ToothNumbersColor_EC:
                    return this.examComparisonPref.ToothNumbersColor;
                case ColorPreference.GingivaLinesColor_EC:
                    return this.examComparisonPref.EC_GingivaLinesColor ;
                case ColorPreference.CellBackgroundEndColor_EC:
                    return this.examComparisonPref.EC_CellBackgroundEndColor ;
                case ColorPreference.CellBackgroundStartColor_EC:
                    return this.examComparisonPref.EC_CellBackgroundStartColor ;
                case ColorPreference.BackgroundEndColor_EC:
                    return this.examComparisonPref.BackgroundEndColor ;
                case ColorPreference.BackgroundStartColor_EC:
                    return this.examComparisonPref.BackgroundStartColor;
            }
            // Reached only for the values with no case above, the same ones SetColor ignores.
            return Color.Black;

        }

        #endregion

        /// <summary>
        /// With North America numbering the internal number is shown as is. Otherwise it must be 0
        /// to 32 or the array lookup throws, and 0 maps to "0".
        /// </summary>
        public string GetToothNum(int internalToothNum,
								  UIToothNumberingSystem numberingSystem)
        {
			// Any int passes through here unchecked, so 0, a negative number or a value above 32
			// is shown as its plain digits.
			if (numberingSystem == UIToothNumberingSystem.North_America)
			    return internalToothNum.ToString();
			// Internal 9 indexes the table at 9 and gives "21"; 33 or a negative number throws
			// IndexOutOfRangeException.
			return _internationalToothNumbers[internalToothNum].ToString();
        }
    }
}

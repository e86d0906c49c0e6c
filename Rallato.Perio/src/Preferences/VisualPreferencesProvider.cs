/*
 * Holds one visual-preference set and forwards every property read and write to it, raising
 * VisualPreferenceChanged so that views can repaint. The provider keeps no values of its own.
 * Every getter reads the object in _vp at that moment, so replacing _vp through VisualPreferences
 * or CurrentTheme changes what every later read returns. Scalar setters store the value and then
 * call OnVPChanged. Handlers get only the sender, so they read back whatever they need. GetColor
 * and SetColor map each ColorPreference member onto one of three sub-preference groups held by
 * _vp. Commit, BeginUpdate and EndUpdate are empty, so nothing is batched or persisted here.
 */
using System.Drawing;
using Rallato.Common.Interfaces.Settings;
using Rallato.Controls.Global;
using Rallato.Perio.Common;

namespace Rallato.Perio.Preferences
{
    /// <summary>
    /// Wraps one IVisualPreferences object and raises VisualPreferenceChanged from every setter, so
    /// views listening here repaint when any preference changes. Colour and paint-type changes made
    /// through SetColor and SetShowPaintType do not raise the event.
    /// </summary>
    public class VisualPreferencesProvider : IVisualPreferencesProvider, ISettingsManager
    {
        /// <summary>
        /// Replaced as a whole by VisualPreferences or CurrentTheme. Any sub-preference read here
        /// follows the object that was assigned last.
        /// </summary>
        IVisualPreferences _vp;

        /// <summary>
        /// No event is raised here, and none could reach anyone, because no handler can subscribe
        /// before the constructor returns.
        /// </summary>
        public VisualPreferencesProvider()
        {
            // Starts from a freshly built preference set, so the getters have an object to read
            // before any theme is loaded.
            _vp = new VisualPreferences();
        }

        /// <summary>
        /// Reads and writes go to whichever preference set _vp holds at the time. After
        /// VisualPreferences or CurrentTheme is replaced, this returns the new set's data-entry
        /// group, not the old one.
        /// </summary>
        public IDataEntryPreferences DataEntryPref
        {
            get
            {
                return _vp.DataEntryPrefs;
            }
            set
            {
                _vp.DataEntryPrefs = value;
                // Sub-preference objects are swapped without checking whether they changed, so
                // every assignment notifies listeners.
                OnVPChanged();
            }
        }

        /// <summary>
        /// GetColor and SetColor reach every GC_ member through this group. Assigning null here is
        /// not rejected, and after that those GC_ calls throw when they dereference the group.
        /// </summary>
        public IGraphicalChartPreferences GraphicalChartPref
        {
            get
            {
                return _vp.GraphicalChartPrefs;
            }
            set
            {
                _vp.GraphicalChartPrefs = value;
                OnVPChanged();
            }
        }

        /// <summary>
        /// Works like DataEntryPref: the assignment is unconditional and is followed by exactly one
        /// event. Every EC_ member in GetColor and SetColor goes through this group.
        /// </summary>
        public IExamComparisonPreferences ExamComparisonPref
        {
            get
            {
                return _vp.ExamComparisonPrefs;
            }
            set
            {
                _vp.ExamComparisonPrefs = value;
                OnVPChanged();
            }
        }

        /// <summary>
        /// Stored as a plain int and not interpreted here. GetShowPaintType and SetShowPaintType
        /// call _vp directly and never read or write this property.
        /// </summary>
        public int PaintTypes
        {
            get
            {
                return _vp.PaintTypes;
            }

            set
            {
                // The event fires even when the value is unchanged. Assigning the same value still
                // causes listeners to repaint.
                if(_vp.PaintTypes != value)
                {
                    _vp.PaintTypes = value;
                }
                // Listeners run after the new value is stored, so they read the updated
                // preference.
                OnVPChanged();
            }
        }

        /// <summary>
        /// Like every scalar setter below, assigning the value it already holds skips the store but
        /// still raises one event. For example, setting true when it is already true gives one
        /// repaint notification.
        /// </summary>
        public bool GradientOnBackground
        {
            get
            {
                return _vp.GradientOnBackground;
            }

            set
            {
                if(_vp.GradientOnBackground != value)
                    _vp.GradientOnBackground = value;
                OnVPChanged();
            }
        }

        /// <summary>
        /// This flag is stored apart from the GC_ and EC_ gingiva-line colours. GetColor returns
        /// those colours whatever this flag holds.
        /// </summary>
        public bool ShowGingivaLines
        {
            get
            {
                return _vp.ShowGingivaLines;
            }

            set
            {
                if(_vp.ShowGingivaLines != value)
                    _vp.ShowGingivaLines = value;
                OnVPChanged();
            }
        }

                /// <summary>
                /// A plain pass-through flag: stored on _vp, then one event.
                /// </summary>
                public bool ShowLeftRightLegend
        {
            get
            {
                return _vp.ShowLeftRightLegend;
            }

            set
            {
                if(_vp.ShowLeftRightLegend != value)
                    _vp.ShowLeftRightLegend = value;
                OnVPChanged();
            }
        }

                /// <summary>
                /// No validation of the enum value: any EToothSets value, including an integer cast
                /// to the enum, is compared, stored and signalled the same way.
                /// </summary>
                public EToothSets ToothStyle
        {
            get
            {
                return _vp.ToothStyle;
            }

            set
            {
                if(_vp.ToothStyle != value)
                {
                    _vp.ToothStyle = value;
                }
                OnVPChanged();
            }
        }

                /// <summary>
                /// A pass-through flag with the same store-then-notify order as the other setters.
                /// </summary>
                public bool TeethPointSameDirection
        {
            get
            {
                return _vp.TeethPointSameDirection;
            }

            set
            {
                if(_vp.TeethPointSameDirection != value)
                    _vp.TeethPointSameDirection = value;
                OnVPChanged();
            }
        }

        /// <summary>
        /// This flag and ProbingDepthRedFlagLimit are written by separate setters. Turning the flag
        /// off here does not reset the limit, so each change raises its own event.
        /// </summary>
        public bool HasProbingDepthRedFlagLimit
        {
            get
            {
                return _vp.HasProbingDepthRedFlagLimit;
            }

            set
            {
                if(_vp.HasProbingDepthRedFlagLimit != value)
                    _vp.HasProbingDepthRedFlagLimit = value;
                OnVPChanged();
            }
        }

        /// <summary>
        /// Only the value is stored here. HasProbingDepthRedFlagLimit decides whether it applies,
        /// and no range is checked.
        /// </summary>
        public int ProbingDepthRedFlagLimit
        {
            get
            {
                return _vp.ProbingDepthRedFlagLimit;
            }

            set
            {
                if(_vp.ProbingDepthRedFlagLimit != value)
                    _vp.ProbingDepthRedFlagLimit = value;
                OnVPChanged();
            }
        }

        /// <summary>
        /// Stored on its own. This provider never reads it together with the red-flag limits or the
        /// red-flag colours.
        /// </summary>
        public bool ShowEntireMeasurementInRedFlagColor
        {
            get
            {
                return _vp.ShowEntireMeasurementInRedFlagColor;
            }

            set
            {
                if(_vp.ShowEntireMeasurementInRedFlagColor != value)
                    _vp.ShowEntireMeasurementInRedFlagColor = value;
                OnVPChanged();
            }
        }

        /// <summary>
        /// This setter does not touch ClinicalAttachmentLevelRedFlagLimit. Switching the flag off
        /// leaves the stored limit as it was.
        /// </summary>
        public bool HasClinicalAttachmentLevelRedFlagLimit
        {
            get
            {
                return _vp.HasClinicalAttachmentLevelRedFlagLimit;
            }

            set
            {
                if(_vp.HasClinicalAttachmentLevelRedFlagLimit != value)
                    _vp.HasClinicalAttachmentLevelRedFlagLimit = value;
                OnVPChanged();
            }
        }

        /// <summary>
        /// The value is stored without range checks. HasClinicalAttachmentLevelRedFlagLimit decides
        /// whether it applies.
        /// </summary>
        public int ClinicalAttachmentLevelRedFlagLimit
        {
            get
            {
                    return _vp.ClinicalAttachmentLevelRedFlagLimit;
            }

            set
            {
                if(_vp.ClinicalAttachmentLevelRedFlagLimit != value)
                    _vp.ClinicalAttachmentLevelRedFlagLimit = value;
                OnVPChanged();
            }
        }

        /// <summary>
        /// The != here compares two interface-typed values, so it is reference equality. An equal
        /// but distinct settings object is still stored, and the event fires in either case.
        /// </summary>
        public IAppSettings AppSettings
        {
            get
            {
                return _vp.AppSettings;
            }
            set
            {
                if(_vp.AppSettings != value)
                    _vp.AppSettings = value;
                OnVPChanged();
            }
        }


        /// <summary>
        /// Maps each ColorPreference to its field in the data-entry (DE), graphical-chart (GC) or
        /// exam-comparison (EC) preference group. Throws if that group is null, because the group
        /// is dereferenced directly.
        /// </summary>
        public Color GetColor(ColorPreference whichColor)
        {
            // The prefix of each member picks the group, and the rest picks the property. Some
            // properties share a name across groups: ToothNumbersColor, BackgroundStartColor and
            // BackgroundEndColor exist on each group. For example, DE_ToothNumbersColor and
            // GC_ToothNumbersColor read the property of that name from two different objects and
            // can return different colours.
            switch (whichColor)
            {

                case ColorPreference.DE_BackgroundStartColor:
                    return _vp.DataEntryPrefs.BackgroundStartColor;
                case ColorPreference.DE_BackgroundEndColor:
                    return _vp.DataEntryPrefs.BackgroundEndColor;
                case ColorPreference.DE_DataBackgroundStartColor:
                    return _vp.DataEntryPrefs.DE_DataBackgroundStartColor;
                case ColorPreference.DE_DataBackgroundEndColor:
                    return _vp.DataEntryPrefs.DE_DataBackgroundEndColor;
                case ColorPreference.DE_ToothNumbersColor:
                    return _vp.DataEntryPrefs.ToothNumbersColor;
                case ColorPreference.DE_DataLabelColor:
                    return _vp.DataEntryPrefs.DE_DataLabelColor;
                case ColorPreference.DE_DataColor:
                    return _vp.DataEntryPrefs.DE_DataColor;
                case ColorPreference.DE_RedFlagColor:
                    return _vp.DataEntryPrefs.DE_RedFlagColor;
                case ColorPreference.DE_SelectedDataColor:
                    return _vp.DataEntryPrefs.DE_SelectedDataColor;
                case ColorPreference.DE_SelectedFocusColor:
                    return _vp.DataEntryPrefs.DE_SelectedFocusColor;
                // Each GC_ case reads GraphicalChartPrefs afresh on every call, so a group swapped
                // in through GraphicalChartPref is seen straight away, with no cached colour.
                case ColorPreference.GC_RedFlagColor:
                        return _vp.GraphicalChartPrefs.GC_RedFlagColor;
                case ColorPreference.GC_PDColor:
                    return _vp.GraphicalChartPrefs.GC_PDColor;
                case ColorPreference.GC_MGJColor:
                    return _vp.GraphicalChartPrefs.GC_MGJColor;
                case ColorPreference.GC_CALColor:
                    return _vp.GraphicalChartPrefs.GC_CALColor;
                case ColorPreference.GC_GMColor:
                    return _vp.GraphicalChartPrefs.GC_GMColor;
                case ColorPreference.GC_PaintTypesColor:
                    return _vp.GraphicalChartPrefs.GC_PaintTypesColor;
                case ColorPreference.GC_ZoomingColor:
                    return _vp.GraphicalChartPrefs.GC_ZoomingColor;
                case ColorPreference.GC_ToothNumbersColor:
                    return _vp.GraphicalChartPrefs.ToothNumbersColor;
                case ColorPreference.GC_GingivaLinesColor:
                    return _vp.GraphicalChartPrefs.GC_GingivaLinesColor;
                case ColorPreference.GC_DataBackgroundColor:
                    return _vp.GraphicalChartPrefs.GC_DataBackgroundColor;
                case ColorPreference.GC_BackgroundEndColor:
                    return _vp.GraphicalChartPrefs.BackgroundEndColor;
                case ColorPreference.GC_BackgroundStartColor:
                    return _vp.GraphicalChartPrefs.BackgroundStartColor;
                // The EC_ cases run from fifth down to first. Order in a switch does not change
                // which case matches, because each member appears once.
                case ColorPreference.EC_FifthColor:
                    return _vp.ExamComparisonPrefs.EC_FifthColor;
                case ColorPreference.EC_FourthColor:
                    return _vp.ExamComparisonPrefs.EC_FourthColor;
                case ColorPreference.EC_ThirdColor:
                    return _vp.ExamComparisonPrefs.EC_ThirdColor;
                case ColorPreference.EC_SecondColor:
                    return _vp.ExamComparisonPrefs.EC_SecondColor;
                case ColorPreference.EC_FirstColor:
                    return _vp.ExamComparisonPrefs.EC_FirstColor;
                case ColorPreference.EC_RedFlagColor:
                    return _vp.ExamComparisonPrefs.EC_RedFlagColor;
                case ColorPreference.EC_DataColor:
                    return _vp.ExamComparisonPrefs.EC_DataColor;
                case ColorPreference.EC_DataLabelsColor:
                    return _vp.ExamComparisonPrefs.EC_DataLabelsColor;
                case ColorPreference.EC_ToothNumbersColor:
                    return _vp.ExamComparisonPrefs.ToothNumbersColor;
                case ColorPreference.EC_GingivaLinesColor:
                    return _vp.ExamComparisonPrefs.EC_GingivaLinesColor;
                case ColorPreference.EC_CellBackgroundEndColor:
                    return _vp.ExamComparisonPrefs.EC_CellBackgroundEndColor;
                case ColorPreference.EC_CellBackgroundStartColor:
                    return _vp.ExamComparisonPrefs.EC_CellBackgroundStartColor;
                case ColorPreference.EC_BackgroundEndColor:
                    return _vp.ExamComparisonPrefs.BackgroundEndColor;
                case ColorPreference.EC_BackgroundStartColor:
                    return _vp.ExamComparisonPrefs.BackgroundStartColor;
                // An unmapped ColorPreference reads as black rather than throwing. A new enum
                // member left out of this switch silently draws in black.
                default:
                    return Color.Black;
            }
        }


        /// <summary>
        /// Writes into the current sub-preference object without raising VisualPreferenceChanged.
        /// Callers must trigger a refresh themselves.
        /// </summary>
        public void SetColor(ColorPreference whichColor, Color color)
        {
            // Each mapped member writes the same property that GetColor reads for it, so a later
            // GetColor for that member reads back the property written here, as long as the group
            // object is not replaced in between. A member with no case is ignored here but reads
            // as black from GetColor.
            switch (whichColor)
            {

                case ColorPreference.DE_BackgroundStartColor:
                    _vp.DataEntryPrefs.BackgroundStartColor = color;
                    break;

                case ColorPreference.DE_BackgroundEndColor:
                    _vp.DataEntryPrefs.BackgroundEndColor = color;
                    break;
                case ColorPreference.DE_DataBackgroundStartColor:
                    _vp.DataEntryPrefs.DE_DataBackgroundStartColor = color;
                    break;
                case ColorPreference.DE_DataBackgroundEndColor:
                    _vp.DataEntryPrefs.DE_DataBackgroundEndColor = color;
                    break;
                case ColorPreference.DE_ToothNumbersColor:
                    _vp.DataEntryPrefs.ToothNumbersColor = color;
                    break;
                case ColorPreference.DE_DataLabelColor:
                    _vp.DataEntryPrefs.DE_DataLabelColor = color;
                    break;
                case ColorPreference.DE_DataColor:
                    _vp.DataEntryPrefs.DE_DataColor = color;
                    break;
                case ColorPreference.DE_RedFlagColor:
                    _vp.DataEntryPrefs.DE_RedFlagColor = color;
                    break;
                case ColorPreference.DE_SelectedDataColor:
                    _vp.DataEntryPrefs.DE_SelectedDataColor = color;
                    break;
                case ColorPreference.DE_SelectedFocusColor:
                    _vp.DataEntryPrefs.DE_SelectedFocusColor = color;
                    break;
                // GC_ writes go into the current GraphicalChartPrefs object. If GraphicalChartPref
                // is later assigned a different group, colours set here are not carried over.
                case ColorPreference.GC_RedFlagColor:
                        _vp.GraphicalChartPrefs.GC_RedFlagColor = color;
                        break;
                case ColorPreference.GC_PDColor:
                        _vp.GraphicalChartPrefs.GC_PDColor = color;
                        break;
                case ColorPreference.GC_MGJColor:
                        _vp.GraphicalChartPrefs.GC_MGJColor = color;
                        break;
                case ColorPreference.GC_CALColor:
                        _vp.GraphicalChartPrefs.GC_CALColor = color;
                        break;
                case ColorPreference.GC_GMColor:
                        _vp.GraphicalChartPrefs.GC_GMColor = color;
                        break;
                case ColorPreference.GC_PaintTypesColor:
                        _vp.GraphicalChartPrefs.GC_PaintTypesColor = color;
                        break;
                case ColorPreference.GC_ZoomingColor:
                        _vp.GraphicalChartPrefs.GC_ZoomingColor = color;
                        break;
                case ColorPreference.GC_ToothNumbersColor:
                        _vp.GraphicalChartPrefs.ToothNumbersColor = color;
                        break;
                case ColorPreference.GC_GingivaLinesColor:
                        _vp.GraphicalChartPrefs.GC_GingivaLinesColor = color;
                        break;
                case ColorPreference.GC_DataBackgroundColor:
                        _vp.GraphicalChartPrefs.GC_DataBackgroundColor = color;
                        break;
                case ColorPreference.GC_BackgroundEndColor:
                        _vp.GraphicalChartPrefs.BackgroundEndColor = color;
                        break;
                case ColorPreference.GC_BackgroundStartColor:
                        _vp.GraphicalChartPrefs.BackgroundStartColor = color;
                        break;
                // EC_ writes likewise land on the ExamComparisonPrefs object held at call time.
                case ColorPreference.EC_FifthColor:
                    _vp.ExamComparisonPrefs.EC_FifthColor = color;
                    break;
                case ColorPreference.EC_FourthColor:
                    _vp.ExamComparisonPrefs.EC_FourthColor = color;
                    break;
                case ColorPreference.EC_ThirdColor:
                    _vp.ExamComparisonPrefs.EC_ThirdColor = color;
                    break;
                case ColorPreference.EC_SecondColor:
                    _vp.ExamComparisonPrefs.EC_SecondColor = color;
                    break;
                case ColorPreference.EC_FirstColor:
                    _vp.ExamComparisonPrefs.EC_FirstColor = color;
                    break;
                case ColorPreference.EC_RedFlagColor:
                    _vp.ExamComparisonPrefs.EC_RedFlagColor = color;
                    break;
                case ColorPreference.EC_DataColor:
                    _vp.ExamComparisonPrefs.EC_DataColor = color;
                    break;
                case ColorPreference.EC_DataLabelsColor:
                    _vp.ExamComparisonPrefs.EC_DataLabelsColor = color;
                    break;
                case ColorPreference.EC_ToothNumbersColor:
                    _vp.ExamComparisonPrefs.ToothNumbersColor = color;
                    break;
                case ColorPreference.EC_GingivaLinesColor:
                    _vp.ExamComparisonPrefs.EC_GingivaLinesColor = color;
                    break;
                case ColorPreference.EC_CellBackgroundEndColor:
                    _vp.ExamComparisonPrefs.EC_CellBackgroundEndColor = color;
                    break;
                case ColorPreference.EC_CellBackgroundStartColor:
                    _vp.ExamComparisonPrefs.EC_CellBackgroundStartColor = color;
                    break;
                case ColorPreference.EC_BackgroundEndColor:
                    _vp.ExamComparisonPrefs.BackgroundEndColor = color;
                    break;
                case ColorPreference.EC_BackgroundStartColor:
                    _vp.ExamComparisonPrefs.BackgroundStartColor = color;
                    // An unmapped ColorPreference is ignored, so its colour never changes.
                    break;
            }
        }

        /// <summary>
        /// Forwards to the held set with no caching. After _vp is replaced, the answer comes from
        /// the new set.
        /// </summary>
        public bool GetShowPaintType(PaintType whichPaintType)
        {
            return _vp.GetShowPaintType(whichPaintType);

        }

        /// <summary>
        /// Listeners are not notified here. A caller that needs views to repaint can call the
        /// public OnVPChanged afterwards.
        /// </summary>
        public void SetShowPaintType(PaintType whichPaintType, bool showIt)
        {
            _vp.SetShowPaintType(whichPaintType, showIt);
        }

        #region IAppSettings Members

        /// <summary>
        /// These interface members do nothing. Commit, BeginUpdate and EndUpdate have no effect on
        /// storage or on when the event fires.
        /// </summary>
        public void Commit()
        {
        }

        #endregion

        #region IConfigSettings Members

        /// <summary>
        /// Because both methods are empty, setters called between BeginUpdate and EndUpdate are not
        /// grouped. For example, assigning five properties in between raises five separate events.
        /// </summary>
        public void BeginUpdate()
        {
        }

        /// <summary>
        /// There is nothing to flush, so calling EndUpdate without BeginUpdate, or twice, has no
        /// effect.
        /// </summary>
        public void EndUpdate()
        {
        }
        #endregion

        /// <summary>
        /// The numbering system is ignored, so the internal number is always returned as-is. For
        /// example, 14 gives "14" in every system.
        /// </summary>
        public string GetToothNum(int internalToothNum, UIToothNumberingSystem numberingSystem)
        {
            return internalToothNum.ToString();

        }

        #region ISettingsManager Members

        /// <summary>
        /// String != compares text, so assigning identical text skips the store but still notifies.
        /// This setter does not reject null.
        /// </summary>
        public string ThemeName
        {
            get
            {
                return _vp.ThemeName;
            }
            set
            {
                if(_vp.ThemeName != value)
                    _vp.ThemeName = value;
                OnVPChanged();
            }
        }

        /// <summary>
        /// Enum comparison and notification work the same way as ToothStyle.
        /// </summary>
        public EThemeType ThemeType
        {
            get
            {
                return _vp.ThemeType;
            }
            set
            {
                if(_vp.ThemeType != value)
                    _vp.ThemeType = value;
                OnVPChanged();
            }
        }

        #endregion

        /// <summary>
        /// A field-like event, so it stays null until the first handler subscribes. OnVPChanged
        /// checks for that.
        /// </summary>
        public event VisualPreferenceChangedEventHandler VisualPreferenceChanged;

        
        /// <summary>
        /// Handlers receive only the sender. They have to read whatever preference they need back
        /// from this provider.
        /// </summary>
        public void OnVPChanged()
        {
            // With no subscribers this returns without doing anything, so setters called before
            // any view attaches just store their values.
            if(VisualPreferenceChanged != null)
            {
                // Handlers run one after another on the caller's thread, in subscription order,
                // before the setter returns. If a handler throws, the rest are skipped and the
                // exception comes out of the setter, with the new value already stored.
                VisualPreferenceChanged(this);
            }
        }
        #region IOdyThemeSettings Members

        /// <summary>
        /// Returns the live object, not a snapshot, so changes made directly on it bypass the
        /// setters here and raise no event.
        /// </summary>
        public IVisualPreferences VisualPreferences
        {
            get
            {
                return _vp;
            }
            // Replacing the whole set notifies listeners once, like CurrentTheme.
            set
            {
                // The assigned object itself becomes the store. It is not compared with the
                // current set, and null is not rejected. After a null is assigned, getters and
                // GetColor throw when they dereference _vp.
                _vp = value;
                OnVPChanged();
            }
        }
        #endregion

        #region ISettingsManager Members


        /// <summary>
        /// Implements Rallato.Common.Interfaces.Settings.ISettingsManager
        /// </summary>
        public ITheme CurrentTheme
        {
            // Returns the same object as VisualPreferences, seen as ITheme. This compiles only
            // because IVisualPreferences converts implicitly to ITheme.
            get
            {
                return _vp;
            }
            set
            {
                // Setting the theme through ISettingsManager raises
                // VisualPreferenceChanged. A value that is not an IVisualPreferences throws
                // InvalidCastException here.
                _vp = (IVisualPreferences)value;
                OnVPChanged();
            }
        }

        /// <summary>
        /// Returns a new, unsaved object on each call. Only ThemeType differs from the
        /// VisualPreferences defaults.
        /// </summary>
        public ITheme GetDefaultTheme()
        {
            // The result is not assigned to _vp, so this call changes no state and raises no
            // event. Passing it to CurrentTheme is what applies it.
            return new VisualPreferences()
            {
                ThemeType = EThemeType.Blend
            };
        }

  
        /// <summary>
        /// Returns a fixed literal that does not depend on _vp. GetDefaultTheme does not set
        /// ThemeName from this string, so this code does not check that the two match.
        /// </summary>
        public string GetDefaultThemeName()
        {
            return "Blue Haven - Contrast [Default]";
        }


        #endregion


  
    }
}

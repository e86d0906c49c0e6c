/*
 * Declares the enums, delegates and interfaces shared across the perio module: color preference
 * keys, settings-change flags, tooth sets, view flavors, display options, and contracts for app
 * settings, data entry, exam choosing, providers and tooth measurements. Most enums carry alias
 * members that take the value of a primary member, so several names compile to the same number,
 * and code that switches on these values or stores them sees only the number. Flag enums combine
 * with bitwise OR. The ordinary enums take implicit values from declaration order, so inserting a
 * member shifts the number of every primary after it; aliases defined by name follow their
 * primary.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace Rallato.Perio.Common
{
	/// <summary>
	/// Five help topics take 0 to 4 in order; the upper-case names alias four of them, and the
	/// member at 3 has no alias.
	/// </summary>
	public enum EPerioHelpType { Contents, DentalTerms, UsingHelp, PelneroProfessor, About, HELP_CONTENTS = Contents, DENTAL_TERMS = DentalTerms, USING_HELP = UsingHelp, ABOUT_PELNERO = About }; 
	/// <summary>
	/// Parameterless callback: no button state is passed, so a handler has to read whatever state
	/// it needs on its own.
	/// </summary>
	public delegate void ButtonStatusChange();

	/// <summary>
	/// NewestFirst is 0 and OldestFirst is 1; OldestToNewest is a second name for 1, not a third
	/// order.
	/// </summary>
	public enum CompareExamsSortOrderEnum { NewestFirst, OldestFirst, OldestToNewest = OldestFirst };

	public interface ICompareExamsSortOrderData
	{
		CompareExamsSortOrderEnum SortOrder {get;set;}
		bool SaveAsDefault {get; set;}

		/// <summary>
		/// Takes no arguments, so any order or default choice it acts on has to be set on SortOrder
		/// and SaveAsDefault first.
		/// </summary>
		bool SaveSetting();
	}

	/// <summary>
	/// ChangeExamDate takes no arguments, so the old and new dates, the existing dates and the
	/// selected flag have to be filled in on the properties before it is called.
	/// </summary>
	public interface IChangeExamDateData
	{
		DateTime OldDate{get; set;}
		DateTime NewDate{get; set;}
		/// <summary>
		/// ArrayList is untyped: the compiler does not check what is added, and each item comes
		/// back as object and has to be cast by the reader.
		/// </summary>
		ArrayList ExistingExamDates{get; set;}
		bool DateWasSelected{get; set;}

		void ChangeExamDate();
	}

	/// <summary>
	/// Primary members take implicit values from declaration order: the de_ group is 0 to 9, gc_ is
	/// 10 to 22 and ec_ is 23 to 37, 38 distinct values in all; none of the aliases below adds a
	/// new number.
	/// </summary>
	public enum ColorPreference
	{
		de_backgroundStartColor,
		de_backgroundEndColor,
		de_dataBackgroundStartColor,
		de_dataBackgroundEndColor,
		de_toothNumbersColor,
		de_dataLabelColor,
		de_dataColor,
		de_redFlagColor,
		de_selectedDataColor,
		de_selectedFocusColor,
		gc_RedFlagColor,
		gc_PDColor,
		gc_MGJColor,
		gc_CALColor,
		gc_GMColor,
		gc_PaintTypesColor,
		gc_ZoomingColor,
		gc_ToothNumbersColor,
		gc_GingivaLinesColor,
		gc_DataBackgroundColor,
		gc_DataTextColor,
		gc_BackgroundEndColor,
		gc_BackgroundStartColor,
		ec_FifthColor,
		ec_FourthColor,
		ec_ThirdColor,
		ec_SecondColor,
		ec_FirstColor,
		ec_MGJColor,
		ec_RedFlagColor,
		ec_DataColor,
		ec_DataLabelsColor,
		ec_ToothNumbersColor,
		ec_GingivaLinesColor,
		ec_CellBackgroundEndColor,
		ec_CellBackgroundStartColor,
		ec_BackgroundEndColor,
		ec_BackgroundStartColor,
		// Other names the callers use for the same colors.
		DE_BackgroundStartColor = de_backgroundStartColor,
		DE_BackgroundEndColor = de_backgroundEndColor,
		DE_DataBackgroundStartColor = de_dataBackgroundStartColor,
		DE_DataBackgroundEndColor = de_dataBackgroundEndColor,
		DE_ToothNumbersColor = de_toothNumbersColor,
		DE_DataLabelColor = de_dataLabelColor,
		DE_DataColor = de_dataColor,
		DE_RedFlagColor = de_redFlagColor,
		DE_SelectedDataColor = de_selectedDataColor,
		DE_SelectedFocusColor = de_selectedFocusColor,
		GC_RedFlagColor = gc_RedFlagColor,
		RedFlagColor_GC = gc_RedFlagColor,
		GC_PDColor = gc_PDColor,
		PDColor_GC = gc_PDColor,
		GC_MGJColor = gc_MGJColor,
		MGJColor_GC = gc_MGJColor,
		GC_CALColor = gc_CALColor,
		CALColor_GC = gc_CALColor,
		GC_GMColor = gc_GMColor,
		GMColor_GC = gc_GMColor,
		GC_PaintTypesColor = gc_PaintTypesColor,
		PaintTypesColor_GC = gc_PaintTypesColor,
		GC_ZoomingColor = gc_ZoomingColor,
		ZoomingColor_GC = gc_ZoomingColor,
		GC_ToothNumbersColor = gc_ToothNumbersColor,
		ToothNumbersColor_GC = gc_ToothNumbersColor,
		GC_GingivaLinesColor = gc_GingivaLinesColor,
		GingivaLinesColor_GC = gc_GingivaLinesColor,
		GC_DataBackgroundColor = gc_DataBackgroundColor,
		DataBackgroundColor_GC = gc_DataBackgroundColor,
		GC_DataTextColor = gc_DataTextColor,
		DataTextColor_GC = gc_DataTextColor,
		GC_BackgroundEndColor = gc_BackgroundEndColor,
		BackgroundEndColor_GC = gc_BackgroundEndColor,
		GC_BackgroundStartColor = gc_BackgroundStartColor,
		BackgroundStartColor_GC = gc_BackgroundStartColor,
		EC_FifthColor = ec_FifthColor,
		FifthColor_EC = ec_FifthColor,
		EC_FourthColor = ec_FourthColor,
		FourthColor_EC = ec_FourthColor,
		EC_ThirdColor = ec_ThirdColor,
		ThirdColor_EC = ec_ThirdColor,
		EC_SecondColor = ec_SecondColor,
		SecondColor_EC = ec_SecondColor,
		EC_FirstColor = ec_FirstColor,
		FirstColor_EC = ec_FirstColor,
		EC_MGJColor = ec_MGJColor,
		MGJColor_EC = ec_MGJColor,
		EC_RedFlagColor = ec_RedFlagColor,
		RedFlagColor_EC = ec_RedFlagColor,
		EC_DataColor = ec_DataColor,
		DataColor_EC = ec_DataColor,
		EC_DataLabelsColor = ec_DataLabelsColor,
		DataLabelsColor_EC = ec_DataLabelsColor,
		EC_ToothNumbersColor = ec_ToothNumbersColor,
		ToothNumbersColor_EC = ec_ToothNumbersColor,
		EC_GingivaLinesColor = ec_GingivaLinesColor,
		GingivaLinesColor_EC = ec_GingivaLinesColor,
		EC_CellBackgroundEndColor = ec_CellBackgroundEndColor,
		CellBackgroundEndColor_EC = ec_CellBackgroundEndColor,
		EC_CellBackgroundStartColor = ec_CellBackgroundStartColor,
		CellBackgroundStartColor_EC = ec_CellBackgroundStartColor,
		EC_BackgroundEndColor = ec_BackgroundEndColor,
		BackgroundEndColor_EC = ec_BackgroundEndColor,
		EC_BackgroundStartColor = ec_BackgroundStartColor,
		BackgroundStartColor_EC = ec_BackgroundStartColor,
		/// <summary>
		/// Not all of these unprefixed names point into the de_ group: PaintTypeColor and
		/// ZoomingColor are gc_ colors (15 and 16), MobilityColor is gc_DataTextColor (20), and the
		/// last four point into the ec_ group.
		/// </summary>
		BackgroundStartColor = de_backgroundStartColor,
		BackgroundEndColor = de_backgroundEndColor,
		DataBackgroundStartColor = de_dataBackgroundStartColor,
		DataBackgroundEndColor = de_dataBackgroundEndColor,
		ToothNumbersColor = de_toothNumbersColor,
		DataLabelColor_DE = de_dataLabelColor,
		DataColor = de_dataColor,
		RedFlagColor = de_redFlagColor,
		SelectedDataColor = de_selectedDataColor,
		SelectedFocusColor = de_selectedFocusColor,
		PaintTypeColor = gc_PaintTypesColor,
		ZoomingColor = gc_ZoomingColor,
		MobilityColor = gc_DataTextColor,
		DataLabelColor_EC = ec_DataLabelsColor,
		/// <summary>
		/// BackGround_Top is ec_BackgroundStartColor (37) and Background_Middle is
		/// ec_BackgroundEndColor (36).
		/// </summary>
		BackGround_Top = ec_BackgroundStartColor,
		Background_Middle = ec_BackgroundEndColor,
		ForeGround_Medium = ec_DataColor
	};        
        
	/// <summary>
	/// Each setting owns one bit, from 0x1 up to 0x10000000 (bit 28). Changes combine with bitwise
	/// OR and are tested with AND or HasFlag, e.g. BorderColor | TeethSet is 0x10010. None is 0,
	/// meaning no bit is set.
	/// </summary>
	[Flags]
	public enum EChangedSettingsFlag
	{
		None                              = 0,
		ProbingDepthRectangleColor        = 0x0000001,
		GingivalMarginLineColor           = 0x0000002,
		ClinicalAttachmentLevelLineColor  = 0x0000004,
		MucogingivalJunctionLineColor     = 0x0000008,
		BorderColor                       = 0x0000010,
		ExamColors                        = 0x0000020,
		InnerColor                        = 0x0000040,
		GingivaColor                      = 0x0000080,
		SelectionColor                    = 0x0000100,
		NumberColor                       = 0x0000200,
		PaintTypesColor                   = 0x0000400,
		GingivalLinesLineColor            = 0x0000800,
		RedFlagLimitRectangleColor        = 0x0001000,
		BackgroundStyle                   = 0x0002000,
		ShowGingivaLines                  = 0x0004000,
		ShowLandRLegend                   = 0x0008000,   
		TeethSet                          = 0x0010000,
		RootDirection                     = 0x0020000,
		SelectedPaintTypes                = 0x0040000,
		UseProbeDepthWarning              = 0x0080000,
		ProbeDepthWarning                 = 0x0100000,
		UseClinicalAttachmentLevelWarning = 0x0200000,
		ClinicalAttachmentLevelWarning    = 0x0400000,
		ShowAllRedFlag                    = 0x0800000,
		ExamComparison                    = 0x1000000,
		ExamHistory                       = 0x2000000,
		/// <summary>
		/// SelectedShowMeasurements is bit 26 (0x4000000), between ExamHistory and NumberSystem;
		/// its only alias is eSelectedShowMeasurements.
		/// </summary>
		SelectedShowMeasurements          = 0x4000000,
		NumberSystem                      = 0x8000000,
		PrintDirectory                    = 0x10000000,
		// Other names the callers use for the same flags.
		eProbingDepthRectangleColor = ProbingDepthRectangleColor,
		eGingivalMarginLineColor = GingivalMarginLineColor,
		eClinicalAttachmentLevelLineColor = ClinicalAttachmentLevelLineColor,
		eMucogingivalJunctionLineColor = MucogingivalJunctionLineColor,
		eBorderColor = BorderColor,
		eExamColors = ExamColors,
		eInnerColor = InnerColor,
		eGingivaColor = GingivaColor,
		eSelectionColor = SelectionColor,
		eNumberColor = NumberColor,
		ePaintTypesColor = PaintTypesColor,
		eGingivalLinesLineColor = GingivalLinesLineColor,
		eRedFlagLimitRectangleColor = RedFlagLimitRectangleColor,
		eBackgroundStyle = BackgroundStyle,
		eShowGingivaLines = ShowGingivaLines,
		eShowLandRLegend = ShowLandRLegend,
		eTeethSet = TeethSet,
		eRootDirection = RootDirection,
		eUseProbeDepthWarning = UseProbeDepthWarning,
		eProbeDepthWarning = ProbeDepthWarning,
		eUseClinicalAttachmentLevelWarning = UseClinicalAttachmentLevelWarning,
		eClinicalAttachmentLevelWarning = ClinicalAttachmentLevelWarning,
		eShowAllRedFlag = ShowAllRedFlag,
		eExamComparison = ExamComparison,
		eExamHistory = ExamHistory,
		eNumberSystem = NumberSystem,
		ePrintDirectory = PrintDirectory,
		eExamColor = ExamColors,
		eLandRLegend = ShowLandRLegend,
		eColorPref = ExamColors,
		eSelectedExamComparison = ExamComparison,
		eSelectedExamHistory = ExamHistory,
		eSelectedPaintTypes = SelectedPaintTypes,
		eSelectedProbeDepthWarning = ProbeDepthWarning,
		eSelectedUseProbeDepthWarning = UseProbeDepthWarning,
		eSelectedClinicalAttachmentLevelWarning = ClinicalAttachmentLevelWarning,
		eSelectedUseClinicalAttachmentLevelWarning = UseClinicalAttachmentLevelWarning,
		eSelectedShowAllRedFlag = ShowAllRedFlag,
		eSelectedShowMeasurements = SelectedShowMeasurements
	}

	public delegate void ExamStatusChange(bool isThisANewExam);

	/// <summary>
	/// The eleven primary sets take 0 to 10 in order; the three 75 variants, at 8, 9 and 10, follow
	/// the three plain crown sets at 5, 6 and 7.
	/// </summary>
	public enum EToothSets
	{
		Shaded,
		LightShaded,
		ShadedGrey,
		Outline,
		ColoredOutline,
		PaintTypeSolidCrowns,
		PaintTypeHatchedCrowns,
		PaintTypeOutlinedCrowns,
		PaintTypeSolidCrowns75,
		PaintTypeHatchedCrowns75,
		PaintTypeOutlinedCrowns75,
		// The tooth bitmap sets of Rallato.PerioResources, in the order PerioToothImages loads them
		// (STToothSetYellow first, at zero) and SharedResources.GetToothSet switches on them.
		STToothSetYellow = Shaded, SetNew3Da = Shaded, eAdult = Shaded, Style1 = Shaded, TOOTH2001 = Shaded, A3 = Shaded,
		/// <summary>
		/// Flat here is ShadedGrey (2); EBackgroundStyle has its own Flat at 1, and the two enums
		/// do not convert into each other without a cast.
		/// </summary>
		SetNew3Db = LightShaded, SetNew3Dc = ShadedGrey, Flat = ShadedGrey, SetNew3Dd = Outline, SetNew3De = ColoredOutline, Custom = ColoredOutline,
		STToothSetCrown = PaintTypeSolidCrowns, PaintTypesCrown = PaintTypeSolidCrowns,
		STToothSetHatched = PaintTypeHatchedCrowns, PaintTypesHatched = PaintTypeHatchedCrowns,
		STToothSetOutlined = PaintTypeOutlinedCrowns, PaintTypesOutlined = PaintTypeOutlinedCrowns,
		STToothSetCrown75 = PaintTypeSolidCrowns75, PaintTypesCrown75 = PaintTypeSolidCrowns75,
		STToothSetHatched75 = PaintTypeHatchedCrowns75, PaintTypesHatched75 = PaintTypeHatchedCrowns75,
		STToothSetOutlined75 = PaintTypeOutlinedCrowns75, PaintTypesOutlined75 = PaintTypeOutlinedCrowns75
	};

    /// <summary>
    /// Gradient is 0 and so is the default of an unset field; eDentalOffice is another name for it.
    /// </summary>
    public enum EBackgroundStyle { Gradient, Flat, eDentalOffice = Gradient };

    /// <summary>
    /// Backed by short. Values are grouped by range: 1 to 4 are quadrants, 10 and 11 arches, 20 and
    /// 21 sides, 30 the full mouth, 41 to 72 single teeth, 80 to 83 report flavors and 91 to 95
    /// graphical ones. The numbers between these groups have no name.
    /// </summary>
    public enum EPerioViewFlavor : short
    {
        Undefined = 0,
        QuadrantUR = 1,
        QuadrantUL = 2,
        QuadrantLL = 3,
        QuadrantLR = 4,
        UpperArch = 10,
        LowerArch = 11,
        RightMouth = 20,
        LeftMouth = 21,
        FullMouth = 30,
        /// <summary>
        /// Each single-tooth value is 40 plus the tooth position, e.g. ToothPos14 is 54, so for
        /// values 41 to 72 the position is the value minus 40.
        /// </summary>
        ToothPos1 = 41,
        ToothPos2 = 42,
        ToothPos3 = 43,
        ToothPos4 = 44,
        ToothPos5 = 45,
        ToothPos6 = 46,
        ToothPos7 = 47,
        ToothPos8 = 48,
        ToothPos9 = 49,
        ToothPos10 = 50,
        ToothPos11 = 51,
        ToothPos12 = 52,
        ToothPos13 = 53,
        ToothPos14 = 54,
        ToothPos15 = 55,
        ToothPos16 = 56,
        ToothPos17 = 57,
        ToothPos18 = 58,
        ToothPos19 = 59,
        ToothPos20 = 60,
        ToothPos21 = 61,
        ToothPos22 = 62,
        ToothPos23 = 63,
        ToothPos24 = 64,
        ToothPos25 = 65,
        ToothPos26 = 66,
        ToothPos27 = 67,
        ToothPos28 = 68,
        ToothPos29 = 69,
        ToothPos30 = 70,
        ToothPos31 = 71,
        ToothPos32 = 72,
        // Other names the callers use. The graphic chart zooms to the patient's quadrant, which
        // the dentist sees on the other side (upper right of the patient = ZoomedLeft).
        None = Undefined, Full = FullMouth, ViewSingleTooth1 = ToothPos1,
        QuadrantUpperRight = QuadrantUR, MaxillaryRight = QuadrantUR, ZoomedLeft = QuadrantUR,
        QuadrantUpperLeft = QuadrantUL, MaxillaryLeft = QuadrantUL, ZoomedRight = QuadrantUL,
        QuadrantLowerLeft = QuadrantLL, MandibularRight = QuadrantLL, ZoomedDown = QuadrantLL,
        QuadrantLowerRight = QuadrantLR, MandibularLeft = QuadrantLR, ZoomedUp = QuadrantLR,
        MaxillaryRightLeft = UpperArch, ZoomedMaxDown = UpperArch, MaxillaryLeftRight = LowerArch, ZoomedMandibleUp = LowerArch,
        RightSide = RightMouth, RightUp = RightMouth, LeftSide = LeftMouth, LeftUp = LeftMouth,
        // Report and window flavors.
        PeriodontalExamination = 80, DataChart = 81, PerioGraph = 82, ExamComparison = 83,
        Graphical1 = 91, Graphical2 = 92, Graphical3 = 93, Graphical4 = 94, Graphical5 = 95
    };

	/// <summary>
	/// Settings are addressed by section and key. Each read takes a default of the same type, and
	/// string, bool and int each have a matching read and write.
	/// </summary>
	public interface IAppSettings
	{
		string GetAppSettingsString(string section, string key, string defaultValue);
		bool GetAppSettingsBool(string section, string key, bool defaultValue);
		int GetAppSettingsInt(string section, string key, int defaultValue);

		void WriteAppSettingsString(string section, string key, string newValue);
		void WriteAppSettingsBool(string section, string key, bool newValue);
		void WriteAppSettingsInt(string section, string key, int newValue);

		/// <summary>
		/// The last report option and the last theme have their own string get and set pairs
		/// instead of going through a section and key.
		/// </summary>
		string GetLastReportOption();
		void SetLastReportOption( string lastOption );

		string GetLastTheme();
		void SetLastTheme(string lastTheme);

		/// <summary>
		/// The two directory paths are read-only through this interface.
		/// </summary>
		string GetTemplateDirectory();
		string GetWordDirectory();
	}

	/// <summary>
	/// IDataPaneNavigation directs the Pane to go to the first or last tooth, or
	/// to a particular filter.  It also turns the tooth numbers on or off.
	/// </summary>
	public interface IDataPaneNavigation : INavigateDirections
	{
		/// <summary>
		/// Hands in an IPerioPaneNavigation; the directional members themselves come from
		/// INavigateDirections.
		/// </summary>
		void InjectPane(IPerioPaneNavigation pane);
	}

	/// <summary>
	/// One bit per option, from 0x0001 to 0x0400, e.g. Bleeding | ProbingDepth | ShowData is
	/// 0x0181. No member is 0, so a value with nothing set prints as 0.
	/// </summary>
	[Flags]
	public enum DisplayOptions
	{
		Bleeding                  = 0x0001,
		Suppuration               = 0x0002,
		GingivalMargin            = 0x0004,
		ClinicalAttachmentLevel   = 0x0008,
		MucogingivalJunction      = 0x0010,
		Mobility                  = 0x0020,
		Furcation                 = 0x0040,
		ProbingDepth              = 0x0080,
		ShowData                  = 0x0100,
		/// <summary>
		/// HideDisplay (0x0200) and IsOptionsShowing (0x0400) share the value with the measurement
		/// bits; masking with 0x00FF keeps the eight measures from Bleeding to ProbingDepth and
		/// drops ShowData and both of these.
		/// </summary>
		HideDisplay               = 0x0200,
		IsOptionsShowing          = 0x0400,
		// Other names the callers use for the same options.
		BleedingOn = Bleeding, ShowBleeding = Bleeding,
		SuppurationOn = Suppuration, ShowSuppuration = Suppuration, Pus = Suppuration,
		GingivalMarginOn = GingivalMargin, ShowGingivalMargin = GingivalMargin, GM = GingivalMargin,
		ClinicalAttachmentLevelOn = ClinicalAttachmentLevel, ShowCAL = ClinicalAttachmentLevel, CAL = ClinicalAttachmentLevel,
		MucogingivalJunctionOn = MucogingivalJunction, ShowMGJ = MucogingivalJunction, MGJ = MucogingivalJunction, MuccoGingivalJunction = MucogingivalJunction,
		MobilityOn = Mobility, ShowMobility = Mobility,
		FurcationOn = Furcation, ShowFurcation = Furcation, Furcations = Furcation,
		ProbingDepthOn = ProbingDepth, ShowProbeDepth = ProbingDepth, PD = ProbingDepth,
		/// <summary>
		/// Hide and newECShow are both the HideDisplay bit, 0x0200.
		/// </summary>
		ShowPerioData = ShowData, Hide = HideDisplay, newECShow = HideDisplay
	};

	/// <summary>
	/// Only SetCurrentToothSide takes a tooth number. The other members name at most a Laterality,
	/// and mobility, plaque and bone loss take no side at all.
	/// </summary>
	public interface IDataEntryPaneData
	{
		event Rallato.Perio.Common.SomethingChanged                       ToothInformationChanged;

		/// <summary>
		/// Blank is kept apart from the int value: each of the four depth measures has an IsBlank
		/// test and a SetToBlank call beside its Get and Set.
		/// </summary>
		bool ProbingDepthIsBlank(Laterality side);
		bool GingivalMarginIsBlank(Laterality side);
		bool ClinicalAttachmentLevelIsBlank(Laterality side);
		bool MucogingivalJunctionIsBlank(Laterality side);

		int  GetProbingDepth(Laterality side);
		int  GetGingivalMargin(Laterality side);
		int  GetClinicalAttachmentLevel(Laterality side);
		int  GetMucogingivalJunction(Laterality side);

		bool GetBleeding(Laterality side);
		bool GetSuppuration(Laterality side);
		
		/// <summary>
		/// Furcation follows the same split, with HasFurcationGrade and BlankFurcationGrade around
		/// the int grade.
		/// </summary>
		bool HasFurcationGrade(Laterality side);
		int  GetFurcationGrade(Laterality side);

		byte          GetMobility();
		PlaqueEnum    GetPlaque();
		BoneLossEnum  GetBoneLoss();

		string GetToothSideString();
		string GetToothCodeLongString();  // tooth number and everything

		void SetProbingDepth(Laterality side, int value);
		void SetGingivalMargin(Laterality side, int value);
		void SetClinicalAttachmentLevel(Laterality side, int value);
		void SetMucogingivalJunction(Laterality side, int value);

		void SetProbingDepthToBlank(Laterality laterality);
		void SetMucogingivalJunctionToBlank(Laterality laterality);
		void SetGingivalMarginToBlank(Laterality laterality);
		void SetClinicalAttachmentLevelToBlank(Laterality laterality);
		
		void SetFurcationGrade(Laterality side, int value);
		void SetBleeding(Laterality side, bool value);
		void SetSuppuration(Laterality side, bool value);
		void BlankFurcationGrade(Laterality side);
		void SetMobility(byte value);
		void SetPlaque(PlaqueEnum value);
		void SetBoneLoss(BoneLossEnum value);

		/// <summary>
		/// Takes a byte tooth number and a ToothSide, a different type from the Laterality used by
		/// the per-side members.
		/// </summary>
		void SetCurrentToothSide(byte toothNumber, ToothSide side);
	}

	/// <summary>
	/// None is 0 to Severe at 3, with Error at 4 just past that range; a byte above 4 cast to this
	/// enum gives a value that matches no member.
	/// </summary>
	public enum BoneLossEnum { None, Mild, Moderate, Severe,
		// Stored byte values: 0 none, 1 mild, 2 moderate, 3 severe.
		Blank = None, none = None, SlightToModerate = Mild, Horizontal = Mild, mild = Mild,
		ChangeUnknown = Moderate, Vertical = Moderate, moderate = Moderate,
		TotalLoss = Severe, Layered = Severe, severe = Severe, Error = 4 }

	/// <summary>
	/// Pairs a Deactivate call with a Deactivated event of type SomethingChanged; IActivate below
	/// follows the same shape for activation.
	/// </summary>
	public interface IDeactivate
	{
		void Deactivate();
		event SomethingChanged Deactivated;
	}

    public interface IActivate
	{
		void Activate();
		event SomethingChanged Activated;
	}

	/// <summary>
	/// Declares the same members as IActivate but is a separate type, so a class implementing one
	/// does not satisfy a cast or parameter of the other; the same holds for Delete_IDeactivate and
	/// IDeactivate.
	/// </summary>
	public interface Delete_IActivate
	{
		void Activate();
		event SomethingChanged Activated;
	}

	public interface Delete_IDeactivate
	{
		void Deactivate();
		event SomethingChanged Deactivated;
	}

	/// <summary>
	/// Select returns object, so callers have to cast the element; NumberOfElements gives the count
	/// of elements.
	/// </summary>
	public interface Delete_ISelectThings
	{
		object Select(int index);

		int NumberOfElements {get;}
	}

	public interface Delete_IWatchSelection
	{
		event SomethingHappened  SomethingWasSelected;

		int SelectedIndex{get;}
	}


	/// <summary>
	/// DateChanged delegate and event in ChooseExam
	/// </summary>
	public delegate void DateChanged(System.DateTime date);

	/// <summary>
	/// Carries a relative date change in three parts: days as a double, months and years as ints,
	/// e.g. (0, 1, 0) names one month and no days or years.
	/// </summary>
	public delegate void DateChangedRelative(double nDays, int nMonths, int nYears);

	/// <summary>
	/// IWatchSelection lets a client be called when the selection is changed.
	/// </summary>
	/// <summary>
	/// IChooseExamNavigator is the perimeter of delivery-side services
	/// of the ChooseExam(tm) modal dialog.
	/// </summary>
	public interface IChooseExamNavigator : IActivate, IDeactivate, ISelectThings, IWatchSelection
	{
		/// <summary>
		/// Cancel, OK, Move, Page, Top, Bottom and Select line up with the view's InvokeCancel,
		/// InvokeOk, InvokeMoveRelative, InvokePageRelative, SelectFirstItem, SelectLastItem and
		/// SelectCurItem, with matching return types: bool for OK, Move and Select, and void for
		/// the rest.
		/// </summary>
		void BringToTop();
		void Cancel();
		bool OK();

		bool Move(int Cnt);
		void Page(int Cnt);

		void Top();
		void Bottom();

		bool Select();

		/// <summary>
		/// Takes the view as IChooseExamViewNavigation, so the navigator depends on that interface
		/// rather than on a form class.
		/// </summary>
		void InjectView(Rallato.Perio.ChooseExam.IChooseExamViewNavigation view);
	}

	/// <summary>
	/// IChooseExamData is the purview of what the implementer of ChooseExam(tm) should implement.
	/// </summary>
	public interface IChooseExamData
	{
		IExams Exams();
        
		// Date Entry
		//
		System.Collections.Generic.List<IPerioExam> GetSortedExams(ChooseExamDialogKind dialogKind);
		DateTime Date{get; set;}
		bool DateWasSelected {get; set;}
        /// <summary>
        /// SelectedExamDates is an untyped ArrayList, unlike the generic List that GetSortedExams
        /// returns, so its items come back as object.
        /// </summary>
        System.Collections.ArrayList SelectedExamDates{get; set;}
	}

	/// <summary>
	/// Open (0) to SelectCompareExams (4) follow declaration order, SelectPerioExams is SelectExams
	/// (2), and Baseline is set to 6, which leaves 5 unnamed.
	/// </summary>
	public enum ChooseExamDialogKind {Open, Delete, SelectExams, SelectExamAttachments, SelectCompareExams, SelectPerioExams = SelectExams, Baseline = 6};
	/// <summary>
	/// AllRecords is 0, SavedRecords 1 and DeletableRecords 2; NoFilter, SelectAllExams and
	/// SELECT_EXAM all mean 0, and NotLinkedWithInsClaims means 2.
	/// </summary>
	public enum ESelectExamFilter {AllRecords, SavedRecords, DeletableRecords, NoFilter = AllRecords, SelectAllExams = AllRecords, SELECT_EXAM = AllRecords, NotLinkedWithInsClaims = DeletableRecords}

	public interface IAddress
	{
		string Line1 { get; set; }
		string Line2 { get; set; }
		string City { get; set; }
		string State { get; set; }
		string Zip { get; set; }
	}

	public delegate void FormLoading();

	/// <summary>
	/// ICurrentProviderProvider is an interface implemented by the <see cref="CurrentProviderProvider"/>
	/// </summary>
	public interface ICurrentProviderProvider
	{
		IDentalProvider CurrentProvider{get; set;}
		event SomethingChanged ProviderChanged;
		/// <summary>
		/// The default provider is passed through its own method rather than through the
		/// CurrentProvider setter.
		/// </summary>
		void SetDefaultProvider(IDentalProvider defaultDentalProvider);
	}

	/// <summary>
	/// Ten members take 0 to 9 in order, with ExamList last at 9.
	/// </summary>
	public enum GUIClient
	{
		ProviderList,
		ProviderName,
		ProviderPhone,
		ProviderEmail,
		ProviderWeb,
		ProviderStreet,
		ProviderCity,
		ProviderState,
		ProviderZip,
		ExamList         //PerioSettingsProviderDropdown.cs adds these, but there is a call in
		//FinalView that does a switch and sets the combobox per sender.  PerioSettingsExamList.cs
	}

	/// <summary>
	/// Not the EventArgs shape: the new value arrives as a plain object, so a handler has to cast
	/// it to whatever the sender carries.
	/// </summary>
	public delegate void GUIClientChangedEventHandler(object sender, object newVal);

	public interface ICursorPosition
	{
		/// <summary>
		/// The tooth position is a byte, so it ranges from 0 to 255.
		/// </summary>
		byte ToothPosition{get; set;}
	}

	public interface IAssignToothMeasurements
	{
		/// <summary>
		/// Each setter takes a CursorPosition value with the measurement; mobility is a byte here,
		/// as it is in IDataEntryPaneData.
		/// </summary>
		void SetBoneLoss(CursorPosition cursorPos, BoneLossEnum boneloss);
		void SetMobility(CursorPosition cursorPos, byte mobility);
		void SetPlaque(CursorPosition cursorPos, PlaqueEnum plaque);
	}

	/// <summary>
	/// Nine controls are numbered 0 to 8 in order; each one except PerioNotesSub (4) also has one
	/// or more alias names.
	/// </summary>
	public enum ActiveCtrlKey
	{
		Compare,               //PerioSettingsCompareExams.cs
		DisplayOptionsFor,     //PerioSettingsDisplayOptionsFor.cs
		ExamInfoTemplates,     //PerioSettingsExamInfoTemplateCombo.cs
		PerioNotes,            //PerioNotesRecord.cs & PerioNotes.cs
		PerioNotesSub,         //PerioNotesSub.cs
		PeriodontalCaseType,   //PerioSettingsPeriodontalCaseTypes.cs
		PatientStatus,         //PerioSettingsPatientStatusCombo.cs
		PerioStatus,           //PerioSettingsPerioStatusCombo.cs
		MiscNotesCommandMode,  //newly created PerioNotesFullScreenMode.cs
		// Other names the callers use for the same controls.
		ctrlKey0 = Compare, tblCompare = Compare, ctrlKey1 = DisplayOptionsFor, tblDisplayOptionsFor = DisplayOptionsFor,
		ECTRL_THEME = ExamInfoTemplates, NoteTemplatesControl = ExamInfoTemplates,
		ECTRL_ATTACHMENT = PerioNotes, PerioNotesControl = PerioNotes,
		ECTRL_CASE_TYPE = PeriodontalCaseType, PeriodontalCaseTypeControl = PeriodontalCaseType,
		ECTRL_PT_STATUS = PatientStatus, PatientStatusControl = PatientStatus,
		ECTRL_PERIO_STATUS = PerioStatus, PerioStatusControl = PerioStatus,
		ECTRL_MISC_NOTES = MiscNotesCommandMode, MiscNotesControl = MiscNotesCommandMode
	};

	public interface ICurrentExamProvider
	{
		/// <summary>
		/// The current and previous exams are read-only here; CurrentExamChanged hands the new exam
		/// to its handlers as the ExamChangedEventHandler argument.
		/// </summary>
		IPerioExam CurrentExam{get;}
		IPerioExam PreviousExam{get;}
		event ExamChangedEventHandler CurrentExamChanged;
	}

	/// <summary>
	/// ExamChangedEventHandler is called when the user selects a new perio exam.  The
	/// new IPerioExam is injected.
	/// </summary>
    public delegate void ExamChangedEventHandler(IPerioExam newExam);

	/// <summary>
	/// SelectInitialPatientReturn is the kind of return type from SelectInitialPatient() in IDataBase.
	/// </summary>
    
    // A tooth number super cell is drawn as circled text, a tooth state super cell as a stretched image,
    // a basic one as text on its background.
    public enum GridCellLayout { Text, Image, ToothNumber, ToothState, Background, CircledText = ToothNumber, ImageStretch = ToothState, Basic = Background };
    
    /// <summary>
    /// Left is 0 and Right is 1; FRONT_POV and Mandibular both mean 0, and BACK_POV means 1.
    /// </summary>
    public enum DentistPOV {Left, Right, FRONT_POV = Left, BACK_POV = Right, Mandibular = Left};

    // The stored exam's furcation encoder (ExamToRecord) reads the centre site as Mesial and the mesial
    // site as Center; the decoder (RecordToExam) writes them back as LATERAL_CENTER and LATERAL_MESIAL.
    public enum DentalLaterality {Distal, Central, Mesial, LATERAL_MESIAL, LATERAL_DISTAL = Distal, LATERAL_CENTER = Mesial, Center = LATERAL_MESIAL}

    /// <summary>
    /// The values are distinct powers of two from 1 to 8, but the enum has no [Flags] attribute, so
    /// ToString on a combination such as 5 prints the number instead of member names.
    /// </summary>
    public enum Charts {DataChart = 1, PocketDepthsOnly = 2, GraphicChart = 4, CombinedGraphicAndDataChart = 8};

    /// <summary>
    /// Shaded is 0, LightShaded 1 and Outlined 2; this enum is separate from EToothSets, where
    /// Outline is 3.
    /// </summary>
    public enum GraphicToothStyle { Shaded, LightShaded, Outlined };
}

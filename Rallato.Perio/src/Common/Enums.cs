namespace Rallato.Perio.Common;

public delegate void ListBoxSelectionChanged(int Cnt);

public delegate void SomethingChanged();

public delegate void SomethingHappened(object data);

public delegate void PatientChangedEventHandler(IPatient newPatient);

#region Data Entry Pane Enums
public enum Laterality
{
  Left, Center, Right, Uninitialized,
  // Other names the callers use for the three sites of a tooth side, in the same left to right
  // order as the grid columns (the anatomical sites are DentalLaterality).
  LateralityLeft = Left, LaterallityCenter = Center, LaterallityRight = Right,
  Distal = Left, DISTAL = Left, LATERAL_DISTAL = Left,
  Central = Center, LATERAL_CENTER = Center, Facial = Center, Buccal = Center, BUCCAL = Center, Gingival = Center,
  Mesial = Right, MESIAL = Right, LATERAL_MESIAL = Right,
  None = Uninitialized, Unknown = Uninitialized,
  Spanning = 4
}

/// <summary>
/// The values are not contiguous, and stored data may depend on them, so don't renumber.
/// </summary>
public enum Measure
{
  PocketDepth = 0, Bleeding = 3, Suppuration = 4, GingivalMargin = 6,
  ClinicalAttachmentLevel = 9, MucogingivalJunction = 12, FurcationGrade = 13,
  ToothMobility = 14, ToothPlaque = 15, ToothBoneLoss = 16,
  ToothPMB = 17, ToothState = 18, Blank = 19, Label = 20, ToothNumber = 21,
  InterproximalBleeding = 22,
  InterproximalSuppuration = 23,
  // Other names the callers use for the same measurements.
  ProbingDepth = PocketDepth, ProbeDepth = PocketDepth, Facial = PocketDepth, Probing = PocketDepth, Probing_Depth = PocketDepth,
  Gingival = GingivalMargin,
  CAL = ClinicalAttachmentLevel, Clinical = ClinicalAttachmentLevel, ClinicalAttachment = ClinicalAttachmentLevel,
  ClinAttLevel = ClinicalAttachmentLevel, ClinAttach = ClinicalAttachmentLevel, AttachmentLevel = ClinicalAttachmentLevel,
  MGJ = MucogingivalJunction, Mucogingival = MucogingivalJunction, MucoGingivalJuntionDistance = MucogingivalJunction,
  Furcation = FurcationGrade, FGRADE = FurcationGrade,
  Mobility = ToothMobility, Plaque = ToothPlaque,
  BoneLoss = ToothBoneLoss, Bone_Loss = ToothBoneLoss, Boneloss = ToothBoneLoss,
  LineName = Label,
  // The perio grid's names: its four numeric rows per side (PD, GM, CAL, MGJ) and the row of
  // tooth values (PMB) with mobility in the middle column.
  GingivalLevel = PocketDepth, PMB = ClinicalAttachmentLevel, Bone = MucogingivalJunction,
  ToothStuff = ToothPMB, Impaction = ToothMobility,
  // Measures that are not stored in the exam data.
  BleedingMarginal = 1, SuppurationMarginal = 2, BleedingToggleLeftRight = 5, SuppurationToggleLeftRight = 7,
  None = 26, Unspecified = None, Class = 27, Crown = 28, Implant = 29,
  BPE = 30, ToothSide = 32,
  // The exam comparison graph's names for the lines and marks it draws.
  ProbingDepthBuccal = PocketDepth, RecessionBuccal = GingivalMargin, RecessionLevelBuccal = ClinicalAttachmentLevel,
  BleedingBuccal = Bleeding, SuppurationBuccal = Suppuration, FurcationBuccal = FurcationGrade
}

/// <summary>
/// Starts at 1, not 0. The values after LowerRight name groups of quadrants; Illegal marks an
/// invalid value.
/// </summary>
public enum MouthQuadrant
{
  UpperLeft = 1, UpperRight, LowerLeft, LowerRight, FullMouth,
  LeftMouth, RightMouth, UpperArch, LowerArch, Illegal,
  UpperLeftQuadrant = UpperLeft, UpperRightQuadrant = UpperRight, LowerLeftQuadrant = LowerLeft,
  LowerRightQuadrant = LowerRight, LeftSideOfMouth = LeftMouth, RightSideOfMouth = RightMouth,
  Quadrant_Unknown = Illegal
}

public enum ToothSide
{
  Facial = 0, Lingual, Uninitialized,
  Buccal = Facial, BUCCAL = Facial, FACIAL = Facial, ToothFacial = Facial, Aboral = Facial, Right = Facial,
  LINGUAL = Lingual, ToothLingual = Lingual, Oral = Lingual, Left = Lingual,
  Undefined = Uninitialized, Unknown = Uninitialized, None = Uninitialized,
  ToothSideDistal = 3
}

public enum SiteType
{
  /// <summary>
  /// SiteType and SiteLocationDentistPOV list their members in parallel order, from the patient's
  /// view and the dentist's view.
  /// </summary>
  FacialDistal, FacialCentral, FacialMesial, LingualDistal
  , LingualCentral, LingualMesial, Illegal,
  // The names Site uses, in the same parallel order.
  Mesiofacial = FacialDistal, Distofacial = FacialCentral, Facial = FacialMesial,
  Mesiolingual = LingualDistal, Distolingual = LingualCentral, Lingual = LingualMesial
}

public enum SiteLocationDentistPOV
{
  FacialLeft, FacialCenter, FacialRight, LingualLeft, LingualCenter
  , LingualRight, Illegal,
  // Other names the callers use, in the same order (left, center, right; facial, then lingual).
  Mesiofacial = FacialLeft, Distofacial = FacialCenter, Facial = FacialRight,
  Mesiolingual = LingualLeft, Distolingual = LingualCenter, Lingual = LingualRight,
  // The graphic chart draws its Mesial sites at the left and its Distal sites at the right.
  FacialMesial = FacialLeft, FacialDistal = FacialRight, LingualMesial = LingualLeft, LingualDistal = LingualRight,
  DistoBuccal = FacialLeft, Buccal = FacialCenter, MesioBuccal = FacialRight, DistoLingual = LingualLeft, MesioLingual = LingualRight,
  DistalAboral = FacialLeft, BuccalAboral = FacialCenter, MesialAboral = FacialRight,
  DistalOral = LingualLeft, BuccalOral = LingualCenter, MesialOral = LingualRight,
  // The sites of the lingual line as DrawLingualLine walks it, left to right.
  SiteLocationLeft = LingualLeft, SiteLocationTop = LingualCenter, SiteLocationRight = LingualRight,
  None = Illegal
}

#region Side and Arch Delegates
public delegate void ToothChangedHandler(byte ToothPosition);

public delegate void SiteChangedHandler(int ToothPosition, SiteLocationDentistPOV location);
#endregion

#endregion
#region Letters
/// <summary>
/// Bit flags, so several letters can be combined in one value.
/// </summary>
public enum Letters
{
  InsuranceConsultant = 1,
  PatientFile = 2,
  PatientInitial = 4,
  PatientProgress = 8,
  PatientCompletion = 0x10,
  ReferringDentistInitial = 0x20,
  ReferringDentistProgress = 0x40,
  ReferringDentistCompletion = 0x80
}
#endregion
#region Measurement

public enum ToothNumberingType
{
  USToothNumber = 0,
  InternationalToothNumber = 1,
  Universal = USToothNumber, Standard = USToothNumber, FDI = InternationalToothNumber,
  LetterPalmer = 2
}

public enum UIToothNumberingSystem
{
  US = 0,
  International = 1,
  American = US, North_America = US, ToothNumberingUnitedStates = US, UNIVERSAL = US, USToothNumbering = US
}
#endregion

#region Page 3/4
public enum PatientPOV
{  // Legacy types. Keep using, don't want to break old code
  Left, Right
}

/// <summary>
/// Every member is a separate bit so the set fits in the PaintTypes int. Missing is bit 22, so an
/// int holds them all.
/// </summary>
public enum PaintType
{
  _3_4_Crown_Hatched = 1,
  _3_4_Crown_Outline = 0x0002,
  _3_4_Crown_Solid = 0x0004,
  Bridge_Hatched = 0x0008,
  Bridge_Outline = 0x0010,
  Bridge_Solid = 0x0020,
  Bridge_Retainer_Crown_Hatched = 0x0040,
  Bridge_Retainer_Crown_Outline = 0x0080,
  Bridge_Retainer_Crown_Solid = 0x0100,
  Crown_Hatched = 0x0200,
  Crown_Outline = 0x0400,
  Crown_Solid = 0x0800,
  Denture_Hatched = 0x1000,
  Denture_Outline = 0x2000,
  Denture_Solid = 0x4000,
  Impacted_Distal = 0x8000,
  Impacted_Mesial = 0x10000,
  Implant_Blade = 0x20000,
  Implant_Cylinder = 0x40000,
  Pins = 0x80000,
  Posts = 0x100000,
  Unerupted = 0x200000,
  Missing = 0x400000

}
public enum PanelVisibility
{
  Toggle, Show, Hide, Minimize, Maximize,
  Visible = Show, Hidden = Hide, Minimized = Minimize, Maximized = Maximize, Closed = 5
}

#endregion
#region Notes
public enum NoteType
{
  Color, Texture, Margins, Attachment, Papillae, Sulcus,
  Contour, Bleeding, Suppuration, BoneLoss, BoneDefects,
  Plaque, Calculus, Stain, EndOfList,
  // All stands for every note; the exam keeps one note per value below EndOfList.
  All = EndOfList
}
#endregion

#region X-gique
// have to have this here because the business layer
// doesn't know about Preferences
public enum SaveExamStates
{
  /// <summary>
  /// Kept here so the business layer can use it without a reference to Preferences.
  /// </summary>
  EXAMSAVED, DONTSAVE, CANCEL, NEWEXAMCLEAN,
  // Other names the callers use: cancelled (also what a patient switch stops on), saved or
  // nothing to save, discarded, and a clean exam that was never saved.
  SAVE_EXAM_CANCEL = CANCEL, e_cancel = CANCEL, SaveAndLoad = CANCEL,
  SAVE_EXAM_NOT_CARED_ABOUT = EXAMSAVED, SAVE_EXAM_NO_BECAUSE_DIRTY = DONTSAVE,
  SAVE_EXAM_NO_BECAUSE_SAVED = NEWEXAMCLEAN
}
#endregion

public enum PerioReportType
{
  Unknown = 0,
  Graphic = 1,
  Data = 2,
  Graphical = Graphic,
  ExamComparisonReport = 3, ExamComparisonProbingGrid = 4, ExamComparisonGraphic = 5
}

public enum SelectInitialPatientReturn
{
  NoError = 0,        // good
  InvalidPatient = 1, // the patient id was not valid (because it's holding
  // the id of a patient that has been previously
  // deleted from the database)
  OtherError = 2,     // some other bad error; should
  // probably be logged, but user should never
  // see this
  Success = NoError, PatientNotFound = InvalidPatient, e_failure = InvalidPatient, GeneralError = OtherError
}

public enum ProviderType
{
  PrimaryProvider = 0, // just to keep both IDs and images in list
  // in sync (debatable choice)

  SecondaryProvider = 1,
  Staff = 2,
  DentalProvider = PrimaryProvider, Specialist = SecondaryProvider, Hygeinist = Staff
}

/// <summary>
/// Ordered from lightest to heaviest, starting at zero.
/// </summary>
public enum PlaqueEnum
{
  None = 0,
  Light,
  Moderate,
  Heavy,
  // Stored byte values: 0 none, 1 light, 2 moderate, 3 heavy.
  Blank = None, Plaque_None = None, Plaque_Light = Light, Present = Light,
  Medium = Moderate, ModerateLarge = Moderate, Plaque_Moderate = Moderate,
  General = Heavy, Plaque_Heavy = Heavy,
  Error = 4
}

public enum eFlag { unknown, on, off, blank,
  NONE = unknown, SET = on, Set = on, RESET = off, Clear = off, Delete = blank, BLANK = blank, bleeding = 4 }

#region Preference Colors
public enum PreferenceColors
{
  ProbingDepth = 0x00,
  GingivalMargin,
  CAL,
  MGJ,
  DataZooming,
  Exam1,
  /// <summary>
  /// Members are numbered by position, so renaming is harmless but reordering changes the values.
  /// </summary>
  Exma2,
  Exam3,
  Exam4,
  Exam5,
  Background,
  Gingiva,
  GingivaLines,
  ToothNumbers,
  PaintTypes
}
#endregion

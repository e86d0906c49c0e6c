using System;

namespace Rallato.PORep
{
    #region Public Enumerations
    /// <summary>
    /// Short-backed codes that are stored in the database as numbers, so existing values must not
    /// be renumbered.
    /// </summary>
    public enum EAdditionalCodesFlag : short
    {
        NoAdditionInfo = 0,
        MapForNumberSurfaces = 1,
        EachAdditionalMap = 2,
        MouthRangeTeeth = 3,
        MouthRangeSelected = 4,
        // The names the business objects use; the last three are further codes of the procedure code.
        ShotCodeRangeStartEnd = MouthRangeSelected,
        Bitewings = 5,
        SmallPitNotExtensive = 6,
        SmallPitInvasive = 7,
        // The names the procedure adder uses for the tooth and mouth ranges.
        ToothRange = MouthRangeTeeth,
        FullMouthAreaRange = MouthRangeSelected
    }

    public enum EArch : byte
    {
        Undefined = 0,
        Maxillary = 1,
        Mandibullary = 2
    }

    /// <summary>
    /// Bit flags that can be combined, for example Hide | ReadOnly = 0x3.
    /// </summary>
    [Flags]
    public enum EDefaultColumnState : byte
    {
        Undefined = 0x0,
        Hide = 0x1,
        ReadOnly = 0x2,
        MultiLine = 0x4,
        Required = 0x10,
        ForceVisiblePrimary = 0x20,
        ForceGroupingNonSortable = 0x40,
        Bind = 0x80,
        // The names callers give the plain shown and hidden states. The column chooser ticks the
        // Displayed columns; its dialogs store a ticked column as Checked, VisibleFixed or eVisible
        // and an unticked one as Unchecked, Invisible or eNotVisible.
        Visible = Undefined,
        Show = Undefined,
        eVisible = Undefined,
        Displayed = Undefined,
        DisplayCurrent = Undefined,
        EDCIncluded = Undefined,
        Hidden = Hide,
        Invisible = Hide,
        NotVisible = Hide,
        eNotVisible = Hide,
        Unchecked = Hide,
        Checked = Displayed,
        DefaultAndSelected = Checked,
        VisibleFixed = Visible,
    }

    public enum ECasePriority : short
    {
        None = 0,
        Immediate = 1,
        Eventual = 2,
        Optional = 3
    }

    public enum ECaseStatus : short
    {
        Undefined = 0,
        Created = 1,
        Printed = 2,
        PreAuthPrim = 3,
        PreAuthSec = 4,
        FollowUpMade = 5,
        Referred = 6,
        Proposed = 7,
        Accepted = 8,
        Rejected = 9,
        Completed = 10,
        // A case replaced by another; final like Completed.
        Obsolete = 11
    }

    /* original chart flags */
    public enum EChartStatus : short
    {
        Undefined = 0x0,
        Financial = 0x5a,
        PreAuth = 0x5f,
        ExistingOther = 100,
        Existing = 0x65,
        Completed = 0x66,
        TreatmentPlanA = 0x69,
        TreatmentPlanB = 0x6a,
        TreatmentPlanC = 0x6b,
        RejectedTxCaseStatus = 0x70,
        PerioCharting = 0x6c,
        Condition = 0x6d,

        // The names the business objects use. Treatment-plan statuses are the four TxPlan values of
        // the stored chart status (105, 106, 107, 112); "EO" conditions are 100, "E" are 101.
        ChartStatusConditionComplete = ExistingOther,
        ChartStatusConditionExisting = Existing,
        ChartStatusTreatmentComplete = Completed,
        Treated = Completed,
        Complete = Completed,
        ChartStatusTreatmentCurrentNew = TreatmentPlanA,
        TreatmentPlanned = TreatmentPlanA,
        TreatmentPlan = TreatmentPlanA,
        TxPlan = TreatmentPlanA,
        RecomendedTreatment = TreatmentPlanA,
        ChartStatusTreatmentNewAlternative = TreatmentPlanB,
        TreatmentPlannedAlternate = TreatmentPlanB,
        Alternative = TreatmentPlanB,
        ChartStatusTreatmentCisNotls = TreatmentPlanC,
        ChartStatusTreatmentRejected = RejectedTxCaseStatus,
        TxRejected = RejectedTxCaseStatus,
        ChartStatusCondition = Condition,
        TxPresented = TreatmentPlanB,
        TxCompleted = TreatmentPlanC,
        PerioExam = PerioCharting,
        None = Undefined,
        Unknown = Undefined,
        ExistingCurrent = Existing,
        NotAccepted = RejectedTxCaseStatus,
        InsuranceProcessCompleteNotPosted = Financial,
        // Procedures a claim carries: completed work and existing work.
        EsNormal = Completed,
        EsAccepted = Completed,
        EsPreexisting = Existing,
        Euns = ExistingOther,

        // Statuses the newer status model names that the stored chart status never holds, so no
        // stored procedure matches them: a treatment being undone (painted after the others), the
        // finer planning and appointment states, the audit tokens and the other progress items.
        UndoTreatment = 0x71,
        Planned = 0x72,
        PreviouslyPlanned = 0x73,
        Cancelled = 0x74,
        NoPriorAuth = 0x75,
        AwaitingPriorAuth = 0x76,
        FuturePhase = 0x77,
        InitiatedroadRoad = 0x78,
        Scheduled = 0x79,
        BrokenScheduled = 0x7a,
        SpecificTime = 0x7b,
        TokenStatus = 0x7c,
        TokenCombinedProcedure = 0x7d,
        TokenChangedScratch = 0x7e,
        TokenEntryRecord = 0x7f,
        MultiPrevious = 0x80,
        Referral = 0x81,
        ClinicalNote = 0x82,
        // A diagnostic entry (stored status 111) and a condition of the older chart.
        ChartStatusDiagCase = 0x6f,
        ChartStatusLegacyCondition = 0x83,

        // The names the chart, progress, coverage, presenter and report parts use for the
        // statuses above. The four treatment-plan statuses keep their order: planned, scheduled
        // (presented), completed, and the fourth (112).
        Null = Undefined,
        Treatment = TreatmentPlanA,
        Treatment_outstanding = TreatmentPlanB,
        Treatment_referral = RejectedTxCaseStatus,
        TreatmentPln = TreatmentPlanA,
        TreatmentPlnSched = TreatmentPlanB,
        TreatmentPlnCmp = TreatmentPlanC,
        TreatmentPlnRef = RejectedTxCaseStatus,
        ctsTPlanned = TreatmentPlanA,
        ctsTPresented = TreatmentPlanB,
        CompleteProc = Completed,
        ExistOther = ExistingOther,
        ExistingPrev = ExistingOther,
        ExistingCurr = Existing,
        ReferredOut = Referral,
        Existo = ExistingOther,
        Treatment_Plan = TreatmentPlanA,
        Treatment_Plan_Added = TreatmentPlanB,
        Treatment_Plan_Saved = TreatmentPlanC,
        Treatment_Plan_Delete = RejectedTxCaseStatus,

        // Further statuses of the newer status model, which the stored chart status never holds.
        ReferredIn = 0x84,
        Appointment = 0x85,
        Cannonical = 0x86,
        Empty = 0x87,
        Normal = 0x88,
        Taken = 0x89,
        ECTStatus_Deleted = 0x8a,
        AlreadyRecorded = 0x8b,
        StartedAndCompleted = 0x8c,
        Eligible = 0x8d,
        Excluded = 0x8e,
        PlannedCase = 0x8f,
        ActiveCase = 0x90,
        PendingApproval = 0x91,
        Accepted = 0x92,
        Extracted = 0x93,
        MissingToothNumber = 0x94,
        Unerupted = 0x95,
        CompletedOther = 0x96,
        CompletedInOffice = 0x97
    }

    public static class ChartStatusExtensions
    {
        /// <summary>Whether the status is one of the four treatment-plan (case) statuses.</summary>
        public static bool IsTxCase(this EChartStatus status)
        {
            return status == EChartStatus.TreatmentPlanA || status == EChartStatus.TreatmentPlanB
                || status == EChartStatus.TreatmentPlanC || status == EChartStatus.RejectedTxCaseStatus;
        }
    }

    public enum EColumnHAlign : int
    {
        Default = 0,
        Left = 1,
        Center = 2,
        Right = 3
    }
    public enum EColumnSortStyle : int
    {
        Unsorted = 0,
        Assending = 1,
        Desending = 2
    }

    public enum ECopyProcedureCodeNoteTo : short
    {
        DoNotCopy = 0,
        CopyToProcedureNote = 1,
        CopyToClinicalNote = 2,
        ProcedureNoteToClinicalNote = CopyToClinicalNote
    }

    /// <summary>
    /// Permanent teeth are 1–32 and primary teeth A–T are 33–52. Several names share a value:
    /// SuperNumeraryInternational and SuperNumerary7 are both 67, and the Q1–Q4 names equal
    /// SuperNumerary1, 11, 21 and 31. Because of this, converting one of these values to a name may
    /// give either alias.
    /// </summary>
    public enum ERallatoToothNumber : short
    {
        Mouth = 0,
        Permanent1 = 1,
        Permanent2 = 2,
        Permanent3 = 3,
        Permanent4 = 4,
        Permanent5 = 5,
        Permanent6 = 6,
        Permanent7 = 7,
        Permanent8 = 8,
        Permanent9 = 9,
        Permanent10 = 10,
        Permanent11 = 11,
        Permanent12 = 12,
        Permanent13 = 13,
        Permanent14 = 14,
        Permanent15 = 15,
        Permanent16 = 16,
        Permanent17 = 17,
        Permanent18 = 18,
        Permanent19 = 19,
        Permanent20 = 20,
        Permanent21 = 21,
        Permanent22 = 22,
        Permanent23 = 23,
        Permanent24 = 24,
        Permanent25 = 25,
        Permanent26 = 26,
        Permanent27 = 27,
        Permanent28 = 28,
        Permanent29 = 29,
        Permanent30 = 30,
        Permanent31 = 31,
        Permanent32 = 32,
        PrimaryA = 33,
        PrimaryB = 34,
        PrimaryC = 35,
        PrimaryD = 36,
        PrimaryE = 37,
        PrimaryF = 38,
        PrimaryG = 39,
        PrimaryH = 40,
        PrimaryI = 41,
        PrimaryJ = 42,
        PrimaryK = 43,
        PrimaryL = 44,
        PrimaryM = 45,
        PrimaryN = 46,
        PrimaryO = 47,
        PrimaryP = 48,
        PrimaryQ = 49,
        PrimaryR = 50,
        PrimaryS = 51,
        PrimaryT = 52,
        // The names the business objects use: no tooth, and the first and last permanent and primary teeth.
        Invalid = -1,
        None = Mouth,
        ADULTTOOTH_1 = Permanent1,
        ADULTTOOTH_32 = Permanent32,
        PRIMARYTOOTH_A = PrimaryA,
        PRIMARYTOOTH_T = PrimaryT,
        A = PrimaryA,
        T = PrimaryT,
        SuperNumeraryInternational = 67,
        SuperNumeraryInternationalQ1 = 61,
        SuperNumeraryInternationalQ2 = 71,
        SuperNumeraryInternationalQ3 = 81,
        SuperNumeraryInternationalQ4 = 91,
        SuperNumerary1 = 61,
        SuperNumerary2 = 62,
        SuperNumerary3 = 63,
        SuperNumerary4 = 64,
        SuperNumerary5 = 65,
        SuperNumerary6 = 66,
        SuperNumerary7 = 67,
        SuperNumerary8 = 68,
        SuperNumerary9 = 69,
        SuperNumerary10 = 70,
        SuperNumerary11 = 71,
        SuperNumerary12 = 72,
        SuperNumerary13 = 73,
        SuperNumerary14 = 74,
        SuperNumerary15 = 75,
        SuperNumerary16 = 76,
        SuperNumerary17 = 77,
        SuperNumerary18 = 78,
        SuperNumerary19 = 79,
        SuperNumerary20 = 80,
        SuperNumerary21 = 81,
        SuperNumerary22 = 82,
        SuperNumerary23 = 83,
        SuperNumerary24 = 84,
        SuperNumerary25 = 85,
        SuperNumerary26 = 86,
        SuperNumerary27 = 87,
        SuperNumerary28 = 88,
        SuperNumerary29 = 89,
        SuperNumerary30 = 90,
        SuperNumerary31 = 91,
        SuperNumerary32 = 92,
        SuperNumeraryA = 93,
        SuperNumeraryB = 94,
        SuperNumeraryC = 95,
        SuperNumeraryD = 96,
        SuperNumeraryE = 97,
        SuperNumeraryF = 98,
        SuperNumeraryG = 99,
        /// <summary>
        /// At 100, this shares its value with EChartStatus.ExistingOther, which matters only if the
        /// two enums are mixed.
        /// </summary>
        SuperNumeraryH = 100,
        SuperNumeraryI = 101,
        SuperNumeraryJ = 102,
        SuperNumeraryK = 103,
        SuperNumeraryL = 104,
        SuperNumeraryM = 105,
        SuperNumeraryN = 106,
        SuperNumeraryO = 107,
        SuperNumeraryP = 108,
        SuperNumeraryQ = 109,
        SuperNumeraryR = 110,
        SuperNumeraryS = 111,
        SuperNumeraryT = 112,

        // The names the tooth-selection box uses: the first and last permanent teeth, the first
        // supernumerary of each run, the FDI central incisors of each quadrant (permanent "Third",
        // primary "First"), and the FDI supernumerary codes (x9 per quadrant, 99 unspecified).
        Atom = Permanent1,
        ThirdMolar = Permanent32,
        Sup51 = SuperNumerary1,
        SupAs = SuperNumeraryA,
        UpperRightThird = Permanent8,
        UpperLeftThird = Permanent9,
        LowerLeftThird = Permanent24,
        LowerRightThird = Permanent25,
        UpperRightFirst = PrimaryE,
        UpperLeftFirst = PrimaryF,
        LowerRightFirst = PrimaryO,
        LowerLeftFirst = PrimaryP,
        UpperRightLast = SuperNumeraryInternationalQ1,
        UpperLeftLast = SuperNumeraryInternationalQ2,
        LowerLeftLast = SuperNumeraryInternationalQ3,
        LowerRightLast = SuperNumeraryInternationalQ4,
        NineX = SuperNumeraryInternational
    }

    public enum EFamilyPosition : short
    {
        NotSet = 0,
        Single = 1,
        Married = 2,
        Child = 3,
        Other = 4,
        // The names the business code gives them.
        Unknown = NotSet,
        Spouse = Married,
        Patient = Other,
    }

    public enum EFutureDateRange : short
    {
        Undefined = 0,
        OneYearFromCurrentDate = 1,
        ThreeMonthsFromCurrentDate = 2,
        OneMonthFromCurrentDate = 3,
        BeginningOfNextCalenderYear = 4,
        BeginningOfNextFiscalYear = 5,
        BeginningOfNextMonth = 6,
        PrimInsBenRenewalMonth = 7,
        // The names the treatment cases use.
        Next_Year = OneYearFromCurrentDate,
        End_Next_Quarter = ThreeMonthsFromCurrentDate,
        End_Next_Month = OneMonthFromCurrentDate,
        Jan_1_Next_Year = BeginningOfNextCalenderYear,
        End_Next_Fiscal_Year = BeginningOfNextFiscalYear,
        Next_Month = BeginningOfNextMonth,
        Renewal = PrimInsBenRenewalMonth
    }

    public enum EMetaDataType : byte
    {
        Undefined = 0,
        RallatoUtlraGrid = 1,
        DataServiceController = 2,
        DefaultData = 3,
        // The column lists of the visit, case and appointment grids.
        eVisitList = 4,
        Alloy = 5,
        Compact = 6,
        // The name the progress-notes options use.
        DefaultColumnList = DefaultData
    }

    public enum ENodeTypes : short
    {
        None = 0,
        Case = 1,
        Procedure = 2,
        Visit = 3
    }

    public enum EPaintType : int
    {
        Undefined = 0,
        SurfaceRestoration = 1,
        Pin = 2,
        Post = 3,
        Apicoectomy = 4,
        Abscess = 5,
        Sealant = 6,
        Crown_Solid = 7,
        Crown_Hatched = 8,
        Crown_Outline = 9,
        RootCanal = 10,
        Crown_34_Solid = 11,
        Crown_34_Hatched = 12,
        Crown_34_Outlined = 13,
        Bridge_Solid = 14,
        Bridge_Hatched = 15,
        Bridge_Outline = 16,
        BridgeRetainer_Solid = 17,
        BridgeRetainer_Hatched = 18,
        BridgeRetainer_Outline = 19,
        Denture_Solid = 20,
        Denture_Hatched = 21,
        Denture_Outline = 22,
        Impacted_Distal = 23,
        Impacted_Mesial = 24,
        Drifting_Distal = 25,
        Drifting_Mesial = 26,
        Extraction = 27,
        Implant = 28,
        Implant_Blade = 29,
        Unerupted = 30,
        OpenContact_Mesial = 31,
        OpenContact_Distal = 32,
        NonFunctionalTooth = 33,
        Hypersensitivity = 34,
        Recession = 35,
        Fractured = 36,
        WatchTooth = 37,
        BoxedTooth = 38,
        CircledTooth = 39,
        SurfaceRest_Solid = 40,
        SurfaceRest_Hatched = 41,
        SurfaceRest_Dotted = 42,
        Abrasion = 43,
        Inlay_Dotted = 44,
        Inlay_Hatched = 45,
        Inlay_Solid = 46,
        // The paint types of the newer chart: names for the ones above, then the further types.
        Missing = Extraction,
        ImpactedDistal = Impacted_Distal,
        ImpactedMesial = Impacted_Mesial,
        Dentures = Denture_Solid,
        FixedBridge = Bridge_Solid,
        NonPulpSoftTissueGrowth = 47,
        PeriapicalLesion = 48,
        RootPerioLesion = 49,
        PerioPostSurgery = 50,
        InternalResorption = 51,
        ExternalResorption = 52,
        Dens_Evagin = 53,
        Dens_Invagin = 54,
        EgressionPerformed = 55,
        NotReplanted = 56,
        RootReimplant = 57,
        AddingToDentures = 58,
        ReplacingDentures = 59,
        ImplantLost = 60,
        None = Undefined,
        Surface = SurfaceRestoration,
        Crown = Crown_Solid,
        Pontic = Bridge_Solid,
        Retainer = BridgeRetainer_Solid,
        NoGoSurface = 61,
        LegendNoGoSurface = 62,
        RTNoGoSurface = 63,
        ReplacingCrown = 64,
        ReplacingOrAdded = 65,
        RemovingCrown = 66,
        Retained = 67,
        Temporary = 68,
        ReplacingPontic = 69,
        AddingPontic = 70,
        ReplacingRetainer = 71,
        AddingRetainer = 72,
        ReplacingImplant = 73,
        OtherProblem = 74,
        // The names the procedure selection uses for the restorations and the root canal.
        Restoration = SurfaceRestoration,
        PMR_RotAmalgam = SurfaceRest_Solid,
        PMR_ExtGold = SurfaceRest_Hatched,
        PMR_RootCanal = RootCanal,
        // The paint types of the 3D chart (Rallato.Chart.Engine3D): names for the ones above, then the types only
        // the 3D chart draws. An implant is the screw, the planned implant the blade.
        UnerupterThis = Unerupted,
        ImplantPlanned = Implant_Blade,
        FULL_PONTIC = Pontic,
        VENEER = 75,
        Facing = VENEER,
        CompleteCrown_ToothDesign = 76,
        CompleteCrown_AlloyDesign = 77,
        CompleteCrown_CeramicAlloy = 78,
        Bridge = 79,
        ExistingBridge = 80,
        PreexistPontic = 81,
        PreexistPontic0 = 82,
        RetainerAbutPreexist = 83,
        RetainerAbutPreexistPlanned = 84,
        CustomTooth = 85,
        ExistingCustomTooth = 86,
        Clasp = 87,
        ExistingClasp = 88,
        PartialDenture = 89,
        Contact = 90,
        MissingOutline0 = 91,
        DecayMesial = 92,
        DecayCrown = 93,
        DecayClassFive = 94,
        PARTIAL_ADJACENT = 95,
        PARTIAL_OPPOSING = 96,
        END_OF_PRIMARY_TEETH_MAXIL = 97,
        ROOT_COUNTERSINK = 98,
        CROWN_COUNTERSINK = 99,
        PRIMARY_ROOT_COUNTERSINK = 100,
        // The drawing styles of the perio chart's 2D teeth (Rallato.Perio.Engine2D): the bridge
        // parts under their chart types, the other styles under numbers of their own.
        BridgePontic = Bridge_Solid,
        BridgePonticRetained = Bridge_Hatched,
        BridgeShow = Bridge_Outline,
        BridgeRetainer = BridgeRetainer_Solid,
        ManualBridge = BridgeRetainer_Hatched,
        BridgeRetainerShow = BridgeRetainer_Outline,
        Treatment = 101, TreatmentSurface = 102, TreatmentOcclusal = 103, ArtificialCrown = 104,
        ArtificialCrownRetained = 105, ArtificialCrownImplant = 106, BridgeOnImplant = 107,
        ExistingShow = 108, ExistingRetained = 109, ExistingTranslucent = 110, ConditionShow = 111,
        ConditionRetained = 112, ConditionTranslucent = 113, Translucent = 114, ImplantObscuring = 115,
        // The stored paint categories the perio chart looks its PaintX_dat rows up by.
        Show = 116,
        NotPainted = Undefined
    }

    /// <summary>Whether a procedure code removes the tooth (ProcedureCodeRecord.RemoveTooth).</summary>
    public enum ERallatoRemoveTooth : short
    {
        False = 0,
        True = 1
    }

    public enum EPatientStatus : short
    {
        Undefined = 0,
        Patient = 1,
        NonPatient = 2,
        Inactive = 3,
        Archived = 4,
        Deceased = 5,
        Guest = 6,
        Deleted = 7,
        // The names other callers give them.
        Active = Patient,
        nopatient = NonPatient,
        inactive = Inactive,
    }

    /// <summary>
    /// Marked as flags, yet Rejected (3) equals Sent | Accepted, so Rejected cannot be told apart
    /// from that combination by a bit test. Needed (4) and Required (8) are separate bits.
    /// </summary>
    [Flags]
    public enum EPreAuthStatus : short
    {
        Unset = 0,
        Sent = 1,
        Accepted = 2,
        Rejected = 3,
        Needed = 4,
        Required = 8,
        // Sent and awaiting the answer.
        InProcess = Sent,
        // The name the treatment planner uses for no status.
        None = Unset
    }

    public enum EPrintStatus : short
    {
        Error = -1,
        Undefined = 0,
        UnPrinted = 1,
        Displayed = 2,
        Printed = 3,

        // The reports (Rallato.RptArchitect) name the same results otherwise: the report was not printed, was
        // shown to the user (previewed), or went to the printer.
        PrinterNotAvailable = Error,
        psCancelled = UnPrinted,
        Cancelled = UnPrinted,
        NoPrint = UnPrinted,
        DIDNOTPRINT = UnPrinted,
        psPrinted = Displayed,
        Preview = Displayed,
        PrintPreview = Displayed,
        Previewed = Displayed,
        psReprinted = Printed,
        Direct = Printed,
        QuickPrint = Printed,
        COMPLETEDPRINT = Printed,
        Success = Printed
    }

    /// <summary>
    /// Bit flags that can be combined, for example 3 means no phone calls and no correspondence.
    /// </summary>
    [Flags]
    public enum EPrivacyFlag : short
    {
        NoPrivacyRequest = 0,
        NoPhoneCalls = 1,
        NoCorrespondence = 2,
        DisclosureRestrictions = 4,
        None = NoPrivacyRequest,
        // The phone numbers are not to be given out or shown (MoreInformationForm masks them)
        UnlistedPhone = NoPhoneCalls
    }

    public enum EProcedureQuadrant : byte
    {
        NoQuadrant = 0,
        UpperRight = 1,
        UpperLeft = 2,
        LowerLeft = 3,
        LowerRight = 4,
        Invalid = 5
    }

    public enum EProcedureSextant : byte
    {
        NoSextant = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Six = 6,
        Invalid = 7
    }

    public enum EProcedureTreatmentArea : short
    {
        Surface = 0,
        Tooth = 1,
        Mouth = 2,
        RootFlag = 3,
        Quadrant = 4,
        Sextant = 5,
        Other = 6,
        // The names the business objects use: a tooth with surfaces, the whole mouth, the root,
        // an arch; then a range of teeth and the upper and lower arch.
        ToothBased = Surface,
        FullMouth = Mouth,
        Root = RootFlag,
        Arch = Other,
        Range = 7,
        ArchUpper = 8,
        ArchLower = 9,
        Radiology = 10,
        Smile = 11,
        // Areas the procedure adder names: a tooth-based area of its own, a range of teeth, and
        // the medical history.
        EPSTXR = 12,
        MedicalHistory = 13,
        RangeOfTeeth = Range
    }

    /// <summary>
    /// Values after Undefined are assigned implicitly as 1, 2 and 3, so inserting a member would
    /// shift the stored codes.
    /// </summary>
    public enum EProviderType : byte
    {
        Undefined = 0,
        PrimaryProvider,
        SecondaryProvider,
        Staff,
        Referring,
        ExternalStaff,
        // The names the business objects use.
        None = Undefined,
        Primary = PrimaryProvider,
        Secondary = SecondaryProvider,
        // The names perio gives them: the doctor, the hygienist, the outside specialist.
        Doctor = PrimaryProvider,
        Hygienist = SecondaryProvider,
        Specialist = Referring
    }

    public enum EToothPosition : byte
    {
        Anterior = 0x0,
        Posterior = 0x1,
        Undefined = 0x2
    }
    #endregion Public Enumerations
}

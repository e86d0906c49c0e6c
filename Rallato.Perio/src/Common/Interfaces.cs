using System;
using Rallato.POAssist;
using Rallato.Perio.Common.Enums;
using BRIVINO.Interfaces.Voice;
using System.Windows.Forms;
namespace Rallato.Perio.Common;

/// <summary>
/// This interface allows main winodw to provide services to its decendants.
/// </summary>
public interface IDeleteExamNavigator : Delete_IActivate, Delete_IDeactivate, Delete_ISelectThings, Delete_IWatchSelection
{
	/* Most of these methods return void.
		normally I like to avoid these in favor of 
		typed return values. However, since this screen is
		a modal screen, it must return immediately after construction.
		It cannot 'hang out' and wait for their return values to be set.
		These return void because returning immedaitely when a button is
		clicked is not typically appropriate. In this case, however, we
		want the form to get destroyed since the result is always the same.*/
		
	void Cancel();
	/// <summary>
	/// Each command below has a matching event further down. A new command should get its own event
	/// so listeners stay in step.
	/// </summary>
	void Delete();
	void Move(int Cnt);
	void Page(int Cnt);
	void Top();
	void Bottom();
	/// <summary>
	/// Confirm is the only command that takes a date, and its event uses DateChanged rather than
	/// SomethingChanged.
	/// </summary>
	void Confirm(DateTime date);

	event SomethingChanged CancelOccurred;
	event SomethingChanged DeleteOccurred;
	event DateChanged ConfirmOccurred;
	/// <summary>
	/// Move and Page take a count, so their events use ListBoxSelectionChanged. Top and Bottom take
	/// no argument and use SomethingChanged.
	/// </summary>
	event ListBoxSelectionChanged LbMoveOccurred;
	event ListBoxSelectionChanged LbPageOccurred;
	event SomethingChanged LbTopOccurred;
	event SomethingChanged LbBottomOccurred;

	void BringToTop();
	event SomethingChanged BringToTopOccurred;

}

public interface IDentalProvider
{
	string FullName { get; set; }
	string Phone { get; set; }
	IAddress Address { get; set; }
	string EMail { get; set; }
	string WebAddress { get; set; }
	string ShortName { get; set; }
	ProviderType Type { get; set; }
	ProviderID ProviderId { get; set; }
}


public interface IEntrySettingsData
{
	bool Missing { get; set; }
	bool Unerupted { get; set; }
	bool Pontic { get; set; }
	bool Implant { get; set; }
	bool Crown { get; set; }
	bool ImplantAndCrown { get; set; }
	bool ImpactedDistal { get; set; }
	bool ImpactedMesial { get; set; }
	bool AllCheckBoxCheck { get; set; }

	/// <summary>
	/// Probing depth, CAL and MGJ have only an upper bound here. Gingival margin has both a minimum
	/// and a maximum.
	/// </summary>
	int PDRangeMax { get; set; }
	int GMRangeMin { get; set; }
	int GMRangeMax { get; set; }
	int CALRangeMax { get; set; }
	int MGJRangeMax { get; set; }
	/// <summary>
	/// Scripts, paths and path lists are returned as untyped ArrayList, so callers must cast each
	/// element.
	/// </summary>
	System.Collections.ArrayList Scripts();
	void Save();
	void Purge(ScriptName scriptName);
	void CopyScript(ScriptName oldName, ScriptName newName);
	string GetScriptTextFromName(ScriptName name);
	void CreateScriptFromImport(ScriptName n, string t);
	System.Collections.ArrayList GetPathsUsedInScript(ScriptName n);
	string GetPathTextsUsedInScript(ScriptName n, PathName p);
	System.Collections.ArrayList GetAllPaths();
	void AddPathToManager(IPath p);
	IScriptSetupData ScriptData { get; set; }
}


public interface IEventTracking
{
	/// <summary>
	/// The event kind comes from the tracing library's enum, so only values defined there can be
	/// published.
	/// </summary>
	void PublishPerioTrackingEvent(Pelnero.Tracing.EventTracking.Pendo.Enums.PendoTrackingEventEnum trackingEventEnum);
}

/// <summary>
/// Main module for comparing mesaurements between different exams.
/// </summary>
/// <remarks>
/// IComparisonPerioData
/// </remarks>
public interface IExamComparisonData
{
	/// <summary>
	/// The title is built from the base text the caller passes in, not from fixed text.
	/// </summary>
	string TitleBarText(string baseText);

	/// <summary>
	/// ArrayList of exam dates to be used as the axis' for the Exam Comparison Chart.
	/// </summary>
	/// <remarks>
	/// ExamComparisonData
	/// </remarks>
	System.Collections.ArrayList ExamDates { get; set; }

	/// <summary>
	/// used for labeling the 'current' exam column controls in the Exam Comparison Chart
	/// </summary>
	/// <remarks>
	/// ExamComparisonData
	/// </remarks>
	string DateOfCurrentExam();

	/// <summary>
	/// used to determine if the 'current' exam column controls in the Exam Comparison Chart are enabled
	/// </summary>
	bool HasCurrentExamBeenSaved();

	/// <summary>
	/// triggers the TimeToClose process for the IComparisonPerioData interface
	/// </summary>
	/// <remarks>
	/// ExamComparisonData
	/// </remarks>
	event SomethingChanged TimeToClose;

	/// <summary>
	/// Used to determine if site is blank. This take into account the preferences to display Missing informaiton
	/// </summary>
	/// <param name="date"></param>
	/// <param name="type"></param>
	/// <param name="toothPosition"></param>
	/// <param name="jaw"></param>
	/// <param name="side"></param>
	/// <param name="laterality"></param>
	/// <returns></returns>
	bool SiteIsBlank(DateTime date,
		Rallato.Perio.Common.Measure type,
		byte toothPosition,
		Rallato.Perio.Common.MouthQuadrant jaw,
		Rallato.Perio.Common.ToothSide side,
		Rallato.Perio.Common.Laterality laterality);

	/// <summary>
	/// used by the Exam Comparison Chart to display measurement information about an exam tooth by tooth and side by side
	/// </summary>
	/// <param name="date"></param>
	/// <param name="type"></param>
	/// <param name="toothPosition"></param>
	/// <param name="jaw"></param>
	/// <param name="side"></param>
	/// <param name="laterality"></param>
	/// <returns></returns>
	/// <remarks>
	/// ExamComparisonData
	/// </remarks>
	int GetSiteData(DateTime date,
		Rallato.Perio.Common.Measure type,
		byte toothPosition,
		Rallato.Perio.Common.MouthQuadrant jaw,
		Rallato.Perio.Common.ToothSide side,
		Rallato.Perio.Common.Laterality laterality);

	/// <summary>
	/// used by the Exam Comparison Chart to display the amount the measurement of a tooth has changed between 2 exams
	/// </summary>
	/// <param name="upper"></param>
	/// <param name="lower"></param>
	/// <param name="type"></param>
	/// <param name="toothPosition"></param>
	/// <param name="jaw"></param>
	/// <param name="side"></param>
	/// <param name="laterality"></param>
	/// <param name="oldToNew"></param>
	/// <returns></returns>
	/// <remarks>
	/// ExamComparisonData
	/// </remarks>
	int GetComparison(
		DateTime upper,
		DateTime lower,
		Rallato.Perio.Common.Measure type,
		byte toothPosition,
		Rallato.Perio.Common.MouthQuadrant jaw,
		Rallato.Perio.Common.ToothSide side,
		Rallato.Perio.Common.Laterality laterality,
		bool oldToNew);

	/// <summary>
	/// stores the selection made by the user in the Exam Comparison comparison droplist control
	/// </summary>
	/// <remarks>
	/// ExamComparisonData
	/// </remarks>
	int CompareSelection { get; set; }

	/// <summary>
	/// stores the value of the Exam Comparison MGJ checkbox control
	/// </summary>
	/// <remarks>
	/// ExamComparisonData
	/// </remarks>
	bool ShowMGJ { get; set; }

	/// <summary>
	/// stores the value of the Exam Comparison Bleeding checkbox control
	/// </summary>
	/// <remarks>
	/// ExamComparisonData
	/// </remarks>
	bool ShowBleeding { get; set; }

	/// <summary>
	/// stores the value of the Exam Comparison Suppuration checkbox control
	/// </summary>
	/// <remarks>
	/// ExamComparisonData
	/// </remarks>
	bool ShowSuppuration { get; set; }

	/// <summary>
	/// stores the value of the Exam Comparison Mobility checkbox control
	/// </summary>
	/// <remarks>
	/// ExamComparisonData
	/// </remarks>
	bool ShowMobility { get; set; }

	/// <summary>
	/// stores the value of the Exam Comparison Furcation checkbox control
	/// </summary>
	/// <remarks>
	/// ExamComparisonData
	/// </remarks>
	bool ShowFurcation { get; set; }

	/// <summary>
	/// triggers the Update process for the IComparisonPerioData interface
	/// </summary>
	/// <remarks>
	/// ExamComparisonData
	/// </remarks>
	event SomethingChanged Update;

	/// <summary>
	/// triggers the ToothChanged process for the IComparisonPerioData interface
	/// </summary>
	/// <remarks>
	/// ExamComparisonData
	/// </remarks>
	event ToothChangedHandler ToothChanged;

	/// <summary>
	/// ExamComparisonData
	/// </summary>
	IVisualPreferences GetVisualPreferences();

	/// <summary>
	/// Used to create and store the GCVisualPreferencesProvider object.
	/// </summary>
	/// <returns></returns>
	/// <remarks>GCVisualPreferencesProvider</remarks>
	IVisualPreferencesProvider GetVisualPreferencesProvider();

	/// <summary>
	/// Used by the ExamComparison/ExamComparisonData to store the
	/// GCVisualPreferencesProvider object.
	/// </summary>
	/// <remarks>ExamComparisonData and GCVisualPreferencesProvider</remarks>
	/// <param name="vp"></param>
	void InjectVisualPreferencesProvider(IVisualPreferencesProvider vp);

	/// <summary>
	/// Takes the GCVisualDisplayOptions object and stores it so its
	/// methods can be used for painting on the graph.
	/// We have two graphs and this one uses the EC DisplayOptions object.
	/// </summary>
	/// <param name="displayOptions"></param>
	/// <remarks>ExamComparisonData</remarks>
	void InjectVisualDisplayOptions(IVisualDisplayOptions displayOptions);

	/// <summary>
	/// Used to store what to show on the perio graphical chart.
	/// </summary>
	/// <remarks>GCVisualDisplayOptions and ExamComparisonData</remarks>
	IVisualDisplayOptions DisplayOptions { get; set; }

	/// <summary>
	/// Used for printing the graphical chart.
	/// </summary>
	/// <remarks>ExamComparisonData</remarks>
	IPrintFacade Printer { get; }

	/// <summary>
	/// Used to retrieve the Patient object for the current patient displayed in
	/// the main window.
	/// </summary>
	/// <remarks>ExamComparisonData</remarks>
	IPatient Patient { get; }

	/// <summary>
	/// Used to store what to show on the perio graphical chart.
	/// </summary>
	/// <remarks>ExamComparisonData</remarks>
	IVisualDisplayOptions
		ECVisualDisplayOptions { get; set; }

	/// <summary>
	/// Used in voice recognition
	/// </summary>
	/// <remarks>ExamComparisonData</remarks>
	IVoiceProvider VoiceProvider { get; set; }

	/// <summary>
	/// used to determine what this iteration of Pelnero uses as a numbering system (FDI or ISO)
	/// </summary>
	/// <remarks>ExamComparisonData</remarks>
	UIToothNumberingSystem InternationalNumbers { get; }

	/// <summary>
	/// This sits beside InternationalNumbers, so callers can ask about US numbering without
	/// comparing enum values themselves.
	/// </summary>
	bool IsUSToothNumbering();

}

public interface IExamComparisonPreferences : IGraphPreferences
{
	System.Drawing.Color EC_CellBackgroundStartColor { get; set; }
	System.Drawing.Color EC_CellBackgroundEndColor { get; set; }
	System.Drawing.Color EC_GingivaLinesColor { get; set; }
	System.Drawing.Color EC_DataLabelsColor { get; set; }
	System.Drawing.Color EC_DataColor { get; set; }
	System.Drawing.Color EC_RedFlagColor { get; set; }
	System.Drawing.Color EC_MGJColor { get; set; }
	System.Drawing.Color EC_FirstColor { get; set; }
	System.Drawing.Color EC_SecondColor { get; set; }
	System.Drawing.Color EC_ThirdColor { get; set; }
	System.Drawing.Color EC_FourthColor { get; set; }
	System.Drawing.Color EC_FifthColor { get; set; }
}

/// <summary>
/// Used in the exam information screen.
/// </summary>
/// <remarks>
/// ExamInfoData
/// </remarks>
public interface IExamInfoCommonData
{
	//From mockup part 1
	INotes Notes { get; set; }
	/// <summary>
	/// The case type is available both as an int selection here and as a string through GetCaseType
	/// and SetCaseType on IExamInfoData.
	/// </summary>
	int CaseTypeSel { get; set; }

	//From Mockup Part2
	System.Collections.Generic.List<string> PerioStatusSelections { get; set; }

	/// <summary>
	/// Perio and patient statuses are keyed by plain strings. The key must match an entry in the
	/// matching Selections list or the Strings arrays exactly.
	/// </summary>
	bool GetPerioStatus(string status);
	void SetPerioStatus(string status, bool value);

	System.Collections.Generic.List<string> PatientStatusSelections { get; set; }
	bool GetPatientStatus(string status);
	void SetPatientStatus(string status, bool value);
	EHealthDiseasesAndConditions DiseaseOrCondition { get; set; }
	EGingivalHealth GingivalHealth { get; set; }
	EGingivitisCause GingivitisCause { get; set; }
	EGingivalDiseases GingivalDisease { get; set; }
	EAffectedArea DiseaseArea { get; set; }
	string DiseaseAreaDetails { get; set; }
	EPeriodontitis PeriodontitisType { get; set; }
	EPerioStage PeriodontitisStage { get; set; }
	EPerioGrade PeriodontitisGrade { get; set; }
	EAffectedArea PeriodontitisArea { get; set; }
	string PeriodontitisAreaDetails { get; set; }
	EPerioOtherConditions OtherCondition { get; set; }
	EDeformitiesAndConditions MucogingivalConditions { get; set; }
	EOcclusalForces OcclusalForce { get; set; }
	EPerioFactors ToothOrProsthesisFactors { get; set; }
	EImplantDiseases ImplantDiseases { get; set; }
	string AffectedImplants { get; set; }

	//From mockup part3
	System.Collections.Generic.List<EPerioHealth> HealthFactorSelections { get; set; }
	/// <summary>
	/// Health and risk factors are keyed by enum values, not strings. Setting a factor to false is
	/// how it is cleared.
	/// </summary>
	void SetHealthFactor(EPerioHealth factor, bool value);
	bool GetHealthFactor(EPerioHealth factor);

	System.Collections.Generic.List<EPerioRiskFactors> RiskFactorSelections { get; set; }
	void SetRiskFactor(EPerioRiskFactors factor, bool value);
	bool GetRiskFactor(EPerioRiskFactors factor);
}

/// <summary>
/// Used in teh exam information screen.
/// </summary>
/// <remarks>
/// ExamInfoData
/// </remarks>
public interface IExamInfoData : IExamInfoCommonData
{
	/// <summary>
	/// The exam provider is injected after construction, so members that depend on the current exam
	/// need this call first.
	/// </summary>
	void InjectCurrentExamProvider(ICurrentExamProvider provider);
	System.Collections.ArrayList GetThemeNames();
	void SelectTheme(string themeName);
	string[] GetStrings(NoteType property);
	/// <summary>
	/// The value is an index into the array GetStrings returns for the same NoteType. It is only
	/// meaningful while that array is unchanged.
	/// </summary>
	void SetValue(NoteType property, int index);
	int GetValue(NoteType property);
	string[] PatientStatusStrings();
	string[] PerioStatusStrings();
	string[] CaseTypeStrings();
	string GetCaseType();
	void SetCaseType(string caseType);
	string MiscellaneousNotes { get; set; }
	string CopyToClipboard();
	event SomethingChanged DataChanged;
	event ExamChangedEventHandler CurrentExamChanged;
	void InjectPatientProvider(IPatientProvider p);
	void SetExamDirty(bool isExamDirty);
	System.Collections.Generic.List<EPerioRiskFactors> RiskFactors { get; }
	System.Collections.Generic.List<EPerioHealth> HealthFactors { get; }
}

/// <summary>
/// This interface is internal, so only this assembly can drive exam info selection through it.
/// </summary>
internal interface IExamInfoDataNavigator
{
	void SelectProperty(NoteType property);
	void SelectPropertyItem(int index);
	void PopDownThemeList();
	void SelectTheme(int themeIndex);
	void PopDownCaseTypeList();
	void SelectCaseType(int caseTypeIndex);
	void EditPatientStatus();
	void SelectPatientStatusItem(int index);
	void EditPerioStatus();
	void SelectPerioStatusItem(int index);
}

/// <summary>
/// Provides access to the exams associated with a patient
/// </summary>
/// <remarks>
/// Exams
/// </remarks>
public interface IExams : System.Collections.IEnumerator, ICurrentExamProvider, System.Collections.IEnumerable
{
	/// <summary>
	/// The exam is looked up by date. HasExamOn lets a caller check the date before using the
	/// indexer.
	/// </summary>
	IPerioExam this[DateTime date] { get; }
	bool HasExamOn(DateTime date);
	/// <summary>
	/// The filter decides which dates come back. The result is an untyped ArrayList of dates.
	/// </summary>
	System.Collections.ArrayList ExistingExamDates(ESelectExamFilter examFilter);
	bool DoesCurrentExamContainDataFromPreviousExam
	{ get; }
	IPerioExam CurrentPlusPreviousExam
	{ get; }
	/// <summary>
	/// IExams is both IEnumerator and IEnumerable, so MoveNext, Current and Reset are on the
	/// instance itself. A caller can advance it without a foreach.
	/// </summary>
	int Count { get; }
	IPerioExam CurrentExam {get; set; }
	/// <summary>
	/// Selecting an exam needs a provider id as well as a date. That id serves as the default for
	/// the selected exam.
	/// </summary>
	void SelectExam(DateTime examDate, ProviderID defaultProviderID);
	void Add(IPerioExam exam);
	IPerioExam CreateEmptyExam();
	void InjectDatabase(IDataBase db);
	void ClearExams();
	void DeleteExam(DateTime date);
	/// <summary>
	/// Both dates are needed: the old one finds the exam and the new one replaces its date.
	/// </summary>
	void ChangeExamDate(DateTime oldDate, DateTime newDate);
}

public interface IGraphPreferences
{
	System.Drawing.Color ToothNumbersColor { get; set; }
	System.Drawing.Color BackgroundStartColor { get; set; }
	System.Drawing.Color BackgroundEndColor { get; set; }
}

/// <summary>
/// Module used for selecting options for the graphical perio chart.
/// </summary>
/// <remarks>
/// GraphicalChart
/// </remarks>
public interface IGraphicalChartNavigator : IActivate, IDeactivate
{
	void InjectView(IGraphicalPerioView view);
	/// <summary>
	/// This returns a raw window handle as IntPtr, for code that needs the native handle and not
	/// the Control.
	/// </summary>
	IntPtr getViewHandle();
	bool IsOptionsVisable();
	void ZoomToQuadrant(MouthQuadrant quadrant);
	bool ChkBoxShowData();
	bool ChkBoxBleeding();
	bool ChkBoxSuppuration();
	bool ChkBoxGingivalMargin();
	bool ChkBoxClinicalAttachmentLevel();
	bool ChkBoxMucogingivalJunction();
	bool ChkBoxMobility();
	bool ChkBoxFurcation();
	bool ChkBoxProbingDepth();

	bool BtnShowLegend();
	void BtnPrint();
	void BtnClose();
}

public interface IGraphicalChartPreferences : IGraphPreferences
{
	System.Drawing.Color GC_DataTextColor { get; set; }
	System.Drawing.Color GC_DataBackgroundColor { get; set; }
	System.Drawing.Color GC_GingivaLinesColor { get; set; }
	System.Drawing.Color GC_ZoomingColor { get; set; }
	System.Drawing.Color GC_PaintTypesColor { get; set; }
	System.Drawing.Color GC_GMColor { get; set; }
	System.Drawing.Color GC_CALColor { get; set; }
	System.Drawing.Color GC_MGJColor { get; set; }
	System.Drawing.Color GC_PDColor { get; set; }
	System.Drawing.Color GC_RedFlagColor { get; set; }
}

/// <summary>
/// Main module to the GraphicalPerioChart.
/// </summary>
/// <remarks>
/// GraphicalChartClient
/// </remarks>
public interface IGraphicalPerioData : IReportGraphicalPerioData
{
	event SomethingChanged DataChanged;
	event SomethingChanged TimeToClose;
	IVisualPreferencesProvider VPProvider
	{ get; set; }
	IVisualPreferences VisualPrefences
	{ get; set; }
	IVisualDisplayOptions GCVisualDisplayOptions
	{ get; set; }
	UIToothNumberingSystem
		InternationalNumbers { get; set; }
	IPerioExam Exam { get; }
	string TitleBarText { get; }
}

public interface IGraphicalPerioView
{
	bool ShowGingivalMargin { get; set; }
	bool ShowClinicalAttachmentLevel { get; set; }
	bool ShowMucogingivalJunction { get; set; }
	bool ShowBleeding { get; set; }
	bool ShowSuppuration { get; set; }
	bool ShowFurcation { get; set; }
	bool ShowMobility { get; set; }
	bool ShowProbeDepth { get; set; }
	IntPtr getViewHandle();
	bool IsOptionsVisable();
	bool ChkBoxShowData();
	bool ChkBoxBleeding();
	bool ChkBoxSuppuration();
	bool ChkBoxGingivalMargin();
	bool ChkBoxClinicalAttachmentLevel();
	bool ChkBoxMucogingivalJunction();
	bool ChkBoxMobility();
	bool ChkBoxFurcation();
	bool ChkBoxProbingDepth();

	bool BtnShowLegend();
	void BtnPrint();
	void ZoomToQuadrant(MouthQuadrant quadrant);
	void ZoomToFull();
	void RefreshPerio();
	void ShowPerio();
	DialogResult ShowMessage(string message);
	void CloseWindow();
	void InjectGraphicalPerioData(IGraphicalPerioData data);
	void InjectClientData(ITitleBarData client);
	void InjectNavigator(IGraphicalChartNavigator navigator);
	void InjectVisualPreferencesProvider(IVisualPreferencesProvider vpp);
}

/// <summary>
/// Used to store the periodontal information for an exam.
/// </summary>
/// <remarks>
/// ExamData, ComparisonClient, ExamComparisonClient, EntryBites, EntryCeiling, EntryDummy,
/// EntryFloor, EntryLeft, EntryRight, ClientExamInfo, ExamInfoClient, GraphicalChartClient,
/// MainClient, PaneData, SummaryClient.
/// </remarks>
public interface IGridData : IAssignToothMeasurements
{
	event ToothChangedHandler AToothChanged;

	/// <summary>
	/// Numeric values go through SetValue. Flags such as bleeding go through SetBooleanValue. Both
	/// take the cursor position along with the site.
	/// </summary>
	void SetValue(CursorPosition cursorPos, Measure measurement, byte toothPosition, Laterality lat, ToothSide side, int newValue);
	void BlankValue(CursorPosition cursorPos, Measure measurement, byte toothPosition, Laterality lat, ToothSide side);
	void BlankTooth(byte toothPosition, CursorPosition cursorPosition);
	void BlankToothSide(byte toothPosition, ToothSide side, CursorPosition cursorPos);
	/// <summary>
	/// With useOldData, the value can come from an earlier exam. IsValueFromOldExam tells whether a
	/// shown value came from there.
	/// </summary>
	int GetValue(Measure measurement, byte toothPosition, Laterality lat, ToothSide side, bool useOldData);
	bool GetValueOverLimit(Measure measurement, byte toothPosition, Laterality lat, ToothSide side);
	bool IsValueFromOldExam(byte toothPosition, Measure measurement, Laterality lat, ToothSide side);
	/// <summary>
	/// This overload takes no laterality or side, so it asks at the level of a tooth and measure,
	/// not a single site.
	/// </summary>
	bool IsValueFromOldExam(byte toothPosition, Measure measurement);
	void SetBooleanValue(CursorPosition cursorPos, Measure measurement, byte toothPosition, Laterality lat, ToothSide side, bool newValue);
	/// <summary>
	/// The two SetBooleanValue overloads differ only in Laterality versus DentalLaterality. Pick
	/// the one matching the type the caller already holds.
	/// </summary>
	void SetBooleanValue(CursorPosition cursorPos, Measure measurement, byte toothPosition, DentalLaterality lat, ToothSide side, bool newValue);
	bool GetBooleanValue(Measure measurement, byte toothPosition, Laterality lat, ToothSide side, bool useOldData);
	bool HasFurcationGrade(byte toothPosition, Laterality lat, ToothSide side);
	Rallato.Common.Mouth.EPerioToothState MostRecentToothState(byte toothPosition);
	void InjectCurrentExamProvider(ICurrentExamProvider provider);
	ICurrentExamProvider ExamProvider { get; }
	bool IsValueBlank(Measure measurement, byte position, Laterality lateralness, ToothSide side, bool useOldData);
	void RefreshExamFromData(IPerioExam newVal);
	void InjectVisualPreferences(IVisualPreferences vPrefs);

	/// <summary>
	/// The SaveUndoData overloads go from a whole ISite down to a single tooth site. Only the last
	/// one takes old values explicitly; the others take only the new values.
	/// </summary>
	void SaveUndoData(CursorPosition cursorPos, ISite site, eFlag eNewValue);
	void SaveUndoData(CursorPosition cursorPos, Measure measurement, ISite site, eFlag eNewValue, int nNewValue);
	void SaveUndoData(CursorPosition cursorPos, Measure measurement, byte toothPosition, Laterality lat, ToothSide side, eFlag eNewValue, int nNewValue);
	void SaveUndoData(CursorPosition cursorPos, Measure measurement, byte toothPosition, Laterality lat, ToothSide side, eFlag eOldValue, int nOldValue, eFlag eNewValue, int nNewValue);
	void ClearUndoHistory();
	void BeginCompoundUndoDo();
	void EndCompoundUndoDo();
	bool CanUndo();
	/// <summary>
	/// Here Undo and Redo return a CursorPosition. The IMainNavigator versions with the same names
	/// return bool, so the two are not interchangeable.
	/// </summary>
	CursorPosition Undo();
	bool CanRedo();
	CursorPosition Redo();
}

public interface ILastUsedScriptPreference
{
	void SaveLastUsedScript(ScriptName scriptName);
	ScriptName LoadLastUsedScript();
}

public interface IMainBusiness : IPatientProvider
{
	IDentalProvider DentalProvider { get; set; }
	IDataBase Database { get; }
	IGridData GridData { get; }
	IPaneData PaneData { get; }
	IExamInfoData ExamInfoData { get; }
	IPerioExamSummary SummaryPaneData { get; }
	bool SelectPatient();
	void FirePatientChanged();
}

public interface IMainCommands
{
	//Injected Services
	void InjectDatabase(IDataBase database);

	void PrintExam();
	bool PrintExamEnabled { get; }
	void GraphicChart();
	bool GraphicChartEnabled { get; }
	void CombinedGraphicAndDataChart();
	bool CombinedGraphicAndDataChartEnabled { get; }
	void ExamComparison();
	bool ComparisonEnabled { get; }
	void History();
	bool HistoryEnabled { get; }
	void SelectPatient();
	bool SelectPatientEnabled { get; }
	void MedAlerts(IntPtr hndl);
	void PatAlerts(IntPtr hndl);
	void PatPicture(IntPtr hndl);
	void PatientReferral(IntPtr hndl);
	void MoreInfo(IntPtr hndl);
	void Refresh();
	bool RefreshEnabled { get; }
	bool NewExam();
	bool NewExamEnabled { get; }
	void OpenExam();
	void OpenExam(DateTime date);
	bool OpenExamEnabled { get; }
	void DeleteExam();
	bool DeleteExamEnabled { get; }
	bool SaveExam();
	bool SaveExamEnabled { get; }
	SaveExamStates SaveExamBeforeSomeEvent();
	void ChangeExamDate();
	bool ChangeExamDateEnabled { get; }
	void SelectProvider();
	bool ChangeProviderEnabled { get; }
	void UpdateProcedures();
	bool UpdateProceduresEnabled { get; }
	bool Exit();
	bool ExitEnabled { get; }
	void DisplaySettings();
	bool DisplaySettingsEnabled { get; }
	void EntrySettings(ScriptName sn);
	bool EntrySettingsEnabled { get; }
	DialogResult PrinterSetup();
	bool PrinterSetupEnabled { get; }
	void HelpContents(IntPtr MainWinHandle, Control MainWindow);
	void DentalTermsHelp(IntPtr MainWinHandle, Control MainWindow);
	void LaunchKnowledgebaseWebPage();
	void LaunchTrainingWebPage();
	void LaunchRemoteAssist();
	void LaunchEnhancementWebPage();
	bool HelpContentsEnabled { get; }
	void UsingHelp(IntPtr MainWinHandle, Control MainWindow);
	bool UsingHelpEnabled { get; }
	void PelneroProfessor();
	bool PelneroProfessorEnabled { get; }
	void AboutPelnero(IntPtr MainWinHandle, Control MainWindow);
	bool AboutPelneroEnabled { get; }
	bool SelectProviderEnabled
	{ get; }

	void InjectPreferences(IPreferences p);
	void InjectVisualPreferencesProvider(IVisualPreferencesProvider preferences);
	event ExamStatusChange examStatusChangeEvent;
	event ButtonStatusChange buttonStatusChangeEvent;
}

/// <summary>
/// Main module to all panes of main window.
/// NOTE: This doesn't really follow the dispatcher pattern.
/// The main client, main navigator and this all sort of construct
/// eachother. It would be better if main client is the master dispatcher
/// of all this.
/// </summary>
/// <remarks>
/// MainClient
/// </remarks>
public interface IMainNavigator : IDataPaneNavigation, INavigateDirections
{
	void InjectSkip(ISkip skip);
	void InjectData(IGridData gridData);
	void InjectGrid(IPerioGridNavigation grid);
	void NavigateRightTooth();
	void NavigateLeftTooth();
	bool NavigateNextTooth();
	bool NavigatePreviousTooth();
	void NavigateNextInScript(bool resetResume);
	void NavigatePreviousInScript();
	void SelectScript(ScriptName scriptName);
	RecalculationType GetCalculationMeasurement();
	void ToggleSide();
	void ToggleArch();
	string CursorSide();
	string PreviousLocation();
	string CurrentLocation();
	string NextLocation();
	string ResumeLocation();
	void Resume();
	byte CurrentToothPosition { get; set; }
	ToothSide CurrentToothSide { get; }
	event SomethingChanged PositionChanged;
	CursorPosition CurrentPosition { get; set; }
	void ToggleBleeding();
	void UpdateBleedingSpots(string Locations);
	void ToggleSuppuration();
	void UpdateSuppurationSpots(string Locations);
	void EnterBoneLossMode();
	void EnterPlaqueMode();
	void EnterMobilityMode();
	void EnterFurcationMode();
	void ClearCurrentTooth();
	void ClearCurrentToothSide();
	void ClearCurrentCell();
	void GoToScriptBegin();
	void InputNumberToCurrentMeasurement(int number);
	FocusPosition ComputeBleedingPosition();
	FocusPosition ComputeSuppurationPosition();
	FocusPosition ComputeFurcationPosition();
	void Activated();
	void Deactivated();
	void SetBoneLossForCurrentTooth(BoneLossEnum boneloss);
	void SetMobilityForCurrentTooth(byte mobility);
	void SetPlaqueForCurrentTooth(PlaqueEnum plaque);
	void SetFurcationForCurrentSite(int furcation);
	void EnterSelectScriptMode();
	void LeaveSelectScriptMode();
	/// <summary>
	/// This returns the concrete editor control, not an interface, so callers are tied to that
	/// control type.
	/// </summary>
	Controls.Core.Text.RichTextEditor GetExamInfoNotesRTB();
	/// <summary>
	/// Voice control passes the vocabulary as a string array together with the active control key.
	/// IMainVoice has the same signature.
	/// </summary>
	void examInfoControlStateChange(ActiveCtrlKey control, bool isActive, string[] vocab = null);
	void examInfoCtrlFindItem(ActiveCtrlKey ctrl, string ParentTxt, string RecogTxt);
	void examInfoCtrlEnter(ActiveCtrlKey ctrl);
	void examInfoCtrlCloseUp();
	bool examInfoCtrlSelect();
	void examInfoCtrlTop();
	void examInfoCtrlBottom();
	bool examInfoCtrlMove(int cnt);
	void ExplorerBarGroupChanged(string key);
	void IncrementCurrentMeasurement();
	void DecrementCurrentMeasurement();

	void InjectMainView(IMainView view);
	Control GetCurControl();
	bool IsInHistoryMode();
	bool IsCursorAtFurcationLocation();
	bool IsCursorAtGingivalMarginLocation();
	// exam info stuff
	bool IsPerioPanelVisible();
	bool IsExamInformationMode();
	bool IsSummaryMode();
	void ShowPerioPanel();
	void HidePerioPanel();

	bool IncludeMissingMeasurements();

	void SetBleedingOrSupporation(Measure measure);
	void SetBleedingAndSuppuration();
	void ChooseScript(ScriptName scriptName);

	int GetIndexOfCursorPosition();
	CursorPosition GetCursorFromCursorArray(int cursorIndex);
	void RefreshNavigatorCursorPositionList();

	/// <summary>
	/// These undo members match the IGridData ones by signature, but Undo and Redo return bool here
	/// instead of a CursorPosition.
	/// </summary>
	void SaveUndoData(CursorPosition cursorPos, ISite site, eFlag eNewValue);
	void SaveUndoData(CursorPosition cursorPos, Measure measurement, ISite site, eFlag eNewValue, int nNewValue);
	void SaveUndoData(CursorPosition cursorPos, Measure measurement, byte toothPosition, Laterality lat, ToothSide side, eFlag eNewValue, int nNewValue);
	void SaveUndoData(CursorPosition cursorPos, Measure measurement, byte toothPosition, Laterality lat, ToothSide side, eFlag eOldValue, int nOldValue, eFlag eNewValue, int nNewValue);
	void ClearUndoHistory();
	void BeginCompoundUndoDo();
	void EndCompoundUndoDo();
	bool CanUndo();
	bool Undo();
	bool CanRedo();
	bool Redo();
	bool PlayBeep { get; }
	bool IsValueBlank(Measure measurement, byte position, Laterality lateralness, ToothSide side, bool useOldData);
}

public interface IMainView
{
	void SetEnable(string toolName, bool value);

	event FormLoading Loading;

	void InjectTopLevel(ITopLevel top);
	void InjectEventTracking(IEventTracking eventTracking);

	void InvalidateData();
	Control PerioActiveControl();
	void DoSelectScriptDropDown();
	void DoSelectScriptCloseUp();
	bool SelectScriptComboMove(int movement);
	Controls.Core.Text.RichTextEditor GetExamInfoNotesRTB();
	void examInfoCtrlFindItem(ActiveCtrlKey ctrl, string ParentTxt, string RecogTxt);
	void examInfoCtrlEnter(ActiveCtrlKey ctrl);
	void examInfoCtrlCloseUp();
	bool examInfoCtrlSelect();
	void examInfoCtrlTop();
	void examInfoCtrlBottom();
	bool examInfoCtrlMove(int cnt);

	IVisualPreferences VisualPreferences { get; set; }
	bool PlayBeep { get; }
	void InvalidateAll();
	void SetControlsForHistory();
	void LoadTitle(bool newExam);
	/// <summary>
	/// The popup is placed using a FocusPosition, which is the type returned by
	/// ComputeFurcationPosition and the other Compute methods on IMainNavigator.
	/// </summary>
	void ShowPopUpInfragisticsMenu(string popupTookKey, FocusPosition furcationPosition);
	void HidePopUpInfragisticsMenu();

	void UpdatePerioPanel(PanelVisibility state);
	bool IsPerioPanelVisible();
	bool IsExamInformationMode();
	bool IsSummaryMode();
	bool IsDataEntryMode();
	bool IncludeMissingMeasurements();

	void SetPatientRelatedMenuIcons(Patient updateInfo);
	void ResetMedicalAlertIcons(Patient updateInfo);
	void ResetPatientAlertIcons(Patient updateInfo);
	void ResetPatientPictureIcons(Patient updateInfo);
	void ResetReferralIcons(Patient updateInfo);
	bool LaunchPelneroFlagExit(string ExitEvent, string a_Application, string a_ParamString);
	void LaunchMoreInfo();

	/// <summary>
	/// Undo and redo state are set together in one call, so both buttons can be updated at once.
	/// </summary>
	void SetEnableUndoRedo(bool canUndo, bool canRedo);
}

public interface IMainVoice
{
	void Close();

	void Activate();
	void Deactivate();
	void SendCurOptions();
	void SendInactiveOptions();
	void ExplorerBarGroupChanged(string key);
	void EnterSelectScriptMode();
	void LeaveSelectScriptMode();
	void LeaveFurcationMode();
	void EnterFurcationMode();
	void EnterBoneLossMode();
	void LeaveBoneLossMode();
	void EnterPlaqueMode();
	void LeavePlaqueMode();
	void EnterMobilityMode();
	void LeaveMobilityMode();
	void examInfoControlStateChange(ActiveCtrlKey control, bool isActive, string[] vocab);
	void examInfoCtrlEnter(ActiveCtrlKey ctrl);
}

/// <summary>
/// Represents a measurement value.
/// </summary>
/// <remarks>
/// Site, Measurement
/// </remarks>
public interface IMeasurement
{
	Laterality Position { get; }
	Measure Measuring { get; }
	int LegacyPathNumber { get; }
}

public interface IName
{
	string Name_FML { get; set; }
	string LastName { get; set; }
	string MiddleInitial { get; set; }
	string FirstName { get; set; }
	string PreferredName { get; set; }
	/// <summary>
	/// This sets all five name parts in one call. The arguments come in this order: full name,
	/// last, middle initial, first, preferred.
	/// </summary>
	void SetAll(string fml, string last, string mi, string first, string preferred);
}

public interface INavigateDirections
{
	void NavigateUp();
	void NavigateDown();
	void NavigateLeft();
	void NavigateRight();
}

public interface INavigationPreferences
{
	event SomethingChanged DataChanged;
	string ScriptName { get; }
}

public interface INewExamData
{
	/// <summary>
	/// DoesDateExist answers for one date. ExistingExamDates holds the full list as an untyped
	/// ArrayList.
	/// </summary>
	bool DoesDateExist(DateTime dateOfProposedNewExam);
	System.Collections.ArrayList ExistingExamDates
	{ get; set; }
	ProviderID DentalProviderId
	{ get; set; }
	DateTime SelectedDate
	{ get; set; }
	bool DateWasSelected
	{ get; set; }
	void SelectAndLoadProvider();
	/// <summary>
	/// This takes a date to compare against the current exam, which matters when that exam has not
	/// been saved yet.
	/// </summary>
	bool IsSelectedExamCurrentExamAndNotSaved(DateTime dt);
}

public
interface INonDBInterface
{
	/// <summary>
	/// This maps the internal tooth number to the label for the given numbering system, so the same
	/// tooth can show different text.
	/// </summary>
	string GetToothNum(int internalToothNum, UIToothNumberingSystem numberingSystem);
}

/// <summary>
/// Represents an actual field for entering data. 
/// </summary>
public interface INote
{
	NoteType Type { get; }
	int Value { get; set; }
	/// <summary>
	/// ValueDisplayString and SetValueByString work on the text form of Value. The allowed strings
	/// come from GetValueStrings.
	/// </summary>
	string ValueDisplayString { get; }
	void SetValueByString(string value);
	string[] GetValueStrings();
}

/// <summary>
/// Represents the collection of fields for entering data.
/// </summary>
public interface INotes
{
	System.Collections.IEnumerator GetEnumerator();
	/// <summary>
	/// Notes are indexed by NoteType, so each type has at most one note in the collection.
	/// </summary>
	INote this[NoteType index] { get; set; }
}

public interface IPaintShape
{
	/// <summary>
	/// Pen and Brush are IDisposable and are passed in, so the shape draws with instances it did
	/// not create.
	/// </summary>
	void Draw(System.Drawing.Graphics g,
		System.Drawing.Pen DrawPen,
		System.Drawing.Brush DrawBrush);
}

public interface IPaintTypes
{
	bool GetDisplayOption(DisplayOptions option);
	void SetDisplayOption(DisplayOptions option, bool on);
	/// <summary>
	/// The int from GetAllDisplayOptions is the same form that SetAllDisplayOptions takes back, so
	/// it can save and restore every option at once.
	/// </summary>
	int GetAllDisplayOptions();
	void SetAllDisplayOptions(int options);
}

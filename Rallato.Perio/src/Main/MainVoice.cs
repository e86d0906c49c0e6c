using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BRIVINO.Interfaces.Voice;
using System.Runtime.InteropServices;
using Rallato.Perio.Common;
using Rallato.Perio.DataNavigator;
using System.Threading;

namespace Rallato.Perio.Main
{
  /// <summary>
  /// Handles all vocab related issues from the MainForm
  /// </summary>
  public class MainVoice: BRIVINO.Interfaces.Voice.IReceiveFromVoice, IMainVoice
  {
    private IMainNavigator _navigator;
    private IMainCommands _commands;

    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem DataEntryMenu;
    private System.ComponentModel.IContainer components;

    private IVoiceProvider01 _voiceProvider;
    private ITopLevel _mainObjects;

    private bool bDoInternational;
    private MainView _mainView;

    // Command indexes
    private int eExitPerioChart;
    private int eSelectPatient;
    private int eViewDataEntry;
    private int eViewExamInformation;
    private int eViewSummary;
    private int eShowPerioPanel;
    private int eHidePerioPanel;
    private int eViewClinicalNotes;
    private int eViewGraphicChart;
    private int eViewExamComparison;
    private int eNewExam;
    private int eOpenExam;
    private int eDeleteExam;
    private int ePrintExam;
    private int ePrintOptions;
    private int eSelectScript;
    private int eSaveExam;
    private int eChangeExamDate;
    private int eChangeExamProvider;
    private int eSelectProvider;
    private int eGenericListClose;
    private int eGenericListSelect;
    private int eGenericListTop;
    private int eGenericListBottom;
    private int eGenericListMoveUpNumber;
    private int eGenericListMoveDownNumber;
    private int eStartDataEntry;
    private int eStopDataEntry;
    private int eDataEntryUndo;
    private int eDataEntryRedo;
    private int eDataEntryFacial;
    private int eDataEntryLingual;
    private int eDataEntryArch;
    private int eDataEntryNumbers;
    private int eDataEntrySelectNumbers;
    private int eDataEntrySelectNumbersDigits;
    private int eDataEntryMoveUp;
    private int eDataEntryMoveDown;
    private int eDataEntryMoveLeft;
    private int eDataEntryMoveRight;
    private int eDataEntryPreviousTooth;
    private int eDataEntryNextTooth;
    private int eDataEntryHome;
    private int eDataEntryResumePath;
    private int eDataEntryFurcation;
    private int eDataEntryPlusNumbers;
    private int eDataEntryBoneLoss;
    private int eDataEntryPlaque;
    private int eDataEntryMobility;
    private int eDataEntryDelete;
    private int eDataEntryClear;
    private int eDataEntryBoth;
    private int eDataEntryBleeding;
    private int eDataEntryBleedingAll;
    private int eDataEntryBleedingCentral;
    private int eDataEntryBleedingCentralDistal;
    private int eDataEntryBleedingCentralMesial;
    private int eDataEntryBleedingDistal;
    private int eDataEntryBleedingDistalCentral;
    private int eDataEntryBleedingDistalMesial;
    private int eDataEntryBleedingMesial;
    private int eDataEntryBleedingMesialCentral;
    private int eDataEntryBleedingMesialDistal;
    private int eDataEntryBleedingNone;
    private int eDataEntrySuppuration;
    private int eDataEntrySuppurationAll;
    private int eDataEntrySuppurationCentral;
    private int eDataEntrySuppurationCentralDistal;
    private int eDataEntrySuppurationCentralMesial;
    private int eDataEntrySuppurationDistal;
    private int eDataEntrySuppurationDistalCentral;
    private int eDataEntrySuppurationDistalMesial;
    private int eDataEntrySuppurationMesial;
    private int eDataEntrySuppurationMesialCentral;
    private int eDataEntrySuppurationMesialDistal;
    private int eDataEntrySuppurationNone;
    private int eExamInformationExamInfoTemplates;
    private int eExamInformationPerioNotes;
    private int eExamInformationPeriodontalCaseType;
    private int eExamInformationCaseType;
    private int eExamInformationPatientStatus;
    private int eExamInformationPerioStatus;
    private int eExamInformationMiscNotes;
    private int eExamInfoMiscNotesGoDictationMode;
    private int eExamInfoMiscNotesGoEditMode;
    private int eSummaryIncludeMissingMeasurements;

    // Pop-up menu and exam info control states
    private bool _boneLossPopUp;
    private bool _plaquePopUp;
    private bool _furcationPopUp;
    private bool _mobilityPopUp;
    private bool _selectScriptPopUp;
    private bool _notesTemplateActive;
    private bool _perioNotesActive;
    private bool _periodontalCaseTypeActive;
    private bool _patientStatusActive;
    private bool _perioStatusActive;
    private bool _miscNotesCommandModeActive;

    public void InjectMainCommands(MainCommands commands)
    {
        _commands = commands;
    }

    public void InjectMainNavigator(MainNavigator navigator)
    {
        _navigator = navigator;
    }

    public IVoiceProvider VoiceProvider
    {
        get
        {
            return _voiceProvider;
        }
    }

    public void InjectTopLevel(ITopLevel top)
    {
        _mainObjects = top;
    }

    
    
    #region THE COMMAND LISTS
    private CommandList _GlobalPerioCmdLst = new  CommandList();

    private CommandList _GenericListCmdLst = new  CommandList();

    private CommandList _MainDefaultCmdLst = new  CommandList();

    private CommandList _DataEntryModeCmdLst = new  CommandList();

    private CommandList _BoneLossCmdLst = new  CommandList();

    private CommandList _PlaqueCmdLst = new  CommandList();

    private CommandList _FurcationCmdLst = new  CommandList();

    private CommandList _MobilityCmdLst = new  CommandList();

    private CommandList _SelectScriptCmdLst = new  CommandList();

    private CommandList _ExamInformationCmdLst = new  CommandList();

    private CommandList _SummaryCmdLst = new  CommandList();

    private CommandList _ClinicalNotesCmdLst = new  CommandList();

    // The command lists for the Exam Information Control
    private CommandList _ExamInfoCommandCmdLst = new  CommandList();

    private CommandList _NotesTemplateCmdLst = new  CommandList();

    private CommandList _PerioNotesCmdLst = new  CommandList();

    private CommandList _PerioNotesSubLst = new  CommandList();

    private CommandList _PeriodontalCaseTypeCmdLst = new  CommandList();

    private CommandList _PatientStatusCmdLst = new  CommandList();

    private CommandList _PerioStatusCmdLst = new  CommandList();

    // We have two command lists for the Misc Notes control.  We will start out
    // with the regular control command list.  When we enter command mode, we will
    // add the command mode commands.  If while in dictation or edit mode, command
    // mode is switched again, we don't add the commands the second time.
    private CommandList _MiscNotesCmdLst = new  CommandList();
    #endregion

    /// <summary>
    /// Initial setup for the MainVoice class.
    /// </summary>
    /// <param name="view"></param>
    public MainVoice(MainView view)
    {
        _mainView = view;
        _voiceProvider = new Rallato.Shared.Nondb.PassthroughVoiceProvider();
        // The provider is initialized and handed to VoiceDynLoad before the vocabulary is built,
        // because the build reads provider capabilities.
        _voiceProvider.InitializeVoice("Perio", _mainView);
        Rallato.Shared.Nondb.VoiceDynLoad.InjectVoiceProvider(_voiceProvider);
        InitVoiceVocabulary(_voiceProvider);
    }

    public void Close()
    {
        _voiceProvider.CloseVoice();
    }

    #region INF_REGION Setup All Voice Command
    /// <summary>
    /// Setup all of our vocab entries.
    /// </summary>
    /// <param name="_voiceProvider"></param>
    private void InitVoiceVocabulary(IVoiceProvider01 _voiceProvider)
    {
        // International numbering needs the extended provider interface and FDI numbering on the
        // practice. Otherwise the 1-32 grammar is used.
        bDoInternational = false;
        if (_voiceProvider != null && _voiceProvider.SupportVoiceProInterface01()
            && Rallato.POAssist.RallatoSysCache.Practice.ToothNumberingSystem == Rallato.Common.Mouth.EToothNumberingSystem.INTLorFDI)
        {
            bDoInternational = true;
        }

        // Global Commands ////////////////////////////////////
        long i = 100;
        eExitPerioChart = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "Exit Perio Chart"),
                                                             "Voice_ExitPerioChart"));

        eSelectPatient = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "Select Patient"),
                                                            "Voice_SelectPatient"));

        eViewDataEntry = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "View Data Entry"),
                                                            "Voice_DataEntryVocabulary"));

        eViewExamInformation = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "View Exam Information"),
                                                                  "Voice_ExamInformationVocabulary"));

        eViewSummary = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "View Summary"),
                                                          "Voice_SummaryVocabulary"));

        eShowPerioPanel = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "Show Perio Panel"),
                                                             "Voice_ShowPerioPanel"));

        eHidePerioPanel = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "Hide Perio Panel"),
                                                             "Voice_HidePerioPanel"));

        eViewClinicalNotes = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "View Clinical Notes"),
                                                            "Voice_ViewClinicalNotes"));

        eViewGraphicChart = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "View Graphic Chart"),
                                                               "Voice_ViewGraphicChart"));

        eViewExamComparison = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "View Exam Comparison"),
                                                                 "Voice_ViewExamComparison"));

        eNewExam = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "New Exam"),
                                                      "Voice_NewExam"));

        eOpenExam = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "Open Exam"),
                                                       "Voice_OpenExam"));

        eDeleteExam = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "Delete Exam"),
                                                         "Voice_DeleteExam"));

        ePrintExam = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "Print Exam"),
                                                        "Voice_PrintExam"));

        ePrintOptions = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "Print Options"),
                                                           "Voice_PrinterSetup"));

        eSelectScript = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "Select Script"),
                                                             "Voice_SelectScript"));

        eSaveExam = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "Save Exam"),
                                                       "Voice_SaveExam"));

        eChangeExamDate = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "Change Exam Date"),
                                                             "Voice_ChangeExamDate"));

        eChangeExamProvider = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "Change Exam Provider"),
                        "Voice_SelectProvider", "Select Provider"));

        eSelectProvider = _GlobalPerioCmdLst.Add(new Command(new VocabItem(i++, "Select Provider"),
                        "Voice_SelectProvider", "Select Provider"));

        // Generic List Commands ////////////////////////////////
        eGenericListClose = _GenericListCmdLst.Add(new Command(new VocabItem(i++, "Close"),
                                                               "List_Close"));

        eGenericListSelect = _GenericListCmdLst.Add(new Command(new VocabItem(i++, "Select"),
                                                                "List_Select"));

        eGenericListTop = _GenericListCmdLst.Add(new Command(new VocabItem(i++, "Top"),
                                                             "List_Top"));

        eGenericListBottom = _GenericListCmdLst.Add(new Command(new VocabItem(i++, "Bottom"),
                                                                "List_Bottom"));

        eGenericListMoveUpNumber = _GenericListCmdLst.Add(new Command(new VocabItem(i++, "Move Up <1-9>", 
                                                                       "Move Up <[opt]1-9>"),
                                                                      "List_MoveUpNum"));

        eGenericListMoveDownNumber = _GenericListCmdLst.Add(new Command(new VocabItem(i++, "Move Down <1-9>", 
                                                                         "Move Down <[opt]1-9>"),
                                                                        "List_MoveDownNum"));


        // add GlobalPerioCmdLst to main default command list
        foreach (Command cmd in _GlobalPerioCmdLst)
        {
            _MainDefaultCmdLst.Add(cmd);
        }

        // Main Commands ////////////////////////////////////
        i = 1100;

        eStartDataEntry = _MainDefaultCmdLst.Add(new Command(new VocabItem(i++, "Start Data Entry"),
                                                             "Voice_StartDataEntry"));

        // The popup menu has to exist before data entry mode can be toggled, because the
        // bDataEntryMode setter shows and hides it.
        InitalizeDataEntryPopUpMenu();

        eStopDataEntry = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Stop Data Entry"),
                                                              "Voice_StopDataEntry"));

        eDataEntryUndo = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Undo <1-9>", 
                                                                "Undo <[opt]1-9>"),
                                                               "Voice_Undo"));

        eDataEntryRedo = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Redo <1-9>", 
                                                               "Redo <[opt]1-9>"),
                                                              "Voice_Redo"));

        eDataEntryFacial = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Facial"),
                        "Voice_Facial"));

        eDataEntryLingual = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Lingual"), 
                        "Voice_Lingual"));

        eDataEntryArch = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Arch"),
                        "Voice_Arch"));

        // Up to three numbers can be spoken in one phrase. Voice_SpeakNumber enters each one.
        eDataEntryNumbers = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "<0-19>",
                                                                  "<0-19> <[opt]0-19> <[opt]0-19>"),
                                                                 "Voice_SpeakNumber"));

        // Both FDI grammars are registered. GetCurOptions shows one of them, depending on whether
        // digit recognition is in use.
        if (bDoInternational)
        {
            // use selection by dentition select number
            eDataEntrySelectNumbers = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                         "Select \\<11~48>",
                                                                                         "Select <11-18>",
                                                                                         "SElect <21-28>",
                                                                                         "SELect <31-38>",
                                                                                         "SELEct <41-48>"),
                                                                           "Voice_SelectPerioToothInternational"));

            eDataEntrySelectNumbersDigits = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++,
                                                                                               "Select \\<1 1 ~ 4 8>",
                                                                                               "SelecT <1 1 - 1 8>",
                                                                                               "SElecT <2 1 - 2 8>",
                                                                                               "SELecT <3 1 - 3 8>",
                                                                                               "SELEcT <4 1 - 4 8>"),
                                                                                 "Voice_SelectPerioToothInternational"));
        }
        else
        {
            eDataEntrySelectNumbers = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Select <1-32>"),
                                                                           "Voice_SelectTooth"));
        }

        eDataEntryMoveUp = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Move Up <1-9>",
                                                                 "Move Up <[opt]1-9>"),
                                                                "Voice_Execute_Up_Command"));

        eDataEntryMoveDown = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Move Down <1-9>",
                                                                   "Move Down <[opt]1-9>"),
                                                                  "Voice_Execute_Down_Command"));

        eDataEntryMoveLeft = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Move Left <1-9>",
                                                                   "Move Left <[opt]1-9>"),
                                                                  "Voice_Execute_Left_Command"));

        eDataEntryMoveRight = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Move Right <1-9>",
                                                                    "Move Right <[opt]1-9>"),
                                                                   "Voice_Execute_Right_Command"));

        eDataEntryPreviousTooth = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Previous Tooth"),
                                                                       "Voice_NavPrevTooth"));

        eDataEntryNextTooth = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Next Tooth"),
                                                                   "Voice_NavNextTooth"));

        eDataEntryHome = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Home"),
                                                              "Voice_Home"));

        eDataEntryResumePath = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Resume Path"),
                                                                    "Voice_ResumePath"));

        eDataEntryFurcation = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Furcation"),
                                                                   "Voice_Furcation"));

        eDataEntryPlusNumbers = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Plus <0-19>"),
                                                                     "Voice_PlusNumber"));

        eDataEntryBoneLoss = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Bone Loss"),
                                                                    "Voice_BoneLoss"));

        eDataEntryPlaque = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Plaque"),
                                                                "Voice_Plaque"));

        eDataEntryMobility = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Mobility"),
                                                                  "Voice_Mobility"));
      
        eDataEntryDelete = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Delete"),
                                                                "Voice_Delete"));

        eDataEntryClear = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Clear"),
                                                               "Voice_Clear"));

        eDataEntryBoth = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Both"),
                                                              "Voice_Both"));

        eDataEntryBleeding = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Bleeding", "Bleeding"),
                                                                  "Voice_Bleeding"));

        eDataEntryBleedingAll = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                          "Bleeding Options...", 
                                                                          "Bleeding All",
                                                                          "Bleeding All"),
                                                                     "Voice_Bleeding"));

        eDataEntryBleedingCentral = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                               "Bleeding Options...", 
                                                                               "Bleeding Central",
                                                                               "Bleeding Central"),
                                                                         "Voice_Bleeding"));

        eDataEntryBleedingCentralDistal = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                     "Bleeding Options...", 
                                                                                     "Bleeding Central Distal",
                                                                                     "Bleeding Central Distal"),
                                                                               "Voice_Bleeding"));

        eDataEntryBleedingCentralMesial = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                      "Bleeding Options...", 
                                                                                      "Bleeding Central Mesial",
                                                                                      "Bleeding Central Mesial"),
                                                                                "Voice_Bleeding"));

        eDataEntryBleedingDistal = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                              "Bleeding Options...", 
                                                                              "Bleeding Distal",
                                                                              "Bleeding Distal"),
                                                                        "Voice_Bleeding"));

        eDataEntryBleedingDistalCentral = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                      "Bleeding Options...", 
                                                                                      "Bleeding Distal Central",
                                                                                      "Bleeding Distal Central"),
                                                                                "Voice_Bleeding"));

        eDataEntryBleedingDistalMesial = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                     "Bleeding Options...", 
                                                                                     "Bleeding Distal Mesial",
                                                                                     "Bleeding Distal Mesial"),
                                                                               "Voice_Bleeding"));

        eDataEntryBleedingMesial = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                              "Bleeding Options...", 
                                                                              "Bleeding Mesial",
                                                                              "Bleeding Mesial"),
                                                                        "Voice_Bleeding"));

        eDataEntryBleedingMesialCentral = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                      "Bleeding Options...", 
                                                                                      "Bleeding Mesial Central",
                                                                                      "Bleeding Mesial Central"),
                                                                                "Voice_Bleeding"));

        eDataEntryBleedingMesialDistal = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                     "Bleeding Options...", 
                                                                                     "Bleeding Mesial Distal",
                                                                                     "Bleeding Mesial Distal"),
                                                                               "Voice_Bleeding"));

        eDataEntryBleedingNone = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                             "Bleeding Options...", 
                                                                             "Bleeding None",
                                                                             "Bleeding None"),
                                                                       "Voice_Bleeding"));

        eDataEntrySuppuration = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, "Suppuration",
                                                                                   "Suppuration"),
                                                                     "Voice_Suppuration"));

        eDataEntrySuppurationAll = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                             "Suppuration Options...", 
                                                                             "Suppuration All",
                                                                             "Suppuration All"),
                                                                        "Voice_Suppuration"));

        eDataEntrySuppurationCentral = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                  "Suppuration Options...", 
                                                                                  "Suppuration Central",
                                                                                  "Suppuration Central"),
                                                                            "Voice_Suppuration"));

        eDataEntrySuppurationCentralDistal = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                         "Suppuration Options...", 
                                                                                         "Suppuration Central Distal",
                                                                                         "Suppuration Central Distal"),
                                                                                "Voice_Suppuration"));

        eDataEntrySuppurationCentralMesial = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                    "Suppuration Options...", 
                                                                                    "Suppuration Central Mesial",
                                                                                    "Suppuration Central Mesial"),
                                                                              "Voice_Suppuration"));

        eDataEntrySuppurationDistal = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                 "Suppuration Options...", 
                                                                                 "Suppuration Distal",
                                                                                 "Suppuration Distal"),
                                                                           "Voice_Suppuration"));

        eDataEntrySuppurationDistalCentral = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                         "Suppuration Options...", 
                                                                                         "Suppuration Distal Central",
                                                                                         "Suppuration Distal Central"),
                                                                                   "Voice_Suppuration"));

        eDataEntrySuppurationDistalMesial = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                   "Suppuration Options...", 
                                                                                   "Suppuration Distal Mesial",
                                                                                   "Suppuration Distal Mesial"),
                                                                             "Voice_Suppuration"));

        eDataEntrySuppurationMesial = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                 "Suppuration Options...", 
                                                                                 "Suppuration Mesial",
                                                                                 "Suppuration Mesial"),
                                                                           "Voice_Suppuration"));

        eDataEntrySuppurationMesialCentral = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                     "Suppuration Options...", 
                                                                                     "Suppuration Mesial Central",
                                                                                     "Suppuration Mesial Central"),
                                                                               "Voice_Suppuration"));

        eDataEntrySuppurationMesialDistal = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                    "Suppuration Options...", 
                                                                                    "Suppuration Mesial Distal",
                                                                                    "Suppuration Mesial Distal"),
                                                                              "Voice_Suppuration"));

        eDataEntrySuppurationNone = _DataEntryModeCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                
                                                                                "Suppuration Options...", 
                                                                                "Suppuration None",
                                                                                "Suppuration None"),
                                                                          "Voice_Suppuration"));
        // Exam Information Commands ////////////////////////
        foreach (Command cmd in _GlobalPerioCmdLst)
        {
            _ExamInformationCmdLst.Add(cmd);
        }

        i = 2100;
        eExamInformationExamInfoTemplates = _ExamInformationCmdLst.Add(new Command(new VocabItem(i++,
                                                                                                 "Exam Information Templates"),
                                                                                   "ExamInfo_ExamInfoTemplates"));

        eExamInformationPerioNotes = _ExamInformationCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                           "Perio Notes"),
                                                                             "ExamInfo_PerioNotes"));

        eExamInformationPeriodontalCaseType = _ExamInformationCmdLst.Add(new Command(new VocabItem(i++, 
                                                                                     "Periodontal Case Type"),
                                                                      "ExamInfo_PeriodontalCaseType"));

        eExamInformationCaseType = _ExamInformationCmdLst.Add(new Command(new VocabItem(i++, "Case Type"),
                                                                          "ExamInfo_PeriodontalCaseType"));

        eExamInformationPatientStatus = _ExamInformationCmdLst.Add(new Command(new VocabItem(i++, "Patient Status"),
                                                                               "ExamInfo_PatientStatus"));

        eExamInformationPerioStatus = _ExamInformationCmdLst.Add(new Command(new VocabItem(i++, "Perio Status"),
                                                                             "ExamInfo_PerioStatus"));

        eExamInformationMiscNotes = _ExamInformationCmdLst.Add(new Command(new VocabItem(i++, "Miscellaneous Notes"),
                                                                           "ExamInfo_MiscNotes"));

        eExamInfoMiscNotesGoDictationMode = _ExamInfoCommandCmdLst.Add(new Command(new VocabItem(i++, "Dictation Mode"),
                                                                                   "ExamInfoMiscNotes_GoDictationMode"));

        eExamInfoMiscNotesGoEditMode = _ExamInfoCommandCmdLst.Add(new Command(new VocabItem(i++, "Edit Mode"),
                                                                              "ExamInfoMiscNotes_GoEditMode"));
        // Summary Commands //////////////////////////////////
        foreach (Command cmd in _GlobalPerioCmdLst)
        {
            _SummaryCmdLst.Add(cmd);
        }

        // This ID is written as a fixed value, not taken from the counter, so it does not follow
        // the sequence.
        eSummaryIncludeMissingMeasurements = _SummaryCmdLst.Add(new Command(new VocabItem(1101,
                                                                                          "Include Missing Measurements"),
                                                                            "Voice_IncludeMissingMeasurements"));
        // BoneLoss Commands /////////////////////////////////
        i = 1300;
        _BoneLossCmdLst.Add(new Command(new VocabItem(i++, "Close"),
                                        "Voice_BoneLossClose"));

        // The digit is an alternate spoken form, so "two" selects the same item as "Moderate".
        _BoneLossCmdLst.Add(new Command(new VocabItem(i++, "None", new string[] { "None", "0" }),
                                        "Voice_BoneLossNone"));

        _BoneLossCmdLst.Add(new Command(new VocabItem(i++, "Mild", new string[] { "Mild", "1" }),
                                        "Voice_BoneLossMild"));

        _BoneLossCmdLst.Add(new Command(new VocabItem(i++, "Moderate", new string[] { "Moderate", "2" }),
                                        "Voice_BoneLossModerate"));

        _BoneLossCmdLst.Add(new Command(new VocabItem(i++, "Severe", new string[] { "Severe", "3" }),
                                        "Voice_BoneLossSevere"));

        // Plaque Commands ///////////////////////////////////
        i = 1400;
        _PlaqueCmdLst.Add(new Command(new VocabItem(i++, "Close"),
                                      "Voice_PlaqueClose"));

        _PlaqueCmdLst.Add(new Command(new VocabItem(i++, "None", new string[] { "None", "0" }),
                                      "Voice_PlaqueNone"));

        _PlaqueCmdLst.Add(new Command(new VocabItem(i++, "Light", new string[] { "Light", "1" }),
                                      "Voice_PlaqueLight"));

        _PlaqueCmdLst.Add(new Command(new VocabItem(i++, "Moderate", new string[] { "Moderate", "2" }),
                                      "Voice_PlaqueModerate"));

        _PlaqueCmdLst.Add(new Command(new VocabItem(i++, "Heavy", new string[] { "Heavy", "3" }),
                                      "Voice_PlaqueHeavy"));

        // Furcation Commands /////////////////////////////////
        i = 1500;
        _FurcationCmdLst.Add(new Command(new VocabItem(i++, "Close"),
                                         "Voice_FurcationClose"));

        _FurcationCmdLst.Add(new Command(new VocabItem(i++, "None"),
                                         "Voice_FurcationNone"));

        _FurcationCmdLst.Add(new Command(new VocabItem(i++, "F0", new string[] { "F0", "0" }),
                                         "Voice_FurcationNone"));

        _FurcationCmdLst.Add(new Command(new VocabItem(i++, "F1", new string[] { "F1", "1" }),
                                         "Voice_FurcationF1"));

        _FurcationCmdLst.Add(new Command(new VocabItem(i++, "F2", new string[] { "F2", "2" }),
                                         "Voice_FurcationF2"));

        _FurcationCmdLst.Add(new Command(new VocabItem(i++, "F3", new string[] { "F3", "3" }),
                                         "Voice_FurcationF3"));

        _FurcationCmdLst.Add(new Command(new VocabItem(i++, "F4", new string[] { "F4", "4" }),
                                         "Voice_FurcationF4"));

        // Mobility Commands /////////////////////////////////
        i = 1600;
        _MobilityCmdLst.Add(new Command(new VocabItem(i++, "Close"),
                                        "Voice_MobilityClose"));

        _MobilityCmdLst.Add(new Command(new VocabItem(i++, "None"),
                                        "Voice_MobilityNone"));

        _MobilityCmdLst.Add(new Command(new VocabItem(i++, "0"), "Voice_MobilityNone"));

        _MobilityCmdLst.Add(new Command(new VocabItem(i++, "1"), "Voice_Mobility1"));

        _MobilityCmdLst.Add(new Command(new VocabItem(i++, "2"), "Voice_Mobility2"));

        _MobilityCmdLst.Add(new Command(new VocabItem(i++, "3"), "Voice_Mobility3"));

        _MobilityCmdLst.Add(new Command(new VocabItem(i++, "4"), "Voice_Mobility4"));

        // SelectScript Commands //////////////////////////////
        i = 1700;
        _SelectScriptCmdLst.Add(new Command(new VocabItem(i++, "Close"),
                                            "Voice_SelectScriptClose"));

        // Fixed IDs leave gaps in the 1700 block.
        _SelectScriptCmdLst.Add(new Command(new VocabItem(1704, "Move Up <1-9>", 
                                                           "Move Up <[opt]1-9>"),
                                            "Voice_SelectScriptMoveUpNum"));

        _SelectScriptCmdLst.Add(new Command(new VocabItem(1705, "Move Down <1-9>", "Move Down <[opt]1-9>"),
                                            "Voice_SelectScriptMoveDownNum"));

        _SelectScriptCmdLst.Add(new Command(new VocabItem(1708, "Top"),
                                            "Voice_SelectScriptTop"));

        _SelectScriptCmdLst.Add(new Command(new VocabItem(1709, "Bottom"),
                                            "Voice_SelectScriptBottom"));
    }
    #endregion

    #region INF_REGION Voice Router
    private CommandList _last_ArrCommandItems = null;
    private string _last_DialogName = string.Empty;
    private string _last_Context = string.Empty;

    // this function interacts with the NativeMethods to throw away commands that are being sent
    // while some other application is active.
    private int SendCommand(string dialogName, IReceiveFromVoice retLoc, string context, long SendCmd, CommandList ArrCommandItems)
    {
        // 8 is the inactive option sent by SendInactiveOptions. It resends the last list the
        // provider was given, not the one passed in, and only when the main view's title matches
        // the active window.
        if (8 == SendCmd)
        {
            // while the main screen has the focus, trying to get it active seems to cause more trouble than
            // it is worth.  Just return because we will get called again when something changes.
            STRINGBUFFER titleBuf;
            titleBuf.szText = "INVALID-TITLE-HERE";
            IntPtr hWind = GetActiveWindow();
            if (!hWind.Equals(IntPtr.Zero))
            {
                GetWindowText(hWind, out titleBuf, 256);
                if (_mainView.Text != titleBuf.szText)
                {
                    // Another window of this process is active. Nothing is sent, and -2 goes back
                    // to the caller.
                    return -2;
                }
            }

            dialogName = _last_DialogName;
            context = _last_Context;
            ArrCommandItems = _last_ArrCommandItems;
        }
        else
        {
            // Only active sends are remembered, so a later inactive send can repeat them.
            _last_DialogName = dialogName;
            _last_Context = context;
            _last_ArrCommandItems = ArrCommandItems;
        }

        // pass through the send request
        return _voiceProvider.Voice.SendCommand(dialogName, retLoc, context, SendCmd, ArrCommandItems);
    }
    #endregion

    #region Determine which Vocabulary list to load.
    /// <summary>
    /// Update which commands are shown for the current state.
    /// </summary>
    private void GetCurOptions()
    {
        // HISTORY MODE
        bool historical = _navigator.IsInHistoryMode();
        // GINGIVAL MARGIN LOCATION
        bool gingivalM = _navigator.IsCursorAtGingivalMarginLocation();
        // PERIO PANEL VISIBLE
        bool PPVisible = _navigator.IsPerioPanelVisible();

        // Show and Hide Perio Panel always have opposite visibility, so only the applicable one is
        // recognized.
        _GlobalPerioCmdLst[eShowPerioPanel].Show = !PPVisible;
        _GlobalPerioCmdLst[eHidePerioPanel].Show = PPVisible;

        // ALLOW SAVES ONLY IF NOT IN HISTROY MODE / VIEW ONLY
        _GlobalPerioCmdLst[eSaveExam].Show = !historical;

        _GlobalPerioCmdLst[eChangeExamDate].Show = !historical;
        _GlobalPerioCmdLst[eChangeExamProvider].Show = !historical;
        _GlobalPerioCmdLst[eSelectProvider].Show = !historical;


        // International options
        if (bDoInternational)
        {
            bool useDigitSpeechRecognition = false;
            // if teeth are using their international number, then need to decide whether to fix
            // teeth numbering or use individual number recognition
            if (Rallato.Shared.Nondb.VoiceDynLoad.UsingToothDigitRecognition())
            {
                useDigitSpeechRecognition = true;
            }

            // Exactly one of the two FDI select grammars is visible.
            _DataEntryModeCmdLst[eDataEntrySelectNumbers].Show = !useDigitSpeechRecognition;
            _DataEntryModeCmdLst[eDataEntrySelectNumbersDigits].Show = useDigitSpeechRecognition;
        }
    }
    #endregion

    #region INF_REGION Events
    /// <summary>
    /// MainVoice is being activated.
    /// Send the proper set of commands available given the state.
    /// </summary>
    public void Activate()
    {
        SendCurOptions();
    }

    /// <summary>
    /// MainVoice is being deactivated.
    /// Send MSDNS and EMPTY command list.
    /// </summary>
    public void Deactivate()
    {
        SendInactiveOptions();
    }

    /// <summary>
    /// A furcation menu is being displayed prior to data entry.
    /// </summary>
    public void EnterFurcationMode()
    {
        _furcationPopUp = true;
        SendCurOptions();
    }

    /// <summary>
    /// Stop displaying the furcation menu.
    /// </summary>
    public void LeaveFurcationMode()
    {
        // When the app is not in front, the inactive list is sent while the popup flag is still
        // set, so the provider stops listening to the popup's list. Once the flag clears, the
        // current list is sent only if the app is in front.
        if (!IsPerioActiveApp())
        {
            SendInactiveOptions();
        }

        _furcationPopUp = false;

        if (IsPerioActiveApp())
        {
            SendCurOptions();
        }
    }

    /// <summary>
    /// A BoneLoss menu is being displayed prior to data entry.
    /// </summary>
    public void EnterBoneLossMode()
    {
        _boneLossPopUp = true;
        SendCurOptions();
    }

    /// <summary>
    /// Stop displaying the BoneLoss menu
    /// </summary>
    public void LeaveBoneLossMode()
    {
        if (!IsPerioActiveApp())
        {
            SendInactiveOptions();
        }

        _boneLossPopUp = false;

        if (IsPerioActiveApp())
        {
            SendCurOptions();
        }
    }

    /// <summary>
    /// A plaque menu is being displayed prior to data entry.
    /// </summary>
    public void EnterPlaqueMode()
    {
        _plaquePopUp = true;
        SendCurOptions();
    }

    /// <summary>
    /// Stop displaying the plaque menu.
    /// </summary>
    public void LeavePlaqueMode()
    {
        if (!IsPerioActiveApp())
        {
            SendInactiveOptions();
        }

        _plaquePopUp = false;

        if (IsPerioActiveApp())
        {
            SendCurOptions();
        }
    }

    /// <summary>
    /// A mobility menu is being displayed prior to data entry.
    /// </summary>
    public void EnterMobilityMode()
    {
        _mobilityPopUp = true;
        SendCurOptions();
    }

    /// <summary>
    /// Stop displaying the mobility menu.
    /// </summary>
    public void LeaveMobilityMode()
    {
        if (!IsPerioActiveApp())
        {
            SendInactiveOptions();
        }

        _mobilityPopUp = false;

        if (IsPerioActiveApp())
        {
            SendCurOptions();
        }
    }

    /// <summary>
    /// Show the SelectScript drop-down
    /// </summary>
    public void EnterSelectScriptMode()
    {
        _selectScriptPopUp = true;
        SendCurOptions();
    }

    /// <summary>
    /// Stop displaying the SelectScript drop-down.
    /// </summary>
    public void LeaveSelectScriptMode()
    {
        if (!IsPerioActiveApp())
        {
            SendInactiveOptions();
        }

        _selectScriptPopUp = false;

        if (IsPerioActiveApp())
        {
            SendCurOptions();
        }
    }

    /// <summary>
    /// This function is called when an Exam Info control has its state changed.
    /// </summary>
    /// <param name="control"></param>
    /// <param name="isActive"></param>
    public void examInfoControlStateChange(ActiveCtrlKey control, bool isActive, string[] vocab)
    {
        // On deactivation the inactive list goes out first, and the sleep lets a recognition in
        // progress finish before the list changes.
        if (!isActive)
        {
            // before deactivating these controls, send a command list that doesn't include
            // the close command, because it is on the path to vocab that is NOT going to be
            // sent once the control is closed.
            // send another command list after sleeping for 650 milliseconds, to allow
            // the current recognition to finish
            if (_notesTemplateActive || _periodontalCaseTypeActive)
            {
                if (!IsPerioActiveApp())
                {
                    SendInactiveOptions();
                    Thread.Sleep(650);
                }
            }
        }

        // All exam info flags are cleared, so at most one control is active after this call.
        _notesTemplateActive = false;
        _perioNotesActive = false;
        _periodontalCaseTypeActive = false;
        _patientStatusActive = false;
        _perioStatusActive = false;
        _miscNotesCommandModeActive = false;

        // A fresh list replaces the chosen control's list. The old instance is not reused, so
        // earlier dynamic items do not pile up.
        CommandList activeCmdLst = new CommandList();
        bool addInfoCmds = true;
        bool addGenericCmds = false;
        CommandList addCmdList = null;
        switch (control)
        {
            case ActiveCtrlKey.NoteTemplatesControl:
                _notesTemplateActive = isActive;
                addInfoCmds = false;
                addGenericCmds = true;
                _NotesTemplateCmdLst = activeCmdLst;
                break;

            case ActiveCtrlKey.PerioNotesControl:
                _perioNotesActive = isActive;
                _PerioNotesCmdLst = activeCmdLst;
                break;

            case ActiveCtrlKey.PeriodontalCaseTypeControl:
                _periodontalCaseTypeActive = isActive;
                addInfoCmds = false;
                addGenericCmds = true;
                _PeriodontalCaseTypeCmdLst = activeCmdLst;
                break;

            case ActiveCtrlKey.PatientStatusControl:
                _patientStatusActive = isActive;
                addGenericCmds = true;
                _PatientStatusCmdLst = activeCmdLst;
                break;

            case ActiveCtrlKey.PerioStatusControl:
                _perioStatusActive = isActive;
                addGenericCmds = true;
                _PerioStatusCmdLst = activeCmdLst;
                break;

            case ActiveCtrlKey.MiscNotesControl:
                _miscNotesCommandModeActive = isActive;
                addCmdList = _ExamInfoCommandCmdLst;
                _MiscNotesCmdLst = activeCmdLst;
                break;
        }

        // by default show 'close' and hide 'select'
        _GenericListCmdLst[eGenericListClose].Show = true;
        _GenericListCmdLst[eGenericListSelect].Show = false;

        // if we closed the list, it will commands to get out of control.  It can take the MicProvider a while
        // to get cleared, so we have to send a deactivation command list.  This is sent only if the list
        // is ENTERED, so we need to send the list that will NOT be sent once the control is entered.
        if (addInfoCmds || !isActive)
        {
            foreach (Command itm in _ExamInformationCmdLst)
            {
                activeCmdLst.Add(itm);
            }

            _GenericListCmdLst[eGenericListClose].Show = false;
            _GenericListCmdLst[eGenericListSelect].Show = true;
        }

        // if isActive is true, add the commands specific to this control.  Otherwise, this will be the
        // 'Deactivate' commands, which should NOT contain the commands from the specific controls
        if (isActive)
        {
            if (addGenericCmds)
            {
                foreach (Command itm in _GenericListCmdLst)
                {
                    activeCmdLst.Add(itm);
                }
            }

            if (addCmdList != null)
            {
                foreach (Command itm in addCmdList)
                {
                    activeCmdLst.Add(itm);
                }
            }

            if (vocab != null)
            {
                // Dynamic item IDs start at 1100 in a per-control list. An item of the form
                // "verb,object" becomes a two-word phrase, and its parent text "verb..." groups it
                // in the menu.
                long x = 1100;
                foreach (string vitem in vocab)
                {
                    string[] verb = vitem.Split(',');
                    if (verb.Length > 1)
                    {
                        activeCmdLst.Add(new Command(
                            new VocabItem(x++, verb[0] + "...",
                                          verb[0] + " " + verb[1],
                                          verb[0] + " " + verb[1]),
                            "Voice_DynamicVocabItem", control));
                    }
                    else
                    {
                        activeCmdLst.Add(new Command(
                            new VocabItem(x++, vitem),
                            "Voice_DynamicVocabItem", control));
                    }
                    
                }
            }
        }

        if (IsPerioActiveApp())
        {
            SendCurOptions();
        }
    }


    /// <summary>
    /// This function is called when we enter a particular exam info control
    /// </summary>
    /// <param name="ctrl"></param>
    public void examInfoCtrlEnter(ActiveCtrlKey ctrl)
    {
        switch (ctrl)
        {
            case ActiveCtrlKey.NoteTemplatesControl:
                _notesTemplateActive = true;
                break;

            case ActiveCtrlKey.PerioNotesControl:
                _perioNotesActive = true;
                break;

            case ActiveCtrlKey.PeriodontalCaseTypeControl:
                _periodontalCaseTypeActive = true;
                break;

            case ActiveCtrlKey.PatientStatusControl:
                _patientStatusActive = true;
                break;

            case ActiveCtrlKey.PerioStatusControl:
                _perioStatusActive = true;
                break;

            case ActiveCtrlKey.MiscNotesControl:
                _miscNotesCommandModeActive = true;
                break;
        }

        SendCurOptions();
    }

    /// <summary>
    /// This function is called when the Tool Pane is active and the Explorer
    /// Bar Group is changed
    /// </summary>
    /// <param name="key"></param>
    public void ExplorerBarGroupChanged(string key)
    {
        SendCurOptions();
    }

    public void SendCurOptions()
    {
        // 3 is the normal active send. SendInactiveOptions uses 8.
        SendCurOptions(3);
    }

    /// <summary>
    /// Send the current active set of vocab to MicProvider
    /// </summary>
    private void SendCurOptions(long CommandOption)
    {
        GetCurOptions();

        // An explicit inactive request is never upgraded. Any other option is forced to 8 whenever
        // this form is not the foreground window.
        if (8 != CommandOption)
        {
            if (!IsPerioActiveApp())
            {
                CommandOption = 8;	// no options (which currently forces it to ignore speech)
            }
        }

        // Popup menus take priority over the exam info controls, and these over the screen modes.
        // Only the first state flag found set decides the list sent, so a stale flag hides every
        // list after it.
        if (_boneLossPopUp)
        {
            _voiceProvider.Voice.SendCommand("Bone Loss Menu", this, "BoneLossMenu", (int)CommandOption, _BoneLossCmdLst);
        }
        else
            if (_plaquePopUp)
            {
                _voiceProvider.Voice.SendCommand("Plaque Menu", this, "PlaqueMenu", (int)CommandOption, _PlaqueCmdLst);
            }
            else
                if (_furcationPopUp)
                {
                    _voiceProvider.Voice.SendCommand("Furcation Menu", this, "FurcationMenu", (int)CommandOption, _FurcationCmdLst);
                }
                else
                    if (_mobilityPopUp)
                    {
                        _voiceProvider.Voice.SendCommand("Mobility Menu", this, "MobilityMenu", (int)CommandOption, _MobilityCmdLst);
                    }
                    else
                        if (_selectScriptPopUp)
                        {
                            _voiceProvider.Voice.SendCommand("Select Script Menu", this, "SelectScriptMenu", (int)CommandOption, _SelectScriptCmdLst);
                        }
                        else
                            if (_notesTemplateActive)
                            {
                                _voiceProvider.Voice.SendCommand("Exam Info Templates", this, "ExamInfoTemplates", (int)CommandOption, _NotesTemplateCmdLst);
                            }
                            else
                                if (_perioNotesActive)
                                {
                                    _voiceProvider.Voice.SendCommand("Perio Notes", this, "PerioNotes", (int)CommandOption, _PerioNotesCmdLst);
                                }
                                else
                                    if (_periodontalCaseTypeActive)
                                    {
                                        _voiceProvider.Voice.SendCommand("Periodontal Case Type", this, "PeriodontalCaseType", (int)CommandOption, _PeriodontalCaseTypeCmdLst);
                                    }
                                    else
                                        if (_patientStatusActive)
                                        {
                                            _voiceProvider.Voice.SendCommand("Patient Status", this, "PatientStatus", (int)CommandOption, _PatientStatusCmdLst);
                                        }
                                        else
                                            if (_perioStatusActive)
                                            {
                                                _voiceProvider.Voice.SendCommand("Perio Status", this, "PerioStatus", (int)CommandOption, _PerioStatusCmdLst);
                                            }
                                            else
                                                if (_miscNotesCommandModeActive)
                                                {
                                                    _voiceProvider.Voice.SendCommand("Miscellaneous Notes", this, "MiscellaneousNotes", (int)CommandOption, _MiscNotesCmdLst);
                                                }
                                                else
                                                {
                                                    // The View commands are shown again on each send
                                                    // because each screen below hides only its own View
                                                    // command, in a list shared with the other screens.
                                                    _GlobalPerioCmdLst[eViewClinicalNotes].Show = true;
                                                    _GlobalPerioCmdLst[eViewExamInformation].Show = true;
                                                    _GlobalPerioCmdLst[eViewSummary].Show = true;
                                                    _GlobalPerioCmdLst[eViewDataEntry].Show = true;
                                                    if (_navigator.GetCurControl() is Rallato.Controls.ClinicalNotes.ClinicalNotesControl)
                                                    {

                                                        //make the custom set vocab for the current CNControl visible
                                                        _mainView._clinicalNotesControl.cncVoice.ActivateCurVocab();

                                                        // The list is rebuilt on every send so that
                                                        // templates and sub vocabulary stay current.
                                                        // Template IDs start at 1200, so more than 100 sub
                                                        // vocabulary items would run into them.
                                                        _ClinicalNotesCmdLst.Clear();
                                                        foreach (Command itm in _GlobalPerioCmdLst)
                                                        {
                                                            _ClinicalNotesCmdLst.Add(itm);
                                                        }

                                                        CommandList subVocab = _mainView._clinicalNotesControl.cncVoice.GetSubVocab();
                                                        //Add them to this one.
                                                        long i = 1100;
                                                        foreach (Command itm in subVocab)
                                                        {
                                                            // Sub vocabulary items are rewrapped so they route
                                                            // through Voice_ClinicalNotesControlGeneric. The
                                                            // original callback name goes along as the user
                                                            // object, for CallSubVocab to invoke.
                                                            _ClinicalNotesCmdLst.Add(new Command(new VocabItem(i++, itm.TItm.ParentText, itm.TItm.DisplayText, itm.TItm.ArrRecogText), itm.Show, "Voice_ClinicalNotesControlGeneric", itm.TtsText, itm.CallBackFunc));
                                                        }

                                                        //Now The old style
                                                        //List all the prebuilt templates
                                                        i = 1200;
                                                        foreach (Rallato.POAssist.CNSupport.CNTemplate itm in Rallato.POAssist.RallatoSysCache.ClinicalNoteTemplates.Templates)
                                                        {
                                                            // Templates with no voice command are left out of
                                                            // the grammar.
                                                            if (itm.VoiceCommand != string.Empty)
                                                                _ClinicalNotesCmdLst.Add(new Command(new VocabItem(i++, itm.VoiceCommand), "Voice_ClinicalNotesTemplateGenericScreens", itm));
                                                        }

                                                        // Indexing by eViewClinicalNotes works because the
                                                        // global commands are copied first, in their
                                                        // original order, so their indexes match.
                                                        _ClinicalNotesCmdLst[eViewClinicalNotes].Show = false;
                                                        SendCommand("Clinical Notes", this, "ClinicalNotes", CommandOption, _ClinicalNotesCmdLst);
                                                    }
                                                    else
                                                        if (_navigator.IsExamInformationMode())
                                                        {
                                                            _ExamInformationCmdLst[eViewExamInformation].Show = false;
                                                            SendCommand("Exam Information", this, "PerioExamInformation", CommandOption, _ExamInformationCmdLst);
                                                        }
                                                        else
                                                            if (_navigator.IsSummaryMode())
                                                            {
                                                                _SummaryCmdLst[eViewSummary].Show = false;
                                                                SendCommand("Summary", this, "PerioSummary", CommandOption, _SummaryCmdLst);
                                                            }
                                                            else
                                                                if (bDataEntryMode)
                                                                {
                                                                    SendCommand("Data Entry Mode", this, "PerioDataEntryMode", CommandOption, _DataEntryModeCmdLst);
                                                                }
                                                                else
                                                                {
                                                                    SendCommand("Main", this, "PerioMain", CommandOption, _MainDefaultCmdLst);
                                                                }
                                                }

    }




    /// <summary>
    /// The Main Screen is being deactivated.
    /// Send EMPTY command list.
    /// </summary>
    public void SendInactiveOptions()
    {
        SendCurOptions(8);
    }

    [DllImport("user32.dll")]
    static extern IntPtr GetForegroundWindow();

    [DllImport("user32.dll")]
    static extern IntPtr GetActiveWindow();

    [DllImport("user32.dll")]
    static extern int GetWindowText(IntPtr hWnd, out STRINGBUFFER ClassName, int nMaxCount);

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    private struct STRINGBUFFER
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string szText;
    }

    /// <summary>
    /// Is PerioMD the currently active application.  Only applications
    /// that are identified as having the focus should be active.  Because of
    /// Windows, we don't actually know which app is active, so we ask Windows, and
    /// only accept affirmative responses.
    /// </summary>
    private bool IsPerioActiveApp()
    {
        // Only an exact match with the foreground window counts as active. A child or popup window
        // in front counts as not active.
        if (_mainView.Handle == GetForegroundWindow())
        {
            return true;
        }

        return false;
    }
    #endregion

    #region INF_REGION ReceiveVoice
    /// <summary>
    /// A recognized command was received from MicProvider.
    /// Send the command to the proper location, and update the vocab if needed.
    /// </summary>
    /// <param name="context"></param>
    /// <param name="RetCode"></param>
    /// <param name="RecognizedText"></param>
    public void ReceiveCommand(string context, long RetCode, string RecognizedText)
    {

        // 3 asks for the current options to be sent again, and 7 means the window has to be
        // activated before voice can resume. Every other code is ignored.
        switch (RetCode)
        {
            case 3:
                SendCurOptions();
                return;

            case 7:
                break;

            default:
                return;
        }

        // ERROR HANDLER to ensure our Perio app is the active window
        // If it is not, then make it active before retrying voice.
        _voiceProvider.ActivateWindow(_mainView.Handle);
        
    }
    #endregion

    #region DATA ENTRY
    /// <summary>
    /// The data entry mode has been changed, update our vocab.
    /// </summary>
    private bool bDataEntryMode
    {
        get
        {
            return _bRealDataEntryModeGuy_NotToBeUsedDirectly;
        }

        set
        {
            // Re-entry guard. Showing or hiding the context menu can raise Closed, which sets this
            // property again.
            if (!doingDataEntryModeChange)
            {
                doingDataEntryModeChange = true;
                _bRealDataEntryModeGuy_NotToBeUsedDirectly = value;

                // The vocabulary is sent before the menu is shown, so the data entry list is
                // active while the menu is up.
                SendCurOptions();

                if (value)
                {
                    // The menu sits near the grid's lower-left corner as the visual cue for data
                    // entry mode.
                    contextMenuStrip1.Show(_mainView.perioGrid1, 30, _mainView.perioGrid1.Height - 10);
                }
                else
                {
                    contextMenuStrip1.Hide();
                }

                doingDataEntryModeChange = false;
            }
        }
    }
    private bool _bRealDataEntryModeGuy_NotToBeUsedDirectly = false;
    private bool doingDataEntryModeChange = false;

    // code for the Data Entry PopUp Menu display and interrupt
    private void InitalizeDataEntryPopUpMenu()
    {
        components = new System.ComponentModel.Container();
        contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        DataEntryMenu = new System.Windows.Forms.ToolStripMenuItem();

        // DataEntryStrip1
        this.contextMenuStrip1.SuspendLayout();
        this.contextMenuStrip1.Items.AddRange(
                    new System.Windows.Forms.ToolStripItem[] { this.DataEntryMenu });
        this.contextMenuStrip1.Name = "DataEntryStrip1";
        this.contextMenuStrip1.Size = new System.Drawing.Size(153, 48);
        // Closing the menu by any means ends data entry mode.
        this.contextMenuStrip1.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.DataEntryMenuStrip1_Closed);

        // DataEntryMenu
        this.DataEntryMenu.Name = "DataEntryMenu";
        this.DataEntryMenu.Size = new System.Drawing.Size(152, 22);
        this.DataEntryMenu.Text = "Data Entry Mode - Active";
        this.DataEntryMenu.Image = Rallato.PerioResources.SharedResources.Appearance5();
        this.contextMenuStrip1.ResumeLayout(false);
    }

    private void DataEntryMenuStrip1_Closed(object sender, System.Windows.Forms.ToolStripDropDownClosedEventArgs e)
    {
        bDataEntryMode = false;
    }
    #endregion

    /// <summary>
    /// This procedure executes the Up command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Execute_Up_Command(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);

        // get the number and loop it
        int iLoop = 1;
        // "Move Up" spoken without a number moves once. A spoken number repeats the move, from 1
        // to 9 as the grammar allows.
        if (recogText.Length > "Move Up ".Length)
        {
            iLoop = int.Parse(recogText.Substring("Move Up ".Length));
        }

        for (; iLoop > 0; iLoop--)
        {
            _navigator.NavigateUp();
        }

        return false;
    }

    /// <summary>
    /// This procedure executes the Down command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Execute_Down_Command(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);

        // get the number and loop it
        int iLoop = 1;
        if (recogText.Length > "Move Down ".Length)
        {
            iLoop = int.Parse(recogText.Substring("Move Down ".Length));
        }

        for (; iLoop > 0; iLoop--)
        {
            _navigator.NavigateDown();
        }

        return false;
    }

    /// <summary>
    /// This procedure executes the Left command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Execute_Left_Command(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);

        // get the number and loop it
        int iLoop = 1;
        if (recogText.Length > "Move Left ".Length)
        {
            iLoop = int.Parse(recogText.Substring("Move Left ".Length));
        }

        for (; iLoop > 0; iLoop--)
        {
            _navigator.NavigateLeft();
        }

        return false;
    }

    /// <summary>
    /// This procedure executes the Right command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Execute_Right_Command(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);

        // get the number and loop it
        int iLoop = 1;
        if (recogText.Length > "Move Right ".Length)
        {
            iLoop = int.Parse(recogText.Substring("Move Right ".Length));
        }

        for (; iLoop > 0; iLoop--)
        {
            _navigator.NavigateRight();
        }

        return false;
    }

    /// <summary>
    /// This procedure executes the NavPrevTooth command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_NavPrevTooth(Command vri, string context, string recogText)
    {
        if (_navigator.NavigatePreviousTooth())
        {
            return true;
        }

        _voiceProvider.Voice.Speak("Currently off path");
        return false;
    }

    /// <summary>
    /// This procedure executes the NavNextTooth command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_NavNextTooth(Command vri, string context, string recogText)
    {
        if (_navigator.NavigateNextTooth())
        {
            return true;
        }

        _voiceProvider.Voice.Speak("Currently off path");
        return false;
    }


    /// <summary>
    /// This procedure executes the StartDataEntry command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_StartDataEntry(Command vri, string context, string recogText)
    {
        if (!_navigator.IsInHistoryMode())
        {
            bDataEntryMode = true;
            return true;
        }

        _voiceProvider.Voice.Speak("Exam in history, data entry not allowed");

        return false;
    }

    /// <summary>
    /// This procedure executes the StopDataEntry command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_StopDataEntry(Command vri, string context, string recogText)
    {
        bDataEntryMode = false;

        return true;
    }

    /// <summary>
    /// This procedure executes the Undo command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Undo(Command vri, string context, string recogText)
    {
        if (!_navigator.CanUndo())
        {
            _voiceProvider.Voice.Speak("Can not Undo");
            return false;
        }

        // get the number and loop it
        byte iLoop = 1;
        // The count is parsed as a byte, which the 1-9 grammar keeps in range. The loop stops
        // early once Undo fails.
        if (recogText.Length > "Undo ".Length)
            iLoop = byte.Parse(recogText.Substring("Undo ".Length));

        // Speech follows the loop, so the phrase is spoken even when fewer steps were undone.
        while (iLoop > 0)
        {
            if (_navigator.Undo())
                iLoop--;
            else
                break;
        }

        _voiceProvider.Voice.Speak(recogText);

        return false;
    }

    /// <summary>
    /// This procedure executes the Redo command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Redo(Command vri, string context, string recogText)
    {
        if (!_navigator.CanRedo())
        {
            _voiceProvider.Voice.Speak("Can not Redo");
            return false;
        }

        // get the number and loop it
        byte iLoop = 1;
        if (recogText.Length > "Redo ".Length)
            iLoop = byte.Parse(recogText.Substring("Redo ".Length));

        while (iLoop > 0)
        {
            if (_navigator.Redo())
                iLoop--;
            else
                break;
        }

        _voiceProvider.Voice.Speak(recogText);

        return false;
    }

    /// <summary>
    /// This procedure executes the Facial side command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Facial(Command vri, string context, string recogText)
    {
        // Side only toggles, so a command for the side already current is refused, not toggled.
        if (ToothSide.Facial == _navigator.CurrentPosition.Side)
        {
            _voiceProvider.Voice.Speak("Already Facial");
            return false;
        }

        _navigator.ToggleSide();

        _voiceProvider.Voice.Speak(_navigator.CursorSide());

        return false;
    }

    /// <summary>
    /// This procedure executes the Lingual side command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Lingual(Command vri, string context, string recogText)
    {
        if (ToothSide.Lingual == _navigator.CurrentPosition.Side)
        {
            _voiceProvider.Voice.Speak("Already Lingual");
            return false;
        }

        _navigator.ToggleSide();

        _voiceProvider.Voice.Speak(_navigator.CursorSide());

        return false;
    }

    /// <summary>
    /// This procedure executes the Arch command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Arch(Command vri, string context, string recogText)
    {
        _navigator.ToggleArch();

        // Positions above 16 are reported as the lower arch.
        _voiceProvider.Voice.Speak("Arch, " +
                                ((_navigator.CurrentPosition.ToothPosition > 16) ? "Lower" : "Upper"));

        return false;
    }

    /// <summary>
    /// This procedure Exits the Perio Screen.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_ExitPerioChart(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);
        _mainView.Close();
        return false;
    }

    /// <summary>
    /// This procedure executes the Select Patient command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_SelectPatient(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak("Select Patient");
        _commands.SelectPatient();
        return false;
    }

    /// <summary>
    /// This procedure executes the ShowPerioPanel command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_ShowPerioPanel(Command vri, string context, string recogText)
    {
        _navigator.ShowPerioPanel();
        return true;
    }

    /// <summary>
    /// This procedure executes the HidePerioPanel command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_HidePerioPanel(Command vri, string context, string recogText)
    {
        _navigator.HidePerioPanel();
        return true;
    }

    /// <summary>
    /// This procedure executes the DataEntryVocabulary command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_DataEntryVocabulary(Command vri, string context, string recogText)
    {
        _mainView.SelectDataEntryPane();
        return true;
    }

    /// <summary>
    /// This procedure executes the ExamInformationVocabulary command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_ExamInformationVocabulary(Command vri, string context, string recogText)
    {
        _mainView.SelectExamInformationPane();
        return true;
    }

    /// <summary>
    /// This procedure executes the SummaryVocabulary command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_SummaryVocabulary(Command vri, string context, string recogText)
    {
        _mainView.SelectSummaryPane();
        return true;
    }

    /// <summary>
    /// This procedure executes the ViewGraphicChart command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_ViewGraphicChart(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);

        _commands.GraphicChart();
        return false;
    }

    /// <summary>
    /// This procedure executes the ViewExamComparison command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_ViewExamComparison(Command vri, string context, string recogText)
    {
        _commands.ExamComparison();
        return true;
    }

    #region COMMANDS
    /// <summary>
    /// This procedure executes the SelectPerioTooth command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_SelectPerioToothInternational(
                Command vri,
                string context,
                string RecogText)
    {
        // convert <21~128> to matching number
        // use teeth internationalDFI to get the appropriate tooth to select
        string iDFI = RecogText.Substring("Select ".Length).Replace(" ", string.Empty);
        // Each entry in InternationalTooth takes three characters, two digits and a space, so
        // IndexOf returns 3 × (entry number). Adding 1 means a miss gives 0, and 0 is the "not
        // found" test below.
        short toothPos = (short)(InternationalTooth.IndexOf(iDFI) + 1);
        if (toothPos == 0)
        {
            throw new Exception("Invalid Tooth 'Select <11~48>' or 'Select <51~85>' with \"" + RecogText + "\"");
        }

        // Turns a character offset into a 1-based chart position. For "21": offset 24, plus 1 is
        // 25, 25 / 3 = 8, plus 1 gives position 9. For "18": 1 / 3 = 0, giving position 1. For
        // "48": offset 93, 94 / 3 = 31, giving 32. The % 32 folds the primary entries (after the
        // 32nd) onto positions 1 to 32.
        toothPos = (short)((toothPos / 3 % 32) + 1);

        _voiceProvider.Voice.Speak(RecogText.ToLower());
        _navigator.CurrentToothPosition = (byte)toothPos;

        return false;
    }
    /// <summary>
    /// Entry order sets the chart position, so entries must stay exactly three characters wide and
    /// in this order. The first 32 are the adult teeth in position order, and "--" holds an unused
    /// slot.
    /// </summary>
    const string InternationalTooth = "18 17 16 15 14 13 12 11 21 22 23 24 25 26 27 28 38 37 36 35 34 33 32 31 41 42 43 44 45 46 47 48 -- -- -- 55 54 53 52 51 61 62 63 64 65 -- -- -- -- -- -- 75 74 73 72 71 81 82 83 84 85 -- -- -- ";

    /// <summary>
    /// This procedure executes the SelectPerioTooth command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_SelectTooth(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);

        byte toothPos = byte.Parse(recogText.Substring("Select ".Length));
        _navigator.CurrentToothPosition = toothPos;

        return false;
    }

    /// <summary>
    /// This procedure executes the Voice_SelectProvider command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_SelectProvider(Command vri, string context, string recogText)
    {
        _commands.SelectProvider();
        return true;
    }

    /// <summary>
    /// This procedure executes the NewExam command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_NewExam(Command vri, string context, string recogText)
    {
        _commands.NewExam();
        return true;
    }

    /// <summary>
    /// This procedure executes the OpenExam command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_OpenExam(Command vri, string context, string recogText)
    {
        _commands.OpenExam();
        return false;
    }

    /// <summary>
    /// This procedure executes the DeleteExam command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_DeleteExam(Command vri, string context, string recogText)
    {
        _commands.DeleteExam();
        return true;
    }

    /// <summary>
    /// This procedure executes SaveExam command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_SaveExam(Command vri, string context, string recogText)
    {
        _commands.SaveExam();
        return true;
    }

    /// <summary>
    /// This procedure executes the PrintExam command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_PrintExam(Command vri, string context, string recogText)
    {
        _commands.PrintExam();
        return true;
    }

    /// <summary>
    /// This procedure executes the ChangeDate command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_ChangeExamDate(Command vri, string context, string recogText)
    {
        _commands.ChangeExamDate();
        return true;
    }

    /// <summary>
    /// This procedure executes the PrinterSetup command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_PrinterSetup(Command vri, string context, string recogText)
    {
        _commands.PrinterSetup();
        return true;
    }

    /// <summary>
    /// This procedure displays the Select Script drop-down.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_SelectScript(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);

        _mainView.DoSelectScriptDropDown();

        return false;
    }

    /// <summary>
    /// This procedure speaks numbers into the perio grid.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_SpeakNumber(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);

        string[] numbers = recogText.Split(' ');

        foreach (string num in numbers)
        {
            // Every token must be 0-19. A value out of range throws before it is entered, but
            // values already entered from the same phrase stay.
            int number = int.Parse(num);

            if ((number < 0) || (number > 19))
                throw new Exception("Number out of range.");

            _navigator.InputNumberToCurrentMeasurement(number);
        }

        return false;
    }

    /// <summary>
    /// This procedure toggles both Suppuration and Bleeding.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Both(Command vri, string context, string recogText)
    {
        _navigator.ToggleBleeding();
        _navigator.ToggleSuppuration();

        return true;
    }

    /// <summary>
    /// This procedure toggles the bleeding value.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Bleeding(Command vri, string context, string recogText)
    {
        // The remaining words name the sites, for example "Central Distal". A plain "Bleeding"
        // passes an empty string.
        _navigator.UpdateBleedingSpots(recogText.Substring("Bleeding".Length).Trim());

        return true;
    }

    /// <summary>
    /// This procedure toggles the suppuration value.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Suppuration(Command vri, string context, string recogText)
    {
        _navigator.UpdateSuppurationSpots(recogText.Substring("Suppuration".Length).Trim());

        return true;
    }

    /// <summary>
    /// This procedure executes the Bone Loss command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_BoneLoss(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);
        _navigator.EnterBoneLossMode();

        return false;
    }

    /// <summary>
    /// This procedure executes the Plaque command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Plaque(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);
        _navigator.EnterPlaqueMode();

        return false;
    }

    /// <summary>
    /// This procedure executs the Furcation command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Furcation(Command vri, string context, string recogText)
    {
        if (_navigator.IsCursorAtFurcationLocation())
        {
            _voiceProvider.Voice.Speak(recogText);
            _navigator.EnterFurcationMode();
        }
        else
        {
            _voiceProvider.Voice.Speak("Invalid Furcation Site");
        }

        return false;
    }

    /// <summary>
    /// This procedure executes the Mobility command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Mobility(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);
        _navigator.EnterMobilityMode();

        return false;
    }

    /// <summary>
    /// This procedure executes the Home command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Home(Command vri, string context, string recogText)
    {
        _navigator.GoToScriptBegin();

        return true;
    }

    /// <summary>
    /// This procedure exucutes the Resume command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_ResumePath(Command vri, string context, string recogText)
    {
        _navigator.Resume();

        _voiceProvider.Voice.Speak(recogText.ToLower());

        return false;
    }

    /// <summary>
    /// This procedure executes the Delete command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Delete(Command vri, string context, string recogText)
    {
        _navigator.ClearCurrentCell();

        return true;
    }

    /// <summary>
    /// This procedure executes the Clear command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Clear(Command vri, string context, string recogText)
    {
        _navigator.ClearCurrentToothSide();

        return true;
    }

    /// <summary>
    /// This procedure executes the selection of a plus number.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_PlusNumber(Command vri, string context, string recogText)
    {
        if (_navigator.IsCursorAtGingivalMarginLocation())
        {
            // The value is entered as negative, so "Plus 3" stores -3 at the gingival margin.
            int number = int.Parse(recogText.Substring("Plus ".Length));

            _navigator.InputNumberToCurrentMeasurement(-number);
            _voiceProvider.Voice.Speak(recogText);
        }
        else
        {
            _voiceProvider.Voice.Speak("Invalid Plus Site.  Must be on a Gingival Margin.");
        }

        return false;
    }

    /// <summary>
    /// This procedure executes the BoneLossClose command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_BoneLossClose(Command vri, string context, string recogText)
    {
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the BoneLossNone command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_BoneLossNone(Command vri, string context, string recogText)
    {
        _navigator.SetBoneLossForCurrentTooth(BoneLossEnum.None);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the BoneLossMild command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_BoneLossMild(Command vri, string context, string recogText)
    {
        _navigator.SetBoneLossForCurrentTooth(BoneLossEnum.Mild);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the BoneLossModerate command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_BoneLossModerate(Command vri, string context, string recogText)
    {
        _navigator.SetBoneLossForCurrentTooth(BoneLossEnum.Moderate);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the BoneLossSevere command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_BoneLossSevere(Command vri, string context, string recogText)
    {
        _navigator.SetBoneLossForCurrentTooth(BoneLossEnum.Severe);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the PlaqueClose command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_PlaqueClose(Command vri, string context, string recogText)
    {
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the PlaqueNone command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_PlaqueNone(Command vri, string context, string recogText)
    {
        _navigator.SetPlaqueForCurrentTooth(PlaqueEnum.None);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the PlaqueLight command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_PlaqueLight(Command vri, string context, string recogText)
    {
        _navigator.SetPlaqueForCurrentTooth(PlaqueEnum.Light);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the PlaqueModerate command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_PlaqueModerate(Command vri, string context, string recogText)
    {
        _navigator.SetPlaqueForCurrentTooth(PlaqueEnum.Moderate);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the PlaqueHeavy command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_PlaqueHeavy(Command vri, string context, string recogText)
    {
        _navigator.SetPlaqueForCurrentTooth(PlaqueEnum.Heavy);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the FurcationClose command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_FurcationClose(Command vri, string context, string recogText)
    {
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the FurcationNone command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_FurcationNone(Command vri, string context, string recogText)
    {
        _navigator.SetFurcationForCurrentSite(0);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the FurcationF1 command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_FurcationF1(Command vri, string context, string recogText)
    {
        _navigator.SetFurcationForCurrentSite(1);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the FurcationF2 command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_FurcationF2(Command vri, string context, string recogText)
    {
        _navigator.SetFurcationForCurrentSite(2);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the FurcationF3 command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_FurcationF3(Command vri, string context, string recogText)
    {
        _navigator.SetFurcationForCurrentSite(3);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the FurcationF4 command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_FurcationF4(Command vri, string context, string recogText)
    {
        _navigator.SetFurcationForCurrentSite(4);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the MobilityClose command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_MobilityClose(Command vri, string context, string recogText)
    {
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the MobilityNone command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_MobilityNone(Command vri, string context, string recogText)
    {
        _navigator.SetMobilityForCurrentTooth(0);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the Mobility1 command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Mobility1(Command vri, string context, string recogText)
    {
        _navigator.SetMobilityForCurrentTooth(1);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the Mobility2 command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Mobility2(Command vri, string context, string recogText)
    {
        _navigator.SetMobilityForCurrentTooth(2);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the Mobility3 command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Mobility3(Command vri, string context, string recogText)
    {
        _navigator.SetMobilityForCurrentTooth(3);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the Mobility4 command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_Mobility4(Command vri, string context, string recogText)
    {
        _navigator.SetMobilityForCurrentTooth(4);
        _mainView.HidePopUpInfragisticsMenu();

        return true;
    }

    /// <summary>
    /// This procedure executes the SelectScriptClose command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_SelectScriptClose(Command vri, string context, string recogText)
    {
        _mainView.DoSelectScriptCloseUp();

        return true;
    }

    /// <summary>
    /// This procedure executes the SelectScriptMoveUpNum command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_SelectScriptMoveUpNum(Command vri, string context, string recogText)
    {
        int num = 1;
        if (recogText.Length > "Move Up ".Length)
        {
            num = int.Parse(recogText.Substring("Move Up ".Length));
        }

        // The list moves up for negative values, and the phrase is spoken only if the move
        // succeeded.
        if (_mainView.SelectScriptComboMove(-num))
        {
            _voiceProvider.Voice.Speak(recogText);
        }

        return false;
    }

    /// <summary>
    /// This procedure executes the SelectScriptMoveDownNum command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_SelectScriptMoveDownNum(Command vri, string context, string recogText)
    {
        int num = 1;
        if (recogText.Length > "Move Down ".Length)
        {
            num = int.Parse(recogText.Substring("Move Down ".Length));
        }

        if (_mainView.SelectScriptComboMove(num))
        {
            _voiceProvider.Voice.Speak(recogText);
        }

        return false;
    }

    /// <summary>
    /// This procedure executes the SelectScriptTop command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_SelectScriptTop(Command vri, string context, string recogText)
    {
        _mainView.SelectScriptTop();

        return true;
    }

    /// <summary>
    /// This procedure executes the SelectScriptBottom command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_SelectScriptBottom(Command vri, string context, string recogText)
    {
        _mainView.SelectScriptBottom();

        return true;
    }
    #endregion

    #region EXAM INFORMATION
    /// <summary>
    /// This procedure executes the ExamInfoTemplates command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool ExamInfo_ExamInfoTemplates(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);
        _navigator.examInfoCtrlEnter(ActiveCtrlKey.NoteTemplatesControl);

        return false;
    }

    /// <summary>
    /// This procedure executes the PerioNotes command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool ExamInfo_PerioNotes(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);
        _navigator.examInfoCtrlEnter(ActiveCtrlKey.PerioNotesControl);

        return false;
    }

    /// <summary>
    /// This procedure executes the PeriodontalCaseType command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool ExamInfo_PeriodontalCaseType(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);
        _navigator.examInfoCtrlEnter(ActiveCtrlKey.PeriodontalCaseTypeControl);

        return false;
    }

    /// <summary>
    /// This procedure executes the PatientStatus command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool ExamInfo_PatientStatus(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);
        _navigator.examInfoCtrlEnter(ActiveCtrlKey.PatientStatusControl);

        return false;
    }

    /// <summary>
    /// This procedure executes the PerioStatus command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool ExamInfo_PerioStatus(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);
        _navigator.examInfoCtrlEnter(ActiveCtrlKey.PerioStatusControl);

        return false;
    }

    /// <summary>
    /// This procedure executes the MiscNotes command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool ExamInfo_MiscNotes(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText);
        _navigator.examInfoCtrlEnter(ActiveCtrlKey.MiscNotesControl);

        return false;
    }

    public void DictationOrEditDone()
    {
        // Dictation and edit end by reactivating the notes control with no dynamic vocabulary,
        // which brings back its command list.
        _navigator.examInfoControlStateChange(ActiveCtrlKey.MiscNotesControl, true, null);
    }

    /// <summary>
    /// This procedure executes the GoDictationMode command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool ExamInfoMiscNotes_GoDictationMode(Command vri, string context, string recogText)
    {
        EndDictationDelegate myDelegate = new EndDictationDelegate(DictationOrEditDone);

        // Start Dictation mode
        _voiceProvider.Voice.StartDictationMode(_navigator.GetExamInfoNotesRTB(), myDelegate);

        return true;
    }

    /// <summary>
    /// This procedure executes the GoEditMode command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool ExamInfoMiscNotes_GoEditMode(Command vri, string context, string recogText)
    {
        EndDictationDelegate myDelegate = new EndDictationDelegate(DictationOrEditDone);

        // Start Edit mode
        _voiceProvider.Voice.StartEditMode(_navigator.GetExamInfoNotesRTB(), myDelegate);

        return true;
    }
    #endregion

    #region GENERIC LIST (for Exam Info and Select Script)
    /// <summary>
    /// This procedure executes the close command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool List_Close(Command vri, string context, string recogText)
    {
        _navigator.examInfoCtrlCloseUp();

        return true;
    }

    /// <summary>
    /// This procedure executes the select command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool List_Select(Command vri, string context, string recogText)
    {
        bool isChecked = _navigator.examInfoCtrlSelect();

        _voiceProvider.Voice.Speak(isChecked ? "Selected" : "Unselected");

        return false;
    }

    /// <summary>
    /// This procedure executes the top command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool List_Top(Command vri, string context, string recogText)
    {
        _navigator.examInfoCtrlTop();

        return true;
    }

    /// <summary>
    /// This procedure executes the bottom command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool List_Bottom(Command vri, string context, string recogText)
    {
        _navigator.examInfoCtrlBottom();

        return true;
    }

    /// <summary>
    /// This procedure executes the MoveUpNum command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool List_MoveUpNum(Command vri, string context, string recogText)
    {
        int num = 1;
        if (recogText.Length > "Move Up ".Length)
        {
            num = int.Parse(recogText.Substring("Move Up ".Length));
        }

        if (_navigator.examInfoCtrlMove(-num))
        {
            _voiceProvider.Voice.Speak(recogText);
        }

        return false;
    }

    /// <summary>
    /// This procedure executes the MoveDownNum command.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool List_MoveDownNum(Command vri, string context, string recogText)
    {
        int num = 1;
        if (recogText.Length > "Move Down ".Length)
        {
            num = int.Parse(recogText.Substring("Move Down ".Length));
        }

        if (_navigator.examInfoCtrlMove(num))
        {
            _voiceProvider.Voice.Speak(recogText);
        }

        return false;
    }
    #endregion

    /// <summary>
    /// This procedure goes to the specified vocabulary item in the current
    /// Exam Information screen combo box
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_DynamicVocabItem(Command vri, string context, string recogText)
    {
        _voiceProvider.Voice.Speak(recogText.Replace('_', ' '));

        // UserDefObj holds the ActiveCtrlKey stored when the dynamic item was built, and
        // ParentText holds the "verb..." group.
        _navigator.examInfoCtrlFindItem((ActiveCtrlKey)vri.UserDefObj, vri.TItm.ParentText, recogText);

        return false;
    }

    /// <summary>
    /// Toggles the Summary screen between including and not including 
    /// missing measurments in the left percentages
    /// </summary>
    /// <param name="vri">The command instance for this action</param>
    /// <param name="context">Current context</param>
    /// <param name="recogText">What was actually sent in by MicVoice</param>
    /// <returns></returns>
    public bool Voice_IncludeMissingMeasurements(Command vri, string context, string recogText)
    {
        if (_navigator.IncludeMissingMeasurements())
        {
            _voiceProvider.Voice.Speak("Including Missing Measurements");
        }
        else
        {
            _voiceProvider.Voice.Speak("Excluding Missing Measurements");
        }

        return false;
    }

    /// <summary>
    /// This procedure displays the clinical notes screen.
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_ViewClinicalNotes(Command vri, string context, string recogText)
    {
        // The pane is reopened before activating, so the command works after the pane was closed.
        _mainView.ultraDockManager1.PaneFromKey("ClinicalNotesPane").Closed = false;
        _mainView.ultraDockManager1.PaneFromKey("ClinicalNotesPane").Activate();

        return true;
    }

    /// <summary>
    /// This function Executes a particular Clinical Notes Template from the Generic List
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_ClinicalNotesTemplateGenericScreens(Command vri, string context, string recogText)
    {
        Rallato.POAssist.CNSupport.CNTemplate template = null;


        if (vri.UserDefObj is Rallato.POAssist.CNSupport.CNTemplate)
        {
            //Set the template to the one the command says it is.
            template = vri.UserDefObj as Rallato.POAssist.CNSupport.CNTemplate;
        }

        bool appended = _mainView._clinicalNotesControl.AppendendTemplateByDiscription(template.Description, Rallato.Controls.ClinicalNotes.CalledContext.Voice);

        string speakThis = vri.TItm.DisplayText + ", Done";

        if(!appended)
            speakThis = "Error finding, " + recogText;

        VoiceProvider.Voice.Speak(speakThis);
        return false;
    }


    /// <summary>
    /// Programisticaly interrogrates the CNControl contained in MainView for vocab functionality
    /// So we can have subgroupings in HealthHistory, Clinical Notes, and Treatment plans that
    /// are defined by each TempalteControl object and properly contained in a navigable 
    /// voice structure for easy access for the patient.
    /// This finds the interface implmentation and allows it to innitiate vocab setting and
    /// call back the method handle logic if the CN item is hit
    /// </summary>
    /// <param name="vri"></param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns></returns>
    public bool Voice_ClinicalNotesControlGeneric(Command vri, string context, string recogText)
    {
        return CallSubVocab(_mainView._clinicalNotesControl.cncVoice, vri, context, recogText);
    }

    /// <summary>
    /// Generic routine to handle calling subvoice control commands. allows
    /// controls to handle subvoice commands under the main vocab. helps with vocab namespace 
    /// organization
    /// </summary>
    /// <param name="TargetToCall">Target Object to call method: [vri.UserDefObj as string]</param>
    /// <param name="vri">command being called</param>
    /// <param name="context"></param>
    /// <param name="recogText"></param>
    /// <returns>True means it executed something, false means it did not properly.</returns>
    private bool CallSubVocab(object TargetToCall, Command vri, string context, string recogText)
    {
        bool fInvoked = false;

        // The method name comes from UserDefObj. Only public, instance methods declared on the
        // target's own type can be invoked, and the result is cast to bool.
        if (vri.UserDefObj != null && vri.UserDefObj is string)
        {
            try
            {
                // The target method must take (Command, string, string) and return bool, or the
                // call throws.
                fInvoked = (bool) TargetToCall.GetType().InvokeMember(vri.UserDefObj as string,
                                                         System.Reflection.BindingFlags.DeclaredOnly |
                                                         System.Reflection.BindingFlags.Public |
                                                         System.Reflection.BindingFlags.Instance |
                                                         System.Reflection.BindingFlags.InvokeMethod, null,
                                                         TargetToCall, new object[]{vri, context, recogText} );

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        else
            return false;

        //Return true if possibly executed
        return fInvoked;

    }
    
  }
}

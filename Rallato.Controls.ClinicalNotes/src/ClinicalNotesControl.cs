/*
 * Lets a user view and edit a patient's clinical notes in a Windows Forms control. A tree lists
 * the notes on the left, a rich-text editor shows the text in the middle, a template list sits on
 * the right, and all toolbar buttons go through one ToolClick handler. When a note is selected in
 * the tree, its text is loaded into the editor and remembered as _originalText. The note is saved
 * back through SaveNote when the editor loses focus, when the selection changes, on validation,
 * when the patient changes or when the form closes. SaveNote writes through SaveClinicalNoteToDb,
 * which handles a locked-note collision by merging the edits or by moving them into a new note.
 * Toolbar states follow whether a note is selected, locked or signed, and template text is split
 * across new notes when it would exceed the length limit.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pelnero.Common.Helpers;
using Pelnero.Tracing;
using Rallato.Chart.Engine2D;
using Rallato.Common;
using Rallato.Common.Progress;
using Rallato.Common.Security;
using Rallato.Controls.ClinicalNotes.Helper_Forms;
using Rallato.Controls.Core.Text;
using Rallato.Persist.Core;
using Rallato.POAssist;
using Rallato.POAssist.CNSupport;
using Rallato.POAssist.Progress.Items;
using Rallato.PORep.Progress;
using Rallato.RptArchitect.Chart.ClinicalNotes;
using Rallato.SettingsEngine;
using Rallato.Shared.Forms.SelectProvider;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using BRIVINO.Interfaces.Voice;
using Brivino.Logging;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Rallato.Controls.ClinicalNotes
{
	public class ClinicalNotesControl : UserControl, IProgressAwareControl
	{
		/// <summary>
		/// Each key must equal the key the matching tool was created with in InitializeComponent,
		/// because the toolbar, the Tools[...] lookups and the ToolClick switch all find tools by
		/// this string.
		/// </summary>
		internal const string SELECT_PROVIDER_KEY = "SelectProvider";
		internal const string NEW_CLINICALNOTE_KEY = "NewClinicalNote";
		internal const string SAVE_CLINICALNOTE_KEY = "SaveNote";
		internal const string DELETE_CLINICALNOTE_KEY = "DeleteNote";
		internal const string PRINTNOTES_KEY = "Print";
		internal const string INSERT_DATETIME_KEY = "InsertDateTime";

		private const string NEW_ADDENDUM_KEY = "NewAddendum";

		private const string COPY_CLINICALNOTES_KEY = "CopyNotes";
		private const string COPY_ALLNOTES_KEY = "CopyAllNotes";
		private const string SIGN_CLINICALNOTES_KEY = "Signature";
		private const string SIGNED_CLINICALNOTES_KEY = "SignedSignature";
		private const string CHANGE_NOTETIME_KEY = "ChangeDateForSelectedClinicalNote";

		private const string PELNERO_DENTAL_SYSTEMS = "Pelnero Dental Systems";

		private const int RESERVE_FOR_SIGNATURE = 100;

		/// <summary>
		/// The patient whose notes are shown. It is changed only through PatientProgressItems,
		/// which also moves the event subscriptions from the old patient to the new one.
		/// </summary>
		private ProgressItems _patientProgress;
		/// <summary>
		/// Explicit provider override; while it is null, UseProvider falls back to the patient's
		/// primary provider.
		/// </summary>
		private Provider _useProvider;
		/// <summary>
		/// Set by SetToEditSingleNote. While true, AfterTreeSelectionChanged skips its rights
		/// check, and AppendTemplate does nothing unless an unlocked note is selected.
		/// </summary>
		private bool _InSingleView;
		/// <summary>
		/// Set true when CreateNewClinicalNote passes the AddClinicalNote rights check.
		/// AfterTreeSelectionChanged then skips its own check once and clears the flag.
		/// </summary>
		private bool _NewNoteAlreadyCheckedRights;
		/// <summary>
		/// True only for the duration of DeleteNote; while it is set, AfterTreeSelectionChanged
		/// does not save the previously selected note.
		/// </summary>
		private bool _InDeletingNote;

		/// <summary>
		/// Set internally - we need to know this is a voice instance
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ClinicalNotesControlVoice cncVoice { get; set; }

		internal UltraToolbarsManager theToolbarsManager;
		private UltraToolbarsDockArea _ClinicalNotesControl_Toolbars_Dock_Area_Left;
		private UltraToolbarsDockArea _ClinicalNotesControl_Toolbars_Dock_Area_Right;
		private UltraToolbarsDockArea _ClinicalNotesControl_Toolbars_Dock_Area_Top;
		private UltraToolbarsDockArea _ClinicalNotesControl_Toolbars_Dock_Area_Bottom;
		private Panel panel1;
		internal ClinicalTree clinicalTree1;
		private Splitter splitter1;
		private CNTemplateListControl _CNTemplateListControl;
		private Splitter splitter2;
		private RichTextEditor _richEditor;
		private IContainer components;
		/// <summary>
		/// Editor text as last loaded or saved through AssignControlText. Comparing it with the
		/// editor text is how the control detects unsaved typing, and HandleUpdateWithDataColision
		/// treats it as the prefix of any appended text.
		/// </summary>
		private string _originalText = string.Empty;
		private readonly ILog _log = Logging.MakeLogger(typeof(ClinicalNotesControl));

		public ClinicalNotesControl()
		{
			RallatoTracer.StartTimer("ClinicalNotesControl-Creation");

			InitializeComponent();

			// These subscriptions connect tree selection, tree refresh, the template list and
			// drag-drop to this control; the editor's Leave handler is attached in
			// InitializeComponent.
			_CNTemplateListControl.SelectionDrag += CNTemplateListControl_SelectionDrag;
			clinicalTree1.AfterNoteSelectionChangedEvent += AfterTreeSelectionChanged;
			clinicalTree1.AfterSelectedNoteRefreshedEvent += ClinicalTree_AfterSelectedNoteRefreshedEvent;

			_richEditor.AllowDrop = true;
			_richEditor.DragEnter += RichEditor_DragEnter;
			_richEditor.DragDrop += RichEditor_DragDrop;
			// This runs after InitializeComponent, so it replaces the 3999 limit set there. The
			// length checks below test against the same 31900 figure.
			_richEditor.MaxLength = 31900; // 3999 for v4 and v5

			_CNTemplateListControl.TemplateItemDoubleClicked += CNTemplateListControl_TemplateItemDoubleClicked;
			_CNTemplateListControl.ActiveGroupChanged += CNTemplateListControl_ActiveGroupChanged;

			// SetSignatureButton(false) shows Sign and hides Signed.
			// EnableNoteRelatedControls(null) then disables Sign, Delete, Copy, Insert Date/Time
			// and the other note actions and makes the editor read-only, so the control starts
			// with no note actions available.
			SetSignatureButton(false);
			EnableNoteRelatedControls(null);

			RallatoTracer.StopTimer("Time spent creating ClinicalNotesControl");

			ToolStripPendoHelper.InitToolbarManager(theToolbarsManager);
		}

		/// <summary>
		/// Forwards subscriptions straight to the editor's event, so handlers are attached to the
		/// editor rather than to this control.
		/// </summary>
		public event EventHandler BeforeSpellingCheck
		{
			add => _richEditor.BeforeSpellingCheck += value;
			remove => _richEditor.BeforeSpellingCheck -= value;
		}

		public event EventHandler AfterSpellingCheck
		{
			add => _richEditor.AfterSpellingCheck += value;
			remove => _richEditor.AfterSpellingCheck -= value;
		}

		/// <summary>
		/// Stored in app settings under Chart/DefClinSignatureProv, with 1 used when nothing is
		/// stored. The setter writes only when the value differs from the stored one.
		/// </summary>
		internal static EClinicalNoteSignatureProvider DefaultSigningProvider
		{
			get => (EClinicalNoteSignatureProvider) RegFuncs.GetAppSettingsInt("Chart", "DefClinSignatureProv", 1u);
			set
			{
				if (DefaultSigningProvider != value) RegFuncs.WriteAppSettings("Chart", "DefClinSignatureProv",
					(int) value);
			}
		}

		/// <summary>
		/// The setter ignores null and unchanged values, so assigning null never clears the stored
		/// id.
		/// </summary>
		internal static string DefaultSpecficSigningProviderId
		{
			get => RegFuncs.GetAppSettingsString("Chart", "DefClinSignatureProvId", "");
			set
			{
				if (DefaultSpecficSigningProviderId != value && value != null)
					RegFuncs.WriteAppSettings("Chart", "DefClinSignatureProvId", value);
			}
		}

		/// <summary>
		/// Chooses the provider preselected in the signing dialog according to
		/// DefaultSigningProvider. Most branches fall back to UseProvider, and the result stays
		/// empty when no branch finds a provider.
		/// </summary>
		private string GetProviderIdForSignDialog()
		{
			var providerId = string.Empty;
			switch (DefaultSigningProvider)
			{
				// Note mode uses the selected note's own provider, and the chart provider when no
				// note is selected.
				case EClinicalNoteSignatureProvider.Note:
				{
					if (SelectedNote != null)
						providerId = SelectedNote.ProviderId;
					else if (UseProvider != null) providerId = UseProvider.ProviderId;
					break;
				}
				// LoggedIn mode uses the logged-in user only if that user is found, valid, a
				// person, and either a primary provider or staff. Otherwise it uses UseProvider.
				case EClinicalNoteSignatureProvider.LoggedIn:
				{
					if (Password.Enabled())
					{
						providerId = Password.GetLoggedUserId();
						var provider = RallatoSysCache.Users.FindById(providerId);
						if (provider == null || !provider.IsValid || provider.IsNonPerson || provider.Type != Rallato.PORep.EProviderType.PrimaryProvider && provider.Type != Rallato.PORep.EProviderType.Staff)
							providerId = UseProvider.ProviderId;
					}
					else
					{
						if (UseProvider != null) providerId = UseProvider.ProviderId;
					}

					break;
				}
				// PatientPrimary mode reads the primary provider of the current patient, and falls
				// back to UseProvider when no patient is loaded.
				case EClinicalNoteSignatureProvider.PatientPrimary:
				{
					if (_patientProgress != null)
						providerId = _patientProgress.PatientProgress.Patient.PrimaryProvider.ProviderId;
					else if (UseProvider != null) providerId = UseProvider.ProviderId;
					break;
				}
				// Specific mode uses the stored provider id, falling back to UseProvider when that
				// id is empty.
				case EClinicalNoteSignatureProvider.Specific:
				{
					providerId = DefaultSpecficSigningProviderId;
					if (string.IsNullOrEmpty(providerId) && UseProvider != null) providerId = UseProvider.ProviderId;
					break;
				}
				// Chart mode and any unrecognised stored value both use the chart provider.
				case EClinicalNoteSignatureProvider.Chart:
				default:
				{
					if (UseProvider != null) providerId = UseProvider.ProviderId;
					break;
				}
			}

			return providerId;
		}

		/// <summary>
		/// Fixes the control on one note: selects it, hides and disables the tree and its splitter,
		/// and hides New and Delete so that note is the only one that can be edited.
		/// </summary>
		public void SetToEditSingleNote(ClinicalNoteContainer cnc)
		{
			_InSingleView = true;
			clinicalTree1.SelectedNote = cnc;
			clinicalTree1.Enabled = false;
			clinicalTree1.Width = 0;
			clinicalTree1.Hide();
			splitter1.Hide();
			splitter1.Enabled = false;
			theToolbarsManager.Tools[NEW_CLINICALNOTE_KEY].SharedProps.Enabled = false;
			theToolbarsManager.Tools[NEW_CLINICALNOTE_KEY].SharedProps.Visible = false;
			theToolbarsManager.Tools[DELETE_CLINICALNOTE_KEY].SharedProps.Enabled = false;
			theToolbarsManager.Tools[DELETE_CLINICALNOTE_KEY].SharedProps.Visible = false;
		}

		public ClinicalNoteContainer SelectedNote => clinicalTree1.SelectedNote;

		/// <summary>
		/// Assigning the same instance does nothing. On a real change, the old patient's events are
		/// unsubscribed, the new patient's are subscribed, and the tree and enable states are
		/// updated.
		/// </summary>
		public ProgressItems PatientProgressItems
		{
			get => _patientProgress;

			set
			{
				if (_patientProgress != value)
				{
					if (_patientProgress != null)
					{
						_patientProgress.InfoChangedEvent -= PatientProgress_InfoChangedEvent;
						_patientProgress.PatientProgress.Patient.InfoChangingEvent -= Patient_InfoChangingEvent;
						// Saved while _patientProgress still refers to the old patient, because
						// SaveNote uses that field for the database call and the reload.
						if (clinicalTree1.SelectedNote != null) SaveNote(SelectedNote, false);
					}

					if (value != null)
					{
						value.InfoChangedEvent += PatientProgress_InfoChangedEvent;
						value.PatientProgress.Patient.InfoChangingEvent += Patient_InfoChangingEvent;
					}

					_patientProgress = value;
					clinicalTree1.PatientProgressItems = value;
					// The tree and toolbar are enabled only when the new patient is valid;
					// assigning null disables both.
					EnablePatientRelatedStuff();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the toolbar and lays out the panels. Each tool is created twice with the same
		/// key: once in the main toolbar's tool list, and once with captions and images in the
		/// manager's Tools collection. The Signed tool starts hidden and disabled.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			var appearance1 = new Infragistics.Win.Appearance();
			var ultraToolbar1 = new UltraToolbar("mainToolBar");
			var newClinicalNote = new ButtonTool(NEW_CLINICALNOTE_KEY);
			var newAddendum = new ButtonTool(NEW_ADDENDUM_KEY);
			var deleteClinicalNote = new ButtonTool(DELETE_CLINICALNOTE_KEY);
			var saveClinicalNote = new ButtonTool(SAVE_CLINICALNOTE_KEY);
			var copyNote = new ButtonTool(COPY_CLINICALNOTES_KEY);
			var copyAllNotes = new ButtonTool(COPY_ALLNOTES_KEY);
			var signNote = new ButtonTool(SIGN_CLINICALNOTES_KEY);
			var signedNote = new ButtonTool(SIGNED_CLINICALNOTES_KEY);
			var insertDatetime = new ButtonTool(INSERT_DATETIME_KEY);
			var selectProvider = new ButtonTool(SELECT_PROVIDER_KEY);
			var changeDate = new ButtonTool(CHANGE_NOTETIME_KEY);
			var printNote = new ButtonTool(PRINTNOTES_KEY);
			var appearance2 = new Infragistics.Win.Appearance();
			var newClinicalNote1 = new ButtonTool(NEW_CLINICALNOTE_KEY);
			var appearance3 = new Infragistics.Win.Appearance();
			var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ClinicalNotesControl));
			var appearance4 = new Infragistics.Win.Appearance();
			var newAddendum1 = new ButtonTool(NEW_ADDENDUM_KEY);
			var appearance5 = new Infragistics.Win.Appearance();
			var appearance6 = new Infragistics.Win.Appearance();
			var deleteClinicalNote1 = new ButtonTool(DELETE_CLINICALNOTE_KEY);
			var appearance7 = new Infragistics.Win.Appearance();
			var appearance8 = new Infragistics.Win.Appearance();
			var saveClinicalNote1 = new ButtonTool(SAVE_CLINICALNOTE_KEY);
			var appearance9 = new Infragistics.Win.Appearance();
			var appearance10 = new Infragistics.Win.Appearance();
			var copyNote1 = new ButtonTool(COPY_CLINICALNOTES_KEY);
			var appearance11 = new Infragistics.Win.Appearance();
			var appearance12 = new Infragistics.Win.Appearance();
			var copyAllNotes1 = new ButtonTool(COPY_ALLNOTES_KEY);
			var appearance13 = new Infragistics.Win.Appearance();
			var appearance14 = new Infragistics.Win.Appearance();
			var signNote1 = new ButtonTool(SIGN_CLINICALNOTES_KEY);
			var appearance15 = new Infragistics.Win.Appearance();
			var appearance16 = new Infragistics.Win.Appearance();
			var insertDatetime1 = new ButtonTool(INSERT_DATETIME_KEY);
			var appearance17 = new Infragistics.Win.Appearance();
			var appearance18 = new Infragistics.Win.Appearance();
			var changeDate1 = new ButtonTool(CHANGE_NOTETIME_KEY);
			var appearance19 = new Infragistics.Win.Appearance();
			var appearance20 = new Infragistics.Win.Appearance();
			var printNote1 = new ButtonTool(PRINTNOTES_KEY);
			var appearance21 = new Infragistics.Win.Appearance();
			var appearance22 = new Infragistics.Win.Appearance();
			var signedNote1 = new ButtonTool(SIGNED_CLINICALNOTES_KEY);
			var appearance23 = new Infragistics.Win.Appearance();
			var appearance24 = new Infragistics.Win.Appearance();
			var selectProvider1 = new ButtonTool(SELECT_PROVIDER_KEY);
			var appearance25 = new Infragistics.Win.Appearance();
			var appearance26 = new Infragistics.Win.Appearance();
			_ClinicalNotesControl_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
			theToolbarsManager = new UltraToolbarsManager(components);
			_ClinicalNotesControl_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
			_ClinicalNotesControl_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
			_ClinicalNotesControl_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
			panel1 = new Panel();
			_richEditor = new Rallato.Controls.Core.Text.RichTextEditor();
			splitter2 = new Splitter();
			_CNTemplateListControl = new Rallato.Controls.ClinicalNotes.CNTemplateListControl();
			splitter1 = new Splitter();
			clinicalTree1 = new ClinicalTree();

			((ISupportInitialize)theToolbarsManager).BeginInit();
			panel1.SuspendLayout();
			SuspendLayout();

			_ClinicalNotesControl_Toolbars_Dock_Area_Left.AccessibleRole = AccessibleRole.Grouping;
			_ClinicalNotesControl_Toolbars_Dock_Area_Left.BackColor = SystemColors.ButtonFace;
			_ClinicalNotesControl_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
			_ClinicalNotesControl_Toolbars_Dock_Area_Left.ForeColor = SystemColors.ControlText;
			_ClinicalNotesControl_Toolbars_Dock_Area_Left.Location = new Point(0, 29);
			_ClinicalNotesControl_Toolbars_Dock_Area_Left.Name = "_ClinicalNotesControl_Toolbars_Dock_Area_Left";
			_ClinicalNotesControl_Toolbars_Dock_Area_Left.Size = new Size(0, 347);
			_ClinicalNotesControl_Toolbars_Dock_Area_Left.ToolbarsManager = theToolbarsManager;

			appearance1.BackColor = SystemColors.ButtonFace;
			appearance1.BackColor2 = SystemColors.ControlLight;
			appearance1.BackGradientStyle = GradientStyle.Vertical;
			theToolbarsManager.Appearance = appearance1;
			theToolbarsManager.DesignerFlags = 1;
			theToolbarsManager.DockWithinContainer = this;
			theToolbarsManager.ImageSizeSmall = new Size(22, 22);
			theToolbarsManager.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;
			theToolbarsManager.ShowFullMenusDelay = 500;
			theToolbarsManager.ShowQuickCustomizeButton = false;

			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.IsMainMenuBar = true;
			saveClinicalNote.InstanceProps.IsFirstInGroup = true;
			signNote.InstanceProps.IsFirstInGroup = true;
			signedNote.InstanceProps.IsFirstInGroup = true;
			insertDatetime.InstanceProps.IsFirstInGroup = true;
			printNote.InstanceProps.IsFirstInGroup = true;
			ultraToolbar1.NonInheritedTools.AddRange(new ToolBase[]
			{
				newClinicalNote,
				newAddendum,
				deleteClinicalNote,
				saveClinicalNote,
				copyNote,
				copyAllNotes,
				signNote,
				signedNote,
				insertDatetime,
				selectProvider,
				changeDate,
				printNote
			});
			ultraToolbar1.Settings.AllowCustomize = DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockBottom = DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockLeft = DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockRight = DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowDockTop = DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowFloating = DefaultableBoolean.False;
			ultraToolbar1.Settings.AllowHiding = DefaultableBoolean.False;
			appearance2.BackColor = SystemColors.ButtonFace;
			appearance2.BackColor2 = SystemColors.ControlLight;
			appearance2.BackGradientStyle = GradientStyle.Vertical;
			ultraToolbar1.Settings.Appearance = appearance2;
			ultraToolbar1.Settings.GrabHandleStyle = GrabHandleStyle.Flush;
			ultraToolbar1.Text = "mainToolBar";
			theToolbarsManager.Toolbars.AddRange(new UltraToolbar[]
			{
				ultraToolbar1
			});

			appearance3.Image = componentResourceManager.GetObject("appearance1.Image");
			newClinicalNote1.SharedProps.AppearancesLarge.Appearance = appearance3;
			appearance4.Image = componentResourceManager.GetObject("appearance2.Image");
			newClinicalNote1.SharedProps.AppearancesSmall.Appearance = appearance4;
			newClinicalNote1.SharedProps.Caption = "New Clinical Note";
			newClinicalNote1.SharedProps.Category = "File";
			appearance5.Image = componentResourceManager.GetObject("appearance3.Image");
			newAddendum1.SharedProps.AppearancesLarge.Appearance = appearance5;
			appearance6.Image = componentResourceManager.GetObject("appearance4.Image");
			newAddendum1.SharedProps.AppearancesSmall.Appearance = appearance6;
			newAddendum1.SharedProps.Caption = "New Addendum";
			newAddendum1.SharedProps.Category = "File";
			appearance7.Image = componentResourceManager.GetObject("appearance5.Image");
			deleteClinicalNote1.SharedProps.AppearancesLarge.Appearance = appearance7;
			appearance8.Image = componentResourceManager.GetObject("appearance6.Image");
			deleteClinicalNote1.SharedProps.AppearancesSmall.Appearance = appearance8;
			deleteClinicalNote1.SharedProps.Caption = "Delete Clinical Note";
			deleteClinicalNote1.SharedProps.Category = "File";
			deleteClinicalNote1.SharedProps.ToolTipText = "Delete Clinical Note";
			appearance9.Image = componentResourceManager.GetObject("appearance7.Image");
			saveClinicalNote1.SharedProps.AppearancesLarge.Appearance = appearance9;
			appearance10.Image = componentResourceManager.GetObject("appearance8.Image");
			saveClinicalNote1.SharedProps.AppearancesSmall.Appearance = appearance10;
			saveClinicalNote1.SharedProps.Caption = "Save Clinical Note";
			saveClinicalNote1.SharedProps.Category = "File";
			saveClinicalNote1.SharedProps.ToolTipText = "Save Clinical Note";
			appearance11.Image = componentResourceManager.GetObject("appearance9.Image");
			copyNote1.SharedProps.AppearancesLarge.Appearance = appearance11;
			appearance12.Image = componentResourceManager.GetObject("appearance10.Image");
			copyNote1.SharedProps.AppearancesSmall.Appearance = appearance12;
			copyNote1.SharedProps.Caption = "Copy Clinical Note";
			copyNote1.SharedProps.Category = "Copy";
			copyNote1.SharedProps.ToolTipText = "Copy Clinical Note";
			appearance13.Image = componentResourceManager.GetObject("appearance11.Image");
			copyAllNotes1.SharedProps.AppearancesLarge.Appearance = appearance13;
			appearance14.Image = componentResourceManager.GetObject("appearance12.Image");
			copyAllNotes1.SharedProps.AppearancesSmall.Appearance = appearance14;
			copyAllNotes1.SharedProps.Caption = "Copy All Clinical Notes";
			copyAllNotes1.SharedProps.Category = "Copy";
			copyAllNotes1.SharedProps.ToolTipText = "Copy All Clinical Notes";
			appearance15.Image = componentResourceManager.GetObject("appearance13.Image");
			signNote1.SharedProps.AppearancesLarge.Appearance = appearance15;
			appearance16.Image = componentResourceManager.GetObject("appearance14.Image");
			signNote1.SharedProps.AppearancesSmall.Appearance = appearance16;
			signNote1.SharedProps.Caption = "Sign Clinical Note";
			signNote1.SharedProps.Category = "Signature";
			signNote1.SharedProps.ToolTipText = "Sign Clinical Note";
			appearance17.Image = componentResourceManager.GetObject("appearance15.Image");
			insertDatetime1.SharedProps.AppearancesLarge.Appearance = appearance17;
			appearance18.Image = componentResourceManager.GetObject("appearance16.Image");
			insertDatetime1.SharedProps.AppearancesSmall.Appearance = appearance18;
			insertDatetime1.SharedProps.Caption = "Insert Date/Time";
			insertDatetime1.SharedProps.Category = "Date";
			appearance19.Image = componentResourceManager.GetObject("appearance17.Image");
			changeDate1.SharedProps.AppearancesLarge.Appearance = appearance19;
			appearance20.Image = componentResourceManager.GetObject("appearance18.Image");
			changeDate1.SharedProps.AppearancesSmall.Appearance = appearance20;
			changeDate1.SharedProps.Caption = "Change Date for Selected Clinical Note";
			changeDate1.SharedProps.Category = "Date";
			appearance21.Image = componentResourceManager.GetObject("appearance19.Image");
			printNote1.SharedProps.AppearancesLarge.Appearance = appearance21;
			appearance22.Image = componentResourceManager.GetObject("appearance20.Image");
			printNote1.SharedProps.AppearancesSmall.Appearance = appearance22;
			printNote1.SharedProps.Caption = "Print";
			printNote1.SharedProps.Category = "TemplateSetup";
			appearance23.Image = componentResourceManager.GetObject("appearance21.Image");
			signedNote1.SharedProps.AppearancesLarge.Appearance = appearance23;
			appearance24.Image = componentResourceManager.GetObject("appearance22.Image");
			signedNote1.SharedProps.AppearancesSmall.Appearance = appearance24;
			signedNote1.SharedProps.Caption = "Signature";
			signedNote1.SharedProps.Category = "Signature";
			signedNote1.SharedProps.Enabled = false;
			signedNote1.SharedProps.Visible = false;
			appearance25.Image = componentResourceManager.GetObject("appearance23.Image");
			selectProvider1.SharedProps.AppearancesLarge.Appearance = appearance25;
			appearance26.Image = componentResourceManager.GetObject("appearance24.Image");
			selectProvider1.SharedProps.AppearancesSmall.Appearance = appearance26;
			selectProvider1.SharedProps.Caption = "Change Provider for Selected Note";
			theToolbarsManager.Tools.AddRange(new ToolBase[]
			{
				newClinicalNote1,
				newAddendum1,
				deleteClinicalNote1,
				saveClinicalNote1,
				copyNote1,
				copyAllNotes1,
				signNote1,
				insertDatetime1,
				changeDate1,
				printNote1,
				signedNote1,
				selectProvider1
			});
			theToolbarsManager.ToolClick += TheToolbarsManager_ToolClick;

			_ClinicalNotesControl_Toolbars_Dock_Area_Right.AccessibleRole = AccessibleRole.Grouping;
			_ClinicalNotesControl_Toolbars_Dock_Area_Right.BackColor = SystemColors.ButtonFace;
			_ClinicalNotesControl_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
			_ClinicalNotesControl_Toolbars_Dock_Area_Right.ForeColor = SystemColors.ControlText;
			_ClinicalNotesControl_Toolbars_Dock_Area_Right.Location = new Point(600, 29);
			_ClinicalNotesControl_Toolbars_Dock_Area_Right.Name = "_ClinicalNotesControl_Toolbars_Dock_Area_Right";
			_ClinicalNotesControl_Toolbars_Dock_Area_Right.Size = new Size(0, 347);
			_ClinicalNotesControl_Toolbars_Dock_Area_Right.ToolbarsManager = theToolbarsManager;

			_ClinicalNotesControl_Toolbars_Dock_Area_Top.AccessibleRole = AccessibleRole.Grouping;
			_ClinicalNotesControl_Toolbars_Dock_Area_Top.BackColor = SystemColors.ButtonFace;
			_ClinicalNotesControl_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
			_ClinicalNotesControl_Toolbars_Dock_Area_Top.ForeColor = SystemColors.ControlText;
			_ClinicalNotesControl_Toolbars_Dock_Area_Top.Location = new Point(0, 0);
			_ClinicalNotesControl_Toolbars_Dock_Area_Top.Name = "_ClinicalNotesControl_Toolbars_Dock_Area_Top";
			_ClinicalNotesControl_Toolbars_Dock_Area_Top.Size = new Size(600, 29);
			_ClinicalNotesControl_Toolbars_Dock_Area_Top.ToolbarsManager = theToolbarsManager;

			_ClinicalNotesControl_Toolbars_Dock_Area_Bottom.AccessibleRole = AccessibleRole.Grouping;
			_ClinicalNotesControl_Toolbars_Dock_Area_Bottom.BackColor = SystemColors.ButtonFace;
			_ClinicalNotesControl_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
			_ClinicalNotesControl_Toolbars_Dock_Area_Bottom.ForeColor = SystemColors.ControlText;
			_ClinicalNotesControl_Toolbars_Dock_Area_Bottom.Location = new Point(0, 376);
			_ClinicalNotesControl_Toolbars_Dock_Area_Bottom.Name = "_ClinicalNotesControl_Toolbars_Dock_Area_Bottom";
			_ClinicalNotesControl_Toolbars_Dock_Area_Bottom.Size = new Size(600, 0);
			_ClinicalNotesControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = theToolbarsManager;

			panel1.Controls.Add(_richEditor);
			panel1.Controls.Add(splitter2);
			panel1.Controls.Add(_CNTemplateListControl);
			panel1.Controls.Add(splitter1);
			panel1.Controls.Add(clinicalTree1);
			panel1.Dock = DockStyle.Fill;
			panel1.Location = new Point(0, 29);
			panel1.Name = "panel1";
			panel1.Size = new Size(600, 347);
			panel1.TabIndex = 10;
			_richEditor.Dock = DockStyle.Fill;
			_richEditor.LabelText = "&Note :";
			_richEditor.Location = new Point(171, 0);
			_richEditor.Margin = new Padding(4);
			_richEditor.MaxLength = 3999;
			_richEditor.Name = "richEditor1";
			_richEditor.Size = new Size(218, 347);
			_richEditor.TabIndex = 2;
			_richEditor.Leave += RichEditor_Leave;

			splitter2.Dock = DockStyle.Right;
			splitter2.Location = new Point(389, 0);
			splitter2.Name = "splitter2";
			splitter2.Size = new Size(3, 347);
			splitter2.TabIndex = 3;
			splitter2.TabStop = false;

			_CNTemplateListControl.AutoScroll = true;
			_CNTemplateListControl.Dock = DockStyle.Right;
			_CNTemplateListControl.Location = new Point(392, 0);
			_CNTemplateListControl.Name = "CNTemplateListControl1";
			_CNTemplateListControl.SelectedTemplate = null;
			_CNTemplateListControl.Size = new Size(208, 347);
			_CNTemplateListControl.TabIndex = 3;
			splitter1.Location = new Point(168, 0);
			splitter1.Name = "splitter1";
			splitter1.Size = new Size(3, 347);
			splitter1.TabIndex = 1;
			splitter1.TabStop = false;
			clinicalTree1.Dock = DockStyle.Left;
			clinicalTree1.Location = new Point(0, 0);
			clinicalTree1.Name = "clinicalTree1";
			clinicalTree1.PatientProgressItems = null;
			clinicalTree1.SelectedNote = null;
			clinicalTree1.Size = new Size(168, 347);
			clinicalTree1.TabIndex = 1;
			Controls.Add(panel1);
			Controls.Add(_ClinicalNotesControl_Toolbars_Dock_Area_Left);
			Controls.Add(_ClinicalNotesControl_Toolbars_Dock_Area_Right);
			Controls.Add(_ClinicalNotesControl_Toolbars_Dock_Area_Top);
			Controls.Add(_ClinicalNotesControl_Toolbars_Dock_Area_Bottom);
			Name = "ClinicalNotesControl";
			Size = new Size(600, 376);
			Load += ClinicalNotesControl_Load;
			Validating += ClinicalNotesControl_Validating;
			((ISupportInitialize)theToolbarsManager).EndInit();
			panel1.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Returns the explicit provider when set, otherwise the current patient's primary
		/// provider, and null when neither exists.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Provider UseProvider
		{
			get => _useProvider ?? _patientProgress?.PatientProgress.Patient.PrimaryProvider;
			set
			{
				if (value != _useProvider) _useProvider = value;
			}
		}

		/// <summary>
		/// Used as the provider for new notes and addenda. Unlike UseProvider, it falls back to the
		/// selected note's provider, not the patient's primary provider, and returns an empty
		/// string when neither is available.
		/// </summary>
		public string UserProviderId
		{
			get
			{
				if (_useProvider != null) return _useProvider.ProviderId;
				if (clinicalTree1.SelectedNote != null) return clinicalTree1.SelectedNote.ProviderId;

				return string.Empty;
			}
		}

		private void PatientProgress_InfoChangedEvent(object changedObject, POAEventArgs e)
		{
			EnablePatientRelatedStuff();
		}

		/// <summary>
		/// The tree and the whole toolbar are enabled only when there is a patient and it is valid;
		/// a null patient counts as invalid.
		/// </summary>
		private void EnablePatientRelatedStuff()
		{
			// is patient valid
			var patientValid = _patientProgress?.PatientProgress.Patient.IsValid ?? false;

			// enable/disable tree
			clinicalTree1.Enabled = patientValid;

			// enable/disable toolbar
			theToolbarsManager.Enabled = patientValid;
		}

		/// <summary>
		/// First enables or disables the basic note actions by whether a note is given.
		/// HandleCloseSignedNoteSetup then overrides some of them for locked notes, so the two
		/// steps must stay in this order. Passing null is the "nothing selected" state.
		/// </summary>
		private void EnableNoteRelatedControls(ClinicalNoteContainer cnc)
		{
			var cncValid = cnc != null;

			theToolbarsManager.Tools[DELETE_CLINICALNOTE_KEY].SharedProps.Enabled = cncValid;
			theToolbarsManager.Tools[SIGNED_CLINICALNOTES_KEY].SharedProps.Enabled = cncValid;
			theToolbarsManager.Tools[CHANGE_NOTETIME_KEY].SharedProps.Enabled = cncValid;
			theToolbarsManager.Tools[COPY_CLINICALNOTES_KEY].SharedProps.Enabled = cncValid;
			theToolbarsManager.Tools[INSERT_DATETIME_KEY].SharedProps.Enabled = cncValid;

			_richEditor.ReadOnly = !cncValid;

			HandleCloseSignedNoteSetup(cnc);
		}

		/// <summary>
		/// A locked note allows only New Addendum among the editing actions and makes the editor
		/// read-only. An unlocked note enables Save, Insert Date/Time and Change Provider and
		/// disables New Addendum.
		/// </summary>
		private void HandleCloseSignedNoteSetup(ClinicalNoteContainer cnc)
		{
			if (cnc != null)
			{
				if (cnc.NoteIsLocked)
				{
					theToolbarsManager.Tools[NEW_ADDENDUM_KEY].SharedProps.Enabled = true;
					theToolbarsManager.Tools[DELETE_CLINICALNOTE_KEY].SharedProps.Enabled = false;
					theToolbarsManager.Tools[SAVE_CLINICALNOTE_KEY].SharedProps.Enabled = false;
					theToolbarsManager.Tools[CHANGE_NOTETIME_KEY].SharedProps.Enabled = false;
					theToolbarsManager.Tools[INSERT_DATETIME_KEY].SharedProps.Enabled = false;
					theToolbarsManager.Tools[SELECT_PROVIDER_KEY].SharedProps.Enabled = false;
					_richEditor.ReadOnly = true;
				}
				else
				{
					theToolbarsManager.Tools[NEW_ADDENDUM_KEY].SharedProps.Enabled = false;
					theToolbarsManager.Tools[SAVE_CLINICALNOTE_KEY].SharedProps.Enabled = true;
					theToolbarsManager.Tools[INSERT_DATETIME_KEY].SharedProps.Enabled = true;
					theToolbarsManager.Tools[SELECT_PROVIDER_KEY].SharedProps.Enabled = true;
				}

				// A SignatureId of 0 means the note is unsigned; any other value shows the Signed
				// button in place of Sign.
				SetSignatureButton(cnc.SignatureId != 0);
			}
			else
			{
				theToolbarsManager.Tools[SIGN_CLINICALNOTES_KEY].SharedProps.Enabled = false;
				theToolbarsManager.Tools[SIGNED_CLINICALNOTES_KEY].SharedProps.Enabled = false;
				theToolbarsManager.Tools[SELECT_PROVIDER_KEY].SharedProps.Enabled = false;
				theToolbarsManager.Tools[NEW_ADDENDUM_KEY].SharedProps.Enabled = false;
			}
		}

		/// <summary>
		/// Keeps exactly one of the Sign and Signed buttons visible and enabled.
		/// </summary>
		private void SetSignatureButton(bool isSigned)
		{
			if (!isSigned)
			{
				theToolbarsManager.Tools[SIGN_CLINICALNOTES_KEY].SharedProps.Enabled = true;
				theToolbarsManager.Tools[SIGN_CLINICALNOTES_KEY].SharedProps.Visible = true;
				theToolbarsManager.Tools[SIGNED_CLINICALNOTES_KEY].SharedProps.Visible = false;
				theToolbarsManager.Tools[SIGNED_CLINICALNOTES_KEY].SharedProps.Enabled = false;
			}
			else
			{
				theToolbarsManager.Tools[SIGNED_CLINICALNOTES_KEY].SharedProps.Visible = true;
				theToolbarsManager.Tools[SIGNED_CLINICALNOTES_KEY].SharedProps.Enabled = true;
				theToolbarsManager.Tools[SIGN_CLINICALNOTES_KEY].SharedProps.Enabled = false;
				theToolbarsManager.Tools[SIGN_CLINICALNOTES_KEY].SharedProps.Visible = false;
			}
		}

		private void TheToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
		{
			// The selected note is read once, before the switch; several cases do nothing when it
			// is null.
			var cnc = clinicalTree1.SelectedNote;

			switch (e.Tool.Key)
			{
				case NEW_CLINICALNOTE_KEY:
					CreateNewClinicalNote();
					break;
				// Addendum is enabled only for locked notes by HandleCloseSignedNoteSetup, and it
				// is attributed to UserProviderId.
				case NEW_ADDENDUM_KEY:
					var currentNoteDate = cnc.ModifiedDate;
					AddendumForm.Launch(cnc, _patientProgress.PatientProgress.Patient, UserProviderId);
					break;
				case DELETE_CLINICALNOTE_KEY:
					DeleteNote(cnc);
					break;
				case SAVE_CLINICALNOTE_KEY:
					if (cnc != null) SaveNote(cnc, false);
					break;
				case COPY_CLINICALNOTES_KEY:
					// The note is saved first, so the clipboard receives the saved text, trimmed.
					// Passing true keeps the data on the clipboard after the application exits.
					if (cnc != null)
					{
						SaveNote(cnc, false);
						Clipboard.SetDataObject(cnc.Note.Trim(), true);
					}

					break;
				case COPY_ALLNOTES_KEY:
					clinicalTree1.CopyAllNotesToClipboard();
					break;
				// Both signature buttons open the same dialog. The editor text is copied into the
				// note first, so the length check sees unsaved edits. Cancelling that check skips
				// both the save and the signing. Afterwards the button states are refreshed, since
				// signing may have locked the note.
				case SIGN_CLINICALNOTES_KEY:
				case SIGNED_CLINICALNOTES_KEY:
					if (cnc != null)
					{
						cnc.Note = _richEditor.Text;
						if (HandleClinicalNoteExceedsMaxLength(cnc))
						{
							SaveNote(cnc, false);
							SignClinicalNotesForm.Launch(cnc, _patientProgress.PatientProgress.Patient, GetProviderIdForSignDialog());
							HandleCloseSignedNoteSetup(cnc);
						}
					}

					break;
				case INSERT_DATETIME_KEY:
					DoInsertDatetime(cnc);
					break;
				case SELECT_PROVIDER_KEY:
					ChangeProvider(cnc);
					break;
				case CHANGE_NOTETIME_KEY:

					// Only unlocked notes can have their date changed.
					if (cnc != null && !cnc.NoteIsLocked) SetDateTime(cnc);
					break;
				case "TemplateSetup":
					_CNTemplateListControl.Setup();
					break;
				case PRINTNOTES_KEY:
					Print();
					break;
			}
		}

		/// <summary>
		///     Checks whether signing an unsigned note would exceed the maximum note length and
		///     lets the user decide how to proceed.
		/// </summary>
		/// <param name="cnc"></param>
		/// <returns>
		///     true -- If the clinical note is within the limit or the user chooses to
		///     continue or truncate the clinical note text.
		///     false -- The user cancels to edit the note.
		/// </returns>
		public bool HandleClinicalNoteExceedsMaxLength(ClinicalNoteContainer cnc)
		{
			// if the note has not been signed, we need to check if adding the signature will exceed a note length that was already near the max potential note length
			if (cnc.SignatureId == 0 && cnc.Note.Length > 31900)
			{
				// Only unsigned notes longer than 31900 characters get this prompt, and Cancel is
				// the default button.
				var response = RallatoMessageBox.Show("Signing the note will append text that will cause the note to exceed the maximum allowed note length of 4000 characters.\r\n" + "Do you want to overwrite the last section of the clinical note with this text?\r\n" +
				                                  "\r\n" + "Select Yes to replace the text at the end of the note with the additional text.\r\n" + "Select No to continue and only save the first 4000 characters of the note.\r\n" +
				                                  "Select Cancel to return to the note and edit it to move the text that will be replaced to a new clinical note for today.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button3);
				// Yes cuts the note to its first 31900 characters, so a 32100-character note loses
				// its last 200. No leaves the text unchanged and returns true. Cancel returns
				// false, so the caller neither saves nor signs.
				switch (response)
				{
					case DialogResult.No: break;
					case DialogResult.Yes:
						cnc.Note = cnc.Note.Substring(0, 31900);
						break;
					case DialogResult.Cancel: return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Creates an empty note and discards the created container; the result is the same as the
		/// two-argument overload.
		/// </summary>
		public bool CreateNewClinicalNote()
		{
			ClinicalNoteContainer nullify;
			return CreateNewClinicalNote(string.Empty, out nullify);
		}

		/// <summary>
		/// Requires a loaded patient. The addedNote argument is null unless the note was added to
		/// the database and selected in the tree. The method returns false when rights are missing,
		/// when the user declines a duplicate provider/time, or when the database add fails (with a
		/// message).
		/// </summary>
		public bool CreateNewClinicalNote(string initialText, out ClinicalNoteContainer addedNote)
		{
			var result = true;

			addedNote = null;

			// Once the check has passed, the flag prevents asking again; AfterTreeSelectionChanged
			// clears it.
			if (!_NewNoteAlreadyCheckedRights) _NewNoteAlreadyCheckedRights = Password.CheckRights(EPermission.AddClinicalNote);

			if (_NewNoteAlreadyCheckedRights)
			{
				// The same server timestamp is used for both the duplicate check and the new
				// record.
				var now = ServerTime.Now;

				if (ValidateProviderAndTimestamp(UserProviderId, now))
				{
					var newClinicalNote = new ClinicalNoteContainer(new ClinicalNoteRecord {PatientId = _patientProgress.PatientProgress.Patient.PatientId, ProviderId = UserProviderId, EntryDate = now, Text = initialText});

					if (newClinicalNote.DbAdd(_patientProgress.PatientProgress.Patient).Result == EDBResult.Success)
					{
						addedNote = newClinicalNote;
						// Selecting the new note in the tree makes it the note shown in the
						// editor.
						clinicalTree1.SelectClinicalNote(newClinicalNote);
					}
					else
					{
						result = false;
						RallatoMessageBox.Show("Unable to add new clinical note");
					}
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}

			return result;
		}

		public bool SaveCurrentNote()
		{
			// With no selected note, SaveNote does nothing and returns false.
			return SaveNote(SelectedNote, false);
		}

		/// <summary>
		/// Sets the editor only when its text differs, then copies the editor's actual text into
		/// _originalText, so the newly loaded text counts as unmodified.
		/// </summary>
		private void AssignControlText(string startingText)
		{
			if (_richEditor.Text != startingText) _richEditor.Text = startingText;
			if (_originalText != _richEditor.Text) _originalText = _richEditor.Text;
		}

		/// <summary>
		/// Saves a note that need not be the selected one, and never reads the editor. Locked notes
		/// are skipped unless saveEvenIfLocked is set. The length check can truncate the note or
		/// cancel the save. A null note returns true.
		/// </summary>
		public bool SaveNoteNonTreeNode(ClinicalNoteContainer noteToSave, bool saveEvenIfLocked, Patient patient)
		{
			if (noteToSave != null)
			{
				if (noteToSave.NoteIsLocked && !saveEvenIfLocked) return false;

				if (!SaveClinicalNoteMaxLengthDropExcess(noteToSave, null)) return false;

				SaveClinicalNoteToDb(noteToSave, patient);
			}

			return true;
		}

		/// <summary>
		/// Main save path for the note in the editor. It copies in edited text, handles a missing
		/// note text, checks the length, skips clean notes, then writes and restores the editor
		/// selection. With isClosing set, the editor text and _originalText are left as they are
		/// after the write.
		/// </summary>
		internal bool SaveNote(ClinicalNoteContainer noteToSave, bool saveEvenIfLocked, bool isClosing = false)
		{
			var result = false;
			try
			{
				// it should be fine if noteToSave was null
				if (noteToSave != null)
				{
					// we will not save locked notes
					if (noteToSave.NoteIsLocked && !saveEvenIfLocked) return false;

					// Copies only when the user has changed the text since it was loaded, so an
					// untouched editor never overwrites the note's current text.
					if (_richEditor.Text != _originalText) noteToSave.Note = _richEditor.Text;

					// A null text on a dirty note means only other fields changed, such as
					// provider or date, so the editor text is put in before writing.
					if (noteToSave.Note == null && noteToSave.IsDirty)
					{
						Console.WriteLine("Some other data was modified.");
						noteToSave.Note = _richEditor.Text;
					}
					else if (noteToSave.Note == null)
					{
						if (noteToSave.NoteIsStale()) noteToSave.Reload(_patientProgress.PatientProgress.Patient);
						return true;
					}

					if (!SaveClinicalNoteMaxLengthDropExcess(noteToSave, _richEditor.Text)) return false;

					// A clean note is not written. The method returns true only if the note was
					// stale and got reloaded, otherwise false.
					if (!noteToSave.IsDirty)
					{
						var doSelect = false;
						if (noteToSave.NoteIsStale())
						{
							noteToSave.Reload(_patientProgress.PatientProgress.Patient);
							doSelect = true;
						}

						return doSelect;
					}

					ClinicalNoteContainer newClinicalNote = null;
					// The refresh handler is detached during the write and reattached afterwards,
					// so a tree refresh of the selected note cannot call back into SaveNote in the
					// middle of this save. Patient events are suspended and resumed around the
					// same span.
					clinicalTree1.AfterSelectedNoteRefreshedEvent -= ClinicalTree_AfterSelectedNoteRefreshedEvent;
					_patientProgress.SuspendEvents();
					try
					{
						// Store off the selection profile to restore.  Always restore in case scrolling occurred
						var originalSelectionStart = _richEditor.SelectionStart;
						var originalSelectionLength = _richEditor.SelectionLength;

						// This is non-null only when collision handling created a new note. That
						// note is selected after the handler is reattached.
						newClinicalNote = SaveClinicalNoteToDb(noteToSave, _patientProgress.PatientProgress.Patient);
						result = true;

						if (!isClosing) AssignControlText(noteToSave.Note);

						// The caret is restored within the new text length. For example, with the
						// caret at 50 and the saved text now 40 characters long, the caret moves
						// to 40 and the selection length is not restored.
						if (_richEditor.Text.Length >= originalSelectionStart)
						{
							_richEditor.SelectionStart = originalSelectionStart;
							if (_richEditor.Text.Length >= originalSelectionStart + originalSelectionLength) _richEditor.SelectionLength = originalSelectionLength;
						}
						else
						{
							_richEditor.SelectionStart = _richEditor.Text.Length;
						}
					}
					catch (Exception e)
					{
						// The exception is not rethrown, so events are still resumed and the
						// refresh handler reattached; result stays false.
						RallatoMessageBox.Show("Error: Unable to save note", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						Console.WriteLine(e.Message);
					}

					_patientProgress.ResumeEvents();
					clinicalTree1.AfterSelectedNoteRefreshedEvent += ClinicalTree_AfterSelectedNoteRefreshedEvent;
					if (newClinicalNote != null) clinicalTree1.SelectClinicalNote(newClinicalNote);
				}
			}
			catch (Exception e)
			{
				// Any failure outside the inner block is logged with its inner message and stack
				// trace, and the method returns false.
				_log.Error("Unexpected error saving Clinical Note");
				_log.Error("     " + e.Message);
				if (e.InnerException != null) _log.Error("     " + e.InnerException.Message);
				_log.Error("     " + e.StackTrace);

				return false;
			}

			return result;
		}

		/// <summary>
		///     This method tries to do the update, and if there is a data collision, deals with it and
		///     retries the update until we can get the current text into the data-base.
		/// </summary>
		/// <param name="noteToSave"></param>
		/// <param name="patient"></param>
		/// <returns></returns>
		public ClinicalNoteContainer SaveClinicalNoteToDb(ClinicalNoteContainer noteToSave, Patient patient)
		{
			ClinicalNoteContainer addedNote = null;
			var result = noteToSave.DbUpdate(patient);
			// Only a DataCollision caused by a locked session note goes to merge handling. Every
			// other result is passed unchanged to the check below.
			if (result.Result == EDBResult.DataCollision && result.AdditionalInformation == EDBAdditionalInformation.SessionClinicalNoteIsLocked) result = HandleUpdateWithDataColision(noteToSave, out addedNote);

			// The toolbar is refreshed only when that check reports success. The return value is
			// the note created during collision handling, or null.
			if (!UpdateFailedBecauseRecordWasDeleted(noteToSave, result)) EnableNoteRelatedControls(noteToSave);

			return addedNote;
		}

		/// <summary>
		/// Returns true only for Success or ForcedSuccess. NoSuchRecord shows a deleted-elsewhere
		/// message and refreshes the patient's progress data, and any other result shows a generic
		/// error; both of these return false.
		/// </summary>
		private bool UpdateFailedBecauseRecordWasDeleted(ClinicalNoteContainer noteToSave, DBOpResult updateResult)
		{
			var noteWasMissing = false;
			if (updateResult.Result == EDBResult.NoSuchRecord)
			{
				RallatoMessageBox.Show("This note has been deleted at another workstation, your changes could not be saved.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				_patientProgress.Refresh();
			}
			else if (updateResult.Result != EDBResult.Success && updateResult.Result != EDBResult.ForcedSuccess)
			{
				RallatoMessageBox.Show("Error: Unable to save note", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				// This is the success branch, the only one where the returned value is true.
				noteWasMissing = true;
			}

			return noteWasMissing;
		}

		//Used after updating the clinicalNote in the DB to deal with a length drop as needed
		public bool SaveClinicalNoteMaxLengthDropExcess(ClinicalNoteContainer noteToSave, string truncatedNote)
		{
			// The limit is 31900 characters for unsigned notes and 32000 for signed ones. OK
			// truncates to 31900 in both cases, so a signed 32500-character note keeps 31900.
			// Cancel, the default button, returns false without changing the note.
			if (noteToSave.SignatureId == 0 && noteToSave.Note.Length > 31900 ||
			    noteToSave.SignatureId != 0 && noteToSave.Note.Length > 32000)
			{
				var response = RallatoMessageBox.Show("The length of the note exceeds the maximum of 32000 characters.\r\n" + "Select OK to continue and only save the first 32000 characters of the note.\r\n" +
				                                  "Select Cancel to return to the note and edit it or move the text to a new clinical note for today.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button2);
				if (response == DialogResult.Cancel) return false;

				noteToSave.Note = noteToSave.Note.Substring(0, 31900);
				if (truncatedNote != null) truncatedNote = noteToSave.Note;
			}

			return true;
		}

		/// <summary>
		///     This method tries to do a force update with the data on this workstation modified so it doesn't
		///     overwrite the data already saved in the database, but by merging the text from this workstation
		///     to the end of the text saved in the database. If there is an issue doing a forced update, we will
		///     create a new clinical note for this patient with the current text and up date the note we have fresh
		///     data for from the database stored in it.
		/// </summary>
		/// <remarks>
		///     This will only work if the old text in the database matches the original text. If there has been
		///     intermediate modifications, the update will keep failing because the text won't match.
		/// </remarks>
		/// <param name="noteToUpdate">The note we are trying to save to the database, but is stale</param>
		/// <param name="addedNote">A new clinical note that was added to store the current note.</param>
		/// <returns></returns>
		private DBOpResult HandleUpdateWithDataColision(ClinicalNoteContainer noteToUpdate, out ClinicalNoteContainer addedNote)
		{
			var result = new DBOpResult(EDBResult.Failed);
			// Built from the note's key, and read below as the version of the note currently
			// stored.
			var freshData = new ClinicalNoteContainer(new ClinicalNoteRecord(noteToUpdate.Key));
			addedNote = null;

			// have the notes been modified in the excess text? (we may not have been able to save because
			// we were modifying an append, and someone else also modified that append
			if (string.Compare(_originalText, 0, _richEditor.Text, 0, _originalText.Length, true) == 0)
			{
				// force the changed stuff into the database
				// we need to create a new note because the current one is locked
				var newStuff = _richEditor.Text.Substring(_originalText.Length);
				// Reached when the editor text starts with _originalText, compared without case.
				// For example, original "abc" and editor "abc def" give newStuff " def". If the
				// stored note became locked, or is unlocked but already over 31900 characters, the
				// appended text goes into a new note instead of being merged.
				if (!noteToUpdate.NoteIsLocked && freshData.NoteIsLocked || !freshData.NoteIsLocked && freshData.Note != null && freshData.Note.Length > 31900)
				{
					if (CreateNewClinicalNote(newStuff, out addedNote))
					{
						// A new topmost form is passed as the owner, so this message appears above
						// other windows.
						var messageForm = new Form {TopMost = true};
						RallatoMessageBox.Show(messageForm, "This note has been modified on another workstation.\r\n" + "The changes for this Clinical Note could not be combined with changes made on the other workstation.\r\n" + "The changes made on this workstation have been saved to a new note.\r\n" + "Please verify the date and text of this new clinical note before continuing.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK,
							MessageBoxIcon.Information);
						// Success is reported only when the new note was created; otherwise the
						// result stays Failed.
						result.Result = EDBResult.Success;
						noteToUpdate.Reload(_patientProgress.PatientProgress.Patient);
					}
				}
				else
				{
					// Merges by appending newStuff to the stored text, after a blank line unless
					// the stored text is empty, then forces the update and reloads the note. An
					// exception here leaves the result as it was, Failed if it occurred before the
					// update.
					_patientProgress.SuspendEvents();
					try
					{
						if (freshData.Note != null && freshData.Note.Length > 0) freshData.Note += "\r\n\r\n";
						freshData.Note += newStuff;
						result = freshData.DbForcedUpdate(_patientProgress.PatientProgress.Patient);
						noteToUpdate.Reload(_patientProgress.PatientProgress.Patient);
					}
					catch (Exception xcp)
					{
						Console.WriteLine("There was an error trying to resolve a clinical note auto-merge : " + xcp.Message);
					}

					_patientProgress.ResumeEvents();

					// The merge message is shown only when the forced update succeeded.
					if (result.Result == EDBResult.Success || result.Result == EDBResult.ForcedSuccess)
						RallatoMessageBox.Show(this,
							"This Clinical Note text has been merged with text that was saved on another\r\n" + "workstation for this same Clinical Note. The merged text will be displayed\r\n" + "for this Clinical Note when OK is clicked. Please verify the date and the text.",
							PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else if (freshData.NoteIsLocked && !noteToUpdate.NoteIsLocked)
			{
				// Reached when the user changed earlier text, not just appended, and the note was
				// signed elsewhere. Yes moves the whole editor text into a new note. No discards
				// the edits by loading the stored text into the editor. Either way the original
				// note is reloaded.
				var response = RallatoMessageBox.Show("The note was signed so your modifications may not be saved as part of this note.\r\n" + "Do you want to save your changes as a new note?\r\n" + "\r\n" + "    Select \"Yes\" to create a new note that contains your changes.\r\n" + "    Select \"No\" to discard your changes to the note.",
					PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				switch (response)
				{
					case DialogResult.Yes:
						if (CreateNewClinicalNote(_richEditor.Text, out addedNote))
						{
							noteToUpdate.Reload(_patientProgress.PatientProgress.Patient);
							AssignControlText(noteToUpdate.Note);
							result.Result = EDBResult.Success;
						}
						else
						{
							result.Result = EDBResult.GeneralError;
						}

						break;
					case DialogResult.No:
						AssignControlText(freshData.Note);
						result.Result = EDBResult.Success;
						break;
				}

				noteToUpdate.Reload(_patientProgress.PatientProgress.Patient);
			}
			else if (CreateNewClinicalNote(_richEditor.Text, out addedNote))
			{
				// For any other conflict, the full editor text is saved as a new note, and the
				// editor goes back to the original note's stored text.
				noteToUpdate.Reload(_patientProgress.PatientProgress.Patient);
				AssignControlText(noteToUpdate.Note);
				result.Result = EDBResult.Success;
				RallatoMessageBox.Show("The changes made to the current clinical note could not be\r\nsaved because the note was edited on another workstation.\r\nYour changes have been added as a new clinical note.\r\nPlease review these changes before continuing.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			}
			else
			{
				// The new note could not be created, so the conflict is reported as a general
				// error.
				result.Result = EDBResult.GeneralError;
			}

			return result;
		}


		/// <summary>
		/// Deletes only an unlocked note, and only with the AddClinicalNote right. Confirmation is
		/// skipped when the stored text is null, or when both the stored and editor text are blank.
		/// Returns true only when the database delete succeeds.
		/// </summary>
		internal bool DeleteNote(ClinicalNoteContainer cnc)
		{
			var result = false;
			_InDeletingNote = true;
			if (cnc != null && !cnc.NoteIsLocked && Password.CheckRights(EPermission.AddClinicalNote))
				if (cnc.Note == null || cnc.Note.Trim().Length == 0 && _richEditor.Text.Trim().Length == 0 ||
				    RallatoMessageBox.Show("Are you sure you want to delete the selected clinical note?", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if (cnc.DbDelete(_patientProgress.PatientProgress.Patient).Result == EDBResult.Success)
						result = true;
					else
						RallatoMessageBox.Show("Error:  Unable to delete note.", PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}

			_InDeletingNote = false;
			return result;
		}


		/// <summary>
		/// Inserts the timestamp at the editor's caret; returns false for a null or locked note.
		/// </summary>
		internal bool DoInsertDatetime(ClinicalNoteContainer cnc)
		{
			if (cnc != null && !cnc.NoteIsLocked)
			{
				_richEditor.InsertTimeStamp();
				return true;
			}

			return false;
		}

		/// <summary>
		/// The picker lists all non-patient users with the current provider preselected. A
		/// cancelled or unchanged choice does nothing. A new provider is checked for a duplicate at
		/// the note's own date before it is saved, and the result of that save is returned.
		/// </summary>
		internal bool ChangeProvider(ClinicalNoteContainer cnc)
		{
			var result = false;
			if (cnc != null && !cnc.NoteIsLocked)
			{
				var id = SelectProviderStaffForm.Launch(EUserFilter.AllNonPatient, false, cnc.ProviderId, false);
				if (id != null && cnc.ProviderId != id && ValidateProviderAndTimestamp(id, cnc.Date))
				{
					cnc.ProviderId = id;
					result = SaveNote(cnc, false);
				}

				return result;
			}

			return result;
		}

		/// <summary>
		/// Scans the tree's notes for one with the same provider, compared without case, and the
		/// same time truncated to whole seconds. At the first match the user is asked whether to
		/// continue: No returns false, Yes stops the scan and returns true. No match also returns
		/// true.
		/// </summary>
		private bool ValidateProviderAndTimestamp(string ProviderId, DateTime timeStamp)
		{
			var result = true;
			foreach (ClinicalNoteContainer cnc in clinicalTree1.ClinicalNotes)
			{
				// Let's compare at the seconds level
				var splitDate = new DateTime(cnc.Date.Year, cnc.Date.Month, cnc.Date.Day, cnc.Date.Hour, cnc.Date.Minute, cnc.Date.Second);
				if (splitDate.CompareTo(timeStamp) == 0 && string.Compare(cnc.ProviderId, ProviderId, true) == 0
				) //--> same provider with the same timestamp is meaningless; 
					if (RallatoMessageBox.Show(string.Format("There is already a clinical note for\r\n{0} at {1} {2}.\r\nDo you wish to continue?", ProviderId, timeStamp.ToLongDateString(), timeStamp.ToShortTimeString()), PELNERO_DENTAL_SYSTEMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) ==
					    DialogResult.No)
					{
						result = false;
						break;
					}
					else
					{
						break;
					}
			}

			return result;
		}

		/// <summary>
		/// A dialog that returns the same date counts as success without saving. A new date is
		/// checked for a duplicate for the note's provider, then saved.
		/// </summary>
		private bool SetDateTime(ClinicalNoteContainer cnc)
		{
			var result = false;
			if (cnc != null && !cnc.NoteIsLocked)
			{
				var newTime = SelectDateTimeForm.Launch(cnc.Date);
				if (newTime != cnc.Date)
				{
					if (ValidateProviderAndTimestamp(cnc.ProviderId, newTime))
					{
						cnc.Date = newTime;
						result = SaveNote(cnc, false);
					}
				}
				else
				{
					result = true;
				}
			}

			return result;
		}

		internal bool Print()
		{
			// make sure to save the current note if editing in progress!
			SaveCurrentNote();

			// The report is run for the whole patient, and true is returned whatever the save
			// result was.
			ClinicalNotesBiz.RunClinicalNotesReport(_patientProgress.PatientProgress.Patient);

			return true;
		}

		/// <summary>
		/// Linear search of the cached templates by exact, case-sensitive description. The first
		/// match is appended and true is returned; false means no template matched.
		/// </summary>
		public bool AppendendTemplateByDiscription(string Discription, CalledContext howCalled)
		{
			foreach (CNTemplate clinicalTemp in RallatoSysCache.ClinicalNoteTemplates.Templates)
				if (clinicalTemp.Description == Discription)
				{
					AppendTemplate(clinicalTemp, howCalled);
					return true;
				}

			return false;
		}

		private void CNTemplateListControl_TemplateItemDoubleClicked(object sender, CNTemplate clinicalTemp)
		{
			AppendTemplate(clinicalTemp, CalledContext.DoubleClick);
		}

		private void CNTemplateListControl_ActiveGroupChanged(object sender, Infragistics.Win.UltraWinExplorerBar.GroupEventArgs e)
		{
			// Clears the selected template, so a drag started in the new group does not carry a
			// template from the previous group.
			_CNTemplateListControl.SelectedTemplate = null;
		}

		private bool IsSelectedNoteLocked
		{
			get
			{
				var result = false;
				if (SelectedNote != null) result = SelectedNote.NoteIsLocked;

				return result;
			}
		}

		/// <summary>
		/// Needs a valid patient, and in single view an unlocked selected note. The template runs
		/// to produce text; empty or null text does nothing.
		/// </summary>
		private void AppendTemplate(CNTemplate clinicalTemp, CalledContext howCalled)
		{
			if (_patientProgress?.PatientProgress.Patient.IsValid ?? false)
			{
				if (_InSingleView)
					if (SelectedNote == null || IsSelectedNoteLocked)
						return;

				var text = _CNTemplateListControl.RunTemplate(clinicalTemp, _patientProgress.PatientProgress.Patient, howCalled);

				if (text != null && text.Length > 0)
				{
					var cnContainer = SelectedNote;
					// If there is no note, the note is locked, or the combined length would pass
					// 31900, the current note is saved and the text goes into a new empty note.
					if (cnContainer == null || cnContainer.NoteIsLocked || _richEditor.Text.Length + text.Length > 31900)
					{
						if (cnContainer != null) SaveNote(cnContainer, false);

						if (!CreateNewClinicalNote(string.Empty, out cnContainer))
						{
							Console.WriteLine("Unable to create new clinical note.");
							return;
						}

						_richEditor.Text = string.Empty;
					}

					do
					{
						// Long text is split into 31500-character chunks, each in its own note.
						// For example, 70000 characters become 31500, 31500 and 7000 across three
						// new notes.
						if (text.Length > 31500)
						{
							_richEditor.AppendText(text.Substring(0, 31500));
							text = text.Substring(31500);
						}
						else
						{
							// The final chunk is separated from existing text by one blank line
							// after trailing whitespace is trimmed.
							if (_richEditor.Text.TrimEnd().Length != 0)
							{
								_richEditor.Text = _richEditor.Text.TrimEnd();
								_richEditor.AppendText(Environment.NewLine + Environment.NewLine);
							}

							_richEditor.AppendText(text + Environment.NewLine + Environment.NewLine);
							text = string.Empty;
						}

						// Each chunk is saved before the next note is created; if a save fails,
						// the remaining text is dropped.
						if (!SaveNote(cnContainer, false))
						{
							Console.WriteLine("An error occurred while appending template text");
							return;
						}

						if (text.Length > 0)
						{
							if (!CreateNewClinicalNote(string.Empty, out cnContainer))
							{
								Console.WriteLine("Unable to create new clinical note.");
								return;
							}

							_richEditor.Text = string.Empty;
						}
					} while (text.Length > 0);

					// The caret moves to the end of the text and the editor scrolls to it.
					_richEditor.Focus();
					_richEditor.SelectionStart = _richEditor.Text.Length;
					_richEditor.SelectionLength = 0;
					_richEditor.ScrollToCaret();
				}
			}
		}

		private void AfterTreeSelectionChanged(object sender, ClinicalNoteContainer selectedNote, ClinicalNoteContainer previouslySelectedNote)
		{
			// Without the right, the editor is cleared and disabled, and the previous note is
			// neither saved nor replaced. Single view and a note that was just created skip this
			// check.
			if (!_InSingleView && selectedNote != null && !_NewNoteAlreadyCheckedRights && !Password.CheckRights(EPermission.AddClinicalNote))
			{
				EnableNoteRelatedControls(null); //clears out the controls
				return;
			}

			_NewNoteAlreadyCheckedRights = false;

			// The previous note is saved before its text is replaced in the editor, except while a
			// delete is in progress.
			if (previouslySelectedNote != null && !_InDeletingNote) SaveNote(previouslySelectedNote, false);

			if (selectedNote != null)
				AssignControlText(selectedNote.Note);
			else
				AssignControlText("");

			// The public event fires only when both the old and new selections are non-null.
			if (selectedNote != null && previouslySelectedNote != null)
			{
				AfterNoteSelectionChanged?.Invoke(this, selectedNote, previouslySelectedNote);
			}

			EnableNoteRelatedControls(selectedNote);
		}

		/// <summary>
		/// Runs when the tree reloads the selected note. If the user has unsaved edits, they are
		/// saved onto the previous container. Otherwise the editor takes the refreshed text.
		/// </summary>
		private void ClinicalTree_AfterSelectedNoteRefreshedEvent(object sender, ClinicalNoteContainer selectedNote, ClinicalNoteContainer previouslySelectedNote)
		{
			if (selectedNote != null)
			{
				// if the note has changed
				if (previouslySelectedNote.Note != selectedNote.Note || _originalText != _richEditor.Text)
				{
					// if the text of the control has changed
					if (_originalText != _richEditor.Text)
						SaveNote(previouslySelectedNote, false);
					else
						AssignControlText(selectedNote.Note);
				}
				else
				{
					AssignControlText(selectedNote.Note);
				}
			}

			EnableNoteRelatedControls(selectedNote);
		}


		#region Drag-Drop handlers

		private void CNTemplateListControl_SelectionDrag(object sender, CancelEventArgs e)
		{
			var explorerBar = (Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar) sender;
			// A selected category in the active group takes precedence over a selected template;
			// either is offered as a copy.
			if (explorerBar.ActiveGroup != null && _CNTemplateListControl.SelectedCategory != null)
				_CNTemplateListControl.DoDragDrop(_CNTemplateListControl.SelectedCategory, DragDropEffects.Copy);
			else if (explorerBar.ActiveItem != null && _CNTemplateListControl.SelectedTemplate != null)
				_CNTemplateListControl.DoDragDrop(_CNTemplateListControl.SelectedTemplate, DragDropEffects.Copy);
		}

		private void RichEditor_DragEnter(object sender, DragEventArgs e)
		{
			// The editor accepts only CNTemplate data, so a dragged category shows no drop effect
			// here.
			if (e.Data.GetDataPresent(typeof(CNTemplate))) e.Effect = DragDropEffects.All;
		}

		private void RichEditor_DragDrop(object sender, DragEventArgs e)
		{
			var data = (CNTemplate) e.Data.GetData(typeof(CNTemplate));
			AppendTemplate(data, CalledContext.DragDrop);
		}

		#endregion

		#region Save Method attached to unLoading events

		//to attach the save method 
		private void ClinicalNotesControl_Closing(object sender, CancelEventArgs e)
		{
			// isClosing is passed as true, so the save leaves the editor text alone while the form
			// closes.
			if (SelectedNote != null) SaveNote(SelectedNote, false, true);
		}

		//		adding here instead of in the control constructor to eliminate any potential timing issues during loading
		//		such as attaching to a non-existing object.
		private void ClinicalNotesControl_Load(object sender, EventArgs e)
		{
			// When the control is not hosted in a Form, no save on close is attached.
			if (TopLevelControl is Form) (TopLevelControl as Form).Closing += ClinicalNotesControl_Closing;
		}

		private void ClinicalNotesControl_Validating(object sender, CancelEventArgs e)
		{
			// Saves only when the note itself is dirty. SaveNote still copies in editor edits when
			// it runs.
			if (SelectedNote != null && SelectedNote.IsDirty) SaveNote(SelectedNote, false);
		}
		#endregion

		#region Public Methods
		public RichTextBox GetRtbControl()
		{
			// Exposes the editor's inner RichTextBox to callers.
			return _richEditor.GetRtbControl();
		}

		/// <summary>
		///     Attach Voice control
		/// </summary>
		public void InitializeVoice()
		{
			// Does nothing unless the voice service is initialized. The voice handlers are added
			// after this control's own tree handlers, so they run after them.
			var vs = VoiceDynLoad.vp;
			if (vs.VoiceIsInitialized())
			{
				cncVoice = new ClinicalNotesControlVoice();
				cncVoice.InjectVoiceSend(vs);
				cncVoice.InjectClinicalNotesControlForm(this);
				clinicalTree1.AfterNoteSelectionChangedEvent += cncVoice.AfterTreeSelectionChanged;

				clinicalTree1.AfterSelectedNoteRefreshedEvent += cncVoice.AfterSelectedNoteRefreshed;
			}
		}


		private void Patient_InfoChangingEvent(object sender, POAssistCancelEventArgs e)
		{
			// Saves before the patient's information changes if either the note or the editor text
			// has unsaved changes.
			if (SelectedNote != null)
				if (SelectedNote.IsDirty || _richEditor.Text != _originalText)
					SaveNote(SelectedNote, false);
		}

		public SettingsArray GetSaveSettings()
		{
			// Template list layout settings are saved and applied entirely by the template list
			// control.
			return _CNTemplateListControl.GetSaveSettings();
		}

		public void ApplySavedSettings(SettingInfo info, SettingsArray settings)
		{
			_CNTemplateListControl.ApplySavedSettings(info, settings);
		}

		private void RichEditor_Leave(object sender, EventArgs e)
		{
			// Leaving the editor saves the selected note.
			if (SelectedNote != null) SaveCurrentNote();
		}

		/// <summary>
		/// Raised from AfterTreeSelectionChanged after the new note's text is loaded, with both the
		/// new and previous notes.
		/// </summary>
		public event AfterNoteSelectionChangedHandler AfterNoteSelectionChanged;
		#endregion
	}
}

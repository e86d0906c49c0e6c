/*
 * Shows the perio measurements of up to five selected exams, either as a data grid or as a teeth
 * graphic, with the compare combo deciding which of the two stacked controls is visible. The
 * constructor wires the visual-preference events and loads the selected exam dates.
 * InjectExamComparisonData then subscribes to the data object's change and close events and
 * restores the stored display options, and InjectNavigator must run before the window is
 * activated. The checkboxes write their state into ECVisualDisplayOptions and the teeth control,
 * and the public Do* methods drive the same buttons and combos from outside the form. Window size,
 * position and the compare index are saved under "PerioEC" on close and reapplied on load.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Rallato.SettingsEngine;
using Rallato.Perio.Common;
using Rallato.Perio.PerioClasses;
using Rallato.Perio.Preferences;
using Rallato.ReportEngine;
using Rallato.Common.Reports.Perio;
using Rallato.Perio.Facades;
using Rallato.Perio.VisualPreferencesNS;
using Rallato.Perio.PrintOptions;
using Rallato.Perio.ChooseExam;
using Rallato.Perio.Main;
using Rallato.POAssist.Progress.Mouth;

namespace Rallato.Perio.ExamComparison
{
	/// <summary>
	/// Window comparing the measurements of several perio exams.
	/// </summary>
	public class ExamComparisonView : Form, IExamComparisonView, ISettingEngineAware
	{
		#region Data members
		/// <summary>
		/// Set only by InjectNavigator. The Activated, Deactivate, Show/Hide Options and combo
		/// drop-down handlers call it directly.
		/// </summary>
		private ExamComparisonNavigator _navigator;
		/// <summary>
		/// Backing field for ExamComparisonData. Its Update, ToothChanged and TimeToClose events
		/// are subscribed in InjectExamComparisonData and removed again on close and in Dispose.
		/// </summary>
		private IExamComparisonData _examComparisonData;
		/// <summary>
		/// Assigned in the constructor from data.DisplayOptions. The checkbox handlers work with
		/// ExamComparisonData.ECVisualDisplayOptions instead.
		/// </summary>
		private IVisualDisplayOptions m_VisualDisplayOptions;
		private IVisualPreferencesProvider m_VisualPreferenceData;
		/// <summary>
		/// Null until InjectEntrySettingsData runs. It is passed as given to the
		/// VisualPreferencesDialog opened by the Perio Display button.
		/// </summary>
		private IEntrySettingsData m_EntrySettingsData;
		
		/// <summary>
		/// Starts true, so both option groups are visible at first. ExamComparisonView_Resize uses
		/// it to choose between the 150 and 30 pixel bottom margins.
		/// </summary>
		private bool m_bDisplayOptions = true;
		/// <summary>
		/// True while one of the two graphic compare views is shown and false for the data views.
		/// It is set in m_cboCompare_ValueChanged and read back through VoiceOptions.
		/// </summary>
		public bool bVoiceOptions;
		/// <summary>
		/// Exposed only through the Dates property. The comparison logic in this class reads
		/// ExamComparisonData.ExamDates instead.
		/// </summary>
		private ArrayList dates = new ArrayList();
		#endregion

		/// <summary>
		/// Null until InjectPrintFacade runs. m_btnPrint_Click reads its PrintOptionData and hands
		/// it to the print data object.
		/// </summary>
		private IPrintFacade m_PrintData;
		/// <summary>
		/// One-shot timer that defers the repaint after a global preference change. Tick is wired
		/// once in the constructor, and Dispose stops and disposes it.
		/// </summary>
		private System.Windows.Forms.Timer timer1 = new Timer();

		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor m_cboGraphicChartDisplayOptionsFor;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor m_cboCompare;
		private System.Windows.Forms.Button m_btnClose;
		private System.Windows.Forms.Button m_btnPrint;
		private System.Windows.Forms.Button m_btnShowHide;
		private System.Windows.Forms.Button ShowHideBtn;
		private System.Windows.Forms.Button SelectExams;
		private System.Windows.Forms.CheckBox m_chkFurcation;
		private System.Windows.Forms.CheckBox m_chkMobility;
		private System.Windows.Forms.CheckBox m_chkBleeding;
		private System.Windows.Forms.CheckBox m_chkSuppuration;
		private System.Windows.Forms.CheckBox m_chkMGJ;
		/// <summary>
		/// The grid and the graph share the same area at the top of the form. Each compare case
		/// makes one of them visible and hides the other.
		/// </summary>
		private ComparisonGrid comparisonGrid1;
		private ComparisonGraph comparisonGraph2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label m_lblGraphicChartDisplayOptionsFor;
		/// <summary>
		/// The labels, sample panels and date boxes form five slots, one per selected exam.
		/// ShowControls hides slots 3 to 5 when fewer exams are selected.
		/// </summary>
		private System.Windows.Forms.Label m_lblFifthExam;
		private System.Windows.Forms.Label m_lblFourthExam;
		private System.Windows.Forms.Label m_lblThirdExam;
		private System.Windows.Forms.Label m_lblSecondExam;
		private System.Windows.Forms.Label m_lblFirstExam;
		private System.Windows.Forms.Panel FirstExamSample;
		private System.Windows.Forms.Panel ThirdExamSample;
		private System.Windows.Forms.Panel FifthExamSample;
		private System.Windows.Forms.Panel FourthExamSample;
		private System.Windows.Forms.Panel SecondExamSample;
		private System.Windows.Forms.TextBox DateBox1;
		private System.Windows.Forms.TextBox DateBox2;
		private System.Windows.Forms.TextBox DateBox3;
		private System.Windows.Forms.TextBox DateBox4;
		private System.Windows.Forms.TextBox DateBox5;

		/// <summary>
		/// The data object must already carry its visual preferences provider, display options and
		/// exam dates, because all three are read here.
		/// </summary>
		public ExamComparisonView(IExamComparisonData data)
		{
			// Stored first because LoadExamDates, later in this constructor, reads the exam dates
			// through this property.
			ExamComparisonData = data;
			VisualPreferenceData = data.GetVisualPreferencesProvider();
			if (VisualPreferenceData != null) {
				VisualPreferenceData.VisualPreferenceChanged += new VisualPreferenceChangedEventHandler(VisualPreferencesProvider_VisualPreferenceChanged);
			}

			// Global static event. Dispose removes this handler so the event stops reaching a
			// disposed form.
			AllPreferences.OnVisualPreferenceChanged+=new SomethingChanged(ChangeVisualPreferences);
			// Wired once here. ChangeVisualPreferences only sets the interval and starts the
			// timer.
			timer1.Tick+=new EventHandler(timer1_Tick);
			
			InitializeComponent();

			// Must follow InitializeComponent. Setting the index raises ValueChanged, which opens
			// the first item, the Probing Depths grid.
			m_cboCompare.SelectedIndex = 0;
			m_VisualDisplayOptions = data.DisplayOptions;
			// Needs VisualPreferenceData assigned above, because the sample colours come from it.
			FillExamples();
			// Fills the date boxes and grid dates, loads the Display Options For list and hides
			// unused exam slots.
			LoadExamDates();
		}

		/// <summary>
		/// Deferred by a one-shot timer so the repaint runs after the preferences window has
		/// closed.
		/// </summary>
		public void ChangeVisualPreferences()
		{
			//need to wait 5 milliseconds for the Visual Pref window to close.
			timer1.Interval = 5;
			// A tick stops the timer, so several changes made before the first tick lead to one
			// repaint.
			timer1.Start();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Stopped first so each preference change repaints only once.
			timer1.Stop();
			// Recolours the sample panels, reloads the title and date list, refreshes whichever
			// view is visible, and then repaints the form.
			FillExamples();
			ExamComparisonData_Update();
			Invalidate();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Removes every handler this form added to outside objects, so the preference sources
			// and the data object no longer call into a disposed form.
			if( disposing )
			{
				AllPreferences.OnVisualPreferenceChanged -= new SomethingChanged(ChangeVisualPreferences);
				// Stopped before disposal so a pending deferred repaint does not run.
				timer1.Stop();
				timer1.Dispose();
				if (VisualPreferenceData != null) {
					VisualPreferenceData.VisualPreferenceChanged -= new VisualPreferenceChangedEventHandler(VisualPreferencesProvider_VisualPreferenceChanged);
				}
				if (ExamComparisonData != null) {
					// Repeats the removal done in ExamComparisonWindowClose, because the form can
					// be disposed without passing through that method.
					ExamComparisonData.Update -= new SomethingChanged(ExamComparisonData_Update);
					ExamComparisonData.ToothChanged -= new ToothChangedHandler(ExamComparisonData_ToothChanged);
					ExamComparisonData.TimeToClose -= new SomethingChanged(PatientChangedSoClose);
				}
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Order matters: the checkboxes and compare index are first set from the data's saved
		/// defaults, then overwritten from ECVisualDisplayOptions, then the options groups are
		/// restored, and finally the graph gets the current exam's mouth state.
		/// </summary>
		public void InjectExamComparisonData(IExamComparisonData examComparisonData)
		{
			ExamComparisonData = examComparisonData;
			// Setting Checked here raises the CheckedChanged handlers whenever the value changes.
			// Those handlers write into ECVisualDisplayOptions before it is read back below.
			UpdateFromData();
			// From here on, data updates and tooth changes refresh the views, and TimeToClose
			// closes the form.
			ExamComparisonData.Update += new SomethingChanged(ExamComparisonData_Update);
			ExamComparisonData.ToothChanged += new ToothChangedHandler(ExamComparisonData_ToothChanged);
			ExamComparisonData.TimeToClose += new SomethingChanged(PatientChangedSoClose);

			// Example: the checkbox is false and ShowMGJ is true, so the handler stores true and
			// this line reads true. If the checkbox and ShowMGJ are both false but the stored
			// option is true, no event fires and this line sets the checkbox to true.
			m_chkMGJ.Checked = examComparisonData.ECVisualDisplayOptions.GetDisplayOption(DisplayOptions.MuccoGingivalJunction);
			m_chkBleeding.Checked =examComparisonData.ECVisualDisplayOptions.GetDisplayOption(DisplayOptions.Bleeding);
			m_chkSuppuration.Checked = examComparisonData.ECVisualDisplayOptions.GetDisplayOption(DisplayOptions.Suppuration);
			m_chkMobility.Checked = examComparisonData.ECVisualDisplayOptions.GetDisplayOption(DisplayOptions.Mobility);
			m_chkFurcation.Checked = examComparisonData.ECVisualDisplayOptions.GetDisplayOption(DisplayOptions.Furcation);
			// Stored as the inverse of the saved flag because BtnShowOptions below flips it once.
			// With newECShow saved as true, this sets false, the flip makes it true again, and
			// that value is written back.
			m_bDisplayOptions = !examComparisonData.ECVisualDisplayOptions.GetDisplayOption(DisplayOptions.newECShow);
			//set the display options for arch diagram to be the same as other graph measures
			BtnShowOptions(this,null);

			// The current exam's mouth state must implement IChartMouthFilter, or this cast throws
			// InvalidCastException.
			comparisonGraph2.m_teeth2dControlForExamComparison.Mouth
				=(IChartMouthFilter)examComparisonData.Patient.Exams.CurrentExam.MouthState;
		}

		public void InjectVisualPreferences(IVisualPreferencesProvider data)
		{
			// Moves the subscription from the old provider to the new one, so only the current
			// provider can trigger repaints.
			if (VisualPreferenceData != null)	  {
				VisualPreferenceData.VisualPreferenceChanged -= new VisualPreferenceChangedEventHandler(VisualPreferencesProvider_VisualPreferenceChanged);
			}
			if (data != null)	  {
				data.VisualPreferenceChanged += new VisualPreferenceChangedEventHandler(VisualPreferencesProvider_VisualPreferenceChanged);
			}
			// Stored after the handlers move, so Dispose later unsubscribes from the current
			// provider.
			VisualPreferenceData = data;
			// The teeth control gets the same provider object as this form.
			comparisonGraph2.m_teeth2dControlForExamComparison.InjectVisualPreferencesProvider(data);
		}

		/// <summary>
		/// The images are passed on only when the teeth control exists. Otherwise they are dropped.
		/// </summary>
		public void InjectImages(PerioToothImages images)
		{
			if (comparisonGraph2.m_teeth2dControlForExamComparison != null)	  {
				comparisonGraph2.m_teeth2dControlForExamComparison.InjectImages(images);
			}
		}
		
		/// <summary>
		/// Kept only to be passed to the VisualPreferencesDialog.
		/// </summary>
		public void InjectEntrySettingsData(IEntrySettingsData edata)
		{
			m_EntrySettingsData = edata;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExamComparisonView));
			this.m_btnClose = new System.Windows.Forms.Button();
			this.m_btnPrint = new System.Windows.Forms.Button();
			this.m_btnShowHide = new System.Windows.Forms.Button();
			this.m_lblGraphicChartDisplayOptionsFor = new System.Windows.Forms.Label();
			this.m_cboGraphicChartDisplayOptionsFor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.m_chkFurcation = new System.Windows.Forms.CheckBox();
			this.m_chkMobility = new System.Windows.Forms.CheckBox();
			this.m_chkBleeding = new System.Windows.Forms.CheckBox();
			this.m_chkSuppuration = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_chkMGJ = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.DateBox5 = new System.Windows.Forms.TextBox();
			this.DateBox4 = new System.Windows.Forms.TextBox();
			this.DateBox3 = new System.Windows.Forms.TextBox();
			this.DateBox2 = new System.Windows.Forms.TextBox();
			this.DateBox1 = new System.Windows.Forms.TextBox();
			this.SelectExams = new System.Windows.Forms.Button();
			this.ThirdExamSample = new System.Windows.Forms.Panel();
			this.FirstExamSample = new System.Windows.Forms.Panel();
			this.m_lblFifthExam = new System.Windows.Forms.Label();
			this.m_lblFourthExam = new System.Windows.Forms.Label();
			this.m_lblThirdExam = new System.Windows.Forms.Label();
			this.m_lblSecondExam = new System.Windows.Forms.Label();
			this.m_lblFirstExam = new System.Windows.Forms.Label();
			this.m_cboCompare = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.SecondExamSample = new System.Windows.Forms.Panel();
			this.FourthExamSample = new System.Windows.Forms.Panel();
			this.FifthExamSample = new System.Windows.Forms.Panel();
			this.ShowHideBtn = new System.Windows.Forms.Button();
			this.comparisonGraph2 = new Rallato.Perio.ExamComparison.ComparisonGraph();
			this.comparisonGrid1 = new Rallato.Perio.ExamComparison.ComparisonGrid();
			((System.ComponentModel.ISupportInitialize)(this.m_cboGraphicChartDisplayOptionsFor)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_cboCompare)).BeginInit();
			this.SuspendLayout();
			// 
			// m_btnClose
			// 
			this.m_btnClose.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnClose.Location = new System.Drawing.Point(707, 595);
			this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.Size = new System.Drawing.Size(75, 23);
			this.m_btnClose.TabIndex = 17;
			this.m_btnClose.Text = "Close";
			this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
			// 
			// m_btnPrint
			// 
			this.m_btnPrint.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.m_btnPrint.Location = new System.Drawing.Point(626, 595);
			this.m_btnPrint.Name = "m_btnPrint";
			this.m_btnPrint.Size = new System.Drawing.Size(75, 23);
			this.m_btnPrint.TabIndex = 16;
			this.m_btnPrint.Text = "&Print";
			this.m_btnPrint.Click += new System.EventHandler(this.m_btnPrint_Click);
			// 
			// m_btnShowHide
			// 
			this.m_btnShowHide.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_btnShowHide.Location = new System.Drawing.Point(10, 596);
			this.m_btnShowHide.Name = "m_btnShowHide";
			this.m_btnShowHide.Size = new System.Drawing.Size(98, 24);
			this.m_btnShowHide.TabIndex = 15;
			this.m_btnShowHide.Text = "Perio &Display...";
			this.m_btnShowHide.Click += new System.EventHandler(this.m_btnShowHide_Click);
			// 
			// m_lblGraphicChartDisplayOptionsFor
			// 
			this.m_lblGraphicChartDisplayOptionsFor.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_lblGraphicChartDisplayOptionsFor.AutoSize = true;
			this.m_lblGraphicChartDisplayOptionsFor.Location = new System.Drawing.Point(489, 24);
			this.m_lblGraphicChartDisplayOptionsFor.Name = "m_lblGraphicChartDisplayOptionsFor";
			this.m_lblGraphicChartDisplayOptionsFor.Size = new System.Drawing.Size(101, 13);
			this.m_lblGraphicChartDisplayOptionsFor.TabIndex = 5;
			this.m_lblGraphicChartDisplayOptionsFor.Text = "Display &Options For:";
			// 
			// m_cboGraphicChartDisplayOptionsFor
			// 
			this.m_cboGraphicChartDisplayOptionsFor.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_cboGraphicChartDisplayOptionsFor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.m_cboGraphicChartDisplayOptionsFor.Location = new System.Drawing.Point(605, 17);
			this.m_cboGraphicChartDisplayOptionsFor.Name = "m_cboGraphicChartDisplayOptionsFor";
			this.m_cboGraphicChartDisplayOptionsFor.Size = new System.Drawing.Size(92, 21);
			this.m_cboGraphicChartDisplayOptionsFor.TabIndex = 6;
			this.m_cboGraphicChartDisplayOptionsFor.AfterCloseUp += new System.EventHandler(this.m_cboGraphicChartDisplayOptionsFor_AfterCloseUp);
			this.m_cboGraphicChartDisplayOptionsFor.ValueChanged += new System.EventHandler(this.m_cboGraphicChartDisplayOptionsFor_ValueChanged);
			this.m_cboGraphicChartDisplayOptionsFor.AfterDropDown += new System.EventHandler(this.m_cboGraphicChartDisplayOptionsFor_AfterDropDown);
			// 
			// m_chkFurcation
			// 
			this.m_chkFurcation.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_chkFurcation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_chkFurcation.Location = new System.Drawing.Point(397, 24);
			this.m_chkFurcation.Name = "m_chkFurcation";
			this.m_chkFurcation.Size = new System.Drawing.Size(74, 17);
			this.m_chkFurcation.TabIndex = 4;
			this.m_chkFurcation.Text = "&Furcation";
			this.m_chkFurcation.CheckedChanged += new System.EventHandler(this.m_chkFurcation_CheckedChanged);
			// 
			// m_chkMobility
			// 
			this.m_chkMobility.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_chkMobility.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_chkMobility.Location = new System.Drawing.Point(328, 24);
			this.m_chkMobility.Name = "m_chkMobility";
			this.m_chkMobility.Size = new System.Drawing.Size(61, 17);
			this.m_chkMobility.TabIndex = 3;
			this.m_chkMobility.Text = "&Mobility";
			this.m_chkMobility.CheckedChanged += new System.EventHandler(this.m_chkMobility_CheckedChanged);
			// 
			// m_chkBleeding
			// 
			this.m_chkBleeding.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_chkBleeding.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_chkBleeding.Location = new System.Drawing.Point(154, 24);
			this.m_chkBleeding.Name = "m_chkBleeding";
			this.m_chkBleeding.Size = new System.Drawing.Size(71, 17);
			this.m_chkBleeding.TabIndex = 1;
			this.m_chkBleeding.Text = "&Bleeding";
			this.m_chkBleeding.CheckedChanged += new System.EventHandler(this.m_chkBleeding_CheckedChanged);
			// 
			// m_chkSuppuration
			// 
			this.m_chkSuppuration.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_chkSuppuration.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_chkSuppuration.Location = new System.Drawing.Point(237, 24);
			this.m_chkSuppuration.Name = "m_chkSuppuration";
			this.m_chkSuppuration.Size = new System.Drawing.Size(86, 17);
			this.m_chkSuppuration.TabIndex = 2;
			this.m_chkSuppuration.Text = "&Suppuration";
			this.m_chkSuppuration.CheckedChanged += new System.EventHandler(this.m_chkSuppuration_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom);
			this.groupBox1.Controls.Add(this.m_chkMGJ);
			this.groupBox1.Controls.Add(this.m_cboGraphicChartDisplayOptionsFor);
			this.groupBox1.Controls.Add(this.m_lblGraphicChartDisplayOptionsFor);
			this.groupBox1.Controls.Add(this.m_chkBleeding);
			this.groupBox1.Controls.Add(this.m_chkFurcation);
			this.groupBox1.Controls.Add(this.m_chkSuppuration);
			this.groupBox1.Controls.Add(this.m_chkMobility);
			this.groupBox1.Location = new System.Drawing.Point(44, 534);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(705, 45);
			this.groupBox1.TabIndex = 13;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Display Options:";
			// 
			// m_chkMGJ
			// 
			this.m_chkMGJ.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_chkMGJ.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_chkMGJ.Location = new System.Drawing.Point(8, 24);
			this.m_chkMGJ.Name = "m_chkMGJ";
			this.m_chkMGJ.Size = new System.Drawing.Size(142, 17);
			this.m_chkMGJ.TabIndex = 0;
			this.m_chkMGJ.Text = "Mucogingival &Junction";
			this.m_chkMGJ.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom);
			this.groupBox2.Controls.Add(this.DateBox5);
			this.groupBox2.Controls.Add(this.DateBox4);
			this.groupBox2.Controls.Add(this.DateBox3);
			this.groupBox2.Controls.Add(this.DateBox2);
			this.groupBox2.Controls.Add(this.DateBox1);
			this.groupBox2.Controls.Add(this.SelectExams);
			this.groupBox2.Controls.Add(this.ThirdExamSample);
			this.groupBox2.Controls.Add(this.FirstExamSample);
			this.groupBox2.Controls.Add(this.m_lblFifthExam);
			this.groupBox2.Controls.Add(this.m_lblFourthExam);
			this.groupBox2.Controls.Add(this.m_lblThirdExam);
			this.groupBox2.Controls.Add(this.m_lblSecondExam);
			this.groupBox2.Controls.Add(this.m_lblFirstExam);
			this.groupBox2.Controls.Add(this.m_cboCompare);
			this.groupBox2.Controls.Add(this.SecondExamSample);
			this.groupBox2.Controls.Add(this.FourthExamSample);
			this.groupBox2.Controls.Add(this.FifthExamSample);
			this.groupBox2.Location = new System.Drawing.Point(44, 487);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(705, 49);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "&Compare/View";
			// 
			// DateBox5
			// 
			this.DateBox5.Location = new System.Drawing.Point(620, 23);
			this.DateBox5.Name = "DateBox5";
			this.DateBox5.ReadOnly = true;
			this.DateBox5.Size = new System.Drawing.Size(76, 20);
			this.DateBox5.TabIndex = 34;
			this.DateBox5.TabStop = false;
			// 
			// DateBox4
			// 
			this.DateBox4.Location = new System.Drawing.Point(538, 23);
			this.DateBox4.Name = "DateBox4";
			this.DateBox4.ReadOnly = true;
			this.DateBox4.Size = new System.Drawing.Size(76, 20);
			this.DateBox4.TabIndex = 33;
			this.DateBox4.TabStop = false;
			// 
			// DateBox3
			// 
			this.DateBox3.Location = new System.Drawing.Point(456, 23);
			this.DateBox3.Name = "DateBox3";
			this.DateBox3.ReadOnly = true;
			this.DateBox3.Size = new System.Drawing.Size(76, 20);
			this.DateBox3.TabIndex = 32;
			this.DateBox3.TabStop = false;
			// 
			// DateBox2
			// 
			this.DateBox2.Location = new System.Drawing.Point(374, 23);
			this.DateBox2.Name = "DateBox2";
			this.DateBox2.ReadOnly = true;
			this.DateBox2.Size = new System.Drawing.Size(76, 20);
			this.DateBox2.TabIndex = 31;
			this.DateBox2.TabStop = false;
			// 
			// DateBox1
			// 
			this.DateBox1.Location = new System.Drawing.Point(292, 23);
			this.DateBox1.Name = "DateBox1";
			this.DateBox1.ReadOnly = true;
			this.DateBox1.Size = new System.Drawing.Size(76, 20);
			this.DateBox1.TabIndex = 30;
			this.DateBox1.TabStop = false;
			// 
			// SelectExams
			// 
			this.SelectExams.Location = new System.Drawing.Point(216, 24);
			this.SelectExams.Name = "SelectExams";
			this.SelectExams.Size = new System.Drawing.Size(66, 19);
			this.SelectExams.TabIndex = 29;
			this.SelectExams.Text = "Exams";
			this.SelectExams.Click += new System.EventHandler(this.SelectExams_Click);
			// 
			// ThirdExamSample
			// 
			this.ThirdExamSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ThirdExamSample.Location = new System.Drawing.Point(514, 9);
			this.ThirdExamSample.Name = "ThirdExamSample";
			this.ThirdExamSample.Size = new System.Drawing.Size(17, 12);
			this.ThirdExamSample.TabIndex = 26;
			// 
			// FirstExamSample
			// 
			this.FirstExamSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.FirstExamSample.Location = new System.Drawing.Point(351, 9);
			this.FirstExamSample.Name = "FirstExamSample";
			this.FirstExamSample.Size = new System.Drawing.Size(17, 12);
			this.FirstExamSample.TabIndex = 25;
			// 
			// m_lblFifthExam
			// 
			this.m_lblFifthExam.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_lblFifthExam.AutoSize = true;
			this.m_lblFifthExam.Location = new System.Drawing.Point(619, 7);
			this.m_lblFifthExam.Name = "m_lblFifthExam";
			this.m_lblFifthExam.Size = new System.Drawing.Size(45, 13);
			this.m_lblFifthExam.TabIndex = 23;
			this.m_lblFifthExam.Text = "Exam 5:";
			this.m_lblFifthExam.Visible = false;
			// 
			// m_lblFourthExam
			// 
			this.m_lblFourthExam.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_lblFourthExam.AutoSize = true;
			this.m_lblFourthExam.Location = new System.Drawing.Point(537, 7);
			this.m_lblFourthExam.Name = "m_lblFourthExam";
			this.m_lblFourthExam.Size = new System.Drawing.Size(45, 13);
			this.m_lblFourthExam.TabIndex = 21;
			this.m_lblFourthExam.Text = "Exam 4:";
			this.m_lblFourthExam.Visible = false;
			// 
			// m_lblThirdExam
			// 
			this.m_lblThirdExam.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_lblThirdExam.AutoSize = true;
			this.m_lblThirdExam.Location = new System.Drawing.Point(455, 7);
			this.m_lblThirdExam.Name = "m_lblThirdExam";
			this.m_lblThirdExam.Size = new System.Drawing.Size(45, 13);
			this.m_lblThirdExam.TabIndex = 19;
			this.m_lblThirdExam.Text = "Exam 3:";
			this.m_lblThirdExam.Visible = false;
			// 
			// m_lblSecondExam
			// 
			this.m_lblSecondExam.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_lblSecondExam.AutoSize = true;
			this.m_lblSecondExam.Location = new System.Drawing.Point(373, 7);
			this.m_lblSecondExam.Name = "m_lblSecondExam";
			this.m_lblSecondExam.Size = new System.Drawing.Size(45, 13);
			this.m_lblSecondExam.TabIndex = 17;
			this.m_lblSecondExam.Text = "Exam 2:";
			// 
			// m_lblFirstExam
			// 
			this.m_lblFirstExam.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_lblFirstExam.AutoSize = true;
			this.m_lblFirstExam.Location = new System.Drawing.Point(291, 7);
			this.m_lblFirstExam.Name = "m_lblFirstExam";
			this.m_lblFirstExam.Size = new System.Drawing.Size(45, 13);
			this.m_lblFirstExam.TabIndex = 15;
			this.m_lblFirstExam.Text = "Exam 1:";
			// 
			// m_cboCompare
			// 
			this.m_cboCompare.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.m_cboCompare.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			valueListItem1.DataValue = "Probing Depths - Data";
			valueListItem2.DataValue = "Gingival Margin - Data";
			valueListItem3.DataValue = "Gingival Margin - Graphic";
			valueListItem4.DataValue = "Clinical Attachment Level - Data";
			valueListItem5.DataValue = "Clinical Attachment Level - Graphic";
			valueListItem6.DataValue = "Mobility - Data";
			valueListItem7.DataValue = "Furcation - Data";
			this.m_cboCompare.Items.AddRange(new Infragistics.Win.ValueListItem[] {
			valueListItem1,
			valueListItem2,
			valueListItem3,
			valueListItem4,
			valueListItem5,
			valueListItem6,
			valueListItem7});
			this.m_cboCompare.Location = new System.Drawing.Point(7, 24);
			this.m_cboCompare.Name = "m_cboCompare";
			this.m_cboCompare.Size = new System.Drawing.Size(203, 21);
			this.m_cboCompare.TabIndex = 14;
			this.m_cboCompare.AfterCloseUp += new System.EventHandler(this.m_cboCompare_AfterCloseUp);
			this.m_cboCompare.ValueChanged += new System.EventHandler(this.m_cboCompare_ValueChanged);
			this.m_cboCompare.AfterDropDown += new System.EventHandler(this.m_cboCompare_AfterDropDown);
			// 
			// SecondExamSample
			// 
			this.SecondExamSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.SecondExamSample.Location = new System.Drawing.Point(433, 9);
			this.SecondExamSample.Name = "SecondExamSample";
			this.SecondExamSample.Size = new System.Drawing.Size(17, 12);
			this.SecondExamSample.TabIndex = 27;
			// 
			// FourthExamSample
			// 
			this.FourthExamSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.FourthExamSample.Location = new System.Drawing.Point(596, 9);
			this.FourthExamSample.Name = "FourthExamSample";
			this.FourthExamSample.Size = new System.Drawing.Size(17, 12);
			this.FourthExamSample.TabIndex = 26;
			// 
			// FifthExamSample
			// 
			this.FifthExamSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.FifthExamSample.Location = new System.Drawing.Point(678, 9);
			this.FifthExamSample.Name = "FifthExamSample";
			this.FifthExamSample.Size = new System.Drawing.Size(17, 12);
			this.FifthExamSample.TabIndex = 28;
			// 
			// ShowHideBtn
			// 
			this.ShowHideBtn.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.ShowHideBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ShowHideBtn.Location = new System.Drawing.Point(535, 596);
			this.ShowHideBtn.Name = "ShowHideBtn";
			this.ShowHideBtn.Size = new System.Drawing.Size(85, 23);
			this.ShowHideBtn.TabIndex = 21;
			this.ShowHideBtn.Text = "Hide &Options";
			this.ShowHideBtn.Click += new System.EventHandler(this.ShowHideBtn_Click);
			// 
			// comparisonGraph2
			// 
			this.comparisonGraph2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.comparisonGraph2.BackColor = System.Drawing.Color.Black;
			this.comparisonGraph2.ExamComparisonView = null;
			this.comparisonGraph2.GraphData = null;
			this.comparisonGraph2.Location = new System.Drawing.Point(1, 1);
			this.comparisonGraph2.Name = "comparisonGraph2";
			this.comparisonGraph2.Size = new System.Drawing.Size(790, 477);
			this.comparisonGraph2.TabIndex = 20;
			// 
			// comparisonGrid1
			// 
			this.comparisonGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comparisonGrid1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.comparisonGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.comparisonGrid1.GridData = null;
			this.comparisonGrid1.Location = new System.Drawing.Point(1, 1);
			this.comparisonGrid1.Name = "comparisonGrid1";
			this.comparisonGrid1.Size = new System.Drawing.Size(792, 477);
			this.comparisonGrid1.TabIndex = 19;
			// 
			// ExamComparisonView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 625);
			this.Controls.Add(this.ShowHideBtn);
			this.Controls.Add(this.comparisonGraph2);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.comparisonGrid1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.m_btnShowHide);
			this.Controls.Add(this.m_btnPrint);
			this.Controls.Add(this.m_btnClose);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "ExamComparisonView";
			this.Text = "Exam Comparison";
			this.Deactivate += new System.EventHandler(this.ExamComparisonView_Deactivate);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ExamComparisonView_FormClosed);
			this.Closed += new System.EventHandler(this.ExamComparisonView_Closed);
			this.Resize += new System.EventHandler(this.ExamComparisonView_Resize);
			this.Activated += new System.EventHandler(this.ExamComparisonView_Activated);
			this.Load += new System.EventHandler(this.ExamComparisonView_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_cboGraphicChartDisplayOptionsFor)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_cboCompare)).EndInit();
			this.ResumeLayout(false);

		}
#endregion

		#region Properties

		/// <summary>
		/// The setter replaces the list object as a whole.
		/// </summary>
		public ArrayList Dates
		{
			get {return dates;}
			set {dates = value;}
		}

		public string LookupKey
		{
			// Same key as the setting file name used on Load and Closed.
			get{ return "PerioEC";}
		}

		public IVisualPreferencesProvider VisualPreferenceData
		{
			get {return m_VisualPreferenceData;}
			set {m_VisualPreferenceData = value;}
		}

		public IExamComparisonData ExamComparisonData
		{
			get {return _examComparisonData;}
			set {_examComparisonData= value;} 
		}

		/// <summary>
		/// Reports whether the two option groups are currently shown. Only BtnShowOptions changes
		/// the value.
		/// </summary>
		public bool GetDisplayOptions()
		{
			return m_bDisplayOptions;
		}

		/// <summary>
		/// Index counts back from the end of ExamDates. With 4 dates, index 1 reads ExamDates[3]
		/// and index 4 reads ExamDates[0]. Indexes 3 to 5 read only when enough dates exist. Any
		/// other index, or a missing slot, returns default(DateTime).
		/// </summary>
		public DateTime GetDate(int index)
						{
							DateTime date = new DateTime();
							switch(index)
							{
								case 1:
									// Indexes 1 and 2 are not count-checked, so they need at least
									// one and two dates. A shorter list makes the ArrayList
									// indexer throw ArgumentOutOfRangeException. DateTime.Parse
									// uses the current culture and throws FormatException for text
									// it cannot read.
									date = DateTime.Parse((string) ExamComparisonData.ExamDates[ExamComparisonData.ExamDates.Count - 1]);
									break;
								case 2:
									date = DateTime.Parse((string) ExamComparisonData.ExamDates[ExamComparisonData.ExamDates.Count - 2]);
									break;
								case 3:
									if( ExamComparisonData.ExamDates.Count > 2 )
									{
										date = DateTime.Parse((string) ExamComparisonData.ExamDates[ExamComparisonData.ExamDates.Count - 3]);
									}
									break;
								case 4:
									if( ExamComparisonData.ExamDates.Count > 3 )
									{
										date = DateTime.Parse((string) ExamComparisonData.ExamDates[ExamComparisonData.ExamDates.Count - 4]);
									}
									break;
								case 5:
									if( ExamComparisonData.ExamDates.Count > 4 )
									{
										date = DateTime.Parse((string) ExamComparisonData.ExamDates[ExamComparisonData.ExamDates.Count - 5]);
									}
									break;
							}
							return date;
						}
						#endregion 

		#region Methods

		#region Updates

		/// <summary>
		/// Unlike ChangeVisualPreferences, this provider event repaints at once. Invalidate(true)
		/// also repaints child controls.
		/// </summary>
		private void VisualPreferencesProvider_VisualPreferenceChanged(object sender)
		{
			FillExamples();
			Invalidate(true);
		}


		private void ExamComparisonData_Update()
		{
			// Only the view that is currently visible is repainted. The hidden one is redrawn when
			// the compare choice makes it visible.
			UpdateData();
			if(comparisonGraph2.Visible)
			{
				comparisonGraph2.Refresh();
			}

			if(comparisonGrid1.Visible)
			{
				comparisonGrid1.Refresh();
			}
		}

		/// <summary>
		/// Handles the data object's ToothChanged event.
		/// </summary>
		private void ExamComparisonData_ToothChanged(byte ToothPosition)
		{
			// The tooth position is not used. Any tooth change refreshes the whole comparison.
			ExamComparisonData_Update();
		}

		/// <summary>
		/// Raised through TimeToClose. It uses the same path as the Close button, so the data
		/// handlers are detached before the form closes.
		/// </summary>
		private void PatientChangedSoClose()
		{
			ExamComparisonWindowClose();
		}
		#endregion

		#region From View thru Navigator
		#region Update biz
		private void ExamComparisonView_Load(object sender, EventArgs e)
		{
			// Settings are applied after the title and dates are loaded. The saved "Compare" index
			// then overrides the index chosen earlier.
			UpdateData();

			// Reads the file that ExamComparisonView_Closed writes under the same name and file
			// type.
			SettingsEngine.SettingsEngine.ApplySettingFile(this,"PerioEC",ESettingFileType.localAppData,"");
		}

		/// <summary>
		/// Rebuilds the title from the data object and reloads the date list while keeping the
		/// selected date where it still exists.
		/// </summary>
		private void UpdateData()
		{
			this.Text = ExamComparisonData.TitleBarText("Exam Comparison - ");
            LoadDisplayOptionDatesComboBox();
		}
		#endregion
		#region Navigation
		private void ExamComparisonView_Activated(object sender, EventArgs e)
		{
			// _navigator must be injected through InjectNavigator before the window is first
			// activated or deactivated.
			_navigator.Activate();
		}

		/// <summary>
		/// Same navigator requirement as Activated.
		/// </summary>
		private void ExamComparisonView_Deactivate(object sender, EventArgs e)
		{
			_navigator.Deactivate();
		}

		public IntPtr getViewHandle()
		{
            // Reading Handle on a disposed form throws ObjectDisposedException, so IntPtr.Zero is
            // returned instead.
            if (this.IsDisposed)
            {
                return IntPtr.Zero;
            }
            return this.Handle;
		}
		#endregion
		#region Button events
		/// <summary>
		/// The Close button also has DialogResult.Cancel, but closing goes through
		/// ExamComparisonWindowClose so the data handlers are detached first.
		/// </summary>
		private void m_btnClose_Click(object sender, EventArgs e)
		{
			ExamComparisonWindowClose();
		}

		private void ExamComparisonWindowClose()
		{
			// Detaches from the data object before closing so its later Update, ToothChanged or
			// TimeToClose events no longer reach this form. Removing a freshly built delegate
			// works because delegates compare by target and method.
			ExamComparisonData.Update -= new SomethingChanged(ExamComparisonData_Update);
			ExamComparisonData.ToothChanged -= new ToothChangedHandler(ExamComparisonData_ToothChanged);
			ExamComparisonData.TimeToClose -= new SomethingChanged(PatientChangedSoClose);
			// Close raises FormClosed, which decrements the window count, and Closed, which saves
			// the settings file.
			Close();
		}

		/// <summary>
		/// Lets outside callers close the form along the same path as the Close button.
		/// </summary>
		public void DoClose()
		{
			m_btnClose_Click(this, null);
		}

		/// <summary>
		/// Opens the preferences dialog with the current provider and the injected entry settings.
		/// </summary>
		private void m_btnShowHide_Click(object sender, EventArgs e)
		{
			VisualPreferencesDialog dialog = new VisualPreferencesDialog(VisualPreferenceData, m_EntrySettingsData);
			dialog.ShowDialog();
			// The dialog is modal, so both views are repainted only after it closes.
			comparisonGrid1.Refresh();
			comparisonGraph2.Refresh();
		}

		/// <summary>
		/// The click is passed to the navigator rather than toggling the options here.
		/// </summary>
		private void ShowHideBtn_Click(object sender, EventArgs e)
		{
			_navigator.BtnShowOptions(sender, e);
		}

		/// <summary>
		/// Toggles the option groups and returns the new state. The next InjectExamComparisonData
		/// reads the stored flag back.
		/// </summary>
		public bool BtnShowOptions(object sender, EventArgs e)
		{
			m_bDisplayOptions = !m_bDisplayOptions;
			// The new state is stored so it can be restored when data is next injected.
			ExamComparisonData.ECVisualDisplayOptions.SetDisplayOption(DisplayOptions.newECShow,m_bDisplayOptions);

			// Both groups are hidden and disabled together, so their controls cannot take input
			// while hidden.
			groupBox1.Enabled = m_bDisplayOptions;
			groupBox1.Visible = m_bDisplayOptions;
			groupBox2.Enabled = m_bDisplayOptions;
			groupBox2.Visible = m_bDisplayOptions;
			if(m_bDisplayOptions)
				ShowHideBtn.Text = "Hide &Options";
			else
				ShowHideBtn.Text = "Show &Options";
			// The view heights depend on m_bDisplayOptions, so the layout must be redone after
			// each toggle.
			ExamComparisonView_Resize(sender,e);
			Refresh();
			return m_bDisplayOptions;
		}

		private void m_cboCompare_ValueChanged(object sender, EventArgs e)
		{     
			// Dispatches on the display text. Each case must match a combo item's DataValue
			// exactly, and text with no matching case changes nothing. Graphic views enable the
			// display-option controls and set bVoiceOptions. Data views disable them and clear it.
			switch (m_cboCompare.Text)
			{
				case "Probing Depths - Data":
					comparisonGrid1.measure = Measure.Probing_Depth;        
					EnableDisplayOptions(false);
					comparisonGrid1.Visible = true;
					comparisonGraph2.Visible = false;
					comparisonGrid1.Invalidate();
					bVoiceOptions = false;
					break;
				case "Gingival Margin - Data":
					comparisonGrid1.measure = Measure.GingivalMargin;
					EnableDisplayOptions(false);
					comparisonGrid1.Visible = true;
					comparisonGraph2.Visible = false;
					comparisonGrid1.Invalidate();
					bVoiceOptions = false;
					break;
				case "Gingival Margin - Graphic":
					if (comparisonGraph2!=null && comparisonGraph2.m_teeth2dControlForExamComparison!=null)
					{
						comparisonGraph2.m_teeth2dControlForExamComparison.ShowGingivalMargin = true;
						comparisonGraph2.m_teeth2dControlForExamComparison.ShowClinicalAttachmentLevel = false;
						comparisonGraph2.m_teeth2dControlForExamComparison.ShowData1 = true;
						comparisonGraph2.m_teeth2dControlForExamComparison.ShowData2 = true;
						// Series 3 to 5 are drawn only when that many exams are selected. Series 1
						// and 2 are always drawn.
						comparisonGraph2.m_teeth2dControlForExamComparison.ShowData3 = ExamComparisonData.ExamDates.Count > 2 ? true : false;
						comparisonGraph2.m_teeth2dControlForExamComparison.ShowData4 = ExamComparisonData.ExamDates.Count > 3 ? true : false;
						comparisonGraph2.m_teeth2dControlForExamComparison.ShowData5 = ExamComparisonData.ExamDates.Count > 4 ? true : false;
						comparisonGraph2.m_teeth2dControlForExamComparison.ShowMucogingivalJunction = m_chkMGJ.Checked;
						comparisonGraph2.m_teeth2dControlForExamComparison.ShowBleeding = m_chkBleeding.Checked;
						comparisonGraph2.m_teeth2dControlForExamComparison.ShowSuppuration = m_chkSuppuration.Checked;
						comparisonGraph2.m_teeth2dControlForExamComparison.ShowMobility = m_chkMobility.Checked;
						comparisonGraph2.m_teeth2dControlForExamComparison.ShowFurcation = m_chkFurcation.Checked;

						// The grid measure follows the chosen measurement even while the grid is
						// hidden.
						comparisonGrid1.measure = Measure.GingivalMargin;
						EnableDisplayOptions(true);
						comparisonGrid1.Visible = false;
						comparisonGraph2.Visible = true;
						comparisonGraph2.m_teeth2dControlForExamComparison.Invalidate();
						bVoiceOptions = true;
					}
					break;
				case "Clinical Attachment Level - Data":
					comparisonGrid1.measure = Measure.ClinAttLevel;
					EnableDisplayOptions(false);
					comparisonGrid1.Visible = true;
					comparisonGraph2.Visible = false;
					comparisonGrid1.Invalidate();
					bVoiceOptions = false;
					break;
				// Mirrors the Gingival Margin graphic case with ShowGingivalMargin and
				// ShowClinicalAttachmentLevel swapped.
				case "Clinical Attachment Level - Graphic":
					comparisonGrid1.measure = Measure.ClinAttLevel;
					EnableDisplayOptions(true);
					comparisonGraph2.m_teeth2dControlForExamComparison.ShowGingivalMargin = false;
					comparisonGraph2.m_teeth2dControlForExamComparison.ShowClinicalAttachmentLevel = true;
					comparisonGraph2.m_teeth2dControlForExamComparison.ShowData1 = true;
					comparisonGraph2.m_teeth2dControlForExamComparison.ShowData2 = true;
					comparisonGraph2.m_teeth2dControlForExamComparison.ShowData3 = ExamComparisonData.ExamDates.Count > 2 ? true : false;
					comparisonGraph2.m_teeth2dControlForExamComparison.ShowData4 = ExamComparisonData.ExamDates.Count > 3 ? true : false;
					comparisonGraph2.m_teeth2dControlForExamComparison.ShowData5 = ExamComparisonData.ExamDates.Count > 4 ? true : false;
					comparisonGraph2.m_teeth2dControlForExamComparison.ShowMucogingivalJunction = m_chkMGJ.Checked;
					comparisonGraph2.m_teeth2dControlForExamComparison.ShowBleeding = m_chkBleeding.Checked;
					comparisonGraph2.m_teeth2dControlForExamComparison.ShowSuppuration = m_chkSuppuration.Checked;
					comparisonGraph2.m_teeth2dControlForExamComparison.ShowMobility = m_chkMobility.Checked;
					comparisonGraph2.m_teeth2dControlForExamComparison.ShowFurcation = m_chkFurcation.Checked;

					comparisonGrid1.Visible = false;
					comparisonGraph2.Visible = true;
					comparisonGraph2.m_teeth2dControlForExamComparison.Invalidate();
					bVoiceOptions = true;
					break;
				case "Mobility - Data":
					comparisonGrid1.measure = Measure.Mobility;
					EnableDisplayOptions(false);
					comparisonGrid1.Visible = true;
					comparisonGraph2.Visible = false;
					comparisonGrid1.Invalidate();
					bVoiceOptions = false;
					break;
				case "Furcation - Data":
					comparisonGrid1.measure = Measure.Furcation;
					EnableDisplayOptions(false);
					comparisonGrid1.Visible = true;
					comparisonGraph2.Visible = false;
					comparisonGrid1.Invalidate();
					bVoiceOptions = false;
					break;
			}
		}

		/// <summary>
		/// Returns true while a graphic compare view is shown.
		/// </summary>
		public bool VoiceOptions()
		{
			return bVoiceOptions;
		}

		/// <summary>
		/// Enables or disables the five checkboxes and the Display Options For label and combo. The
		/// group boxes themselves stay enabled.
		/// </summary>
		private void EnableDisplayOptions(bool view)
		{
			m_chkMGJ.Enabled= view;
			m_chkBleeding.Enabled = view;
			m_chkFurcation.Enabled = view;
			m_chkSuppuration.Enabled = view;
			m_chkMobility.Enabled = view;
			m_lblGraphicChartDisplayOptionsFor.Enabled = view;
			m_cboGraphicChartDisplayOptionsFor.Enabled = view;
		}

        /// <summary>
        /// The combo items are the date strings in ExamDates order, so its SelectedIndex matches a
        /// position in ExamDates.
        /// </summary>
        private void LoadDisplayOptionDatesComboBox()
        {
			string strLastSelected = string.Empty;
			if (m_cboGraphicChartDisplayOptionsFor.SelectedItem != null)
			{
				// The previous selection is saved before Clear so it can be found again in the
				// rebuilt list.
				strLastSelected = m_cboGraphicChartDisplayOptionsFor.SelectedItem.ToString();
			}
			m_cboGraphicChartDisplayOptionsFor.Items.Clear();
			// ExamDates holds strings here, and the foreach cast throws InvalidCastException for
			// an entry of any other type.
			foreach (string item in ExamComparisonData.ExamDates)
			{
				m_cboGraphicChartDisplayOptionsFor.Items.Add(item);
			}
			// FindStringExact returns -1 when the old selection is gone after the reload, so
			// Math.Max falls back to the first date. An empty date list leaves nothing selected.
			int i = m_cboGraphicChartDisplayOptionsFor.FindStringExact(strLastSelected);
			if (m_cboGraphicChartDisplayOptionsFor.Items.Count >= 1)
			{
				m_cboGraphicChartDisplayOptionsFor.SelectedIndex = Math.Max(i, 0);
			}
		}

		/// <summary>
		/// Copies the selected exam dates into the date boxes and the grid, then reloads the date
		/// combo and slot visibility from the same list.
		/// </summary>
		private void LoadExamDates()
		{
			ArrayList exams = ExamComparisonData.ExamDates;
            // Example: with 3 dates, DateBox1 to DateBox3 and date1 to date3 are filled. DateBox4,
            // DateBox5, date4 and date5 keep their earlier values, and ShowControls hides those
            // slots.
            comparisonGrid1.numOfComparisonDates = exams.Count;

			// Only the first five dates fill a box and a grid date. numOfComparisonDates still
			// takes the full count. DateTime.Parse throws if an entry is not a parsable date
			// string.
			for(int i = 0; i < exams.Count; i++)
			{
				switch (i)
				{
					case 0:
						DateBox1.Text = (String)exams[i];
						comparisonGrid1.date1 = DateTime.Parse((String)exams[i]);
						break;
					case 1:
						DateBox2.Text = (String)exams[i];
						comparisonGrid1.date2 = DateTime.Parse((String)exams[i]);
						break;
					case 2:
						DateBox3.Text = (String)exams[i];
						comparisonGrid1.date3 = DateTime.Parse((String)exams[i]);
						break;
					case 3:
						DateBox4.Text = (String)exams[i];
						comparisonGrid1.date4 = DateTime.Parse((String)exams[i]);
						break;
					case 4:
						DateBox5.Text = (String)exams[i];
						comparisonGrid1.date5 = DateTime.Parse((String)exams[i]);
						break;
				}
			}

            LoadDisplayOptionDatesComboBox();
			// Runs after the boxes are filled so that only the slots holding current dates stay
			// visible.
			ShowControls();
		}

		private void ShowControls()
		{
			// Hide all Units if there are less than the max number
			m_lblFifthExam.Visible = true;
			// Everything is shown first so that a larger new selection re-shows slots an earlier
			// smaller one had hidden.
			FifthExamSample.Visible = true;
			m_lblFourthExam.Visible = true;
			FourthExamSample.Visible = true;
			m_lblThirdExam.Visible = true;
			ThirdExamSample.Visible = true;
			
			DateBox5.Visible = true;
			DateBox4.Visible = true;
			DateBox3.Visible = true;

			// Slots 1 and 2 always stay visible. Each later slot is hidden when fewer exams exist,
			// so 3 dates show slots 1 to 3.
			if(ExamComparisonData.ExamDates.Count < 5)
			{
				m_lblFifthExam.Visible = false;
				FifthExamSample.Visible = false;
				DateBox5.Visible = false;
			}

			if(ExamComparisonData.ExamDates.Count < 4)
			{
				m_lblFourthExam.Visible = false;
				FourthExamSample.Visible = false;
				DateBox4.Visible = false;
			}

			if(ExamComparisonData.ExamDates.Count < 3)
			{
				m_lblThirdExam.Visible = false;
				ThirdExamSample.Visible = false;
				DateBox3.Visible = false;
			}
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			// The choice is stored in ECVisualDisplayOptions before the graph is updated, so the
			// stored options and the checkbox stay in step. The teeth control is updated only if
			// it exists.
			ExamComparisonData.ECVisualDisplayOptions.SetDisplayOption(DisplayOptions.MuccoGingivalJunction,m_chkMGJ.Checked);
			// The stored option is written even when the teeth control is missing.
			if (comparisonGraph2.m_teeth2dControlForExamComparison!=null)
			{
				comparisonGraph2.m_teeth2dControlForExamComparison.ShowMucogingivalJunction=m_chkMGJ.Checked;
			}

			comparisonGraph2.Invalidate(true);
		}

		public bool DoMucogingival()
		{
		  // Changing Checked already raises the CheckedChanged handler. The explicit call repeats
		  // it with the same state, so the stored option, the graph and the return value all match
		  // the new checkbox value.
		  m_chkMGJ.Checked = !m_chkMGJ.Checked;
		  checkBox1_CheckedChanged(this,null);
		  return m_chkMGJ.Checked;
		}

		/// <summary>
		/// Same pattern as the Mucogingival Junction handler, for the Bleeding option.
		/// </summary>
		private void m_chkBleeding_CheckedChanged(object sender, EventArgs e)
		{	
			ExamComparisonData.ECVisualDisplayOptions.SetDisplayOption(DisplayOptions.Bleeding,m_chkBleeding.Checked);
			if (comparisonGraph2.m_teeth2dControlForExamComparison != null)
			{
				comparisonGraph2.m_teeth2dControlForExamComparison.ShowBleeding = m_chkBleeding.Checked;
			}

			comparisonGraph2.Invalidate(true);
		}

		/// <summary>
		/// Same toggle as DoMucogingival, for Bleeding. It returns the new checkbox state.
		/// </summary>
		public bool DoBleeding()
		{
		  m_chkBleeding.Checked = !m_chkBleeding.Checked;
          m_chkBleeding_CheckedChanged(this,null);
          return m_chkBleeding.Checked;
		}

		/// <summary>
		/// Same pattern as the Mucogingival Junction handler, for the Suppuration option.
		/// </summary>
		private void m_chkSuppuration_CheckedChanged(object sender, EventArgs e)
		{	
			ExamComparisonData.ECVisualDisplayOptions.SetDisplayOption(DisplayOptions.Suppuration,m_chkSuppuration.Checked);
			if (comparisonGraph2.m_teeth2dControlForExamComparison!=null)
			{
				comparisonGraph2.m_teeth2dControlForExamComparison.ShowSuppuration = m_chkSuppuration.Checked;
			}

			comparisonGraph2.Invalidate(true);
		}

		/// <summary>
		/// Same toggle as DoMucogingival, for Suppuration.
		/// </summary>
		public bool DoSuppuration()
		{
		  m_chkSuppuration.Checked = !m_chkSuppuration.Checked;
          m_chkSuppuration_CheckedChanged(this,null);
          return m_chkSuppuration.Checked;
		}

		/// <summary>
		/// Same pattern as the Mucogingival Junction handler, for the Mobility option.
		/// </summary>
		private void m_chkMobility_CheckedChanged(object sender, EventArgs e)
		{	
			ExamComparisonData.ECVisualDisplayOptions.SetDisplayOption(DisplayOptions.Mobility,m_chkMobility.Checked);
			if (comparisonGraph2.m_teeth2dControlForExamComparison!=null)
			{
				comparisonGraph2.m_teeth2dControlForExamComparison.ShowMobility = m_chkMobility.Checked;
			}

			comparisonGraph2.Invalidate(true);
		}

		/// <summary>
		/// Same toggle as DoMucogingival, for Mobility.
		/// </summary>
		public bool DoMobility()
		{
          m_chkMobility.Checked = !m_chkMobility.Checked;
          m_chkMobility_CheckedChanged(this,null);
          return m_chkMobility.Checked;
		}

		/// <summary>
		/// Same pattern as the Mucogingival Junction handler, for the Furcation option.
		/// </summary>
		private void m_chkFurcation_CheckedChanged(object sender, EventArgs e)
		{										   
			ExamComparisonData.ECVisualDisplayOptions.SetDisplayOption(DisplayOptions.Furcation,m_chkFurcation.Checked);
			if (comparisonGraph2.m_teeth2dControlForExamComparison!=null)
			{
				comparisonGraph2.m_teeth2dControlForExamComparison.ShowFurcation = m_chkFurcation.Checked;
			}

			comparisonGraph2.Invalidate(true);
		}

		/// <summary>
		/// Same toggle as DoMucogingival, for Furcation.
		/// </summary>
		public bool DoFurcation()
		{
		  m_chkFurcation.Checked = !m_chkFurcation.Checked;
          m_chkFurcation_CheckedChanged(this,null);
          return m_chkFurcation.Checked;
		}

		private void m_cboGraphicChartDisplayOptionsFor_ValueChanged(object sender, EventArgs e)
		{
			if (comparisonGraph2!=null && comparisonGraph2.m_teeth2dControlForExamComparison!=null)
			{
				// The combo is filled in ExamDates order, so this index is a position in
				// ExamDates.
				comparisonGraph2.m_teeth2dControlForExamComparison.DisplayOptionDateIndex = m_cboGraphicChartDisplayOptionsFor.SelectedIndex;
				// -1 means nothing is selected. The previous DisplayDate is kept, and the mouth
				// filter is still rebuilt from it.
				if(comparisonGraph2.m_teeth2dControlForExamComparison.DisplayOptionDateIndex != -1)
				{
					// The selected item is a date string from ExamDates. It is parsed with the
					// current culture, and unreadable text throws FormatException.
					comparisonGraph2.m_teeth2dControlForExamComparison.DisplayDate = DateTime.Parse(m_cboGraphicChartDisplayOptionsFor.SelectedItem.ToString());
				}
				comparisonGraph2.SetMouthFilter(comparisonGraph2.m_teeth2dControlForExamComparison.DisplayDate);
				comparisonGraph2.m_teeth2dControlForExamComparison.Refresh();
			}
		}

		/// <summary>
		/// Reached through DoSaveAsDefault. It copies the checkboxes and the compare index into the
		/// data object's saved defaults.
		/// </summary>
		private void m_btnSaveAsDefault_Click(object sender, EventArgs e)
		{
			// Writes the same Show* and CompareSelection values that UpdateFromData reads back.
			ExamComparisonData.ShowMGJ = m_chkMGJ.Checked;
			ExamComparisonData.ShowBleeding = m_chkBleeding.Checked;
			ExamComparisonData.ShowSuppuration = m_chkSuppuration.Checked;
			ExamComparisonData.ShowMobility = m_chkMobility.Checked;
			ExamComparisonData.ShowFurcation = m_chkFurcation.Checked;
			ExamComparisonData.CompareSelection = m_cboCompare.SelectedIndex;
		}

		public void DoSaveAsDefault()
		{
			m_btnSaveAsDefault_Click(this, null);
		}

		/// <summary>
		/// Returns null when the teeth control is missing or the compare text matches no case.
		/// m_btnPrint_Click passes that result on as the exam graphic.
		/// </summary>
		private Bitmap CreatePNG()
		{	 
			Bitmap image = null;
			if (comparisonGraph2.m_teeth2dControlForExamComparison!=null)
			{ 	
				// need to hide the window while the image is drawn
				Visible = false;		
				
				// The finally block shows the window again even if a clone call throws.
				try
				{
					switch(m_cboCompare.Text)
					{
						case "Probing Depths - Data":
							// Grid views are rendered at 2170 by 1311 pixels and graphic views at
							// 1870 by 1311.
							image = comparisonGrid1.CloneCurrentView(true, 2170, 1311);
							break;
						case "Gingival Margin - Data":
							image = comparisonGrid1.CloneCurrentView(true, 2170, 1311);
							break;
						case "Clinical Attachment Level - Data":
							image = comparisonGrid1.CloneCurrentView(true, 2170, 1311);
							break;
						case "Mobility - Data":
							image = comparisonGrid1.CloneCurrentView(true, 2170, 1311);
							break;
						case "Furcation - Data":
							image = comparisonGrid1.CloneCurrentView(true, 2170, 1311);
							break;
						case "Gingival Margin - Graphic":
							image = comparisonGraph2.CloneCurrentView(true, 1870, 1311);
							break;
						case "Clinical Attachment Level - Graphic":
							image = comparisonGraph2.CloneCurrentView(true, 1870, 1311);
							break;
					}
				}
				finally 
				{					
					Visible = true;
				}

			}
			return image;
		}

		private void m_btnPrint_Click(object sender, EventArgs e)
		{		  
		  // m_PrintData must be injected before printing. When DisplayPrintOptions is false, the
		  // job prints without showing the dialog.
		  if ( m_PrintData.PrintOptionData.DisplayPrintOptions )
		  {
			  PrintOptionsDialog print = new PrintOptionsDialog( m_PrintData.PrintOptionData, ExamComparisonData.VoiceProvider );
			  // When the options dialog is shown, any result other than OK cancels the whole
			  // print.
			  if ( print.ShowDialog() != DialogResult.OK )
				  return;
		  }

		  //call to make new one
		  IPrintExamComparisonData printData = new PrintExamComparisonData();
		  printData.InjectPrintFacade(m_PrintData);

		  // Captured before AddReport, because each report is given printData.ExamGraphic.
		  printData.ExamGraphic = CreatePNG();

		  //From the outside the name of this print job is "Exam Comparison"
		  //I'm just letting the name of the inside report rule how this
		  //must be identified
		  switch(m_cboCompare.Text)
		  {
			  case "Probing Depths - Data":
				  printData.AddReport("Perio Exam Comparison:  Probing Depths - Data", printData.ExamGraphic, true, EPerioViewFlavor.PerioGraph);
				  // All data views share the ExamComparisonProbingGrid report type. Only the two
				  // graphic views use ExamComparisonGraphic.
				  printData.ExamComparisonReportType = PerioReportType.ExamComparisonProbingGrid;
				  break;
			  case "Gingival Margin - Data":
				  printData.AddReport("Perio Exam Comparison:  Gingival Margin - Data", printData.ExamGraphic, true, EPerioViewFlavor.PerioGraph);
				  printData.ExamComparisonReportType = PerioReportType.ExamComparisonProbingGrid;
				  break;
			  case "Clinical Attachment Level - Data":
				  printData.AddReport("Perio Exam Comparison:  Clinical Attachment Level - Data", printData.ExamGraphic, true, EPerioViewFlavor.PerioGraph);
				  printData.ExamComparisonReportType = PerioReportType.ExamComparisonProbingGrid;
				  break;
			  case "Mobility - Data":
				  printData.AddReport("Perio Exam Comparison:  Mobility - Data", printData.ExamGraphic, true, EPerioViewFlavor.PerioGraph);
				  printData.ExamComparisonReportType = PerioReportType.ExamComparisonProbingGrid;
				  break;
			  case "Furcation - Data":
				  printData.AddReport("Perio Exam Comparison:  Furcation - Data", printData.ExamGraphic, true, EPerioViewFlavor.PerioGraph);
				  printData.ExamComparisonReportType = PerioReportType.ExamComparisonProbingGrid;
				  break;
			  case "Gingival Margin - Graphic":
				  printData.ExamComparisonReportType = PerioReportType.ExamComparisonGraphic;
				  printData.AddReport("Perio Exam Comparison:  Gingival Margin - Graphic", printData.ExamGraphic, true, EPerioViewFlavor.PerioGraph);
				  break;
			  case "Clinical Attachment Level - Graphic":
				  printData.ExamComparisonReportType = PerioReportType.ExamComparisonGraphic;
				  printData.AddReport("Perio Exam Comparison:  Clinical Attachment Level - Graphic", printData.ExamGraphic, true, EPerioViewFlavor.PerioGraph);
				  break;
		  }

		  // The printed date list is in reverse order from ExamDates. Dates [a, b, c] are printed
		  // as [c, b, a], which matches GetDate's index order.
		  int numberExams = ExamComparisonData.ExamDates.Count;
		  // Example: with ExamDates [a, b, c], numberExams is 3, and i = 0 reads index 2, so "c"
		  // comes first.
		  var indivdualExamDates = new string[numberExams];
		  for (int i = 0; i < numberExams; i++)
		  {
			  string date = string.Empty;
			  date = (string) ExamComparisonData.ExamDates[numberExams - 1 - i];
			  indivdualExamDates[i] = date;
		  }  
		  printData.ExamDates = indivdualExamDates;

		  // The report named "ExamComparison" runs with the filled print data, including the
		  // graphic, the report type and the reversed dates.
		  ReportGenerator generator = new ReportGenerator();
		  generator.RunReport( "ExamComparison", string.Empty, printData );          
	  }

		public void DoPrint()
		{
			m_btnPrint_Click(this, null);
		}

        /// <summary>
        /// Must run before the window is shown, because activation and the combo handlers call the
        /// navigator.
        /// </summary>
        public void InjectNavigator(ExamComparisonNavigator navigator)
        {
            _navigator = navigator;
        }

        #endregion
        #region Resize biz
        /// <summary>
        /// Also called directly by BtnShowOptions after each toggle. Both views are stretched to
        /// the full client width at the top-left corner.
        /// </summary>
        private void ExamComparisonView_Resize(object sender, EventArgs e)
		{
			comparisonGraph2.Left = 0;
			comparisonGraph2.Top = 0;
			comparisonGraph2.Width = ClientSize.Width;
			comparisonGrid1.Left = 0;
			comparisonGrid1.Top = 0;
			comparisonGrid1.Width = ClientSize.Width;

			if(m_bDisplayOptions)
			{               
				// 150 pixels are kept below the views for the two option groups and the buttons,
				// and 30 for the buttons alone. A client height of 625 gives views 475 high, or
				// 595 high with the options hidden.
				comparisonGraph2.Height = ClientSize.Height - 150;
				comparisonGrid1.Height = ClientSize.Height - 150;
			}
			else
			{
				comparisonGraph2.Height = ClientSize.Height - 30;
				comparisonGrid1.Height = ClientSize.Height - 30;
			}

			comparisonGraph2.Invalidate();
			comparisonGrid1.Invalidate();
		}
		#endregion
		#region Settings
		/// <summary>
		/// Saves the form's position and size along with the compare index.
		/// </summary>
		public SettingsArray GetSaveSettings()
		{
			SettingsArray settings=new SettingsArray();
			settings.AddFormInfo(this,true,false);
			// Written under "Compare" and read back under the same key by ApplySavedSettings.
			settings.AddItem("Compare",m_cboCompare.SelectedIndex,false);
			return settings;
		}

		public void ApplySavedSettings(SettingInfo info,SettingsArray settings)
		{
			settings.ApplyFormInfo(this);
			// Setting the index raises ValueChanged, so the saved compare view is shown at once.
			m_cboCompare.SelectedIndex=settings.GetItem<int>("Compare");
		}

		private void ExamComparisonView_Closed(object sender, EventArgs e)
		{
			// Saves size, position and compare index every time the window closes.
			SettingsEngine.SettingsEngine.GenerateSettingFile(this,"PerioEC",ESettingFileType.localAppData,"");	
		}
		#endregion
		#region External access
		/// <summary>
		/// Printing uses this facade both for the options dialog and inside the print data.
		/// </summary>
		public void InjectPrintFacade(IPrintFacade printData)
		{
			m_PrintData = printData;
		}

		/// <summary>
		/// Lets outside callers open the exam selection dialog without clicking Exams.
		/// </summary>
		public void BtnSelectExams()
		{
			SelectExams_Click(this, null);
		}

		private void SelectExams_Click(object sender, EventArgs e)
		{
			// The dialog lists the current patient's exams and is given the voice provider and a
			// new sort order.
			OpenExamData examData = new OpenExamData(ExamComparisonData.Patient);

			SortOrderData sortData = new SortOrderData();
			ExamComparisonSelectionDialog dialog = new ExamComparisonSelectionDialog(examData, ExamComparisonData.VoiceProvider, sortData);
			
			// Slots for exams that are not present stay null. Only the first Count boxes are read
			// because hidden DateBoxes keep the text from an earlier, larger selection.
			string[] strArray = new string[5];
			strArray[0] = DateBox1.Text;
			strArray[1] = DateBox2.Text;

			if(ExamComparisonData.ExamDates.Count == 5)
			{
				strArray[2] = DateBox3.Text;
				strArray[3] = DateBox4.Text;
				strArray[4] = DateBox5.Text;
			}
			else if(ExamComparisonData.ExamDates.Count == 4)
			{
				strArray[2] = DateBox3.Text;
				strArray[3] = DateBox4.Text;
			}
			else if(ExamComparisonData.ExamDates.Count == 3)
			{
				strArray[2] = DateBox3.Text;
			}

			// Passes the current selection so the dialog can show it as its starting state.
			dialog.View.InjectSelectedExamDates(strArray);

			if(dialog.ShowDialog() == DialogResult.OK)
			{
				// Only OK replaces the selection. A cancel changes no data, and the views are
				// merely repainted below.
				ExamComparisonData.ExamDates = dialog.Data.SelectedExamDates;
				LoadExamDates();
				// The graph series count follows the new selection even while the graph view is
				// hidden.
				comparisonGraph2.m_teeth2dControlForExamComparison.ShowData3 = ExamComparisonData.ExamDates.Count > 2 ? true : false;
				comparisonGraph2.m_teeth2dControlForExamComparison.ShowData4 = ExamComparisonData.ExamDates.Count > 3 ? true : false;
				comparisonGraph2.m_teeth2dControlForExamComparison.ShowData5 = ExamComparisonData.ExamDates.Count > 4 ? true : false;
				// Refreshes the title and reloads the date combo for the new list.
				UpdateData();
			}
		
			comparisonGrid1.Invalidate();
			comparisonGraph2.Invalidate();
		}

		/// <summary>
		/// Tells the navigator the compare list is open, so later list keys act on it.
		/// </summary>
		private void m_cboCompare_AfterDropDown(object sender, EventArgs e)
		{
            _navigator.EnterCompareMode();
		}

		private void m_cboCompare_AfterCloseUp(object sender, EventArgs e)
		{
            _navigator.DropListCloseUp();
		}

        /// <summary>
        /// Tells the navigator the Display Options For list is open.
        /// </summary>
        private void m_cboGraphicChartDisplayOptionsFor_AfterDropDown(object sender, EventArgs e)
        {
            _navigator.EnterDisplayOptionsForMode();
        }

        private void m_cboGraphicChartDisplayOptionsFor_AfterCloseUp(object sender, EventArgs e)
        {
            _navigator.DropListCloseUp();
        }

		/// <summary>
		/// ctrlKey0 opens the compare list and ctrlKey1 the Display Options For list. Any other key
		/// does nothing.
		/// </summary>
		public void DoDropListDropDown(ActiveCtrlKey key)
		{
		  UltraComboEditor cbo = null;
		  switch (key)
		  {
			  case ActiveCtrlKey.ctrlKey0:
				cbo = m_cboCompare;
				break;
			  case ActiveCtrlKey.ctrlKey1:
				cbo = m_cboGraphicChartDisplayOptionsFor;
				break;
		  }
		  
		  if (cbo != null)
		  {
			// Focus comes first, so the opened combo is the ActiveControl that the move, top and
			// bottom methods below act on.
			cbo.Focus();
			cbo.DroppedDown = true;
		  }
		}

		public void DoDropListCloseUp()
		{
		  if (this.ActiveControl is UltraComboEditor)
		  {
			var cbo = this.ActiveControl as UltraComboEditor;
			// The navigator is told before the list closes. Nothing happens when the active
			// control is not a combo.
			_navigator.DropListCloseUp();
			cbo.DroppedDown = false;
		  }
		}

		public bool DoDropListMove(int movement)
		{
		  if (this.ActiveControl is UltraComboEditor)
		  {
			var cbo = this.ActiveControl as UltraComboEditor;
			int count = cbo.Items.Count;
			// An empty list reports the key as unhandled so the caller can process it.
			if (count == 0)
				return false;   // not handled really

			// The result is clamped to the list. With 7 items at index 5, a movement of +3 selects
			// index 6 and a movement of -9 selects 0.
			int selection = cbo.SelectedIndex + movement;
			if (selection < 0)
				selection = 0;
			if (selection >= count)
				selection = count - 1;

			cbo.SelectedIndex = selection;
			// Closing and reopening the list shows the new selection in the open drop-down.
			cbo.CloseUp();
			cbo.DropDown();
			return true;  // handled
		  }
		  return false;
		}

		/// <summary>
		/// Selects the first item and reopens the list. An empty list or a non-combo active control
		/// does nothing.
		/// </summary>
		public void DoDropListTop()
		{
		  if (this.ActiveControl is UltraComboEditor)
		  {
			var cbo = this.ActiveControl as UltraComboEditor;
			if (cbo.Items.Count > 0)
			{
				cbo.SelectedIndex = 0;
				cbo.CloseUp();
				cbo.DropDown();
			}
		  }
		}

		public void DoDropListBottom()
		{
		  if (this.ActiveControl is UltraComboEditor)
		  {
			var cbo = this.ActiveControl as UltraComboEditor;
			// For an empty list this is -1, so the check below leaves the selection unchanged.
			int selection = cbo.Items.Count - 1;
			if (selection >= 0)
			{
				cbo.SelectedIndex = selection;
				cbo.CloseUp();
				cbo.DropDown();
			}
		  }
		}
		#endregion
		#endregion

		#region Private
		/// <summary>
		/// VisualPreferenceData must be non-null here. The five sample panels take the five
		/// exam-comparison colours in slot order.
		/// </summary>
		private void FillExamples()
		{

			FirstExamSample.BackColor = VisualPreferenceData.VisualPreferences.ExamComparisonPrefs.EC_FirstColor;
			SecondExamSample.BackColor = VisualPreferenceData.VisualPreferences.ExamComparisonPrefs.EC_SecondColor;
			ThirdExamSample.BackColor = VisualPreferenceData.VisualPreferences.ExamComparisonPrefs.EC_ThirdColor;
			FourthExamSample.BackColor = VisualPreferenceData.VisualPreferences.ExamComparisonPrefs.EC_FourthColor;
			FifthExamSample.BackColor = VisualPreferenceData.VisualPreferences.ExamComparisonPrefs.EC_FifthColor;

		}

		/// <summary>
		/// Each Checked change raises its handler, which writes into ECVisualDisplayOptions.
		/// Setting SelectedIndex raises ValueChanged and switches the visible view.
		/// </summary>
		private void UpdateFromData()
		{
			m_chkMGJ.Checked = ExamComparisonData.ShowMGJ;
			m_chkBleeding.Checked = ExamComparisonData.ShowBleeding;
			m_chkSuppuration.Checked = ExamComparisonData.ShowSuppuration;
			m_chkMobility.Checked = ExamComparisonData.ShowMobility;
			m_chkFurcation.Checked = ExamComparisonData.ShowFurcation;
			m_cboCompare.SelectedIndex = ExamComparisonData.CompareSelection;

			// Gives the grid and the graph a reference back to this view.
			comparisonGrid1.SetParentView(this);
			comparisonGraph2.InjectParentView(this);
		}

		private void ExamComparisonView_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Runs on every close path, including a patient change and the Close button.
			ExtraWindowCount.OnDecrementECWindowCount();
		}

		#endregion
		#endregion
	}
}

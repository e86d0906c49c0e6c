/*
 * Shows and edits one tooth side of a periodontal chart: per-site probing depth, gingival margin,
 * attachment level and mucogingival junction boxes, bleeding and suppuration pictures, furcation
 * combos, and tooth-level mobility, plaque and bone-loss radio groups. The navigator's
 * PositionChanged runs a display-state machine that picks the shown site and passes it to the data
 * source, whose ToothInformationChanged refreshes all controls through UpdateDataValues. Typed
 * digits, the keypad, and the navigation, value and delete buttons go through the navigator.
 * Toggles, radios and combos write to the data source and save undo entries through the navigator.
 * Both collaborators must be injected before any event arrives.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Rallato.Perio.Common;
using Rallato.PerioResources;

namespace Rallato.Perio.DataEntryPane
{
	/// <summary>
	/// The control does nothing useful until InjectNavigator and InjectDataSource have run. Every
	/// click, key and refresh handler calls through _navigator or _dataSource without a null check,
	/// and only UpdateDataValues and Navigator_PositionChanged test _dataSource first.
	/// </summary>
	public class DataPaneView : System.Windows.Forms.UserControl, IPerioPaneNavigation
	{		
		#region Controls
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label PlaqueLabel;
		private System.Windows.Forms.Label MobilityLabel;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Public so that callers outside the pane can read the current-location caption, which
		/// UpdateNavigationStrings rewrites from the navigator on each refresh.
		/// </summary>
		public System.Windows.Forms.Label CurrentText;
		/// <summary>
		/// The keypad is also driven from the keyboard. TextBoxTextChanged calls its click methods
		/// directly, and its NumberGenerated event sends the value to the navigator through
		/// numericPad1_NumberGenerated.
		/// </summary>
		public NumericPad numericPad1;	
		public System.Windows.Forms.ComboBox furcationGradeRightCombo;
		public System.Windows.Forms.ComboBox furcationGradeLeftCombo;
		private System.Windows.Forms.Label GmLabel;		
		private System.Windows.Forms.Label PdLabel;
		private System.Windows.Forms.Label SupLabel;
		private System.Windows.Forms.Label MgjLabel;
		private System.Windows.Forms.Label CalLabel;
		private System.Windows.Forms.Label BldLabel;
		private System.Windows.Forms.PictureBox ultraButtonNavigateUp;
		private System.Windows.Forms.PictureBox ultraButtonPreviousTooth;	
		private System.Windows.Forms.PictureBox ultraButtonNavigateLeft;
		private System.Windows.Forms.PictureBox ultraButtonNavigateDown;
		private System.Windows.Forms.PictureBox ultraButtonNextTooth;
		private System.Windows.Forms.PictureBox ultraButtonNavigateRight;
		public System.Windows.Forms.TextBox textBoxLeftPD;
		public System.Windows.Forms.TextBox textBoxRightMGJ;
		public System.Windows.Forms.TextBox textBoxCenterMGJ;
		public System.Windows.Forms.TextBox textBoxLeftMGJ;
		public System.Windows.Forms.TextBox textBoxLeftCAL;
		public System.Windows.Forms.TextBox textBoxCenterCAL;
		public System.Windows.Forms.TextBox textBoxRightCAL; 
		public System.Windows.Forms.TextBox textBoxLeftGM;
		public System.Windows.Forms.TextBox textBoxCenterGM;
		public System.Windows.Forms.TextBox textBoxRightGM;	
		public System.Windows.Forms.TextBox textBoxRightPD;
		public System.Windows.Forms.TextBox textBoxCenterPD;
		private System.Windows.Forms.Button ultraButtonValueUp;
		private System.Windows.Forms.Button ultraButtonValueDown;
		public System.Windows.Forms.RadioButton radioButtonBonelossNone;
		public System.Windows.Forms.RadioButton radioButtonBonelossMild;
		public System.Windows.Forms.RadioButton radioButtonBonelossSevere;
		public System.Windows.Forms.RadioButton radioButtonBonelossModerate;		
		public System.Windows.Forms.RadioButton radioButtonPlaqueModerate;	
		public System.Windows.Forms.RadioButton radioButtonMobility3;
		public System.Windows.Forms.RadioButton radioButtonMobility2;
		public System.Windows.Forms.RadioButton radioButtonPlaqueNone;
		public System.Windows.Forms.RadioButton radioButtonMobility0;		
		public System.Windows.Forms.RadioButton radioButtonMobility1;		
		public System.Windows.Forms.PictureBox pictureBoxLeftBld;
		public System.Windows.Forms.PictureBox pictureBoxCenterBld;
		public System.Windows.Forms.PictureBox pictureBoxRightBld;
		public System.Windows.Forms.PictureBox pictureBoxInterProximalBld;
		public System.Windows.Forms.PictureBox pictureBoxInterProximalSup;
		public System.Windows.Forms.PictureBox pictureBoxLeftSup;
		public System.Windows.Forms.PictureBox pictureBoxCenterSup;
		public System.Windows.Forms.PictureBox pictureBoxRightSup;
		public System.Windows.Forms.RadioButton radioButtonMobility4;		
		public System.Windows.Forms.RadioButton radioButtonPlaqueHeavy;
		public System.Windows.Forms.Label LabelToothSide;
		public System.Windows.Forms.RadioButton radioButtonPlaqueLight;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		/// <summary>
		/// While this is true, AnyTextBox_Enter sends focus back to TextBoxSelected and
		/// AnyTextBox_Leave keeps that selection. The constructor sets it to false.
		/// </summary>
		private bool errorState;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label RightText;
		private System.Windows.Forms.Label LeftText;	
		public System.Windows.Forms.ComboBox furcationGradeCenterCombo;
		private Infragistics.Win.Misc.UltraButton SideBtn;
		private Infragistics.Win.Misc.UltraButton ArchBtn;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private Infragistics.Win.Misc.UltraButton NextBtn;
		private Infragistics.Win.Misc.UltraButton ResumeBtn;
		private Infragistics.Win.Misc.UltraButton PrevBtn;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private System.Windows.Forms.Button ultraButtonDelete;
		private Infragistics.Win.Misc.UltraButton HomeBtn;
		private Infragistics.Win.Misc.UltraButton FurcationGradeBtn;	
		/// <summary>
		/// A one-shot timer. ChangeVisualPreferences starts it and timer1_Tick stops it before
		/// repainting, so a burst of preference events still ends in a single repaint pass per
		/// tick.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// This is created at the end of InitializeComponent rather than with the components
		/// container. Its texts and Active flag are set only in SetToolTips.
		/// </summary>
		private System.Windows.Forms.ToolTip _toolTip;

		#endregion

		#region Data members

		/// <summary>
		/// The position in this array is the furcation grade. AdjustWidthComboBox_DropDown swaps
		/// these strings into an open combo, so any replacement must keep five entries in grade
		/// order. It is typed object[] so that it can go straight to Items.AddRange and to the
		/// registry call by ref.
		/// </summary>
		private object[] FullFurcationText = {"(none)", "F1:Probe root indentation", "F2:Penetrates into Furcation", "F3:Through Furcation – Soft Tissue", "F4:Furcation Open – Void of Soft Tissue"};
		/// <summary>
		/// These are the items a closed combo holds. The drop-down handlers swap between this list
		/// and the long one by index, so both lists must keep the same length and order.
		/// </summary>
		private object[] ShortFurcationText = {"F0:", "F1:", "F2:", "F3:", "F4:"};

		/// <summary>
		/// AnyTextBox_Enter sets this to the measurement box just entered. AnyTextBox_Leave clears
		/// it unless errorState is set.
		/// </summary>
		public System.Windows.Forms.TextBox TextBoxSelected;

		/// <summary>
		/// Null until InjectDataSource runs. Refresh code checks it; the input handlers do not.
		/// </summary>
		private IPaneData _dataSource;
		/// <summary>
		/// A single EventArgs instance, reused for every call that TextBoxTextChanged makes to the
		/// keypad's click methods.
		/// </summary>
		private EventArgs args = new EventArgs();

//		 internal usage by test DLLs AssemblyInfo.cs
        public bool Test_ToothInformationChanged;

		/// <summary>
		/// Public, and set only by InjectNavigator. The pane reads positions, location strings,
		/// history mode and the beep setting from it, and sends every navigation and measurement
		/// command to it.
		/// </summary>
		public IMainNavigator _navigator;
		/// <summary>
		/// May stay null. SetSideColor then uses built-in colors, and the highlight methods return
		/// without changing anything.
		/// </summary>
		public IVisualPreferencesProvider _VPProvider;

		/// <summary>
		/// These four values are copied from the navigator at the start of each PositionChanged.
		/// The toggles, radio handlers and AnyTextBox_Enter use them to key undo entries and build
		/// cursor positions.
		/// </summary>
		private byte            _currentToothPosition;	// integer 
		private ToothSide       _currentToothSide; 	 
		private Laterality		_currentLaterality;
		private CursorPosition  _currentCursorPosition;
		/// <summary>
		/// This is the site the pane displays and writes furcation grades to. In states two and
		/// three it can lag the navigator's CurrentPosition.
		/// </summary>
		private CursorPosition _dpCursorposition;
		/// <summary>
		/// Only Navigator_PositionChanged moves between these states. AnyTextBox_Enter,
		/// SetTextBoxBackground and SetBleedingAndSuppurationBackground read the state to decide
		/// which site to target or highlight.
		/// </summary>
		private enum DisplayState 
		{
			zero //  no directive has been executed. no init for CLC. Unresumed initial state.
			,one //  no directive has been executed, could be resumed.
			,two //  directive other then FILL has been executed but not stop, would not display last measurement performed.
			,three //  directive has not stopped, direction or side changing directive hit
			,four // something else has been done to the measurement or side or move has been made between directives that have not stopped
		}
		/// <summary>
		/// It starts at zero, the default enum value.
		/// </summary>
		private DisplayState dspState;
		#endregion

		/// <summary>
		/// InitializeComponent must run first, because the combos filled below and the handlers
		/// wired to them are created there.
		/// </summary>
		public DataPaneView()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			// The long descriptions may be replaced from the registry. The replacements must stay
			// in grade order 0 to 4. Each grade entry must start with its "Fn" code for the grade
			// mapping; the short list is what the combos hold while closed.
			RegistryFunctions.GetFurcationGradeStrings(ref FullFurcationText);

			// Adding items does not change a combo's selection, so SelectedIndex stays -1. No
			// SelectedIndexChanged handler runs here, which matters because _dataSource and
			// _navigator are still null.
			furcationGradeRightCombo.Items.AddRange(ShortFurcationText);
			furcationGradeCenterCombo.Items.AddRange(ShortFurcationText);
			furcationGradeLeftCombo.Items.AddRange(ShortFurcationText);

			errorState = false;
		}

		/// <summary>
		/// Only visibility and the keypad position change. EnableLocalControls still sets Enabled
		/// on the hidden pictures, and ClearTextBoxBackground still resets their colour. Nothing in
		/// this class shows them again.
		/// </summary>
		public void HideInterproximalButtons()
		{
			this.pictureBoxInterProximalBld.Visible = false;
			this.pictureBoxInterProximalSup.Visible = false;
			// This moves the keypad group from x=212 to x=190, into the space left by the hidden
			// column.
			this.ultraGroupBox1.Location = new System.Drawing.Point(190, 68);
		}

		/// <summary>
		/// Set at the start of each UpdateDataValues pass and cleared only when that pass reaches
		/// its last step. Nothing else reads or writes it.
		/// </summary>
		private static bool UpdatingDataValues;

		/// <summary>
		/// Returns the injected source, or null before InjectDataSource.
		/// pictureBoxInterProximalBld_Click and pictureBoxInterProximalSup_Click go through this
		/// property; every other member reads the field.
		/// </summary>
		public IPaneData DataSource { get{ return _dataSource;} }
		/// <summary>
		/// Only stores the source and subscribes to it. No refresh happens here, so the controls
		/// stay empty until the source first raises ToothInformationChanged.
		/// </summary>
		public void InjectDataSource(IPaneData data)
		{
			_dataSource = data;
			// Each call adds another pair of handlers, to the data source and to the shared
			// preferences event.
			data.ToothInformationChanged += new SomethingChanged(data_ToothInformationChanged);
			Perio.Preferences.AllPreferences.OnVisualPreferenceChanged += 
				new SomethingChanged(ChangeVisualPreferences);
		}

		/// <summary>
		/// Runs on the global preference event subscribed in InjectDataSource. The repaint is
		/// delayed instead of done inline.
		/// </summary>
		private void ChangeVisualPreferences()
		{
			// This one-shot 5 ms delay moves the repaint to a later pass of the message loop;
			// timer1_Tick stops the timer.
			timer1.Interval = 5;
			timer1.Start();
		}

		/// <summary>
		/// Besides the data-source event, the bleeding and suppuration toggles call this directly
		/// to force an immediate refresh. The test flag is set on both paths.
		/// </summary>
		private void data_ToothInformationChanged()
		{
            this.Test_ToothInformationChanged = true;
			UpdateDataValues();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// timer1 was created with the components container, so disposing the container also
			// disposes the timer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataPaneView));
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.FurcationGradeBtn = new Infragistics.Win.Misc.UltraButton();
			this.HomeBtn = new Infragistics.Win.Misc.UltraButton();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraButtonDelete = new System.Windows.Forms.Button();
			this.numericPad1 = new Rallato.Perio.DataEntryPane.NumericPad();
			this.ultraButtonValueDown = new System.Windows.Forms.Button();
			this.ultraButtonValueUp = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ArchBtn = new Infragistics.Win.Misc.UltraButton();
			this.SideBtn = new Infragistics.Win.Misc.UltraButton();
			this.RightText = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.LeftText = new System.Windows.Forms.Label();
			this.LabelToothSide = new System.Windows.Forms.Label();
			this.pictureBoxRightSup = new System.Windows.Forms.PictureBox();
			this.pictureBoxCenterSup = new System.Windows.Forms.PictureBox();
			this.pictureBoxLeftSup = new System.Windows.Forms.PictureBox();
			this.pictureBoxRightBld = new System.Windows.Forms.PictureBox();
			this.pictureBoxInterProximalBld = new System.Windows.Forms.PictureBox();
			this.pictureBoxInterProximalSup = new System.Windows.Forms.PictureBox();
			this.pictureBoxCenterBld = new System.Windows.Forms.PictureBox();
			this.pictureBoxLeftBld = new System.Windows.Forms.PictureBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.SupLabel = new System.Windows.Forms.Label();
			this.furcationGradeRightCombo = new System.Windows.Forms.ComboBox();
			this.furcationGradeCenterCombo = new System.Windows.Forms.ComboBox();
			this.furcationGradeLeftCombo = new System.Windows.Forms.ComboBox();
			this.MgjLabel = new System.Windows.Forms.Label();
			this.GmLabel = new System.Windows.Forms.Label();
			this.CalLabel = new System.Windows.Forms.Label();
			this.BldLabel = new System.Windows.Forms.Label();
			this.PdLabel = new System.Windows.Forms.Label();
			this.textBoxLeftMGJ = new System.Windows.Forms.TextBox();
			this.textBoxCenterMGJ = new System.Windows.Forms.TextBox();
			this.textBoxRightPD = new System.Windows.Forms.TextBox();
			this.textBoxCenterCAL = new System.Windows.Forms.TextBox();
			this.textBoxLeftPD = new System.Windows.Forms.TextBox();
			this.textBoxLeftGM = new System.Windows.Forms.TextBox();
			this.textBoxLeftCAL = new System.Windows.Forms.TextBox();
			this.textBoxCenterGM = new System.Windows.Forms.TextBox();
			this.textBoxRightMGJ = new System.Windows.Forms.TextBox();
			this.textBoxRightCAL = new System.Windows.Forms.TextBox();
			this.textBoxCenterPD = new System.Windows.Forms.TextBox();
			this.textBoxRightGM = new System.Windows.Forms.TextBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label18 = new System.Windows.Forms.Label();
			this.radioButtonBonelossNone = new System.Windows.Forms.RadioButton();
			this.radioButtonBonelossMild = new System.Windows.Forms.RadioButton();
			this.radioButtonBonelossModerate = new System.Windows.Forms.RadioButton();
			this.radioButtonBonelossSevere = new System.Windows.Forms.RadioButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.PlaqueLabel = new System.Windows.Forms.Label();
			this.radioButtonPlaqueNone = new System.Windows.Forms.RadioButton();
			this.radioButtonPlaqueLight = new System.Windows.Forms.RadioButton();
			this.radioButtonPlaqueModerate = new System.Windows.Forms.RadioButton();
			this.radioButtonPlaqueHeavy = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.MobilityLabel = new System.Windows.Forms.Label();
			this.radioButtonMobility0 = new System.Windows.Forms.RadioButton();
			this.radioButtonMobility1 = new System.Windows.Forms.RadioButton();
			this.radioButtonMobility2 = new System.Windows.Forms.RadioButton();
			this.radioButtonMobility3 = new System.Windows.Forms.RadioButton();
			this.radioButtonMobility4 = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ResumeBtn = new Infragistics.Win.Misc.UltraButton();
			this.PrevBtn = new Infragistics.Win.Misc.UltraButton();
			this.NextBtn = new Infragistics.Win.Misc.UltraButton();
			this.label6 = new System.Windows.Forms.Label();
			this.CurrentText = new System.Windows.Forms.Label();
			this.ultraButtonNavigateDown = new System.Windows.Forms.PictureBox();
			this.ultraButtonPreviousTooth = new System.Windows.Forms.PictureBox();
			this.ultraButtonNavigateLeft = new System.Windows.Forms.PictureBox();
			this.ultraButtonNavigateUp = new System.Windows.Forms.PictureBox();
			this.ultraButtonNavigateRight = new System.Windows.Forms.PictureBox();
			this.ultraButtonNextTooth = new System.Windows.Forms.PictureBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRightSup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCenterSup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeftSup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRightBld)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxInterProximalBld)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxInterProximalSup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCenterBld)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeftBld)).BeginInit();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraButtonNavigateDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraButtonPreviousTooth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraButtonNavigateLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraButtonNavigateUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraButtonNavigateRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraButtonNextTooth)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.FurcationGradeBtn);
			this.groupBox2.Controls.Add(this.HomeBtn);
			this.groupBox2.Controls.Add(this.ultraGroupBox1);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.ArchBtn);
			this.groupBox2.Controls.Add(this.SideBtn);
			this.groupBox2.Controls.Add(this.RightText);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.LeftText);
			this.groupBox2.Controls.Add(this.LabelToothSide);
			this.groupBox2.Controls.Add(this.pictureBoxRightSup);
			this.groupBox2.Controls.Add(this.pictureBoxCenterSup);
			this.groupBox2.Controls.Add(this.pictureBoxLeftSup);
			this.groupBox2.Controls.Add(this.pictureBoxRightBld);
			this.groupBox2.Controls.Add(this.pictureBoxInterProximalBld);
			this.groupBox2.Controls.Add(this.pictureBoxInterProximalSup);
			this.groupBox2.Controls.Add(this.pictureBoxCenterBld);
			this.groupBox2.Controls.Add(this.pictureBoxLeftBld);
			this.groupBox2.Controls.Add(this.groupBox3);
			this.groupBox2.Controls.Add(this.SupLabel);
			this.groupBox2.Controls.Add(this.furcationGradeRightCombo);
			this.groupBox2.Controls.Add(this.furcationGradeCenterCombo);
			this.groupBox2.Controls.Add(this.furcationGradeLeftCombo);
			this.groupBox2.Controls.Add(this.MgjLabel);
			this.groupBox2.Controls.Add(this.GmLabel);
			this.groupBox2.Controls.Add(this.CalLabel);
			this.groupBox2.Controls.Add(this.BldLabel);
			this.groupBox2.Controls.Add(this.PdLabel);
			this.groupBox2.Controls.Add(this.textBoxLeftMGJ);
			this.groupBox2.Controls.Add(this.textBoxCenterMGJ);
			this.groupBox2.Controls.Add(this.textBoxRightPD);
			this.groupBox2.Controls.Add(this.textBoxCenterCAL);
			this.groupBox2.Controls.Add(this.textBoxLeftPD);
			this.groupBox2.Controls.Add(this.textBoxLeftGM);
			this.groupBox2.Controls.Add(this.textBoxLeftCAL);
			this.groupBox2.Controls.Add(this.textBoxCenterGM);
			this.groupBox2.Controls.Add(this.textBoxRightMGJ);
			this.groupBox2.Controls.Add(this.textBoxRightCAL);
			this.groupBox2.Controls.Add(this.textBoxCenterPD);
			this.groupBox2.Controls.Add(this.textBoxRightGM);
			this.groupBox2.Controls.Add(this.panel3);
			this.groupBox2.Controls.Add(this.panel2);
			this.groupBox2.Controls.Add(this.panel1);
			this.groupBox2.Location = new System.Drawing.Point(5, 136);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(336, 362);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "&Tooth Information";
			// 
			// FurcationGradeBtn
			// 
			this.FurcationGradeBtn.AcceptsFocus = false;
			this.FurcationGradeBtn.Location = new System.Drawing.Point(5, 173);
			this.FurcationGradeBtn.Name = "FurcationGradeBtn";
			this.FurcationGradeBtn.ShowFocusRect = false;
			this.FurcationGradeBtn.ShowOutline = false;
			this.FurcationGradeBtn.Size = new System.Drawing.Size(31, 23);
			this.FurcationGradeBtn.TabIndex = 89;
			this.FurcationGradeBtn.Text = "FG:";
			this.FurcationGradeBtn.Click += new System.EventHandler(this.FurcationGradeBtn_Click);
			// 
			// HomeBtn
			// 
			this.HomeBtn.Location = new System.Drawing.Point(284, 16);
			this.HomeBtn.Name = "HomeBtn";
			this.HomeBtn.Size = new System.Drawing.Size(44, 24);
			this.HomeBtn.TabIndex = 88;
			this.HomeBtn.Text = "Home";
			this.HomeBtn.Click += new System.EventHandler(this.HomeBtn_Click);
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.ultraButtonDelete);
			this.ultraGroupBox1.Controls.Add(this.numericPad1);
			this.ultraGroupBox1.Controls.Add(this.ultraButtonValueDown);
			this.ultraGroupBox1.Controls.Add(this.ultraButtonValueUp);
			this.ultraGroupBox1.Location = new System.Drawing.Point(212, 68);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(116, 190);
			this.ultraGroupBox1.TabIndex = 87;
			// 
			// ultraButtonDelete
			// 
			this.ultraButtonDelete.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.ultraButtonDelete.FlatAppearance.BorderSize = 0;
			this.ultraButtonDelete.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
			this.ultraButtonDelete.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
			this.ultraButtonDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ultraButtonDelete.Image = ((System.Drawing.Image)(resources.GetObject("ultraButtonDelete.Image")));
			this.ultraButtonDelete.Location = new System.Drawing.Point(78, 152);
			this.ultraButtonDelete.Name = "ultraButtonDelete";
			this.ultraButtonDelete.Size = new System.Drawing.Size(32, 32);
			this.ultraButtonDelete.TabIndex = 63;
			this.ultraButtonDelete.TabStop = false;
			this.ultraButtonDelete.MouseLeave += new System.EventHandler(this.ultraButtonDel_MouseLeave);
			this.ultraButtonDelete.Click += new System.EventHandler(this.ultraButtonDel_Click);
			this.ultraButtonDelete.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraButtonDel_MouseDown);
			this.ultraButtonDelete.MouseEnter += new System.EventHandler(this.ultraButtonDel_MouseHover);
			this.ultraButtonDelete.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ultraButtonDel_MouseUp);
			// 
			// numericPad1
			// 
			this.numericPad1.LastNumberGenerated = 0;
			this.numericPad1.Location = new System.Drawing.Point(6, 7);
			this.numericPad1.Name = "numericPad1";
			this.numericPad1.Size = new System.Drawing.Size(104, 144);
			this.numericPad1.TabIndex = 1;
			this.numericPad1.NumberGenerated += new Rallato.Perio.Common.SomethingChanged(this.numericPad1_NumberGenerated);
			// 
			// ultraButtonValueDown
			// 
			this.ultraButtonValueDown.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.ultraButtonValueDown.FlatAppearance.BorderSize = 0;
			this.ultraButtonValueDown.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
			this.ultraButtonValueDown.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
			this.ultraButtonValueDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ultraButtonValueDown.Image = ((System.Drawing.Image)(resources.GetObject("ultraButtonValueDown.Image")));
			this.ultraButtonValueDown.Location = new System.Drawing.Point(42, 153);
			this.ultraButtonValueDown.Name = "ultraButtonValueDown";
			this.ultraButtonValueDown.Size = new System.Drawing.Size(32, 32);
			this.ultraButtonValueDown.TabIndex = 62;
			this.ultraButtonValueDown.TabStop = false;
			this.ultraButtonValueDown.MouseLeave += new System.EventHandler(this.ultraButtonValueDown_MouseLeave);
			this.ultraButtonValueDown.Click += new System.EventHandler(this.ultraButtonValueDown_Click);
			this.ultraButtonValueDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraButtonValueDown_MouseDown);
			this.ultraButtonValueDown.MouseEnter += new System.EventHandler(this.ultraButtonValueDown_MouseHover);
			this.ultraButtonValueDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ultraButtonValueDown_MouseUp);
			// 
			// ultraButtonValueUp
			// 
			this.ultraButtonValueUp.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.ultraButtonValueUp.FlatAppearance.BorderSize = 0;
			this.ultraButtonValueUp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
			this.ultraButtonValueUp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
			this.ultraButtonValueUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ultraButtonValueUp.Image = ((System.Drawing.Image)(resources.GetObject("ultraButtonValueUp.Image")));
			this.ultraButtonValueUp.Location = new System.Drawing.Point(6, 153);
			this.ultraButtonValueUp.Name = "ultraButtonValueUp";
			this.ultraButtonValueUp.Size = new System.Drawing.Size(32, 32);
			this.ultraButtonValueUp.TabIndex = 61;
			this.ultraButtonValueUp.TabStop = false;
			this.ultraButtonValueUp.MouseLeave += new System.EventHandler(this.ultraButtonValueUp_MouseLeave);
			this.ultraButtonValueUp.Click += new System.EventHandler(this.ultraButtonValueUp_Click);
			this.ultraButtonValueUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraButtonValueUp_MouseDown);
			this.ultraButtonValueUp.MouseEnter += new System.EventHandler(this.ultraButtonValueUp_MouseHover);
			this.ultraButtonValueUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ultraButtonValueUp_MouseUp);
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(127, 44);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 16);
			this.label5.TabIndex = 86;
			this.label5.Text = "Mesial";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(40, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 16);
			this.label2.TabIndex = 85;
			this.label2.Text = "Mesial";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// ArchBtn
			// 
			this.ArchBtn.Location = new System.Drawing.Point(240, 16);
			this.ArchBtn.Name = "ArchBtn";
			this.ArchBtn.Size = new System.Drawing.Size(44, 24);
			this.ArchBtn.TabIndex = 84;
			this.ArchBtn.Text = "Arch";
			this.ArchBtn.Click += new System.EventHandler(this.ArchBtn_Click);
			// 
			// SideBtn
			// 
			this.SideBtn.Location = new System.Drawing.Point(152, 16);
			this.SideBtn.Name = "SideBtn";
			this.SideBtn.Size = new System.Drawing.Size(88, 24);
			this.SideBtn.TabIndex = 83;
			this.SideBtn.Text = "Facial/Lingual";
			this.SideBtn.Click += new System.EventHandler(this.SideBtn_Click);
			// 
			// RightText
			// 
			this.RightText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RightText.Location = new System.Drawing.Point(130, 60);
			this.RightText.Name = "RightText";
			this.RightText.Size = new System.Drawing.Size(32, 16);
			this.RightText.TabIndex = 81;
			this.RightText.Text = "R";
			this.RightText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(88, 60);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(24, 16);
			this.label4.TabIndex = 80;
			this.label4.Text = "C";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// LeftText
			// 
			this.LeftText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LeftText.Location = new System.Drawing.Point(48, 60);
			this.LeftText.Name = "LeftText";
			this.LeftText.Size = new System.Drawing.Size(24, 16);
			this.LeftText.TabIndex = 79;
			this.LeftText.Text = "L";
			this.LeftText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// LabelToothSide
			// 
			this.LabelToothSide.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.LabelToothSide.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LabelToothSide.ForeColor = System.Drawing.Color.Black;
			this.LabelToothSide.Location = new System.Drawing.Point(16, 16);
			this.LabelToothSide.Name = "LabelToothSide";
			this.LabelToothSide.Size = new System.Drawing.Size(120, 24);
			this.LabelToothSide.TabIndex = 69;
			this.LabelToothSide.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pictureBoxRightSup
			// 
			this.pictureBoxRightSup.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxRightSup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBoxRightSup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxRightSup.Location = new System.Drawing.Point(144, 236);
			this.pictureBoxRightSup.Name = "pictureBoxRightSup";
			this.pictureBoxRightSup.Size = new System.Drawing.Size(16, 24);
			this.pictureBoxRightSup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxRightSup.TabIndex = 43;
			this.pictureBoxRightSup.TabStop = false;
			this.pictureBoxRightSup.Click += new System.EventHandler(this.pictureBoxRightSup_Click);
			// 
			// pictureBoxCenterSup
			// 
			this.pictureBoxCenterSup.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxCenterSup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBoxCenterSup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxCenterSup.Location = new System.Drawing.Point(96, 236);
			this.pictureBoxCenterSup.Name = "pictureBoxCenterSup";
			this.pictureBoxCenterSup.Size = new System.Drawing.Size(16, 24);
			this.pictureBoxCenterSup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxCenterSup.TabIndex = 42;
			this.pictureBoxCenterSup.TabStop = false;
			this.pictureBoxCenterSup.Click += new System.EventHandler(this.pictureBoxCenterSup_Click);
			// 
			// pictureBoxLeftSup
			// 
			this.pictureBoxLeftSup.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxLeftSup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBoxLeftSup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxLeftSup.Location = new System.Drawing.Point(48, 236);
			this.pictureBoxLeftSup.Name = "pictureBoxLeftSup";
			this.pictureBoxLeftSup.Size = new System.Drawing.Size(16, 24);
			this.pictureBoxLeftSup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxLeftSup.TabIndex = 66;
			this.pictureBoxLeftSup.TabStop = false;
			this.pictureBoxLeftSup.Click += new System.EventHandler(this.pictureBoxLeftSup_Click);
			// 
			// pictureBoxRightBld
			// 
			this.pictureBoxRightBld.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxRightBld.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBoxRightBld.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxRightBld.Location = new System.Drawing.Point(144, 203);
			this.pictureBoxRightBld.Name = "pictureBoxRightBld";
			this.pictureBoxRightBld.Size = new System.Drawing.Size(16, 24);
			this.pictureBoxRightBld.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxRightBld.TabIndex = 39;
			this.pictureBoxRightBld.TabStop = false;
			this.pictureBoxRightBld.Click += new System.EventHandler(this.pictureBoxRightBld_Click);
			// 
			// pictureBoxInterProximalBld
			// 
			this.pictureBoxInterProximalBld.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxInterProximalBld.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBoxInterProximalBld.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pictureBoxInterProximalBld.Location = new System.Drawing.Point(180, 203);
			this.pictureBoxInterProximalBld.Name = "pictureBoxInterProximalBld";
			this.pictureBoxInterProximalBld.Image = ((System.Drawing.Image)(resources.GetObject("interproximalButton")));
			this.pictureBoxInterProximalBld.Size = new System.Drawing.Size(19, 24);
			this.pictureBoxInterProximalBld.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
			this.pictureBoxInterProximalBld.TabIndex = 40;
			this.pictureBoxInterProximalBld.TabStop = false;
			this.pictureBoxInterProximalBld.Click += new System.EventHandler(this.pictureBoxInterProximalBld_Click);
			// 
			// pictureBoxInterProximalSup
			// 
			this.pictureBoxInterProximalSup.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxInterProximalSup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBoxInterProximalSup.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.pictureBoxInterProximalSup.Location = new System.Drawing.Point(180, 236);
			this.pictureBoxInterProximalSup.Name = "pictureBoxInterProximalSup";
			this.pictureBoxInterProximalSup.Image = ((System.Drawing.Image)(resources.GetObject("interproximalButton")));
			this.pictureBoxInterProximalSup.Size = new System.Drawing.Size(19, 24);
			this.pictureBoxInterProximalSup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
			this.pictureBoxInterProximalSup.TabIndex = 41;
			this.pictureBoxInterProximalSup.TabStop = false;
			this.pictureBoxInterProximalSup.Click += new System.EventHandler(this.pictureBoxInterProximalSup_Click);
			// 
			// pictureBoxCenterBld
			// 
			this.pictureBoxCenterBld.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxCenterBld.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBoxCenterBld.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxCenterBld.Location = new System.Drawing.Point(96, 203);
			this.pictureBoxCenterBld.Name = "pictureBoxCenterBld";
			this.pictureBoxCenterBld.Size = new System.Drawing.Size(16, 24);
			this.pictureBoxCenterBld.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxCenterBld.TabIndex = 37;
			this.pictureBoxCenterBld.TabStop = false;
			this.pictureBoxCenterBld.Click += new System.EventHandler(this.pictureBoxCenterBld_Click);
			// 
			// pictureBoxLeftBld
			// 
			this.pictureBoxLeftBld.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxLeftBld.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBoxLeftBld.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxLeftBld.Location = new System.Drawing.Point(48, 203);
			this.pictureBoxLeftBld.Name = "pictureBoxLeftBld";
			this.pictureBoxLeftBld.Size = new System.Drawing.Size(16, 24);
			this.pictureBoxLeftBld.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxLeftBld.TabIndex = 36;
			this.pictureBoxLeftBld.TabStop = false;
			this.pictureBoxLeftBld.Click += new System.EventHandler(this.pictureBoxLeftBld_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Location = new System.Drawing.Point(16, 268);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(304, 8);
			this.groupBox3.TabIndex = 28;
			this.groupBox3.TabStop = false;
			// 
			// SupLabel
			// 
			this.SupLabel.Location = new System.Drawing.Point(8, 244);
			this.SupLabel.Name = "SupLabel";
			this.SupLabel.Size = new System.Drawing.Size(32, 16);
			this.SupLabel.TabIndex = 21;
			this.SupLabel.Text = "Sup:";
			// 
			// furcationGradeRightCombo
			// 
			this.furcationGradeRightCombo.Location = new System.Drawing.Point(128, 175);
			this.furcationGradeRightCombo.Name = "furcationGradeRightCombo";
			this.furcationGradeRightCombo.Size = new System.Drawing.Size(40, 21);
			this.furcationGradeRightCombo.TabIndex = 35;
			this.furcationGradeRightCombo.SelectionChangeCommitted += new System.EventHandler(this.furcationGradeRightCombo_SelectionChangeCommitted);
			this.furcationGradeRightCombo.SelectedIndexChanged += new System.EventHandler(this.furcationGradeRightCombo_SelectedIndexChanged);
			this.furcationGradeRightCombo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.furcationGradeComboBox_KeyPress);
			this.furcationGradeRightCombo.DropDownClosed += new System.EventHandler(this.FurcationGradeRightComboBox_DropDownClosed);
			this.furcationGradeRightCombo.DropDown += new System.EventHandler(this.AdjustWidthRightComboBox_DropDown);
			// 
			// furcationGradeCenterCombo
			// 
			this.furcationGradeCenterCombo.Location = new System.Drawing.Point(84, 175);
			this.furcationGradeCenterCombo.Name = "furcationGradeCenterCombo";
			this.furcationGradeCenterCombo.Size = new System.Drawing.Size(40, 21);
			this.furcationGradeCenterCombo.TabIndex = 34;
			this.furcationGradeCenterCombo.SelectionChangeCommitted += new System.EventHandler(this.furcationGradeCenterCombo_SelectionChangeCommitted);
			this.furcationGradeCenterCombo.SelectedIndexChanged += new System.EventHandler(this.furcationGradeCenterCombo_SelectedIndexChanged);
			this.furcationGradeCenterCombo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.furcationGradeComboBox_KeyPress);
			this.furcationGradeCenterCombo.DropDownClosed += new System.EventHandler(this.FurcationGradeCenterComboBox_DropDownClosed);
			this.furcationGradeCenterCombo.DropDown += new System.EventHandler(this.AdjustWidthCenterComboBox_DropDown);
			// 
			// furcationGradeLeftCombo
			// 
			this.furcationGradeLeftCombo.Location = new System.Drawing.Point(40, 175);
			this.furcationGradeLeftCombo.Name = "furcationGradeLeftCombo";
			this.furcationGradeLeftCombo.Size = new System.Drawing.Size(40, 21);
			this.furcationGradeLeftCombo.TabIndex = 33;
			this.furcationGradeLeftCombo.SelectionChangeCommitted += new System.EventHandler(this.furcationGradeLeftCombo_SelectionChangeCommitted);
			this.furcationGradeLeftCombo.SelectedIndexChanged += new System.EventHandler(this.furcationGradeLeftCombo_SelectedIndexChanged);
			this.furcationGradeLeftCombo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.furcationGradeComboBox_KeyPress);
			this.furcationGradeLeftCombo.DropDownClosed += new System.EventHandler(this.FurcationGradeLeftComboBox_DropDownClosed);
			this.furcationGradeLeftCombo.DropDown += new System.EventHandler(this.AdjustWidthLeftComboBox_DropDown);
			// 
			// MgjLabel
			// 
			this.MgjLabel.Location = new System.Drawing.Point(8, 150);
			this.MgjLabel.Name = "MgjLabel";
			this.MgjLabel.Size = new System.Drawing.Size(32, 16);
			this.MgjLabel.TabIndex = 5;
			this.MgjLabel.Text = "MGJ:";
			// 
			// GmLabel
			// 
			this.GmLabel.Location = new System.Drawing.Point(8, 102);
			this.GmLabel.Name = "GmLabel";
			this.GmLabel.Size = new System.Drawing.Size(32, 16);
			this.GmLabel.TabIndex = 4;
			this.GmLabel.Text = "GM:";
			// 
			// CalLabel
			// 
			this.CalLabel.Location = new System.Drawing.Point(8, 126);
			this.CalLabel.Name = "CalLabel";
			this.CalLabel.Size = new System.Drawing.Size(32, 16);
			this.CalLabel.TabIndex = 3;
			this.CalLabel.Text = "CAL:";
			// 
			// BldLabel
			// 
			this.BldLabel.Location = new System.Drawing.Point(8, 203);
			this.BldLabel.Name = "BldLabel";
			this.BldLabel.Size = new System.Drawing.Size(24, 17);
			this.BldLabel.TabIndex = 1;
			this.BldLabel.Text = "Bld:";
			// 
			// PdLabel
			// 
			this.PdLabel.Location = new System.Drawing.Point(8, 80);
			this.PdLabel.Name = "PdLabel";
			this.PdLabel.Size = new System.Drawing.Size(24, 16);
			this.PdLabel.TabIndex = 0;
			this.PdLabel.Text = "PD:";
			// 
			// textBoxLeftMGJ
			// 
			this.textBoxLeftMGJ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxLeftMGJ.Location = new System.Drawing.Point(40, 150);
			this.textBoxLeftMGJ.Name = "textBoxLeftMGJ";
			this.textBoxLeftMGJ.Size = new System.Drawing.Size(40, 20);
			this.textBoxLeftMGJ.TabIndex = 16;
			this.textBoxLeftMGJ.Text = "";
			this.textBoxLeftMGJ.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxLeftMGJ.Leave += new System.EventHandler(this.AnyTextBox_Leave);
			this.textBoxLeftMGJ.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxLeftMGJ_KeyUp);
			this.textBoxLeftMGJ.Enter += new System.EventHandler(this.AnyTextBox_Enter);
			// 
			// textBoxCenterMGJ
			// 
			this.textBoxCenterMGJ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxCenterMGJ.Location = new System.Drawing.Point(84, 150);
			this.textBoxCenterMGJ.Name = "textBoxCenterMGJ";
			this.textBoxCenterMGJ.Size = new System.Drawing.Size(40, 20);
			this.textBoxCenterMGJ.TabIndex = 17;
			this.textBoxCenterMGJ.Text = "";
			this.textBoxCenterMGJ.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxCenterMGJ.Leave += new System.EventHandler(this.AnyTextBox_Leave);
			this.textBoxCenterMGJ.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxCenterMGJ_KeyUp);
			this.textBoxCenterMGJ.Enter += new System.EventHandler(this.AnyTextBox_Enter);
			// 
			// textBoxRightPD
			// 
			this.textBoxRightPD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxRightPD.Location = new System.Drawing.Point(128, 78);
			this.textBoxRightPD.Name = "textBoxRightPD";
			this.textBoxRightPD.Size = new System.Drawing.Size(40, 20);
			this.textBoxRightPD.TabIndex = 9;
			this.textBoxRightPD.Text = "";
			this.textBoxRightPD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxRightPD.Leave += new System.EventHandler(this.AnyTextBox_Leave);
			this.textBoxRightPD.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxRightPD_KeyUp);
			this.textBoxRightPD.Enter += new System.EventHandler(this.AnyTextBox_Enter);
			// 
			// textBoxCenterCAL
			// 
			this.textBoxCenterCAL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxCenterCAL.Location = new System.Drawing.Point(84, 126);
			this.textBoxCenterCAL.Name = "textBoxCenterCAL";
			this.textBoxCenterCAL.Size = new System.Drawing.Size(40, 20);
			this.textBoxCenterCAL.TabIndex = 14;
			this.textBoxCenterCAL.Text = "";
			this.textBoxCenterCAL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxCenterCAL.Leave += new System.EventHandler(this.AnyTextBox_Leave);
			this.textBoxCenterCAL.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxCenterCAL_KeyUp);
			this.textBoxCenterCAL.Enter += new System.EventHandler(this.AnyTextBox_Enter);
			// 
			// textBoxLeftPD
			// 
			this.textBoxLeftPD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxLeftPD.Location = new System.Drawing.Point(40, 78);
			this.textBoxLeftPD.Name = "textBoxLeftPD";
			this.textBoxLeftPD.Size = new System.Drawing.Size(40, 20);
			this.textBoxLeftPD.TabIndex = 7;
			this.textBoxLeftPD.Text = "";
			this.textBoxLeftPD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxLeftPD.Leave += new System.EventHandler(this.AnyTextBox_Leave);
			this.textBoxLeftPD.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxLeftPD_KeyUp);
			this.textBoxLeftPD.Enter += new System.EventHandler(this.AnyTextBox_Enter);
			// 
			// textBoxLeftGM
			// 
			this.textBoxLeftGM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxLeftGM.Location = new System.Drawing.Point(40, 102);
			this.textBoxLeftGM.Name = "textBoxLeftGM";
			this.textBoxLeftGM.Size = new System.Drawing.Size(40, 20);
			this.textBoxLeftGM.TabIndex = 10;
			this.textBoxLeftGM.Text = "";
			this.textBoxLeftGM.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxLeftGM.Leave += new System.EventHandler(this.AnyTextBox_Leave);
			this.textBoxLeftGM.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxLeftGM_KeyUp);
			this.textBoxLeftGM.Enter += new System.EventHandler(this.AnyTextBox_Enter);
			// 
			// textBoxLeftCAL
			// 
			this.textBoxLeftCAL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxLeftCAL.Location = new System.Drawing.Point(40, 126);
			this.textBoxLeftCAL.Name = "textBoxLeftCAL";
			this.textBoxLeftCAL.Size = new System.Drawing.Size(40, 20);
			this.textBoxLeftCAL.TabIndex = 13;
			this.textBoxLeftCAL.Text = "";
			this.textBoxLeftCAL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxLeftCAL.Leave += new System.EventHandler(this.AnyTextBox_Leave);
			this.textBoxLeftCAL.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxLeftCAL_KeyUp);
			this.textBoxLeftCAL.Enter += new System.EventHandler(this.AnyTextBox_Enter);
			// 
			// textBoxCenterGM
			// 
			this.textBoxCenterGM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxCenterGM.Location = new System.Drawing.Point(84, 102);
			this.textBoxCenterGM.Name = "textBoxCenterGM";
			this.textBoxCenterGM.Size = new System.Drawing.Size(40, 20);
			this.textBoxCenterGM.TabIndex = 11;
			this.textBoxCenterGM.Text = "";
			this.textBoxCenterGM.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxCenterGM.Leave += new System.EventHandler(this.AnyTextBox_Leave);
			this.textBoxCenterGM.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxCenterGM_KeyUp);
			this.textBoxCenterGM.Enter += new System.EventHandler(this.AnyTextBox_Enter);
			// 
			// textBoxRightMGJ
			// 
			this.textBoxRightMGJ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxRightMGJ.Location = new System.Drawing.Point(128, 150);
			this.textBoxRightMGJ.Name = "textBoxRightMGJ";
			this.textBoxRightMGJ.Size = new System.Drawing.Size(40, 20);
			this.textBoxRightMGJ.TabIndex = 18;
			this.textBoxRightMGJ.Text = "";
			this.textBoxRightMGJ.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxRightMGJ.Leave += new System.EventHandler(this.AnyTextBox_Leave);
			this.textBoxRightMGJ.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxRightMGJ_KeyUp);
			this.textBoxRightMGJ.Enter += new System.EventHandler(this.AnyTextBox_Enter);
			// 
			// textBoxRightCAL
			// 
			this.textBoxRightCAL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxRightCAL.Location = new System.Drawing.Point(128, 126);
			this.textBoxRightCAL.Name = "textBoxRightCAL";
			this.textBoxRightCAL.Size = new System.Drawing.Size(40, 20);
			this.textBoxRightCAL.TabIndex = 15;
			this.textBoxRightCAL.Text = "";
			this.textBoxRightCAL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxRightCAL.Leave += new System.EventHandler(this.AnyTextBox_Leave);
			this.textBoxRightCAL.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxRightCAL_KeyUp);
			this.textBoxRightCAL.Enter += new System.EventHandler(this.AnyTextBox_Enter);
			// 
			// textBoxCenterPD
			// 
			this.textBoxCenterPD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxCenterPD.Location = new System.Drawing.Point(84, 78);
			this.textBoxCenterPD.Name = "textBoxCenterPD";
			this.textBoxCenterPD.Size = new System.Drawing.Size(40, 20);
			this.textBoxCenterPD.TabIndex = 8;
			this.textBoxCenterPD.Text = "";
			this.textBoxCenterPD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxCenterPD.Leave += new System.EventHandler(this.AnyTextBox_Leave);
			this.textBoxCenterPD.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxCenterPD_KeyUp);
			this.textBoxCenterPD.Enter += new System.EventHandler(this.AnyTextBox_Enter);
			// 
			// textBoxRightGM
			// 
			this.textBoxRightGM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxRightGM.Location = new System.Drawing.Point(128, 102);
			this.textBoxRightGM.Name = "textBoxRightGM";
			this.textBoxRightGM.Size = new System.Drawing.Size(40, 20);
			this.textBoxRightGM.TabIndex = 12;
			this.textBoxRightGM.Text = "";
			this.textBoxRightGM.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxRightGM.Leave += new System.EventHandler(this.AnyTextBox_Leave);
			this.textBoxRightGM.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxRightGM_KeyUp);
			this.textBoxRightGM.Enter += new System.EventHandler(this.AnyTextBox_Enter);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label18);
			this.panel3.Controls.Add(this.radioButtonBonelossNone);
			this.panel3.Controls.Add(this.radioButtonBonelossMild);
			this.panel3.Controls.Add(this.radioButtonBonelossModerate);
			this.panel3.Controls.Add(this.radioButtonBonelossSevere);
			this.panel3.Location = new System.Drawing.Point(8, 334);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(314, 21);
			this.panel3.TabIndex = 76;
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(8, 4);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(62, 12);
			this.label18.TabIndex = 32;
			this.label18.Text = "Bone Loss:";
			// 
			// radioButtonBonelossNone
			// 
			this.radioButtonBonelossNone.Location = new System.Drawing.Point(72, 4);
			this.radioButtonBonelossNone.Name = "radioButtonBonelossNone";
			this.radioButtonBonelossNone.Size = new System.Drawing.Size(51, 16);
			this.radioButtonBonelossNone.TabIndex = 51;
			this.radioButtonBonelossNone.Text = "None";
			this.radioButtonBonelossNone.Click += new System.EventHandler(this.radioButton_Click);
			this.radioButtonBonelossNone.CheckedChanged += new System.EventHandler(this.radioButtonBoneloss_CheckedChanged);
			// 
			// radioButtonBonelossMild
			// 
			this.radioButtonBonelossMild.Location = new System.Drawing.Point(125, 4);
			this.radioButtonBonelossMild.Name = "radioButtonBonelossMild";
			this.radioButtonBonelossMild.Size = new System.Drawing.Size(44, 16);
			this.radioButtonBonelossMild.TabIndex = 54;
			this.radioButtonBonelossMild.Text = "Mild";
			this.radioButtonBonelossMild.Click += new System.EventHandler(this.radioButton_Click);
			this.radioButtonBonelossMild.CheckedChanged += new System.EventHandler(this.radioButtonBoneloss_CheckedChanged);
			// 
			// radioButtonBonelossModerate
			// 
			this.radioButtonBonelossModerate.Location = new System.Drawing.Point(177, 4);
			this.radioButtonBonelossModerate.Name = "radioButtonBonelossModerate";
			this.radioButtonBonelossModerate.Size = new System.Drawing.Size(70, 16);
			this.radioButtonBonelossModerate.TabIndex = 55;
			this.radioButtonBonelossModerate.Text = "Moderate";
			this.radioButtonBonelossModerate.Click += new System.EventHandler(this.radioButton_Click);
			this.radioButtonBonelossModerate.CheckedChanged += new System.EventHandler(this.radioButtonBoneloss_CheckedChanged);
			// 
			// radioButtonBonelossSevere
			// 
			this.radioButtonBonelossSevere.Location = new System.Drawing.Point(253, 4);
			this.radioButtonBonelossSevere.Name = "radioButtonBonelossSevere";
			this.radioButtonBonelossSevere.Size = new System.Drawing.Size(59, 16);
			this.radioButtonBonelossSevere.TabIndex = 56;
			this.radioButtonBonelossSevere.Text = "Severe";
			this.radioButtonBonelossSevere.Click += new System.EventHandler(this.radioButton_Click);
			this.radioButtonBonelossSevere.CheckedChanged += new System.EventHandler(this.radioButtonBoneloss_CheckedChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.PlaqueLabel);
			this.panel2.Controls.Add(this.radioButtonPlaqueNone);
			this.panel2.Controls.Add(this.radioButtonPlaqueLight);
			this.panel2.Controls.Add(this.radioButtonPlaqueModerate);
			this.panel2.Controls.Add(this.radioButtonPlaqueHeavy);
			this.panel2.Location = new System.Drawing.Point(8, 308);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(312, 21);
			this.panel2.TabIndex = 75;
			// 
			// PlaqueLabel
			// 
			this.PlaqueLabel.Location = new System.Drawing.Point(8, 4);
			this.PlaqueLabel.Name = "PlaqueLabel";
			this.PlaqueLabel.Size = new System.Drawing.Size(48, 12);
			this.PlaqueLabel.TabIndex = 31;
			this.PlaqueLabel.Text = "Plaque:";
			// 
			// radioButtonPlaqueNone
			// 
			this.radioButtonPlaqueNone.Location = new System.Drawing.Point(72, 4);
			this.radioButtonPlaqueNone.Name = "radioButtonPlaqueNone";
			this.radioButtonPlaqueNone.Size = new System.Drawing.Size(51, 16);
			this.radioButtonPlaqueNone.TabIndex = 49;
			this.radioButtonPlaqueNone.Text = "None";
			this.radioButtonPlaqueNone.Click += new System.EventHandler(this.radioButton_Click);
			this.radioButtonPlaqueNone.CheckedChanged += new System.EventHandler(this.radioButtonPlaque_CheckedChanged);
			// 
			// radioButtonPlaqueLight
			// 
			this.radioButtonPlaqueLight.Location = new System.Drawing.Point(125, 4);
			this.radioButtonPlaqueLight.Name = "radioButtonPlaqueLight";
			this.radioButtonPlaqueLight.Size = new System.Drawing.Size(48, 16);
			this.radioButtonPlaqueLight.TabIndex = 50;
			this.radioButtonPlaqueLight.Text = "Light";
			this.radioButtonPlaqueLight.Click += new System.EventHandler(this.radioButton_Click);
			this.radioButtonPlaqueLight.CheckedChanged += new System.EventHandler(this.radioButtonPlaque_CheckedChanged);
			// 
			// radioButtonPlaqueModerate
			// 
			this.radioButtonPlaqueModerate.Location = new System.Drawing.Point(177, 4);
			this.radioButtonPlaqueModerate.Name = "radioButtonPlaqueModerate";
			this.radioButtonPlaqueModerate.Size = new System.Drawing.Size(70, 16);
			this.radioButtonPlaqueModerate.TabIndex = 51;
			this.radioButtonPlaqueModerate.Text = "Moderate";
			this.radioButtonPlaqueModerate.Click += new System.EventHandler(this.radioButton_Click);
			this.radioButtonPlaqueModerate.CheckedChanged += new System.EventHandler(this.radioButtonPlaque_CheckedChanged);
			// 
			// radioButtonPlaqueHeavy
			// 
			this.radioButtonPlaqueHeavy.Location = new System.Drawing.Point(253, 4);
			this.radioButtonPlaqueHeavy.Name = "radioButtonPlaqueHeavy";
			this.radioButtonPlaqueHeavy.Size = new System.Drawing.Size(56, 16);
			this.radioButtonPlaqueHeavy.TabIndex = 52;
			this.radioButtonPlaqueHeavy.Text = "Heavy";
			this.radioButtonPlaqueHeavy.Click += new System.EventHandler(this.radioButton_Click);
			this.radioButtonPlaqueHeavy.CheckedChanged += new System.EventHandler(this.radioButtonPlaque_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.MobilityLabel);
			this.panel1.Controls.Add(this.radioButtonMobility0);
			this.panel1.Controls.Add(this.radioButtonMobility1);
			this.panel1.Controls.Add(this.radioButtonMobility2);
			this.panel1.Controls.Add(this.radioButtonMobility3);
			this.panel1.Controls.Add(this.radioButtonMobility4);
			this.panel1.Location = new System.Drawing.Point(8, 282);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(304, 21);
			this.panel1.TabIndex = 53;
			// 
			// MobilityLabel
			// 
			this.MobilityLabel.Location = new System.Drawing.Point(8, 4);
			this.MobilityLabel.Name = "MobilityLabel";
			this.MobilityLabel.Size = new System.Drawing.Size(48, 14);
			this.MobilityLabel.TabIndex = 30;
			this.MobilityLabel.Text = "Mobility:";
			// 
			// radioButtonMobility0
			// 
			this.radioButtonMobility0.Location = new System.Drawing.Point(72, 4);
			this.radioButtonMobility0.Name = "radioButtonMobility0";
			this.radioButtonMobility0.Size = new System.Drawing.Size(32, 16);
			this.radioButtonMobility0.TabIndex = 44;
			this.radioButtonMobility0.Text = "0";
			this.radioButtonMobility0.Click += new System.EventHandler(this.radioButton_Click);
			this.radioButtonMobility0.CheckedChanged += new System.EventHandler(this.radioButtonMobility_CheckedChanged);
			// 
			// radioButtonMobility1
			// 
			this.radioButtonMobility1.Location = new System.Drawing.Point(112, 4);
			this.radioButtonMobility1.Name = "radioButtonMobility1";
			this.radioButtonMobility1.Size = new System.Drawing.Size(32, 16);
			this.radioButtonMobility1.TabIndex = 45;
			this.radioButtonMobility1.Text = "1";
			this.radioButtonMobility1.Click += new System.EventHandler(this.radioButton_Click);
			this.radioButtonMobility1.CheckedChanged += new System.EventHandler(this.radioButtonMobility_CheckedChanged);
			// 
			// radioButtonMobility2
			// 
			this.radioButtonMobility2.Location = new System.Drawing.Point(152, 4);
			this.radioButtonMobility2.Name = "radioButtonMobility2";
			this.radioButtonMobility2.Size = new System.Drawing.Size(32, 16);
			this.radioButtonMobility2.TabIndex = 46;
			this.radioButtonMobility2.Text = "2";
			this.radioButtonMobility2.Click += new System.EventHandler(this.radioButton_Click);
			this.radioButtonMobility2.CheckedChanged += new System.EventHandler(this.radioButtonMobility_CheckedChanged);
			// 
			// radioButtonMobility3
			// 
			this.radioButtonMobility3.Location = new System.Drawing.Point(192, 4);
			this.radioButtonMobility3.Name = "radioButtonMobility3";
			this.radioButtonMobility3.Size = new System.Drawing.Size(32, 16);
			this.radioButtonMobility3.TabIndex = 47;
			this.radioButtonMobility3.Text = "3";
			this.radioButtonMobility3.Click += new System.EventHandler(this.radioButton_Click);
			this.radioButtonMobility3.CheckedChanged += new System.EventHandler(this.radioButtonMobility_CheckedChanged);
			// 
			// radioButtonMobility4
			// 
			this.radioButtonMobility4.Location = new System.Drawing.Point(232, 4);
			this.radioButtonMobility4.Name = "radioButtonMobility4";
			this.radioButtonMobility4.Size = new System.Drawing.Size(40, 16);
			this.radioButtonMobility4.TabIndex = 48;
			this.radioButtonMobility4.Text = "4";
			this.radioButtonMobility4.Click += new System.EventHandler(this.radioButton_Click);
			this.radioButtonMobility4.CheckedChanged += new System.EventHandler(this.radioButtonMobility_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ResumeBtn);
			this.groupBox1.Controls.Add(this.PrevBtn);
			this.groupBox1.Controls.Add(this.NextBtn);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.CurrentText);
			this.groupBox1.Controls.Add(this.ultraButtonNavigateDown);
			this.groupBox1.Controls.Add(this.ultraButtonPreviousTooth);
			this.groupBox1.Controls.Add(this.ultraButtonNavigateLeft);
			this.groupBox1.Controls.Add(this.ultraButtonNavigateUp);
			this.groupBox1.Controls.Add(this.ultraButtonNavigateRight);
			this.groupBox1.Controls.Add(this.ultraButtonNextTooth);
			this.groupBox1.Location = new System.Drawing.Point(5, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(336, 120);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "&Perio Navigation";
			// 
			// ResumeBtn
			// 
			this.ResumeBtn.Location = new System.Drawing.Point(150, 83);
			this.ResumeBtn.Name = "ResumeBtn";
			this.ResumeBtn.Size = new System.Drawing.Size(176, 23);
			this.ResumeBtn.TabIndex = 4;
			this.ResumeBtn.Text = "Resume:";
			this.ResumeBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
			this.ResumeBtn.Click += new System.EventHandler(this.ResumeBtn_Click);
			// 
			// PrevBtn
			// 
			this.PrevBtn.Location = new System.Drawing.Point(150, 58);
			this.PrevBtn.Name = "PrevBtn";
			this.PrevBtn.Size = new System.Drawing.Size(176, 23);
			this.PrevBtn.TabIndex = 3;
			this.PrevBtn.Text = "Prev:";
			this.PrevBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
			this.PrevBtn.Click += new System.EventHandler(this.PrevBtn_Click);
			// 
			// NextBtn
			// 
			this.NextBtn.Location = new System.Drawing.Point(150, 33);
			this.NextBtn.Name = "NextBtn";
			this.NextBtn.Size = new System.Drawing.Size(176, 23);
			this.NextBtn.TabIndex = 2;
			this.NextBtn.Text = "Next:";
			this.NextBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
			this.NextBtn.Click += new System.EventHandler(this.NextBtn_Click);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(157, 17);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "Current:";
			// 
			// CurrentText
			// 
			this.CurrentText.Location = new System.Drawing.Point(210, 17);
			this.CurrentText.Name = "CurrentText";
			this.CurrentText.Size = new System.Drawing.Size(108, 16);
			this.CurrentText.TabIndex = 1;
			// 
			// ultraButtonNavigateDown
			// 
			this.ultraButtonNavigateDown.Image = ((System.Drawing.Image)(resources.GetObject("ultraButtonNavigateDown.Image")));
			this.ultraButtonNavigateDown.Location = new System.Drawing.Point(48, 62);
			this.ultraButtonNavigateDown.Name = "ultraButtonNavigateDown";
			this.ultraButtonNavigateDown.Size = new System.Drawing.Size(32, 32);
			this.ultraButtonNavigateDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ultraButtonNavigateDown.TabIndex = 4;
			this.ultraButtonNavigateDown.TabStop = false;
			this.ultraButtonNavigateDown.MouseLeave += new System.EventHandler(this.ultraButtonNavigateDown_MouseLeave);
			this.ultraButtonNavigateDown.Click += new System.EventHandler(this.DownArrowButton_Click);
			this.ultraButtonNavigateDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraButtonNavigateDown_MouseDown);
			this.ultraButtonNavigateDown.MouseHover += new System.EventHandler(this.ultraButtonNavigateDown_MouseHover);
			this.ultraButtonNavigateDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ultraButtonNavigateDown_MouseUp);
			// 
			// ultraButtonPreviousTooth
			// 
			this.ultraButtonPreviousTooth.Image = ((System.Drawing.Image)(resources.GetObject("ultraButtonPreviousTooth.Image")));
			this.ultraButtonPreviousTooth.Location = new System.Drawing.Point(11, 24);
			this.ultraButtonPreviousTooth.Name = "ultraButtonPreviousTooth";
			this.ultraButtonPreviousTooth.Size = new System.Drawing.Size(32, 32);
			this.ultraButtonPreviousTooth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ultraButtonPreviousTooth.TabIndex = 0;
			this.ultraButtonPreviousTooth.TabStop = false;
			this.ultraButtonPreviousTooth.MouseLeave += new System.EventHandler(this.ultraButtonPreviousTooth_MouseLeave);
			this.ultraButtonPreviousTooth.Click += new System.EventHandler(this.ultraButtonPreviousTooth_Click);
			this.ultraButtonPreviousTooth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraButtonPreviousTooth_MouseDown);
			this.ultraButtonPreviousTooth.MouseHover += new System.EventHandler(this.ultraButtonPreviousTooth_MouseHover);
			this.ultraButtonPreviousTooth.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ultraButtonPreviousTooth_MouseUp);
			// 
			// ultraButtonNavigateLeft
			// 
			this.ultraButtonNavigateLeft.Image = ((System.Drawing.Image)(resources.GetObject("ultraButtonNavigateLeft.Image")));
			this.ultraButtonNavigateLeft.Location = new System.Drawing.Point(11, 62);
			this.ultraButtonNavigateLeft.Name = "ultraButtonNavigateLeft";
			this.ultraButtonNavigateLeft.Size = new System.Drawing.Size(32, 32);
			this.ultraButtonNavigateLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ultraButtonNavigateLeft.TabIndex = 1;
			this.ultraButtonNavigateLeft.TabStop = false;
			this.ultraButtonNavigateLeft.MouseLeave += new System.EventHandler(this.ultraButtonNavigateLeft_MouseLeave);
			this.ultraButtonNavigateLeft.Click += new System.EventHandler(this.LeftArrowButton_Click);
			this.ultraButtonNavigateLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraButtonNavigateLeft_MouseDown);
			this.ultraButtonNavigateLeft.MouseHover += new System.EventHandler(this.ultraButtonNavigateLeft_MouseHover);
			this.ultraButtonNavigateLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ultraButtonNavigateLeft_MouseUp);
			// 
			// ultraButtonNavigateUp
			// 
			this.ultraButtonNavigateUp.Image = ((System.Drawing.Image)(resources.GetObject("ultraButtonNavigateUp.Image")));
			this.ultraButtonNavigateUp.Location = new System.Drawing.Point(48, 24);
			this.ultraButtonNavigateUp.Name = "ultraButtonNavigateUp";
			this.ultraButtonNavigateUp.Size = new System.Drawing.Size(32, 32);
			this.ultraButtonNavigateUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ultraButtonNavigateUp.TabIndex = 3;
			this.ultraButtonNavigateUp.TabStop = false;
			this.ultraButtonNavigateUp.MouseLeave += new System.EventHandler(this.ultraButtonNavigateUp_MouseLeave);
			this.ultraButtonNavigateUp.Click += new System.EventHandler(this.UpArrowButton_Click);
			this.ultraButtonNavigateUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraButtonNavigateUp_MouseDown);
			this.ultraButtonNavigateUp.MouseHover += new System.EventHandler(this.ultraButtonNavigateUp_MouseHover);
			this.ultraButtonNavigateUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ultraButtonNavigateUp_MouseUp);
			// 
			// ultraButtonNavigateRight
			// 
			this.ultraButtonNavigateRight.Image = ((System.Drawing.Image)(resources.GetObject("ultraButtonNavigateRight.Image")));
			this.ultraButtonNavigateRight.Location = new System.Drawing.Point(86, 62);
			this.ultraButtonNavigateRight.Name = "ultraButtonNavigateRight";
			this.ultraButtonNavigateRight.Size = new System.Drawing.Size(32, 32);
			this.ultraButtonNavigateRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ultraButtonNavigateRight.TabIndex = 2;
			this.ultraButtonNavigateRight.TabStop = false;
			this.ultraButtonNavigateRight.MouseLeave += new System.EventHandler(this.ultraButtonNavigateRight_MouseLeave);
			this.ultraButtonNavigateRight.Click += new System.EventHandler(this.RightArrowButton_Click);
			this.ultraButtonNavigateRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraButtonNavigateRight_MouseDown);
			this.ultraButtonNavigateRight.MouseHover += new System.EventHandler(this.ultraButtonNavigateRight_MouseHover);
			this.ultraButtonNavigateRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ultraButtonNavigateRight_MouseUp);
			// 
			// ultraButtonNextTooth
			// 
			this.ultraButtonNextTooth.Image = ((System.Drawing.Image)(resources.GetObject("ultraButtonNextTooth.Image")));
			this.ultraButtonNextTooth.Location = new System.Drawing.Point(86, 24);
			this.ultraButtonNextTooth.Name = "ultraButtonNextTooth";
			this.ultraButtonNextTooth.Size = new System.Drawing.Size(32, 32);
			this.ultraButtonNextTooth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ultraButtonNextTooth.TabIndex = 5;
			this.ultraButtonNextTooth.TabStop = false;
			this.ultraButtonNextTooth.MouseLeave += new System.EventHandler(this.ultraButtonNextTooth_MouseLeave);
			this.ultraButtonNextTooth.Click += new System.EventHandler(this.ultraButtonNextTooth_Click);
			this.ultraButtonNextTooth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraButtonNextTooth_MouseDown);
			this.ultraButtonNextTooth.MouseHover += new System.EventHandler(this.ultraButtonNextTooth_MouseHover);
			this.ultraButtonNextTooth.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ultraButtonNextTooth_MouseUp);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// DataPaneView
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Name = "DataPaneView";
			this.Size = new System.Drawing.Size(344, 503);
			this.Enter += new System.EventHandler(this.DataPaneView_Enter);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRightSup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCenterSup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeftSup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxRightBld)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxInterProximalBld)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxInterProximalSup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCenterBld)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeftBld)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraButtonNavigateDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraButtonPreviousTooth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraButtonNavigateLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraButtonNavigateUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraButtonNavigateRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraButtonNextTooth)).EndInit();
			this.ResumeLayout(false);
			_toolTip = new System.Windows.Forms.ToolTip();

		}
		#endregion

		/// <summary>
		/// Activates the tool tips of the interproximal buttons.
		/// </summary>
		public void SetToolTips()
		{
			// The tool tip exists from construction on, but the two interproximal pictures show no
			// hint until some caller runs this method.
			_toolTip.Active = true;
			_toolTip.SetToolTip(pictureBoxInterProximalBld, "Interproximal Bleeding");
			_toolTip.SetToolTip(pictureBoxInterProximalSup, "Interproximal Suppuration");
		}

		#region IPerioPaneNavigation Methods 
		/// <summary>
		/// Each call adds another PositionChanged handler without removing one. Injecting twice
		/// therefore runs Navigator_PositionChanged twice for each move.
		/// </summary>
		public void InjectNavigator(IMainNavigator navigator)
		{
			_navigator = navigator;
			_navigator.PositionChanged += new SomethingChanged(Navigator_PositionChanged);
		}

		/// <summary>
		/// Passing null stores null and attaches nothing. The preference-driven colouring then
		/// falls back as described at _VPProvider.
		/// </summary>
		public void InjectVisualPreferenceProvider(IVisualPreferencesProvider vpp)
		{
			_VPProvider = vpp;
			if(null != _VPProvider)
			{
				// Removing the handler before adding it leaves exactly one subscription when the
				// same provider is injected again.
				_VPProvider.VisualPreferenceChanged -= new VisualPreferenceChangedEventHandler(VisualPreferencesProvider_VisualPreferenceChanged);
			}
			if(null != vpp)
			{
				vpp.VisualPreferenceChanged += new VisualPreferenceChangedEventHandler(VisualPreferencesProvider_VisualPreferenceChanged);
			}
			
		}

		private void Navigator_PositionChanged()
		{
				// The caches are refreshed before the state switch, and the switch compares
				// against _currentToothPosition. As a result, in state one a tooth change is
				// detected against the new tooth, not the old one.
				_currentToothPosition = _navigator.CurrentToothPosition;
				_currentToothSide	  = _navigator.CurrentToothSide;  
				_currentLaterality    = _navigator.CurrentPosition.Laterality;
				_currentCursorPosition= _navigator.CurrentPosition;

				// this is the state that was active during the previous coordinate change.
				DataPaneView.DisplayState preState = dspState;

				// This switch decides which site the pane shows (_dpCursorposition) relative to
				// the navigator. In state zero the first call only records the position. The state
				// moves to one once the tooth or the laterality differs from what was recorded.
				switch(dspState)
				{
					case DisplayState.zero:
						if(_dpCursorposition == null)
						{
							_dpCursorposition = _navigator.CurrentPosition;
						}
						else if(_dpCursorposition.ToothPosition != _navigator.CurrentToothPosition
							 || _dpCursorposition.Laterality != _navigator.CurrentPosition.Laterality)
						{
							dspState = DisplayState.one;
							_dpCursorposition = _navigator.CurrentPosition;
						}
						break;
					// In state one, leaving the resume location takes priority and gives four.
					// Otherwise a side change gives three and a tooth change gives two. In those
					// two cases the displayed site follows the navigator only when the letters
					// trail, so the pane keeps showing the earlier site.
					case DisplayState.one:
						// Location values come back from the navigator as strings. In C#, string
						// != compares content, so two equal strings built separately still count
						// as the same location.
						if(_navigator.ResumeLocation() != _navigator.CurrentLocation())
						{
							dspState = DisplayState.four;
							_dpCursorposition = _navigator.CurrentPosition;
						}
						else if(_dpCursorposition.Side != _navigator.CurrentPosition.Side)
						{
							dspState = DisplayState.three;
							if(_navigator.CurrentPosition.LettersTrail)
							{
								_dpCursorposition = _navigator.CurrentPosition;
							}
						}
						else if(_dpCursorposition.ToothPosition != _currentToothPosition)
						{
							dspState = DisplayState.two;
							if(_navigator.CurrentPosition.LettersTrail)
							{
								_dpCursorposition = _navigator.CurrentPosition; 
							}

						}
						else
						{
							// Nothing about the side or the tooth changed, so only the measurement
							// or laterality moved. The displayed site follows the navigator and
							// the state stays one.
							_dpCursorposition = _navigator.CurrentPosition;
						}
						break;
					// States two and three last for one position change only. The next change
					// returns to one when at the resume location and goes to four anywhere else;
					// both branches catch the displayed site up.
					case DisplayState.two:
						if(_navigator.ResumeLocation() != _navigator.CurrentLocation())
						{
							dspState = DisplayState.four;
							_dpCursorposition = _navigator.CurrentPosition;
						}
						else
						{
							dspState = DisplayState.one;
							_dpCursorposition = _navigator.CurrentPosition;
						}
						break;
					case DisplayState.three:
						if(_navigator.ResumeLocation() != _navigator.CurrentLocation())
						{
							dspState = DisplayState.four;
							_dpCursorposition = _navigator.CurrentPosition;
						}
						else
						{
							dspState = DisplayState.one;
							_dpCursorposition = _navigator.CurrentPosition;
						}
						break;
					// State four follows the navigator on every change. It falls back to one as
					// soon as the current location equals the resume location again.
					case DisplayState.four:
						if(_navigator.ResumeLocation() == _navigator.CurrentLocation())
						{
							dspState = DisplayState.one;
						}
						_dpCursorposition = _navigator.CurrentPosition;

						break;
				}

				// A beep plays on every change that lands in two, three or four, and once more on
				// the change that returns from four to one. Staying in zero or one is silent.
				if(_navigator.PlayBeep)
				{
					if((dspState != DisplayState.zero && dspState != DisplayState.one)
						|| (dspState == DisplayState.one && preState == DisplayState.four))
					{
						System.Media.SystemSounds.Asterisk.Play();
					}
				}

			// InjectDataSource must have run before the navigator raises PositionChanged. When
			// this throws, the state machine above has already advanced.
			if(_dataSource == null)
			{
				throw new Exception("Data Source not Initialized");
			}

			// The radio and combo handlers are detached here. Any control refresh set off by
			// SetCurrentToothSide therefore cannot be taken as a user edit, so moving to another
			// tooth writes no value and saves no undo entry. This call must stay paired with
			// ReConnectRadioEvents.
			ShortCircuitRadioEvents();
			// The data source receives the displayed site, not the navigator's position. In state
			// zero on the first call these are the same object. If the source raises
			// ToothInformationChanged from this call, the refresh runs while the radio and combo
			// handlers are detached.
			_dataSource.SetCurrentToothSide(_dpCursorposition);

			// If SetCurrentToothSide throws, this line is not reached and the radio and combo
			// handlers stay detached until the next successful position change.
			ReConnectRadioEvents();

			// The Mesial/Distal captions follow the navigator's tooth, while the data follows
			// _dpCursorposition. In states two and three these can be different teeth.
			changePositionlabels();

			// Highlighting runs last, so it sees the new dspState and the new _dpCursorposition.
			SetTextBoxBackground();
		}

		/// <summary>
		/// The four arrow handlers only forward to the navigator. Their visible effect arrives
		/// later, through PositionChanged and the data source's refresh.
		/// </summary>
		public void UpArrowButton_Click(object sender, EventArgs e)
		{
			_navigator.NavigateUp();
		}

		public void DownArrowButton_Click(object sender, EventArgs e)
		{
			_navigator.NavigateDown();
		}

		public void LeftArrowButton_Click(object sender, EventArgs e)
		{
			_navigator.NavigateLeft(); 
		}

		public void RightArrowButton_Click(object sender, EventArgs e)
		{
			_navigator.NavigateRight(); 
		}
		#endregion


		#region Radio Event Controlling


		/// <summary>
		/// Removing a delegate that is not attached has no effect, but ReConnectRadioEvents always
		/// adds. Two reconnects with no detach in between would attach each handler twice.
		/// KeyPress, Click and SelectionChangeCommitted stay attached throughout.
		/// </summary>
		private void ShortCircuitRadioEvents()
		{
			this.radioButtonBonelossNone.CheckedChanged -= new System.EventHandler(this.radioButtonBoneloss_CheckedChanged);
			this.radioButtonBonelossMild.CheckedChanged -= new System.EventHandler(this.radioButtonBoneloss_CheckedChanged);
			this.radioButtonBonelossModerate.CheckedChanged -= new System.EventHandler(this.radioButtonBoneloss_CheckedChanged);
			this.radioButtonBonelossSevere.CheckedChanged -= new System.EventHandler(this.radioButtonBoneloss_CheckedChanged);
			this.radioButtonPlaqueNone.CheckedChanged -= new System.EventHandler(this.radioButtonPlaque_CheckedChanged);
			this.radioButtonPlaqueLight.CheckedChanged -= new System.EventHandler(this.radioButtonPlaque_CheckedChanged);
			this.radioButtonPlaqueModerate.CheckedChanged -= new System.EventHandler(this.radioButtonPlaque_CheckedChanged);
			this.radioButtonPlaqueHeavy.CheckedChanged -= new System.EventHandler(this.radioButtonPlaque_CheckedChanged);
			this.radioButtonMobility0.CheckedChanged -= new System.EventHandler(this.radioButtonMobility_CheckedChanged);
			this.radioButtonMobility1.CheckedChanged -= new System.EventHandler(this.radioButtonMobility_CheckedChanged);
			this.radioButtonMobility2.CheckedChanged -= new System.EventHandler(this.radioButtonMobility_CheckedChanged);
			this.radioButtonMobility3.CheckedChanged -= new System.EventHandler(this.radioButtonMobility_CheckedChanged);
			this.radioButtonMobility4.CheckedChanged -= new System.EventHandler(this.radioButtonMobility_CheckedChanged);
			this.furcationGradeLeftCombo.SelectedIndexChanged -= new System.EventHandler(this.furcationGradeLeftCombo_SelectedIndexChanged);
			this.furcationGradeCenterCombo.SelectedIndexChanged -= new System.EventHandler(this.furcationGradeCenterCombo_SelectedIndexChanged);
			this.furcationGradeRightCombo.SelectedIndexChanged -= new System.EventHandler(this.furcationGradeRightCombo_SelectedIndexChanged);
		}

		/// <summary>
		/// Mirrors ShortCircuitRadioEvents handler for handler. The sixteen lines must match that
		/// method exactly, or a handler ends up missing or doubled.
		/// </summary>
		private void ReConnectRadioEvents()
		{
			this.radioButtonBonelossNone.CheckedChanged += new System.EventHandler(this.radioButtonBoneloss_CheckedChanged);
			this.radioButtonBonelossMild.CheckedChanged += new System.EventHandler(this.radioButtonBoneloss_CheckedChanged);
			this.radioButtonBonelossModerate.CheckedChanged += new System.EventHandler(this.radioButtonBoneloss_CheckedChanged);
			this.radioButtonBonelossSevere.CheckedChanged += new System.EventHandler(this.radioButtonBoneloss_CheckedChanged);
			this.radioButtonPlaqueNone.CheckedChanged += new System.EventHandler(this.radioButtonPlaque_CheckedChanged);
			this.radioButtonPlaqueLight.CheckedChanged += new System.EventHandler(this.radioButtonPlaque_CheckedChanged);
			this.radioButtonPlaqueModerate.CheckedChanged += new System.EventHandler(this.radioButtonPlaque_CheckedChanged);
			this.radioButtonPlaqueHeavy.CheckedChanged += new System.EventHandler(this.radioButtonPlaque_CheckedChanged);
			this.radioButtonMobility0.CheckedChanged += new System.EventHandler(this.radioButtonMobility_CheckedChanged);
			this.radioButtonMobility1.CheckedChanged += new System.EventHandler(this.radioButtonMobility_CheckedChanged);
			this.radioButtonMobility2.CheckedChanged += new System.EventHandler(this.radioButtonMobility_CheckedChanged);
			this.radioButtonMobility3.CheckedChanged += new System.EventHandler(this.radioButtonMobility_CheckedChanged);
			this.radioButtonMobility4.CheckedChanged += new System.EventHandler(this.radioButtonMobility_CheckedChanged);
			this.furcationGradeLeftCombo.SelectedIndexChanged += new System.EventHandler(this.furcationGradeLeftCombo_SelectedIndexChanged);
			this.furcationGradeCenterCombo.SelectedIndexChanged += new System.EventHandler(this.furcationGradeCenterCombo_SelectedIndexChanged);
			this.furcationGradeRightCombo.SelectedIndexChanged += new System.EventHandler(this.furcationGradeRightCombo_SelectedIndexChanged);
		}
		#endregion


		/// <summary>
		/// The three combo handlers share this method. It writes to the tooth and side of
		/// _dpCursorposition, and the laterality comes from whichever combo fired, not from the
		/// navigator.
		/// </summary>
		private void furcationComboSelectedIndexChanged(ComboBox combo, Laterality laterality)
		{
			if(null == combo)
				throw new Exception("Why is combo null?");
			// SelectedItem is null at index -1. UpdateFurcation and the item swaps in the
			// drop-down handlers produce that index, and returning here keeps those moments from
			// writing a grade.
			if(null == combo.SelectedItem)
				return;

			// Only the first two characters decide the grade, so the short list ("F2:") and the
			// long list ("F2:Penetrates…") map the same way. Any other prefix, such as "(n" from
			// "(none)", matches no case and leaves grade 0.
			string selectedText = combo.SelectedItem.ToString().Substring(0,2);
			int newGrade =0;
			switch(selectedText)
			{
				case "F0":
					newGrade = 0;
					break;
				case "F1":
					newGrade = 1;
					break;
				case "F2":
					newGrade = 2;
					break;
				case "F3":
					newGrade = 3;
					break;
				case "F4":
					newGrade = 4;
					break;

			}	

			// A blank cell gives Delete. An undo entry is saved when the grade changes or when the
			// cell was blank, so setting 0 on a blank cell can still be undone. The entry always
			// carries Set and the new grade.
			eFlag theFlag = _navigator.IsValueBlank(
				Measure.Furcation, 
				_dpCursorposition.ToothPosition,
				laterality, 
				_dpCursorposition.Side,
				false) 
				? eFlag.Delete : eFlag.Set;

			// Example: the stored grade is 2, the cell is not blank, and the user picks F2. The
			// condition is false and no undo entry is saved. Picking F3 instead saves Set with 3.
			// Picking F0 on a blank cell saves Set with 0 because the flag is Delete.
			if(_dataSource.GetFurcationGrade(laterality) != newGrade || eFlag.Set != theFlag)
			{
				_navigator.SaveUndoData(_dpCursorposition,
					Measure.Furcation,
					_dpCursorposition.ToothPosition, 
					laterality,
					_dpCursorposition.Side,
					eFlag.Set, newGrade);
			}


			// The grade and the updated mark are written even when nothing changed. For example,
			// restoring the same index after a list swap writes the same grade back.
			_dataSource.SetFurcationGrade(laterality, newGrade);
			_dataSource.SetUpdated(laterality, true);
		}

		/// <summary>
		/// This also runs when code changes SelectedIndex while the handlers are attached:
		/// UpdateFurcation, SetFurcationGrade, KeyPress and the drop-down item swaps. It fires only
		/// when the index actually changes.
		/// </summary>
		public void furcationGradeLeftCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			furcationComboSelectedIndexChanged(furcationGradeLeftCombo, Laterality.Left);
			// Only a focused combo marks the exam dirty. A SelectedIndex change made in code while
			// the combo lacks focus still stores the grade but leaves the dirty flag alone.
			if(furcationGradeLeftCombo.Focused==true)
					_dataSource.SetCurrentExamDirty(true);
		}

		public void furcationGradeCenterCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			furcationComboSelectedIndexChanged(furcationGradeCenterCombo, Laterality.Center);
			if(furcationGradeCenterCombo.Focused==true)
				_dataSource.SetCurrentExamDirty(true);

		}

		public void furcationGradeRightCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			furcationComboSelectedIndexChanged(furcationGradeRightCombo, Laterality.Right);
			if(furcationGradeRightCombo.Focused==true)
				_dataSource.SetCurrentExamDirty(true);
		}

		/// <summary>
		/// Blank is tested first, so a site with no reading shows an empty box instead of whatever
		/// number GetProbingDepth returns for it.
		/// </summary>
		private void UpdateOneProbingDepth(System.Windows.Forms.TextBox pdBox, Laterality laterality)
		{
			if(_dataSource.ProbingDepthIsBlank(laterality))
			{
				pdBox.Text = String.Empty;
				return;
			}

			int value = _dataSource.GetProbingDepth(laterality);
			pdBox.Text = value.ToString();
		}

		private void UpdateProbingDepths()
		{
			UpdateOneProbingDepth(textBoxLeftPD, Laterality.Left);
			UpdateOneProbingDepth(textBoxCenterPD, Laterality.Center);
			UpdateOneProbingDepth(textBoxRightPD, Laterality.Right);
		}



		private void UpdateOneGingivalMargin(System.Windows.Forms.TextBox gmBox, Laterality laterality)
		{
			if(_dataSource.GingivalMarginIsBlank(laterality))
			{
				gmBox.Text = String.Empty;
				return;
			}
			// Signs are flipped for display. A stored -2 shows as "+2", and a stored 3 shows as
			// "3" with no sign.
			gmBox.Text = _dataSource.GetGingivalMargin(laterality).ToString().Replace('-', '+');
		}
		private void UpdateGingivalMargins()
		{
			UpdateOneGingivalMargin(textBoxLeftGM, Laterality.Left);
			UpdateOneGingivalMargin(textBoxCenterGM, Laterality.Center);
			UpdateOneGingivalMargin(textBoxRightGM, Laterality.Right);
		}


		/// <summary>
		/// Same blank-first pattern as probing depth. The value is shown as a plain integer, with
		/// none of the gingival margin's sign swap.
		/// </summary>
		private void UpdateOneClinicalAttachmentLevel(TextBox box, Laterality laterality)
		{
			if(_dataSource.ClinicalAttachmentLevelIsBlank(laterality))
			{
				box.Text = String.Empty;
				return;
			}

			int value = _dataSource.GetClinicalAttachmentLevel(laterality);
			box.Text = value.ToString();
		}

		private void UpdateClinicalAttachmentLevels()
		{
			UpdateOneClinicalAttachmentLevel(textBoxLeftCAL, Laterality.Left);
			UpdateOneClinicalAttachmentLevel(textBoxCenterCAL, Laterality.Center);
			UpdateOneClinicalAttachmentLevel(textBoxRightCAL, Laterality.Right);
		}


		/// <summary>
		/// Same blank-first pattern. A negative junction value keeps its minus sign here.
		/// </summary>
		private void UpdateOneMuccogingivalJunction(TextBox box, Laterality laterality)
		{
			if(_dataSource.MucogingivalJunctionIsBlank(laterality))
			{
				box.Text = String.Empty;
				return;
			}

			int value = _dataSource.GetMucogingivalJunction(laterality);
			box.Text = value.ToString();
		}
		private void UpdateMuccogingivalJunctions()
		{
			UpdateOneMuccogingivalJunction(textBoxLeftMGJ, Laterality.Left);
			UpdateOneMuccogingivalJunction(textBoxCenterMGJ, Laterality.Center);
			UpdateOneMuccogingivalJunction(textBoxRightMGJ, Laterality.Right);
		}

		private void UpdatePlaque()
		{
			// All four buttons are cleared first, so a stored value that matches none of the cases
			// leaves the group empty. Setting Checked raises CheckedChanged. If the handlers are
			// attached, they save undo only when the value differs from the stored one.
			radioButtonPlaqueNone.Checked = false;
			radioButtonPlaqueLight.Checked = false;
			radioButtonPlaqueModerate.Checked = false;
			radioButtonPlaqueHeavy.Checked = false;

			PlaqueEnum value = _dataSource.GetPlaque();
			if(value == PlaqueEnum.Plaque_Heavy)
			{
				radioButtonPlaqueHeavy.Checked = true;
			}
			else if(value == PlaqueEnum.Plaque_Light)
			{
				radioButtonPlaqueLight.Checked = true;
			}
			else if(value == PlaqueEnum.Plaque_None)
			{
				radioButtonPlaqueNone.Checked = true;
			}
			else if(value == PlaqueEnum.Plaque_Moderate)
			{
				radioButtonPlaqueModerate.Checked = true;
			}

		}


		/// <summary>
		/// Same clear-then-set pattern as UpdatePlaque. With the handlers attached, clearing a
		/// checked button raises CheckedChanged with Checked false, which the handler ignores. Only
		/// the final check can write a value.
		/// </summary>
		private void UpdateBoneloss()
		{
			this.radioButtonBonelossNone.Checked = false;
			this.radioButtonBonelossMild.Checked = false;
			this.radioButtonBonelossModerate.Checked = false;
			this.radioButtonBonelossSevere.Checked = false;

			
			BoneLossEnum bloss = _dataSource.GetBoneLoss();
			if(bloss == BoneLossEnum.none)
			{
				this.radioButtonBonelossNone.Checked = true;
			}
			else if(bloss == BoneLossEnum.mild)
			{
				this.radioButtonBonelossMild.Checked = true;
			}
			else if(bloss == BoneLossEnum.moderate)
			{
				this.radioButtonBonelossModerate.Checked = true;
			}
			else if(bloss == BoneLossEnum.severe)
			{
				this.radioButtonBonelossSevere.Checked = true;
			}
		}

		private void UpdateMobility()
		{
			// All five are cleared first, so an out-of-range stored mobility leaves none checked
			// rather than keeping the previous tooth's button.
			this.radioButtonMobility0.Checked = false;
			this.radioButtonMobility1.Checked = false;
			this.radioButtonMobility2.Checked = false;
			this.radioButtonMobility3.Checked = false;
			this.radioButtonMobility4.Checked = false;

			// Values outside 0 to 4 leave every mobility button unchecked.
			switch(_dataSource.GetMobility())
			{
				case 0:
					radioButtonMobility0.Checked = true;
					break;
				case 1:
					radioButtonMobility1.Checked = true;
					break;
				case 2:
					radioButtonMobility2.Checked = true;
					break;
				case 3:
					radioButtonMobility3.Checked = true;
					break;
				case 4:
					radioButtonMobility4.Checked = true;
					break;
				default:
					break;
			}
		}

		private void UpdateToothString()
		{
			this.LabelToothSide.Text = _dataSource.GetToothSideString();
		}

		public void UpdateBleeding()
		{
			// Both images are fetched once per refresh and shared by the three site pictures.
			System.Drawing.Image bmp_On = global::Rallato.PerioResources.SharedResources.Bleeding();
			System.Drawing.Image bmp_Prev = global::Rallato.PerioResources.SharedResources.Bleeding_Prev();
			// All three pictures are cleared first, so a site whose bleeding was turned off loses
			// its icon on this refresh.
			this.pictureBoxLeftBld.Image = null;
			this.pictureBoxCenterBld.Image = null;
			this.pictureBoxRightBld.Image = null;

			// A non-blank current value always wins. A site recorded as not bleeding shows no icon
			// even if the previous exam bled; only a blank site falls back to the previous-exam
			// image.
			if(false == _dataSource.BleedingIsBlank(Laterality.Left))
			{
				if(_dataSource.GetBleeding(Laterality.Left) )
				{
					pictureBoxLeftBld.Image = bmp_On;
				}
			}
			else if(_dataSource.GetBleedingFromPrevExam(Laterality.Left))
			{
				pictureBoxLeftBld.Image = bmp_Prev;
			}

			if(false == _dataSource.BleedingIsBlank(Laterality.Center))
			{
				if(_dataSource.GetBleeding(Laterality.Center) )
				{
					pictureBoxCenterBld.Image = bmp_On;
				}
			}
			else if(_dataSource.GetBleedingFromPrevExam(Laterality.Center))
			{
				pictureBoxCenterBld.Image = bmp_Prev;
			}

			if(false == _dataSource.BleedingIsBlank(Laterality.Right))
			{
				if(_dataSource.GetBleeding(Laterality.Right) )
				{
					pictureBoxRightBld.Image = bmp_On;
				}
			}
			else if(_dataSource.GetBleedingFromPrevExam(Laterality.Right))
			{
				pictureBoxRightBld.Image = bmp_Prev;
			}



		}

		/// <summary>
		/// Uses the same precedence as UpdateBleeding. A recorded suppuration value decides, and
		/// only a blank site falls back to the previous exam's image.
		/// </summary>
		public void UpdateSuppuration()
		{
			System.Drawing.Image bmp_On = global::Rallato.PerioResources.SharedResources.Suppuration();
			System.Drawing.Image bmp_Prev = global::Rallato.PerioResources.SharedResources.Suppuration_Prev();
			this.pictureBoxLeftSup.Image = null;
			this.pictureBoxCenterSup.Image = null;
			this.pictureBoxRightSup.Image = null;

			if(false == _dataSource.SuppurationIsBlank(Laterality.Left))
			{
				if(_dataSource.GetSuppuration(Laterality.Left) )
				{
					pictureBoxLeftSup.Image = bmp_On;
				}
			}
			else if(_dataSource.GetSuppurationFromPrevExam(Laterality.Left))
			{
				pictureBoxLeftSup.Image = bmp_Prev;
			}

			if(false == _dataSource.SuppurationIsBlank(Laterality.Center))
			{
				if(_dataSource.GetSuppuration(Laterality.Center) )
				{
					pictureBoxCenterSup.Image = bmp_On;
				}
			}
			else if(_dataSource.GetSuppurationFromPrevExam(Laterality.Center))
			{
				pictureBoxCenterSup.Image = bmp_Prev;
			}

			if(false == _dataSource.SuppurationIsBlank(Laterality.Right))
			{
				if(_dataSource.GetSuppuration(Laterality.Right) )
				{
					pictureBoxRightSup.Image = bmp_On;
				}
			}
			else if(_dataSource.GetSuppurationFromPrevExam(Laterality.Right))
			{
				pictureBoxRightSup.Image = bmp_Prev;
			}



		}

		private void UpdateFurcation()
		{
			bool getout = false;

			// A combo is enabled only where the tooth has a furcation at that laterality and the
			// pane is not in history mode. The stored grade is used directly as the list index, so
			// it must be 0 to 4 to fit the five entries.
			if(_dataSource.HasFurcationGrade(Laterality.Left) &&
				!_navigator.IsInHistoryMode())
			{
				this.furcationGradeLeftCombo.Enabled = true;
				// With the handlers attached, changing SelectedIndex here runs the grade handler,
				// which writes the stored grade back. An undo entry results only when the cell is
				// blank.
				furcationGradeLeftCombo.SelectedIndex = _dataSource.GetFurcationGrade(Laterality.Left);
				getout = true;
			}
			else
			{
				furcationGradeLeftCombo.Enabled = false;
				// Setting SelectedItem to null gives index -1, and the grade handler returns early
				// on that. A disabled combo therefore shows no selection and writes nothing.
				furcationGradeLeftCombo.SelectedItem = null;
			}

			if(_dataSource.HasFurcationGrade(Laterality.Center) &&
				!_navigator.IsInHistoryMode())
			{
				this.furcationGradeCenterCombo.Enabled = true;
				furcationGradeCenterCombo.SelectedIndex = _dataSource.GetFurcationGrade(Laterality.Center);
				getout = true;
			}
			else
			{
				furcationGradeCenterCombo.Enabled = false;
				furcationGradeCenterCombo.SelectedItem = null;
			}

			if(_dataSource.HasFurcationGrade(Laterality.Right) &&
				!_navigator.IsInHistoryMode())
			{
				this.furcationGradeRightCombo.Enabled = true;
				furcationGradeRightCombo.SelectedIndex = _dataSource.GetFurcationGrade(Laterality.Right);
				getout = true;
			}
			else
			{
				furcationGradeRightCombo.Enabled = false;
				furcationGradeRightCombo.SelectedItem = null;
			}
			// The FG: button is enabled when at least one laterality has a furcation.
			if(getout)
			{
				this.FurcationGradeBtn.Enabled = true;
			}
			else
			{
				this.FurcationGradeBtn.Enabled = false;
			}
		}

		/// <summary>
		/// Method for removing images on toggle off
		/// </summary>
		public void ClearBleedingPanelButtons()
		{
			this.pictureBoxLeftBld.Image = null;
			this.pictureBoxCenterBld.Image = null;
			this.pictureBoxRightBld.Image = null;
			
		}

		private void UpdateNavigationStrings()
		{
			// Each refresh takes all four location strings fresh from the navigator. The buttons
			// therefore never keep text or enabled state from a previous position.
			CurrentText.Text = _navigator.CurrentLocation();
			// An empty location string means there is no previous step, so the button is disabled.
			// The Next button below follows the same rule.
			if(_navigator.PreviousLocation() == String.Empty)
			{
				PrevBtn.Enabled = false;
			}
			else
			{
				PrevBtn.Enabled = true;
			}
			if(_navigator.NextLocation() == String.Empty)
			{
				NextBtn.Enabled = false;
			}
			else
			{
				NextBtn.Enabled = true;
			}
			// Example: resume "X" with current "Y" enables Resume. When the two strings are equal,
			// Resume is disabled, after moving focus off it if needed.
			if(_navigator.ResumeLocation() != _navigator.CurrentLocation())
			{
				ResumeBtn.Enabled = true;
			}
			else
			{
				// Focus is moved off the Resume button before the button is disabled. The button
				// is found by its caption containing "Resume", so changing that caption stops the
				// focus move.
				if(null != ActiveControl && ActiveControl.Text.IndexOf("Resume") != -1)
				{
					ActiveControl = NextBtn;
				}
				ResumeBtn.Enabled = false;
			}
			// An empty location leaves only the prefix, so a disabled Prev button reads "Prev:
			// ".
			PrevBtn.Text = "Prev:    "+_navigator.PreviousLocation();
			NextBtn.Text = "Next:    "+_navigator.NextLocation();
			ResumeBtn.Text = "Resume:  "+_navigator.ResumeLocation();

			// The side label colour depends on _currentToothSide, so it is refreshed on every data
			// refresh as well as on preference events.
			SetSideColor();
		}

		/// <summary>
		/// Fill in the form with entered data, etc.
		/// </summary>
		private void UpdateDataValues()
		{
			// UpdatingDataValues is static, so every DataPaneView shares this guard. While one
			// instance is refreshing, a change event reaching any instance is skipped, not queued.
			// The guard also blocks re-entry if a handler fired by these updates writes to the
			// data source and raises ToothInformationChanged again.
			if(_dataSource != null && !UpdatingDataValues)
			{
				UpdatingDataValues = true;
				// Each step reads the data source for the site it last received through
				// SetCurrentToothSide.
				UpdateProbingDepths();
				UpdateGingivalMargins();
				UpdateClinicalAttachmentLevels();
				UpdateMuccogingivalJunctions();
				UpdatePlaque();
				UpdateBoneloss();
				UpdateMobility();
				UpdateToothString();
				UpdateBleeding();
				UpdateSuppuration();
				// UpdateFurcation and UpdateNavigationStrings call the navigator. A refresh
				// started before InjectNavigator fails at this point, leaving the static guard
				// set.
				UpdateFurcation();
				UpdateNavigationStrings();
				UpdatingDataValues = false;
			}
		}

		/// <summary>
		/// Passing false enables all three furcation combos whatever the tooth. UpdateFurcation has
		/// to run after this to disable the combos that have no furcation.
		/// </summary>
		public void EnableLocalControls(bool history)
		{
			// With history true, every data-entry control is disabled. With false, all are enabled
			// again, including the interproximal pictures even after HideInterproximalButtons.
			this.textBoxLeftPD.Enabled = !history;
			this.textBoxCenterPD.Enabled = !history;
			this.textBoxRightPD.Enabled = !history;
			this.textBoxLeftCAL.Enabled = !history;
			this.textBoxCenterCAL.Enabled = !history;
			this.textBoxRightCAL.Enabled = !history;
			this.textBoxLeftGM.Enabled = !history;
			this.textBoxCenterGM.Enabled = !history;
			this.textBoxRightGM.Enabled = !history;
			this.textBoxLeftMGJ.Enabled = !history;
			this.textBoxCenterMGJ.Enabled = !history;
			this.textBoxRightMGJ.Enabled = !history;
			this.furcationGradeLeftCombo.Enabled = !history;
			this.furcationGradeCenterCombo.Enabled = !history;
			this.furcationGradeRightCombo.Enabled = !history;
			this.pictureBoxLeftBld.Enabled= !history;
			this.pictureBoxCenterBld.Enabled = !history;
			this.pictureBoxRightBld.Enabled = !history;
			this.pictureBoxInterProximalBld.Enabled = !history;
			this.pictureBoxInterProximalSup.Enabled = !history;
			this.pictureBoxLeftSup.Enabled = !history;
			this.pictureBoxCenterSup.Enabled = !history;
			this.pictureBoxRightSup.Enabled = !history;
			this.radioButtonMobility0.Enabled = !history;
			this.radioButtonMobility1.Enabled = !history;
			this.radioButtonMobility2.Enabled = !history;
			this.radioButtonMobility3.Enabled = !history;
			this.radioButtonMobility4.Enabled = !history;
			this.radioButtonPlaqueNone.Enabled = !history;
			this.radioButtonPlaqueLight.Enabled = !history;
			this.radioButtonPlaqueModerate.Enabled = !history;
			this.radioButtonPlaqueHeavy.Enabled = !history;
			this.radioButtonBonelossNone.Enabled = !history;
			this.radioButtonBonelossMild.Enabled = !history;
			this.radioButtonBonelossModerate.Enabled = !history;
			this.radioButtonBonelossSevere.Enabled = !history;
			// The keypad group is hidden in history mode, and its four children are also disabled
			// one by one below.
			this.ultraGroupBox1.Visible = !history;
			this.numericPad1.Enabled = !history;
			this.ultraButtonValueUp.Enabled = !history;
			this.ultraButtonValueDown.Enabled = !history;
			this.ultraButtonDelete.Enabled = !history;

		}

		private void changePositionlabels()
		{
   			// Teeth 1–8 and 25–32 put Distal in the left column and Mesial in the right; teeth
   			// 9–24 swap them. Tooth 3 shows Distal then Mesial, and tooth 12 shows Mesial then
   			// Distal.
   			if (_navigator.CurrentPosition.ToothPosition < 9 || _navigator.CurrentPosition.ToothPosition > 24)
			{
				label2.Text = "Distal";
				label5.Text = "Mesial";
			} 
			else
			{
				label2.Text = "Mesial";
				label5.Text = "Distal";
			}

		}

		/// <summary>
		/// This runs on KeyUp, after the typed character is already in the box. Digits, plus and
		/// slash are forwarded to the numeric pad, which feeds the navigator, so the box text
		/// itself is never parsed here.
		/// </summary>
		private void TextBoxTextChanged(System.Windows.Forms.TextBox textBox, System.Windows.Forms.Keys key)
		{
			switch(key)
			{
				// The plus and slash keys clear the box before the pad acts, so the typed symbol
				// is not left in the field.
				case Keys.Oemplus:	// yellow pad key with a plus on it.
				{
					textBox.Text = String.Empty;
					numericPad1.ultraPlus_Click(this, args);
					break;
				}
				case Keys.OemQuestion:	// '/'
				case Keys.OemBackslash:	// '\'
				{
					textBox.Text = String.Empty;
					numericPad1.ultra1Dash_Click(this, args);
					break;
				}
				case Keys.D0:
				case Keys.NumPad0:
				{
					// Digit keys leave the typed character in the box. The pad receives the same
					// digit and passes it to the navigator. Both the top-row and keypad codes map
					// to each digit.
					numericPad1.ultra0_Click(this,args);
					break;
				}
				case Keys.D1:
				case Keys.NumPad1:
				{
					numericPad1.ultra1Click(this,args); 
					break;
				}
				case Keys.D2:
				case Keys.NumPad2:
				{
					numericPad1.ultra2_Click(this,args); 
					break;
				}
				case Keys.D3:
				case Keys.NumPad3:
				{
					numericPad1.ultra3_Click(this,args); 
					break;
				}
				case Keys.D4:
				case Keys.NumPad4:
				{
					numericPad1.ultra4_Click(this,args); 
					break;
				}
				case Keys.D5:
				case Keys.NumPad5:
				{
					numericPad1.ultra5_Click(this,args); 
					break;
				}
				case Keys.D6:
				case Keys.NumPad6:
				{
					numericPad1.ultra6_Click(this,args); 
					break;
				}
				case Keys.D7:
				case Keys.NumPad7:
				{
					numericPad1.ultra7_Click(this,args); 
					break;
				}
				case Keys.D8:
				case Keys.NumPad8:
				{
					numericPad1.ultra8_Click(this,args); 
					break;
				}
				case Keys.D9:
				case Keys.NumPad9:
				{
					numericPad1.ultra9_Click(this,args); 
					break;
				}
				// Any other key removes the last character, which is the one just typed: "3a"
				// becomes "3".
				default:
				{
					// The length check keeps Remove from throwing on an empty box when a key that
					// typed nothing reaches this branch.
					if(textBox.Text.Length > 0)
					{
						textBox.Text = textBox.Text.Remove(textBox.Text.Length-1, 1);
					}
					break;
				}
			}
		}

		public void textBoxLeftPD_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Back or Delete blanks the measurement in the data source, not just the text. Any
				// exception while forwarding a key does the same, so a failed entry leaves the
				// site blank. All twelve KeyUp handlers follow this pattern.
				if((e.KeyCode == Keys.Back)||(e.KeyCode == Keys.Delete))
				{
					textBoxLeftPD.Text = String.Empty;
					_dataSource.SetProbingDepthToBlank(Laterality.Left);
				}
				else
				{
					TextBoxTextChanged(textBoxLeftPD, e.KeyCode);
				}
			}
			catch(Exception)
			{
				textBoxLeftPD.Text = String.Empty;
				_dataSource.SetProbingDepthToBlank(Laterality.Left);
			}
		}

		/// <summary>
		/// Same pattern as the left probing depth handler, for the center site.
		/// </summary>
		public void textBoxCenterPD_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if((e.KeyCode == Keys.Back)||(e.KeyCode == Keys.Delete))
				{
					textBoxCenterPD.Text = String.Empty;
					_dataSource.SetProbingDepthToBlank(Laterality.Center);
				}
				else
				{
					TextBoxTextChanged(textBoxCenterPD, e.KeyCode);
				}
			}
			catch(Exception)
			{
				textBoxCenterPD.Text = String.Empty;
				_dataSource.SetProbingDepthToBlank(Laterality.Center);
			}
		}

		/// <summary>
		/// Same pattern as the left probing depth handler, for the right site.
		/// </summary>
		public void textBoxRightPD_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if((e.KeyCode == Keys.Back)||(e.KeyCode == Keys.Delete))
				{
					textBoxRightPD.Text = String.Empty;
					_dataSource.SetProbingDepthToBlank(Laterality.Right);
				}
				else
				{
					TextBoxTextChanged(textBoxRightPD, e.KeyCode);
				}
			}
			catch(Exception)
			{
				textBoxRightPD.Text = String.Empty;
				_dataSource.SetProbingDepthToBlank(Laterality.Right);
			}
		}

		/// <summary>
		/// Same pattern as the probing depth handlers. Back, Delete or an exception blanks the left
		/// gingival margin.
		/// </summary>
		public void textBoxLeftGM_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if((e.KeyCode == Keys.Back)||(e.KeyCode == Keys.Delete))
				{
					textBoxLeftGM.Text = String.Empty;
					_dataSource.SetGingivalMarginToBlank(Laterality.Left);
				}
				else
				{
					TextBoxTextChanged(textBoxLeftGM, e.KeyCode);
				}
			}
			catch(Exception)
			{
				textBoxLeftGM.Text = String.Empty;
				_dataSource.SetGingivalMarginToBlank(Laterality.Left);
			}
		}

		public void textBoxCenterGM_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if((e.KeyCode == Keys.Back)||(e.KeyCode == Keys.Delete))
				{
					textBoxCenterGM.Text = String.Empty;
					_dataSource.SetGingivalMarginToBlank(Laterality.Center);
				}
				else
				{
					TextBoxTextChanged(textBoxCenterGM, e.KeyCode);
				}
			}
			catch(Exception)
			{
				textBoxCenterGM.Text = String.Empty;
				_dataSource.SetGingivalMarginToBlank(Laterality.Center);
			}
		}

		public void textBoxRightGM_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if((e.KeyCode == Keys.Back)||(e.KeyCode == Keys.Delete))
				{
					textBoxRightGM.Text = String.Empty;
					_dataSource.SetGingivalMarginToBlank(Laterality.Right);
				}
				else
				{
					TextBoxTextChanged(textBoxRightGM, e.KeyCode);
				}
			}
			catch(Exception)
			{
				textBoxRightGM.Text = String.Empty;
				_dataSource.SetGingivalMarginToBlank(Laterality.Right);
			}
		}

		/// <summary>
		/// Same pattern. Back, Delete or an exception blanks the left attachment level.
		/// </summary>
		public void textBoxLeftCAL_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if((e.KeyCode == Keys.Back)||(e.KeyCode == Keys.Delete))
				{
					textBoxLeftCAL.Text = String.Empty;
					_dataSource.SetClinicalAttachmentLevelToBlank(Laterality.Left);
				}
				else
				{
					TextBoxTextChanged(textBoxLeftCAL, e.KeyCode);
				}
			}
			catch(Exception)
			{
				textBoxLeftCAL.Text = String.Empty;
				_dataSource.SetClinicalAttachmentLevelToBlank(Laterality.Left);
			}
		}

		public void textBoxCenterCAL_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if((e.KeyCode == Keys.Back)||(e.KeyCode == Keys.Delete))
				{
					textBoxCenterCAL.Text = String.Empty;
					_dataSource.SetClinicalAttachmentLevelToBlank(Laterality.Center);
				}
				else
				{

					TextBoxTextChanged(textBoxCenterCAL, e.KeyCode);
				}
			}
			catch(Exception)
			{
				textBoxCenterCAL.Text = String.Empty;
				_dataSource.SetClinicalAttachmentLevelToBlank(Laterality.Center);
			}
		}

		public void textBoxRightCAL_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if((e.KeyCode == Keys.Back)||(e.KeyCode == Keys.Delete))
				{
					textBoxRightCAL.Text = String.Empty;
					_dataSource.SetClinicalAttachmentLevelToBlank(Laterality.Right);
				}
				else
				{

					TextBoxTextChanged(textBoxRightCAL, e.KeyCode);
				}
			}
			catch(Exception)
			{
				textBoxRightCAL.Text = String.Empty;
				_dataSource.SetClinicalAttachmentLevelToBlank(Laterality.Right);
			}
		}

		/// <summary>
		/// Same pattern. Back, Delete or an exception blanks the left mucogingival junction.
		/// </summary>
		public void textBoxLeftMGJ_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if((e.KeyCode == Keys.Back)||(e.KeyCode == Keys.Delete))
				{
					textBoxLeftMGJ.Text = String.Empty;
					_dataSource.SetMucogingivalJunctionToBlank(Laterality.Left);
				}
				else
				{
					TextBoxTextChanged(textBoxLeftMGJ, e.KeyCode);
				}
			}
			catch(Exception)
			{				
				textBoxLeftMGJ.Text = String.Empty;
				_dataSource.SetMucogingivalJunctionToBlank(Laterality.Left);
			}
		}

		public void textBoxCenterMGJ_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if((e.KeyCode == Keys.Back)||(e.KeyCode == Keys.Delete))
				{
					textBoxCenterMGJ.Text = String.Empty;
					_dataSource.SetMucogingivalJunctionToBlank(Laterality.Center);
				}
				else
				{
					TextBoxTextChanged(textBoxCenterMGJ, e.KeyCode);
				}
			}
			catch(Exception)
			{				
				textBoxCenterMGJ.Text = String.Empty;
				_dataSource.SetMucogingivalJunctionToBlank(Laterality.Center);
			}
		}

		public void textBoxRightMGJ_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if((e.KeyCode == Keys.Back)||(e.KeyCode == Keys.Delete))
				{
					textBoxRightMGJ.Text = String.Empty;
					_dataSource.SetMucogingivalJunctionToBlank(Laterality.Right);
				}
				else
				{
					TextBoxTextChanged(textBoxRightMGJ, e.KeyCode);
				}
			}
			catch(Exception)
			{				
				textBoxRightMGJ.Text = String.Empty;
				_dataSource.SetMucogingivalJunctionToBlank(Laterality.Right);
			}
		}

		private void BleedingToggled(Laterality laterality)
		{
			// The undo entry is saved before the toggle, so it holds the prior state: Clear if the
			// site was bleeding, Set if not. Every bleeding and suppuration toggle passes
			// Int32.MaxValue as the value. The position comes from the navigator, not from
			// _dpCursorposition.
			_navigator.SaveUndoData(_navigator.CurrentPosition,
				Measure.Bleeding, 
				_currentToothPosition, 
				laterality, 
				_currentToothSide, 
				_dataSource.GetBleeding(laterality) ? eFlag.Clear : eFlag.Set, 
				Int32.MaxValue);

			// The value is read again after SaveUndoData. The flip therefore negates whatever the
			// source holds at this moment: true becomes false, and false becomes true.
			_dataSource.SetBleeding(laterality, !_dataSource.GetBleeding(laterality));

			if(_navigator.PlayBeep)
			{
				System.Media.SystemSounds.Beep.Play();
			}

			//The new buttons don't seem to update on the first touch -- 
			//don't know why...performing an update ourselves for now...
			data_ToothInformationChanged();
			// Every bleeding and suppuration toggle marks the exam dirty. By contrast, the
			// bone-loss and mobility handlers leave that to radioButton_Click or the voice
			// setters.
			_dataSource.SetCurrentExamDirty(true);
		}

		private void BleedingToggleLeftAndRight()
		{
			// Left and right are flipped together but only one undo entry is saved. It goes under
			// BleedingToggleLeftRight and carries the left site's prior flag.
			_navigator.SaveUndoData(_navigator.CurrentPosition,
				Measure.BleedingToggleLeftRight, 
				_currentToothPosition, 
				Laterality.Left, 
				_currentToothSide, 
				_dataSource.GetBleeding(Laterality.Left) ? eFlag.Clear : eFlag.Set, 
				Int32.MaxValue);

			// Left flips before right, and each side reads its own stored value. Example: left
			// false and right false both become true.
			_dataSource.SetBleeding(Laterality.Left, !_dataSource.GetBleeding(Laterality.Left));
			_dataSource.SetBleeding(Laterality.Right, !_dataSource.GetBleeding(Laterality.Right));
	
			if(_navigator.PlayBeep)
			{
				System.Media.SystemSounds.Beep.Play();
			}

			//The new buttons don't seem to update on the first touch -- 
			//don't know why...performing an update ourselves for now...
			data_ToothInformationChanged();
			_dataSource.SetCurrentExamDirty(true);
		}

		/// <summary>
		/// Mirrors BleedingToggleLeftAndRight. One undo entry goes under SuppurationToggleLeftRight
		/// with the left site's prior flag, then both sides flip independently.
		/// </summary>
		private void SuppurationToggleLeftAndRight()
		{
			_navigator.SaveUndoData(_navigator.CurrentPosition,
				Measure.SuppurationToggleLeftRight, 
				_currentToothPosition, 
				Laterality.Left, 
				_currentToothSide, 
				_dataSource.GetSuppuration(Laterality.Left) ? eFlag.Clear : eFlag.Set, 
				Int32.MaxValue);

			_dataSource.SetSuppuration(Laterality.Left, !_dataSource.GetSuppuration(Laterality.Left));
			_dataSource.SetSuppuration(Laterality.Right, !_dataSource.GetSuppuration(Laterality.Right));
	
			if(_navigator.PlayBeep)
			{
				System.Media.SystemSounds.Beep.Play();
			}

			//The new buttons don't seem to update on the first touch -- 
			//don't know why...performing an update ourselves for now...
			data_ToothInformationChanged();
			_dataSource.SetCurrentExamDirty(true);
		}



		/// <summary>
		/// Each site picture toggles only its own laterality and saves a single undo entry for it.
		/// </summary>
		public void pictureBoxLeftBld_Click(object sender, System.EventArgs e)
		{
			BleedingToggled(Laterality.Left);
		}

		public void pictureBoxCenterBld_Click(object sender, System.EventArgs e)
		{
			BleedingToggled(Laterality.Center);
		}

		public void pictureBoxRightBld_Click(object sender, System.EventArgs e)
		{
			BleedingToggled(Laterality.Right);
		}

		public void pictureBoxInterProximalBld_Click(object sender, System.EventArgs e)
		{
			// The press is reported to the data source before any value is read, so it is tracked
			// whatever the toggle does.
			DataSource.TrackPaneButtonPress(Rallato.Perio.Common.Enums.EPerioTracking.PPExamBleeding);
			bool bleedingLeft = _dataSource.GetBleeding(Laterality.Left);
			bool bleedingRight = _dataSource.GetBleeding(Laterality.Right) ;

			// If exactly one of left and right is set, only the other is toggled, so both end up
			// set. If both are set or both are clear, both flip: both clear becomes both set, and
			// both set becomes both clear.
			if(!bleedingLeft&& bleedingRight)
			{
				BleedingToggled(Laterality.Left);
			}
			else if(!bleedingRight && bleedingLeft)
			{
				BleedingToggled(Laterality.Right);
			}
			else
			{
				BleedingToggleLeftAndRight();
			}
		}

		public void pictureBoxInterProximalSup_Click(object sender, System.EventArgs e)
		{
			DataSource.TrackPaneButtonPress(Rallato.Perio.Common.Enums.EPerioTracking.PPExamSuppuration);
			// Despite their names, these two variables hold suppuration values.
			bool bleedingLeft = _dataSource.GetSuppuration(Laterality.Left);
			bool bleedingRight = _dataSource.GetSuppuration(Laterality.Right) ;

			if(!bleedingLeft&& bleedingRight)
			{
				SuppurationToggled(Laterality.Left);
			}
			else if(!bleedingRight && bleedingLeft)
			{
				SuppurationToggled(Laterality.Right);
			}
			else
			{
				SuppurationToggleLeftAndRight();
			}
		}


		private void SuppurationToggled(Laterality laterality)
		{
			// The undo entry is saved first, as in BleedingToggled. Here, though, the beep plays
			// before the value flips.
			_navigator.SaveUndoData(_navigator.CurrentPosition,
				Measure.Suppuration, 
				_currentToothPosition, 
				laterality, 
				_currentToothSide, 
				_dataSource.GetSuppuration(laterality) ? eFlag.Clear : eFlag.Set, 
				Int32.MaxValue);

			if(this._navigator.PlayBeep)
			{
				System.Media.SystemSounds.Beep.Play();
			}


			_dataSource.SetSuppuration(laterality, !_dataSource.GetSuppuration(laterality));
			data_ToothInformationChanged();
			_dataSource.SetCurrentExamDirty(true);
		}

		public void pictureBoxLeftSup_Click(object sender, System.EventArgs e)
		{
			SuppurationToggled(Laterality.Left);
		}

		public void pictureBoxCenterSup_Click(object sender, System.EventArgs e)
		{
			SuppurationToggled(Laterality.Center);
		}

		public void pictureBoxRightSup_Click(object sender, System.EventArgs e)
		{
			SuppurationToggled(Laterality.Right);
		}

		/// <summary>
		/// The next and previous tooth pictures move by whole tooth. The navigator reports the
		/// result back through PositionChanged.
		/// </summary>
		public void ultraButtonNextTooth_Click(object sender, System.EventArgs e)
		{
			_navigator.NavigateRightTooth();
		}

		public void ultraButtonPreviousTooth_Click(object sender, System.EventArgs e)
		{
			_navigator.NavigateLeftTooth(); 
		}


		/// <summary>
		/// Increment and decrement act on the navigator's current measurement, not on whichever box
		/// has focus.
		/// </summary>
		private void ultraButtonValueUp_Click(object sender, System.EventArgs e)
		{
			_navigator.IncrementCurrentMeasurement();

		}

		/// <summary>
		/// The image handlers for the value buttons only swap pictures. Hover and mouse-up show the
		/// rollover image, mouse-down the pressed one, and leave the plain one.
		/// </summary>
		private void ultraButtonValueUp_MouseHover(object sender, System.EventArgs e)
		{
			ultraButtonValueUp.Image = PerioResources.SharedResources.Btnup_RO();
		}

		private void ultraButtonValueUp_MouseLeave(object sender, System.EventArgs e)
		{
			ultraButtonValueUp.Image = PerioResources.SharedResources.Btnup();
		}

		private void ultraButtonValueUp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ultraButtonValueUp.Image = PerioResources.SharedResources.Btnup_DWN();
		}

		private void ultraButtonValueUp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ultraButtonValueUp.Image = PerioResources.SharedResources.Btnup_RO();
		}

		private void ultraButtonValueDown_Click(object sender, System.EventArgs e)
		{
			_navigator.DecrementCurrentMeasurement();

		}

		private void ultraButtonValueDown_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ultraButtonValueDown.Image = PerioResources.SharedResources.Btndown_DWN();
		}

		private void ultraButtonValueDown_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ultraButtonValueDown.Image = PerioResources.SharedResources.Btndown_RO();
		}

		private void ultraButtonValueDown_MouseHover(object sender, System.EventArgs e)
		{
			ultraButtonValueDown.Image = PerioResources.SharedResources.Btndown_RO();
		}

		private void ultraButtonValueDown_MouseLeave(object sender, System.EventArgs e)
		{
			ultraButtonValueDown.Image = PerioResources.SharedResources.Btndown();
		}

		/// <summary>
		/// Clears the navigator's current cell. By contrast, Back or Delete in a box blanks that
		/// box's own site directly in the data source.
		/// </summary>
		private void ultraButtonDel_Click(object sender, System.EventArgs e)
		{
			_navigator.ClearCurrentCell();
		}

		/// <summary>
		/// These four handlers cast sender to Button. They are attached only to ultraButtonDelete.
		/// </summary>
		private void ultraButtonDel_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
  			((System.Windows.Forms.Button)sender).Image = PerioResources.SharedResources.BTNDel_RO();
		}

		private void ultraButtonDel_MouseHover(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.Button)sender).Image = PerioResources.SharedResources.BTNDel_RO();
		}

		private void ultraButtonDel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			((System.Windows.Forms.Button)sender).Image = PerioResources.SharedResources.BTNDel_DWN();
		}

		private void ultraButtonDel_MouseLeave(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.Button)sender).Image = PerioResources.SharedResources.BTNDel();
		}

		private void HomeBtn_Click(object sender, System.EventArgs e)
		{
			// Sends the navigator back to the start of its script. Captions and the shown site
			// update when PositionChanged arrives.
			_navigator.GoToScriptBegin();
		}

		/// <summary>
		/// The Enter handler moves the navigator cursor to the site of the box that was entered.
		/// </summary>
		private void AnyTextBox_Enter(object sender, System.EventArgs e)
		{
			// While errorState is set, focus is pushed back to the box that was selected.
			// TextBoxSelected must be non-null at that point, which is why AnyTextBox_Leave keeps
			// it in that state.
			if(this.errorState)
			{
				this.TextBoxSelected.Focus();
				return;
			}
			
			// The cast holds because only the twelve measurement boxes attach this handler.
			this.TextBoxSelected = (System.Windows.Forms.TextBox)sender;


			// Laterality and measure come from the box's Name, while tooth and side come from the
			// cached navigator values. Example: entering textBoxCenterGM on cached tooth 12 builds
			// tooth 12, the cached side, Center and GingivalMargin.
			Laterality lat = GetLateralityFromTextBoxName(TextBoxSelected.Name);
			Measure	meas = GetMeasureFromTextBoxName(TextBoxSelected.Name);
			byte	tp = _currentToothPosition;
			ToothSide ts = _currentToothSide;

			// The focused control is captured before the position may change, because the work
			// that change sets off can move focus.
			System.Windows.Forms.Control ac = this.ActiveControl;

			CursorPosition cp;
			// In states two and three the cursor stays on the displayed site rather than the
			// clicked box, so clicking a box then does not move the site.
			if(dspState == DisplayState.two || dspState == DisplayState.three)
			{
				cp = new CursorPosition(_dpCursorposition.ToothPosition, _dpCursorposition.Side,
					_dpCursorposition.Laterality, _dpCursorposition.Measurement);
			}
			else
			{
				cp = new CursorPosition(tp, ts, lat, meas);
			}


			// The position is assigned only when a part differs, so entering the box that already
			// matches the cursor raises no position change.
			if(_navigator.CurrentPosition.Measurement != cp.Measurement
				||
				_navigator.CurrentPosition.ToothPosition != cp.ToothPosition
				||
				_navigator.CurrentPosition.Side != cp.Side
				||
				_navigator.CurrentPosition.Laterality != cp.Laterality)
			{
				// Only here does the pane assign the navigator's position directly; every button
				// goes through a navigator method instead.
				_navigator.CurrentPosition = cp;
			}

			// This restores the control that had focus before, in case assigning CurrentPosition
			// moved focus elsewhere.
			if(this.ActiveControl == ac)
				return;
			this.ActiveControl = ac;
		}

		/// <summary>
		/// Both name maps depend on the designer Name strings. A renamed box falls through to
		/// Measure.ToothSide and Laterality.None.
		/// </summary>
		private Measure GetMeasureFromTextBoxName(string name)
		{
			switch(name)
			{
				case "textBoxLeftPD":
				case "textBoxCenterPD":
				case "textBoxRightPD":
				{
					return Measure.ProbingDepth;
				}
				case "textBoxLeftGM":
				case "textBoxCenterGM":
				case "textBoxRightGM":
				{
					return Measure.GingivalMargin;
				}
				case "textBoxLeftMGJ":
				case "textBoxCenterMGJ":
				case "textBoxRightMGJ":
				{
					return Measure.MucogingivalJunction;
				}
				case "textBoxLeftCAL":
				case "textBoxCenterCAL":
				case "textBoxRightCAL":
				{
					return Measure.ClinicalAttachmentLevel;
				}
				default:
				{
					// Any unknown name falls here. Example: a box renamed textBoxLeftPD2 would
					// give ToothSide as its measure.
					return Measure.ToothSide;
				}
			}
		}

		private Laterality GetLateralityFromTextBoxName(string name)
		{
			switch(name)
			{
				case "textBoxLeftPD":
				case "textBoxLeftGM":
				case "textBoxLeftMGJ":
				case "textBoxLeftCAL":
				{
					return Laterality.Left;
				}
				case "textBoxCenterPD":
				case "textBoxCenterGM":
				case "textBoxCenterMGJ":
				case "textBoxCenterCAL":
				{
					return Laterality.Center;
				}
				case "textBoxRightPD":
				case "textBoxRightGM":
				case "textBoxRightMGJ":
				case "textBoxRightCAL":
				{
					return Laterality.Right;
				}
				default:
				{
					return Laterality.None;
				}
			}
		}

		/// <summary>
		/// The reverse of the name maps: it returns the box whose Name matches, or null for any
		/// other string.
		/// </summary>
		private System.Windows.Forms.TextBox GetTextBoxFromName(string name)
		{
			switch(name)
			{
				case "textBoxLeftPD":
					return textBoxLeftPD;
				case "textBoxCenterPD":
					return textBoxCenterPD;
				case "textBoxRightPD":
					return textBoxRightPD;
				case "textBoxLeftGM":
					return textBoxLeftGM;
				case "textBoxCenterGM":
					return textBoxCenterGM;
				case "textBoxRightGM":
					return textBoxRightGM;
				case "textBoxLeftMGJ":
					return textBoxLeftMGJ;
				case "textBoxCenterMGJ":
					return textBoxCenterMGJ;
				case "textBoxRightMGJ":
					return textBoxRightMGJ;
				case "textBoxLeftCAL":
					return textBoxLeftCAL;
				case "textBoxCenterCAL":
					return textBoxCenterCAL;
				case "textBoxRightCAL":
					return textBoxRightCAL;
				default:
					break;
			}
			return null;
		}

		/// <summary>
		/// While errorState is set, the selection is kept so that AnyTextBox_Enter can return focus
		/// to it.
		/// </summary>
		private void AnyTextBox_Leave(object sender, System.EventArgs e)
		{
			if(!this.errorState)
			{
				this.TextBoxSelected = null;
			}
		}

		public void radioButtonBoneloss_CheckedChanged(object sender, System.EventArgs e)
		{
			BoneLossEnum selectedBone = BoneLossEnum.none;
			// A radio group raises CheckedChanged for the button losing its check as well. Only
			// the newly checked button is handled here.
			if(((System.Windows.Forms.RadioButton)sender).Checked == true)
			{
				// The button caption picks the level. "None" and any caption not listed give none.
				switch(((System.Windows.Forms.RadioButton)sender).Text)
				{
					case "Mild":
						selectedBone = BoneLossEnum.mild;
						break;
					case "Moderate":
						selectedBone = BoneLossEnum.moderate;
						break;
					case "Severe":
						selectedBone = BoneLossEnum.severe;
						break;
					default:
						break;
				}

				// Example: the cell is blank and the user checks None. Then flag and setflag are
				// both Delete, and undo is skipped only if GetBoneLoss for the blank cell returns
				// none. Checking Mild on the same blank cell gives setflag Set, which differs from
				// Delete, so undo is saved.
				eFlag flag = _dataSource.BoneLossIsBlank() ? eFlag.Delete : eFlag.Set;
				// GetHashCode on an int-based enum returns its numeric value, so this compares the
				// underlying values.
				int setValue = _dataSource.GetBoneLoss().GetHashCode();
				// Delete is recorded only when None is chosen on a blank cell; every other choice
				// records Set. The undo entry is skipped when both the value and the flag match
				// what is stored.
				eFlag setflag = selectedBone.GetHashCode() == ((int)BoneLossEnum.none) && ((int)eFlag.Delete == (int)flag) ? eFlag.Delete : eFlag.Set;

				if(setValue != selectedBone.GetHashCode() || setflag != flag)
				{
					// The undo entry uses the navigator's position and the cached tooth,
					// laterality and side.
					_navigator.SaveUndoData(_navigator.CurrentPosition, 
						Measure.Boneloss, 
						_currentToothPosition, 
						_currentLaterality, 
						_currentToothSide, 
						setflag, 
						selectedBone.GetHashCode());
				}

				// Bone loss does not mark the exam dirty here. radioButton_Click and
				// SetBoneLossRadioButton do that.
				_dataSource.SetBoneLoss(selectedBone);
			}	
		}



		public void radioButtonPlaque_CheckedChanged(object sender, System.EventArgs e)
		{
			PlaqueEnum plaqueSelected = PlaqueEnum.Plaque_None;
			if(((System.Windows.Forms.RadioButton)sender).Checked == true)
			{
				switch(((System.Windows.Forms.RadioButton)sender).Text)
				{
					case "Light":
						plaqueSelected = PlaqueEnum.Plaque_Light;
						break;
					case "Moderate":
						plaqueSelected = PlaqueEnum.Plaque_Moderate;
						break;
					case "Heavy":
						plaqueSelected = PlaqueEnum.Plaque_Heavy;
						break;
					default:
						break;
				}

				// Same flag rule as bone loss: Delete only for None on a blank cell. Example:
				// stored Light, user checks Heavy. The values differ, so Set with Heavy's value is
				// saved and the exam is marked dirty.
				eFlag flag = _dataSource.PlaqueIsBlank() ? eFlag.Delete : eFlag.Set;
				int setValue = _dataSource.GetPlaque().GetHashCode();
				eFlag setflag = plaqueSelected.GetHashCode() == ((int)PlaqueEnum.Plaque_None) && ((int)eFlag.Delete == (int)flag) ? eFlag.Delete : eFlag.Set;

				if(setValue != plaqueSelected.GetHashCode() || setflag != flag)
				{
					_navigator.SaveUndoData(_navigator.CurrentPosition, 
						Measure.Plaque, 
						_currentToothPosition, 
						_currentLaterality, 
						_currentToothSide, 
						setflag, 
						plaqueSelected.GetHashCode());

					// Unlike bone loss and mobility, plaque marks the exam dirty here, and only
					// when an undo entry was saved.
					_dataSource.SetCurrentExamDirty(true);
				}

				_dataSource.SetPlaque(plaqueSelected);
			}

		}


		public void radioButtonMobility_CheckedChanged(object sender, System.EventArgs e)
		{	
			if(((System.Windows.Forms.RadioButton)sender).Checked == true)
			{
				// The caption is the mobility grade itself, "0" to "4". Convert.ToByte depends on
				// those captions.
				byte mobilitySelected = Convert.ToByte(((System.Windows.Forms.RadioButton)sender).Text);

				eFlag flag = _dataSource.MobilityIsBlank() ? eFlag.Delete : eFlag.Set;
				// GetMobility's result is compared with the byte's GetHashCode, which for a byte
				// is its value. Example: stored 2, user checks 3. Set 3 is saved to undo, then 3
				// is stored.
				int setValue = _dataSource.GetMobility();
				// As with bone loss, Delete is recorded only for 0 on a blank cell.
				eFlag setflag = mobilitySelected.GetHashCode() == 0 && ((int)eFlag.Delete == (int)flag) ? eFlag.Delete : eFlag.Set;


				if(setValue != mobilitySelected.GetHashCode() || setflag != flag)
				{
					_navigator.SaveUndoData(_navigator.CurrentPosition, 
						Measure.Mobility, 
						_currentToothPosition, 
						_currentLaterality, 
						_currentToothSide, 
						setflag, 
						mobilitySelected);
				}
				_dataSource.SetMobility(mobilitySelected);

			}

		}

		/// <summary>
		/// The pad's value goes to the navigator's current measurement, not to the focused text
		/// box.
		/// </summary>
		public void numericPad1_NumberGenerated()
		{
			// The value is read after the event, so the pad must set LastNumberGenerated before it
			// raises NumberGenerated.
			int value = numericPad1.LastNumberGenerated;
			_navigator.InputNumberToCurrentMeasurement(value);
		}

		#region Furcation Combo Box Event Handling Functions

		/// <summary>
		/// The three drop-down wrappers only add the laterality and route to the shared method.
		/// </summary>
		private void AdjustWidthLeftComboBox_DropDown(object sender, System.EventArgs e)
		{
			AdjustWidthComboBox_DropDown(sender,Laterality.Left);
		}

		private void AdjustWidthCenterComboBox_DropDown(object sender, System.EventArgs e)
		{
			AdjustWidthComboBox_DropDown(sender,Laterality.Center);
		}

		private void AdjustWidthRightComboBox_DropDown(object sender, System.EventArgs e)
		{
			AdjustWidthComboBox_DropDown(sender, Laterality.Right);
		}

		/// <summary>
		/// While the drop-down is open, the list shows the long descriptions;
		/// FurcationGradeComboBox_DropDownClosed puts the short labels back. Both lists must stay
		/// in grade order so the saved index still names the same grade.
		/// </summary>
		private void AdjustWidthComboBox_DropDown(object sender, Laterality lat)
		{
			ComboBox CBox = (ComboBox)sender;
			// This bold black-on-white style stays on the combo after it closes. Only
			// ClearTextBoxBackground, or SetFurcationBackground when this is the cursor's combo,
			// resets it.
			CBox.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
			CBox.ForeColor = System.Drawing.Color.Black;
			CBox.BackColor = System.Drawing.Color.White;
			int old_selectedIndex = CBox.SelectedIndex;

			// While the items are being swapped, SelectedItem is null, and
			// furcationComboSelectedIndexChanged ignores that case. Restoring the index then fires
			// that handler once with the unchanged grade.
			CBox.Items.Clear();
			CBox.Items.AddRange(FullFurcationText);
			// When nothing was selected, the saved index is -1, and restoring it leaves the
			// selection empty.
			CBox.SelectedIndex = old_selectedIndex;
			// The measurement starts from the current drop-down width, so the list never becomes
			// narrower than it was.
			int maxwidth = CBox.DropDownWidth;
			
		  	// The Graphics object measures with the bold font just assigned, so the width fits the
		  	// text as it will be drawn.
		  	System.Drawing.Graphics g = CBox.CreateGraphics();
		  	System.Drawing.Font f = CBox.Font;
			// Scrollbar width is added only when there are more items than MaxDropDownItems. With
			// five grades and the default limit of eight, it adds nothing.
			int withVscroll = (CBox.Items.Count > CBox.MaxDropDownItems)
				? SystemInformation.VerticalScrollBarWidth
				: 0;  
				
			// Each item is cast to string by the foreach. Example: if the widest description
			// measures 230 pixels and DropDownWidth was 40, the list opens 230 pixels wide.
			foreach(string s in ((ComboBox)sender).Items)
			{
		  		int curwidth = (int)g.MeasureString(s, f).Width + withVscroll;
		  		if (maxwidth < curwidth)
		  		{
		  			maxwidth = curwidth;
		  		}
			}
			CBox.DropDownWidth = maxwidth;
		}




		private void FurcationGradeLeftComboBox_DropDownClosed(object sender, System.EventArgs e)
		{
			FurcationGradeComboBox_DropDownClosed(sender, Laterality.Left);
		}

		private void FurcationGradeCenterComboBox_DropDownClosed(object sender, System.EventArgs e)
		{
			FurcationGradeComboBox_DropDownClosed(sender, Laterality.Center);
		}

		private void FurcationGradeRightComboBox_DropDownClosed(object sender, System.EventArgs e)
		{
			FurcationGradeComboBox_DropDownClosed(sender, Laterality.Right);
		}

		/// <summary>
		/// Reverses the drop-down swap by index, so the closed combo shows the short code for the
		/// grade picked in the long list.
		/// </summary>
		private void FurcationGradeComboBox_DropDownClosed(object sender, Laterality lat)
		{
			ComboBox CBox = (ComboBox)sender;
			int selectedIndex = CBox.SelectedIndex;
			// Clearing the items makes SelectedItem null, which the grade handler ignores.
			// Restoring the index then runs the handler once more with the same grade.
			CBox.Items.Clear();
			CBox.Items.AddRange(ShortFurcationText);
			CBox.SelectedIndex = selectedIndex;

			// The beep plays on every close, even when the grade did not change or the list was
			// dismissed.
			if(this._navigator.PlayBeep)
			{
				System.Media.SystemSounds.Beep.Play();
			}

			// This re-applies the preference colours to the combo at the cursor after the
			// drop-down forced bold black-on-white.
			SetFurcationBackground();
		}
		#endregion Furcation Combo Box Event Handling Functions

		#region Arch/Side Button Event Handling Functions
		/// <summary>
		/// Arch and side toggles only forward to the navigator. The new tooth side arrives through
		/// PositionChanged.
		/// </summary>
		private void ArchBtn_Click(object sender, System.EventArgs e)
		{
			_navigator.ToggleArch(); 
		}

		private void SideBtn_Click(object sender, System.EventArgs e)
		{
			_navigator.ToggleSide();

		}
		#endregion Arch/Side Button Event Handling Functions

		#region Navigation Buttons Event Handling

		/// <summary>
		/// Next, Prev and Resume move along the navigator's script. Their captions and enabled
		/// state come from UpdateNavigationStrings on each refresh.
		/// </summary>
		private void NextBtn_Click(object sender, System.EventArgs e)
		{
			_navigator.NavigateNextInScript(false);
		}

		private void PrevBtn_Click(object sender, System.EventArgs e)
		{
			_navigator.NavigatePreviousInScript();
		}

		private void ResumeBtn_Click(object sender, System.EventArgs e)
		{
			_navigator.Resume();
		}
		#endregion Navigation Buttons Event Handling

		#region Incoming Voice Command Processing
		/// <summary>
		/// Setting Checked raises radioButtonPlaque_CheckedChanged when the handlers are attached,
		/// and that handler records undo and stores the value. A button already checked raises
		/// nothing. Unlike the mobility and bone-loss setters, this method never marks the exam
		/// dirty itself.
		/// </summary>
		public void SetPlaqueRadioButton(PlaqueEnum value)
		{
			switch(value)
			{
				case PlaqueEnum.Plaque_None:
					radioButtonPlaqueNone.Checked = true;
					break;
				case PlaqueEnum.Plaque_Light:
					radioButtonPlaqueLight.Checked = true;
					break;
				case PlaqueEnum.Plaque_Moderate:
					radioButtonPlaqueModerate.Checked = true;
					break;
				case PlaqueEnum.Plaque_Heavy:
					radioButtonPlaqueHeavy.Checked = true;
					break;
			}
			if(_navigator.PlayBeep)
			{
				System.Media.SystemSounds.Beep.Play();
			}
		}

		// Mobility
		public void SetMobilityRadioButton(byte value)
		{
			// needSave is set only when the check actually moves, so repeating the current value
			// does not dirty the exam. The beep plays in every case, even for a value outside 0 to
			// 4.
			bool needSave = false;
			switch(value)
			{
				case 0:
					if(!radioButtonMobility0.Checked)
					needSave = true;
					radioButtonMobility0.Checked = true;
					break;
				case 1:
					if(!radioButtonMobility1.Checked)
					needSave = true;
					radioButtonMobility1.Checked = true;
					break;
				case 2:
					if(!radioButtonMobility2.Checked)
					needSave = true;
					radioButtonMobility2.Checked = true;
					break;
				case 3:
					if(!radioButtonMobility3.Checked)
					needSave = true;
					radioButtonMobility3.Checked = true;
					break;
				case 4:
					if(!radioButtonMobility4.Checked)
					needSave = true;
					radioButtonMobility4.Checked = true;
					break;
			}
			// Voice input marks the exam dirty here, because radioButtonMobility_CheckedChanged
			// never does.
			if(needSave)
			{
				_dataSource.SetCurrentExamDirty(true);
			}
			if(_navigator.PlayBeep)
			{
				System.Media.SystemSounds.Beep.Play();
			}
		}

		// BoneLoss
		public void SetBoneLossRadioButton(BoneLossEnum value)
		{
			// Same needSave pattern as SetMobilityRadioButton. Undo and storage still come from
			// radioButtonBoneloss_CheckedChanged when the check moves.
			bool needSave = false;
			switch(value)
			{
				case BoneLossEnum.none:
					if(!radioButtonBonelossNone.Checked)
					needSave = true;
					radioButtonBonelossNone.Checked = true;
					break;
				case BoneLossEnum.mild:
					if(!radioButtonBonelossMild.Checked)
					needSave = true;
					radioButtonBonelossMild.Checked = true;
					break;
				case BoneLossEnum.moderate:
					if(!radioButtonBonelossModerate.Checked)
					needSave = true;
					radioButtonBonelossModerate.Checked = true;
					break;
				case BoneLossEnum.severe:
					if(!radioButtonBonelossSevere.Checked)
					needSave = true;
					radioButtonBonelossSevere.Checked = true;
					break;
			}
			if(needSave)
			{
				_dataSource.SetCurrentExamDirty(true);
			}
			if(_navigator.PlayBeep)
			{
				System.Media.SystemSounds.Beep.Play();
			}
		}

		/// <summary>
		/// Setting SelectedIndex fires the SelectedIndexChanged handler, which saves undo and
		/// stores the grade. -1 clears the selection, and the handler ignores it. Values other than
		/// -1 to 4 throw ArgumentOutOfRangeException.
		/// </summary>
		public void SetFurcationGrade(Laterality lat, int value)
		{
			switch(lat)
			{
				case Laterality.Left:
					furcationGradeLeftCombo.SelectedIndex = value;
					break;
				case Laterality.Center:
					furcationGradeCenterCombo.SelectedIndex = value;
					break;
				case Laterality.Right:
					furcationGradeRightCombo.SelectedIndex = value;
					break;
				// Laterality.None, or any other value, changes no combo.
				default:
					break;
			}
		}

		/// <summary>
		/// Both parameters are ignored. The pictures are redrawn from the data source, which must
		/// already hold the new value.
		/// </summary>
		public void SetBleeding(Laterality lat, bool isBleeding)
		{
			UpdateBleeding();
		}

		public void SetSuppuration(Laterality lat, bool isSuppuration)
		{
			UpdateSuppuration();
		}
		#endregion Incoming Voice Command Processing

		#region Navigation Control - Events Handling

		/// <summary>
		/// The navigation pictures use the same image-swap pattern as the value buttons, casting
		/// sender to PictureBox. Each handler is attached only to its own picture.
		/// </summary>
		private void ultraButtonNavigateRight_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.Btnright_DWN();
		}

		private void ultraButtonNavigateRight_MouseHover(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.Btnright_RO();
		}

		private void ultraButtonNavigateRight_MouseLeave(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.Btnright();
		}

		private void ultraButtonNavigateRight_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.Btnright_RO();
		}


		private void ultraButtonNavigateDown_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.Btndown_DWN();
		}

		private void ultraButtonNavigateDown_MouseHover(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.Btndown_RO();
		}

		private void ultraButtonNavigateDown_MouseLeave(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.Btndown();
		}

		private void ultraButtonNavigateDown_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.Btndown_RO();
		}


		private void ultraButtonNavigateLeft_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.Btnleft_DWN();
		}

		private void ultraButtonNavigateLeft_MouseHover(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.Btnleft_RO();
		}

		private void ultraButtonNavigateLeft_MouseLeave(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.Btnleft();
		}

		private void ultraButtonNavigateLeft_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.Btnleft_RO();
		}


		private void ultraButtonPreviousTooth_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.PreviousTooth_DWN();
		}

		private void ultraButtonPreviousTooth_MouseHover(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.PreviousTooth_RO();
		}

		private void ultraButtonPreviousTooth_MouseLeave(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.PreviousTooth();
		}

		private void ultraButtonPreviousTooth_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.PreviousTooth_RO();
		}


		private void ultraButtonNavigateUp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.Btnup_DWN();
		}

		private void ultraButtonNavigateUp_MouseHover(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.Btnup_RO();
		}

		private void ultraButtonNavigateUp_MouseLeave(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.Btnup();
		}

		private void ultraButtonNavigateUp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.Btnup_RO();
		}

		private void ultraButtonNextTooth_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.NextTooth_DWN();
		}

		private void ultraButtonNextTooth_MouseHover(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.NextTooth_RO();
		}

		private void ultraButtonNextTooth_MouseLeave(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.NextTooth();
		}

		private void ultraButtonNextTooth_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			((System.Windows.Forms.PictureBox)sender).Image = PerioResources.SharedResources.NextTooth_RO();
		}

		#endregion

		#region attempts to fix reset of mobility/bone loss combo with mouse click.
		private void radioButton_Click(object sender, System.EventArgs e)
		{
			// A mouse click on any mobility, plaque or bone-loss button marks the exam dirty, even
			// when the value did not change.
			_dataSource.SetCurrentExamDirty(true);
		}
		#endregion


		#region Furcation Combo Box Event Handling
		private void furcationGradeComboBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			ComboBox fgcb = (ComboBox)sender;
			// Digits 0 to 4 select the grade by index, and any other key collapses the text
			// selection.
			switch(e.KeyChar)
			{
				case '0':
					// Example: typing '3' sets index 3, which is "F3:" in the short list, and the
					// grade handler stores 3 when attached. SelectionChangeCommitted is raised
					// only by user selection, not by this code change, so focus is not moved.
					fgcb.SelectedIndex = 0; 
					break;
				case '1':
					fgcb.SelectedIndex = 1; 
					break;
				case '2':
					fgcb.SelectedIndex = 2; 
					break;
				case '3':
					fgcb.SelectedIndex = 3; 
					break;
				case '4':
					fgcb.SelectedIndex = 4;
					break;
				default:
					fgcb.Select(0,0);
					break;

			}
			// Handled is always set, so the combo never receives typed characters; its text
			// changes only through these indexes.
			e.Handled = true;
		}
		#endregion

		private void DataPaneView_Enter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// This maps the navigator's current position to its text box. Furcation and other measures
		/// give null. Every control returned is a TextBox, which the cast in SetFocusToCurrent
		/// relies on.
		/// </summary>
		private Control GetControlFromResumeText()
		{
			Control c = null;
			CursorPosition cur_point = _navigator.CurrentPosition;
			if(cur_point != null)
			{
				if(cur_point.Measurement == Measure.ProbingDepth)
				{
					if(cur_point.Laterality == Laterality.Left)
					{
						c = textBoxLeftPD;
					}
					else if(cur_point.Laterality == Laterality.Center)
					{
						c = textBoxCenterPD;
					}
					else if(cur_point.Laterality == Laterality.Right)
					{
						c = textBoxRightPD;
					}
				}
				else if(cur_point.Measurement == Measure.GingivalMargin)
				{
					if(cur_point.Laterality == Laterality.Left)
					{
						c = textBoxLeftGM;
					}
					else if(cur_point.Laterality == Laterality.Center)
					{
						c = textBoxCenterGM;
					}
					else if(cur_point.Laterality == Laterality.Right)
					{
						c = textBoxRightGM;
					}
				}
				else if(cur_point.Measurement == Measure.ClinicalAttachmentLevel)
				{
					if(cur_point.Laterality == Laterality.Left)
					{
						c = textBoxLeftCAL;
					}
					else if(cur_point.Laterality == Laterality.Center)
					{
						c = textBoxCenterCAL;
					}
					else if(cur_point.Laterality == Laterality.Right)
					{
						c = textBoxRightCAL;
					}
				}
				// This is a separate if rather than else-if. The measures are exclusive, so at
				// most one branch assigns c.
				if(cur_point.Measurement == Measure.MucogingivalJunction)
				{
					if(cur_point.Laterality == Laterality.Left)
					{
						c = textBoxLeftMGJ;
					}
					else if(cur_point.Laterality == Laterality.Center)
					{
						c = textBoxCenterMGJ;
					}
					else if(cur_point.Laterality == Laterality.Right)
					{
						c = textBoxRightMGJ;
					}
				}
			}
			return c;
		}

		public void SetFocusToCurrent()
		{
			// Casting null to TextBox gives null. Furcation and other measures therefore skip the
			// focus step.
			TextBox c = (TextBox)GetControlFromResumeText();
			if( c != null)
			{
				c.Focus();
				// Collapsing the selection keeps the existing value from showing as highlighted.
				c.SelectionLength = 0;
			}
		}


		public void SetSideColor()
		{
			// These defaults apply when preferences are missing. When preferences exist, only the
			// colour for the current side is replaced, and the foreground always comes from the
			// preferences.
			Color distalColor = Color.FromArgb(255, 255, 132);
			Color mesialColor = Color.FromArgb(132, 255, 255);
			Color labelColor = Color.Black;
			if(_VPProvider != null && _VPProvider.VisualPreferences != null
				&& _VPProvider.VisualPreferences.DataEntryPrefs != null)
			{
				// Example: on the distal side with preferences present, the label gets
				// DE_DataBackgroundStartColor. On the other side it gets
				// DE_DataBackgroundEndColor.
				if(_currentToothSide == ToothSide.ToothSideDistal)
				{
					distalColor = _VPProvider.VisualPreferences.DataEntryPrefs.DE_DataBackgroundStartColor;
				}
				else
				{
					mesialColor = _VPProvider.VisualPreferences.DataEntryPrefs.DE_DataBackgroundEndColor;
				}
				labelColor = _VPProvider.VisualPreferences.DataEntryPrefs.DE_DataColor;
			}
			if(_currentToothSide == ToothSide.ToothSideDistal)
			{
				LabelToothSide.BackColor = distalColor;
			}
			else
			{
				LabelToothSide.BackColor = mesialColor;
			}
			
			LabelToothSide.ForeColor = labelColor;

		}
		public void SetTextBoxBackground()
		{
			// Without preferences nothing is cleared or highlighted, so any earlier highlighting
			// stays as it was.
			if(_VPProvider != null && _VPProvider.VisualPreferences != null
				&& _VPProvider.VisualPreferences.DataEntryPrefs != null)
			{
				Color highlightcolor = _navigator.IsInHistoryMode()
					? Color.Transparent
					: _VPProvider.VisualPreferences.DataEntryPrefs.DE_SelectedFocusColor;
				Color textColor = _VPProvider.VisualPreferences.DataEntryPrefs.DE_SelectedDataColor;

				// Everything is cleared first so that only one site stays highlighted after the
				// cursor moves. In history mode this clearing is the only effect.
				ClearTextBoxBackground();

				if(!_navigator.IsInHistoryMode())
				{
					SetBleedingAndSuppurationBackground(_navigator.CurrentPosition.Laterality, highlightcolor);

					// The furcation highlight follows the navigator's position and applies in
					// every display state, unlike the text box highlight below.
					SetFurcationBackground(highlightcolor, textColor);

					// In states two and three no text box is highlighted unless the letters trail,
					// because the displayed site was not moved to the navigator's position.
					if((dspState != DisplayState.two && dspState != DisplayState.three) || _navigator.CurrentPosition.LettersTrail == true)
					{
						// The text box highlight follows the displayed site, not the navigator.
						// Example: a displayed site of Center and GingivalMargin bolds
						// textBoxCenterGM with the preference colours.
						Measure m = _dpCursorposition.Measurement;
						switch(m)
						{
							case Measure.ProbingDepth:
								switch(_dpCursorposition.Laterality)
								{
									case Laterality.Left:
										textBoxLeftPD.BackColor = highlightcolor;
										textBoxLeftPD.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
										textBoxLeftPD.ForeColor = textColor;
										break;
									case Laterality.Center:
										textBoxCenterPD.BackColor = highlightcolor;
										textBoxCenterPD.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
										textBoxCenterPD.ForeColor = textColor;
										break;
									case Laterality.Right:
										textBoxRightPD.BackColor = highlightcolor;
										textBoxRightPD.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
										textBoxRightPD.ForeColor = textColor;
										break;
								}
								break;
							case Measure.GingivalMargin:
								switch(_dpCursorposition.Laterality)
								{
									case Laterality.Left:
										textBoxLeftGM.BackColor = highlightcolor;
										textBoxLeftGM.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
										textBoxLeftGM.ForeColor = textColor;
										
										break;
									case Laterality.Center:
										textBoxCenterGM.BackColor = highlightcolor;
										textBoxCenterGM.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
										textBoxCenterGM.ForeColor = textColor;
										
										break;
									case Laterality.Right:
										textBoxRightGM.BackColor = highlightcolor;
										textBoxRightGM.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
										textBoxRightGM.ForeColor = textColor;
										
										break;
								}
								break;
							case Measure.ClinicalAttachmentLevel:
								switch(_dpCursorposition.Laterality)
								{
									case Laterality.Left:
										textBoxLeftCAL.BackColor = highlightcolor;
										textBoxLeftCAL.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
										textBoxLeftCAL.ForeColor = textColor;
										break;
									case Laterality.Center:
										textBoxCenterCAL.BackColor = highlightcolor;
										textBoxCenterCAL.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
										textBoxCenterCAL.ForeColor = textColor;
										break;
									case Laterality.Right:
										textBoxRightCAL.BackColor = highlightcolor;
										textBoxRightCAL.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
										textBoxRightCAL.ForeColor = textColor;
										break;
								}
								break;
							case Measure.MucogingivalJunction:
								switch(_dpCursorposition.Laterality)
								{
									case Laterality.Left:
										textBoxLeftMGJ.BackColor = highlightcolor;
										textBoxLeftMGJ.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
										textBoxLeftMGJ.ForeColor = textColor;
										break;
									case Laterality.Center:
										textBoxCenterMGJ.BackColor = highlightcolor;
										textBoxCenterMGJ.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
										textBoxCenterMGJ.ForeColor = textColor;
										break;
									case Laterality.Right:
										textBoxRightMGJ.BackColor = highlightcolor;
										textBoxRightMGJ.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
										textBoxRightMGJ.ForeColor = textColor;
										break;
								}
								break;
						}
					}
				}
			}
		}
		/// <summary>
		/// This variant is used after a drop-down closes. With no preferences it returns at once,
		/// and the combo keeps the drop-down's bold styling.
		/// </summary>
		private void SetFurcationBackground()
		{
			if(_VPProvider == null || _VPProvider.VisualPreferences == null
				|| _VPProvider.VisualPreferences.DataEntryPrefs == null)
			{
				return;
			}
			SetFurcationBackground(
				_VPProvider.VisualPreferences.DataEntryPrefs.DE_SelectedFocusColor,
				_VPProvider.VisualPreferences.DataEntryPrefs.DE_SelectedDataColor);
		}

		/// <summary>
		/// This highlights a combo for the navigator's current laterality. When the letters do not
		/// trail, the laterality maps to another column. On the distal side, Left goes to the right
		/// combo, Center to the left and Right to the center. On the other side, Left goes to
		/// center, Center to right and Right to left. When the letters trail, the same column is
		/// used.
		/// </summary>
		private void SetFurcationBackground(Color bkgnd, Color text)
		{
			// Nothing is highlighted unless the navigator reports the cursor at a furcation site.
			// The selection collapse at the end runs either way.
			if(_navigator.IsCursorAtFurcationLocation())
			{
				if(!_navigator.CurrentPosition.LettersTrail
					)
				{
					if(_navigator.CurrentPosition.Side == ToothSide.ToothSideDistal)
					{
						switch(_navigator.CurrentPosition.Laterality)
						{
							case Laterality.Left:
								furcationGradeRightCombo.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
								furcationGradeRightCombo.ForeColor = text;
								furcationGradeRightCombo.BackColor = bkgnd;
								break;
							case Laterality.Center:
								furcationGradeLeftCombo.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
								furcationGradeLeftCombo.ForeColor = text;
								furcationGradeLeftCombo.BackColor = bkgnd;
								break;
							case Laterality.Right:
								furcationGradeCenterCombo.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
								furcationGradeCenterCombo.ForeColor = text;
								furcationGradeCenterCombo.BackColor = bkgnd;
								break;
						}
					}
					else
					{
						switch(_navigator.CurrentPosition.Laterality)
						{
							case Laterality.Left:
								furcationGradeCenterCombo.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
								furcationGradeCenterCombo.ForeColor = text;
								furcationGradeCenterCombo.BackColor = bkgnd;
								break;
							case Laterality.Center:
								furcationGradeRightCombo.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
								furcationGradeRightCombo.ForeColor = text;
								furcationGradeRightCombo.BackColor = bkgnd;
								break;
							case Laterality.Right:
								furcationGradeLeftCombo.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
								furcationGradeLeftCombo.ForeColor = text;
								furcationGradeLeftCombo.BackColor = bkgnd;
								break;
						}
					}
				}
				else
				{
					switch(_navigator.CurrentPosition.Laterality)
					{
						case Laterality.Left:
							furcationGradeLeftCombo.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
							furcationGradeLeftCombo.ForeColor = text;
							furcationGradeLeftCombo.BackColor = bkgnd;
							break;
						case Laterality.Center:
							furcationGradeCenterCombo.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
							furcationGradeCenterCombo.ForeColor = text;
							furcationGradeCenterCombo.BackColor = bkgnd;
							break;
						case Laterality.Right:
							furcationGradeRightCombo.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Bold);
							furcationGradeRightCombo.ForeColor = text;
							furcationGradeRightCombo.BackColor = bkgnd;
							break;
					}
				}
			}
			// This collapses any text selection in all three editable combos.
			furcationGradeLeftCombo.SelectionLength = 0;
			furcationGradeCenterCombo.SelectionLength = 0;
			furcationGradeRightCombo.SelectionLength = 0;
		}


		/// <summary>
		/// When the letters do not trail, the column comes from the previous location string:
		/// "/D/", "/C/" or "/M/" picks distal, center or mesial. That choice is placed left or
		/// right by tooth range, matching the labels set in changePositionlabels. State zero
		/// highlights nothing. When the letters trail, lat picks the column directly.
		/// </summary>
		private void SetBleedingAndSuppurationBackground(Laterality lat, Color clr)
		{
			// The displayed site's tooth decides the column placement, while the column itself is
			// read from the navigator's previous location text.
			string prevPosition = _navigator.PreviousLocation();

			if(!_navigator.CurrentPosition.LettersTrail) 
			{
				// treat the letters side as mesial.
				// treat the letterless side as distal

				if(dspState != DisplayState.zero)
				{
					// Example: displayed tooth 30 with "/M/" in the previous location highlights
					// the right column, while tooth 14 with the same text highlights the left.
					// Positions 9 to 24, and any outside 1 to 32, take the swapped branch.
					if((_dpCursorposition.ToothPosition >= 1 
						&& _dpCursorposition.ToothPosition <= 8) || (_dpCursorposition.ToothPosition >= 25 
						&& _dpCursorposition.ToothPosition <= 32))
					{
						// mesial on right, distal on left
						// prev should have distal in it.
						if(prevPosition.Contains("/D/"))
						{
							pictureBoxLeftBld.BackColor = clr;
							pictureBoxLeftSup.BackColor = clr;
						}
						else if(prevPosition.Contains("/C/"))
						{ 
							pictureBoxCenterBld.BackColor = clr;
							pictureBoxCenterSup.BackColor = clr;
						}
						else if(prevPosition.Contains("/M/"))
						{
							pictureBoxRightBld.BackColor = clr;
							pictureBoxRightSup.BackColor = clr;
						}
					}
					else
					{
						// mesial on left, distal on right
						// prev should have mesial in it.
						if(prevPosition.Contains("/D/"))
						{
							pictureBoxRightBld.BackColor = clr;
							pictureBoxRightSup.BackColor = clr;
						}
						else if(prevPosition.Contains("/C/")) 
						{
							pictureBoxCenterBld.BackColor = clr;
							pictureBoxCenterSup.BackColor = clr;
						}
						else if(prevPosition.Contains("/M/"))
						{
							pictureBoxLeftBld.BackColor = clr;
							pictureBoxLeftSup.BackColor = clr;
						}
					}
				}

			}
			else
			{	
				// just use the same laterality from before.
				if(lat == Laterality.Left)
				{ 

					pictureBoxLeftBld.BackColor = clr;
					pictureBoxLeftSup.BackColor = clr;
				}
				else if(lat == Laterality.Center)
				{	
	 
					pictureBoxCenterBld.BackColor = clr;
					pictureBoxCenterSup.BackColor = clr;
				}
				else if(lat == Laterality.Right)
				{	
 
					pictureBoxRightBld.BackColor = clr;
					pictureBoxRightSup.BackColor = clr;
				}
			}
		}


		/// <summary>
		/// Clear the background color of text PD, GM, MGJ, & CAL
		/// </summary>
		private void	ClearTextBoxBackground()
		{
			// Resets all twelve boxes and three combos to white with regular black text, and all
			// eight pictures to the control colour. This undoes every highlight that
			// SetTextBoxBackground and the drop-down can apply.
			Color backgroundclr = Color.FromArgb(255, 255, 255);
			Color textclr = Color.FromArgb(0,0,0);

			textBoxLeftPD.BackColor = backgroundclr;
			textBoxLeftPD.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Regular);
			textBoxLeftPD.ForeColor	= textclr;
			textBoxCenterPD.BackColor = backgroundclr;
			textBoxCenterPD.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Regular);
			textBoxCenterPD.ForeColor = textclr;
			textBoxRightPD.BackColor = backgroundclr;
			textBoxRightPD.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Regular);
			textBoxRightPD.ForeColor = textclr;
			
			textBoxLeftGM.BackColor = backgroundclr;
			textBoxLeftGM.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Regular);
			textBoxLeftGM.ForeColor = textclr;
			textBoxCenterGM.BackColor = backgroundclr;
			textBoxCenterGM.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Regular);
			textBoxCenterGM.ForeColor = textclr;
			textBoxRightGM.BackColor = backgroundclr;
			textBoxRightGM.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Regular);
			textBoxRightGM.ForeColor = textclr;
			textBoxLeftCAL.BackColor = backgroundclr;
			textBoxLeftCAL.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Regular);
			textBoxLeftCAL.ForeColor = textclr;
			textBoxCenterCAL.BackColor = backgroundclr;
			textBoxCenterCAL.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Regular);
			textBoxCenterCAL.ForeColor = textclr;
			textBoxRightCAL.BackColor = backgroundclr;
			textBoxRightCAL.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Regular);
			textBoxRightCAL.ForeColor = textclr;		
			textBoxLeftMGJ.BackColor = backgroundclr;
			textBoxLeftMGJ.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Regular);
			textBoxLeftMGJ.ForeColor = textclr;
			textBoxCenterMGJ.BackColor = backgroundclr;
			textBoxCenterMGJ.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Regular);
			textBoxCenterMGJ.ForeColor = textclr;
			textBoxRightMGJ.BackColor = backgroundclr;
			textBoxRightMGJ.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Regular);
			textBoxRightMGJ.ForeColor = textclr;

			this.pictureBoxLeftBld.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxCenterBld.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxRightBld.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxInterProximalBld.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxInterProximalSup.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxLeftSup.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxCenterSup.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBoxRightSup.BackColor = System.Drawing.SystemColors.Control;
			this.furcationGradeLeftCombo.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Regular);
			this.furcationGradeLeftCombo.ForeColor = textclr;
			this.furcationGradeLeftCombo.BackColor = backgroundclr;
			this.furcationGradeCenterCombo.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Regular);
			this.furcationGradeCenterCombo.ForeColor = textclr;
			this.furcationGradeCenterCombo.BackColor = backgroundclr;
			this.furcationGradeRightCombo.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0f, System.Drawing.FontStyle.Regular);
			this.furcationGradeRightCombo.ForeColor = textclr;
			this.furcationGradeRightCombo.BackColor = backgroundclr;
		}

		/// <summary>
		/// This provider event recolours only the side label. The data-source preference event
		/// repaints the highlights too, through timer1.
		/// </summary>
		private void VisualPreferencesProvider_VisualPreferenceChanged(object sender)
		{
			SetSideColor();
		}

		private void FurcationGradeBtn_Click(object sender, System.EventArgs e)
		{
			// The combos are refreshed after Launch returns, so grades changed there are shown.
			Rallato.Perio.DataEntryPane.FurcationGrade.Launch(this, _dataSource, _dpCursorposition, _navigator);
			UpdateFurcation();
		}

		/// <summary>
		/// The timer is stopped first so each start gives exactly one repaint, after the event that
		/// started it has finished.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			timer1.Stop();
			SetTextBoxBackground();
			SetSideColor();
		}

		private void furcationGradeCenterCombo_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// After a grade is committed, focus returns to the text box for the navigator's
			// current measurement, if there is one.
			SetFocusToCurrent();
		}

		/// <summary>
		/// Same as the center combo: after a user commits a grade, focus returns to the current
		/// measurement's box.
		/// </summary>
		private void furcationGradeLeftCombo_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			SetFocusToCurrent();
		}

		private void furcationGradeRightCombo_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			SetFocusToCurrent();
		}




	}
}

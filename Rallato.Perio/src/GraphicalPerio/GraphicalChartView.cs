/*
 * Shows a periodontal exam as a zoomable 2-D chart in a form. A teeth control fills a central
 * panel, framed by four double-buffered strips whose plus/minus markers zoom to a quadrant, arch
 * or side. Below it sit a display-options legend and a button bar. Injected data, images, print
 * facade and preferences provider are handed to the teeth control. The eight feature toggles
 * arrive from menu items, check boxes and the public ChkBox* methods, and all go through shared
 * handlers that keep the menu check, the box, the control flag and the stored display option in
 * step. Zoom requests go through ZoomToQuadrant, which sets the control's view and fires
 * OnViewChanged so the strips repaint. Printing and image export paint a temporary control into a
 * fixed-size bitmap.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using Rallato.Perio.PrintOptions;
using Rallato.Common.Reports;
using Rallato.Common.Reports.Perio;
using Rallato.Perio.PerioClasses;
using Rallato.Perio.Engine2D;

using Rallato.SettingsEngine;
using Rallato.POAssist.Progress.Mouth;
using System.ComponentModel;
using Rallato.Perio.Common;
using Rallato.Perio.Facades;
using Rallato.Perio.Preferences;


namespace Rallato.Perio.GraphicalPerio
{


	/// <summary>
	/// Expected call order after construction is InjectNavigator, then the other Inject* methods,
	/// then ShowPerio. The navigator comes first because ShowPerio, DoHideChange and the activation
	/// handlers all call it.
	/// </summary>
	public class GraphicalChartView : System.Windows.Forms.Form, IGraphicalPerioView, IPerioChartForm, ISettingEngineAware
	{
		/// <summary>
		/// The File, View and Options menus are built hidden in InitializeComponent. Their item
		/// handlers are still the shared entry points used by the buttons, the check boxes and the
		/// public ChkBox* and Btn* methods.
		/// </summary>
		private MenuItem FileMI;
		private MenuItem ExitMI;
		/// <summary>
		/// Kept so CreateGraphicFromBitmap can give its temporary print control the same images as
		/// the on-screen control.
		/// </summary>
		PerioToothImages m_Images;
		/// <summary>
		/// Created once by CreateTeethControl and docked in ClientPnl. Dispose sets it to null,
		/// which is why most handlers test it before doing anything.
		/// </summary>
		Rallato2DPerioTeethControl m_teeth2dControl;
		/// <summary>
		/// Title source; its clientChanged event rebuilds the window text through ClientChanged.
		/// </summary>
		ITitleBarData m_Client;
		private MenuItem ViewMI;
		private MenuItem UpperLeftMI;
		private MenuItem UpperRightMI;
		private MenuItem LowerLeftMI;
		private MenuItem LowerRightMI;
		private MenuItem FullMouthMI;
		private MenuItem OptionsMI;
		private MenuItem LeftMouthMI;
		private MenuItem RightMouthMI;
		private MenuItem UpperArchMI;
		private MenuItem ShowBleedingMI;
		private MenuItem ShowSuppurationMI;
		private MenuItem ShowFurcationMI;
		private MenuItem ShowMobilityMI;
		private MenuItem ShowGingivalMarginMI;
		private MenuItem ShowClinicalAttachmentLevelMI;
		private MenuItem ShowMucogingivalJunctionMI;
		private MenuItem ShowProbeDepthMI;
		private MenuItem LowerArchMI;
		/// <summary>
		/// Attached to ViewChanged in InitView. ZoomToQuadrant and ZoomToFull invoke it after
		/// changing the view, so the strips redraw their plus/minus markers for the new view.
		/// </summary>
		private GUIViewChangedEventHandler OnViewChanged;

		MenuItem PrintMI;
		MenuItem CreateCombinedMI;
		/// <summary>
		/// ImagePnl holds the four zoom strips around ClientPnl, OptionsPnl holds the legend, and
		/// ButtonPnl holds the bottom buttons. Their bounds are recomputed by the Resize handlers,
		/// so the designer sizes are only starting values.
		/// </summary>
		Panel ImagePnl;
		Panel ClientPnl;
		Panel TopPnl;
		Panel BottomPnl;
		Panel OptionsPnl;
		Panel ButtonPnl;
		Button PerioColorsBtn;
		Button PrintBtn;
		Button CloseBtn;
		GroupBox DisplayOptionsGB;
		Button ShowHideBtn;
		private MenuItem CreateGraphicFromBitmapMI;
		private Panel RightPnl;
		private Panel LeftPnl;
		private MainMenu PerioChartMM;
		private Button OpenCloseBtn;
		private Panel OptionsSubPnl;
		private CheckBox ProbingDepthCB;
		private CheckBox FurcationCB;
		private CheckBox MobilityCB;
		private CheckBox MucogingivalJunctionCB;
		private CheckBox ClinicalAttachmentLevelCB;
		private CheckBox GingivalMarginCB;
		private CheckBox SuppurationCB;
		private CheckBox BleedingCB;
		private CheckBox ShowDataCB;

		/// <summary>
		/// Backing field for VPProvider. It is set through InjectVisualPreferencesProvider and read
		/// by GCPref for every preference color.
		/// </summary>
		private IVisualPreferencesProvider m_prefProvider;
		/// <summary>
		/// Whether the legend is showing. It drives OptionsPnl visibility, the Show/Hide caption
		/// and the band split in PerioForm_Resize. It starts true and is replaced from the stored
		/// IsOptionsShowing option when data is injected.
		/// </summary>
		bool m_bDisplayOptions = true;
		/// <summary>
		/// One-shot timer that defers the repaint after a global visual preference change; see
		/// ChangeVisualPreferences and timer1_Tick.
		/// </summary>
		Timer timer1 = new Timer();
		/// <summary>
		/// The designer controls must exist before InitView runs, because the teeth control is
		/// parented to ClientPnl. dataView sets whether that control starts in data mode.
		/// </summary>
		public GraphicalChartView(IAppSettings settings, bool dataView)
		{// constructor for IGraphicalChart
			InitializeComponent();

			InitView(dataView, settings);
		}

		/// <summary>
		/// Wires the view-changed delegate, the global visual-preference event and the timer tick.
		/// It then creates the teeth control, so all three handlers are attached before any data
		/// arrives.
		/// </summary>
		private void InitView(bool dataView, IAppSettings settings)
		{
			OnViewChanged +=
				new GUIViewChangedEventHandler(ViewChanged);

			AllPreferences.OnVisualPreferenceChanged +=
				new Perio.Common.SomethingChanged(ChangeVisualPreferences);

			this.timer1.Tick +=
				new EventHandler(this.timer1_Tick);

			CreateTeethControl(dataView);
		}

		/// <summary>
		/// Stored only so PerioColorsBtn_Click can pass it to the visual preferences dialog.
		/// </summary>
		public void InjectEntrySettingsData(IEntrySettingsData esData)
		{
			m_EntrySettingsData = esData;
		}

		/// <summary>
		/// Starts a 5 ms timer instead of repainting inside the event. Any changes raised before
		/// the message loop runs the tick therefore lead to a single repaint of the strips.
		/// </summary>
		private void ChangeVisualPreferences()
		{
			this.timer1.Interval = 5;
			this.timer1.Start();
		}

		/// <summary>
		/// Stopping first makes the timer fire once per start; ViewChanged then repaints the frame.
		/// </summary>
		void timer1_Tick(object sender, EventArgs e)
		{
			timer1.Stop();

			ViewChanged();
		}

		/// <summary>
		/// Refresh invalidates each panel and its children and repaints them at once, so the zoom
		/// markers reflect the new view before control returns. ImagePnl's refresh also covers the
		/// teeth control inside ClientPnl.
		/// </summary>
		public void ViewChanged()
		{
			TopPnl.Refresh();
			BottomPnl.Refresh();
			LeftPnl.Refresh();
			RightPnl.Refresh();
			ImagePnl.Refresh();
		}

		/// <summary>
		/// The teeth control is disposed before the base disposal and the field is cleared, so any
		/// later handler sees null and skips its work.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (null != m_teeth2dControl)
			{
				m_teeth2dControl.Dispose();
				m_teeth2dControl = null;
			}

			base.Dispose(disposing);
		}

		#region HAND-OFF
		/// <summary>
		/// Designer layout: hidden menus with F1–F9 shortcuts for the nine views, the image panel
		/// with four double-buffered strips, and the legend boxes, all checked except Show Data. It
		/// also builds the bottom buttons and a zero-sized OpenCloseBtn. The form's Load, Resize,
		/// Activated, Deactivate, Closed and FormClosed handlers are attached at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphicalChartView));
			this.PerioChartMM = new System.Windows.Forms.MainMenu(this.components);
			this.FileMI = new System.Windows.Forms.MenuItem();
			this.ExitMI = new System.Windows.Forms.MenuItem();
			this.PrintMI = new System.Windows.Forms.MenuItem();
			this.CreateCombinedMI = new System.Windows.Forms.MenuItem();
			this.CreateGraphicFromBitmapMI = new System.Windows.Forms.MenuItem();
			this.ViewMI = new System.Windows.Forms.MenuItem();
			this.UpperLeftMI = new System.Windows.Forms.MenuItem();
			this.UpperRightMI = new System.Windows.Forms.MenuItem();
			this.LowerLeftMI = new System.Windows.Forms.MenuItem();
			this.LowerRightMI = new System.Windows.Forms.MenuItem();
			this.FullMouthMI = new System.Windows.Forms.MenuItem();
			this.LeftMouthMI = new System.Windows.Forms.MenuItem();
			this.RightMouthMI = new System.Windows.Forms.MenuItem();
			this.UpperArchMI = new System.Windows.Forms.MenuItem();
			this.LowerArchMI = new System.Windows.Forms.MenuItem();
			this.OptionsMI = new System.Windows.Forms.MenuItem();
			this.ShowBleedingMI = new System.Windows.Forms.MenuItem();
			this.ShowSuppurationMI = new System.Windows.Forms.MenuItem();
			this.ShowFurcationMI = new System.Windows.Forms.MenuItem();
			this.ShowMobilityMI = new System.Windows.Forms.MenuItem();
			this.ShowGingivalMarginMI = new System.Windows.Forms.MenuItem();
			this.ShowClinicalAttachmentLevelMI = new System.Windows.Forms.MenuItem();
			this.ShowMucogingivalJunctionMI = new System.Windows.Forms.MenuItem();
			this.ShowProbeDepthMI = new System.Windows.Forms.MenuItem();
			this.ImagePnl = new System.Windows.Forms.Panel();
			this.LeftPnl = new DoubleBufferPanel();
			this.RightPnl = new DoubleBufferPanel();
			this.BottomPnl = new DoubleBufferPanel();
			this.TopPnl = new DoubleBufferPanel();
			this.ClientPnl = new System.Windows.Forms.Panel();
			this.OptionsPnl = new System.Windows.Forms.Panel();
			this.DisplayOptionsGB = new System.Windows.Forms.GroupBox();
			this.OptionsSubPnl = new System.Windows.Forms.Panel();
			this.ProbingDepthCB = new System.Windows.Forms.CheckBox();
			this.FurcationCB = new System.Windows.Forms.CheckBox();
			this.MobilityCB = new System.Windows.Forms.CheckBox();
			this.MucogingivalJunctionCB = new System.Windows.Forms.CheckBox();
			this.ClinicalAttachmentLevelCB = new System.Windows.Forms.CheckBox();
			this.GingivalMarginCB = new System.Windows.Forms.CheckBox();
			this.SuppurationCB = new System.Windows.Forms.CheckBox();
			this.BleedingCB = new System.Windows.Forms.CheckBox();
			this.ShowDataCB = new System.Windows.Forms.CheckBox();
			this.ButtonPnl = new System.Windows.Forms.Panel();
			this.ShowHideBtn = new System.Windows.Forms.Button();
			this.CloseBtn = new System.Windows.Forms.Button();
			this.PrintBtn = new System.Windows.Forms.Button();
			this.PerioColorsBtn = new System.Windows.Forms.Button();
			this.OpenCloseBtn = new System.Windows.Forms.Button();
			this.ImagePnl.SuspendLayout();
			this.OptionsPnl.SuspendLayout();
			this.DisplayOptionsGB.SuspendLayout();
			this.OptionsSubPnl.SuspendLayout();
			this.ButtonPnl.SuspendLayout();
			this.SuspendLayout();
			// 
			// PerioChartMM
			// 
			this.PerioChartMM.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.FileMI,
            this.ViewMI,
            this.OptionsMI});
			// 
			// FileMI
			// 
			this.FileMI.Index = 0;
			this.FileMI.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ExitMI,
            this.PrintMI,
            this.CreateCombinedMI,
            this.CreateGraphicFromBitmapMI});
			this.FileMI.Text = "&File";
			this.FileMI.Visible = false;
			// 
			// ExitMI
			// 
			this.ExitMI.Index = 0;
			this.ExitMI.Text = "E&xit";
			this.ExitMI.Click += new System.EventHandler(this.ExitMI_Click);
			// 
			// PrintMI
			// 
			this.PrintMI.Index = 1;
			this.PrintMI.Text = "Print";
			this.PrintMI.Click += new System.EventHandler(this.PrintMI_Click);
			// 
			// CreateCombinedMI
			// 
			this.CreateCombinedMI.Index = 2;
			this.CreateCombinedMI.Text = "Create Graphic From Current View";
			this.CreateCombinedMI.Click += new System.EventHandler(this.CreateCombinedMI_Click);
			// 
			// CreateGraphicFromBitmapMI
			// 
			this.CreateGraphicFromBitmapMI.Index = 3;
			this.CreateGraphicFromBitmapMI.Text = "Create Graphic From Bitmap";
			this.CreateGraphicFromBitmapMI.Click += new System.EventHandler(this.CreateGraphicFromBitmapMI_Click);
			// 
			// ViewMI
			// 
			this.ViewMI.Index = 1;
			this.ViewMI.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.UpperLeftMI,
            this.UpperRightMI,
            this.LowerLeftMI,
            this.LowerRightMI,
            this.FullMouthMI,
            this.LeftMouthMI,
            this.RightMouthMI,
            this.UpperArchMI,
            this.LowerArchMI});
			this.ViewMI.Text = "View";
			this.ViewMI.Visible = false;
			// 
			// UpperLeftMI
			// 
			this.UpperLeftMI.Index = 0;
			this.UpperLeftMI.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.UpperLeftMI.Text = "Upper Left";
			this.UpperLeftMI.Click += new System.EventHandler(this.UpperLeftMI_Click);
			// 
			// UpperRightMI
			// 
			this.UpperRightMI.Index = 1;
			this.UpperRightMI.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.UpperRightMI.Text = "Upper Right";
			this.UpperRightMI.Click += new System.EventHandler(this.UpperRightMI_Click);
			// 
			// LowerLeftMI
			// 
			this.LowerLeftMI.Index = 2;
			this.LowerLeftMI.Shortcut = System.Windows.Forms.Shortcut.F3;
			this.LowerLeftMI.Text = "Lower Left";
			this.LowerLeftMI.Click += new System.EventHandler(this.LowerLeftMI_Click);
			// 
			// LowerRightMI
			// 
			this.LowerRightMI.Index = 3;
			this.LowerRightMI.Shortcut = System.Windows.Forms.Shortcut.F4;
			this.LowerRightMI.Text = "Lower Right";
			this.LowerRightMI.Click += new System.EventHandler(this.LowerRightMI_Click);
			// 
			// FullMouthMI
			// 
			this.FullMouthMI.Index = 4;
			this.FullMouthMI.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.FullMouthMI.Text = "Full Mouth";
			this.FullMouthMI.Click += new System.EventHandler(this.FullMouthMI_Click);
			// 
			// LeftMouthMI
			// 
			this.LeftMouthMI.Index = 5;
			this.LeftMouthMI.Shortcut = System.Windows.Forms.Shortcut.F6;
			this.LeftMouthMI.Text = "Left Mouth";
			this.LeftMouthMI.Click += new System.EventHandler(this.LeftMouthMI_Click);
			// 
			// RightMouthMI
			// 
			this.RightMouthMI.Index = 6;
			this.RightMouthMI.Shortcut = System.Windows.Forms.Shortcut.F7;
			this.RightMouthMI.Text = "Right Mouth";
			this.RightMouthMI.Click += new System.EventHandler(this.RightMouthMI_Click);
			// 
			// UpperArchMI
			// 
			this.UpperArchMI.Index = 7;
			this.UpperArchMI.Shortcut = System.Windows.Forms.Shortcut.F8;
			this.UpperArchMI.Text = "Upper Arch";
			this.UpperArchMI.Click += new System.EventHandler(this.UpperArchMI_Click);
			// 
			// LowerArchMI
			// 
			this.LowerArchMI.Index = 8;
			this.LowerArchMI.Shortcut = System.Windows.Forms.Shortcut.F9;
			this.LowerArchMI.Text = "Lower Arch";
			this.LowerArchMI.Click += new System.EventHandler(this.LowerArchMI_Click);
			// 
			// OptionsMI
			// 
			this.OptionsMI.Index = 2;
			this.OptionsMI.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ShowBleedingMI,
            this.ShowSuppurationMI,
            this.ShowFurcationMI,
            this.ShowMobilityMI,
            this.ShowGingivalMarginMI,
            this.ShowClinicalAttachmentLevelMI,
            this.ShowMucogingivalJunctionMI,
            this.ShowProbeDepthMI});
			this.OptionsMI.Text = "Options";
			this.OptionsMI.Visible = false;
			// 
			// ShowBleedingMI
			// 
			this.ShowBleedingMI.Checked = true;
			this.ShowBleedingMI.Index = 0;
			this.ShowBleedingMI.Text = "Show Bleeding";
			this.ShowBleedingMI.Click += new System.EventHandler(this.ShowBleedingMI_Click);
			// 
			// ShowSuppurationMI
			// 
			this.ShowSuppurationMI.Checked = true;
			this.ShowSuppurationMI.Index = 1;
			this.ShowSuppurationMI.Text = "Show Suppuration";
			this.ShowSuppurationMI.Click += new System.EventHandler(this.ShowSuppurationMI_Click);
			// 
			// ShowFurcationMI
			// 
			this.ShowFurcationMI.Checked = true;
			this.ShowFurcationMI.Index = 2;
			this.ShowFurcationMI.Text = "Show Furcation";
			this.ShowFurcationMI.Click += new System.EventHandler(this.ShowFurcationMI_Click);
			// 
			// ShowMobilityMI
			// 
			this.ShowMobilityMI.Checked = true;
			this.ShowMobilityMI.Index = 3;
			this.ShowMobilityMI.Text = "Show Mobility";
			this.ShowMobilityMI.Click += new System.EventHandler(this.ShowMobilityMI_Click);
			// 
			// ShowGingivalMarginMI
			// 
			this.ShowGingivalMarginMI.Checked = true;
			this.ShowGingivalMarginMI.Index = 4;
			this.ShowGingivalMarginMI.Text = "Show Gingival Margin";
			this.ShowGingivalMarginMI.Click += new System.EventHandler(this.ShowGingivalMarginMI_Click);
			// 
			// ShowClinicalAttachmentLevelMI
			// 
			this.ShowClinicalAttachmentLevelMI.Checked = true;
			this.ShowClinicalAttachmentLevelMI.Index = 5;
			this.ShowClinicalAttachmentLevelMI.Text = "Show Clinical Attachment Level";
			this.ShowClinicalAttachmentLevelMI.Click += new System.EventHandler(this.ShowClinicalAttachmentLevelMI_Click);
			// 
			// ShowMucogingivalJunctionMI
			// 
			this.ShowMucogingivalJunctionMI.Checked = true;
			this.ShowMucogingivalJunctionMI.Index = 6;
			this.ShowMucogingivalJunctionMI.Text = "Show Mucogingival Junction";
			this.ShowMucogingivalJunctionMI.Click += new System.EventHandler(this.ShowMucogingivalJunctionMI_Click);
			// 
			// ShowProbeDepthMI
			// 
			this.ShowProbeDepthMI.Checked = true;
			this.ShowProbeDepthMI.Index = 7;
			this.ShowProbeDepthMI.Text = "Show Probe Depth";
			this.ShowProbeDepthMI.Click += new System.EventHandler(this.ShowProbeDepthMI_Click);
			// 
			// ImagePnl
			// 
			this.ImagePnl.Controls.Add(this.LeftPnl);
			this.ImagePnl.Controls.Add(this.RightPnl);
			this.ImagePnl.Controls.Add(this.BottomPnl);
			this.ImagePnl.Controls.Add(this.TopPnl);
			this.ImagePnl.Controls.Add(this.ClientPnl);
			this.ImagePnl.Location = new System.Drawing.Point(8, 8);
			this.ImagePnl.Name = "ImagePnl";
			this.ImagePnl.Size = new System.Drawing.Size(808, 304);
			this.ImagePnl.TabIndex = 5;
			this.ImagePnl.Resize += new System.EventHandler(this.ImagePnl_Resize);
			// 
			// LeftPnl
			// 
			this.LeftPnl.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.LeftPnl.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.LeftPnl.Location = new System.Drawing.Point(24, -96);
			this.LeftPnl.Name = "LeftPnl";
			this.LeftPnl.Size = new System.Drawing.Size(16, 488);
			this.LeftPnl.TabIndex = 11;
			this.LeftPnl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LeftPnl_MouseDown);
			this.LeftPnl.Paint += new System.Windows.Forms.PaintEventHandler(this.LeftPnl_Paint);
			// 
			// RightPnl
			// 
			this.RightPnl.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.RightPnl.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.RightPnl.Location = new System.Drawing.Point(752, -48);
			this.RightPnl.Name = "RightPnl";
			this.RightPnl.Size = new System.Drawing.Size(16, 488);
			this.RightPnl.TabIndex = 10;
			this.RightPnl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RightPnl_MouseDown);
			this.RightPnl.Paint += new System.Windows.Forms.PaintEventHandler(this.RightPnl_Paint);
			// 
			// BottomPnl
			// 
			this.BottomPnl.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.BottomPnl.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.BottomPnl.Location = new System.Drawing.Point(0, 200);
			this.BottomPnl.Name = "BottomPnl";
			this.BottomPnl.Size = new System.Drawing.Size(832, 16);
			this.BottomPnl.TabIndex = 7;
			this.BottomPnl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BottomPnl_MouseDown);
			this.BottomPnl.Paint += new System.Windows.Forms.PaintEventHandler(this.BottomPnl_Paint);
			// 
			// TopPnl
			// 
			this.TopPnl.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.TopPnl.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.TopPnl.Location = new System.Drawing.Point(-20, 8);
			this.TopPnl.Name = "TopPnl";
			this.TopPnl.Size = new System.Drawing.Size(832, 16);
			this.TopPnl.TabIndex = 6;
			this.TopPnl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TopPnl_MouseDown);
			this.TopPnl.Paint += new System.Windows.Forms.PaintEventHandler(this.TopPnl_Paint);
			// 
			// ClientPnl
			// 
			this.ClientPnl.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.ClientPnl.Location = new System.Drawing.Point(252, 72);
			this.ClientPnl.Name = "ClientPnl";
			this.ClientPnl.Size = new System.Drawing.Size(304, 160);
			this.ClientPnl.TabIndex = 5;
			// 
			// OptionsPnl
			// 
			this.OptionsPnl.BackColor = System.Drawing.SystemColors.Control;
			this.OptionsPnl.Controls.Add(this.DisplayOptionsGB);
			this.OptionsPnl.Location = new System.Drawing.Point(16, 304);
			this.OptionsPnl.Name = "OptionsPnl";
			this.OptionsPnl.Size = new System.Drawing.Size(800, 125);
			this.OptionsPnl.TabIndex = 6;
			this.OptionsPnl.Resize += new System.EventHandler(this.OptionsPnl_Resize);
			// 
			// DisplayOptionsGB
			// 
			this.DisplayOptionsGB.Controls.Add(this.OptionsSubPnl);
			this.DisplayOptionsGB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.DisplayOptionsGB.Location = new System.Drawing.Point(0, 0);
			this.DisplayOptionsGB.Name = "DisplayOptionsGB";
			this.DisplayOptionsGB.Size = new System.Drawing.Size(784, 120);
			this.DisplayOptionsGB.TabIndex = 0;
			this.DisplayOptionsGB.TabStop = false;
			this.DisplayOptionsGB.Text = "Display Options";
			this.DisplayOptionsGB.Resize += new System.EventHandler(this.DisplayOptionsGB_Resize);
			// 
			// OptionsSubPnl
			// 
			this.OptionsSubPnl.Controls.Add(this.ProbingDepthCB);
			this.OptionsSubPnl.Controls.Add(this.FurcationCB);
			this.OptionsSubPnl.Controls.Add(this.MobilityCB);
			this.OptionsSubPnl.Controls.Add(this.MucogingivalJunctionCB);
			this.OptionsSubPnl.Controls.Add(this.ClinicalAttachmentLevelCB);
			this.OptionsSubPnl.Controls.Add(this.GingivalMarginCB);
			this.OptionsSubPnl.Controls.Add(this.SuppurationCB);
			this.OptionsSubPnl.Controls.Add(this.BleedingCB);
			this.OptionsSubPnl.Controls.Add(this.ShowDataCB);
			this.OptionsSubPnl.Location = new System.Drawing.Point(8, 16);
			this.OptionsSubPnl.Name = "OptionsSubPnl";
			this.OptionsSubPnl.Size = new System.Drawing.Size(760, 100);
			this.OptionsSubPnl.TabIndex = 0;
			this.OptionsSubPnl.Resize += new System.EventHandler(this.OptionsSubPnl_Resize);
			this.OptionsSubPnl.Paint += new System.Windows.Forms.PaintEventHandler(this.OptionsSubPnl_Paint);
			// 
			// ProbingDepthCB
			// 
			this.ProbingDepthCB.Checked = true;
			this.ProbingDepthCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ProbingDepthCB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ProbingDepthCB.Location = new System.Drawing.Point(481, 70);
			this.ProbingDepthCB.Name = "ProbingDepthCB";
			this.ProbingDepthCB.Size = new System.Drawing.Size(100, 24);
			this.ProbingDepthCB.TabIndex = 17;
			this.ProbingDepthCB.Text = "P&robing Depth";
			this.ProbingDepthCB.Click += new System.EventHandler(this.ProbingDepthCB_Click);
			// 
			// FurcationCB
			// 
			this.FurcationCB.Checked = true;
			this.FurcationCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.FurcationCB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.FurcationCB.Location = new System.Drawing.Point(481, 35);
			this.FurcationCB.Name = "FurcationCB";
			this.FurcationCB.Size = new System.Drawing.Size(100, 24);
			this.FurcationCB.TabIndex = 16;
			this.FurcationCB.Text = "&Furcation";
			this.FurcationCB.Click += new System.EventHandler(this.FurcationCB_Click);
			// 
			// MobilityCB
			// 
			this.MobilityCB.Checked = true;
			this.MobilityCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.MobilityCB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.MobilityCB.Location = new System.Drawing.Point(481, 5);
			this.MobilityCB.Name = "MobilityCB";
			this.MobilityCB.Size = new System.Drawing.Size(100, 24);
			this.MobilityCB.TabIndex = 15;
			this.MobilityCB.Text = "&Mobility";
			this.MobilityCB.Click += new System.EventHandler(this.MobilityCB_Click);
			// 
			// MucogingivalJunctionCB
			// 
			this.MucogingivalJunctionCB.Checked = true;
			this.MucogingivalJunctionCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.MucogingivalJunctionCB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.MucogingivalJunctionCB.Location = new System.Drawing.Point(321, 65);
			this.MucogingivalJunctionCB.Name = "MucogingivalJunctionCB";
			this.MucogingivalJunctionCB.Size = new System.Drawing.Size(150, 24);
			this.MucogingivalJunctionCB.TabIndex = 14;
			this.MucogingivalJunctionCB.Text = "Mucogingival &Junction";
			this.MucogingivalJunctionCB.Click += new System.EventHandler(this.MucogingivalJunctionCB_Click);
			// 
			// ClinicalAttachmentLevelCB
			// 
			this.ClinicalAttachmentLevelCB.Checked = true;
			this.ClinicalAttachmentLevelCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ClinicalAttachmentLevelCB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ClinicalAttachmentLevelCB.Location = new System.Drawing.Point(321, 35);
			this.ClinicalAttachmentLevelCB.Name = "ClinicalAttachmentLevelCB";
			this.ClinicalAttachmentLevelCB.Size = new System.Drawing.Size(150, 24);
			this.ClinicalAttachmentLevelCB.TabIndex = 13;
			this.ClinicalAttachmentLevelCB.Text = "&Clinical Attachment Level";
			this.ClinicalAttachmentLevelCB.Click += new System.EventHandler(this.ClinicalAttachmentLevelCB_Click);
			// 
			// GingivalMarginCB
			// 
			this.GingivalMarginCB.Checked = true;
			this.GingivalMarginCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.GingivalMarginCB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.GingivalMarginCB.Location = new System.Drawing.Point(321, 5);
			this.GingivalMarginCB.Name = "GingivalMarginCB";
			this.GingivalMarginCB.Size = new System.Drawing.Size(150, 24);
			this.GingivalMarginCB.TabIndex = 12;
			this.GingivalMarginCB.Text = "&Gingival Margin";
			this.GingivalMarginCB.Click += new System.EventHandler(this.GingivalMarginCB_Click);
			// 
			// SuppurationCB
			// 
			this.SuppurationCB.Checked = true;
			this.SuppurationCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.SuppurationCB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.SuppurationCB.Location = new System.Drawing.Point(10, 65);
			this.SuppurationCB.Name = "SuppurationCB";
			this.SuppurationCB.Size = new System.Drawing.Size(85, 24);
			this.SuppurationCB.TabIndex = 11;
			this.SuppurationCB.Text = "&Suppuration";
			this.SuppurationCB.Click += new System.EventHandler(this.SuppurationCB_Click);
			// 
			// BleedingCB
			// 
			this.BleedingCB.Checked = true;
			this.BleedingCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.BleedingCB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BleedingCB.Location = new System.Drawing.Point(10, 35);
			this.BleedingCB.Name = "BleedingCB";
			this.BleedingCB.Size = new System.Drawing.Size(85, 24);
			this.BleedingCB.TabIndex = 10;
			this.BleedingCB.Text = "&Bleeding";
			this.BleedingCB.Click += new System.EventHandler(this.BleedingCB_Click);
			// 
			// ShowDataCB
			// 
			this.ShowDataCB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ShowDataCB.Location = new System.Drawing.Point(10, 5);
			this.ShowDataCB.Name = "ShowDataCB";
			this.ShowDataCB.Size = new System.Drawing.Size(85, 24);
			this.ShowDataCB.TabIndex = 9;
			this.ShowDataCB.Text = "S&how Data";
			this.ShowDataCB.CheckedChanged += new System.EventHandler(this.ShowDataCB_CheckedChanged);
			// 
			// ButtonPnl
			// 
			this.ButtonPnl.BackColor = System.Drawing.SystemColors.Control;
			this.ButtonPnl.Controls.Add(this.ShowHideBtn);
			this.ButtonPnl.Controls.Add(this.CloseBtn);
			this.ButtonPnl.Controls.Add(this.PrintBtn);
			this.ButtonPnl.Controls.Add(this.PerioColorsBtn);
			this.ButtonPnl.Location = new System.Drawing.Point(16, 456);
			this.ButtonPnl.Name = "ButtonPnl";
			this.ButtonPnl.Size = new System.Drawing.Size(800, 56);
			this.ButtonPnl.TabIndex = 7;
			this.ButtonPnl.Resize += new System.EventHandler(this.ButtonPnl_Resize);
			// 
			// ShowHideBtn
			// 
			this.ShowHideBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ShowHideBtn.Location = new System.Drawing.Point(312, 8);
			this.ShowHideBtn.Name = "ShowHideBtn";
			this.ShowHideBtn.Size = new System.Drawing.Size(85, 23);
			this.ShowHideBtn.TabIndex = 3;
			this.ShowHideBtn.Text = "Hide &Options";
			this.ShowHideBtn.Click += new System.EventHandler(this.ShowHideBtn_Click);
			// 
			// CloseBtn
			// 
			this.CloseBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CloseBtn.ImageIndex = 0;
			this.CloseBtn.Location = new System.Drawing.Point(216, 8);
			this.CloseBtn.Name = "CloseBtn";
			this.CloseBtn.Size = new System.Drawing.Size(75, 22);
			this.CloseBtn.TabIndex = 2;
			this.CloseBtn.Text = "Close";
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			// 
			// PrintBtn
			// 
			this.PrintBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.PrintBtn.Location = new System.Drawing.Point(112, 8);
			this.PrintBtn.Name = "PrintBtn";
			this.PrintBtn.Size = new System.Drawing.Size(75, 22);
			this.PrintBtn.TabIndex = 1;
			this.PrintBtn.Text = "&Print";
			this.PrintBtn.Click += new System.EventHandler(this.PrintBtn_Click);
			// 
			// PerioColorsBtn
			// 
			this.PerioColorsBtn.BackColor = System.Drawing.SystemColors.Control;
			this.PerioColorsBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.PerioColorsBtn.Location = new System.Drawing.Point(10, 10);
			this.PerioColorsBtn.Name = "PerioColorsBtn";
			this.PerioColorsBtn.Size = new System.Drawing.Size(75, 22);
			this.PerioColorsBtn.TabIndex = 0;
			this.PerioColorsBtn.Text = "Perio &Display";
			this.PerioColorsBtn.UseVisualStyleBackColor = false;
			this.PerioColorsBtn.Click += new System.EventHandler(this.PerioColorsBtn_Click);
			// 
			// OpenCloseBtn
			// 
			this.OpenCloseBtn.Location = new System.Drawing.Point(0, 0);
			this.OpenCloseBtn.Name = "OpenCloseBtn";
			this.OpenCloseBtn.Size = new System.Drawing.Size(0, 0);
			this.OpenCloseBtn.TabIndex = 4;
			this.OpenCloseBtn.Text = "DisplayOption";
			this.OpenCloseBtn.Click += new System.EventHandler(this.OpenCloseBtn_Click);
			// 
			// GraphicalChartView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(864, 573);
			this.Controls.Add(this.ButtonPnl);
			this.Controls.Add(this.OptionsPnl);
			this.Controls.Add(this.ImagePnl);
			this.Controls.Add(this.OpenCloseBtn);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.PerioChartMM;
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "GraphicalChartView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Pelnero Perio Graphic Chart";
			this.Deactivate += new System.EventHandler(this.PerioForm_Deactivate);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GraphicalChartView_FormClosed);
			this.Closed += new System.EventHandler(this.GraphicalChartView_Closed);
			this.Resize += new System.EventHandler(this.PerioForm_Resize);
			this.Activated += new System.EventHandler(this.PerioForm_Activated);
			this.Load += new System.EventHandler(this.PerioForm_Load);
			this.ImagePnl.ResumeLayout(false);
			this.OptionsPnl.ResumeLayout(false);
			this.DisplayOptionsGB.ResumeLayout(false);
			this.OptionsSubPnl.ResumeLayout(false);
			this.ButtonPnl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion //HAND-OFF
		/// <summary>
		/// Closing raises FormClosed and Closed, which update both open-window counts and save this
		/// form's settings file.
		/// </summary>
		void ExitMI_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Creates the control only when none exists, passing this form to its constructor. Fill
		/// docking makes it follow ClientPnl, whose bounds ImagePnl_Resize recomputes on every
		/// resize.
		/// </summary>
		void CreateTeethControl(bool dataView)
		{
			if (null == m_teeth2dControl)
			{
				m_teeth2dControl = new Rallato2DPerioTeethControl(dataView, this);
				m_teeth2dControl.Parent = ClientPnl;
				m_teeth2dControl.Dock = DockStyle.Fill;
				m_teeth2dControl.Show();
			}
		}

		/// <summary>
		/// Maps a mouth region to the control's view flavor. The sides do not match by name:
		/// UpperLeft gives ZoomedRight and UpperRight gives ZoomedLeft. The strip click and paint
		/// handlers test for exactly these pairings. FullMouth and any unlisted region take the
		/// default FullMouth view.
		/// </summary>
		public void ZoomToQuadrant(MouthQuadrant quadrant)
		{
			if (null != m_teeth2dControl)
			{
				EPerioViewFlavor view;
				switch (quadrant)
				{
					case MouthQuadrant.UpperLeft:
						view = EPerioViewFlavor.ZoomedRight;
						break;
					case MouthQuadrant.UpperRight:
						view = EPerioViewFlavor.ZoomedLeft;
						break;
					case MouthQuadrant.LowerLeft:
						view = EPerioViewFlavor.ZoomedDown;
						break;
					case MouthQuadrant.LowerRight:
						view = EPerioViewFlavor.ZoomedUp;
						break;
					case MouthQuadrant.LeftMouth:
						view = EPerioViewFlavor.LeftUp;
						break;
					case MouthQuadrant.RightMouth:
						view = EPerioViewFlavor.RightUp;
						break;
					case MouthQuadrant.UpperArch:
						view = EPerioViewFlavor.ZoomedMaxDown;
						break;
					case MouthQuadrant.LowerArch:
						view = EPerioViewFlavor.ZoomedMandibleUp;
						break;
					default:
						view = EPerioViewFlavor.FullMouth;
						break;
				}
				m_teeth2dControl.PerioView = view;

				// InitView attaches ViewChanged in the constructor, so this repaints the four
				// strips and the image panel.
				if (null != OnViewChanged)
					OnViewChanged();
			}
		}

		/// <summary>
		/// Same effect as ZoomToQuadrant's default branch: full-mouth view, then a strip repaint.
		/// </summary>
		public void ZoomToFull()
		{
			if (null != m_teeth2dControl)
			{
				EPerioViewFlavor view = EPerioViewFlavor.FullMouth;
				m_teeth2dControl.PerioView = view;

				if (null != OnViewChanged)
					OnViewChanged();
			}
		}

		/// <summary>
		/// Repaints only the teeth control, not the strips. It is the path taken when the presented
		/// data changes.
		/// </summary>
		public void RefreshPerio()
		{
			if (null != m_teeth2dControl)
			{
				m_teeth2dControl.Refresh();
			}
		}

		/// <summary>
		/// Set by InjectNavigator. ShowPerio, DoHideChange and the Activated and Deactivate
		/// handlers call it, so it must be set before the form is shown or data is injected.
		/// </summary>
		IGraphicalChartNavigator _navigator;
		/// <summary>
		/// Shared by all chart windows. It goes up on Load and down on Closed, so a form that is
		/// constructed but never loaded is not counted.
		/// </summary>
		static int _windowsOpenCount = 0;
		public static int WindowsOpenCount
		{
			get
			{
				return _windowsOpenCount;
			}
		}
		/// <summary>
		/// Throws when no navigator has been injected. Re-injecting the stored navigator leaves it
		/// as it was; the form is then enabled and shown modelessly.
		/// </summary>
		public void ShowPerio()
		{
			if (null == _navigator)
			{
				throw new Exception("null navigator");
			}
			InjectNavigator(_navigator);
			this.Enabled = true;
			this.Visible = true;
			this.Show();
		}

		/// <summary>
		/// Asks a yes/no question under a fixed caption and returns the user's answer for the
		/// caller to act on.
		/// </summary>
		public DialogResult ShowMessage(string message)
		{
			return Rallato.Controls.RallatoMessageBox.Show(message, "CONFIRM IMAGE", MessageBoxButtons.YesNo);
		}

		/// <summary>
		/// Handler for the data object's DataChanged event, attached in InjectGraphicalPerioData.
		/// </summary>
		void DataBeingPresentedChanged()
		{
			RefreshPerio();
		}

		/// <summary>
		/// Goes to the current control when one exists, and is also kept for the temporary print
		/// controls, which get the images injected separately later.
		/// </summary>
		public void InjectImages(PerioToothImages images)
		{
			if (null != m_teeth2dControl)
				m_teeth2dControl.InjectImages(images);

			m_Images = images;
		}

		/// <summary>
		/// Supplies print options, data, preferences and the report source to PrintMI_Click.
		/// </summary>
		IPrintFacade m_PrintData;
		public void InjectPrintFacade(IPrintFacade printData)
		{
			m_PrintData = printData;
		}

		/// <summary>
		/// Binds an exam. It sets the preferences provider, then hands data and mouth state to the
		/// control and subscribes to data changes and the close request. Finally it copies the
		/// stored display options into the boxes, menu checks and control flags. data is read
		/// before and after the control test, so it must not be null.
		/// </summary>
		public void InjectGraphicalPerioData(IGraphicalPerioData data)
		{
			InjectVisualPreferencesProvider(data.VPProvider);
			if (null != m_teeth2dControl)
			{
				m_teeth2dControl.GraphicalPerioData = data;
				m_teeth2dControl.UpdateTeethProperties(data.Exam.MouthState);
				m_teeth2dControl.Mouth = (IChartMouthFilter)data.Exam.MouthState;
				data.DataChanged += new SomethingChanged(DataBeingPresentedChanged);
				data.TimeToClose += new SomethingChanged(PatientChangedSoClose);

				// Setting Checked in code does not raise Click, so the toggle handlers do not run
				// here and the stored options are not written back while loading.
				BleedingCB.Checked = data.GCVisualDisplayOptions.GetDisplayOption(DisplayOptions.ShowBleeding);
				SuppurationCB.Checked = data.GCVisualDisplayOptions.GetDisplayOption(DisplayOptions.ShowSuppuration);
				GingivalMarginCB.Checked = data.GCVisualDisplayOptions.GetDisplayOption(DisplayOptions.ShowGingivalMargin);
				ClinicalAttachmentLevelCB.Checked = data.GCVisualDisplayOptions.GetDisplayOption(DisplayOptions.ShowCAL);
				MucogingivalJunctionCB.Checked = data.GCVisualDisplayOptions.GetDisplayOption(DisplayOptions.ShowMGJ);
				MobilityCB.Checked = data.GCVisualDisplayOptions.GetDisplayOption(DisplayOptions.ShowMobility);
				FurcationCB.Checked = data.GCVisualDisplayOptions.GetDisplayOption(DisplayOptions.ShowFurcation);
				ProbingDepthCB.Checked = data.GCVisualDisplayOptions.GetDisplayOption(DisplayOptions.ShowProbeDepth);
				// ShowDataCB handles CheckedChanged rather than Click. When the stored value
				// differs from the box, this assignment runs ShowDataCB_CheckedChanged, which
				// switches data mode and stores the same value back.
				ShowDataCB.Checked = data.GCVisualDisplayOptions.GetDisplayOption(DisplayOptions.ShowPerioData);
				// DoHideChange applies this legend state and activates the navigator, which
				// therefore has to be injected already.
				m_bDisplayOptions = data.GCVisualDisplayOptions.GetDisplayOption(DisplayOptions.IsOptionsShowing);
				DoHideChange();

				// The menu handlers toggle from the menu's own Checked state and copy it to the
				// box. The menus must therefore match the boxes here, or the next toggle would
				// leave the two out of step.
				ShowBleedingMI.Checked = BleedingCB.Checked;
				ShowSuppurationMI.Checked = SuppurationCB.Checked;
				ShowGingivalMarginMI.Checked = GingivalMarginCB.Checked;
				ShowClinicalAttachmentLevelMI.Checked = ClinicalAttachmentLevelCB.Checked;
				ShowMucogingivalJunctionMI.Checked = MucogingivalJunctionCB.Checked;
				ShowMobilityMI.Checked = MobilityCB.Checked;
				ShowFurcationMI.Checked = FurcationCB.Checked;
				ShowProbeDepthMI.Checked = ProbingDepthCB.Checked;

				//Need this to show the current status after popping in to the window.
				m_teeth2dControl.DataView = ShowDataCB.Checked;
				// Flags are assigned directly; going through the menu handlers would toggle them
				// instead.
				m_teeth2dControl.ShowBleeding = BleedingCB.Checked;
				m_teeth2dControl.ShowSuppuration = SuppurationCB.Checked;
				m_teeth2dControl.ShowGingivalMargin = GingivalMarginCB.Checked;
				m_teeth2dControl.ShowClinicalAttachmentLevel = ClinicalAttachmentLevelCB.Checked;
				m_teeth2dControl.ShowMucogingivalJunction = MucogingivalJunctionCB.Checked;
				m_teeth2dControl.ShowMobility = MobilityCB.Checked;
				m_teeth2dControl.ShowFurcation = FurcationCB.Checked;
				m_teeth2dControl.ShowProbeDepth = ProbingDepthCB.Checked;

				m_teeth2dControl.Refresh();
			}
			// ClientChanged also writes Text, so whichever of the two runs last decides the title.
			Text = data.TitleBarText;
		}

		/// <summary>
		/// Private wrapper over m_prefProvider. CreateGraphicFromBitmap uses both names, and they
		/// refer to the same object.
		/// </summary>
		private IVisualPreferencesProvider VPProvider
		{
			get
			{
				return m_prefProvider;
			}
			set
			{
				m_prefProvider = value;
			}
		}
		private IEntrySettingsData m_EntrySettingsData;

		/// <summary>
		/// Moves the change subscription from the old provider to the new one. Removing with a
		/// fresh delegate works because delegates for the same method and target compare equal. A
		/// null provider makes GCPref return null, so painting falls back to built-in colors.
		/// </summary>
		public void InjectVisualPreferencesProvider(IVisualPreferencesProvider vpp)
		{
			if (null != this.VPProvider)
				this.VPProvider.VisualPreferenceChanged -=
					new VisualPreferenceChangedEventHandler(VisualPreferencesProvider_VisualPreferenceChanged);

			VPProvider = vpp;
			m_teeth2dControl.InjectVisualPreferencesProvider(vpp);

			if (null != vpp)
				vpp.VisualPreferenceChanged +=
					new VisualPreferenceChangedEventHandler(VisualPreferencesProvider_VisualPreferenceChanged);
		}

		/// <summary>
		/// Builds the title as "Pelnero Perio Graphic Chart - Last, First Middle (Preferred)
		/// [requests]". Empty name parts are skipped together with their separator.
		/// </summary>
		void ClientChanged(Object sender, Object newVal)
		{
			string title = "Pelnero Perio Graphic Chart - ";
			// With no client data the method does nothing, and the previous title stays in place.
			if (null != m_Client)
			{

				if (m_Client.GetLastName() != string.Empty)
				{
					title = title + m_Client.GetLastName() + ", ";
				}

				if (m_Client.GetFirstName() != string.Empty)
				{
					title = title + m_Client.GetFirstName() + " ";
				}


				if (m_Client.GetMiddleName() != string.Empty)
				{
					title = title + m_Client.GetMiddleName() + " ";
				}


				if (m_Client.GetPreferredName() != string.Empty)
				{
					title = title + "(" + m_Client.GetPreferredName() + ") ";
				}


				// Example: last "L", first "F", no middle name, preferred "P", requests "R" gives
				// the prefix followed by "L, F (P)  [R]". There are two spaces before the bracket
				// because the preferred part already ends in one.
				if (m_Client.GetRequests() != null)
				{
					title = title + " [" + m_Client.GetRequests() + "]";
				}


				this.Text = title;
				this.Refresh();
			}
		}

		/// <summary>
		/// Subscribes, then builds the title immediately so it is correct before any change event
		/// arrives. client is used at once, so it must not be null.
		/// </summary>
		public void InjectClientData(ITitleBarData client)
		{
			m_Client = client;
			m_Client.clientChanged += new GUIClientChangedEventHandler(ClientChanged);
			ClientChanged(this, m_Client);
		}

		/// <summary>
		/// View menu handlers, reached with F1–F9, each pass one region to ZoomToQuadrant.
		/// </summary>
		void UpperLeftMI_Click(object sender, System.EventArgs e)
		{
			ZoomToQuadrant(MouthQuadrant.UpperLeft);
		}

		void UpperRightMI_Click(object sender, System.EventArgs e)
		{
			ZoomToQuadrant(MouthQuadrant.UpperRight);
		}

		void LowerLeftMI_Click(object sender, System.EventArgs e)
		{
			ZoomToQuadrant(MouthQuadrant.LowerLeft);
		}

		void LowerRightMI_Click(object sender, System.EventArgs e)
		{
			ZoomToQuadrant(MouthQuadrant.LowerRight);
		}

		void FullMouthMI_Click(object sender, System.EventArgs e)
		{
			ZoomToQuadrant(MouthQuadrant.FullMouth);
		}

		void LeftMouthMI_Click(object sender, System.EventArgs e)
		{
			ZoomToQuadrant(MouthQuadrant.LeftMouth);
		}

		void RightMouthMI_Click(object sender, System.EventArgs e)
		{
			ZoomToQuadrant(MouthQuadrant.RightMouth);
		}

		void UpperArchMI_Click(object sender, System.EventArgs e)
		{
			ZoomToQuadrant(MouthQuadrant.UpperArch);
		}

		void LowerArchMI_Click(object sender, System.EventArgs e)
		{
			ZoomToQuadrant(MouthQuadrant.LowerArch);
		}

		/// <summary>
		/// Lets outside callers close the window through the same FormClosed and Closed handling as
		/// the Close button.
		/// </summary>
		public void CloseWindow()
		{
			Close();
		}

		/// <summary>
		/// Shared bleeding toggle, reached from the menu, BleedingCB and ChkBoxBleeding. The menu
		/// check is the source of truth: it is flipped, then copied to the box, the control flag
		/// and the stored ShowBleeding option, and the control repaints. Example: both checked, box
		/// clicked; the menu flips to unchecked and the box is set to match.
		/// </summary>
		void ShowBleedingMI_Click(object sender, System.EventArgs e)
		{
			if (null != m_teeth2dControl)
			{
				ShowBleedingMI.Checked = !ShowBleedingMI.Checked;
				BleedingCB.Checked = ShowBleedingMI.Checked;
				m_teeth2dControl.ShowBleeding = ShowBleedingMI.Checked;
				m_teeth2dControl.GraphicalPerioData.GCVisualDisplayOptions.SetDisplayOption(
					DisplayOptions.ShowBleeding, ShowBleedingMI.Checked);
				m_teeth2dControl.Refresh();
			}
		}

		/// <summary>
		/// Same toggle pattern as ShowBleedingMI_Click, for suppuration and the ShowSuppuration
		/// option.
		/// </summary>
		void ShowSuppurationMI_Click(object sender, System.EventArgs e)
		{
			if (null != m_teeth2dControl)
			{
				ShowSuppurationMI.Checked = !ShowSuppurationMI.Checked;
				SuppurationCB.Checked = ShowSuppurationMI.Checked;
				m_teeth2dControl.ShowSuppuration = ShowSuppurationMI.Checked;
				m_teeth2dControl.GraphicalPerioData.GCVisualDisplayOptions.SetDisplayOption(
					DisplayOptions.ShowSuppuration, ShowSuppurationMI.Checked);
				m_teeth2dControl.Refresh();
			}
		}

		/// <summary>
		/// Same toggle pattern, for furcation and the ShowFurcation option.
		/// </summary>
		void ShowFurcationMI_Click(object sender, System.EventArgs e)
		{
			if (null != m_teeth2dControl)
			{
				ShowFurcationMI.Checked = !ShowFurcationMI.Checked;
				FurcationCB.Checked = ShowFurcationMI.Checked;
				m_teeth2dControl.ShowFurcation = ShowFurcationMI.Checked;
				m_teeth2dControl.GraphicalPerioData.GCVisualDisplayOptions.SetDisplayOption(
					DisplayOptions.ShowFurcation, ShowFurcationMI.Checked);
				m_teeth2dControl.Refresh();
			}
		}

		/// <summary>
		/// Same toggle pattern, for mobility and the ShowMobility option.
		/// </summary>
		void ShowMobilityMI_Click(object sender, System.EventArgs e)
		{
			if (null != m_teeth2dControl)
			{
				ShowMobilityMI.Checked = !ShowMobilityMI.Checked;
				MobilityCB.Checked = ShowMobilityMI.Checked;
				m_teeth2dControl.ShowMobility = ShowMobilityMI.Checked;
				m_teeth2dControl.GraphicalPerioData.GCVisualDisplayOptions.SetDisplayOption(
					DisplayOptions.ShowMobility, ShowMobilityMI.Checked);
				m_teeth2dControl.Refresh();
			}
		}

		/// <summary>
		/// Same toggle pattern, for gingival margin and the ShowGingivalMargin option.
		/// </summary>
		void ShowGingivalMarginMI_Click(object sender, System.EventArgs e)
		{
			if (null != m_teeth2dControl)
			{
				ShowGingivalMarginMI.Checked = !ShowGingivalMarginMI.Checked;
				GingivalMarginCB.Checked = ShowGingivalMarginMI.Checked;
				m_teeth2dControl.ShowGingivalMargin = ShowGingivalMarginMI.Checked;
				m_teeth2dControl.GraphicalPerioData.GCVisualDisplayOptions.SetDisplayOption(
					DisplayOptions.ShowGingivalMargin, ShowGingivalMarginMI.Checked);
				m_teeth2dControl.Refresh();
			}
		}

		/// <summary>
		/// Same toggle pattern. This one is stored under the shorter ShowCAL key.
		/// </summary>
		void ShowClinicalAttachmentLevelMI_Click(object sender, System.EventArgs e)
		{
			if (null != m_teeth2dControl)
			{
				ShowClinicalAttachmentLevelMI.Checked = !ShowClinicalAttachmentLevelMI.Checked;
				ClinicalAttachmentLevelCB.Checked = ShowClinicalAttachmentLevelMI.Checked;
				m_teeth2dControl.ShowClinicalAttachmentLevel = ShowClinicalAttachmentLevelMI.Checked;
				m_teeth2dControl.GraphicalPerioData.GCVisualDisplayOptions.SetDisplayOption(
					DisplayOptions.ShowCAL, ShowClinicalAttachmentLevelMI.Checked);
				m_teeth2dControl.Refresh();
			}
		}

		/// <summary>
		/// Same toggle pattern. This one is stored under the ShowMGJ key.
		/// </summary>
		void ShowMucogingivalJunctionMI_Click(object sender, System.EventArgs e)
		{
			if (null != m_teeth2dControl)
			{
				ShowMucogingivalJunctionMI.Checked = !ShowMucogingivalJunctionMI.Checked;
				MucogingivalJunctionCB.Checked = ShowMucogingivalJunctionMI.Checked;
				m_teeth2dControl.ShowMucogingivalJunction = ShowMucogingivalJunctionMI.Checked;
				m_teeth2dControl.GraphicalPerioData.GCVisualDisplayOptions.SetDisplayOption(
					DisplayOptions.ShowMGJ, ShowMucogingivalJunctionMI.Checked);
				m_teeth2dControl.Refresh();
			}
		}

		/// <summary>
		/// Same toggle pattern. Probe depth is the item ProbingDepthCB mirrors.
		/// </summary>
		void ShowProbeDepthMI_Click(object sender, System.EventArgs e)
		{
			if (null != m_teeth2dControl)
			{
				ShowProbeDepthMI.Checked = !ShowProbeDepthMI.Checked;
				ProbingDepthCB.Checked = ShowProbeDepthMI.Checked;
				m_teeth2dControl.ShowProbeDepth = ShowProbeDepthMI.Checked;
				m_teeth2dControl.GraphicalPerioData.GCVisualDisplayOptions.SetDisplayOption(
					DisplayOptions.ShowProbeDepth, ShowProbeDepthMI.Checked);
				m_teeth2dControl.Refresh();
			}
		}

		#region Move/resize controls

		/// <summary>
		/// Stacks three bands down the client area: the image panel, a 120 px options band when the
		/// legend shows, and a 40 px button band. Example: client height 573 with the legend gives
		/// an image of 413 px, options at 413 and buttons at 533. Hidden, the image takes 533 and
		/// OptionsPnl keeps its old bounds out of view.
		/// </summary>
		void PerioForm_Resize(object sender, System.EventArgs e)
		{
			ImagePnl.Left = 0;
			ImagePnl.Top = 0;
			ImagePnl.Width = ClientSize.Width;

			if (m_bDisplayOptions)
			{
				ImagePnl.Height = ClientSize.Height - 120 - 40;

				OptionsPnl.Left = 0;
				OptionsPnl.Top = ClientSize.Height - 120 - 40;
				OptionsPnl.Height = 120;
				OptionsPnl.Width = ClientSize.Width;
			}
			else
				ImagePnl.Height = ClientSize.Height - 40;

			ButtonPnl.Left = 0;
			ButtonPnl.Top = ClientSize.Height - 40;
			ButtonPnl.Height = 40;
			ButtonPnl.Width = ClientSize.Width;
		}

		/// <summary>
		/// Frames ClientPnl with 32 px strips above and below and 19 px strips at the sides.
		/// Example: an 864 by 413 panel gives side strips 374 tall starting at y 19, and a teeth
		/// area of 826 by 349 at (19, 32). The side strips overlap the ends of the top and bottom
		/// strips.
		/// </summary>
		void ImagePnl_Resize(object sender, System.EventArgs e)
		{
			TopPnl.Left = 0;
			TopPnl.Top = 0;
			TopPnl.Width = ImagePnl.Width;
			TopPnl.Height = 32;
			TopPnl.Refresh();

			BottomPnl.Left = 0;
			BottomPnl.Top = ImagePnl.Height - 32;
			BottomPnl.Width = ImagePnl.Width;
			BottomPnl.Height = 32;
			BottomPnl.Refresh();

			LeftPnl.Left = 0;
			LeftPnl.Top = 19;
			LeftPnl.Width = 19;
			LeftPnl.Height = ImagePnl.Height - 39;
			LeftPnl.Refresh();

			RightPnl.Left = ImagePnl.Width - 19;
			RightPnl.Top = 19;
			RightPnl.Width = 19;
			RightPnl.Height = ImagePnl.Height - 39;
			RightPnl.Refresh();

			ClientPnl.Left = 19;
			ClientPnl.Top = 32;
			ClientPnl.Width = ImagePnl.Width - 38;
			ClientPnl.Height = ImagePnl.Height - 64;
		}

		/// <summary>
		/// Insets the group box 2 px left and right and 1 px top and bottom.
		/// </summary>
		void OptionsPnl_Resize(object sender, System.EventArgs e)
		{
			DisplayOptionsGB.Left = 2;
			DisplayOptionsGB.Top = 1;
			DisplayOptionsGB.Width = OptionsPnl.Width - 4;
			DisplayOptionsGB.Height = OptionsPnl.Height - 2;
		}

		/// <summary>
		/// The three right-hand buttons sit 10 px apart and 10 px from the right edge (at their
		/// designed widths 265, 170 and 85 from it), so they stay right-aligned as the strip widens
		/// and apart when the form scales them to its font.
		/// </summary>
		void ButtonPnl_Resize(object sender, System.EventArgs e)
		{
			PerioColorsBtn.Left = 10;
			PerioColorsBtn.Top = 10;

			// Example: a strip 864 wide with buttons 85, 75 and 75 wide puts Close at 779, Print
			// at 694 and Show/Hide at 599.
			ShowHideBtn.Left = ButtonPnl.Width - 30 - CloseBtn.Width - PrintBtn.Width - ShowHideBtn.Width;
			ShowHideBtn.Top = 10;

			PrintBtn.Left = ButtonPnl.Width - 20 - CloseBtn.Width - PrintBtn.Width;
			PrintBtn.Top = 10;

			CloseBtn.Left = ButtonPnl.Width - 10 - CloseBtn.Width;
			CloseBtn.Top = 10;
		}
		#endregion

		/// <summary>
		/// Splits a strip at its quarter marks: positions at or before a quarter give -1, at or
		/// after three quarters give 1, and the middle half gives 0. Integer division truncates.
		/// For a 374 px strip, 93 or less gives -1 and 280 or more gives 1.
		/// </summary>
		int MouseLocation(int strip, int location)
		{
			if (location <= strip / 4)
				return -1;

			if (location >= strip * 3 / 4)
				return 1;

			return 0;
		}
		/// <summary>
		/// A click on a zone whose view is already shown returns to full mouth; otherwise it zooms
		/// there. The right end toggles UpperLeft (ZoomedRight), the middle toggles UpperArch
		/// (ZoomedMaxDown), and the left end toggles UpperRight (ZoomedLeft). These match the minus
		/// markers TopPnl_Paint draws at those positions.
		/// </summary>
		void TopPnl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (null != m_teeth2dControl)
			{
				EPerioViewFlavor perioView = m_teeth2dControl.PerioView;
				switch (MouseLocation(TopPnl.Width, e.X))
				{
					case 1:
						if (perioView == EPerioViewFlavor.ZoomedRight)
							ZoomToQuadrant(MouthQuadrant.FullMouth);
						else
							ZoomToQuadrant(MouthQuadrant.UpperLeft);
						break;
					case 0:
						if (perioView == EPerioViewFlavor.ZoomedMaxDown)
							ZoomToQuadrant(MouthQuadrant.FullMouth);
						else
							ZoomToQuadrant(MouthQuadrant.UpperArch);
						break;
					case -1:
						if (perioView == EPerioViewFlavor.ZoomedLeft)
							ZoomToQuadrant(MouthQuadrant.FullMouth);
						else
							ZoomToQuadrant(MouthQuadrant.UpperRight);
						break;
				}
				TopPnl.Refresh();
			}
		}

		/// <summary>
		/// Vertical zones: the bottom toggles LowerRight (ZoomedUp), the middle toggles RightMouth
		/// (RightUp), and the top toggles UpperRight (ZoomedLeft). Only the middle has a drawn
		/// marker, which LeftPnl_Paint turns to minus for RightUp.
		/// </summary>
		void LeftPnl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (null != m_teeth2dControl)
			{
				EPerioViewFlavor perioView = m_teeth2dControl.PerioView;

				switch (MouseLocation(LeftPnl.Height, e.Y))
				{
					case 1:
						if (perioView == EPerioViewFlavor.ZoomedUp)
							ZoomToQuadrant(MouthQuadrant.FullMouth);
						else
							ZoomToQuadrant(MouthQuadrant.LowerRight);
						break;
					case 0:
						if (perioView == EPerioViewFlavor.RightUp)
							ZoomToQuadrant(MouthQuadrant.FullMouth);
						else
							ZoomToQuadrant(MouthQuadrant.RightMouth);
						break;
					case -1:
						if (perioView == EPerioViewFlavor.ZoomedLeft)
							ZoomToQuadrant(MouthQuadrant.FullMouth);
						else
							ZoomToQuadrant(MouthQuadrant.UpperRight);
						break;
				}
				LeftPnl.Refresh();
			}
		}

		/// <summary>
		/// Vertical zones: the bottom toggles LowerLeft (ZoomedDown), the middle toggles LeftMouth
		/// (LeftUp), and the top toggles UpperLeft (ZoomedRight). The top zone gives the same view
		/// as the top strip's right end.
		/// </summary>
		void RightPnl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (null != m_teeth2dControl)
			{
				EPerioViewFlavor perioView = m_teeth2dControl.PerioView;

				switch (MouseLocation(RightPnl.Height, e.Y))
				{
					case 1:
						if (perioView == EPerioViewFlavor.ZoomedDown)
							ZoomToQuadrant(MouthQuadrant.FullMouth);
						else
							ZoomToQuadrant(MouthQuadrant.LowerLeft);
						break;
					case 0:
						if (perioView == EPerioViewFlavor.LeftUp)
							ZoomToQuadrant(MouthQuadrant.FullMouth);
						else
							ZoomToQuadrant(MouthQuadrant.LeftMouth);
						break;
					case -1:
						if (perioView == EPerioViewFlavor.ZoomedRight)
							ZoomToQuadrant(MouthQuadrant.FullMouth);
						else
							ZoomToQuadrant(MouthQuadrant.UpperLeft);
						break;
				}
			}
			RightPnl.Refresh();
		}

		/// <summary>
		/// The right end toggles LowerLeft (ZoomedDown), the middle toggles LowerArch
		/// (ZoomedMandibleUp), and the left end toggles LowerRight (ZoomedUp). These match
		/// BottomPnl_Paint's markers.
		/// </summary>
		void BottomPnl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (null != m_teeth2dControl)
			{
				EPerioViewFlavor perioView = m_teeth2dControl.PerioView;

				switch (MouseLocation(BottomPnl.Width, e.X))
				{
					case 1:
						if (perioView == EPerioViewFlavor.ZoomedDown)
							ZoomToQuadrant(MouthQuadrant.FullMouth);
						else
							ZoomToQuadrant(MouthQuadrant.LowerLeft);
						break;
					case 0:
						if (perioView == EPerioViewFlavor.ZoomedMandibleUp)
							ZoomToQuadrant(MouthQuadrant.FullMouth);
						else
							ZoomToQuadrant(MouthQuadrant.LowerArch);
						break;
					case -1:
						if (perioView == EPerioViewFlavor.ZoomedUp)
							ZoomToQuadrant(MouthQuadrant.FullMouth);
						else
							ZoomToQuadrant(MouthQuadrant.LowerRight);
						break;
				}
				BottomPnl.Refresh();
			}
		}

        /// <summary>
        /// Designer container that owns the main menu created in InitializeComponent.
        /// </summary>
        System.ComponentModel.IContainer components;


		/// <summary>
		/// Zoom-out marker: a 2 px box in the zooming color, or white without preferences, with a 4
		/// px bar across its middle inset 3 px each side. Example: a 14 px box at (4, 4) gives a
		/// bar at y 11 from x 7 to 15.
		/// </summary>
		void DrawMinus(System.Drawing.Graphics winGraphic, int xPos, int yPos, int xSize, int ySize)
		{
			Pen p;

			if (null != GCPref)
				p = new Pen(GCPref.GC_ZoomingColor, 2);
			else
				p = new Pen(Color.White, 2);

			try
			{
				winGraphic.DrawRectangle(p, xPos, yPos, xSize, ySize);
				p.Width = 4;

				int yOffset = yPos + (ySize >> 1);
				winGraphic.DrawLine(p, xPos + 3, yOffset, xPos + (xSize - 3), yOffset);
			}
			finally
			{
				p.Dispose();
			}
		}

		/// <summary>
		/// Zoom-in marker: the same box with a 2 px horizontal and a 2 px vertical stroke through
		/// its center. It differs from DrawMinus by the vertical stroke and the thinner bar.
		/// </summary>
		void DrawPlus(System.Drawing.Graphics winGraphic, int xPos, int yPos, int xSize, int ySize)
		{
			Pen borderPen;

			if (null != GCPref)
				borderPen = new Pen(GCPref.GC_ZoomingColor, 2);
			else
				borderPen = new Pen(Color.White, 2);

			try
			{
				winGraphic.DrawRectangle(borderPen, xPos, yPos, xSize, ySize);

				int yOffset = yPos + (ySize >> 1);
				winGraphic.DrawLine(borderPen, xPos + 3, yOffset, xPos + (xSize - 3), yOffset);

				int xOffset = xPos + (xSize >> 1);
				winGraphic.DrawLine(borderPen, xOffset, yPos + 3, xOffset, yPos + (ySize - 3));
			}
			finally
			{
				borderPen.Dispose();
			}
		}

		/// <summary>
		/// Paints the top strip: a solid background, three markers at the left end, center and
		/// right end, and 1 px dashes fading between the zooming color and the background. A
		/// MAXILLARY caption sits under the center. The background uses the end color in the three
		/// lower-zoom views and the start color otherwise.
		/// </summary>
		void TopPnl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Color color = Color.White;
			if (null != GCPref)
				color = GCPref.GC_ZoomingColor;

			if (null != m_teeth2dControl)
			{
				EPerioViewFlavor perioView = m_teeth2dControl.PerioView;
				Color backgroundColor;
				switch (perioView)
				{
					case EPerioViewFlavor.ZoomedDown:
					case EPerioViewFlavor.ZoomedUp:
					case EPerioViewFlavor.ZoomedMandibleUp:
						backgroundColor = (null != GCPref) ? GCPref.BackgroundEndColor : Color.FromArgb(11, 23, 64);
						break;
					default:
						backgroundColor = (null != GCPref) ? GCPref.BackgroundStartColor : Color.FromArgb(38, 59, 135);
						break;
				}

				Pen borderPen = new Pen(backgroundColor, 1);
				try
				{
					int width;
					System.Drawing.Drawing2D.LinearGradientBrush lgb;

					using (SolidBrush backgroundBrush = new SolidBrush(backgroundColor))
					{
						e.Graphics.FillRectangle(backgroundBrush, TopPnl.ClientRectangle);
					}

					// Each dash is a fifth of the strip width. Example: width 864 gives 172 px
					// dashes and the center marker at 425. The dash to its left runs from 253 to
					// 425, the one to its right starts at 440, and the right dash starts at 674
					// before the marker at 846.
					width = (int)((TopPnl.Right - TopPnl.Left) * 0.2);
					Rectangle rect = new Rectangle(19, 10, width, 1);
					lgb = new System.Drawing.Drawing2D.LinearGradientBrush(rect,
						color, backgroundColor,
						System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
					try
					{
						e.Graphics.FillRectangle(lgb, rect);
					}
					finally
					{
						lgb.Dispose();
					}

					if (perioView == EPerioViewFlavor.ZoomedLeft)
						DrawMinus(e.Graphics, 4, 4, 14, 14);
					else
						DrawPlus(e.Graphics, 4, 4, 14, 14);

					int left = ((TopPnl.Right - TopPnl.Left) >> 1) - 7;
					rect = new Rectangle(left - width, 10, width, 1);
					lgb = new System.Drawing.Drawing2D.LinearGradientBrush(rect,
						backgroundColor, color,
						System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
					try
					{
						e.Graphics.FillRectangle(lgb, rect);
						// Redraws the dash's leading pixels in the plain background color.
						e.Graphics.DrawLine(borderPen, left - width, 10, left + 1 - width, 10);
					}
					finally
					{
						lgb.Dispose();
					}

					if (perioView == EPerioViewFlavor.ZoomedMaxDown)
						DrawMinus(e.Graphics, left, 4, 14, 14);
					else
						DrawPlus(e.Graphics, left, 4, 14, 14);

					left += 15;
					rect = new Rectangle(left, 10, width, 1);
					lgb = new System.Drawing.Drawing2D.LinearGradientBrush(rect,
						color, backgroundColor,
						System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
					try
					{
						e.Graphics.FillRectangle(lgb, rect);
					}
					finally
					{
						lgb.Dispose();
					}

					left = TopPnl.Right - (18 + width);
					rect = new Rectangle(left, 10, width, 1);
					lgb = new System.Drawing.Drawing2D.LinearGradientBrush(rect,
						backgroundColor, color,
						System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
					try
					{
						e.Graphics.FillRectangle(lgb, rect);
						e.Graphics.DrawLine(borderPen, left, 10, left + 1, 10);
					}
					finally
					{
						lgb.Dispose();
					}

					if (perioView == EPerioViewFlavor.ZoomedRight)
						DrawMinus(e.Graphics, TopPnl.Right - 18, 4, 14, 14);
					else
						DrawPlus(e.Graphics, TopPnl.Right - 18, 4, 14, 14);

					using (Font fontToolTipText = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold))
					{
						using (StringFormat format = new StringFormat())
						{
							format.Alignment = StringAlignment.Center;
							format.LineAlignment = StringAlignment.Near;

							using (SolidBrush textBrush = new SolidBrush((null != GCPref) ? GCPref.ToothNumbersColor : Color.FromArgb(75, 174, 235)))
							{
								// The caption is skipped in ZoomedDown and ZoomedMandibleUp by the
								// switch and in ZoomedUp by the inner test. It is centered on half
								// the strip width at y 19.
								e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
								switch (perioView)
								{
									case EPerioViewFlavor.ZoomedDown:
									case EPerioViewFlavor.ZoomedMandibleUp:
										break;
									default:
										if (perioView != EPerioViewFlavor.ZoomedUp)
											e.Graphics.DrawString("MAXILLARY", fontToolTipText, textBrush, (TopPnl.Width - TopPnl.Left) / 2, 19, format);
										break;
								}
							}
						}
					}
				}
				finally
				{
					borderPen.Dispose();
				}
			}
		}

		/// <summary>
		/// Paints the side strip both to the screen and to a same-size off-screen bitmap. The
		/// background color can then be read back with GetPixel as the far end of each dash
		/// gradient. In full-mouth, LeftUp and RightUp the background runs start-end-start in two
		/// halves. Upper zooms run start to end, lower zooms end to start, and other views are
		/// plain.
		/// </summary>
		void RightPnl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Color color = (null != GCPref) ? GCPref.GC_ZoomingColor : Color.White;

			using (Bitmap paintBitmap = new Bitmap(RightPnl.Width, RightPnl.Height))
			{
				using (Graphics paintGraph = Graphics.FromImage(paintBitmap))
				{
					if (null != m_teeth2dControl)
					{
						Color backgroundColor1;
						Color backgroundColor2;
						bool twoColorBackground;

						switch (m_teeth2dControl.PerioView)
						{
							case EPerioViewFlavor.RightUp:
							case EPerioViewFlavor.LeftUp:
							case EPerioViewFlavor.FullMouth:
								backgroundColor1 = (null != GCPref) ? GCPref.BackgroundStartColor : Color.FromArgb(38, 59, 135);
								backgroundColor2 = (null != GCPref) ? GCPref.BackgroundEndColor : Color.FromArgb(11, 23, 64);
								twoColorBackground = true;
								break;
							case EPerioViewFlavor.ZoomedLeft:
							case EPerioViewFlavor.ZoomedRight:
							case EPerioViewFlavor.ZoomedMaxDown:
								backgroundColor1 = (null != GCPref) ? GCPref.BackgroundStartColor : Color.FromArgb(38, 59, 135);
								backgroundColor2 = (null != GCPref) ? GCPref.BackgroundEndColor : Color.FromArgb(11, 23, 64);
								twoColorBackground = false;
								break;
							case EPerioViewFlavor.ZoomedDown:
							case EPerioViewFlavor.ZoomedUp:
							case EPerioViewFlavor.ZoomedMandibleUp:
								backgroundColor1 = (null != GCPref) ? GCPref.BackgroundEndColor : Color.FromArgb(11, 23, 64);
								backgroundColor2 = (null != GCPref) ? GCPref.BackgroundStartColor : Color.FromArgb(38, 59, 135);
								twoColorBackground = false;
								break;
							default:
								backgroundColor1 = (null != GCPref) ? GCPref.BackgroundEndColor : Color.FromArgb(11, 23, 64);
								backgroundColor2 = (null != GCPref) ? GCPref.BackgroundEndColor : Color.FromArgb(11, 23, 64);
								twoColorBackground = false;
								break;
						}

						if (twoColorBackground)
						{
							System.Drawing.Drawing2D.LinearGradientBrush lgb;
							Rectangle rect = new Rectangle(RightPnl.ClientRectangle.X,
								RightPnl.ClientRectangle.Y,
								RightPnl.Width,
								(RightPnl.Height / 2) + 1);
							lgb = new System.Drawing.Drawing2D.LinearGradientBrush(rect,
								backgroundColor1, backgroundColor2,
								System.Drawing.Drawing2D.LinearGradientMode.Vertical);
							try
							{
								e.Graphics.FillRectangle(lgb, rect);
								paintGraph.FillRectangle(lgb, rect);
							}
							finally
							{
								lgb.Dispose();
							}

							// Both halves are 1 px taller than half and overlap, so no row is left
							// unfilled at odd heights. Example: height 374 fills rows 0–187, then
							// 186 to the end.
							rect.Y = (RightPnl.Height / 2) - 1;
							rect.Height = (RightPnl.Height - rect.Top) + 1;

							lgb = new System.Drawing.Drawing2D.LinearGradientBrush(rect,
								backgroundColor2, backgroundColor1,
								System.Drawing.Drawing2D.LinearGradientMode.Vertical);
							try
							{
								e.Graphics.FillRectangle(lgb, rect);
								paintGraph.FillRectangle(lgb, rect);
							}
							finally
							{
								lgb.Dispose();
							}
						}
						else
						{
							System.Drawing.Drawing2D.LinearGradientBrush lgb = new System.Drawing.Drawing2D.LinearGradientBrush(RightPnl.ClientRectangle,
								backgroundColor1, backgroundColor2,
								System.Drawing.Drawing2D.LinearGradientMode.Vertical);
							try
							{
								e.Graphics.FillRectangle(lgb, RightPnl.ClientRectangle);
								paintGraph.FillRectangle(lgb, RightPnl.ClientRectangle);
							}
							finally
							{
								lgb.Dispose();
							}
						}

						// Dash length is a fifth of the strip height. Example: height 374 gives
						// 74, so the top dash covers rows 0–73 and its far color is read at row
						// 74.
						int width = (int)((RightPnl.Bottom - RightPnl.Top) * 0.2);

						//Get color from paint buffer so the gradient blends into the background.
						Color firstMember = paintBitmap.GetPixel(7, width);

						Rectangle rect7 = new Rectangle(7, 0, 1, width);
						System.Drawing.Drawing2D.LinearGradientBrush lgb7;
						lgb7 = new System.Drawing.Drawing2D.LinearGradientBrush(rect7,
							color, firstMember,
							System.Drawing.Drawing2D.LinearGradientMode.Vertical);
						try
						{
							e.Graphics.FillRectangle(lgb7, rect7);
						}
						finally
						{
							lgb7.Dispose();
						}

						// Centers the 14 px marker. Example: height 374 puts it at 180, with the
						// upper dash ending there and the lower dash starting 15 px below at 195.
						int top = ((RightPnl.Bottom - RightPnl.Top) / 2) - 7;

						Rectangle rectPath = new Rectangle(7, top - width, 1, width);
						Color pixel = paintBitmap.GetPixel(7, top - width);
						System.Drawing.Drawing2D.LinearGradientBrush lgb2 = new System.Drawing.Drawing2D.LinearGradientBrush(rectPath,
							pixel, color,
							System.Drawing.Drawing2D.LinearGradientMode.Vertical);

						try
						{
							e.Graphics.FillRectangle(lgb2, rectPath);
						}
						finally
						{
							lgb2.Dispose();
						}

						Pen p = new Pen(pixel, 1);
						try
						{
							e.Graphics.DrawLine(p, 7, top - width, 7, top + 1 - width);
						}
						finally
						{
							p.Dispose();
						}

						// This strip's only marker is the middle one; it shows minus in LeftUp,
						// the view its middle click zone toggles.
						if (m_teeth2dControl.PerioView == EPerioViewFlavor.LeftUp)
							DrawMinus(e.Graphics, 1, top, 14, 14);
						else
							DrawPlus(e.Graphics, 1, top, 14, 14);

						top += 15;
						rectPath = new Rectangle(7, top, 1, width);
						pixel = paintBitmap.GetPixel(7, top + width);
						lgb2 = new System.Drawing.Drawing2D.LinearGradientBrush(rectPath, color, pixel,
							System.Drawing.Drawing2D.LinearGradientMode.Vertical);
						try
						{
							e.Graphics.FillRectangle(lgb2, rectPath);
						}
						finally
						{
							lgb2.Dispose();
						}

						rectPath = new Rectangle(7, RightPnl.Bottom - width, 1, width);
						pixel = paintBitmap.GetPixel(7, RightPnl.Bottom - width);
						lgb2 = new System.Drawing.Drawing2D.LinearGradientBrush(rectPath,
							pixel, color,
							System.Drawing.Drawing2D.LinearGradientMode.Vertical);
						try
						{
							e.Graphics.FillRectangle(lgb2, rectPath);
						}
						finally
						{
							lgb2.Dispose();
						}

						p = new Pen(pixel, 1);
						try
						{
							e.Graphics.DrawLine(p, 7, RightPnl.Bottom - width,
								7, (RightPnl.Bottom + 1) - width);
						}
						finally
						{
							p.Dispose();
						}
					}
				}
			}
		}

		/// <summary>
		/// Mirror of RightPnl_Paint with the dash column at x 10 and the marker at x 4. Here the
		/// middle marker shows minus for RightUp, matching LeftPnl_MouseDown.
		/// </summary>
		void LeftPnl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Color color = (null != GCPref) ? GCPref.GC_ZoomingColor : Color.White;

			using (Bitmap paintBitmap = new Bitmap(LeftPnl.Width, LeftPnl.Height))
			{
				using (Graphics paintGraph = Graphics.FromImage(paintBitmap))
				{
					if (null != m_teeth2dControl)
					{
						Color backgroundColor1;
						Color backgroundColor2;
						bool twoColorBackground;

						switch (m_teeth2dControl.PerioView)
						{
							case EPerioViewFlavor.RightUp:
							case EPerioViewFlavor.LeftUp:
							case EPerioViewFlavor.FullMouth:
								backgroundColor1 = (null != GCPref) ? GCPref.BackgroundStartColor : Color.FromArgb(38, 59, 135);
								backgroundColor2 = (null != GCPref) ? GCPref.BackgroundEndColor : Color.FromArgb(11, 23, 64);
								twoColorBackground = true;
								break;
							case EPerioViewFlavor.ZoomedLeft:
							case EPerioViewFlavor.ZoomedRight:
							case EPerioViewFlavor.ZoomedMaxDown:
								backgroundColor1 = (null != GCPref) ? GCPref.BackgroundStartColor : Color.FromArgb(38, 59, 135);
								backgroundColor2 = (null != GCPref) ? GCPref.BackgroundEndColor : Color.FromArgb(11, 23, 64);
								twoColorBackground = false;
								break;
							case EPerioViewFlavor.ZoomedDown:
							case EPerioViewFlavor.ZoomedUp:
							case EPerioViewFlavor.ZoomedMandibleUp:
								backgroundColor1 = (null != GCPref) ? GCPref.BackgroundEndColor : Color.FromArgb(11, 23, 64);
								backgroundColor2 = (null != GCPref) ? GCPref.BackgroundStartColor : Color.FromArgb(38, 59, 135);
								twoColorBackground = false;
								break;
							default:
								backgroundColor1 = (null != GCPref) ? GCPref.BackgroundEndColor : Color.FromArgb(11, 23, 64);
								backgroundColor2 = (null != GCPref) ? GCPref.BackgroundEndColor : Color.FromArgb(11, 23, 64);
								twoColorBackground = false;
								break;
						}

						if (twoColorBackground)
						{
							System.Drawing.Drawing2D.LinearGradientBrush lgb;
							Rectangle rect = new Rectangle(LeftPnl.ClientRectangle.X,
								LeftPnl.ClientRectangle.Y,
								LeftPnl.Width,
								(LeftPnl.Height / 2) + 1);
							lgb = new System.Drawing.Drawing2D.LinearGradientBrush(rect,
								backgroundColor1, backgroundColor2,
								System.Drawing.Drawing2D.LinearGradientMode.Vertical);
							try
							{
								e.Graphics.FillRectangle(lgb, rect);
								paintGraph.FillRectangle(lgb, rect);
							}
							finally
							{
								lgb.Dispose();
							}

							rect.Y = (LeftPnl.Height / 2) - 1;
							rect.Height = (LeftPnl.Height - rect.Top) + 1;

							lgb = new System.Drawing.Drawing2D.LinearGradientBrush(rect,
								backgroundColor2, backgroundColor1,
								System.Drawing.Drawing2D.LinearGradientMode.Vertical);
							try
							{
								e.Graphics.FillRectangle(lgb, rect);
								paintGraph.FillRectangle(lgb, rect);
							}
							finally
							{
								lgb.Dispose();
							}
						}
						else
						{
							System.Drawing.Drawing2D.LinearGradientBrush lgb = new System.Drawing.Drawing2D.LinearGradientBrush(LeftPnl.ClientRectangle,
								backgroundColor1, backgroundColor2,
								System.Drawing.Drawing2D.LinearGradientMode.Vertical);
							try
							{
								e.Graphics.FillRectangle(lgb, LeftPnl.ClientRectangle);
								paintGraph.FillRectangle(lgb, LeftPnl.ClientRectangle);
							}
							finally
							{
								lgb.Dispose();
							}
						}

						int width = (int)((LeftPnl.Bottom - LeftPnl.Top) * 0.2);
						//Get color from paint buffer so the gradient blends into the background.
						Color firstMember = paintBitmap.GetPixel(10, width);
						Rectangle rect10 = new Rectangle(10, 0, 1, width);
						System.Drawing.Drawing2D.LinearGradientBrush lgb10;
						lgb10 = new System.Drawing.Drawing2D.LinearGradientBrush(rect10,
							color, firstMember,
							System.Drawing.Drawing2D.LinearGradientMode.Vertical);
						try
						{
							e.Graphics.FillRectangle(lgb10, rect10);
						}
						finally
						{
							lgb10.Dispose();
						}

						int top = ((LeftPnl.Bottom - LeftPnl.Top) / 2) - 7;

						Rectangle rectPath = new Rectangle(10, top - width, 1, width);
						Color pixel = paintBitmap.GetPixel(10, top - width);
						System.Drawing.Drawing2D.LinearGradientBrush lgb2 = new System.Drawing.Drawing2D.LinearGradientBrush(rectPath,
							pixel, color,
							System.Drawing.Drawing2D.LinearGradientMode.Vertical);

						try
						{
							e.Graphics.FillRectangle(lgb2, rectPath);
						}
						finally
						{
							lgb2.Dispose();
						}

						Pen p = new Pen(pixel, 1);
						try
						{
							e.Graphics.DrawLine(p, 10, top - width, 10, top + 1 - width);
						}
						finally
						{
							p.Dispose();
						}

						if (m_teeth2dControl.PerioView == EPerioViewFlavor.RightUp)
							DrawMinus(e.Graphics, 4, top, 14, 14);
						else
							DrawPlus(e.Graphics, 4, top, 14, 14);

						top += 15;
						rectPath = new Rectangle(10, top, 1, width);
						pixel = paintBitmap.GetPixel(10, top + width);
						lgb2 = new System.Drawing.Drawing2D.LinearGradientBrush(rectPath, color, pixel,
							System.Drawing.Drawing2D.LinearGradientMode.Vertical);
						try
						{
							e.Graphics.FillRectangle(lgb2, rectPath);
						}
						finally
						{
							lgb2.Dispose();
						}

						rectPath = new Rectangle(10, LeftPnl.Bottom - width, 1, width);
						pixel = paintBitmap.GetPixel(10, LeftPnl.Bottom - width);
						lgb2 = new System.Drawing.Drawing2D.LinearGradientBrush(rectPath,
							pixel, color,
							System.Drawing.Drawing2D.LinearGradientMode.Vertical);
						try
						{
							e.Graphics.FillRectangle(lgb2, rectPath);
						}
						finally
						{
							lgb2.Dispose();
						}

						p = new Pen(pixel, 1);
						try
						{
							e.Graphics.DrawLine(p, 10, LeftPnl.Bottom - width,
								10, (LeftPnl.Bottom + 1) - width);
						}
						finally
						{
							p.Dispose();
						}
					}
				}
			}
		}

		/// <summary>
		/// Counterpart of TopPnl_Paint for the bottom strip: dashes at y 20, markers at y 13, and a
		/// MANDIBULAR caption at its top edge. The background switches to the end color in the
		/// three upper-zoom views.
		/// </summary>
		void BottomPnl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Color color = (null != GCPref) ? GCPref.GC_ZoomingColor : Color.White;
			if (null != m_teeth2dControl)
			{
				EPerioViewFlavor perioView = m_teeth2dControl.PerioView;
				Color backgroundColor;
				switch (perioView)
				{
					case EPerioViewFlavor.ZoomedLeft:
					case EPerioViewFlavor.ZoomedRight:
					case EPerioViewFlavor.ZoomedMaxDown:
						backgroundColor = (null != GCPref) ? GCPref.BackgroundEndColor : Color.FromArgb(11, 23, 64);
						break;
					default:
						backgroundColor = (null != GCPref) ? GCPref.BackgroundStartColor : Color.FromArgb(38, 59, 135);
						break;
				}
				Pen pen = new Pen(backgroundColor);
				try
				{
					int width;
					System.Drawing.Drawing2D.LinearGradientBrush lgb;

					using (SolidBrush backgroundBrush = new SolidBrush(backgroundColor))
					{
						e.Graphics.FillRectangle(backgroundBrush, BottomPnl.ClientRectangle);
					}

					if (perioView == EPerioViewFlavor.ZoomedUp)
						DrawMinus(e.Graphics, 4, 13, 14, 14);
					else
						DrawPlus(e.Graphics, 4, 13, 14, 14);

					width = (int)((BottomPnl.Right - BottomPnl.Left) * 0.2);
					Rectangle rect1 = new Rectangle(19, 20, width, 1);
					lgb = new System.Drawing.Drawing2D.LinearGradientBrush(rect1,
								color, backgroundColor,
								System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
					try
					{
						e.Graphics.FillRectangle(lgb, rect1);
					}
					finally
					{
						lgb.Dispose();
					}

					int left = ((BottomPnl.Right - BottomPnl.Left) / 2) - 7;
					rect1 = new Rectangle(left - width, 20, width, 1);
					lgb = new System.Drawing.Drawing2D.LinearGradientBrush(rect1,
								backgroundColor, color,
								System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
					try
					{
						e.Graphics.FillRectangle(lgb, rect1);
						e.Graphics.DrawLine(pen, left - width, 20, left + 1 - width, 20);
					}
					finally
					{
						lgb.Dispose();
					}

					// The right-of-center dash starts 14 px after the marker's left edge here,
					// against 15 in the top strip.
					left += 14;
					rect1 = new Rectangle(left, 20, width, 1);
					lgb = new System.Drawing.Drawing2D.LinearGradientBrush(rect1,
								color, backgroundColor,
								System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
					try
					{
						e.Graphics.FillRectangle(lgb, rect1);
					}
					finally
					{
						lgb.Dispose();
					}

					// left was advanced for the dash, so it is reset to the center before the
					// middle marker is drawn.
					left = ((BottomPnl.Right - BottomPnl.Left) / 2) - 7;

					if (perioView == EPerioViewFlavor.ZoomedMandibleUp)
						DrawMinus(e.Graphics, left, 13, 14, 14);
					else
						DrawPlus(e.Graphics, left, 13, 14, 14);

					left = BottomPnl.Right - (18 + width);
					rect1 = new Rectangle(left, 20, width, 1);
					lgb = new System.Drawing.Drawing2D.LinearGradientBrush(rect1,
								backgroundColor, color,
								System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
					try
					{
						e.Graphics.FillRectangle(lgb, rect1);
						e.Graphics.DrawLine(pen, left, 20, left + 1, 20);
					}
					finally
					{
						lgb.Dispose();
					}

					if (perioView == EPerioViewFlavor.ZoomedDown)
						DrawMinus(e.Graphics, BottomPnl.Right - 18, 13, 14, 14);
					else
						DrawPlus(e.Graphics, BottomPnl.Right - 18, 13, 14, 14);

					using (Font fontToolTipText = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold))
					{
						using (StringFormat format = new StringFormat())
						{
							format.Alignment = StringAlignment.Center;
							format.LineAlignment = StringAlignment.Near;

							using (SolidBrush textBrush = new SolidBrush((null != GCPref) ? GCPref.ToothNumbersColor : Color.FromArgb(75, 174, 235)))
							{
								e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
								// The caption is skipped in ZoomedRight and ZoomedMaxDown by the
								// switch and in ZoomedLeft by the inner test.
								switch (perioView)
								{
									case EPerioViewFlavor.ZoomedRight:
									case EPerioViewFlavor.ZoomedMaxDown:
										break;
									default:
										if (perioView != EPerioViewFlavor.ZoomedLeft)
											e.Graphics.DrawString("MANDIBULAR", fontToolTipText, textBrush, (BottomPnl.Width - BottomPnl.Left) / 2, -1, format);
										break;
								}
							}
						}
					}
				}
				finally
				{
					pen.Dispose();
				}
			}
		}

		/// <summary>
		/// Builds a report source with the print facade and optionally shows the print options
		/// dialog, where anything but OK stops the print. It then renders the shown view to a
		/// bitmap and runs the exam report on it. The title names data and graphic when data mode
		/// is on. Requires both the print facade and the teeth control.
		/// </summary>
		void PrintMI_Click(object sender, System.EventArgs e)
		{
			IPerioExams perioExamSource = new perioExamData();

			perioExamSource.InjectPrintFacade(m_PrintData);

			if (m_PrintData.PrintOptionData.DisplayPrintOptions)
				if (new PrintOptionsDialog(m_PrintData.PrintOptionData, null).ShowDialog() != DialogResult.OK)
					return;

			String message = "Perio Graphic Chart";

			if (m_teeth2dControl.DataView)
				message = "Perio Data and Graphic Chart";

			// The image takes its data and display options from the print facade, not from the
			// on-screen boxes, but uses the view the control currently shows.
			Bitmap bmp = CreateGraphicFromBitmap(m_teeth2dControl.DataView, m_PrintData.GraphicalPerioData, m_PrintData.Preferences.GCDisplayOption,
				m_teeth2dControl.m_PerioView);

			perioExamSource.AddReport(message, bmp, true, m_teeth2dControl.m_PerioView);

			Rallato.ReportEngine.ReportGenerator rpg = new Rallato.ReportEngine.ReportGenerator();
			rpg.RunReport("PerioExamReports", string.Empty, perioExamSource);
		}

		/// <summary>
		/// Hides the form while the control writes the current view to a relative path chosen by
		/// data mode. The saved width, height and visibility are restored in finally, so the window
		/// returns even if the export throws.
		/// </summary>
		void CreateCombinedMI_Click(object sender, System.EventArgs e)
		{
			if (null != m_teeth2dControl)
			{
				int Width = this.Width;
				int Height = this.Height;

				this.Visible = false;
				try
				{
					if (m_teeth2dControl.DataView)
						m_teeth2dControl.CloneCurrentView(@".\Print\Data\Images\combined.png", true, Width, Height);
					else
						m_teeth2dControl.CloneCurrentView(@".\Print\Data\Images\graphic.png", true, Width, Height);
				}
				finally
				{
					this.Width = Width;
					this.Height = Height;
					this.Visible = true;
				}
			}
		}

		/// <summary>
		/// Opens the visual preferences dialog modally for the current provider and entry settings;
		/// exceptions from it are swallowed.
		/// </summary>
		void PerioColorsBtn_Click(object sender, System.EventArgs e)
		{
			VisualPreferencesNS.VisualPreferencesDialog vpDlg = new Perio.VisualPreferencesNS.VisualPreferencesDialog(VPProvider, m_EntrySettingsData);
			try
			{
				vpDlg.ShowDialog();
			}
			catch (Exception)
			{
				// Eat exception so GC doesn't close
			}
		}

		/// <summary>
		/// Same print flow as the menu item, including the optional options dialog.
		/// </summary>
		void PrintBtn_Click(object sender, System.EventArgs e)
		{
			PrintMI_Click(sender, e);
		}

		void CloseBtn_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// The view is read before DataView changes and written back afterwards, so the zoom in
		/// effect survives the switch. The new state is stored and CallDataChanged lets the control
		/// react. This also runs when Checked is set in code.
		/// </summary>
		void ShowDataCB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (null != m_teeth2dControl)
			{
				EPerioViewFlavor perioView = m_teeth2dControl.PerioView;
				m_teeth2dControl.DataView = ShowDataCB.Checked;
				m_teeth2dControl.PerioView = perioView;
				m_teeth2dControl.GraphicalPerioData.GCVisualDisplayOptions.SetDisplayOption(DisplayOptions.ShowPerioData,
					ShowDataCB.Checked);
				m_teeth2dControl.CallDataChanged();
			}
		}

		/// <summary>
		/// The box has already toggled itself when Click fires. The menu handler flips the menu
		/// check and copies it back, so the two agree as long as they agreed before.
		/// </summary>
		void BleedingCB_Click(object sender, System.EventArgs e)
		{
			ShowBleedingMI_Click(sender, e);
		}

		void SuppurationCB_Click(object sender, System.EventArgs e)
		{
			ShowSuppurationMI_Click(sender, e);
		}

		void GingivalMarginCB_Click(object sender, System.EventArgs e)
		{
			ShowGingivalMarginMI_Click(sender, e);
		}

		void ClinicalAttachmentLevelCB_Click(object sender, System.EventArgs e)
		{
			ShowClinicalAttachmentLevelMI_Click(sender, e);
		}

		void MucogingivalJunctionCB_Click(object sender, System.EventArgs e)
		{
			ShowMucogingivalJunctionMI_Click(sender, e);
		}

		void MobilityCB_Click(object sender, System.EventArgs e)
		{
			ShowMobilityMI_Click(sender, e);
		}

		void FurcationCB_Click(object sender, System.EventArgs e)
		{
			ShowFurcationMI_Click(sender, e);
		}

		void ProbingDepthCB_Click(object sender, System.EventArgs e)
		{
			ShowProbeDepthMI_Click(sender, e);
		}

		/// <summary>
		/// Insets the sub-panel 3 px left, right and bottom and 14 px from the top, below the group
		/// box caption.
		/// </summary>
		void DisplayOptionsGB_Resize(object sender, System.EventArgs e)
		{
			OptionsSubPnl.Top = 14;
			OptionsSubPnl.Left = 3;
			OptionsSubPnl.Width = DisplayOptionsGB.Width - 6;
			OptionsSubPnl.Height = DisplayOptionsGB.Height - 17;
		}

		/// <summary>
		/// Flips the legend state, applies and stores it, and re-runs the form layout so the image
		/// band grows or shrinks by 120 px. Reached from this button, OpenCloseBtn and
		/// BtnShowLegend; the null EventArgs the last one passes is never read along the way.
		/// </summary>
		void ShowHideBtn_Click(object sender, System.EventArgs e)
		{
			m_bDisplayOptions = !m_bDisplayOptions;
			DoHideChange();

			m_teeth2dControl.GraphicalPerioData.GCVisualDisplayOptions.SetDisplayOption(DisplayOptions.IsOptionsShowing,
				m_bDisplayOptions);

			PerioForm_Resize(sender, e);
			Refresh();
		}
		/// <summary>
		/// Applies m_bDisplayOptions to the legend's visibility and the button caption but not to
		/// the layout, which callers redo through PerioForm_Resize. It ends by activating the
		/// navigator, which must already be injected.
		/// </summary>
		private void DoHideChange()
		{
			//Show or hide the legend
			OptionsPnl.Enabled = m_bDisplayOptions;
			OptionsPnl.Visible = m_bDisplayOptions;
			//Change text and views based on state.
			if (m_bDisplayOptions == true)
			{
				ShowHideBtn.Text = "Hide &Options";
			}
			else
			{
				ShowHideBtn.Text = "Show &Options";
			}
			_navigator.Activate();
		}
		/// <summary>
		/// Renders the current data through a temporary control into a 1870 by 1311 bitmap at 300
		/// dpi with the background gradient off. It saves a PNG under a relative path chosen by
		/// data mode, then puts the gradient setting back. The bitmap and control are disposed in
		/// finally blocks.
		/// </summary>
		void CreateGraphicFromBitmapMI_Click(object sender, System.EventArgs e)
		{
			if (null != m_teeth2dControl)
			{
				Rallato2DPerioTeethControl tempTeeth2DControl =
					new Rallato2DPerioTeethControl(m_teeth2dControl.DataView, this);
				try
				{
					tempTeeth2DControl.GraphicalPerioData = m_teeth2dControl.GraphicalPerioData;

					Bitmap combined = new Bitmap(1870, 1311);

					try
					{
						bool existingBackground = true;
						if (null != VPProvider)
							existingBackground = VPProvider.VisualPreferences.GradientOnBackground;

						VPProvider.VisualPreferences.GradientOnBackground = false;
						tempTeeth2DControl.PaintToBitmap(combined);
						combined.SetResolution(300, 300);
						if (tempTeeth2DControl.DataView)
							combined.Save(@".\PrintControl\Data\Images\combined.png", System.Drawing.Imaging.ImageFormat.Png);
						else
							combined.Save(@".\PrintControl\Data\Images\graphic.png", System.Drawing.Imaging.ImageFormat.Png);

						VPProvider.VisualPreferences.GradientOnBackground = existingBackground;
					}
					finally
					{
						combined.Dispose();
					}
				}
				finally
				{
					tempTeeth2DControl.Dispose();
				}
			}
		}

		/// <summary>
		/// Returns a new bitmap of the given view for the caller to own and dispose. It is painted
		/// by a temporary control given the on-screen control's mouth state, the kept images, and
		/// the passed data and options. The tooth style is restored and the control disposed in
		/// finally. Needs the on-screen control and the preferences provider.
		/// </summary>
		public Bitmap CreateGraphicFromBitmap(bool a_DataView,
			IGraphicalPerioData a_GraphicalPerioData, IVisualDisplayOptions visualOptions, EPerioViewFlavor perioView)
		{
			Rallato2DPerioTeethControl tempTeeth2DControl =
				new Rallato2DPerioTeethControl(a_DataView, null);

			tempTeeth2DControl.UpdateTeethProperties(
				this.m_teeth2dControl.GraphicalPerioData.Exam.MouthState);

			tempTeeth2DControl.Mouth = (IChartMouthFilter)this.m_teeth2dControl.GraphicalPerioData.Exam.MouthState;

			// Get rid of gradients
			EToothSets existingToothStyle = m_prefProvider.VisualPreferences.ToothStyle;
			m_prefProvider.VisualPreferences.ToothStyle = EToothSets.Flat;

			// The temporary control shares this window's provider, so the Flat tooth style set
			// just above also applies to the on-screen chart until it is put back below.
			tempTeeth2DControl.InjectVisualPreferencesProvider(VPProvider);

			tempTeeth2DControl.PerioView = perioView;

			tempTeeth2DControl.InjectImages(m_Images);
			Bitmap combined;
			try
			{
				tempTeeth2DControl.GraphicalPerioData = a_GraphicalPerioData;

				tempTeeth2DControl.ShowBleeding = visualOptions.GetDisplayOption(DisplayOptions.ShowBleeding);
				tempTeeth2DControl.ShowSuppuration = visualOptions.GetDisplayOption(DisplayOptions.ShowSuppuration);
				tempTeeth2DControl.ShowGingivalMargin = visualOptions.GetDisplayOption(DisplayOptions.ShowGingivalMargin);
				tempTeeth2DControl.ShowClinicalAttachmentLevel = visualOptions.GetDisplayOption(DisplayOptions.ShowCAL);
				tempTeeth2DControl.ShowMucogingivalJunction = visualOptions.GetDisplayOption(DisplayOptions.ShowMGJ);
				tempTeeth2DControl.ShowFurcation = visualOptions.GetDisplayOption(DisplayOptions.ShowFurcation);
				tempTeeth2DControl.ShowMobility = visualOptions.GetDisplayOption(DisplayOptions.ShowMobility);
				tempTeeth2DControl.ShowProbeDepth = visualOptions.GetDisplayOption(DisplayOptions.ShowProbeDepth);


				// The bitmap size and resolution are fixed and match the export menu item,
				// whatever the window size.
				combined = new Bitmap(1870, 1311);
				tempTeeth2DControl.PaintToBitmap(combined);
				combined.SetResolution(300, 300);
			}
			finally
			{
				m_prefProvider.VisualPreferences.ToothStyle = existingToothStyle;
				tempTeeth2DControl.Dispose();
			}
			return combined;
		}

		void OpenCloseBtn_Click(object sender, System.EventArgs e)
		{
			ShowHideBtn_Click(sender, e);
		}

		/// <summary>
		/// Keeps the middle column at a quarter and the right column at 62 percent of the panel
		/// width; the left column stays at its designer position. Example: width 854 puts them at
		/// 213 and 529.
		/// </summary>
		void OptionsSubPnl_Resize(object sender, System.EventArgs e)
		{
			int left = (int)(OptionsSubPnl.Width * .25);
			int right = (int)(OptionsSubPnl.Width * .62);

			GingivalMarginCB.Left = left;
			ClinicalAttachmentLevelCB.Left = left;
			MucogingivalJunctionCB.Left = left;

			MobilityCB.Left = right;
			FurcationCB.Left = right;
			ProbingDepthCB.Left = right;
		}

		void OptionsSubPnl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int left = (int)(OptionsSubPnl.Width * .25);
			int right = (int)(OptionsSubPnl.Width * .62);

			if (null != m_teeth2dControl)
			{
				Pen pgm = new Pen(Color.FromArgb(255, 70, 70), 3);			//GM
				Pen pcal = new Pen(Color.FromArgb(255, 219, 37), 3);		//CAL
				Pen pbc = new Pen(Color.FromArgb(255, 0, 0));				//Bleeding
				Pen pmgj = new Pen(Color.FromArgb(75, 174, 235), 3);		//MGJ
				SolidBrush bpdu = new SolidBrush(Color.FromArgb(0, 255, 0));//New
				SolidBrush bpdd = new SolidBrush(Color.FromArgb(255, 0, 0));//Old

				if (null != GCPref)
				{
					pgm = new Pen(GCPref.GC_GMColor, 3);
					pcal = new Pen(GCPref.GC_CALColor, 3);
					pmgj = new Pen(GCPref.GC_MGJColor, 3);
					bpdu = new SolidBrush(GCPref.GC_PDColor);
					bpdd = new SolidBrush(GCPref.GC_RedFlagColor);
					pbc = new Pen(GCPref.GC_RedFlagColor);
				}

				//This is block is the number 2 on legend.
				Image iwBleeding;
				// Example: a middle column at 213 puts the line samples from 368 to 413.
				int leftOffset = left + 155;


				iwBleeding = m_teeth2dControl.BloodBitmap;
				e.Graphics.DrawImage(iwBleeding, 100, 40, (iwBleeding.Width >> 1), (iwBleeding.Height >> 1));

				iwBleeding = m_teeth2dControl.SuppurationBitmap;
				e.Graphics.DrawImage(iwBleeding, 100, 70, (iwBleeding.Width >> 1), (iwBleeding.Height >> 1));



				//This block is the number 3 on legend.
				try
				{
					e.Graphics.DrawLine(pgm, leftOffset, 17, leftOffset + 45, 17);
				}
				finally
				{
					pgm.Dispose();
				}
				try
				{
					e.Graphics.DrawLine(pcal, leftOffset, 47, leftOffset + 45, 47);
				}
				finally
				{
					pcal.Dispose();
				}
				try
				{
					e.Graphics.DrawLine(pmgj, leftOffset, 77, leftOffset + 45, 77);
				}
				finally
				{
					pmgj.Dispose();
				}

				//This block is the furcation and mobility stuff.
				using (Font f = new Font("Arial", 11, FontStyle.Bold))
				{
					using (StringFormat sf = new StringFormat())
					{
						sf.Alignment = StringAlignment.Near;
						sf.LineAlignment = StringAlignment.Center;

						int normalRight = right + 105;

						string[] numbers = { "F1", "F2", "F3", "F4" };
						// j runs 1 to 4 and is the level passed to both image lookups; numbers is
						// indexed j - 1. Example: a right column at 529 puts the groups at x 634,
						// 664, 694 and 724, with each mobility image 2 px further right.
						for (int j = 1; j <= 4; j++)
						{
							Image iwMobility = m_teeth2dControl.GetBitmapForMobility(j);
							e.Graphics.DrawImage(iwMobility, normalRight + 2, 9, (iwMobility.Width >> 1), (iwMobility.Height >> 1));
							Image iwFurcation = m_teeth2dControl.GetBitmapForFurcation(j);
							e.Graphics.DrawImage(iwFurcation, normalRight, 30, (iwFurcation.Width), (iwFurcation.Height));
							e.Graphics.DrawString(numbers[j - 1], f, Brushes.Black, normalRight, 60, sf);
							normalRight += 30;
						}
					}
				}

				//This block is the Patient Digit and Bleeding Risk Flag
				try
				{
					e.Graphics.FillRectangle(bpdu, right + 105, 82, 10, 16);	//New Patient Digit
					e.Graphics.FillRectangle(bpdd, right + 105, 74, 10, 8);		//Old Patient Digit and Bleeding Risk Flag
				}
				finally
				{
					pgm.Dispose();
					pcal.Dispose();
					pbc.Dispose();
					pmgj.Dispose();
					bpdu.Dispose();
					bpdd.Dispose();
				}
			}
		}

		/// <summary>
		/// Copies the boxes' states and the legend flag into the caller's object, so it reflects
		/// what the boxes show rather than the control's flags.
		/// </summary>
		public void GetCurrentDisplayOptions(IVisualDisplayOptions displayOptions)
		{
			displayOptions.SetDisplayOption(DisplayOptions.ShowBleeding, BleedingCB.Checked);
			displayOptions.SetDisplayOption(DisplayOptions.ShowSuppuration, SuppurationCB.Checked);
			displayOptions.SetDisplayOption(DisplayOptions.ShowGingivalMargin, GingivalMarginCB.Checked);
			displayOptions.SetDisplayOption(DisplayOptions.ShowCAL, ClinicalAttachmentLevelCB.Checked);
			displayOptions.SetDisplayOption(DisplayOptions.ShowMGJ, MucogingivalJunctionCB.Checked);
			displayOptions.SetDisplayOption(DisplayOptions.ShowMobility, MobilityCB.Checked);
			displayOptions.SetDisplayOption(DisplayOptions.ShowFurcation, FurcationCB.Checked);
			displayOptions.SetDisplayOption(DisplayOptions.ShowProbeDepth, ProbingDepthCB.Checked);
			displayOptions.SetDisplayOption(DisplayOptions.ShowPerioData, ShowDataCB.Checked);
			displayOptions.SetDisplayOption(DisplayOptions.IsOptionsShowing, m_bDisplayOptions);
		}

		/// <summary>
		/// Panel that paints only through its Paint event into an off-screen buffer, with
		/// background erase folded into the paint. It is used for the four strips, which are
		/// refreshed on every zoom.
		/// </summary>
		public class DoubleBufferPanel : System.Windows.Forms.Panel
		{
			public DoubleBufferPanel()
			{
				SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
				UpdateStyles();
			}
		}

		#region IGraphicalPerioView Members

		/// <summary>
		/// Null when no control exists.
		/// </summary>
		public IGraphicalPerioData PassGraphicalPerioData
		{
			get
			{
				return null == m_teeth2dControl ? null : m_teeth2dControl.GraphicalPerioData;
			}
		}

		/// <summary>
		/// False when no control exists.
		/// </summary>
		public bool PassDataView
		{
			get
			{
				return null != m_teeth2dControl && m_teeth2dControl.DataView;
			}
		}

		/// <summary>
		/// These feature properties pass straight to the control's flags. They do not touch the
		/// boxes, menu checks or stored options and do not repaint; reads return false when the
		/// control is gone.
		/// </summary>
		public bool ShowGingivalMargin
		{
			get
			{
				return null != m_teeth2dControl && m_teeth2dControl.ShowGingivalMargin;
			}
			set
			{
				if (null != m_teeth2dControl)
					m_teeth2dControl.ShowGingivalMargin = value;
			}
		}

		public bool ShowClinicalAttachmentLevel
		{
			get
			{
				return null != m_teeth2dControl && m_teeth2dControl.ShowClinicalAttachmentLevel;
			}
			set
			{
				if (null != m_teeth2dControl)
					m_teeth2dControl.ShowClinicalAttachmentLevel = value;
			}
		}

		public bool ShowMucogingivalJunction
		{
			get
			{
				return null != m_teeth2dControl && m_teeth2dControl.ShowMucogingivalJunction;
			}
			set
			{
				if (null != m_teeth2dControl)
					m_teeth2dControl.ShowMucogingivalJunction = value;
			}
		}

		public bool ShowBleeding
		{
			get
			{
				return null != m_teeth2dControl && m_teeth2dControl.ShowBleeding;
			}
			set
			{
				if (null != m_teeth2dControl)
					m_teeth2dControl.ShowBleeding = value;
			}
		}

		public bool ShowSuppuration
		{
			get
			{
				return null != m_teeth2dControl && m_teeth2dControl.ShowSuppuration;
			}
			set
			{
				if (null != m_teeth2dControl)
					m_teeth2dControl.ShowSuppuration = value;
			}
		}

		public bool ShowFurcation
		{
			get
			{
				return null != m_teeth2dControl && m_teeth2dControl.ShowFurcation;
			}
			set
			{
				if (null != m_teeth2dControl)
					m_teeth2dControl.ShowFurcation = value;
			}
		}

		public bool ShowMobility
		{
			get
			{
				return null != m_teeth2dControl && m_teeth2dControl.ShowMobility;
			}
			set
			{
				if (null != m_teeth2dControl)
					m_teeth2dControl.ShowMobility = value;
			}
		}

		public bool ShowProbeDepth
		{
			get
			{
				return null != m_teeth2dControl && m_teeth2dControl.ShowProbeDepth;
			}
			set
			{
				if (null != m_teeth2dControl)
					m_teeth2dControl.ShowProbeDepth = value;
			}
		}

		#endregion

		#region IGraphicalChartView Members

		/// <summary>
		/// Must run before ShowPerio, InjectGraphicalPerioData and the form's first activation,
		/// which all call the navigator.
		/// </summary>
		public void InjectNavigator(IGraphicalChartNavigator navigator)
		{
			_navigator = navigator;
		}

		#endregion

		/// <summary>
		/// Counts the window as open, then applies saved form settings under the PerioGC key, which
		/// GraphicalChartView_Closed writes.
		/// </summary>
		private void PerioForm_Load(object sender, EventArgs e)
		{
			_windowsOpenCount++;
			Rallato.SettingsEngine.SettingsEngine.ApplySettingFile(this, "PerioGC",
				ESettingFileType.OwnSettingsFile, string.Empty);
			// laid out again for the size the form has been scaled to, which no Resize follows
			PerioForm_Resize(this, e);
		}

		/// <summary>
		/// Forwards activation to the navigator, as DoHideChange also does.
		/// </summary>
		private void PerioForm_Activated(object sender, EventArgs e)
		{
			_navigator.Activate();
		}

		/// <summary>
		/// Forwards deactivation to the navigator.
		/// </summary>
		private void PerioForm_Deactivate(object sender, EventArgs e)
		{
			_navigator.Deactivate();
		}

		/// <summary>
		/// Returns zero for a disposed form instead of reading Handle, which on a disposed control
		/// throws.
		/// </summary>
		public IntPtr getViewHandle()
		{
			if (this.IsDisposed)
				return IntPtr.Zero;
			else
				return this.Handle;
		}

		public bool IsOptionsVisable()
		{
			return m_bDisplayOptions;
		}

		/// <summary>
		/// Setting Checked raises CheckedChanged. ShowDataCB_CheckedChanged therefore runs on the
		/// assignment and again on the direct call, both times with the new state.
		/// </summary>
		public bool ChkBoxShowData()
		{
			ShowDataCB.Checked = !ShowDataCB.Checked;
			ShowDataCB_CheckedChanged(this, null);
			return ShowDataCB.Checked;
		}

		/// <summary>
		/// Programmatic toggles: each runs the matching menu handler, which updates menu, box,
		/// control and stored option, then returns the new state. Without a control nothing toggles
		/// and the unchanged menu check is returned.
		/// </summary>
		public bool ChkBoxBleeding()
		{
			ShowBleedingMI_Click(this, null);
			return ShowBleedingMI.Checked;
		}

		public bool ChkBoxSuppuration()
		{
			ShowSuppurationMI_Click(this, null);
			return ShowSuppurationMI.Checked;
		}

		public bool ChkBoxGingivalMargin()
		{
			ShowGingivalMarginMI_Click(this, null);
			return ShowGingivalMarginMI.Checked;
		}

		public bool ChkBoxClinicalAttachmentLevel()
		{
			ShowClinicalAttachmentLevelMI_Click(this, null);
			return ShowClinicalAttachmentLevelMI.Checked;
		}

		public bool ChkBoxMucogingivalJunction()
		{
			ShowMucogingivalJunctionMI_Click(this, null);
			return ShowMucogingivalJunctionMI.Checked;
		}

		public bool ChkBoxMobility()
		{
			ShowMobilityMI_Click(this, null);
			return ShowMobilityMI.Checked;
		}

		public bool ChkBoxFurcation()
		{
			ShowFurcationMI_Click(this, null);
			return ShowFurcationMI.Checked;
		}

		public bool ChkBoxProbingDepth()
		{
			ShowProbeDepthMI_Click(this, null);
			return ShowProbeDepthMI.Checked;
		}

		/// <summary>
		/// Toggles the legend exactly as the button does and returns the resulting visibility.
		/// </summary>
		public bool BtnShowLegend()
		{
			ShowHideBtn_Click(this, null);
			return m_bDisplayOptions;
		}

		/// <summary>
		/// Runs the same print flow as the menu and the button.
		/// </summary>
		public void BtnPrint()
		{
			PrintMI_Click(this, null);
		}

		/// <summary>
		/// Settings-engine hook that returns a new array holding this form's info.
		/// </summary>
		public SettingsArray GetSaveSettings()
		{
			SettingsArray settings = new SettingsArray();

			settings.AddFormInfo(this, true, false);

			return settings;
		}

		/// <summary>
		/// Settings-engine hook that applies the stored form info to this form.
		/// </summary>
		public void ApplySavedSettings(SettingInfo info, SettingsArray settings)
		{
			settings.ApplyFormInfo(this);
		}

		/// <summary>
		/// Balances the increment in PerioForm_Load and writes the settings file that the next Load
		/// applies.
		/// </summary>
		private void GraphicalChartView_Closed(object sender, EventArgs e)
		{
			_windowsOpenCount--;
			Rallato.SettingsEngine.SettingsEngine.GenerateSettingFile(this, "PerioGC",
				ESettingFileType.OwnSettingsFile, string.Empty);
		}

		/// <summary>
		/// Invalidates the form and all children, so the strips, legend and teeth control pick up
		/// the new preferences on their next paint.
		/// </summary>
		private void VisualPreferencesProvider_VisualPreferenceChanged(object sender)
		{
			this.Invalidate(true);
		}
		private IGraphicalChartPreferences GCPref
		{
			get
			{
				// The provider isn't always set, so callers fall back to default colors on null
				if ((null != VPProvider) && (null != VPProvider.VisualPreferences))
					return VPProvider.VisualPreferences.GraphicalChartPrefs;
				else
					return null;
			}
		}

		/// <summary>
		/// Reports the closure to a process-wide counter that is separate from WindowsOpenCount.
		/// </summary>
		private void GraphicalChartView_FormClosed(object sender, FormClosedEventArgs e)
		{
			Rallato.Perio.Main.ExtraWindowCount.OnDecrementGCWindowCount();
		}

		/// <summary>
		/// Handler for the data's TimeToClose event, attached in InjectGraphicalPerioData.
		/// </summary>
		private void PatientChangedSoClose()
		{
			GraphicChartWindowClose();
		}

		/// <summary>
		/// Detaches from TimeToClose before closing, so the data object no longer calls into this
		/// form once it is closed.
		/// </summary>
		private void GraphicChartWindowClose()
		{
			if (m_teeth2dControl != null) // seen it null
			{
				m_teeth2dControl.GraphicalPerioData.TimeToClose -= new SomethingChanged(PatientChangedSoClose);
			}
			Close();
		}
	}
}

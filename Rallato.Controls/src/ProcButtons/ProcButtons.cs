/*
 * A user control that shows one locked toolbar of buttons, one per procedure or diagnosis code,
 * and raises ProcessProceduresEvent with the code of the button clicked. On Load it disables
 * itself and waits for the procedure codes to load, or skips the wait. ProceduresLoaded then
 * builds buttons from settings kept by ApplySavedSettings, or from a default theme. The theme
 * lives in the shared ButtonSetManager singleton, and LoadButtons rebuilds the toolbar from its
 * PBList. GetSaveSettings turns that theme back into XML under the key ApplyCCButtons reads.
 */
namespace Rallato.Controls.ProcButtons
{
    using Pelnero.Tracing;
    using Infragistics.Win.UltraWinToolbars;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;

    public class ProcButtons : UserControl, Rallato.SettingsEngine.ISettingEngineAware
    {
        private const string CUST_CURRENTTHEME_KEY = "ProcButtonsInfo_1.1";
        /// <summary>
        /// Holds the shared singleton, so the theme set here is the one GetSaveSettings reads
        /// through TheInstance and the one the setup dialog receives.
        /// </summary>
        private ButtonSetManager _buttonSetManager = ButtonSetManager.TheInstance;
        /// <summary>
        /// Stays null until non-machine settings arrive, and ProceduresLoaded uses that to choose
        /// between saved buttons and defaults.
        /// </summary>
        private Rallato.SettingsEngine.SettingsArray _delayedCC;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel ProcButtons_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProcButtons_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProcButtons_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProcButtons_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProcButtons_Toolbars_Dock_Area_Top;
        /// <summary>
        /// InitializeComponent must run first because it creates ToolbarManager and the panels used
        /// by the following lines.
        /// </summary>
        public ProcButtons()
        {
            this.InitializeComponent();
            // Copying the dock area's colour makes the fill panel blend with the toolbar instead
            // of showing the designer's InactiveCaption colour.
            this.ProcButtons_Fill_Panel.BackColor = this._ProcButtons_Toolbars_Dock_Area_Right.BackColor;
            // LoadImages repeats this resource load after clearing the list, so both paths start
            // from the same built-in images.
            ResourceManager rm = new ResourceManager("Rallato.Controls.PBImages", System.Reflection.Assembly.GetExecutingAssembly());
            this.ImageList.Load(rm, Color.Silver);
            // Images are sized to match the toolbar's small image size, which is 0x1a by 0x1a,
            // i.e. 26 by 26 pixels.
            this.ImageList.ImageSize = this.ToolbarManager.ImageSizeSmall;
            // This removes the designer's placeholder "ButtonTool1". The real buttons come only
            // from LoadButtons.
            this.ToolbarManager.Tools.Clear();
        }

        /// <summary>
        /// Creates the root tool for a code in the manager's Tools collection, and LoadButtons
        /// later puts a separate instance of it on the toolbar. A code with no procedure record
        /// adds nothing.
        /// </summary>
        internal void AddProcTool(string ADAcode)
        {
            Rallato.PORep.ProcedureCodeRecord record = Rallato.POAssist.RallatoSysCache.ProcedureCodes.LookUpByADACode(ADAcode);
            if (record != null)
            {
                // The tool key is the code itself, which is what lets Tools.Exists(code) and
                // Tools[code] find it later.
                ButtonTool tool = new ButtonTool(ADAcode);
                tool.SharedProps.Caption = record.ADACode;
                tool.SharedProps.ToolTipText = record.Description;
                // A DiagnosisCode of 0 marks a procedure. Any other value marks a diagnosis.
                if (record.DiagnosisCode == 0)
                {
                    tool.SharedProps.Tag = ProcButtonType.ProcedureButtonType;
                }
                else
                {
                    tool.SharedProps.Tag = ProcButtonType.DiagnosticButtonType;
                }
                this.ToolbarManager.Tools.Add(tool);
            }
        }

        /// <summary>
        /// Either path through ApplyCCButtons ends with the control enabled, even if
        /// ProcButtons_Load disabled it and procedures have not finished loading.
        /// </summary>
        public void ApplySavedSettings(Rallato.SettingsEngine.SettingInfo info, Rallato.SettingsEngine.SettingsArray settings)
        {
            Rallato.SettingsEngine.ESettingFileType eCustType = info.ECustType;
            // Machine-level settings are ignored. The rest are kept in _delayedCC so that
            // ProceduresLoaded can apply them again if it runs later.
            if (eCustType != Rallato.SettingsEngine.ESettingFileType.MACHINE)
            {
                this._delayedCC = settings;
                this.ApplyCCButtons();
            }
        }

        /// <summary>
        /// Images are reloaded first so the theme entries can find their images when LoadButtons
        /// applies them. A missing or empty stored value, or a null result from deserialising,
        /// falls back to LoadDefaultButtons(false). This relies on _delayedCC being non-null, which
        /// both callers ensure.
        /// </summary>
        private void ApplyCCButtons()
        {
            ButtonSetTheme customButtonSet = null;
            this.LoadImages();
            string buttonSetData = this._delayedCC.GetItem<string>("ProcButtonsInfo_1.1");
            if (!string.IsNullOrEmpty(buttonSetData))
            {
                customButtonSet = (ButtonSetTheme) new Rallato.XMLEngine.XLMGenerator().ToClass(typeof(ButtonSetTheme), buttonSetData);
            }
            if (customButtonSet == null)
            {
                this.LoadDefaultButtons(false);
                return;
            }
            // A saved theme replaces the shared current theme, so it is also what GetSaveSettings
            // writes back later.
            this._buttonSetManager.CurrentTheme = customButtonSet;
            this.PopulateControl();
            base.Enabled = true;
        }

        /// <summary>
        /// This checks the manager's root Tools collection, which AddProcTool fills, and not the
        /// toolbar itself.
        /// </summary>
        public bool ButtonExists(string ADACode)
        {
            return this.ToolbarManager.Tools.Exists(ADACode);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The XML is written under the same key string that ApplyCCButtons reads, so a theme saved
        /// here round-trips through XLMGenerator.
        /// </summary>
        public Rallato.SettingsEngine.SettingsArray GetSaveSettings()
        {
            Rallato.SettingsEngine.SettingsArray settings = new Rallato.SettingsEngine.SettingsArray();
            // With no current theme, an empty settings array is returned.
            if (ButtonSetManager.TheInstance.CurrentTheme != null)
            {
                string customButtonSetsXml = new Rallato.XMLEngine.XLMGenerator().ToXML(ButtonSetManager.TheInstance.CurrentTheme);
                settings.AddItem("ProcButtonsInfo_1.1", customButtonSetsXml, false);
            }
            return settings;
        }

        /// <summary>
        /// Builds a single locked toolbar docked inside this control, with customising, hiding and
        /// bottom docking turned off, plus a placeholder ButtonTool that the constructor clears. It
        /// also wires the ToolClick and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ProcButtons");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonTool1");
            this.ToolbarManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.ProcButtons_Fill_Panel = new System.Windows.Forms.Panel();
            this._ProcButtons_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ProcButtons_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ProcButtons_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ProcButtons_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize) this.ToolbarManager).BeginInit();
            base.SuspendLayout();
            appearance1.FontData.Name = "Arial";
            appearance1.FontData.SizeInPoints = 6f;
            this.ToolbarManager.Appearance = appearance1;
            this.ToolbarManager.DesignerFlags = 1;
            this.ToolbarManager.DockWithinContainer = this;
            this.ToolbarManager.ImageSizeSmall = new System.Drawing.Size(0x1a, 0x1a);
            this.ToolbarManager.LockToolbars = true;
            this.ToolbarManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ToolbarManager.ShowFullMenusDelay = 500;
            this.ToolbarManager.ShowQuickCustomizeButton = false;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.IsMainMenuBar = true;
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.BorderStyleDocked = Infragistics.Win.UIElementBorderStyle.None;
            ultraToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
            ultraToolbar1.ShowInToolbarList = false;
            ultraToolbar1.Text = "ProcButtons";
            this.ToolbarManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] { ultraToolbar1 });
            buttonTool1.SharedProps.Caption = "ButtonTool1";
            this.ToolbarManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { buttonTool1 });
            this.ToolbarManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ProcBtnsToolbarsManager_ToolClick);
            this.ProcButtons_Fill_Panel.AutoScroll = true;
            this.ProcButtons_Fill_Panel.AutoScrollMargin = new System.Drawing.Size(5, 5);
            this.ProcButtons_Fill_Panel.AutoScrollMinSize = new System.Drawing.Size(1, 1);
            this.ProcButtons_Fill_Panel.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.ProcButtons_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.ProcButtons_Fill_Panel.Dock = DockStyle.Fill;
            this.ProcButtons_Fill_Panel.Location = new System.Drawing.Point(0, 0x2e);
            this.ProcButtons_Fill_Panel.Name = "ProcButtons_Fill_Panel";
            this.ProcButtons_Fill_Panel.Size = new System.Drawing.Size(0xf6, 0x11f);
            this.ProcButtons_Fill_Panel.TabIndex = 0;
            this._ProcButtons_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ProcButtons_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._ProcButtons_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ProcButtons_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ProcButtons_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0x2e);
            this._ProcButtons_Toolbars_Dock_Area_Left.Name = "_ProcButtons_Toolbars_Dock_Area_Left";
            this._ProcButtons_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 0x11f);
            this._ProcButtons_Toolbars_Dock_Area_Left.ToolbarsManager = this.ToolbarManager;
            this._ProcButtons_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ProcButtons_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._ProcButtons_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ProcButtons_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ProcButtons_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(0xf6, 0x2e);
            this._ProcButtons_Toolbars_Dock_Area_Right.Name = "_ProcButtons_Toolbars_Dock_Area_Right";
            this._ProcButtons_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 0x11f);
            this._ProcButtons_Toolbars_Dock_Area_Right.ToolbarsManager = this.ToolbarManager;
            this._ProcButtons_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ProcButtons_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._ProcButtons_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ProcButtons_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ProcButtons_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ProcButtons_Toolbars_Dock_Area_Top.Name = "_ProcButtons_Toolbars_Dock_Area_Top";
            this._ProcButtons_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(0xf6, 0x2e);
            this._ProcButtons_Toolbars_Dock_Area_Top.ToolbarsManager = this.ToolbarManager;
            this._ProcButtons_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ProcButtons_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._ProcButtons_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ProcButtons_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ProcButtons_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 0x14d);
            this._ProcButtons_Toolbars_Dock_Area_Bottom.Name = "_ProcButtons_Toolbars_Dock_Area_Bottom";
            this._ProcButtons_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(0xf6, 0);
            this._ProcButtons_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ToolbarManager;
            base.AutoScroll = true;
            base.AutoScrollMargin = new System.Drawing.Size(5, 5);
            base.AutoScrollMinSize = new System.Drawing.Size(1, 1);
            base.Controls.Add(this.ProcButtons_Fill_Panel);
            base.Controls.Add(this._ProcButtons_Toolbars_Dock_Area_Left);
            base.Controls.Add(this._ProcButtons_Toolbars_Dock_Area_Right);
            base.Controls.Add(this._ProcButtons_Toolbars_Dock_Area_Top);
            base.Controls.Add(this._ProcButtons_Toolbars_Dock_Area_Bottom);
            base.Name = "ProcButtons";
            base.Size = new System.Drawing.Size(0xf6, 0x14d);
            base.Load += new System.EventHandler(this.ProcButtons_Load);
            ((System.ComponentModel.ISupportInitialize) this.ToolbarManager).EndInit();
            base.ResumeLayout(false);
            Pelnero.Common.Helpers.ToolStripPendoHelper.InitToolbarManager(this.ToolbarManager);
        }

        /// <summary>
        /// Clearing the manager's Tools removes every root tool, so each code is made again through
        /// AddProcTool, and the new buttons are added in one AddRange after the loop, in PBList
        /// order.
        /// </summary>
        private void LoadButtons(ButtonSetTheme bst)
        {
            RallatoTracer.StartTimer("ProcButton Load");
            // Only the first toolbar is used, and InitializeComponent creates exactly one.
            UltraToolbar toolbar = this.ToolbarManager.Toolbars[0];
            ArrayList newTools = new ArrayList();
            this.ToolbarManager.Tools.Clear();
            foreach (NewProcButtonInfo pb in bst.PBList)
            {
                // The manager's Tools collection holds one root tool per code. A code with no
                // matching procedure record never gets one, so the next check skips it.
                if (!this.ToolbarManager.Tools.Exists(pb.Code))
                {
                    this.AddProcTool(pb.Code);
                }
                // Checking the toolbar as well means a code listed twice in PBList gets only one
                // button.
                if (this.ToolbarManager.Tools.Exists(pb.Code) && !this.ToolbarManager.Toolbars[0].Tools.Exists(pb.Code))
                {
                    ButtonTool newBt = new ButtonTool(pb.Code);
                    // Apply receives the root tool, the new toolbar instance and the image list,
                    // and the entry's settings are used to style the visible button.
                    pb.Apply((ButtonTool) this.ToolbarManager.Tools[pb.Code], newBt, this.ImageList);
                    newTools.Add(newBt);
                }
            }
            // With PBList codes A, B, A where B has no record, A is added once, B is skipped, and
            // the toolbar ends up with a single button.
            toolbar.Tools.AddRange((ToolBase[]) newTools.ToArray(typeof(ToolBase)));
            RallatoTracer.StopTimer("Time in load of buttons in ProcButton control");
        }

        /// <summary>
        /// Passing false means defaults are loaded only when there is no usable current theme.
        /// </summary>
        public void LoadDefaultButtons()
        {
            this.LoadDefaultButtons(false);
        }

        public void LoadDefaultButtons(bool LoadUnconditionaly)
        {
            // The default theme object is built on every call but is filled and installed only
            // when the following condition holds.
            ButtonSetTheme defTheme = new ButtonSetTheme("Default", Rallato.Common.Interfaces.Settings.EThemeType.DEFULT);
            // Defaults replace the current theme when there is no manager, no theme, an empty
            // button list, or the flag is set. The control is enabled either way.
            if (((this._buttonSetManager == null) || (this._buttonSetManager.CurrentTheme == null)) || ((LoadUnconditionaly || ((this._buttonSetManager.CurrentTheme as ButtonSetTheme).PBList.Count == 0)) || LoadUnconditionaly))
            {
                defTheme.AddDefaultButtons();
                this._buttonSetManager.CurrentTheme = defTheme;
                this.PopulateControl();
            }
            base.Enabled = true;
        }

        internal void PopulateControl()
        {
            this.LoadButtons(this._buttonSetManager.CurrentTheme as ButtonSetTheme);
        }

        /// <summary>
        /// Callback for the procedure load, and also called directly from ProcButtons_Load.
        /// Settings kept earlier take priority over the default buttons.
        /// </summary>
        private void ProceduresLoaded()
        {
            if (base.InvokeRequired)
            {
                // The async load may report back on a worker thread, so the work is marshalled
                // onto the UI thread before any tools are touched.
                base.Invoke(new MethodInvoker(this.ProceduresLoaded));
            }
            else if (this._delayedCC != null)
            {
                this.ApplyCCButtons();
            }
            else
            {
                this.LoadDefaultButtons(false);
            }
        }

        private void ProcBtnsToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            // The caption holds the code as set in AddProcTool. Listeners receive it as a
            // one-element array.
            string procedureCode = e.Tool.SharedProps.Caption;
            if (this.ProcessProceduresEvent != null)
            {
                this.ProcessProceduresEvent(sender, new string[] { procedureCode });
            }
        }

        private void ProcButtons_Load(object sender, EventArgs e)
        {
            // The control stays disabled until the procedure codes are ready. ApplyCCButtons or
            // LoadDefaultButtons enables it again.
            base.Enabled = false;
            // In design mode no load starts, so the control stays disabled in the designer.
            if (!this.DesignMode)
            {
                // When DXIMAGE is 1, the async load is skipped and the buttons are built straight
                // away.
                if (Rallato.Shared.Nondb.RegFuncs.GetAppSettingsInt("GENERAL", "DXIMAGE", 0) == 1)
                {
                    this.ProceduresLoaded();
                }
                else
                {
                    Rallato.POAssist.RallatoSysCache.AysncLoadProcedures(new Rallato.POAssist.RallatoSysCache.DataLoaded(this.ProceduresLoaded));
                }
            }
        }

        /// <summary>
        /// ShowDialog is modal, so this call blocks until the setup dialog closes.
        /// </summary>
        public void Setup()
        {
            ProcButtonsSetup setup = new ProcButtonsSetup(this, this._buttonSetManager);
            setup.ShowDialog(this);
        }

        public event ProcessProcedures ProcessProceduresEvent;

        /// <summary>
        /// Rebuilds ImageList from the built-in resources plus any user images stored in a binary
        /// file under the database path. The path is joined with no separator added, so
        /// GetDatabasePath must return a value ending in one.
        /// </summary>
        public void LoadImages()
        {
            FileStream fs;
            MemoryStream ms = new MemoryStream();
            // OpenOrCreate means a missing file gives length 0, so only the built-in images load.
            fs = File.Open(Rallato.Shared.Nondb.RegFuncs.GetDatabasePath() + @"Cust\ProcButtonImages", FileMode.OpenOrCreate, FileAccess.Read);
            fs.Seek(0, SeekOrigin.Begin);

            // The cast to int limits the file that can be read to int range.
            int length = (int) fs.Length;
            // The stream is sized first so that the file can be read straight into its buffer.
            ms.SetLength(length);

            // read the array in one pass
            fs.Read(ms.GetBuffer(), 0, length);

            // Each reload starts from the built-in resource images before the user images are
            // added.
            ImageList.Clear();
            ImageList.SystemImageCount = 0;
            ResourceManager rm = new ResourceManager("Rallato.Controls.PBImages", System.Reflection.Assembly.GetExecutingAssembly());
            ImageList.Load(rm, Color.Silver);
            if (length > 0)
            {
                ImageList.LoadUserImagesFromBinary(ms);
            }
            fs.Close();
            fs.Dispose();
            ms.Close();
            ms.Dispose();
        }

        /// <summary>
        /// Created once and never replaced, and the constructor, LoadImages and LoadButtons all
        /// share this one instance by clearing and refilling it.
        /// </summary>
        public RallatoImageList ImageList { get; } = new RallatoImageList();

        /// <summary>
        /// Set only in InitializeComponent, so it is null until the constructor has called that
        /// method.
        /// </summary>
        public UltraToolbarsManager ToolbarManager { get; private set; }
    }
}

namespace Rallato.Controls.ProcCodeList
{
    using Pelnero.Common.Helpers;
    using Rallato.Common;
    using Rallato.Common.Helpers;
    using Rallato.POAssist;
    using Rallato.PORep;
    using Rallato.Shared.Nondb;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinExplorerBar;
    using Infragistics.Win.UltraWinToolbars;
    using Microsoft.IdentityModel.Tokens;
    using Appearance = Infragistics.Win.Appearance;

    public class ProcCodeList : UserControl
    {
        private UltraToolbarsManager ProcCodesToolbarsManager;
        private IContainer components;
        private ImageList CodesSelectImageList;
        private ImageList ToolbarImageList;
        private Panel ProcCodeList_Fill_Panel;
        private UltraToolbarsDockArea _ProcCodeList_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _ProcCodeList_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _ProcCodeList_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _ProcCodeList_Toolbars_Dock_Area_Bottom;
        public event ProcButtons.ProcessProcedures ProcessProceduresEvent;
        private int m_TotalSelectedCount;
        private Dictionary<int, List<UltraExplorerBarItem>> _procedures;
        private readonly List<UltraExplorerBarGroup> _groups;
        private List<ProcedureCodeRecord> _filteredProcedures;
        private const int MINIMUM_SEARCH_LENGTH = 3;
        private System.Timers.Timer _searchTimer;
        private const string MULTI_CODES = "999";
        private const string DENTAL_DIAGNOSTICS = "998";
        private const string MoreCodesKeyString = "MoreCodesItem";
        private const string LessCodesKeyString = "LessCodesItem";
        private const string SEARCH_PROCEDURE_CODES = "SearchProcedureCodes";
        private UltraExplorerBar ProcCodesExplorerBar;

        public ProcCodeList()
        {
            InitializeComponent();
            this.ProcCodesExplorerBar.DrawFilter = new ExplorerBarItemDrawFilter();
            this.ProcCodesExplorerBar.GroupSettings.ItemSortComparer = new ItemComparer();
            _procedures = new Dictionary<int, List<UltraExplorerBarItem>>();
            _groups = new List<UltraExplorerBarGroup>();
            _filteredProcedures = new List<ProcedureCodeRecord>();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /////////////////////////////////////////////////////////////////////////////////////
        // Helper Classes
        /////////////////////////////////////////////////////////////////////////////////////
        private class ProcCodeData
        {
            public bool m_Checked;
        }

        private class ProcGroupData
        {
            private RallatoUltraExplorerBarItemCollection m_Selected;
            private RallatoUltraExplorerBarItemCollection m_DontShowInChart;
            private string m_GroupText;

            public ProcGroupData(string GroupText)
            {
                // Constructor
                m_GroupText = GroupText;
                m_Selected = new RallatoUltraExplorerBarItemCollection();
                m_DontShowInChart = new RallatoUltraExplorerBarItemCollection();
            }

            internal RallatoUltraExplorerBarItemCollection SelectedItems
            {
                get
                {
                    return m_Selected;
                }
            }

            internal bool IsItemSelected(string key)
            {
                return (m_Selected[key] != null);
            }

            internal bool ToggleItemSelectedState(UltraExplorerBarItem item)
            {
                // Toggle the checked state of the item.
                ((ProcCodeData)(item.Tag)).m_Checked = !((ProcCodeData)(item.Tag)).m_Checked;

                if (m_Selected[item.Key] == null)
                {
                    m_Selected.Add(item);
                    item.Settings.AppearancesSmall.Appearance.Image = 1;
                    return true;
                }
                else
                {
                    m_Selected.Remove(item.Key);
                    item.Settings.AppearancesSmall.Appearance.Image = 0;
                    return false;
                }
            }

            internal void DeSelectAll()
            {
                foreach (UltraExplorerBarItem item in this.m_Selected)
                {
                    item.Settings.AppearancesSmall.Appearance.Image = 0;
                    ((ProcCodeData)(item.Tag)).m_Checked = false;
                }
                this.m_Selected.Clear();
            }

            public int GetSelectedCount()
            {
                return this.m_Selected.Count;
            }

            internal string GetGroupText()
            {
                // If the group is empty, return the group text without the count
                if (m_Selected.Count == 0)
                    return this.m_GroupText;
                else
                    return this.m_GroupText + " [" + m_Selected.Count.ToString() + "]";
            }

            internal void AddToDontShowInChart(UltraExplorerBarItem item)
            {
                m_DontShowInChart.Add(item);
            }

            internal void HideDontShowInChartItems()
            {
                foreach (UltraExplorerBarItem item in m_DontShowInChart)
                {
                    item.Visible = false;
                }
            }

            internal void ShowDontShowInChartItems()
            {
                foreach (UltraExplorerBarItem item in m_DontShowInChart)
                {
                    item.Visible = true;
                }
            }
        }

        public class RallatoUltraExplorerBarItemCollection : System.Collections.Specialized.NameObjectCollectionBase
        {
            // Default constructor
            public RallatoUltraExplorerBarItemCollection()
                : base()
            { }

            // Accesor by parameter
            public UltraExplorerBarItem this[string key]
            {
                get { return (UltraExplorerBarItem)this.BaseGet(key); }
                set { this.BaseSet(key, value); }
            }

            // Accesor by parameter
            public UltraExplorerBarItem this[int index]
            {
                get { return (UltraExplorerBarItem)this.BaseGet(index); }
                set { this.BaseSet(index, value); }
            }

            public bool HasKeys
            {
                get { return this.BaseHasKeys(); }
            }

            public void Add(UltraExplorerBarItem value)
            {
                this.BaseAdd(value.Key, value);
            }

            public void Remove(string key)
            {
                this.BaseRemove(key);
            }

            public void Remove(int index)
            {
                this.BaseRemoveAt(index);
            }

            public void Clear()
            {
                this.BaseClear();
            }

            // Enumerator
            public RallatoUltraExplorerBarItemCollectionEnumerator GetEnumerator()
            {
                return new RallatoUltraExplorerBarItemCollectionEnumerator(this);
            }

            // Enumerator class
            public class RallatoUltraExplorerBarItemCollectionEnumerator
            {
                private int m_nIndex;
                private RallatoUltraExplorerBarItemCollection m_collection;

                public RallatoUltraExplorerBarItemCollectionEnumerator(RallatoUltraExplorerBarItemCollection coll)
                {
                    m_collection = coll;
                    m_nIndex = -1;
                }

                public bool MoveNext()
                {
                    m_nIndex++;
                    return (m_nIndex < m_collection.Count);
                }

                public UltraExplorerBarItem Current
                {
                    get { return (m_collection[m_nIndex]); }
                }
            } // End Enumerator class
        }

        public class ExplorerBarItemDrawFilter : IUIElementDrawFilter
        {
            public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
            {
                if (drawParams.Element.GetType() == typeof(ItemTextAreaUIElement))
                    return DrawPhase.BeforeDrawElement;
                else
                    return DrawPhase.None;
            }

            public bool DrawElement(DrawPhase drawPhase,
                ref UIElementDrawParams drawParams)
            {
                if (drawParams.Element.GetType() == typeof(ItemTextAreaUIElement))
                {
                    var textAreaElem = (ItemTextAreaUIElement)drawParams.Element;

                    var splitText = textAreaElem.Item.Text.Split('\t');
                    if (splitText.Length != 2)
                        return false;   // should never happen

                    var textOffset = drawParams.Graphics.MeasureString("D00000  ", drawParams.Font).Width;
                    var textAreaElementRect = (RectangleF)drawParams.Element.RectInsideBorders;

                    var apperanceData = new AppearanceData();

                    var flags = AppearancePropFlags.ForeColor;

                    textAreaElem.Item.ResolveAppearance(ref apperanceData, ref flags);

                    var foreColorBrush = new SolidBrush(apperanceData.ForeColor);

                    var stringToDraw = splitText[1];   // have to do this, because splitText is readonly

                    // get rid of double ampersands; they result from the need to display ampersands in procedure descriptions
                    int ampIndex = stringToDraw.IndexOf("&&");
                    if (ampIndex != -1)
                    {
                        stringToDraw = stringToDraw.Remove(ampIndex, 1);
                    }

                    var adaSize = drawParams.Graphics.MeasureString(splitText[0], drawParams.Font);

                    if (adaSize.Width > textOffset)
                    {
                        // ADA code name didn't fit in D00000 width; just draw string normally
                        var drawString = splitText[0] + "  " + stringToDraw;
                        drawParams.Graphics.DrawString(drawString, drawParams.Font, foreColorBrush, textAreaElementRect.Location);
                    }
                    else
                    {
                        // Draw ADA code and description in separate rectangles

                        // Create rectangle for ADA Code (is fixed width)
                        var adaRect = new System.Drawing.RectangleF(textAreaElementRect.Left, textAreaElementRect.Y, textOffset, textAreaElementRect.Height);

                        // Display  ADA Code
                        drawParams.Graphics.DrawString(splitText[0], drawParams.Font, foreColorBrush, adaRect.Location);

                        // Create rectangle for proc code description
                        adaRect.X += textOffset + 1;
                        adaRect.Width = textAreaElementRect.Width - (textOffset + 1);

                        // Display  ADA Code Description
                        drawParams.Graphics.DrawString(stringToDraw, drawParams.Font, foreColorBrush, adaRect.Location);
                    }
                    return true; // custom draw
                }
                else
                {
                    return false; // default draw
                }
            }
        }

        public class ItemComparer : IComparer
        {
            public int Compare(Object obj1, Object obj2)
            {
                UltraExplorerBarItem item1 = obj1 as UltraExplorerBarItem;
                UltraExplorerBarItem item2 = obj2 as UltraExplorerBarItem;

                if (item1.Key == MoreCodesKeyString || item1.Key == LessCodesKeyString)
                    return +1;
                if (item2.Key == MoreCodesKeyString || item2.Key == LessCodesKeyString)
                    return -1;

                return string.Compare(item1.Text, item2.Text, true);
            }
        }

        private delegate void ControlActivateDelegate();

        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(ProcCodeList));
            var appearance1 = new Appearance();
            var appearance2 = new Appearance();
            var appearance3 = new Appearance();
            UltraToolbar tempToolbar = new UltraToolbar("ProcCodesToolbar");
            ButtonTool tempToolExpand = new ButtonTool("ExpandAllButton");
            ButtonTool tempToolCollapse = new ButtonTool("CollapseAllButton");
            ButtonTool tempToolPost = new ButtonTool("PostButton");
            ButtonTool tempToolDeselect = new ButtonTool("DeselectAllButton");
            TextBoxTool tempSearchProcedures = new TextBoxTool(SEARCH_PROCEDURE_CODES);
            ButtonTool tempClearSearchBoxButton = new ButtonTool("ClearSearchBox");
            ButtonTool sharedToolExpand = new ButtonTool("ExpandAllButton");
            ButtonTool sharedToolCollapse = new ButtonTool("CollapseAllButton");
            ButtonTool sharedToolPost = new ButtonTool("PostButton");
            ButtonTool sharedToolDeselect = new ButtonTool("DeselectAllButton");
            TextBoxTool sharedSearchProcedures = new TextBoxTool(SEARCH_PROCEDURE_CODES);
            ButtonTool sharedClearSearchBoxButton = new ButtonTool("ClearSearchBox");
            this.ToolbarImageList = new ImageList(this.components);
            this.ProcCodeList_Fill_Panel = new Panel();
            this.ProcCodesExplorerBar = new UltraExplorerBar();
            this.CodesSelectImageList = new ImageList(this.components);
            this._ProcCodeList_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
            this.ProcCodesToolbarsManager = new UltraToolbarsManager(this.components);
            this._ProcCodeList_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
            this._ProcCodeList_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            this._ProcCodeList_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            this.ProcCodeList_Fill_Panel.SuspendLayout();
            ((ISupportInitialize)(this.ProcCodesExplorerBar)).BeginInit();
            ((ISupportInitialize)(this.ProcCodesToolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolbarImageList
            // 
            this.ToolbarImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("ToolbarImageList.ImageStream")));
            this.ToolbarImageList.TransparentColor = Color.Black;
            this.ToolbarImageList.Images.SetKeyName(0, "");
            this.ToolbarImageList.Images.SetKeyName(1, "");
            this.ToolbarImageList.Images.SetKeyName(2, "");
            this.ToolbarImageList.Images.SetKeyName(3, "");
            // 
            // ProcCodeList_Fill_Panel
            // 
            this.ProcCodeList_Fill_Panel.Controls.Add(this.ProcCodesExplorerBar);
            this.ProcCodeList_Fill_Panel.Cursor = Cursors.Default;
            this.ProcCodeList_Fill_Panel.Dock = DockStyle.Fill;
            this.ProcCodeList_Fill_Panel.Location = new System.Drawing.Point(0, 104);
            this.ProcCodeList_Fill_Panel.Name = "ProcCodeList_Fill_Panel";
            this.ProcCodeList_Fill_Panel.Size = new System.Drawing.Size(191, 474);
            this.ProcCodeList_Fill_Panel.TabIndex = 0;
            // 
            // ProcCodesExplorerBar
            // 
            this.ProcCodesExplorerBar.AnimationSpeed = AnimationSpeed.Fast;
            appearance1.BackColor = SystemColors.Control;
            appearance1.BackColor2 = SystemColors.ControlLight;
            this.ProcCodesExplorerBar.Appearance = appearance1;
            this.ProcCodesExplorerBar.Dock = DockStyle.Fill;
            appearance2.BackColor = SystemColors.ControlLight;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.ProcCodesExplorerBar.GroupSettings.AppearancesSmall.HeaderAppearance = appearance2;
            this.ProcCodesExplorerBar.GroupSettings.Style = GroupStyle.ControlPanel;
            this.ProcCodesExplorerBar.ImageListSmall = this.CodesSelectImageList;
            this.ProcCodesExplorerBar.ImageSizeSmall = new System.Drawing.Size(8, 8);
            this.ProcCodesExplorerBar.ItemSettings.AllowDragCopy = ItemDragStyle.Directional;
            this.ProcCodesExplorerBar.ItemSettings.AllowDragMove = ItemDragStyle.Directional;
            this.ProcCodesExplorerBar.ItemSettings.AllowEdit = DefaultableBoolean.False;
            appearance3.BackColor = SystemColors.ControlLightLight;
            appearance3.BackColor2 = SystemColors.ControlLight;
            appearance3.BackGradientStyle = GradientStyle.Horizontal;
            this.ProcCodesExplorerBar.ItemSettings.AppearancesLarge.Appearance = appearance3;
            this.ProcCodesExplorerBar.ItemSettings.Style = ItemStyle.Standard;
            this.ProcCodesExplorerBar.ItemSettings.UseDefaultImage = DefaultableBoolean.False;
            this.ProcCodesExplorerBar.Location = new System.Drawing.Point(0, 0);
            this.ProcCodesExplorerBar.Name = "ProcCodesExplorerBar";
            this.ProcCodesExplorerBar.NavigationAllowGroupReorder = false;
            this.ProcCodesExplorerBar.ShowDefaultContextMenu = false;
            this.ProcCodesExplorerBar.Size = new System.Drawing.Size(191, 474);
            this.ProcCodesExplorerBar.Style = UltraExplorerBarStyle.StandardWithGroupsExpandedAndToolsNotAnimated;
            this.ProcCodesExplorerBar.TabIndex = 1;
            this.ProcCodesExplorerBar.ItemClick += new ItemClickEventHandler(this.ProcCodesExplorerBar_ItemClick);
            // 
            // CodesSelectImageList
            // 
            this.CodesSelectImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("CodesSelectImageList.ImageStream")));
            this.CodesSelectImageList.TransparentColor = Color.Red;
            this.CodesSelectImageList.Images.SetKeyName(0, "");
            this.CodesSelectImageList.Images.SetKeyName(1, "");
            // 
            // _ProcCodeList_Toolbars_Dock_Area_Left
            // 
            this._ProcCodeList_Toolbars_Dock_Area_Left.AccessibleRole = AccessibleRole.Grouping;
            this._ProcCodeList_Toolbars_Dock_Area_Left.BackColor = SystemColors.Control;
            this._ProcCodeList_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
            this._ProcCodeList_Toolbars_Dock_Area_Left.ForeColor = SystemColors.ControlText;
            this._ProcCodeList_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 104);
            this._ProcCodeList_Toolbars_Dock_Area_Left.Name = "_ProcCodeList_Toolbars_Dock_Area_Left";
            this._ProcCodeList_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 474);
            this._ProcCodeList_Toolbars_Dock_Area_Left.ToolbarsManager = this.ProcCodesToolbarsManager;
            // 
            // ProcCodesToolbarsManager
            // 
            this.ProcCodesToolbarsManager.DesignerFlags = 1;
            this.ProcCodesToolbarsManager.DockWithinContainer = this;
            this.ProcCodesToolbarsManager.ImageListSmall = this.ToolbarImageList;
            this.ProcCodesToolbarsManager.ImageSizeSmall = new System.Drawing.Size(22, 22);
            this.ProcCodesToolbarsManager.LockToolbars = true;
            this.ProcCodesToolbarsManager.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;
            this.ProcCodesToolbarsManager.ShowFullMenusDelay = 500;
            // 
            // tempToolbar
            // 
            tempToolbar.DockedColumn = 0;
            tempToolbar.DockedRow = 0;
            tempToolbar.IsMainMenuBar = true;
            tempToolPost.InstanceProps.IsFirstInGroup = true;
            tempSearchProcedures.InstanceProps.IsFirstInGroup = true;

            tempToolbar.NonInheritedTools.AddRange(new ToolBase[] {
            tempToolExpand,
            tempToolCollapse,
            tempToolPost,
            tempToolDeselect,
            tempSearchProcedures,
            tempClearSearchBoxButton});

            tempToolbar.Settings.AllowCustomize = DefaultableBoolean.False;
            tempToolbar.Settings.AllowDockBottom = DefaultableBoolean.False;
            tempToolbar.Settings.AllowDockLeft = DefaultableBoolean.False;
            tempToolbar.Settings.AllowDockRight = DefaultableBoolean.False;
            tempToolbar.Settings.AllowDockTop = DefaultableBoolean.False;
            tempToolbar.Settings.AllowFloating = DefaultableBoolean.False;
            tempToolbar.Settings.AllowHiding = DefaultableBoolean.False;
            tempToolbar.Settings.GrabHandleStyle = GrabHandleStyle.None;
            tempToolbar.ShowInToolbarList = false;
            tempToolbar.Text = "ProcCodesToolbar";

            this.ProcCodesToolbarsManager.Toolbars.AddRange(new UltraToolbar[] {
            tempToolbar});

            Appearance tempAppear;

            tempAppear = new Appearance();
            tempAppear.Image = ((object)(resources.GetObject("appearance1.Image")));
            sharedToolExpand.SharedProps.AppearancesLarge.Appearance = tempAppear;

            tempAppear = new Appearance();
            tempAppear.Image = ((object)(resources.GetObject("appearance2.Image")));
            sharedToolExpand.SharedProps.AppearancesSmall.Appearance = tempAppear;
            sharedToolExpand.SharedProps.Caption = "Expand All";

            tempAppear = new Appearance();
            tempAppear.Image = ((object)(resources.GetObject("appearance3.Image")));
            sharedToolCollapse.SharedProps.AppearancesLarge.Appearance = tempAppear;

            tempAppear = new Appearance();
            tempAppear.Image = ((object)(resources.GetObject("appearance4.Image")));
            sharedToolCollapse.SharedProps.AppearancesSmall.Appearance = tempAppear;
            sharedToolCollapse.SharedProps.Caption = "Collapse All";

            tempAppear = new Appearance();
            tempAppear.Image = ((object)(resources.GetObject("appearance5.Image")));
            sharedToolPost.SharedProps.AppearancesLarge.Appearance = tempAppear;

            tempAppear = new Appearance();
            tempAppear.Image = ((object)(resources.GetObject("appearance6.Image")));
            sharedToolPost.SharedProps.AppearancesSmall.Appearance = tempAppear;
            sharedToolPost.SharedProps.Caption = "Post";

            tempAppear = new Appearance();
            tempAppear.Image = ((object)(resources.GetObject("appearance7.Image")));
            sharedToolDeselect.SharedProps.AppearancesLarge.Appearance = tempAppear;

            tempAppear = new Appearance();
            tempAppear.Image = ((object)(resources.GetObject("appearance8.Image")));
            sharedToolDeselect.SharedProps.AppearancesSmall.Appearance = tempAppear;
            sharedToolDeselect.SharedProps.Caption = "Clear Selected Procedures";

            sharedSearchProcedures.SharedProps.Caption = "Type at least 3 characters to search";

            var tempSearchAppearance = new Appearance();
            tempSearchAppearance.Image = ((object)(resources.GetObject("appearance19.Image")));
            sharedClearSearchBoxButton.SharedProps.AppearancesSmall.Appearance = tempSearchAppearance;
            sharedClearSearchBoxButton.SharedProps.Caption = "Clear Search Box";

            this.ProcCodesToolbarsManager.Tools.AddRange(new ToolBase[] {
            sharedToolExpand,
            sharedToolCollapse,
            sharedToolPost,
            sharedToolDeselect,
            sharedSearchProcedures,
            sharedClearSearchBoxButton});

            this.ProcCodesToolbarsManager.ToolClick += new ToolClickEventHandler(ProcCodesToolbarsManager_ToolClick);
            this.ProcCodesToolbarsManager.ToolKeyUp += new ToolKeyEventHandler(ProcCodesToolbarsManager_ToolKeyUp);
            // 
            // _ProcCodeList_Toolbars_Dock_Area_Right
            // 
            this._ProcCodeList_Toolbars_Dock_Area_Right.AccessibleRole = AccessibleRole.Grouping;
            this._ProcCodeList_Toolbars_Dock_Area_Right.BackColor = SystemColors.Control;
            this._ProcCodeList_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
            this._ProcCodeList_Toolbars_Dock_Area_Right.ForeColor = SystemColors.ControlText;
            this._ProcCodeList_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(191, 104);
            this._ProcCodeList_Toolbars_Dock_Area_Right.Name = "_ProcCodeList_Toolbars_Dock_Area_Right";
            this._ProcCodeList_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 474);
            this._ProcCodeList_Toolbars_Dock_Area_Right.ToolbarsManager = this.ProcCodesToolbarsManager;
            // 
            // _ProcCodeList_Toolbars_Dock_Area_Top
            // 
            this._ProcCodeList_Toolbars_Dock_Area_Top.AccessibleRole = AccessibleRole.Grouping;
            this._ProcCodeList_Toolbars_Dock_Area_Top.BackColor = SystemColors.Control;
            this._ProcCodeList_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
            this._ProcCodeList_Toolbars_Dock_Area_Top.ForeColor = SystemColors.ControlText;
            this._ProcCodeList_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ProcCodeList_Toolbars_Dock_Area_Top.Name = "_ProcCodeList_Toolbars_Dock_Area_Top";
            this._ProcCodeList_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(191, 104);
            this._ProcCodeList_Toolbars_Dock_Area_Top.ToolbarsManager = this.ProcCodesToolbarsManager;
            // 
            // _ProcCodeList_Toolbars_Dock_Area_Bottom
            // 
            this._ProcCodeList_Toolbars_Dock_Area_Bottom.AccessibleRole = AccessibleRole.Grouping;
            this._ProcCodeList_Toolbars_Dock_Area_Bottom.BackColor = SystemColors.Control;
            this._ProcCodeList_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
            this._ProcCodeList_Toolbars_Dock_Area_Bottom.ForeColor = SystemColors.ControlText;
            this._ProcCodeList_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 578);
            this._ProcCodeList_Toolbars_Dock_Area_Bottom.Name = "_ProcCodeList_Toolbars_Dock_Area_Bottom";
            this._ProcCodeList_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(191, 0);
            this._ProcCodeList_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ProcCodesToolbarsManager;
            // 
            // ProcCodeList
            // 
            this.Controls.Add(this.ProcCodeList_Fill_Panel);
            this.Controls.Add(this._ProcCodeList_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ProcCodeList_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ProcCodeList_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._ProcCodeList_Toolbars_Dock_Area_Bottom);
            this.Name = "ProcCodeList";
            this.Size = new System.Drawing.Size(191, 578);
            this.Load += new EventHandler(this.ProcCodeList_Load);
            this.ProcCodeList_Fill_Panel.ResumeLayout(false);
            ((ISupportInitialize)(this.ProcCodesExplorerBar)).EndInit();
            ((ISupportInitialize)(this.ProcCodesToolbarsManager)).EndInit();
            this.ResumeLayout(false);

            // add pendo context menu options to ProcessCodes buttons
            ToolStripPendoHelper.InitToolbarManager(ProcCodesToolbarsManager);
        }

        private void ProcCodesExplorerBar_ItemClick(object sender, ItemEventArgs e)
        {
            ProcGroupData procGroupData;

            switch (e.Item.Key)
            {
                case MoreCodesKeyString:
                    procGroupData = (ProcGroupData)((e.Item.Group).Tag);
                    if (procGroupData != null)
                    {
                        procGroupData.ShowDontShowInChartItems();
                        e.Item.Visible = false;
                        e.Item.Group.Items[LessCodesKeyString].Visible = true;
                    }
                    return;

               case LessCodesKeyString:
                    procGroupData = (ProcGroupData)((e.Item.Group).Tag);
                    if (procGroupData != null)
                    {
                        procGroupData.HideDontShowInChartItems();
                        e.Item.Visible = false;
                        e.Item.Group.Items[MoreCodesKeyString].Visible = true;
                    }
                    return;

                default:
                    procGroupData = (ProcGroupData)((e.Item.Group).Tag);
                    if (procGroupData == null)
                        return;

                    if (procGroupData.ToggleItemSelectedState(e.Item))
                        m_TotalSelectedCount++;
                    else
                        m_TotalSelectedCount--;
                    break;
            }

            if (m_TotalSelectedCount == 0)
            {
                this.ProcCodesToolbarsManager.Tools["DeselectAllButton"].SharedProps.Enabled = false;
                this.ProcCodesToolbarsManager.Tools["PostButton"].SharedProps.Enabled = false;
            }
            else
            {
                this.ProcCodesToolbarsManager.Tools["DeselectAllButton"].SharedProps.Enabled = true;
                this.ProcCodesToolbarsManager.Tools["PostButton"].SharedProps.Enabled = true;
            }

            e.Item.Group.Text = procGroupData.GetGroupText();
        }

        private void SetToolBarButtons(bool value)
        {
            this.ProcCodesToolbarsManager.Tools["DeselectAllButton"].SharedProps.Enabled = value;
            this.ProcCodesToolbarsManager.Tools["PostButton"].SharedProps.Enabled = value;
        }

        private void CreateGroup(string key, string message)
        {
            var tempGroup = new UltraExplorerBarGroup(key);                 // Store procedure cateory id in group key
            tempGroup.Text = message;
            tempGroup.Tag = new ProcGroupData(message);

            _groups.Add(tempGroup);
            this.ProcCodesExplorerBar.Groups.Add(tempGroup);
        }

        private void CreateGroups()
        {
            this.ProcCodesExplorerBar.ItemSettings.UseMnemonics = DefaultableBoolean.True;

            foreach (var category in RallatoSysCache.CodeCategories.AllProcedureCategories
                .Where(procCategory => !_groups.Exists(group => group.Key == procCategory.DefId.ToString())))
            {
                CreateGroup(category.DefId.ToString(), category.Description);
            }

            if (!_groups.Exists(group => group.Key == MULTI_CODES))
            {
                CreateGroup(MULTI_CODES, Rallato.Controls.Properties.Resources.MultiCodesCategoryText);
            }

            // Special case for Dental Diagnostic codes
            if (RallatoSysCache.Practice.BusinessRegion == EBusinessRuleRegion.EBR_USA)
            {
                if (_groups.Exists(group => group.Key == DENTAL_DIAGNOSTICS))
                    return;

                CreateGroup(DENTAL_DIAGNOSTICS, Rallato.Controls.Properties.Resources.DiagnosticCodesCategoryText);
            }
        }

        private string GetSearchString()
        {
            ReflectionPropertiesHelper.TryGetProperty(this.ProcCodesToolbarsManager.Tools[SEARCH_PROCEDURE_CODES],
                "Text",
                out string text);

            return text;
        }

        private void LoadProcCodeList()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.LoadProcCodeList));
                return;
            }
            CreateGroups();

            SetToolBarButtons(m_TotalSelectedCount > 0);

            InitializeDictionary();

            PopulateProcedureDictionary();

            LoadProceduresIntoProcCodesExplorerBar();

            this.Enabled = true;
        }

        private void PopulateProcedureDictionary()
        {
            foreach (var procedureCodeRecord in RallatoSysCache.ProcedureCodes.AllSortedByADA)
            {
                var groupIndex = GetGroupIndex(procedureCodeRecord);
                if (groupIndex == -1) continue;

                var currentGroup = GetCurrentGroup(procedureCodeRecord);
                var procGroupData = (ProcGroupData)currentGroup.Tag;

                var newItem = CreateUltraExplorerBarItem(procedureCodeRecord);
                if (procedureCodeRecord.ChartShow == 0)
                {
                    procGroupData.AddToDontShowInChart(newItem);
                }

                // Don't add muticode items if multicoding is disabled for the practice
                if (currentGroup.Key == MULTI_CODES && !procedureCodeRecord.MultiCodeEnabled)
                    continue;

                AddItem(newItem, groupIndex);
            }
        }

        private void InitializeDictionary()
        {
            _procedures = new Dictionary<int, List<UltraExplorerBarItem>>();
            foreach (var group in this.ProcCodesExplorerBar.Groups)
            {
                _procedures.Add(group.Index, new List<UltraExplorerBarItem>());
            }
        }

        private void AddItem(UltraExplorerBarItem item, int currentGroupIndex)
        {
            _procedures.First(groupIndex => groupIndex.Key == currentGroupIndex).Value?.Add(item);
        }

        private int GetGroupIndex(ProcedureCodeRecord procedureCodeRecord)
        {
            return procedureCodeRecord.DiagnosisCode != 0
                ? this.ProcCodesExplorerBar.Groups.IndexOf(DENTAL_DIAGNOSTICS)
                : this.ProcCodesExplorerBar.Groups.IndexOf(procedureCodeRecord.Category.ToString());
        }

        private UltraExplorerBarGroup GetCurrentGroup(ProcedureCodeRecord procedureCodeRecord)
        {
            var groupIndex = GetGroupIndex(procedureCodeRecord);
            var group = this.ProcCodesExplorerBar.Groups[groupIndex];
            return group;
        }

        private string SetUltraExplorerBarItemText(string procedureCodeRecordAdaCode,
            string procedureCodeRecordDescription)
        {
            var firstTabIndex = procedureCodeRecordDescription.IndexOf("&", StringComparison.Ordinal);
            if (firstTabIndex == -1)
            {
                return procedureCodeRecordAdaCode + "    " + procedureCodeRecordDescription;
            }

            // The "&" designates that the letter that follows it will be underlined
            return procedureCodeRecordAdaCode + "  " + procedureCodeRecordDescription.Insert(firstTabIndex, "&");
        }

        private string SetUltraExplorerBarItemToolTipText(string procedureCodeRecordAdaCode,
            string procedureCodeRecordDescription)
        {
            return procedureCodeRecordAdaCode + "  " + procedureCodeRecordDescription;
        }

        private UltraExplorerBarItem CreateUltraExplorerBarItem(ProcedureCodeRecord procedureCodeRecord)
        {
            var item =
                new UltraExplorerBarItem(procedureCodeRecord.ADACode)
                {
                    ToolTipText = SetUltraExplorerBarItemToolTipText(procedureCodeRecord.ADACode,
                        procedureCodeRecord.Description),
                    Text = SetUltraExplorerBarItemText(procedureCodeRecord.ADACode, procedureCodeRecord.Description)
                };

            item.Tag = new ProcCodeData { m_Checked = false };
            item.Checked = false;

            var itemSettings = item.Settings.AppearancesSmall;
            var itemSettingsAppearanceImage = new Appearance();
            itemSettingsAppearanceImage.Image = 0;
            itemSettings.Appearance = itemSettingsAppearanceImage;
            return item;
        }

        private void LoadProceduresIntoProcCodesExplorerBar()
        {
            foreach (var currentGroup in this.ProcCodesExplorerBar.Groups)
            {
                currentGroup.Items.Clear();

                var procedureCodesForCategory =
                    _procedures.First(groupIndex => groupIndex.Key == currentGroup.Index).Value;

                procedureCodesForCategory.ForEach(item =>
                {
                    item.Visible = currentGroup.Key == MULTI_CODES || currentGroup.Key == DENTAL_DIAGNOSTICS ||
                        RallatoSysCache.ProcedureCodes.LookUpByADACode(item.Key).ChartShow != 0;
                }
                );

                currentGroup.Items.AddRange(procedureCodesForCategory.ToArray());
                currentGroup.Visible = true;
                currentGroup.Expanded = currentGroup.CheckedItem != null;
                if (currentGroup.Key != MULTI_CODES && currentGroup.Key != DENTAL_DIAGNOSTICS)
                {
                    var showMore = currentGroup.Items.Add(MoreCodesKeyString, Rallato.Controls.Properties.Resources.MoreCodesItemText);
                    showMore.Settings.Style = ItemStyle.Standard;

                    var showMin = currentGroup.Items.Add(LessCodesKeyString, Rallato.Controls.Properties.Resources.LessCodesItemText);
                    showMin.Visible = false;
                    showMin.Settings.Style = ItemStyle.Standard;
                }
            }
        }

        private void LoadProceduresIntoProcCodesExplorerBarFiltered()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(LoadProceduresIntoProcCodesExplorerBarFiltered));
                return;
            }

            foreach (var currentGroup in this.ProcCodesExplorerBar.Groups)
            {
                currentGroup.Items.Clear();

                var procedureCodesForCategory =
                    _procedures.First(groupIndex => groupIndex.Key == currentGroup.Index).Value;

                procedureCodesForCategory.ForEach(
                    item => item.Visible = _filteredProcedures.Exists(procedureCodeRecord => procedureCodeRecord.ADACode == item.Key)
                );

                currentGroup.Visible = procedureCodesForCategory.FindAll(item => item.Visible).Count > 0;

                currentGroup.Items.AddRange(procedureCodesForCategory.ToArray());

                if (currentGroup.Items.Count > 0)
                {
                    currentGroup.Expanded = true;
                }
            }
        }
        public void ReLoadProcCodeList()
        {
            this.Visible = false;
            this.Enabled = false;
            LoadProcCodeList();
            this.Visible = true;
        }

        public void DeselectAll()
        {
            foreach (UltraExplorerBarGroup currentGroup in this.ProcCodesExplorerBar.Groups)
            {
                var procGroupData = (ProcGroupData)(currentGroup.Tag);
                procGroupData.DeSelectAll();
                currentGroup.Text = procGroupData.GetGroupText();
            }
            this.m_TotalSelectedCount = 0;
            this.ProcCodesToolbarsManager.Tools["DeselectAllButton"].SharedProps.Enabled = false;
            this.ProcCodesToolbarsManager.Tools["PostButton"].SharedProps.Enabled = false;
        }

        private void ProcCodesToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "ExpandAllButton":
                    foreach (UltraExplorerBarGroup tempGroup in this.ProcCodesExplorerBar.Groups)
                    {
                        tempGroup.Expanded = true;
                    }
                    break;

                case "CollapseAllButton":
                    foreach (UltraExplorerBarGroup tempGroup in this.ProcCodesExplorerBar.Groups)
                    {
                        tempGroup.Expanded = false;
                    }
                    break;

                case "PostButton":
                    if (this.ProcessProceduresEvent != null)
                    {
                        var selectedItemsList = new ArrayList();
                        foreach (UltraExplorerBarGroup tempGroup in this.ProcCodesExplorerBar.Groups)
                        {
                            ProcGroupData procGroupData = (ProcGroupData)tempGroup.Tag;
                            foreach (UltraExplorerBarItem item in procGroupData.SelectedItems)
                            {
                                selectedItemsList.Add(item.Key);
                            }
                        }
                        this.ProcessProceduresEvent.Invoke(sender, ((string[])selectedItemsList.ToArray(typeof(string))));
                    }
                    DeselectAll();
                    break;

                case "DeselectAllButton":
                    DeselectAll();
                    break;

                case "ClearSearchBox":
                    ReflectionPropertiesHelper.TrySetProperty(this.ProcCodesToolbarsManager.Tools[SEARCH_PROCEDURE_CODES], "Text", string.Empty);
                    _filteredProcedures.Clear();
                    LoadProceduresIntoProcCodesExplorerBar();
                    break;

                case SEARCH_PROCEDURE_CODES:
                    if (SearchProcedures())
                        LoadProceduresIntoProcCodesExplorerBarFiltered();
                    break;

                default:
                    return;
            }
        }

        private bool SearchProcedures()
        {
            var searchText = GetSearchString();

            if (searchText.IsNullOrEmpty() || searchText.Length < MINIMUM_SEARCH_LENGTH)
                return false;

            _filteredProcedures = RallatoSysCache.ProcedureCodes.Find(searchText);

            return true;
        }

        private void HandleProcedureCodeListRefreshTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (!SearchProcedures())
                return;

            LoadProceduresIntoProcCodesExplorerBarFiltered();
        }

        private void ProcCodesToolbarsManager_ToolKeyUp(object sender, ToolKeyEventArgs e)
        {
            if (e.Tool.Key != SEARCH_PROCEDURE_CODES)
            {
                return;
            }

            if (GetSearchString().IsNullOrEmpty())
            {
                _filteredProcedures.Clear();
                LoadProceduresIntoProcCodesExplorerBar();
                return;
            }

            SetProcedureCodeListRefreshTimer();
        }

        private void SetProcedureCodeListRefreshTimer()
        {
            _searchTimer?.Dispose();

            _searchTimer = new System.Timers.Timer
            {
                AutoReset = false,
                Enabled = true,
                Interval = 500
            };

            _searchTimer.Elapsed += HandleProcedureCodeListRefreshTimerElapsed;
        }

        private void ProcCodeList_Load(object sender, EventArgs e)
        {
            this.Enabled = false;

            if (this.DesignMode) return;

            if (RegFuncs.GetAppSettingsInt("GENERAL", "DXIMAGE", 0) == 1)
            {
                LoadProcCodeList();
            }
            else
            {
                RallatoSysCache.AysncLoadProcedures(ProceduresLoaded);
            }
        }

        private void ProceduresLoaded()
        {
            if (this.InvokeRequired)
            {
                ControlActivateDelegate ctrlDelegate = LoadProcCodeList;
                this.Invoke(ctrlDelegate);
                return;
            }
            LoadProcCodeList();
        }
    }
}

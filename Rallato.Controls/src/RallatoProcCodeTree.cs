/*
 * Shows procedure or diagnosis codes as a dropdown tree built from the shared code cache, and
 * hosts a web browser that zooms its page to fit its width. The tree groups code nodes under
 * category nodes keyed by category id, and builds them once, on EndInit, on control creation or on
 * the first lookup. While the list is open, hovering selects the row under the pointer. A left
 * click on a row, or Enter, writes the chosen code key into the hosting DropDownEditorButton's
 * editor and closes it. The browser waits until its document is complete before zooming, and zooms
 * through the native IWebBrowser2 command.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;

using Rallato.PORep;
using Rallato.PORep.Misc;
using Rallato.POAssist;
using Rallato.Common;
using Rallato.Controls;

using Rallato.Controls.Properties;

namespace Rallato.Controls
{
    /// <summary>
    /// The tree type and exclude option are fixed at construction; each node's Tag marks it as a
    /// category or a code, and mouse selection relies on that tag.
    /// </summary>
    public class RallatoProcCodeTree : UltraTree
    {
        #region members
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Set by a left press inside a node's client area, but not on its expansion indicator, and
        /// read on release, so only a click that started on a row commits a code.
        /// </summary>
        private bool _isMouseDownInNodeArea = false;
        /// <summary>
        /// Category records that become the root nodes; they are procedure categories or diagnosis
        /// categories depending on the tree type.
        /// </summary>
        private readonly System.Collections.IList _categoryCollection;
        /// <summary>
        /// When true, a category node keyed "999" is added, and codes whose Category is 999 are
        /// listed whatever their diagnosis code.
        /// </summary>
        private readonly bool _includeMultiCodes;
        private readonly bool _isDiagnosticTree = false;
        /// <summary>
        /// When true, codes whose Condition equals 1 are left out.
        /// </summary>
        private readonly bool _excludeConditionProcs;
        /// <summary>
        /// Guards Initialize so nodes are built only once per instance.
        /// </summary>
        private bool isInitialized;
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        /// <summary>
        /// Builds a tree of the given type with nothing excluded.
        /// </summary>
        public RallatoProcCodeTree(RallatoProcCodeTreeType TreeType) : this(TreeType, RallatoProcCodeNodeExclude.None)
        {

        }

        public RallatoProcCodeTree(RallatoProcCodeTreeType TreeType, RallatoProcCodeNodeExclude ExcludeType)
        {
            // Only the Conditions value is checked here; any other value leaves condition codes
            // included.
            if (ExcludeType == RallatoProcCodeNodeExclude.Conditions)
            {
                _excludeConditionProcs = true;
            }

            switch (TreeType)
            {
                case RallatoProcCodeTreeType.DiagnosticTree:
                    _isDiagnosticTree = true;
                    _includeMultiCodes = false;
                    _categoryCollection = RallatoSysCache.CodeCategories.AllDiagnosticCategories;
                    break;

                case RallatoProcCodeTreeType.ProcedurePlusMultiCode:
                    _includeMultiCodes = true;
                    _isDiagnosticTree = false;
                    _categoryCollection = RallatoSysCache.CodeCategories.AllProcedureCategories;
                    break;

                // An unrecognized type is treated as a plain procedure tree, and multi-codes stay
                // off because the readonly field keeps its default of false.
                case RallatoProcCodeTreeType.ProcedureTree:
                default:
                    _isDiagnosticTree = false;
                    _categoryCollection = RallatoSysCache.CodeCategories.AllProcedureCategories;
                    break;
            }

            InitializeComponent();

            // Starts hidden; nodes are built later, on EndInit, on creation or on the first
            // lookup, not here.
            this.Visible = false;
            this.MouseUp += new MouseEventHandler(OnProcTreeMouseUp);
            this.MouseDown += new MouseEventHandler(OnProcTreeMouseDown);
            this.KeyDown += new KeyEventHandler(OnProcTreeKeyDown);
        }

        /// <summary>
        /// Returning false tells the WinForms designer not to serialize Nodes, since they are
        /// rebuilt from the cache at run time.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeNodes()
        {
            return false;
        }
        /// <summary>
        /// Reloads the shared procedure code cache; trees already initialized keep the nodes they
        /// built, because CreateNodes runs only from the once-guarded Initialize.
        /// </summary>
        public static void Refresh()
        {
            RallatoSysCache.ProcedureCodes.Refresh();
        }
        /// <summary>
        /// Sets the selection and editing options, then builds the nodes; several entry points call
        /// this, and the flag makes every call after the first do nothing.
        /// </summary>
        private void Initialize()
        {
            if (isInitialized)
                return;

            isInitialized = true;

            //setup the override behavior
            this.Override.SelectionType = SelectType.Extended;
            this.Override.AllowCopy = DefaultableBoolean.False;
            this.Override.AllowCut = DefaultableBoolean.False;
            this.Override.AllowDelete = DefaultableBoolean.False;
            this.Override.AllowPaste = DefaultableBoolean.False;
            // CheckOnDisplay shows an expander only on categories that actually have child codes.
            this.Override.ShowExpansionIndicator = ShowExpansionIndicator.CheckOnDisplay;

            //add the nodes
            CreateNodes();
        }
        /// <summary>
        /// Adds one code node under the category whose key is CategoryNodeKey; the node key is the
        /// code, and its text joins code and description, so "X1" and "Exam" give "X1 - Exam". A
        /// code whose category has no root node is skipped silently.
        /// </summary>
        private void AddNode(string CategoryNodeKey, string ADACode, string Desc)
        {
            // Any exception is written to the console and swallowed, so one failing record does
            // not stop the remaining codes from loading.
            try
            {
                UltraTreeNode nodeCategory = Nodes[CategoryNodeKey];
                if (nodeCategory != null)
                {
                    UltraTreeNode node = new UltraTreeNode(ADACode, ADACode + " - " + Desc);
                    if (node != null)
                    {
                        node.Tag = RallatoProcCodeNodeType.CodeNode;
                        nodeCategory.Nodes.Add(node);
                    }
                }
            }
            catch (Exception ec)
            {
                Console.WriteLine("Adding Node to RallatoProcCodeTree failed:" + ec.Message);
            }
        }

        /// <summary>
        /// Order matters: roots are cleared, then category nodes and the multi-code node are added
        /// before the codes, because AddNode looks up each code's parent by category key and drops
        /// codes that have no parent yet.
        /// </summary>
        private void CreateNodes()
        {
            // A null category list leaves the tree empty, and FindNode then returns null.
            if (_categoryCollection == null)
                return;

            this.Nodes.Clear();

            CreateCategoryNodes();

            AddMultiCodeNode();

            AddProcedureCodeNodes();
        }

        /// <summary>
        /// Walks AllSortedByADA, and that order becomes the child order within each category. Since
        /// &amp;&amp; binds tighter than ||, a code is kept when it has diagnosis code 0 in a
        /// procedure tree, a nonzero diagnosis code in a diagnostic tree, or category 999 in a
        /// multi-code tree. A kept code is dropped only if its Condition is 1 and condition
        /// procedures are excluded. For example, in a multi-code tree a category-999 code with
        /// diagnosis code 5 is still listed.
        /// </summary>
        private void AddProcedureCodeNodes()
        {
            //create the procedure code nodes
            foreach (ProcedureCodeRecord code in RallatoSysCache.ProcedureCodes.AllSortedByADA)
            {
                //don't add general procedures into the diagnosis tree, and vice versa
                if (code.DiagnosisCode == 0 && !_isDiagnosticTree ||
                    code.DiagnosisCode != 0 && _isDiagnosticTree ||
                    code.Category == 999 && _includeMultiCodes)
                {
                    //exclude condition procedures
                    if (code.Condition != 1 || !_excludeConditionProcs)
                    {
                        //add the node
                        AddNode(code.Category.ToString(), code.ADACode, code.Description);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one root per category record, keyed by its DefId as text so that AddNode can match
        /// a code's Category.ToString(); procedure trees read ProcCodeCatRecord and diagnostic
        /// trees read DiagonsisCategoryRecord.
        /// </summary>
        private void CreateCategoryNodes()
        {
            foreach (Object category in _categoryCollection)
            {
                UltraTreeNode node;

                if (!_isDiagnosticTree) //for general procedure tree
                {
                    node = new UltraTreeNode((category as ProcCodeCatRecord).DefId.ToString(), (category as ProcCodeCatRecord).Description);
                }
                else //for diagnostic tree; Diagonsis Code is stored in a different object.
                {
                    node = new UltraTreeNode((category as DiagonsisCategoryRecord).DefId.ToString(), (category as DiagonsisCategoryRecord).Description);
                }

                if (node != null)
                {
                    // The CategoryNode tag stops a mouse click from committing a category.
                    node.Tag = RallatoProcCodeNodeType.CategoryNode;
                    this.Nodes.Add(node);
                }
            }

        }

        /// <summary>
        /// Adds the root keyed "999" with the resource caption, for multi-code trees only; the key
        /// must match Category 999 so that those codes land under it.
        /// </summary>
        private void AddMultiCodeNode()
        {
            if (_includeMultiCodes)
            {
                UltraTreeNode node;
                string MultiCodeCategoryText = Resources.MultiCodesCategoryText;
                node = new UltraTreeNode("999", MultiCodeCategoryText);
                if (node != null)
                {
                    node.Tag = RallatoProcCodeNodeType.CategoryNode;
                    this.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Follows the pointer vertically: keeps the first selected node if its row spans pt.Y, and
        /// otherwise selects the visible row that does. Only Y is tested, so any X across a row
        /// counts.
        /// </summary>
        private void SelectNearestNode(Point pt)
        {
            UIElement element;

            // This shortcut avoids clearing and reselecting while the pointer stays on the same
            // row.
            if (this.SelectedNodes.Count > 0)
            {
                element = this.SelectedNodes[0].UIElement;
                if (element != null)
                {
                    if (pt.Y >= element.Rect.Top &&
                        pt.Y <= element.Rect.Bottom)
                    {
                        this.ActiveNode = this.SelectedNodes[0];
                        return;
                    }
                }
            }

            element = null;
            // Walks the visible nodes from the top of the view; a node with no UI element is off
            // screen, so the walk stops there, and a point below the last row selects nothing.
            for (var node = this.TopNode; node != null; node = node.NextVisibleNode)
            {
                element = node.UIElement;
                if (element == null)
                {
                    break;
                }

                if (pt.Y >= element.Rect.Top &&
                    pt.Y <= element.Rect.Bottom)
                {
                    this.SelectedNodes.Clear();
                    node.Selected = true;
                    this.ActiveNode = node;
                    return;
                }
            }
        }

        /// <summary>
        /// Preselects a code; an unknown code leaves the selection unchanged, and a found node is
        /// scrolled into view after FindNode has expanded its category.
        /// </summary>
        public void SelectCode(string Code)
        {
            UltraTreeNode node = FindNode(Code);
            if (node != null)
            {
                this.SelectedNodes.Clear();
                node.Selected = true;
                this.ActiveNode = node;
                node.BringIntoView(false);
            }
        }
        /// <summary>
        /// Builds the nodes first if needed. A null or empty code returns the first root if it is
        /// visible, and otherwise the next visible node. Any other code is looked up by key among
        /// each category's direct children, and the first category holding it is expanded; only
        /// those two levels are searched.
        /// </summary>
        private UltraTreeNode FindNode(string Code)
        {
            if (!isInitialized) Initialize();

            if (this.Nodes.Count == 0) { return null; }

            if (Code == null || Code.Length == 0)
            {
                return (this.Nodes[0].Visible) ? this.Nodes[0] : this.Nodes[0].NextVisibleNode;
            }

            for (int index = 0; index < this.Nodes.Count; index++)
            {
                if (this.Nodes[index].Nodes.Exists(Code))
                {
                    this.Nodes[index].Expanded = true;
                    return this.Nodes[index].Nodes[Code];
                }
            }
            return null;
        }
        /// <summary>
        /// Checks whether the element the pointer last entered, or any of its ancestors, is a
        /// scrollbar, so that dragging the scrollbar does not change the hover selection.
        /// </summary>
        private bool IsOverScrollBar()
        {
            UIElement element = this.ControlUIElement.LastElementEntered;
            if (element == null)
            {
                return false;
            }

            if (element is Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement)
            {
                return true;
            }

            return (element.GetAncestor(typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement)) != null);
        }
        /// <summary>
        /// Both designer EndInit and control creation build nodes; the guard in Initialize keeps
        /// the second call from rebuilding them.
        /// </summary>
        protected override void OnEndInit()
        {
            Initialize();
            base.OnEndInit();
        }

        protected override void OnCreateControl()
        {
            Initialize();
            base.OnCreateControl();
        }

        /// <summary>
        /// Hover selection, as in a dropdown list: the base handler runs first, then the row under
        /// the pointer is selected unless the pointer is over the scrollbar.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!IsOverScrollBar())
            {
                SelectNearestNode(new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Returns the position in the category list of the last record whose Description equals
        /// category, or -1 if there is none; it reads the category list, not the tree nodes.
        /// </summary>
        public int FindCategoryNodeIndex(string category)
        {
            int index = -1;
            foreach (ProcCodeCatRecord cat in _categoryCollection)
            {
                if (cat.Description == category)
                {
                    index = _categoryCollection.IndexOf(cat);
                }
            }
            return index;
        }

        #region MouseUp: picks selected node
        /// <summary>
        /// Commits on release only when the press started in a node area and a DropDownEditorButton
        /// hosts the tree; category nodes are ignored by their tag, and a code node's key becomes
        /// the editor value before the dropdown closes.
        /// </summary>
        private void OnProcTreeMouseUp(object sender, MouseEventArgs e)
        {
            if (_isMouseDownInNodeArea)
            {
                RallatoProcCodeTree tree = sender as RallatoProcCodeTree;
                DropDownEditorButton btn = DropDownEditorButton.FromControl(tree);
                if ((tree != null) && (btn != null) && (tree.SelectedNodes.Count > 0))
                {
                    if ((RallatoProcCodeNodeType)tree.SelectedNodes[0].Tag == RallatoProcCodeNodeType.CodeNode)
                    {
                        btn.Editor.Value = tree.SelectedNodes[0].Key;
                        btn.CloseUp();
                    }
                }
            }
        }
        #endregion

        #region MouseDown: check if mouseDown within node area
        private void OnProcTreeMouseDown(object sender, MouseEventArgs e)
        {
            // Reset on every press, so a right click or a press outside the rows cancels any
            // earlier left press.
            _isMouseDownInNodeArea = false;
            if (e.Button == MouseButtons.Left)
            {
                RallatoProcCodeTree tree = sender as RallatoProcCodeTree;
                if (tree != null)
                {
                    // Leaving out the expansion indicator lets the user expand a category without
                    // committing anything on release.
                    UIElement el = tree.UIElement.ElementFromPoint(new Point(e.X, e.Y));
                    if ((el != null) &&
                        (!(el is ExpansionIndicatorUIElement)) &&
                        (el.GetAncestor(typeof(NodeClientAreaUIElement)) != null))
                    {
                        _isMouseDownInNodeArea = true; //mouse down was on the node area
                    }
                }
            }
        }
        #endregion

        #region KeyDown is new Enter or Enter
        /// <summary>
        /// Because KeyData includes modifier keys, only a plain Enter commits the first selected
        /// node, and only if that node has no expansion indicator, which under CheckOnDisplay rules
        /// out categories that have child codes.
        /// </summary>
        private void OnProcTreeKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.Enter))
            {
                RallatoProcCodeTree tree = sender as RallatoProcCodeTree;
                DropDownEditorButton btn = DropDownEditorButton.FromControl(tree);
                if ((tree != null) && (btn != null) && (tree.SelectedNodes.Count > 0) && (!tree.SelectedNodes[0].HasExpansionIndicator))
                {
                    btn.Editor.Value = tree.SelectedNodes[0].Key;
                    btn.CloseUp();
                    e.Handled = true;// suppress Beep;
                }
            }
        }
        #endregion
    }

    #region Web Browser
    /// <summary>
    /// Fits the page to the control's width: PageWidth is the page's width in pixels at 100
    /// percent, and the zoom is the control width divided by PageWidth.
    /// </summary>
    public class RallatoWebBrowser : System.Windows.Forms.WebBrowser
    {
        #region private fields
        /// <summary>
        /// The zoom ratio is computed as the control width divided by this value.
        /// </summary>
        private int _pageWidth = 816;//default, US letter portrait size.
        #endregion

        #region Constructor
        public RallatoWebBrowser()
        {

        }

        #region public properties
        /// <summary>
        /// Rescale the page so that the content fits into the view width 
        /// </summary>
        /// 
        public bool AutoZoom { get; set; }

        /// <summary>
        /// Set when a zoom is asked for before the document has finished loading, so that the next
        /// DocumentCompleted applies it.
        /// </summary>
        private bool DoZoom { get; set; }

        #endregion

        #region Override events
        /// <summary>
        /// Refits on resize only when AutoZoom is on.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (this.AutoZoom) this.SetZoom();

            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Applies a zoom that SetZoom put off; SetZoom clears the flag once the zoom succeeds.
        /// </summary>
        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            if (this.DoZoom) this.SetZoom();

            base.OnDocumentCompleted(e);
        }
        #endregion

        /// <summary>
        /// Changing the width rezooms at once, or waits until loading completes, whatever AutoZoom
        /// is; setting the same value does nothing.
        /// </summary>
        public int PageWidth
        {
            get { return _pageWidth; }
            set
            {
                if (value != _pageWidth)
                {
                    _pageWidth = value;
                    this.SetZoom();
                }
            }
        }
        #endregion

        #region Methods related to Zoom
        /// <summary>
        /// Zooms only once the document is complete, since Zoom reads the document's scroll
        /// position, and otherwise flags the request. A 1224-pixel control and an 816-pixel page
        /// give 150; a 1000-pixel control gives 122.549..., truncated to 122.
        /// </summary>
        private void SetZoom()
        {
            if (this.ReadyState == WebBrowserReadyState.Complete)
            {
                this.DoZoom = false;
                float zoomratio = ((float)this.Size.Width / (float)this.PageWidth) * 100f;
                this.Zoom((int)zoomratio);
            }
            else
            {
                this.DoZoom = true;
            }
        }

        /// <summary>
        /// Keeps the native browser object as IWebBrowser2 so that Zoom can call ExecWB on it;
        /// DetachInterfaces clears it again.
        /// </summary>
        protected override void AttachInterfaces(object nativeActiveXObject)
        {
            base.AttachInterfaces(nativeActiveXObject);
            axIWebBrowser2 = (IWebBrowser2)nativeActiveXObject;
        }

        /// <summary>
        /// Drops the reference when the native control goes away; a Zoom after this has no object
        /// to call.
        /// </summary>
        protected override void DetachInterfaces()
        {
            base.DetachInterfaces();
            axIWebBrowser2 = null;
        }

        /// <summary>
        /// Reads ScrollTop of the first HTML element, which is the page's vertical scroll offset.
        /// </summary>
        private int GetCurrentScroll()
        {
            return this.Document.GetElementsByTagName("HTML")[0].ScrollTop;
        }

        /// <summary>
        /// Saves the vertical scroll, runs the optical zoom command with factor as a percentage and
        /// no prompt, then scrolls back so the reader stays in place; it needs a loaded document
        /// and an attached native object.
        /// </summary>
        public void Zoom(int factor)
        {
            object zoomFactor = factor;
            int currentScroll = GetCurrentScroll();
            axIWebBrowser2.ExecWB(OLECMDID.OLECMDID_OPTICAL_ZOOM, OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, ref zoomFactor, IntPtr.Zero);
            this.Document.Window.ScrollTo(0, currentScroll);
        }

        /// <summary>
        /// Set in AttachInterfaces and cleared in DetachInterfaces.
        /// </summary>
        private IWebBrowser2 axIWebBrowser2;

        /// <summary>
        /// Command ids passed to ExecWB.
        /// </summary>
        public enum OLECMDID
        {
            OLECMDID_OPTICAL_ZOOM = 63,
            OLECMDID_OPTICAL_GETZOOMRANGE = 64,
        }

        /// <summary>
        /// Execution options for ExecWB; only the no-prompt option is declared.
        /// </summary>
        public enum OLECMDEXECOPT
        {
            OLECMDEXECOPT_DONTPROMPTUSER = 0,
        }

        /// <summary>
        /// COM import of the native browser interface; for a dual interface the member order and
        /// DispIds must match the native layout, so members must not be reordered or removed, even
        /// though only ExecWB is called here.
        /// </summary>
        [ComImport, System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden), System.Runtime.InteropServices.Guid("D30C1661-CDAF-11d0-8A3E-00C04FC9E26E")]
        public interface IWebBrowser2
        {
            [System.Runtime.InteropServices.DispId(100)]
            void GoBack();
            [System.Runtime.InteropServices.DispId(0x65)]
            void GoForward();
            [System.Runtime.InteropServices.DispId(0x66)]
            void GoHome();
            [System.Runtime.InteropServices.DispId(0x67)]
            void GoSearch();
            [System.Runtime.InteropServices.DispId(0x68)]
            void Navigate([System.Runtime.InteropServices.In] string Url, [System.Runtime.InteropServices.In] ref object flags, [System.Runtime.InteropServices.In] ref object targetFrameName, [System.Runtime.InteropServices.In] ref object postData, [System.Runtime.InteropServices.In] ref object headers);
            [System.Runtime.InteropServices.DispId(-550)]
            void Refresh();
            [System.Runtime.InteropServices.DispId(0x69)]
            void Refresh2([System.Runtime.InteropServices.In] ref object level);
            [System.Runtime.InteropServices.DispId(0x6a)]
            void Stop();
            [System.Runtime.InteropServices.DispId(200)]
            object Application { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]get; }
            [System.Runtime.InteropServices.DispId(0xc9)]
            object Parent { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]get; }
            [System.Runtime.InteropServices.DispId(0xca)]
            object Container { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]get; }
            [System.Runtime.InteropServices.DispId(0xcb)]
            object Document { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]get; }
            [System.Runtime.InteropServices.DispId(0xcc)]
            bool TopLevelContainer { get; }
            [System.Runtime.InteropServices.DispId(0xcd)]
            string Type { get; }
            [System.Runtime.InteropServices.DispId(0xce)]
            int Left { get; set; }
            [System.Runtime.InteropServices.DispId(0xcf)]
            int Top { get; set; }
            [System.Runtime.InteropServices.DispId(0xd0)]
            int Width { get; set; }
            [System.Runtime.InteropServices.DispId(0xd1)]
            int Height { get; set; }
            [System.Runtime.InteropServices.DispId(210)]
            string LocationName { get; }
            [System.Runtime.InteropServices.DispId(0xd3)]
            string LocationURL { get; }
            [System.Runtime.InteropServices.DispId(0xd4)]
            bool Busy { get; }
            [System.Runtime.InteropServices.DispId(300)]
            void Quit();
            [System.Runtime.InteropServices.DispId(0x12d)]
            void ClientToWindow(out int pcx, out int pcy);
            [System.Runtime.InteropServices.DispId(0x12e)]
            void PutProperty([System.Runtime.InteropServices.In] string property, [System.Runtime.InteropServices.In] object vtValue);
            [System.Runtime.InteropServices.DispId(0x12f)]
            object GetProperty([System.Runtime.InteropServices.In] string property);
            [System.Runtime.InteropServices.DispId(0)]
            string Name { get; }
            [System.Runtime.InteropServices.DispId(-515)]
            int HWND { get; }
            [System.Runtime.InteropServices.DispId(400)]
            string FullName { get; }
            [System.Runtime.InteropServices.DispId(0x191)]
            string Path { get; }
            [System.Runtime.InteropServices.DispId(0x192)]
            bool Visible { get; set; }
            [System.Runtime.InteropServices.DispId(0x193)]
            bool StatusBar { get; set; }
            [System.Runtime.InteropServices.DispId(0x194)]
            string StatusText { get; set; }
            [System.Runtime.InteropServices.DispId(0x195)]
            int ToolBar { get; set; }
            [System.Runtime.InteropServices.DispId(0x196)]
            bool MenuBar { get; set; }
            [System.Runtime.InteropServices.DispId(0x197)]
            bool FullScreen { get; set; }
            [System.Runtime.InteropServices.DispId(500)]
            void Navigate2([System.Runtime.InteropServices.In] ref object URL, [System.Runtime.InteropServices.In] ref object flags, [System.Runtime.InteropServices.In] ref object targetFrameName, [System.Runtime.InteropServices.In] ref object postData, [System.Runtime.InteropServices.In] ref object headers);
            [System.Runtime.InteropServices.DispId(0x1f5)]
            RallatoWebBrowser.OLECMDF QueryStatusWB([System.Runtime.InteropServices.In] RallatoWebBrowser.OLECMDID cmdID);
            /// <summary>
            /// pvaIn carries the zoom percentage as a boxed int, and pvaOut is passed as
            /// IntPtr.Zero because no result is read.
            /// </summary>
            [System.Runtime.InteropServices.DispId(0x1f6)]
            void ExecWB([System.Runtime.InteropServices.In] RallatoWebBrowser.OLECMDID cmdID, [System.Runtime.InteropServices.In] RallatoWebBrowser.OLECMDEXECOPT cmdexecopt, ref object pvaIn, IntPtr pvaOut);
            [System.Runtime.InteropServices.DispId(0x1f7)]
            void ShowBrowserBar([System.Runtime.InteropServices.In] ref object pvaClsid, [System.Runtime.InteropServices.In] ref object pvarShow, [System.Runtime.InteropServices.In] ref object pvarSize);
            [System.Runtime.InteropServices.DispId(-525)]
            WebBrowserReadyState ReadyState { get; }
            [System.Runtime.InteropServices.DispId(550)]
            bool Offline { get; set; }
            [System.Runtime.InteropServices.DispId(0x227)]
            bool Silent { get; set; }
            [System.Runtime.InteropServices.DispId(0x228)]
            bool RegisterAsBrowser { get; set; }
            [System.Runtime.InteropServices.DispId(0x229)]
            bool RegisterAsDropTarget { get; set; }
            [System.Runtime.InteropServices.DispId(0x22a)]
            bool TheaterMode { get; set; }
            [System.Runtime.InteropServices.DispId(0x22b)]
            bool AddressBar { get; set; }
            [System.Runtime.InteropServices.DispId(0x22c)]
            bool Resizable { get; set; }
        }

        /// <summary>
        /// Status flags returned by QueryStatusWB.
        /// </summary>
        public enum OLECMDF
        {
            OLECMDF_SUPPORTED = 1,
        }


        #endregion
    }
    #endregion
}

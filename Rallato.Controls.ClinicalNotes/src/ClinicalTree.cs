/*
 * A user control that shows a patient's clinical notes as a two-level tree: date header nodes,
 * whose Tag is the date part as a DateTime, each holding note nodes whose Tag is a
 * ClinicalNoteContainer. Assigning PatientProgressItems subscribes to that source's
 * InfoChangedEvent and builds the tree with Populate. Later change events either add, remove or
 * update single nodes in place, or rebuild everything with RePopulate, which restores expansion
 * and selection afterwards. The control is also the tree's sort comparer, so Compare decides the
 * order at both levels. Selection changes are reported through AfterNoteSelectionChangedEvent,
 * with _lastSelectedNote tracking the note last reported.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;

namespace Rallato.Controls.ClinicalNotes
{
    /// <summary>
    /// Summary description for ClinicalTree.
    /// </summary>
    public class ClinicalTree : System.Windows.Forms.UserControl, System.Collections.IComparer
    {
        /// <summary>
        /// Source of the notes and of the patient; it stays null until PatientProgressItems is
        /// assigned.
        /// </summary>
        ProgressItems _patientProgress;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClinicalTree_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClinicalTree_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClinicalTree_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ClinicalTree_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinTree.UltraTree _ultraTree;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Note last passed to AfterNoteSelectionChangedEvent; it is compared by UniqueIdentifier
        /// so that reselecting the same note raises no second event.
        /// </summary>
        ClinicalNoteContainer _lastSelectedNote;

        /// <summary>
        /// True only while RePopulate runs, so that ultraTree1_AfterSelect raises no events for the
        /// programmatic reselection done during the rebuild.
        /// </summary>
        private bool _rePopulating;

        public event AfterNoteSelectionChangedHandler AfterNoteSelectionChangedEvent;
        public event AfterSelectedNoteRefreshedHandler AfterSelectedNoteRefreshedEvent;

        public ClinicalTree()
        {
            InitializeComponent();

            // Single selection lets the rest of the class treat SelectedNodes[0] as the one
            // selected node, and using this control as SortComparer routes every sort through
            // Compare.
            _ultraTree.FullRowSelect = true;
            _ultraTree.HideSelection = false;
            _ultraTree.Override.SortComparer = this;
            _ultraTree.Override.SelectionType = SelectType.Single;
            _ultraTree.Override.Sort = SortType.Ascending;

            Pelnero.Common.Helpers.ToolStripPendoHelper.InitToolbarManager(this.ultraToolbarsManager1);
        }
        /// <summary>
        /// This method takes the date heading above the selected note and copied it and the selected note
        /// to the clip baord
        /// </summary>
        public void CopySelectedDateNotesToClipboard()
        {
            string clipboardContents = string.Empty;
            // When the patient is not valid or nothing is selected, the clipboard is still set,
            // but to an empty string.
            if (_patientProgress.PatientProgress.Patient.IsValid && this._ultraTree.SelectedNodes.Count > 0)
            {
                //Travel to top of tree node
                UltraTreeNode currentNode = this._ultraTree.SelectedNodes[0];
                // A selected note is replaced by its date header so that the whole day is copied;
                // a selected header is used as it is.
                if (currentNode.Parent != null)
                {
                    currentNode = currentNode.Parent;
                }
                clipboardContents = String.Format("Clinical Notes for {0}\r\n",this._patientProgress.PatientProgress.Patient.Name_LFMP);
                clipboardContents += this.GetClinicalNoteTextForNode(currentNode) + "\r\n";
            }
            // Passing true asks Windows Forms to keep the data on the clipboard after the
            // application exits.
            Clipboard.SetDataObject(clipboardContents, true);
        }
        /// <summary>
        /// This method takes all notes in the tree copies them to the systems clip-board
        /// </summary>
        public void CopyAllNotesToClipboard()
        {
            // Any exception thrown here, including one from the clipboard call, is written to the
            // console and not rethrown.
            try
            {
                string clipboardContents = string.Empty;
                if (this._patientProgress.PatientProgress.Patient.IsValid)
                {
                    clipboardContents = String.Format("Clinical Notes for {0}\r\n", this._patientProgress.PatientProgress.Patient.Name_LFMP);
                    // Each date header contributes its notes in the order the tree currently shows
                    // them.
                    foreach (UltraTreeNode rootLevelGuy in this._ultraTree.Nodes)
                    {
                        clipboardContents += this.GetClinicalNoteTextForNode(rootLevelGuy) + "\r\n";
                    }
                }
                Clipboard.SetDataObject(clipboardContents, true);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Error in CopyAllNotesToClipboard:" + ex.Message);
            }
        }
        /// <summary>
        /// Takes a ultraTreenode and appends to the string being built for 
        /// the CopyAllNotesToClipboard method.
        /// </summary>
        /// <param name="rootLevelGuy"></param>
        /// <returns>The notes indented below the root passed in</returns>
        private string GetClinicalNoteTextForNode(UltraTreeNode rootLevelGuy)
        {
            // Each note adds the header text and the note node text on one line, then the note
            // body on the next, so a header reading "D" with a child "[7]" gives "D [7]", a
            // newline, the note, and a newline. A header with no children yields an empty string.
            string returnValue = string.Empty;
            foreach (UltraTreeNode kidsNode in rootLevelGuy.Nodes)
            {
                returnValue += string.Format("{0} {1}\r\n{2}\r\n", rootLevelGuy.Text, kidsNode.Text, ((kidsNode.Tag as ClinicalNoteContainer).Note));
            }
            return returnValue;
        }


        public ClinicalNoteContainer SelectedNote
        {
            // Returns null both when nothing is selected and when the selection is a date header,
            // which is recognised by having no parent.
            get { return _ultraTree.SelectedNodes.Count > 0 && _ultraTree.SelectedNodes[0].Parent != null ? (ClinicalNoteContainer)_ultraTree.SelectedNodes[0].Tag : null; }
            // Assigning null clears the selection; otherwise the note is found by its Key, not by
            // reference.
            set { SelectClinicalNote(value); }
        }

        /// <summary>
        /// Flattens every note node, day by day, in display order; the typed ToArray requires every
        /// child Tag to be a ClinicalNoteContainer.
        /// </summary>
        internal ClinicalNoteContainer[] ClinicalNotes
        {
            get
            {
                ArrayList returnable = new ArrayList();
                foreach(UltraTreeNode parentNodes in _ultraTree.Nodes)
                {
                    foreach(UltraTreeNode childNodes in parentNodes.Nodes)
                    {
                        returnable.Add(childNodes.Tag);
                    }
                }
                return (ClinicalNoteContainer[])returnable.ToArray(typeof(ClinicalNoteContainer));
            }
        }

        public ProgressItems PatientProgressItems
        {
            get { return _patientProgress; }
            set
            {
                // Assigning the instance already held does nothing, so it neither repopulates nor
                // re-enables the control.
                if (_patientProgress != value)
                {
                    if (_patientProgress != null)
                    {
                        // Unhooks the old source so that its changes no longer reach this tree;
                        // the new source is hooked before it is stored.
                        _patientProgress.InfoChangedEvent -= new InfoChanged(PatientProgress_InfoChangedEvent);
                    }
                    if (value != null)
                    {
                        value.InfoChangedEvent += new InfoChanged(PatientProgress_InfoChangedEvent);
                    }

                    _patientProgress = value;

                    // A PatientId of 0 is treated as no patient: the control is disabled and the
                    // existing nodes are left in place.
                    if (_patientProgress != null && _patientProgress.PatientProgress.Patient.PatientId != 0)
                    {
                        Populate();
                        this.Enabled = true;
                    }
                    else
                    {
                        this.Enabled = false;
                    }
                }
            }
        }

        #region Code for built in toolbar

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer container, which owns the toolbars manager, before the base
            // control cleans up.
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("treeToolbar");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("Notes:");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseAll");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("Notes:");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandAll");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClinicalTree));
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseAll");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this._ClinicalTree_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ClinicalTree_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ClinicalTree_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ClinicalTree_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ultraTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._ultraTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // _ClinicalTree_Toolbars_Dock_Area_Left
            // 
            this._ClinicalTree_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ClinicalTree_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.ButtonFace;
            this._ClinicalTree_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ClinicalTree_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ClinicalTree_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 76);
            this._ClinicalTree_Toolbars_Dock_Area_Left.Name = "_ClinicalTree_Toolbars_Dock_Area_Left";
            this._ClinicalTree_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 74);
            this._ClinicalTree_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _ClinicalTree_Toolbars_Dock_Area_Right
            // 
            this._ClinicalTree_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ClinicalTree_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.ButtonFace;
            this._ClinicalTree_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ClinicalTree_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ClinicalTree_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(224, 76);
            this._ClinicalTree_Toolbars_Dock_Area_Right.Name = "_ClinicalTree_Toolbars_Dock_Area_Right";
            this._ClinicalTree_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 74);
            this._ClinicalTree_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _ClinicalTree_Toolbars_Dock_Area_Top
            // 
            this._ClinicalTree_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ClinicalTree_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.ButtonFace;
            this._ClinicalTree_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ClinicalTree_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ClinicalTree_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ClinicalTree_Toolbars_Dock_Area_Top.Name = "_ClinicalTree_Toolbars_Dock_Area_Top";
            this._ClinicalTree_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(224, 76);
            this._ClinicalTree_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _ClinicalTree_Toolbars_Dock_Area_Bottom
            // 
            this._ClinicalTree_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ClinicalTree_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.ButtonFace;
            this._ClinicalTree_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ClinicalTree_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ClinicalTree_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 150);
            this._ClinicalTree_Toolbars_Dock_Area_Bottom.Name = "_ClinicalTree_Toolbars_Dock_Area_Bottom";
            this._ClinicalTree_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(224, 0);
            this._ClinicalTree_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _ultraTree
            // 
            this._ultraTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ultraTree.Location = new System.Drawing.Point(0, 76);
            this._ultraTree.Name = "ultraTree1";
            this._ultraTree.Size = new System.Drawing.Size(224, 74);
            this._ultraTree.TabIndex = 10;
            this._ultraTree.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.ultraTree1_AfterSelect);
            // 
            // ultraToolbarsManager1
            // 
            appearance1.BackColor = System.Drawing.SystemColors.ButtonFace;
            appearance1.BackColor2 = System.Drawing.SystemColors.ControlLight;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraToolbarsManager1.Appearance = appearance1;
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ImageSizeSmall = new System.Drawing.Size(22, 22);
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.IsMainMenuBar = true;
            labelTool1.InstanceProps.Width = 62;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            labelTool1,
            buttonTool1,
            buttonTool2});
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ButtonFace;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlLight;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            ultraToolbar1.Settings.Appearance = appearance2;
            ultraToolbar1.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Standard;
            ultraToolbar1.Text = "treeToolbar";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            labelTool2.SharedProps.Caption = "Notes:";
            appearance4.Image = ((object)(resources.GetObject("appearance1.Image")));
            buttonTool3.SharedProps.AppearancesLarge.Appearance = appearance4;
            appearance3.Image = ((object)(resources.GetObject("appearance2.Image")));
            buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool3.SharedProps.Caption = "Expand All";
            appearance5.Image = ((object)(resources.GetObject("appearance3.Image")));
            buttonTool4.SharedProps.AppearancesLarge.Appearance = appearance5;
            appearance6.Image = ((object)(resources.GetObject("appearance4.Image")));
            buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool4.SharedProps.Caption = "Collapse All";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            labelTool2,
            buttonTool3,
            buttonTool4});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // ClinicalTree
            // 
            this.Controls.Add(this._ultraTree);
            this.Controls.Add(this._ClinicalTree_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ClinicalTree_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ClinicalTree_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._ClinicalTree_Toolbars_Dock_Area_Bottom);
            this.Name = "ClinicalTree";
            this.Size = new System.Drawing.Size(224, 150);
            ((System.ComponentModel.ISupportInitialize)(this._ultraTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        /// <summary>
        /// Returns true only when a matching note node was found; that node is then selected and
        /// its date header expanded so that it is visible. Clearing, or an unknown key, returns
        /// false.
        /// </summary>
        internal bool SelectClinicalNote(ClinicalNoteContainer cnc)
        {
            bool returnValue = false;
            if (cnc == null)
            {
                _ultraTree.SelectedNodes.Clear();
            }
            else
            {
                UltraTreeNode utn = FindNodeByClinicalNoteKey(cnc.Key);
                if (utn != null)
                {
                    utn.Selected = true;
                    utn.Parent.Expanded = true;
                    returnValue = true;
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Deselects before removing, and drops the date header once it has no notes, so that no
        /// empty day remains. Returns false when the key is not present.
        /// </summary>
        private bool RemoveClinicalNote(int Key)
        {
            bool returnValue = false;
            UltraTreeNode utn = FindNodeByClinicalNoteKey(Key);
            if (utn != null)
            {
                UltraTreeNode parentNode = utn.Parent;
                utn.Selected = false;
                parentNode.Nodes.Remove(utn);
                if (parentNode.Nodes.Count == 0)
                {
                    this._ultraTree.Nodes.Remove(parentNode);
                }
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Linear scan of every note node by Key. The break leaves only the inner loop, so later
        /// days are still scanned, and if a key appeared under two days the match found last is
        /// returned.
        /// </summary>
        private UltraTreeNode FindNodeByClinicalNoteKey(int keyId)
        {
            UltraTreeNode returnValue = null;
            foreach (UltraTreeNode rootNode in _ultraTree.Nodes)
            {
                foreach (UltraTreeNode ultraTreeNode in rootNode.Nodes)
                {
                    if ((ultraTreeNode.Tag as ClinicalNoteContainer).Key == keyId)
                    {
                        returnValue = ultraTreeNode;
                        break;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Matches on the date part only, so notes at different times on the same day share one
        /// header.
        /// </summary>
        private UltraTreeNode FindRootNodeByDate(DateTime date)
        {
            UltraTreeNode returnValue = null;
            foreach (UltraTreeNode ultraTreeNode in _ultraTree.Nodes)
            {
                if (ultraTreeNode.Parent == null && (DateTime)ultraTreeNode.Tag == date.Date)
                {
                    returnValue = ultraTreeNode;
                    break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Puts the note under the existing header for its day, or creates that header first.
        /// </summary>
        private UltraTreeNode AddNode(ClinicalNoteContainer cnc)
        {
            UltraTreeNode rootNode = FindRootNodeByDate(cnc.Date);
            if (rootNode != null)
            {
                return InsertChildNode(rootNode, cnc);
            }
            return AddAsRoot(cnc);
        }

        /// <summary>
        /// An unknown key is ignored. When the note's day has changed, the node is moved to the
        /// other day's header. Otherwise its text and Tag are refreshed in place.
        /// </summary>
        private void UpdateNode(ClinicalNoteContainer cnc)
        {
            UltraTreeNode utn = FindNodeByClinicalNoteKey(cnc.Key);
            if (utn != null)
            {
                UltraTreeNode rootNode = utn.Parent;
                // Header tags hold the date part only, so the new date is also truncated before
                // the two are compared.
                if ((DateTime)rootNode.Tag != cnc.Date.Date)
                {
                    // Selection is captured before removal so that the rebuilt node can carry it
                    // over; the old header is dropped if it is left empty.
                    bool selected = utn.Selected;
                    rootNode.Nodes.Remove(utn);
                    if (rootNode.Nodes.Count == 0)
                    {
                        _ultraTree.Nodes.Remove(rootNode);
                    }

                    utn.Tag = null;
                    UltraTreeNode newNode = AddNode(cnc);
                    newNode.Selected = selected;
                    if (newNode.Selected)
                    {
                        newNode.Parent.Expanded = true;
                    }
                }
                else
                {
                    // A time of exactly hh:00 on the hour 0 with minute 0 counts as having no
                    // time, so only the provider appears, as in "[7]"; a note at 14:30 shows its
                    // long time string followed by " [7]". Seconds are not checked.
                    if (cnc.Date.Hour !=0 || cnc.Date.Minute != 0)
                    {
                        utn.Text = cnc.Date.ToLongTimeString() + " [" + cnc.ProviderId + "]";
                    }
                    else
                    {
                        utn.Text = "[" + cnc.ProviderId + "]";
                    }

                    utn.Tag = cnc;
                    // Only the currently selected note triggers a refresh notification, which is
                    // matched by UniqueIdentifier.
                    if (SelectedNote != null && SelectedNote.UniqueIdentifier == cnc.UniqueIdentifier)
                    {
                        OnSelectedNodeRefreshed(cnc);
                    }
                }
            }
        }

        /// <summary>
        /// The node key is the note's Key as a string. The siblings are re-sorted after the add so
        /// that Compare places the new note among them.
        /// </summary>
        private UltraTreeNode InsertChildNode(UltraTreeNode utn, ClinicalNoteContainer cnc)
        {
            string text = string.Empty;
            if (cnc.Date.Hour != 0 || cnc.Date.Minute != 0)
            {
                text = cnc.Date.ToLongTimeString() + " [" + cnc.ProviderId + "]";
            }
            else
            {
                text = "[" + cnc.ProviderId + "]";
            }

            UltraTreeNode child = new UltraTreeNode(cnc.Key.ToString(), text);
            child.Tag = cnc;
            utn.Nodes.Add(child);
            _ultraTree.RefreshSort(child.Parent.Nodes);
            return child;
        }

        private UltraTreeNode AddAsRoot(ClinicalNoteContainer cnc)
        {
            // The short date string serves as both key and text of the header, while the Tag keeps
            // the date part that FindRootNodeByDate and Compare read.
            UltraTreeNode cncParent = new UltraTreeNode(cnc.Date.ToShortDateString(), cnc.Date.ToShortDateString());
            cncParent.Tag = cnc.Date.Date;

            _ultraTree.Nodes.Add(cncParent);

            UltraTreeNode returnValue = InsertChildNode(cncParent, cnc);
            _ultraTree.RefreshSort(0);
            return returnValue;
        }

        private void Populate()
        {
            // Every item in ClinicalNotes is cast to ClinicalNoteContainer, so another item type
            // would throw here.
            _ultraTree.Nodes.Clear();

            foreach(IProgressItemContainer ipc in _patientProgress.ClinicalNotes)
            {
                ClinicalNoteContainer cnc = (ClinicalNoteContainer)ipc;
                AddNode(cnc);
            }
        }

        /// <summary>
        /// Rebuilds the tree while keeping the user's view. It records the old headers and the
        /// selected Tag, repopulates, copies expansion and selection from old headers onto the new
        /// header for the same date, disposes the old nodes, and then reselects the previous note
        /// by Key.
        /// </summary>
        private void RePopulate()
        {
            _rePopulating = true;

            ArrayList prevRoots = new ArrayList();
            object selectedTagId = null;
            if (_ultraTree.SelectedNodes.Count > 0)
            {
                // The saved Tag can be a DateTime when a header was selected; the type check
                // further down then skips the reselection.
                selectedTagId = _ultraTree.SelectedNodes[0].Tag;
            }
            foreach(UltraTreeNode utn in _ultraTree.Nodes)
            {
                prevRoots.Add(utn);
            }
            Populate();

            foreach( UltraTreeNode utn in prevRoots)
            {
                // Only headers that were expanded or selected need a match, because new headers
                // already start collapsed and unselected.
                if (utn.Expanded || utn.Selected == true)
                {
                    UltraTreeNode matchingNode = FindRootNodeByDate((DateTime)utn.Tag);
                    if (matchingNode != null)
                    {
                        matchingNode.Expanded= utn.Expanded;
                        matchingNode.Selected = utn.Selected;
                    }
                }
                utn.Dispose();
            }

            if (selectedTagId != null && selectedTagId is ClinicalNoteContainer)
            {
                SelectClinicalNote((ClinicalNoteContainer)selectedTagId);
            }
            _rePopulating = false;
        }

        /// <summary>
        /// Handles changes from the progress source. Initialization clears the tree. A modification
        /// that lists objects is applied note by note. An empty list, an unknown specific, or
        /// infoUpdated forces a full RePopulate. Any other reason calls Populate without restoring
        /// the view.
        /// </summary>
        private void PatientProgress_InfoChangedEvent(object changedObject, POAEventArgs e)
        {
            this.SuspendLayout();
            bool refreshAll = false;
            switch (e.Reason)
            {
                case EInfoChangedReason.infoInitialized:
                {
                    _ultraTree.Nodes.Clear();
                }
                    break;
                case EInfoChangedReason.infoObjectModified:
                {
                    if (e.ModifiedObjects != null && e.ModifiedObjects.Length > 0)
                    {
                        foreach( object o in e.ModifiedObjects)
                        {
                            // Modified objects that are not clinical notes are ignored.
                            if (o is ClinicalNoteContainer)
                            {
                                switch (e.Specifics)
                                {
                                    case EPOAEventSpecifics.objectRemoved:
                                    {
                                        RemoveClinicalNote((o as ClinicalNoteContainer).Key);
                                    }
                                        break;
                                    case EPOAEventSpecifics.objectAdded:
                                    {
                                        AddNode((ClinicalNoteContainer)o);
                                    }
                                        break;
                                    case EPOAEventSpecifics.objectModified:
                                    {
                                        UpdateNode((ClinicalNoteContainer)o);
                                    }
                                        break;
                                    default:
                                    {
                                        refreshAll = true;
                                    }
                                        break;
                                }
                                // Once a full refresh is needed the loop stops, because RePopulate
                                // will also cover the objects that remain.
                                if (refreshAll)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        refreshAll = true;
                    }
                    break;
                }
                case EInfoChangedReason.infoUpdated:
                {
                    refreshAll = true;
                }
                    break;
                default:
                {
                    Populate();
                }
                    break;
            }
            if (refreshAll)
            {
                // The selection is captured before the rebuild. If the same note, judged by
                // UniqueIdentifier, is still selected afterwards, a refresh is raised; otherwise a
                // selection change is raised. Because _rePopulating suppresses AfterSelect, this
                // is the only notification.
                ClinicalNoteContainer previouslySelectedNote = SelectedNote;
                long selectedTagId = 0;
                if (previouslySelectedNote != null)
                {
                    selectedTagId = previouslySelectedNote.UniqueIdentifier;
                }

                RePopulate();
                if (SelectedNote != null && SelectedNote.UniqueIdentifier == selectedTagId)
                {
                    OnSelectedNodeRefreshed(previouslySelectedNote);
                }
                else
                {
                    if (AfterNoteSelectionChangedEvent != null) AfterNoteSelectionChangedEvent(this, this.SelectedNote, previouslySelectedNote);
                }
            }
            // After any change the control is enabled only while the patient is valid.
            this.Enabled = PatientProgressItems.PatientProgress.Patient.IsValid;
            this.ResumeLayout();
        }

        /// <summary>
        /// Callers invoke this only when SelectedNote is not null. When the tracked note has the
        /// same Key, it is swapped for the current container so that later comparisons use the
        /// fresh instance.
        /// </summary>
        private void OnSelectedNodeRefreshed(ClinicalNoteContainer previouslySelectedNote)
        {
            if (_lastSelectedNote != null && _lastSelectedNote.Key == SelectedNote.Key)
            {
                _lastSelectedNote = SelectedNote;
            }
            if (AfterSelectedNoteRefreshedEvent != null) AfterSelectedNoteRefreshedEvent(this, this.SelectedNote, previouslySelectedNote);
        }

        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // These keys match the ButtonTool keys created in InitializeComponent; any other tool
            // is ignored.
            switch (e.Tool.Key)
            {
                case "ExpandAll":
                    this._ultraTree.ExpandAll();
                    break;
                case "CollapseAll":
                    this._ultraTree.CollapseAll();
                    break;
            }
        }

        /// <summary>
        /// Gets the currently selected node of the tree.
        /// </summary>
        /// <returns>The selected node or null if none was selected</returns>
        public UltraTreeNode GetSelectedNode()
        {
            // The node returned may be a date header or a note node.
            return
                this._ultraTree.SelectedNodes.Count > 0 ?
                this._ultraTree.SelectedNodes[0] :
                null;
        }

        /// <summary>
        /// Selecting a note raises the event only when it differs from the last one reported.
        /// Selecting a header, or clearing the selection, raises the event with null and resets the
        /// tracked note.
        /// </summary>
        private void ultraTree1_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            if (AfterNoteSelectionChangedEvent != null && _rePopulating == false)
            {
                if (e.NewSelections.Count > 0 && e.NewSelections[0].Tag is ClinicalNoteContainer)
                {
                    ClinicalNoteContainer selectedNote = (ClinicalNoteContainer)e.NewSelections[0].Tag;
                    if (_lastSelectedNote == null || selectedNote.UniqueIdentifier != _lastSelectedNote.UniqueIdentifier)
                    {
                        AfterNoteSelectionChangedEvent(sender, selectedNote, _lastSelectedNote);
                    }
                    _lastSelectedNote = selectedNote;
                }
                else
                {
                    AfterNoteSelectionChangedEvent(sender, null, _lastSelectedNote);
                    _lastSelectedNote = null;
                }
            }
        }

        #region IComparer Members

        /// <summary>
        /// Siblings are compared, so both tags share a type. Dates sort in ascending order. For
        /// notes the two dates are swapped, so later times come first: with x at 09:00 and y at
        /// 14:00, 14:00 is compared with 09:00, the result is positive, and x goes after y. A time
        /// of 00:00 becomes MaxValue on its swapped side, so untimed notes sort before timed ones.
        /// </summary>
        public int Compare(object x, object y)
        {
            UltraTreeNode xNode = (UltraTreeNode)x;
            UltraTreeNode yNode =(UltraTreeNode)y;
            DateTime xDate = DateTime.MinValue;
            DateTime yDate = DateTime.MinValue;
            if (xNode.Tag is DateTime)
            {
                xDate = (DateTime)xNode.Tag;
                yDate = (DateTime)yNode.Tag;
            }
            else if (xNode.Tag is ClinicalNoteContainer)
            {
                xDate = (yNode.Tag as ClinicalNoteContainer).Date;
                yDate = (xNode.Tag as ClinicalNoteContainer).Date;

                if (yDate.Hour == 0 && yDate.Minute == 0)
                {
                    yDate = DateTime.MaxValue;
                }
                if (xDate.Hour == 0 && xDate.Minute == 0)
                {
                    xDate = DateTime.MaxValue;
                }
            }
            return xDate.CompareTo(yDate);
        }

        #endregion
    }
}

/*
 * Shows one patient's progress items, meaning procedures, conditions, clinical notes, exams and
 * optionally referrals, in a grid under a toolbar of view toggles and row actions. Setting
 * SelectedPatient builds a ProgressFilter over the patient's items and subscribes
 * FilterModifiedEvent. That handler regenerates the grid's DataSource from the filter's
 * FilteredData, restores the selection by unique identifier and copies the filter's flags back
 * onto the toggle buttons. Toggle clicks write into the Filter, while action clicks, Enter, Delete
 * and double-clicks send the selected display items into batch methods or editor dialogs. The
 * batch methods suspend the patient's item events, check each container's chart status and
 * permission, act on it, resume events and report skipped items in one message. Flavor picks which
 * tools show and which default filter state applies, and most members need a patient set first so
 * that Filter exists.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Common.Progress;
using Rallato.Common.Referral;
using Rallato.Common.Security;
using Rallato.Controls.ProgressNotes.Helper_Forms;
using Rallato.Controls.RallatoUltraGrid;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using Rallato.POAssist;
using Rallato.POAssist.POACollection;
using Rallato.POAssist.Progress.Items;
using Rallato.Persist;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.Shared.Settings.Chart;
using Rallato.Shared.UIPOAssist;
using Rallato.SettingsEngine;
using BRIVINO.Interfaces.Voice;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Rallato.PORep;
using Rallato.PORep.Referral;
using Pelnero.Tracing;
using System.Linq;
using Pelnero.Common.Helpers;
using Rallato.Common;
using Rallato.POAssist.Progress;
using Rallato.Common.Mouth;
using System.Drawing.Design;

#endregion

namespace Rallato.Controls.ProgressNotes
{
    /// <summary>
    /// Implements ISettingEngineAware through GetSaveSettings and ApplySavedSettings, which write
    /// and read the same nine setting keys. Every grid row's ListObject is expected to be a
    /// ProgressNotesDisplayItem. Many methods below cast to that type without a check, so binding
    /// any other kind of list object makes them throw.
    /// </summary>
    public class ProgressNotes : UserControl, ISettingEngineAware
    {
        /// <summary>
        /// These keys name toolbar tools. ToolClick and the visibility code look tools up by them,
        /// so each must match a key added in InitializeComponent.
        /// </summary>
        internal const string VIEW_TXPLAN_PROC = "ViewTxPlanProc";
        internal const string VIEW_COMPLT_PROC = "ViewCompProcs";
        internal const string VIEW_EXIST_PROC = "ViewExistingProcs";
        internal const string VIEW_CONDITIONS = "ViewConditions";
        /// <summary>
        /// The ExpandNotes tool drives the filter's ViewProgressNotes flag. FilterModifiedEvent
        /// mirrors that flag onto the Note column, and Note_MetaDataChangedHandler mirrors the
        /// column back onto the flag, so the button, the flag and the column move together.
        /// </summary>
        internal const string VIEW_NOTES = "ExpandNotes";
        internal const string VIEW_CLINICAL_N = "ClinicalNotes";
        internal const string VIEW_EXAMS = "Exams";
        internal const string VIEW_REFERRALS = "ShowReferrals";

        /// <summary>
        /// These action keys are reused for the toolbar buttons and for the entries of both popup
        /// menus. Tool instances that share a key share their SharedProps, so hiding or disabling a
        /// key through the toolbar or through the manager changes the toolbar button and the menu
        /// entries alike.
        /// </summary>
        internal const string SET_COMPLETE = "SetComplete";
        internal const string DELETE_SELECTION = "Delete";
        internal const string INVALIDATE = "Invalidate";
        internal const string SET_PROVIDER = "SelectProvider";
        internal const string SET_REFERRAL = "SelectReferal";
        internal const string SET_DIAGNOSTIC = "AttachDiagnostics";
        internal const string PRINT_ITEMS = "Print";
        internal const string DEFAULT_SORT = "DefaultSort";

        /// <summary>
        /// Null until SelectedPatient is assigned. The batch actions, Print and the edit dialogs
        /// dereference it without a check, so they are meant to run only while a patient is loaded.
        /// </summary>
        private Patient _selectedPatient;

        /// <summary>
        /// View and txPlanner carry the same value as TxPlanner. The switch statements in the
        /// Flavor setter and in SetFilterStateByFlavor therefore treat them exactly as TxPlanner.
        /// </summary>
        public enum EProgressFlavor
        {
            Chart,
            Ledger,
            TxPlanner,
            TxPresenter,
            // Other names the Treatment Planner uses for its flavor.
            View = TxPlanner,
            txPlanner = TxPlanner
        }

        /// <summary>
        /// Caption text passed to every message box this control shows.
        /// </summary>
        private const string PELNERO_DENTAL_SYSTEMS = "Pelnero Dental Systems";
        /// <summary>
        /// Read by SetFilterStateByFlavor to choose between the chart default filter state and the
        /// treatment-plan-only state.
        /// </summary>
        private EProgressFlavor _flavor = EProgressFlavor.Ledger;

        /// <summary>
        /// Holds the referrals loaded by ReloadReferrals while the Referrals button is checked, and
        /// is null once the button is off and a reload has run. GenerateDisplayCollection appends
        /// these records after the filtered items, and GetSaveSettings stores whether the list is
        /// non-null.
        /// </summary>
        private EntityCollection<ReferralActsRecord> _referrals;
        private const string NOTE_COLUMN = "Note";
        /// <summary>
        /// The Note column's metadata element. The DataSource setter hooks it once so that hiding
        /// or showing the column from the grid feeds back into the filter's ViewProgressNotes flag.
        /// </summary>
        private DUGMetaDataElement _noteMetaData;

        internal UltraToolbarsManager ProgressNotesToolbarsManager;
        private Panel ProgressNotes_Fill_Panel;
        private UltraToolbarsDockArea _ProgressNotes_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _ProgressNotes_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _ProgressNotes_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _ProgressNotes_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// The grid is also exposed through DUG. Its SelectionDrag, RowDoubleClick,
        /// SelectionChanged and MouseUp events are all routed into this control.
        /// </summary>
        internal Rallato.Controls.RallatoUltraGrid.RallatoUltraGrid rallatoUltraGrid1;
        private ImageList imageList1;
        private IContainer components;

        /// <summary>
        /// Raised by AfterSelectionChanged after the row-action buttons are updated, with the
        /// grid's own sender and arguments passed through unchanged.
        /// </summary>
        [Editor(typeof(AfterSelectChangeEventHandler), typeof(UITypeEditor))]
        public event AfterSelectChangeEventHandler SelectionChanged;

        public delegate void ShowReferralState(bool visible, ProgressNotes sender);

        /// <summary>
        /// Raised by ReloadReferrals on every reload. Because GenerateDisplayCollection calls
        /// ReloadReferrals, listeners receive it on every grid rebuild, with true while referrals
        /// are shown or have just been dropped.
        /// </summary>
        public event ShowReferralState ShowReferralStateChanged;

        [Editor(typeof(MouseEventHandler), typeof(UITypeEditor))]
        public MouseEventHandler MouseDown;

        [Editor(typeof(CancelEventHandler), typeof(UITypeEditor))]
        public CancelEventHandler SelectionDrag;

        public delegate void CheckForTPProcedure(bool visible, ProgressNotes sender);

        /// <summary>
        /// Raised with true after a successful complete, after every DeleteProcedures call, and
        /// after a procedure edit dialog that was not cancelled. Listeners can use it to refresh
        /// treatment-plan views that depend on these items.
        /// </summary>
        public event CheckForTPProcedure CheckForTPProcedureChanged;

        /// <summary>
        /// Initialize the voice functionality based on whether VoicePro is installed on this system.
        /// </summary>
        public void InitializeVoice()
        {
            // The voice helper is created only when the provider reports it is initialized.
            // Otherwise pnVoice stays null.
            IVoiceProvider vp = VoiceDynLoad.vp;
            if (vp.VoiceIsInitialized())
            {
                pnVoice = new ProgressNotesVoice();
                pnVoice.InjectVoiceSend(vp);
                pnVoice.InjectProgressNotesForm(this);
            }
        }

        /// <summary>
        /// Used to sort the amount column.
        /// </summary>
        private class SortAmountComparer : IComparer
        {
            internal SortAmountComparer()
            {
            }

            /// <summary>
            /// The grid hands this comparer cells of the Amount column, so both arguments are cast
            /// to UltraGridCell. Any other argument type throws InvalidCastException.
            /// </summary>
            int IComparer.Compare(
              Object x,
               Object y)
            {
                Console.Error.WriteLine("About to Compare: " + x + "to" + y);
                UltraGridCell cell1 = (UltraGridCell)x;
                UltraGridCell cell2 = (UltraGridCell)y;

                // A null or empty cell sorts as 0. Text is parsed with the current culture, and
                // non-numeric text throws FormatException. For example, "12.50" against ""
                // compares 12.50 to 0 and returns 1.
                decimal result1 = (cell1.Value != null && cell1.Value.ToString().Length > 0) ? decimal.Parse(cell1.Value.ToString()) : 0;
                decimal result2 = (cell2.Value != null && cell2.Value.ToString().Length > 0) ? decimal.Parse(cell2.Value.ToString()) : 0;

                // Returns the sign of the comparison as decimal.Compare does. For cell values 3
                // and 10.25 it returns -1, and two empty cells compare as 0 and 0 and return 0.
                return decimal.Compare(result1, result2);
            }
        }

        /// <summary>
        /// Timing starts before InitializeComponent and stops after the tool setup, so the trace
        /// covers the whole construction, designer layout included.
        /// </summary>
        public ProgressNotes()
        {
            RallatoTracer.StartTimer("ProgressNotes-Creation");

            // This call is required by the Win Form Designer.
            this.InitializeComponent();
            // The forwarding handler is attached before OnSelectionDrag, so it runs first.
            this.rallatoUltraGrid1.SelectionDrag += this.RallatoUltraGrid1_SelectionDrag;
            // A double-click on a row opens that item's editor through EditProgressItem, which is
            // the same path the Enter key takes in ProcessCmdKey.
            this.rallatoUltraGrid1.RowDoubleClick += this.RallatoUltraGrid1_DoubleClickRow;


            // A change to the chart appearance settings reaches ChartAppearance_AppearanceChanged.
            // That handler either refreshes each row's display members or recolors every row,
            // depending on the flags in the change.
            ChartAppearance.AppearanceChanged += this.ChartAppearance_AppearanceChanged;

            this.rallatoUltraGrid1.SelectionDrag += this.OnSelectionDrag;
            // On each selection change the row-action buttons are re-enabled or disabled first,
            // and the SelectionChanged event is then forwarded to outside listeners.
            this.rallatoUltraGrid1.SelectionChanged += this.AfterSelectionChanged;

            // The referral tool is always hidden and disabled at creation.
            this.ProgressNotesToolbarsManager.Tools[SET_REFERRAL].SharedProps.Visible = false;
            this.ProgressNotesToolbarsManager.Tools[SET_REFERRAL].SharedProps.Enabled = false;

            // The diagnostic tool exists only for Canadian practices.
            if (RallatoSysCache.Practice.BusinessRegion != EBusinessRuleRegion.Canada)
            {
                this.ProgressNotesToolbarsManager.Tools[SET_DIAGNOSTIC].SharedProps.Visible = false;
                this.ProgressNotesToolbarsManager.Tools[SET_DIAGNOSTIC].SharedProps.Enabled = false;
            }

            RallatoTracer.StopTimer("Time spent creating ProgressNotes");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the toolbars manager and the image list created in
            // InitializeComponent, so both are disposed here. The base call then disposes the
            // child controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Null before a patient is set and again after the patient is cleared. The setter is
        /// private, so only SelectedPatient replaces the filter. Members that read Filter without a
        /// null check, such as the toolbar toggles, SetDateRange and GetSaveSettings, need a
        /// patient first.
        /// </summary>
        public ProgressFilter Filter
        {
            get;
            private set;
        }

        /// <summary>The provider clinical notes opened from the list are edited for; null for none.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Provider UseProvider { get; set; }

        public EProgressFlavor Flavor
        {
            get { return this._flavor; }
            set
            {
                // Runs only on a real change. Because the field starts as Ledger, setting Ledger
                // first leaves the toolbar as the designer and constructor left it.
                if (this._flavor != value)
                {
                    // Chart and Ledger show the filter toggles together with Invalidate and Print.
                    // The two planner flavors hide all of these and the diagnostic tool as well.
                    switch (value)
                    {
                        case EProgressFlavor.Chart:
                        case EProgressFlavor.Ledger:
                        {
                            this.ShowFilterButtons(true);
                            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[INVALIDATE].SharedProps.Visible = true;
                            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[INVALIDATE].SharedProps.Enabled = true;
                            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[PRINT_ITEMS].SharedProps.Visible = true;
                            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[PRINT_ITEMS].SharedProps.Enabled = true;
                            // The diagnostic tool is shown only for Canadian practices. Elsewhere
                            // it stays hidden from the constructor.
                            if (RallatoSysCache.Practice.BusinessRegion == EBusinessRuleRegion.Canada)
                            {
                                this.ProgressNotesToolbarsManager.Toolbars[0].Tools[SET_DIAGNOSTIC].SharedProps.Enabled = true;
                                this.ProgressNotesToolbarsManager.Toolbars[0].Tools[SET_DIAGNOSTIC].SharedProps.Visible = true;
                            }
                            break;
                        }

                        case EProgressFlavor.TxPlanner:
                        case EProgressFlavor.TxPresenter:
                        {
                            this.ShowFilterButtons(false);
                            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[INVALIDATE].SharedProps.Visible = false;
                            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[INVALIDATE].SharedProps.Enabled = false;
                            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[PRINT_ITEMS].SharedProps.Visible = false;
                            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[PRINT_ITEMS].SharedProps.Enabled = false;
                            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[SET_DIAGNOSTIC].SharedProps.Enabled = false;
                            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[SET_DIAGNOSTIC].SharedProps.Visible = false;
                            break;
                        }
                    }

                    // The new flavor is stored before SetFilterStateByFlavor runs, because that
                    // method reads _flavor to choose the filter state it applies.
                    this._flavor = value;
                    this.SetFilterStateByFlavor();
                }
            }
        }

        public Patient SelectedPatient
        {
            get { return this._selectedPatient; }
            set
            {
                // Patients are compared by reference. Assigning the same instance again keeps the
                // existing filter together with its toggles, dates and limits.
                if (this._selectedPatient != value)
                {
                    // Clearing the patient drops the filter. Every other change builds a new
                    // filter over the new patient's items and subscribes to it; the patient is
                    // set first, since the filter's events build the rows for it.
                    this._selectedPatient = value;
                    if (value == null)
                    {
                        this.Filter = null;
                    }
                    else
                    {
                        this.Filter = new ProgressFilter(value.Progress.Items);
                        this.Filter.FilterModifiedEvent += this.FilterModifiedEvent;
                        // The flavor's default toggles are applied to the new filter, and the
                        // buttons are then synced to them.
                        this.SetFilterStateByFlavor();
                    }
                }
            }
        }

        /// <summary>
        /// Passes the row filter straight to the grid. It does not change Filter or any of the
        /// toggle buttons.
        /// </summary>
        public void SetDisplayRowFilter(DisplayRowFilter filter)
        {
            this.rallatoUltraGrid1.SetDisplayRowFilter(filter);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            get { return this.rallatoUltraGrid1.DataSource; }
            set
            {
                // Assigning a data source can replace the grid's column metadata. The previous
                // metadata is put back so the user's column layout survives, and the default sort
                // is then reapplied.
                DUGMetaData previousMetaData = this.rallatoUltraGrid1.ColumnMetaData;
                // The assignment may replace ColumnMetaData, which is why the previous value was
                // captured on the line above before binding.
                this.rallatoUltraGrid1.DataSource = value;
                // Recolors the rows of the new source by each item's status, so the colors follow
                // the current appearance settings.
                this.SetLineColors();

                if (this.rallatoUltraGrid1.DataSource != null)
                {
                    // A source without an Amount column makes the indexer throw. The exception is
                    // swallowed so such sources still bind.
                    try
                    {
                        this.rallatoUltraGrid1.DisplayLayout.Bands[0].Columns["Amount"].SortComparer = new SortAmountComparer();
                    }
                    catch (System.Exception)
                    {
                    }
                }

                if (previousMetaData != this.rallatoUltraGrid1.ColumnMetaData)
                {
                    this.rallatoUltraGrid1.ColumnMetaData = previousMetaData;
                    this.DefaultSort();
                }

                // The Note column element is hooked only once, the first time metadata with that
                // alias is seen.
                if (this._noteMetaData == null && this.rallatoUltraGrid1.ColumnMetaData != null)
                {
                    foreach (DUGMetaDataElement element in this.rallatoUltraGrid1.ColumnMetaData)
                    {
                        if (element.ColumnAlias == NOTE_COLUMN)
                        {
                            this._noteMetaData = element;
                            this._noteMetaData.MetaDataChangedHandler += this.Note_MetaDataChangedHandler;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives callers the underlying grid itself. Changes made through it bypass the button and
        /// filter syncing this control performs.
        /// </summary>
        public Rallato.Controls.RallatoUltraGrid.RallatoUltraGrid DUG
        {
            get { return this.rallatoUltraGrid1; }
        }

        /// <summary>
        /// Never returns null. An empty selection shows a message unless the caller turns that off,
        /// and every selected object must be an IProgressItemContainer or the cast throws.
        /// </summary>
        public List<IProgressItemContainer> GetTheSelectedProcedures(bool notifyIfNoItemsSelected = true)
        {
            List<IProgressItemContainer> selectedProcedures = new List<IProgressItemContainer>();
            foreach (object item in this.rallatoUltraGrid1.SelectedItems)
            {
                selectedProcedures.Add((IProgressItemContainer)item);
            }

            if (selectedProcedures.Count == 0)
            {
                if (notifyIfNoItemsSelected)
                {
                    RallatoMessageBox.Show("You must select a procedure first", PELNERO_DENTAL_SYSTEMS);
                }
            }

            return selectedProcedures;
        }

        /// <summary>
        /// Builds the designer layout: a single main toolbar named PNToolbar, the two popup menus
        /// gridPopupMenu and GridPopupItems, and the grid inside a fill panel with four dock areas.
        /// Each toolbar button refers by key to a tool registered in the manager's Tools
        /// collection. ToolClick and the visibility code index tools by these keys, so a key
        /// renamed here must also be renamed in the constants.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            UltraToolbar ultraToolbar1 = new UltraToolbar("PNToolbar");
            ButtonTool buttonTool1 = new ButtonTool(SET_COMPLETE);
            ButtonTool buttonTool2 = new ButtonTool(DELETE_SELECTION);
            ButtonTool buttonTool3 = new ButtonTool(INVALIDATE);
            ButtonTool buttonTool4 = new ButtonTool(PRINT_ITEMS);
            ButtonTool buttonTool5 = new ButtonTool(SET_PROVIDER);
            ButtonTool buttonTool6 = new ButtonTool(SET_REFERRAL);
            ButtonTool buttonTool7 = new ButtonTool(SET_DIAGNOSTIC);
            ButtonTool buttonTool8 = new ButtonTool(DEFAULT_SORT);
            StateButtonTool stateButtonTool1 = new StateButtonTool(VIEW_TXPLAN_PROC, "");
            StateButtonTool stateButtonTool2 = new StateButtonTool(VIEW_COMPLT_PROC, "");
            StateButtonTool stateButtonTool3 = new StateButtonTool(VIEW_EXIST_PROC, "");
            StateButtonTool stateButtonTool4 = new StateButtonTool(VIEW_CONDITIONS, "");
            StateButtonTool stateButtonTool5 = new StateButtonTool(VIEW_EXAMS, "");
            StateButtonTool stateButtonTool6 = new StateButtonTool(VIEW_REFERRALS, "");
            StateButtonTool stateButtonTool7 = new StateButtonTool(VIEW_CLINICAL_N, "");
            StateButtonTool stateButtonTool8 = new StateButtonTool(VIEW_NOTES, "");
            ButtonTool buttonTool9 = new ButtonTool(SET_COMPLETE);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressNotes));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool10 = new ButtonTool(DELETE_SELECTION);
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool11 = new ButtonTool(INVALIDATE);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool12 = new ButtonTool(PRINT_ITEMS);
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            PopupMenuTool popupMenuTool1 = new PopupMenuTool("gridPopupMenu");
            ButtonTool buttonTool13 = new ButtonTool(SET_PROVIDER);
            ButtonTool buttonTool14 = new ButtonTool(DELETE_SELECTION);
            ButtonTool buttonTool15 = new ButtonTool(INVALIDATE);
            ButtonTool buttonTool16 = new ButtonTool(SET_COMPLETE);
            ButtonTool buttonTool17 = new ButtonTool(SET_REFERRAL);
            ButtonTool buttonTool18 = new ButtonTool(SET_PROVIDER);
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool19 = new ButtonTool(SET_REFERRAL);
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool20 = new ButtonTool("ViewTxPlanProcs");
            StateButtonTool stateButtonTool9 = new StateButtonTool(VIEW_COMPLT_PROC, "");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            StateButtonTool stateButtonTool10 = new StateButtonTool(VIEW_EXIST_PROC, "");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            StateButtonTool stateButtonTool11 = new StateButtonTool(VIEW_CONDITIONS, "");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            StateButtonTool stateButtonTool12 = new StateButtonTool(VIEW_TXPLAN_PROC, "");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            StateButtonTool stateButtonTool13 = new StateButtonTool(VIEW_EXAMS, "");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            StateButtonTool stateButtonTool14 = new StateButtonTool(VIEW_CLINICAL_N, "");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            StateButtonTool stateButtonTool15 = new StateButtonTool(VIEW_NOTES, "");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            StateButtonTool stateButtonTool16 = new StateButtonTool(VIEW_REFERRALS, "");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            PopupMenuTool popupMenuTool2 = new PopupMenuTool("GridPopupItems");
            ButtonTool buttonTool21 = new ButtonTool(SET_PROVIDER);
            ButtonTool buttonTool22 = new ButtonTool(DELETE_SELECTION);
            ButtonTool buttonTool23 = new ButtonTool(INVALIDATE);
            ButtonTool buttonTool24 = new ButtonTool(SET_COMPLETE);
            ButtonTool buttonTool25 = new ButtonTool(SET_DIAGNOSTIC);
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            ButtonTool buttonTool26 = new ButtonTool(DEFAULT_SORT);
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            this.ProgressNotes_Fill_Panel = new Panel();
            this.rallatoUltraGrid1 = new Rallato.Controls.RallatoUltraGrid.RallatoUltraGrid();
            this._ProgressNotes_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
            this.ProgressNotesToolbarsManager = new UltraToolbarsManager(this.components);
            this._ProgressNotes_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
            this._ProgressNotes_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            this._ProgressNotes_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            this.imageList1 = new ImageList(this.components);
            this.ProgressNotes_Fill_Panel.SuspendLayout();
            ((ISupportInitialize)this.ProgressNotesToolbarsManager).BeginInit();
            this.SuspendLayout();
            //
            // ProgressNotes_Fill_Panel
            //
            this.ProgressNotes_Fill_Panel.Controls.Add(this.rallatoUltraGrid1);
            this.ProgressNotes_Fill_Panel.Cursor = Cursors.Default;
            this.ProgressNotes_Fill_Panel.Dock = DockStyle.Fill;
            this.ProgressNotes_Fill_Panel.Location = new Point(0, 55);
            this.ProgressNotes_Fill_Panel.Name = "ProgressNotes_Fill_Panel";
            this.ProgressNotes_Fill_Panel.Size = new Size(658, 194);
            this.ProgressNotes_Fill_Panel.TabIndex = 0;
            //
            // rallatoUltraGrid1
            //
            this.rallatoUltraGrid1.ActiveRow = null;
            this.rallatoUltraGrid1.AllowDelete = false;
            this.rallatoUltraGrid1.AllowNew = AllowAddNew.No;
            this.rallatoUltraGrid1.AllowUpdate = false;
            this.rallatoUltraGrid1.CellClickAction = CellClickAction.RowSelect;
            this.rallatoUltraGrid1.ColumnMetaData = null;
            this.rallatoUltraGrid1.DataSource = null;
            this.rallatoUltraGrid1.Dock = DockStyle.Fill;
            this.rallatoUltraGrid1.Location = new Point(0, 0);
            this.rallatoUltraGrid1.Name = "rallatoUltraGrid1";
            this.rallatoUltraGrid1.NonEditable = true;
            this.rallatoUltraGrid1.SelectedItem = null;
            this.rallatoUltraGrid1.SelectedItems = new object[0];
            this.rallatoUltraGrid1.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.rallatoUltraGrid1.ShowRowSelector = true;
            this.rallatoUltraGrid1.Size = new Size(658, 194);
            this.rallatoUltraGrid1.TabIndex = 0;
            this.rallatoUltraGrid1.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.rallatoUltraGrid1.MouseUp += this.RallatoUltraGrid1_MouseUp;
            //
            // _ProgressNotes_Toolbars_Dock_Area_Left
            //
            this._ProgressNotes_Toolbars_Dock_Area_Left.AccessibleRole = AccessibleRole.Grouping;
            this._ProgressNotes_Toolbars_Dock_Area_Left.BackColor = Color.FromArgb(158, 190, 245);
            this._ProgressNotes_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
            this._ProgressNotes_Toolbars_Dock_Area_Left.ForeColor = SystemColors.ControlText;
            this._ProgressNotes_Toolbars_Dock_Area_Left.Location = new Point(0, 55);
            this._ProgressNotes_Toolbars_Dock_Area_Left.Name = "_ProgressNotes_Toolbars_Dock_Area_Left";
            this._ProgressNotes_Toolbars_Dock_Area_Left.Size = new Size(0, 194);
            this._ProgressNotes_Toolbars_Dock_Area_Left.ToolbarsManager = this.ProgressNotesToolbarsManager;
            //
            // ProgressNotesToolbarsManager
            //
            this.ProgressNotesToolbarsManager.DesignerFlags = 1;
            this.ProgressNotesToolbarsManager.DockWithinContainer = this;
            this.ProgressNotesToolbarsManager.ImageSizeSmall = new Size(22, 22);
            this.ProgressNotesToolbarsManager.RuntimeCustomizationOptions = RuntimeCustomizationOptions.None;
            this.ProgressNotesToolbarsManager.ShowFullMenusDelay = 500;
            this.ProgressNotesToolbarsManager.ShowQuickCustomizeButton = false;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.IsMainMenuBar = true;
            buttonTool5.InstanceProps.IsFirstInGroup = true;
            buttonTool8.InstanceProps.IsFirstInGroup = true;
            stateButtonTool1.InstanceProps.IsFirstInGroup = true;
            ultraToolbar1.NonInheritedTools.AddRange(new ToolBase[]
            {
                buttonTool1,
                buttonTool2,
                buttonTool3,
                buttonTool4,
                buttonTool5,
                buttonTool6,
                buttonTool7,
                buttonTool8,
                stateButtonTool1,
                stateButtonTool2,
                stateButtonTool3,
                stateButtonTool4,
                stateButtonTool5,
                stateButtonTool6,
                stateButtonTool7,
                stateButtonTool8
            });
            ultraToolbar1.Settings.AllowCustomize = DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockBottom = DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockLeft = DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockRight = DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockTop = DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowFloating = DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = DefaultableBoolean.False;
            ultraToolbar1.Settings.GrabHandleStyle = GrabHandleStyle.NoGlyph;
            ultraToolbar1.ShowInToolbarList = false;
            ultraToolbar1.Text = "PNToolbar";
            this.ProgressNotesToolbarsManager.Toolbars.AddRange(new UltraToolbar[] { ultraToolbar1 });
            this.ProgressNotesToolbarsManager.ToolbarSettings.AllowCustomize = DefaultableBoolean.False;
            this.ProgressNotesToolbarsManager.ToolbarSettings.AllowDockBottom = DefaultableBoolean.False;
            this.ProgressNotesToolbarsManager.ToolbarSettings.AllowDockLeft = DefaultableBoolean.False;
            this.ProgressNotesToolbarsManager.ToolbarSettings.AllowDockRight = DefaultableBoolean.False;
            this.ProgressNotesToolbarsManager.ToolbarSettings.AllowDockTop = DefaultableBoolean.False;
            this.ProgressNotesToolbarsManager.ToolbarSettings.AllowFloating = DefaultableBoolean.False;
            this.ProgressNotesToolbarsManager.ToolbarSettings.AllowHiding = DefaultableBoolean.False;
            this.ProgressNotesToolbarsManager.ToolbarSettings.GrabHandleStyle = GrabHandleStyle.NoGlyph;
            appearance1.Image = resources.GetObject("appearance1.Image");
            buttonTool9.SharedProps.AppearancesLarge.Appearance = appearance1;
            appearance2.Image = resources.GetObject("appearance2.Image");
            buttonTool9.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool9.SharedProps.Caption = "Set &Complete";
            buttonTool9.SharedProps.Category = "PNotes";
            appearance3.Image = resources.GetObject("appearance3.Image");
            buttonTool10.SharedProps.AppearancesLarge.Appearance = appearance3;
            appearance4.Image = resources.GetObject("appearance4.Image");
            buttonTool10.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool10.SharedProps.Caption = "&Delete";
            buttonTool10.SharedProps.Category = "PNotes";
            appearance5.Image = resources.GetObject("appearance5.Image");
            buttonTool11.SharedProps.AppearancesLarge.Appearance = appearance5;
            appearance6.Image = resources.GetObject("appearance6.Image");
            buttonTool11.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool11.SharedProps.Caption = "&Invalidate";
            buttonTool11.SharedProps.Category = "PNotes";
            appearance7.Image = resources.GetObject("appearance7.Image");
            buttonTool12.SharedProps.AppearancesLarge.Appearance = appearance7;
            appearance8.Image = resources.GetObject("appearance8.Image");
            buttonTool12.SharedProps.AppearancesSmall.Appearance = appearance8;
            buttonTool12.SharedProps.Caption = "Print Patient Chart";
            buttonTool12.SharedProps.Category = "PNotes";
            popupMenuTool1.SharedProps.Caption = "gridPopupMenu";
            popupMenuTool1.Tools.AddRange(new ToolBase[]
            {
                buttonTool13,
                buttonTool14,
                buttonTool15,
                buttonTool16,
                buttonTool17
            });
            appearance9.Image = resources.GetObject("appearance9.Image");
            buttonTool18.SharedProps.AppearancesLarge.Appearance = appearance9;
            appearance10.Image = resources.GetObject("appearance10.Image");
            buttonTool18.SharedProps.AppearancesSmall.Appearance = appearance10;
            buttonTool18.SharedProps.Caption = "Change Provider for &Selected Procedures";
            buttonTool18.SharedProps.Category = "PNotes";
            appearance11.Image = resources.GetObject("appearance11.Image");
            buttonTool19.SharedProps.AppearancesLarge.Appearance = appearance11;
            appearance12.Image = resources.GetObject("appearance12.Image");
            buttonTool19.SharedProps.AppearancesSmall.Appearance = appearance12;
            buttonTool19.SharedProps.Caption = "Change Related Referral for Selected Procedures";
            buttonTool19.SharedProps.Category = "PNotes";
            buttonTool20.SharedProps.Caption = "View Tx Plan Procedures";
            buttonTool20.SharedProps.Category = "Filter";
            appearance13.Image = resources.GetObject("appearance13.Image");
            stateButtonTool9.SharedProps.AppearancesLarge.Appearance = appearance13;
            appearance14.Image = resources.GetObject("appearance14.Image");
            stateButtonTool9.SharedProps.AppearancesSmall.Appearance = appearance14;
            stateButtonTool9.SharedProps.Caption = "Completed";
            stateButtonTool9.SharedProps.Category = "Filter";
            stateButtonTool9.SharedProps.ToolTipText = "Completed Work";
            appearance15.Image = resources.GetObject("appearance15.Image");
            stateButtonTool10.SharedProps.AppearancesLarge.Appearance = appearance15;
            appearance16.Image = resources.GetObject("appearance16.Image");
            stateButtonTool10.SharedProps.AppearancesSmall.Appearance = appearance16;
            stateButtonTool10.SharedProps.Caption = "Existing";
            stateButtonTool10.SharedProps.Category = "Filter";
            stateButtonTool10.SharedProps.ToolTipText = "Existing Work";
            appearance17.Image = resources.GetObject("appearance17.Image");
            stateButtonTool11.SharedProps.AppearancesLarge.Appearance = appearance17;
            appearance18.Image = resources.GetObject("appearance18.Image");
            stateButtonTool11.SharedProps.AppearancesSmall.Appearance = appearance18;
            stateButtonTool11.SharedProps.Caption = "Conditions";
            stateButtonTool11.SharedProps.Category = "Filter";
            appearance19.Image = resources.GetObject("appearance19.Image");
            stateButtonTool12.SharedProps.AppearancesLarge.Appearance = appearance19;
            appearance20.Image = resources.GetObject("appearance20.Image");
            stateButtonTool12.SharedProps.AppearancesSmall.Appearance = appearance20;
            stateButtonTool12.SharedProps.Caption = "Treatment Plan";
            stateButtonTool12.SharedProps.Category = "Filter";
            appearance21.Image = resources.GetObject("appearance21.Image");
            stateButtonTool13.SharedProps.AppearancesLarge.Appearance = appearance21;
            appearance22.Image = resources.GetObject("appearance22.Image");
            stateButtonTool13.SharedProps.AppearancesSmall.Appearance = appearance22;
            stateButtonTool13.SharedProps.Caption = VIEW_EXAMS;
            stateButtonTool13.SharedProps.Category = "PNotes";
            appearance23.Image = resources.GetObject("appearance23.Image");
            stateButtonTool14.SharedProps.AppearancesLarge.Appearance = appearance23;
            appearance24.Image = resources.GetObject("appearance24.Image");
            stateButtonTool14.SharedProps.AppearancesSmall.Appearance = appearance24;
            stateButtonTool14.SharedProps.Caption = "Clinical Notes";
            stateButtonTool14.SharedProps.Category = "PNotes";
            appearance25.Image = resources.GetObject("appearance25.Image");
            stateButtonTool15.SharedProps.AppearancesLarge.Appearance = appearance25;
            appearance26.Image = resources.GetObject("appearance26.Image");
            stateButtonTool15.SharedProps.AppearancesSmall.Appearance = appearance26;
            stateButtonTool15.SharedProps.Caption = "Expand Notes";
            stateButtonTool15.SharedProps.Category = "Filter";
            appearance27.Image = resources.GetObject("appearance27.Image");
            stateButtonTool16.SharedProps.AppearancesLarge.Appearance = appearance27;
            appearance28.Image = resources.GetObject("appearance28.Image");
            stateButtonTool16.SharedProps.AppearancesSmall.Appearance = appearance28;
            stateButtonTool16.SharedProps.Caption = "Referrals";
            stateButtonTool16.SharedProps.Category = "Filter";
            popupMenuTool2.SharedProps.Caption = "GridPopupItems";
            popupMenuTool2.Tools.AddRange(new ToolBase[]
            {
                buttonTool21,
                buttonTool22,
                buttonTool23,
                buttonTool24
            });
            appearance29.Image = resources.GetObject("appearance29.Image");
            buttonTool25.SharedProps.AppearancesLarge.Appearance = appearance29;
            appearance30.Image = resources.GetObject("appearance30.Image");
            buttonTool25.SharedProps.AppearancesSmall.Appearance = appearance30;
            buttonTool25.SharedProps.Caption = "Attach Dental Diagnostics to Selected Procedures";
            appearance42.Image = resources.GetObject("appearance42.Image");
            buttonTool26.SharedProps.AppearancesLarge.Appearance = appearance42;
            appearance41.Image = resources.GetObject("appearance41.Image");
            buttonTool26.SharedProps.AppearancesSmall.Appearance = appearance41;
            buttonTool26.SharedProps.Caption = "Default Sort";
            this.ProgressNotesToolbarsManager.Tools.AddRange(new ToolBase[]
            {
                buttonTool9,
                buttonTool10,
                buttonTool11,
                buttonTool12,
                popupMenuTool1,
                buttonTool18,
                buttonTool19,
                buttonTool20,
                stateButtonTool9,
                stateButtonTool10,
                stateButtonTool11,
                stateButtonTool12,
                stateButtonTool13,
                stateButtonTool14,
                stateButtonTool15,
                stateButtonTool16,
                popupMenuTool2,
                buttonTool25,
                buttonTool26
            });
            this.ProgressNotesToolbarsManager.ToolClick += this.ProgressNotesToolbarsManager_ToolClick;
            //
            // _ProgressNotes_Toolbars_Dock_Area_Right
            //
            this._ProgressNotes_Toolbars_Dock_Area_Right.AccessibleRole = AccessibleRole.Grouping;
            this._ProgressNotes_Toolbars_Dock_Area_Right.BackColor = Color.FromArgb(158, 190, 245);
            this._ProgressNotes_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
            this._ProgressNotes_Toolbars_Dock_Area_Right.ForeColor = SystemColors.ControlText;
            this._ProgressNotes_Toolbars_Dock_Area_Right.Location = new Point(658, 55);
            this._ProgressNotes_Toolbars_Dock_Area_Right.Name = "_ProgressNotes_Toolbars_Dock_Area_Right";
            this._ProgressNotes_Toolbars_Dock_Area_Right.Size = new Size(0, 194);
            this._ProgressNotes_Toolbars_Dock_Area_Right.ToolbarsManager = this.ProgressNotesToolbarsManager;
            //
            // _ProgressNotes_Toolbars_Dock_Area_Top
            //
            this._ProgressNotes_Toolbars_Dock_Area_Top.AccessibleRole = AccessibleRole.Grouping;
            this._ProgressNotes_Toolbars_Dock_Area_Top.BackColor = Color.FromArgb(158, 190, 245);
            this._ProgressNotes_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
            this._ProgressNotes_Toolbars_Dock_Area_Top.ForeColor = SystemColors.ControlText;
            this._ProgressNotes_Toolbars_Dock_Area_Top.Location = new Point(0, 0);
            this._ProgressNotes_Toolbars_Dock_Area_Top.Name = "_ProgressNotes_Toolbars_Dock_Area_Top";
            this._ProgressNotes_Toolbars_Dock_Area_Top.Size = new Size(658, 55);
            this._ProgressNotes_Toolbars_Dock_Area_Top.ToolbarsManager = this.ProgressNotesToolbarsManager;
            //
            // _ProgressNotes_Toolbars_Dock_Area_Bottom
            //
            this._ProgressNotes_Toolbars_Dock_Area_Bottom.AccessibleRole = AccessibleRole.Grouping;
            this._ProgressNotes_Toolbars_Dock_Area_Bottom.BackColor = Color.FromArgb(158, 190, 245);
            this._ProgressNotes_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
            this._ProgressNotes_Toolbars_Dock_Area_Bottom.ForeColor = SystemColors.ControlText;
            this._ProgressNotes_Toolbars_Dock_Area_Bottom.Location = new Point(0, 249);
            this._ProgressNotes_Toolbars_Dock_Area_Bottom.Name = "_ProgressNotes_Toolbars_Dock_Area_Bottom";
            this._ProgressNotes_Toolbars_Dock_Area_Bottom.Size = new Size(658, 0);
            this._ProgressNotes_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ProgressNotesToolbarsManager;
            //
            // imageList1
            //
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            //
            // ProgressNotes
            //
            this.Controls.Add(this.ProgressNotes_Fill_Panel);
            this.Controls.Add(this._ProgressNotes_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ProgressNotes_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ProgressNotes_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._ProgressNotes_Toolbars_Dock_Area_Bottom);
            this.Name = "ProgressNotes";
            this.Size = new Size(658, 249);
            this.ProgressNotes_Fill_Panel.ResumeLayout(false);
            ((ISupportInitialize)this.ProgressNotesToolbarsManager).EndInit();
            this.ResumeLayout(false);
            ToolStripPendoHelper.InitToolbarManager(this.ProgressNotesToolbarsManager);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Reads the key from WParam, not keyData, so modifiers are ignored: Shift+Delete also
            // deletes. Returning false leaves the key unhandled.
            switch ((Keys)msg.WParam)
            {
                // Enter opens the active row's editor, the same as a double-click. With no active
                // row, for example right after ClearSelections, it does nothing.
                case Keys.Return:
                    if (this.rallatoUltraGrid1.ActiveRow != null)
                    {
                        this.EditProgressItem(
                            ((ProgressNotesDisplayItem)this.rallatoUltraGrid1.ActiveRow.ListObject).ContainerClass);
                    }
                    return false;
                case Keys.Back:
                case Keys.Delete:
                    // Asks for the selection only when rows are visible. An empty selection then
                    // shows the "select a procedure" message.
                    if (this.rallatoUltraGrid1.VisibleRowCount > 0)
                    {
                        List<IProgressItemContainer> procedures = this.GetTheSelectedProcedures();
                        // DeleteProcedures asks for a single confirmation before the first
                        // procedure is deleted, so the Delete and Backspace keys cannot remove
                        // items without that prompt.
                        this.DeleteProcedures(procedures);
                    }
                    return false;
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        /// <summary>
        /// Only visibility changes here. The buttons' checked states stay as ResyncButtonState last
        /// set them, and the Referrals toggle is included among the eight buttons.
        /// </summary>
        private void ShowFilterButtons(bool makeVisible)
        {
            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[VIEW_TXPLAN_PROC].SharedProps.Visible = makeVisible;
            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[VIEW_COMPLT_PROC].SharedProps.Visible = makeVisible;
            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[VIEW_EXIST_PROC].SharedProps.Visible = makeVisible;
            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[VIEW_CONDITIONS].SharedProps.Visible = makeVisible;
            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[VIEW_NOTES].SharedProps.Visible = makeVisible;
            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[VIEW_REFERRALS].SharedProps.Visible = makeVisible;
            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[VIEW_CLINICAL_N].SharedProps.Visible = makeVisible;
            this.ProgressNotesToolbarsManager.Toolbars[0].Tools[VIEW_EXAMS].SharedProps.Visible = makeVisible;
        }

        /// <summary>
        /// Does nothing before a patient is set. This lets the Flavor setter run first, with
        /// SelectedPatient applying the flavor's state once the filter exists.
        /// </summary>
        private void SetFilterStateByFlavor()
        {
            if (this.Filter != null)
            {
                switch (this._flavor)
                {
                    case EProgressFlavor.Chart:
                    case EProgressFlavor.Ledger:
                        // Chart and Ledger share the filter's default chart state.
                        this.Filter.SetToDefaultChartPNState();
                        break;

                    case EProgressFlavor.TxPlanner:
                    case EProgressFlavor.TxPresenter:
                        // Events are suspended only around ClearFilter so that each field it
                        // clears does not fire. The treatment-plan assignment after it is made
                        // with events back on.
                        this.Filter.SuspendEventFire = true;
                        this.Filter.ClearFilter();
                        this.Filter.SuspendEventFire = false;
                        this.Filter.ViewTreatementPlan = true;
                        break;
                }
                // The buttons are resynced for both flavors, because either path changes the
                // filter's flags without any button being clicked.
                this.ResyncButtonState();
            }
        }

        /// <summary>
        /// Requires a non-null Filter. Callers reach it only through SetFilterStateByFlavor or
        /// FilterModifiedEvent, and both of those run only while a filter exists.
        /// </summary>
        private void ResyncButtonState()
        {
            // ToolClick is detached while the checked states are set, so setting them cannot flow
            // back through the click handler into the Filter. The referral button is not touched
            // here because its state is kept on the button, not in the Filter.
            this.ProgressNotesToolbarsManager.ToolClick -= this.ProgressNotesToolbarsManager_ToolClick;

            ((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[VIEW_TXPLAN_PROC]).InitializeChecked(
                this.Filter.ViewTreatementPlan);
            ((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[VIEW_COMPLT_PROC]).InitializeChecked(
                this.Filter.ViewCompletedWork);
            ((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[VIEW_EXIST_PROC]).InitializeChecked(
                this.Filter.ViewExistingWork);
            ((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[VIEW_CONDITIONS]).InitializeChecked(
                this.Filter.ViewConditions);
            ((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[VIEW_NOTES]).InitializeChecked(
                this.Filter.ViewProgressNotes);
            ((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[VIEW_CLINICAL_N]).InitializeChecked(
                this.Filter.ViewClinicalNotes);
            ((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[VIEW_EXAMS]).InitializeChecked(
                this.Filter.ViewExams);

            // Reattached only after every button has been set.
            this.ProgressNotesToolbarsManager.ToolClick += this.ProgressNotesToolbarsManager_ToolClick;
        }

        /// <summary>
        /// Each view case copies the clicked state button's current Checked value into the matching
        /// Filter flag, and the filter's change then flows back through FilterModifiedEvent. These
        /// cases need a Filter, so the toggles work only once a patient is set.
        /// </summary>
        private void ProgressNotesToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case VIEW_TXPLAN_PROC:
                    this.Filter.ViewTreatementPlan =
                        ((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[e.Tool.Key]).Checked;

                    break;
                case VIEW_COMPLT_PROC:
                    this.Filter.ViewCompletedWork =
                        ((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[e.Tool.Key]).Checked;

                    break;
                case VIEW_EXIST_PROC:
                    this.Filter.ViewExistingWork =
                        ((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[e.Tool.Key]).Checked;

                    break;
                case VIEW_CONDITIONS:
                    this.Filter.ViewConditions =
                        ((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[e.Tool.Key]).Checked;

                    break;
                case VIEW_NOTES:
                    this.Filter.ViewProgressNotes =
                        ((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[e.Tool.Key]).Checked;

                    break;
                case VIEW_CLINICAL_N:
                    this.Filter.ViewClinicalNotes =
                        ((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[e.Tool.Key]).Checked;

                    break;
                case VIEW_EXAMS:
                    this.Filter.ViewExams =
                        ((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[e.Tool.Key]).Checked;

                    break;
                // Referrals are not part of the Filter, so toggling them rebuilds the data source
                // directly and keeps the selection by unique id.
                case VIEW_REFERRALS:
                {
                    long[] selectedRowUniqueIdItems = this.GetCurrentlySelectedRowIdentifers();
                    this.DataSource = this.GenerateDisplayCollection(this.Filter);
                    this.SelectRowsByRowIdentifiers(selectedRowUniqueIdItems);
                    break;
                }
                case SET_COMPLETE:
                    // Each action reads the selection first. An empty selection shows the
                    // select-a-procedure message, and the action then runs on an empty list:
                    // complete returns false, delete only raises CheckForTPProcedureChanged, and
                    // invalidate returns true.
                    this.CompleteProcedures(this.GetTheSelectedProcedures());
                    break;
                case DELETE_SELECTION:
                    this.DeleteProcedures(this.GetTheSelectedProcedures());
                    break;
                case INVALIDATE:
                    // InvalidateProcedures returns false only after it has shown its own message
                    // for a date-before-condition result or an unexpected result, so this generic
                    // box appears as a second message.
                    if (!this.InvalidateProcedures(this.SelectedPatient, this.GetTheSelectedProcedures()))
                    {
                        RallatoMessageBox.Show(
                            "Unable to invalidate the procedure.",
                            PELNERO_DENTAL_SYSTEMS,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                    }
                    break;

                case PRINT_ITEMS:
                    // The toolbar's print passes no notation strokes.
                    this.Print(null);
                    break;

                case SET_PROVIDER:
                    // The provider returned by DoProvider is not used here. The click only applies
                    // the provider to the selection.
                    this.DoProvider();
                    break;
                case SET_DIAGNOSTIC:
                    this.SetDiagnosticCodesForProcedures(this.GetTheSelectedProcedures());
                    break;
                case DEFAULT_SORT:
                    this.DefaultSort();
                    break;

                case SET_REFERRAL:
                {
                    this._selectedPatient.Progress.ReferralInfo.LaunchSetRelatedDlg(this._selectedPatient.PatientId);
                    RallatoMessageBox.Show(
                        "This functionality is not currently available.",
                        PELNERO_DENTAL_SYSTEMS);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns null when the picker is cancelled or returns an empty id, and the selection is
        /// then left untouched. Otherwise the chosen provider is looked up, applied to the selected
        /// procedures and returned to the caller.
        /// </summary>
        internal Provider DoProvider()
        {
            string userId = Shared.Forms.SelectProvider.SelectProviderStaffForm.Launch(
                EUserFilter.ProvidersWithTimecardOrLab,
                false,
                null,
                false);
            if (string.IsNullOrEmpty(userId))
            {
                return null;
            }
            else
            {
                Provider provider = RallatoSysCache.Users.FindById(userId);
                // The selection is read after the picker closes. With nothing selected, the
                // select-a-procedure message therefore appears only after a provider has been
                // chosen.
                this.SetProviderForProcedures(this.GetTheSelectedProcedures(), provider.ProviderId);
                return provider;
            }
        }
        /// <summary>
        /// Clears any user sort, sorts by Date, Tooth and Code, drops the selection and scrolls to
        /// the last row.
        /// </summary>
        public void DefaultSort()
        {
            // Clearing the sorted columns first makes the three-column sort replace any user sort
            // instead of adding to it.
            this.rallatoUltraGrid1.DisplayLayout.Bands[0].SortedColumns.Clear();
            this.rallatoUltraGrid1.SortByColumns(new[] { "Date", "Tooth", "Code" }, false);
            this.ClearSelections();
            this.rallatoUltraGrid1.ScrollToLastItem();
        }

        /// <summary>
        /// Needs only the selected patient, not the Filter. UpdateProcedureRelatedButtons enables
        /// the Print button only while a valid patient is loaded.
        /// </summary>
        public void Print(byte[] notationsStrokes)
        {
            Rallato.RptArchitect.Chart.ChartBiz biz = new Rallato.RptArchitect.Chart.ChartBiz();
            biz.RunReport(this._selectedPatient, notationsStrokes);
        }

        /// <summary>
        /// The dialog edits local copies passed by reference. Both values are written back after it
        /// returns, whatever they then hold, with ToDate written before FromDate. This needs a
        /// Filter, so a patient must be set.
        /// </summary>
        public void SetDateRange()
        {
            DateTime toSet = this.Filter.ToDate;
            DateTime fromSet = this.Filter.FromDate;
            DateRangeForm.Launch(ref fromSet, ref toSet);
            this.Filter.ToDate = toSet;
            this.Filter.FromDate = fromSet;
        }

        /// <summary>
        /// Returns true when referrals were loaded or just cleared, and false only when the button
        /// is off and nothing was loaded. Listeners get the same value.
        /// </summary>
        private bool ReloadReferrals()
        {
            bool show = true;
            if (((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[VIEW_REFERRALS]).Checked)
            {
                // The referrals are queried again on every call while the button is checked, so
                // each grid rebuild reloads them for the current patient.
                this._referrals = ReferralActsRecord.LoadAllReferralForPatientByType(
                    null,
                    this._selectedPatient.PatientId,
                    EProviderReferralType.Referral);
            }
            else if (this._referrals != null)
            {
                // When the button is off but a list is still loaded, the list is dropped and true
                // is still returned. GenerateDisplayCollection then checks _referrals for null and
                // adds no referral rows.
                this._referrals = null;
            }
            else
            {
                show = false;
            }

            this.ShowReferralStateChanged?.Invoke(show, this);
            return show;
        }

        /// <summary>
        /// Copies each eligible procedure's Date into its TpDate, then completes all eligible
        /// procedures in one call. Returns true only when that call succeeds, and raises
        /// CheckForTPProcedureChanged only in that case.
        /// </summary>
        internal bool CompleteProcedures(IEnumerable<IProgressItemContainer> applyToProcedures)
        {
            List<ProcedureContainer> procedureList = new List<ProcedureContainer>();
            // Only procedure containers in a treatment-plan status (planned, scheduled or
            // plan-complete) are completed. Existing work, completed work, conditions, notes,
            // exams and referrals in the selection are dropped without a message. An item that is
            // not a ProgressNotesDisplayItem yields null and is dropped as well.
            var proceduresWithoutExisting = applyToProcedures.Where(x => (x as ProgressNotesDisplayItem)?.ContainerClass as ProcedureContainer is {ChartStatus: EChartStatus.TreatmentPln} or {ChartStatus: EChartStatus.TreatmentPlnSched} or { ChartStatus: EChartStatus.TreatmentPlnCmp });
            foreach (IProgressItemContainer item in proceduresWithoutExisting)
            {
                // if not pulling from existing tx plan we should default the tx plan date
                // to the date of the procedure, if they choose to set it to complete
                this.SaveTxPlannedProcDateToTpDate(((ProgressNotesDisplayItem)item)?.ContainerClass as ProcedureContainer);

                // Every item reaching this line passed the status filter above, so its container
                // is a ProcedureContainer and the cast holds.
                procedureList.Add((ProcedureContainer)((ProgressNotesDisplayItem)item).ContainerClass);
            }
            
            if (procedureList.Count > 0)
            {
                // All chosen procedures go to the unit of work together with the patient, after
                // TpDate has already been set on each container.
                if (ProcedureUILogicUnitOfWork.CompleteProcedures(procedureList.ToArray(), this._selectedPatient))
                {
                    this.CheckForTPProcedureChanged?.Invoke(true, this);
                    return true;
                }
            }
            // False both when no selected item was eligible and when the completion call failed.
            return false;
        }

        /// <summary>
        /// Accepts null, so the caller can pass the result of an as-cast directly. Any earlier
        /// TpDate is overwritten with the procedure's Date.
        /// </summary>
        private void SaveTxPlannedProcDateToTpDate(ProcedureContainer item)
        {
            if (item != null)
            {
                item.TpDate = item.Date;
            }
        }

        public string GetTabDelimitedTextVersion()
        {
            return this.rallatoUltraGrid1.GetTabDelimitedTextVersion();
        }

        /// <summary>
        /// Walks the selection once. It deletes eligible procedures and sets a flag for each kind
        /// of item it cannot delete, and after the loop these flags are turned into one combined
        /// message. Returns false only when some delete reported a result other than Okay, NotFound
        /// or Exception.
        /// </summary>
        internal bool DeleteProcedures(IEnumerable<IProgressItemContainer> applyToProcedures)
        {
            bool autoRecallItem = false;
            // One checker is shared by every item in the batch, and each permission is checked per
            // item as the loop reaches it.
            BatchPasswordChecker pwdChecker = new BatchPasswordChecker();
            bool noError = true;

            bool histItem = false;
            bool claimItem = false;
            bool noteItem = false;
            bool perioItem = false;
            bool refItem = false;
            bool tpItem = false;
            bool continueConfirmMsgShown = false;
            bool prePaymentPrvNotAllocPrv = false;

            // Change events on the patient's items are held back for the whole batch and released
            // once after the loop. The loop's break also passes through the release.
            this._selectedPatient.Progress.Items.SuspendEvents();

            var deletedItemsIds = new List<string>();

            foreach (IProgressItemContainer item in applyToProcedures)
            {
                // Every item must be a ProgressNotesDisplayItem, or this cast throws
                // InvalidCastException.
                ProgressNotesDisplayItem pItem = (ProgressNotesDisplayItem)item;

                // if the item is a procedure container, we'll need to check if they can delete the item ...
                if (pItem.ContainerClass is ProcedureContainer)
                {
                    ProcedureContainer pContainer = (ProcedureContainer)pItem.ContainerClass;

                    // the first time through, we'll ask them "are you sure they want to delete
                    // all these items?" ...
                    if (continueConfirmMsgShown == false)
                    {
                        if (RallatoMessageBox.Show(
                                "DELETE all selected items?",
                                PELNERO_DENTAL_SYSTEMS,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            continueConfirmMsgShown = true;
                        }
                        else
                        {
                            // Answering No ends the loop at the first procedure. Non-procedure
                            // items met before that point stay flagged and are still listed in the
                            // summary message.
                            break;
                        }
                    }

                    // History items are only flagged and never deleted.
                    if (pContainer.History)
                    {
                        histItem = true;
                    }
                    else
                    {
                        // Flagged before the claim and permission checks, so the closing note can
                        // appear even for a procedure that was not deleted. That is why the note
                        // says "may have".
                        if ((pContainer.GetProcedureCode().AutoRecall > 0)
                                && (pContainer.ChartStatus == EChartStatus.Completed)
                                && (autoRecallItem == false))
                        {
                            autoRecallItem = true;
                        }

                        // Procedures attached to a claim are flagged and skipped before any
                        // permission prompt is shown.
                        if (pContainer.IsAttachedToClaim)
                        {
                            claimItem = true;
                        }
                        else
                        {
                            // An item whose permission check fails is skipped without being
                            // reported. A status not listed here is skipped the same way.
                            switch (pContainer.ChartStatus)
                            {
                                case EChartStatus.ExistOther:
                                case EChartStatus.Existing:
                                    if (pwdChecker.CheckPermission(EPermission.CANManageExtPln) == false)
                                    {
                                        continue;
                                    }

                                    break;

                                case EChartStatus.Completed:
                                    if (pwdChecker.CheckPermission(EPermission.CANManageWork) == false)
                                    {
                                        continue;
                                    }

                                    break;

                                case EChartStatus.TreatmentPln:
                                case EChartStatus.TreatmentPlnSched:
                                case EChartStatus.TreatmentPlnCmp:
                                    if (pwdChecker.CheckPermission(EPermission.Delete_ExistingProc) == false)
                                    {
                                        continue;
                                    }

                                    break;

                                case EChartStatus.Condition:
                                    if (pwdChecker.CheckPermission(EPermission.Delete_ConditionDiscover) == false)
                                    {
                                        continue;
                                    }

                                    break;

                                default:
                                    continue;
                            }

                            // The delete runs only after the status and permission checks above
                            // have passed, and it is given the patient.
                            DBOpResult dbOpResult = pContainer.DbDelete(this._selectedPatient);

                            switch (dbOpResult.Result)
                            {
                                // NotFound counts as deleted, because the row is gone either way.
                                case EDBResult.Okay:
                                case EDBResult.NotFound:
                                    // Keeps only the low 32 bits of the identifier, so
                                    // 0x0000000500000007 is recorded as "7".
                                    var id = pContainer.UniqueIdentifier & 0xffffffff;
                                    deletedItemsIds.Add(id.ToString());
                                    break;

                                // An exception result is reported as claim-attached, except when
                                // the extra information names the pre-payment allocation provider
                                // case.
                                case EDBResult.Exception:
                                    if (dbOpResult.AdditionalInformation
                                            == EDBAdditionalInformation.PreAllocAutoPaymentPrv)
                                    {
                                        prePaymentPrvNotAllocPrv = true;
                                    }
                                    else
                                    {
                                        claimItem = true;
                                    }

                                    break;

                                // Every other result shows its own message and clears the return
                                // value, but the loop goes on with the remaining items.
                                default:
                                    noError = false;
                                    RallatoMessageBox.Show(
                                        "Unable to delete procedure :\r\n" + dbOpResult.AdditionalInfoText,
                                        PELNERO_DENTAL_SYSTEMS,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                                    break;
                            }
                        }
                    }
                }
                else if (pItem.ContainerClass is ClinicalNoteContainer)
                {
                    // Clinical notes, exams and referrals are never deleted here. Each kind only
                    // sets its flag so the summary can explain why it was kept.
                    noteItem = true;
                }
                else if (pItem.ContainerClass is PerioExamContainer)
                {
                    perioItem = true;
                }
                else if (pItem.ContainerClass is ReferralContainer)
                {
                    refItem = true;
                }
                else
                {
                    // Any other container type is reported with the line that names which kinds of
                    // items may be deleted.
                    tpItem = true;
                }
            }

            this._selectedPatient.Progress.Items.ResumeEvents();

            // If only autoRecallItem is set, the box still appears and contains just the
            // continuing-care note, with no heading, because notDeletedMsg is still empty when the
            // note is appended.
            if (histItem || claimItem || noteItem || perioItem || refItem || tpItem || autoRecallItem
                || prePaymentPrvNotAllocPrv)
            {
                string notDeletedMsg = string.Empty;
                if (histItem)
                {
                    notDeletedMsg += "    * Completed Procedures in History cannot be deleted.\r\n";
                }

                if (claimItem)
                {
                    notDeletedMsg +=
                        "    * Completed Procedures attached to an Insurance Claim cannot be deleted.\r\n";
                }

                if (prePaymentPrvNotAllocPrv)
                {
                    notDeletedMsg += "    * Automatic Pre-Payment Allocation is enabled. Completed procedures\r\n      by a Provider that is not the Default Pre-Payment Allocation Provider\r\n      cannot be deleted from Progress Notes.  These procedures must be\r\n      deleted from the Edit or Delete Procedure dialog box.\r\n";
                }

                if (noteItem)
                {
                    notDeletedMsg += "    * Clinical Notes cannot be deleted from Progress Notes.\r\n";
                }

                if (perioItem)
                {
                    notDeletedMsg += "    * Exams cannot be deleted from Progress Notes.\r\n";
                }

                if (refItem)
                {
                    notDeletedMsg += "    * Referrals cannot be deleted from Progress Notes.\r\n";
                }

                if (tpItem)
                {
                    notDeletedMsg += "    * Only highlighted Conditions, Existing procedures and\r\n      Treatment Plan procedures may be deleted.\r\n";
                }

                // The heading is added only when at least one not-deleted reason exists. The
                // continuing-care note is then appended after a blank line, or shown on its own.
                if (notDeletedMsg.Length != 0)
                {
                    notDeletedMsg = "One or more of the selected items could not be deleted because:\r\n\r\n"
                                    + notDeletedMsg;
                }

                if (autoRecallItem)
                {
                    if (notDeletedMsg.Length != 0)
                    {
                        notDeletedMsg += "\r\n";
                    }

                    notDeletedMsg +=
                        "One or more deleted procedures may have updated the patient's Continuing\r\nCare when it was set Complete.";
                }

                RallatoMessageBox.Show(
                    notDeletedMsg,
                    PELNERO_DENTAL_SYSTEMS,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }

            // Raised on every call, even when nothing was deleted or the user answered No.
            this.CheckForTPProcedureChanged?.Invoke(true, this);

            return noError;
        }

        /// <summary>
        /// Unlike delete, this asks for no confirmation. Each qualifying item is reloaded,
        /// invalidated at the current time and refreshed in place. Failures of the status or
        /// permission tests are gathered into one summary, and only per-item invalidation failures
        /// make the method return false.
        /// </summary>
        internal bool InvalidateProcedures(Patient patient, List<IProgressItemContainer> applyToProcedures)
        {
            BatchPasswordChecker pwdChecker = new BatchPasswordChecker();
            bool noError = true;
            bool anyErr = false;

            // The patient's item events are held for the whole batch and released after the loop.
            this._selectedPatient.Progress.Items.SuspendEvents();

            foreach (IProgressItemContainer item in applyToProcedures)
            {
                ProgressNotesDisplayItem pItem = (ProgressNotesDisplayItem)item;

                if (pItem.ContainerClass is ProcedureContainer)
                {
                    ProcedureContainer pContainer = (ProcedureContainer)pItem.ContainerClass;
                    // The time is read once per item, before the refresh, so items in one batch
                    // can receive slightly different timestamps.
                    DateTime dtToUse = DateTime.Now;
                    // The container is reloaded before its status is checked, so the decision uses
                    // the current stored state.
                    pContainer.Refresh(this._selectedPatient);

                    // Only completed History procedures (with Completed_Procedures rights) and
                    // conditions (with Edit_Condition_Dates rights) qualify. The permission is
                    // asked only when the status matches, because && short-circuits.
                    if (((pContainer.ChartStatus == EChartStatus.Completed) && (pContainer.History)
                         && (pwdChecker.CheckPermission(EPermission.Completed_Procedures)))
                        || ((pContainer.ChartStatus == EChartStatus.Condition) && pwdChecker.CheckPermission(EPermission.Edit_Condition_Dates)))
                    {
                        // The invalidation date is always the current time.
                        var invalidateResult = pContainer.InvalidateCondition(patient, dtToUse);

                        switch (invalidateResult)
                        {
                            case ProcedureContainer.EInvalidateConditionResult.Success:
                                // Only this display item's members are refreshed, and the grid is
                                // not rebuilt here.
                                pItem.RefreshMembers(this._selectedPatient);
                                break;

                            // These failures are gathered into the single summary message below
                            // rather than shown per item.
                            case ProcedureContainer.EInvalidateConditionResult.ChangeHistoryProcFail:
                            case ProcedureContainer.EInvalidateConditionResult.Unknown:
                                anyErr = true;
                                break;

                            // Only this case and unexpected results make the method return false.
                            // The caller shows its own failure message in that case.
                            case ProcedureContainer.EInvalidateConditionResult.DateBeforeCondDate:
                                RallatoMessageBox.Show(
                                    "Invalidate Date is before date condition/diagnosis\nwas entered.  Unable to invalidate condition/diagnosis.",
                                    PELNERO_DENTAL_SYSTEMS);
                                noError = false;
                                break;

                            default:
                                RallatoMessageBox.Show("Could not invalidate the condition.", PELNERO_DENTAL_SYSTEMS);
                                noError = false;
                                break;
                        }
                    }
                    else
                    {
                        // An item that fails the status or permission test joins the summary
                        // instead of stopping the batch.
                        anyErr = true;
                    }
                }
                else
                {
                    // Non-procedure items, such as clinical notes, exams and referrals, are
                    // counted toward the summary message as well.
                    anyErr = true;
                }
            }

            this._selectedPatient.Progress.Items.ResumeEvents();

            // The summary box does not depend on the return value, so a batch can show it and
            // still return true.
            if (anyErr)
            {
                RallatoMessageBox.Show(
                    "At least one of the selected items could not be invalidated.\r\nNote: Only History items and Conditions/Diagnoses can be invalidated.",
                    PELNERO_DENTAL_SYSTEMS,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }

            return noError;
        }

        /// <summary>
        /// Reassigns the provider for every selected procedure that passes its status and
        /// permission check, using one shared connection. The returned value is true on every path
        /// shown, and a failed reassignment is signalled only through the message box.
        /// </summary>
        private bool SetProviderForProcedures(IEnumerable<IProgressItemContainer> applyToProcedures, string providerId)
        {
            bool noError = true;
            BatchPasswordChecker pwdChecker = new BatchPasswordChecker();
            bool anyError = false;

            // The patient's item events are held for the batch, so listeners are notified once
            // after every reassignment is done.
            this._selectedPatient.Progress.Items.SuspendEvents();

            // One connection serves every reassignment in the batch and is disposed when the loop
            // ends.
            using (Connection conn = Manager.GetNewConnection())
            {
                foreach (IProgressItemContainer item in applyToProcedures)
                {
                    ProgressNotesDisplayItem pItem = (ProgressNotesDisplayItem)item;

                    // if item is a procedure container, we'll need to check if they can
                    // reassign the provider ...
                    if (pItem.ContainerClass is ProcedureContainer)
                    {
                        ProcedureContainer pContainer = (ProcedureContainer)pItem.ContainerClass;

                        // Scheduled, appointment and referred items are skipped without a message.
                        // So are statuses not listed and items that fail their permission check.
                        switch (pContainer.ChartStatus)
                        {
                            case EChartStatus.Scheduled:
                            case EChartStatus.Appointment:
                            case EChartStatus.ReferredOut:
                            case EChartStatus.ReferredIn:
                                continue;
                            case EChartStatus.ExistOther:
                            case EChartStatus.Existing:
                                if (pwdChecker.CheckPermission(EPermission.MgrProviderForExTrPln) == false)
                                {
                                    continue;
                                }

                                break;

                            case EChartStatus.Completed:
                                if (pwdChecker.CheckPermission(EPermission.Completed_Procedures) == false)
                                {
                                    continue;
                                }

                                break;

                            case EChartStatus.TreatmentPln:
                            case EChartStatus.TreatmentPlnSched:
                            case EChartStatus.TreatmentPlnCmp:
                                if (pwdChecker.CheckPermission(EPermission.MgrProviderForAccPln) == false)
                                {
                                    continue;
                                }

                                break;

                            case EChartStatus.Condition:
                                if (pwdChecker.CheckPermission(EPermission.Edit_Condition_Dates) == false)
                                {
                                    continue;
                                }

                                break;

                            default:
                                continue;
                        }

                        // Each reassignment is given the shared connection, the new provider id
                        // and the patient, and returns a database result code.
                        var setResult = pContainer.ReassignProvider(conn, providerId, this._selectedPatient);

                        // Only the first failed reassignment shows a message; later failures are
                        // silent.
                        if ((setResult != EDBResult.Okay) && (anyError == false))
                        {
                            anyError = true;
                            RallatoMessageBox.Show(
                                "At least one of the selected items could not be changed.\r\nNote: History items and items attached to claims may not be changed.",
                                PELNERO_DENTAL_SYSTEMS,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        }
                    }
                }
            }

            this._selectedPatient.Progress.Items.ResumeEvents();

            return noError;
        }

        /// <summary>
        /// If CheckRights returns false, nothing further happens. Otherwise the procedure ids of
        /// every non-condition procedure container are gathered and passed to the diagnosis-code
        /// editor, and a true result from the editor refreshes the items and restores the
        /// selection.
        /// </summary>
        internal void SetDiagnosticCodesForProcedures(List<IProgressItemContainer> applyToProcedures)
        {
            if (Password.CheckRights(EPermission.ACCEdit_Procedure_Diagnostic_Codes))
            {
                // Holds boxed procedure ids. The ToArray(typeof(int)) call below requires every
                // ProcedureId to be a boxed int, or the conversion throws.
                ArrayList procedureIdList = new ArrayList();

                foreach (IProgressItemContainer item in applyToProcedures)
                {
                    ProgressNotesDisplayItem pItem = (ProgressNotesDisplayItem)item;

                    // if item is a procedure container, include it in the proc id list ...
                    if ((pItem.ContainerClass is ProcedureContainer)
                        && (((ProcedureContainer)pItem.ContainerClass).ChartStatus != EChartStatus.Condition))
                    {
                        procedureIdList.Add(((ProcedureContainer)pItem.ContainerClass).ProcedureId);
                    }
                }

                // The warning is shown only when none of the selected items qualify. A mix of
                // eligible and ineligible items goes ahead with the eligible ones.
                if ((procedureIdList.Count == 0) && (applyToProcedures.Count > 0))
                {
                    RallatoMessageBox.Show(
                        "At least one of the selected items cannot have a Dental Diagnostic Code attached.\r\nNote: Conditions, Clinical Notes, Exams, and Referrals cannot have Dental Diagnostic Codes attached.",
                        PELNERO_DENTAL_SYSTEMS,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                else if (applyToProcedures.Count > 10)
                {
                    // The limit is checked against the whole selection, not against the eligible
                    // list. Eleven selected items are refused even when only three of them are
                    // procedures.
                    RallatoMessageBox.Show(
                        "Only ten procedures can be selected.",
                        PELNERO_DENTAL_SYSTEMS,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                else
                {
                    // There are no messages, so proceed.
                    if (LegacyFuncs.ProcedureDiagnosisCodeEditor(
                            this._selectedPatient.PatientId,
                            this._selectedPatient.GuarantorId,
                            this._selectedPatient.PrimaryProviderId,
                            (int[])procedureIdList.ToArray(typeof(int))))
                    {
                        // The selection is captured by unique id before the items are refreshed
                        // and restored afterwards, because a refresh rebuilds the rows.
                        long[] selectedItems = this.GetCurrentlySelectedRowIdentifers();
                        this._selectedPatient.Progress.Items.Refresh();
                        this.SelectRowsByRowIdentifiers(selectedItems);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the row to the selection without clearing other rows and makes it the active row.
        /// When the row is hidden or absent, it returns null and changes nothing.
        /// </summary>
        public UltraGridRow SelectSpecificProgressItemByUniqueId(long uniqueId)
        {
            UltraGridRow foundRow = this.FindRowItemByUniqueId(uniqueId);
            if (foundRow != null)
            {
                foundRow.Activate();
                foundRow.Selected = true;
            }

            return foundRow;
        }

        /// <summary>
        /// Only rows in the grid's Rows collection are searched, and hidden rows never match. Null
        /// means the item is not visible.
        /// </summary>
        public UltraGridRow FindRowItemByUniqueId(long uniqueId)
        {
            foreach (UltraGridRow row in this.rallatoUltraGrid1.Rows)
            {
                // Rows whose ListObject is not a display item are skipped instead of cast, so they
                // can never match.
                if (row.ListObject is ProgressNotesDisplayItem
                    && ((ProgressNotesDisplayItem)row.ListObject).ContainerClass.UniqueIdentifier == uniqueId
                    && row.Hidden == false)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Never returns null; an empty grid gives an empty array. ToArray(typeof(long)) requires
        /// the identifiers to be boxed longs.
        /// </summary>
        private long[] GetCurrentlySelectedRowIdentifers()
        {
            ArrayList selectedRowUniqueIdItems = new ArrayList();

            // With no visible rows, the loop is skipped and an empty array is returned without
            // reading the selection.
            if (this.rallatoUltraGrid1.VisibleRowCount > 0)
            {
                foreach (UltraGridRow item in this.rallatoUltraGrid1.Rows)
                {
                    if (item.Selected)
                    {
                        IProgressItemContainer pic = ((ProgressNotesDisplayItem)item.ListObject).ContainerClass;
                        selectedRowUniqueIdItems.Add(pic.UniqueIdentifier);
                    }
                }
            }
            return (long[])selectedRowUniqueIdItems.ToArray(typeof(long));
        }

        /// <summary>
        /// Identifiers whose rows are gone or hidden are skipped. An empty list scrolls to the
        /// newest entry instead.
        /// </summary>
        private void SelectRowsByRowIdentifiers(long[] selections)
        {
            // Earlier selections are cleared first, so only the listed rows end up selected. For
            // identifiers 7 and 9 where row 9 is hidden, only row 7 is selected, and it is also
            // the active row.
            this.ClearSelections();

            foreach (long uid in selections)
            {
                this.SelectSpecificProgressItemByUniqueId(uid);
            }

            if (selections.Length == 0)
            {
                this.rallatoUltraGrid1.ScrollToLastItem();
            }
        }

        /// <summary>
        /// Clears both the selection and the active row. Afterwards the Enter key opens nothing
        /// until a row becomes active again.
        /// </summary>
        public void ClearSelections()
        {
            this.rallatoUltraGrid1.SelectedItems = null;
            this.rallatoUltraGrid1.ActiveRow = null;
        }

        /// <summary>
        /// Runs only when rows are visible, and colors every row in the top-level Rows collection.
        /// </summary>
        public void SetLineColors()
        {
            if (this.rallatoUltraGrid1.VisibleRowCount > 0)
            {
                foreach (UltraGridRow item in this.rallatoUltraGrid1.Rows)
                {
                    this.SetRowLineColor(item);
                }
            }
        }

        /// <summary>
        /// Accepts null and does nothing for it, so callers can pass the result of
        /// FindRowItemByUniqueId directly.
        /// </summary>
        private void SetRowLineColor(UltraGridRow row)
        {
            if (row != null)
            {
                IProgressItemContainer iPic = ((ProgressNotesDisplayItem)row.ListObject).ContainerClass;
                // Black is used when colors are off or the status has no color of its own.
                // Referred treatment-plan items take the treatment-plan color.
                Color colorToChangeTo = Color.Black;
                if (ChartAppearance.UseColorsInProgressNotes)
                {
                    // A procedure whose status is not listed below, such as Scheduled, keeps
                    // black.
                    if (iPic is ProcedureContainer)
                    {
                        switch (((ProcedureContainer)iPic).ChartStatus)
                        {
                            case EChartStatus.Completed:
                                colorToChangeTo = ChartAppearance.CompletedWorkColor;
                                break;

                            case EChartStatus.Condition:
                                colorToChangeTo = ChartAppearance.ConditionColor;
                                break;

                            case EChartStatus.TreatmentPln:
                            case EChartStatus.TreatmentPlnSched:
                            case EChartStatus.TreatmentPlnCmp:
                            case EChartStatus.TreatmentPlnRef:
                                colorToChangeTo = ChartAppearance.TreatmentPlanColor;
                                break;

                            case EChartStatus.Existing:
                                colorToChangeTo = ChartAppearance.ExistingWorkColor;
                                break;

                            case EChartStatus.ExistOther:
                                colorToChangeTo = ChartAppearance.ExistingOtherWorkColor;
                                break;
                        }
                    }
                    if (iPic is ClinicalNoteContainer)
                    {
                        colorToChangeTo = ChartAppearance.ClinicalNotesColor;
                    }

                    if (iPic is PerioExamContainer)
                    {
                        colorToChangeTo = ChartAppearance.ExamsColor;
                    }
                }
                // Only ForeColor is set, so the row's background and selection appearance are left
                // unchanged. Referral rows keep black.
                row.Appearance.ForeColor = colorToChangeTo;
            }
        }

        /// <summary>
        /// Wraps each filtered item in a display item for the current patient, then appends the
        /// loaded referrals. Filtered items are added before referrals, and the grid's sort decides
        /// the order on screen.
        /// </summary>
        private DisplayCollection GenerateDisplayCollection(ProgressFilter filter)
        {
            IProgressItemContainer[] packageTrunkArray = filter.FilteredData;
            ArrayList resultArray = new ArrayList(); //holds the container classes

            foreach (IProgressItemContainer item in packageTrunkArray)
            {
                resultArray.Add(new ProgressNotesDisplayItem(item, this._selectedPatient));
            }

            // ReloadReferrals runs on every rebuild, so it also raises ShowReferralStateChanged
            // each time the collection is generated.
            if (this.ReloadReferrals() && this._referrals != null)
            {
                foreach (ReferralActsRecord item in this._referrals)
                {
                    // Each referral record is wrapped in a container, so the grid and the other
                    // code here handle it like any other progress item.
                    ReferralContainer referral = new ReferralContainer(item);
                    resultArray.Add(new ProgressNotesDisplayItem(referral, this._selectedPatient));
                }
            }

            DisplayCollection result = new DisplayCollection(resultArray);

            // An empty result still gets the static column metadata, so the grid keeps its columns
            // when nothing matches.
            if ((result.Count == 0) && (result.MetaData == null))
            {
                result.MetaData = ProgressNotesDisplayItem.GetStaticMetaData();
            }

            return result;
        }

        /// <summary>
        /// Reads and writes the Referrals button's Checked state, not _referrals. The list itself
        /// is loaded by ReloadReferrals when the grid is next rebuilt.
        /// </summary>
        public bool ShowReferrals
        {
            get { return ((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[VIEW_REFERRALS]).Checked; }
            set
            {
                if (((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[VIEW_REFERRALS]).Checked != value)
                {
                    ((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[VIEW_REFERRALS]).Checked = value;
                }
            }
        }

        /// <summary>
        /// Forwards the grid's drag arguments unchanged to the public SelectionDrag delegate, when
        /// one is set.
        /// </summary>
        private void RallatoUltraGrid1_SelectionDrag(object sender, CancelEventArgs e)
        {
            this.SelectionDrag?.Invoke(sender, e);
        }

        private void RallatoUltraGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            this.MouseDown?.Invoke(sender, e);
        }

        private void Note_MetaDataChangedHandler(
            DUGMetaDataElement changedElement,
            DUGMetaDataElement.EChangedFields changedstuff)
        {
            // Hiding or showing the Note column switches ViewProgressNotes to match.
            // FilterModifiedEvent then sets the column's visibility from the filter, so the two
            // stay in step.
            if ((changedstuff & DUGMetaDataElement.EChangedFields.VisibilityChanged) != 0)
            {
                // Hidden is tested as a bit flag, so other state bits set on the column at the
                // same time do not affect the result.
                if ((changedElement.ColumnState & DUGMetaDataElement.EColumnStates.Hidden)
                    == DUGMetaDataElement.EColumnStates.Hidden)
                {
                    this.Filter.ViewProgressNotes = false;
                }
                else
                {
                    this.Filter.ViewProgressNotes = true;
                }
            }
        }

        /// <summary>
        /// A right-click opens gridPopupMenu only while rows are visible. An error while showing
        /// the menu is written to the console and otherwise ignored.
        /// </summary>
        private void RallatoUltraGrid1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    if (this.rallatoUltraGrid1.VisibleRowCount > 0)
                    {
                        this.ProgressNotesToolbarsManager.ShowPopup("gridPopupMenu");
                    }
                }
                catch (System.Exception ex)
                {
                    Console.WriteLine("Error in mouse up:" + ex.Message);
                }
            }
        }

        private void RallatoUltraGrid1_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // Nothing opens unless the grid has a selected item. The double-clicked row is
            // preferred when the event supplies one.
            if (this.rallatoUltraGrid1.SelectedItem != null)
            {
                // The cast expects a display item, whether it is taken from the clicked row or
                // from the grid's selected item.
                ProgressNotesDisplayItem item = e.Row == null
                    ? (ProgressNotesDisplayItem)this.rallatoUltraGrid1.SelectedItem
                    : (ProgressNotesDisplayItem)e.Row.ListObject;

                this.EditProgressItem(item.ContainerClass);
            }
        }

        /// <summary>
        /// Opens the editor that matches the container's type. Afterwards it removes or reloads the
        /// item as the dialog result requires, and then recolors the item's row if that row is
        /// still visible.
        /// </summary>
        private void EditProgressItem(IProgressItemContainer item)
        {
            if (item is ProcedureContainer)
            {
                string clinicalNote = item.Note;
                int i = ((ProcedureContainer)item).ReferralId;
                // The referral id and status are kept from before the dialog so changes made in it
                // can be detected afterwards.
                EChartStatus status = ((ProcedureContainer)item).ChartStatus;

                EProcedureEditDialogResult dialogResult = LegacyFuncs.LaunchProcedureEditorDialog(
                    this.Handle,
                    ((ProcedureContainer)item).ProcedureId);
                // Deleted removes the item from the patient's collection. Any result other than
                // Cancel reloads it.
                if (dialogResult == EProcedureEditDialogResult.Deleted)
                {
                    this._selectedPatient.Progress.Items.Remove(item);
                }
                else if (dialogResult != EProcedureEditDialogResult.Cancel)
                {
                    item.Reload(this._selectedPatient);
                    // A changed referral refreshes the whole patient, not just this item.
                    if (((ProcedureContainer)item).ReferralId != i)
                    {
                        this._selectedPatient.Refresh();
                    }
                }

                // An item that became Completed in the dialog causes the clinical notes to be
                // reloaded.
                if (((ProcedureContainer)item).ChartStatus == EChartStatus.Completed && status != EChartStatus.Completed)
                {
                    _selectedPatient.Progress.Items.RefreshClinicalNotes();
                }

                // refresh tx plan pack node content
                if (this.CheckForTPProcedureChanged != null)
                {
                    // Cancel raises nothing, while every other result, Deleted included, raises
                    // CheckForTPProcedureChanged.
                    if (dialogResult != EProcedureEditDialogResult.Cancel)
                    {
                        this.CheckForTPProcedureChanged(true, this);
                    }
                }
            }
            else if (item is ReferralContainer)
            {
                // The referral dialog opens for the patient rather than for this item, and the
                // item is reloaded after it closes.
                ReferralFuncs.LaunchPatientNameReferralDlg(this._selectedPatient.PatientId);
                item.Reload(this._selectedPatient);
            }
            else if (item is ClinicalNoteContainer)
            {
                // The clinical note editor receives UseProvider, which is null when no provider
                // has been set.
                EditClinicalNoteForm.Launch(this._selectedPatient, (ClinicalNoteContainer)item, this.UseProvider);
                item.Reload(this._selectedPatient);
            }
            else if (item is PerioExamContainer)
            {
                // For patient id 42 the string starts with /ID42 /CHND0, followed by /DATE and the
                // exam date in the current culture's short date format. No reload follows for
                // exams.
                string paramString = $"/ID{this._selectedPatient.PatientId} /CHND{0} /DATE{item.Date.ToShortDateString()}";
                RallatoLauncherFuncs.LaunchPelneroApp("perio.exe", paramString);
            }

            // The row may be gone after a delete; SetRowLineColor accepts null.
            this.SetRowLineColor(this.FindRowItemByUniqueId(item.UniqueIdentifier));
        }

        /// <summary>
        /// Handles every filter event. Filter and Patient changes reset the tooth, date and
        /// provider limits and reload referrals, and AddItem may insert rows in place. Every path
        /// except that in-place add rebuilds the DataSource, restores the selection and resyncs the
        /// toggles, and the Note column and the row-action buttons are updated after every event.
        /// </summary>
        private void FilterModifiedEvent(ProgressFilter filter, POAEventArgs e)
        {
            // Layout is suspended so that the rebuild and the column changes are laid out together
            // when ResumeLayout runs at the end.
            this.SuspendLayout();
            try
            {
                bool rebuildTable = true;
                switch (e.Reason)
                {
                    case EInfoChangedReason.Filter:
                    case EInfoChangedReason.Patient:
                        bool somethingChanged = false;
                        // Events are suspended while the tooth, date and provider limits are
                        // reset, so the four assignments do not each raise a filter event. Whether
                        // anything changed is tracked by hand and reported once below.
                        this.Filter.SuspendEventFire = true;
                        if (this.Filter.ViewBySelectedTeeth != null)
                        {
                            somethingChanged = true;
                        }
                        this.Filter.ViewBySelectedTeeth = null;
                        if (this.Filter.FromDate != DateTime.MinValue)
                        {
                            somethingChanged = true;
                        }
                        this.Filter.FromDate = DateTime.MinValue;
                        if (this.Filter.ToDate != DateTime.MaxValue)
                        {
                            somethingChanged = true;
                        }
                        this.Filter.ToDate = DateTime.MaxValue;
                        if (this.Filter.ViewProviders != null)
                        {
                            somethingChanged = true;
                        }
                        this.Filter.ViewProviders = null;
                        this.Filter.SuspendEventFire = false;
                        if (somethingChanged)
                        {
                            // The handler is detached while SuspendViews is raised so this method
                            // is not re-entered by its own event; other subscribers to the filter
                            // still receive it.
                            this.Filter.FilterModifiedEvent -= this.FilterModifiedEvent;
                            this.Filter.OnFilterModified(new POAEventArgs(EInfoChangedReason.SuspendViews));
                            this.Filter.FilterModifiedEvent += this.FilterModifiedEvent;
                        }
                        this.ReloadReferrals();
                        break;
                    case EInfoChangedReason.AddItem:
                        // New items are added in place only when a non-empty display collection
                        // already exists and the event carries the specific objects. Any other
                        // AddItem falls through to a full rebuild of the table.
                        if (this.DataSource != null && this.DataSource is DisplayCollection
                                                    && ((DisplayCollection)this.DataSource).Count > 0
                                                    && e.ModifiedObjects != null
                                                    && e.Specifics == EPOAEventSpecifics.UpdateSpecific)
                        {
                            foreach (IProgressItemContainer item in e.ModifiedObjects)
                            {
                                // Added items that the current filter would hide are not put into
                                // the grid.
                                if (this.Filter.IsValidObject(item))
                                {
                                    (this.DataSource as DisplayCollection).Add(
                                        new ProgressNotesDisplayItem(item, this._selectedPatient));
                                }
                            }

                            //Hack to have the order out front until the reference count stuff gets fixed.
                            this.rallatoUltraGrid1.UltraGrid.Rows.Refresh(RefreshRow.ReloadData, false, true);

                            foreach (IProgressItemContainer item in e.ModifiedObjects)
                            {
                                // Each added row is selected without clearing earlier selections,
                                // so several added items end up selected together.
                                UltraGridRow newRow = this.SelectSpecificProgressItemByUniqueId(
                                    item.UniqueIdentifier);
                                if (newRow != null)
                                {
                                    this.SetRowLineColor(newRow);
                                }
                            }

                            this.rallatoUltraGrid1.UltraGrid.Rows.Refresh(RefreshRow.ReloadData, false, true);

                            // The in-place path skips the rebuild, so the existing selection and
                            // the toggle buttons stay as they were, apart from the newly added
                            // rows.
                            rebuildTable = false;
                        }
                        break;
                }

                if (rebuildTable)
                {
                    // A patient change starts with an empty selection because the old identifiers
                    // belong to another patient's items.
                    long[] selectedRowUniqueIdItems = e.Reason == EInfoChangedReason.Patient
                        ? new long[] { }
                        : this.GetCurrentlySelectedRowIdentifers();

                    this.DataSource = this.GenerateDisplayCollection(this.Filter);
                    this.SelectRowsByRowIdentifiers(selectedRowUniqueIdItems);
                    this.ResyncButtonState();
                }
                // The buttons are updated even when the table was not rebuilt, because the
                // in-place add changes the selection.
                this.UpdateProcedureRelatedButtons();

                // After every filter event the Note column follows the filter's ViewProgressNotes
                // setting.
                this.rallatoUltraGrid1.ShowColumn(NOTE_COLUMN, filter.ViewProgressNotes);
                this.rallatoUltraGrid1.Refresh();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Error in filter modified event: " + ex.Message);
            }

            // Kept outside the try block so layout resumes even when an exception was caught
            // above.
            this.ResumeLayout(true);
        }

        private void UpdateProcedureRelatedButtons()
        {
            // Row actions need both visible rows and a non-empty selection.
            bool anyVisibleItemsSelected =
                this.rallatoUltraGrid1.VisibleRowCount > 0 && this.rallatoUltraGrid1.SelectedItems.Length != 0;

            this.ProgressNotesToolbarsManager.Tools[SET_COMPLETE].SharedProps.Enabled = anyVisibleItemsSelected;
            this.ProgressNotesToolbarsManager.Tools[DELETE_SELECTION].SharedProps.Enabled = anyVisibleItemsSelected;
            this.ProgressNotesToolbarsManager.Tools[INVALIDATE].SharedProps.Enabled = anyVisibleItemsSelected;
            this.ProgressNotesToolbarsManager.Tools[SET_PROVIDER].SharedProps.Enabled = anyVisibleItemsSelected;
            
            // Outside Canada, the diagnostic tool's enabled state is left as the constructor set
            // it, which is disabled.
            if (RallatoSysCache.Practice.BusinessRegion == EBusinessRuleRegion.Canada)
            {
                this.ProgressNotesToolbarsManager.Tools[SET_DIAGNOSTIC].SharedProps.Enabled = anyVisibleItemsSelected;
            }

            // Printing needs a loaded, valid patient.
            if ((this._selectedPatient != null) && this._selectedPatient.IsValid)
            {
                this.ProgressNotesToolbarsManager.Tools[PRINT_ITEMS].SharedProps.Enabled = true;
            }
            else
            {
                this.ProgressNotesToolbarsManager.Tools[PRINT_ITEMS].SharedProps.Enabled = false;
            }
        }

        private void ChartAppearance_AppearanceChanged(ChartAppearanceEventArgs e)
        {
            // A change to treatment-plan statuses refreshes every row's display members. The color
            // flags below only recolor the rows.
            if ((e.flags & ChartAppearanceEventArgs.Flags.TxPlanStatuses) != 0)
            {
                // Each row's ListObject must be a display item. The patient is passed so its
                // members can be recomputed.
                foreach (object row in this.rallatoUltraGrid1.Rows)
                {
                    ((ProgressNotesDisplayItem)((UltraGridRow)row).ListObject).RefreshMembers(this._selectedPatient);
                }
            }

            // Any one of the seven color flags causes a full recolor. A change that carries only
            // TxPlanStatuses leaves the colors as they are.
            if (
                ((e.flags & ChartAppearanceEventArgs.Flags.CompletedWorkColor) != 0)
                || ((e.flags & ChartAppearanceEventArgs.Flags.UseColorsInProgressNotes) != 0)
                || ((e.flags & ChartAppearanceEventArgs.Flags.TreatmentPlanColor) != 0)
                || ((e.flags & ChartAppearanceEventArgs.Flags.ConditionColor) != 0)
                || ((e.flags & ChartAppearanceEventArgs.Flags.ExistingOtherWorkColor) != 0)
                || ((e.flags & ChartAppearanceEventArgs.Flags.ExistingWorkColor) != 0)
                || ((e.flags & ChartAppearanceEventArgs.Flags.ExamsColor) != 0))
            {
                this.SetLineColors();
            }
        }

        private void OnSelectionDrag(object sender, CancelEventArgs e)
        {
            // A drag starts only when a SelectionDrag handler is attached, and it carries the
            // grid's selected rows as a Move.
            if (this.SelectionDrag != null)
            {
                // DoDragDrop does not return until the drag operation ends.
                this.DoDragDrop(this.rallatoUltraGrid1.UltraGrid.Selected.Rows, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Needs a Filter, so a patient must be set. The keys written here must match the keys
        /// ApplySavedSettings reads back.
        /// </summary>
        public SettingsArray GetSaveSettings()
        {
            SettingsArray array = new SettingsArray();
            array.AddItem("CNote", this.Filter.ViewClinicalNotes, false);
            array.AddItem("CWork", this.Filter.ViewCompletedWork, false);
            array.AddItem("Cond", this.Filter.ViewConditions, false);
            array.AddItem(VIEW_EXAMS, this.Filter.ViewExams, false);
            array.AddItem("Existing", this.Filter.ViewExistingWork, false);
            array.AddItem("Notes", this.Filter.ViewProgressNotes, false);
            array.AddItem("Tx", this.Filter.ViewTreatementPlan, false);
            // The enum is stored as its int value and cast back when the settings are loaded.
            array.AddItem("IC", (int)this.Filter.ViewInvalidCondition, false);
            // Referrals are saved as whether a list is currently loaded, not as the button state.
            array.AddItem("Ref", (this._referrals != null), false);

            return array;
        }

        public void ApplySavedSettings(SettingInfo si, SettingsArray settings)
        {
            // Before a patient is set there is no Filter, so the saved settings cannot be applied
            // yet.
            if (this.Filter == null)
            {
                return; // we don't have a patient loaded
            }

            // Set when any filter value was read, and used to raise a single Filter event at the
            // end. A saved Ref alone does not set it.
            bool performUpdate = false;
            // Events are suspended while each saved value is applied, so one Filter event can be
            // raised at the end instead of one per value.
            this.Filter.SuspendEventFire = true;

            try
            {
                bool tempBool = false;
                if (settings.TryGetItem("CNote", out tempBool))
                {
                    this.Filter.ViewClinicalNotes = tempBool;
                    performUpdate = true;
                }

                if (settings.TryGetItem("CWork", out tempBool))
                {
                    this.Filter.ViewCompletedWork = tempBool;
                    performUpdate = true;
                }

                if (settings.TryGetItem("Cond", out tempBool))
                {
                    this.Filter.ViewConditions = tempBool;
                    performUpdate = true;
                }

                if (settings.TryGetItem(VIEW_EXAMS, out tempBool))
                {
                    this.Filter.ViewExams = tempBool;
                    performUpdate = true;
                }

                if (settings.TryGetItem("Existing", out tempBool))
                {
                    this.Filter.ViewExistingWork = tempBool;
                    performUpdate = true;
                }

                if (settings.TryGetItem("Notes", out tempBool))
                {
                    this.Filter.ViewProgressNotes = tempBool;
                    performUpdate = true;
                }

                if (settings.TryGetItem("Tx", out tempBool))
                {
                    this.Filter.ViewTreatementPlan = tempBool;
                    performUpdate = true;
                }

                int tempInt = 0;
                if (settings.TryGetItem("IC", out tempInt))
                {
                    // The saved int is cast back without a range check, so an unknown value is
                    // kept exactly as stored.
                    this.Filter.ViewInvalidCondition = (EViewInvalidCondition)tempInt;
                    performUpdate = true;
                }

                if (settings.TryGetItem("Ref", out tempBool))
                {
                    // A saved true turns referrals on. A saved false leaves the button as it is.
                    if (tempBool)
                    {
                        ((StateButtonTool)this.ProgressNotesToolbarsManager.Tools[VIEW_REFERRALS]).Checked = true;
                    }
                }
                // DefaultSort runs inside the try, so an exception earlier in the block skips it.
                // It also clears the selection and scrolls to the last row.
                this.DefaultSort();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Error in apply progress notes customization:" + ex.Message);
            }

            // Reset after the catch so an exception cannot leave the filter's events suspended.
            this.Filter.SuspendEventFire = false;

            // A single Filter-reason event is raised. FilterModifiedEvent then also resets the
            // date, tooth and provider limits before it rebuilds the grid.
            if (performUpdate)
            {
                this.Filter.OnFilterModified(new POAEventArgs(EInfoChangedReason.Filter));
            }
        }

        /// <summary>
        /// Keeps the row-action buttons in step with the selection before outside listeners see the
        /// change.
        /// </summary>
        private void AfterSelectionChanged(object sender, AfterSelectChangeEventArgs e)
        {
            this.UpdateProcedureRelatedButtons();
            this.SelectionChanged?.Invoke(sender, e);
        }

        public ProgressNotesVoice pnVoice;
    }
}

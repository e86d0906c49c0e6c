/*
 * Shows adjustment definitions in two sorted lists, Production on the left and Collections on the
 * right, and lets the user move items between them. The constructor builds an ID column and a
 * Description column for each list, then copies each caption and tooltip from the DefaultValue
 * attribute on its override. The presenter is created lazily when the control loads, from a DAO
 * built on a new connection. Before an item moves, CanMove raises CanMoveTypeToCollections or
 * CanMoveTypeToProduction so handlers can veto it. After a move, OnMoveItems raises
 * ShowFinanceLateChargeMoveWarning and shows a message box if a handler left CanProceed true.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;
using Rallato.Common.Helpers;
using Rallato.Common.MVPCore;
using Rallato.Common.MVPCore.Commands;
using Rallato.Controls.Core.List;
using Rallato.Controls.Dave;
using Rallato.Shared.Forms.Data;
using Rallato.Persist.Core;

namespace Rallato.Shared.Forms
{
    public partial class AssignAdjustmentControl : TwoListControl, IPresenterAware<IPresenter<IAssignAdjustmentView>>, IAssignAdjustmentView
    {
        /// <summary>
        /// Raised after every move with the MoveAll flag and the moved items. The empty default
        /// handler lets the control raise it without a null check. If CanProceed is true once the
        /// handlers have run, OnMoveItems shows the warning message box.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public event ViewActionRequestEventHandler<Tuple<bool, System.Collections.Generic.IEnumerable<DefinitionViewModel>>> ShowFinanceLateChargeMoveWarning = (a, c) => { };

        /// <summary>
        /// Raised by CanMove when the destination is not RightList. CanProceed starts true, so a
        /// handler must set it to false to block the item.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public event ViewActionRequestEventHandler<DefinitionViewModel> CanMoveTypeToProduction = (a, c) => { };

        /// <summary>
        /// Raised by CanMove when the destination is RightList, with the same veto rule as
        /// CanMoveTypeToProduction.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public event ViewActionRequestEventHandler<DefinitionViewModel> CanMoveTypeToCollections = (a, c) => { };

        /// <summary>
        /// Each list gets its own column instances, because the builder methods are called once per
        /// list instead of sharing one column object.
        /// </summary>
        private OLVColumn _collectionsIdColumn;
        private OLVColumn _collectionsDescriptionColumn;
        private OLVColumn _productionIdColumn;
        private OLVColumn _productionDescriptionColumn;

        public AssignAdjustmentControl() : base()
        {
            //no semantic changes, UI setup only
            InitializeComponent();
            
            this.InitializeColumns();
            
            // These lines run after InitializeComponent, so they replace whatever the designer
            // assigned, such as the empty MoveRightToolTip. Each line reads the DefaultValue
            // attribute of the named override, so LeftCaption becomes "&Production". The ?. chain
            // assigns null when no attribute or value is found.
            this.LeftCaption = AttributeHelpers.GetMemberAttribute<DefaultValueAttribute>(this, nameof(LeftCaption))?.Value?.ToString();
            this.RightCaption = AttributeHelpers.GetMemberAttribute<DefaultValueAttribute>(this, nameof(RightCaption))?.Value?.ToString();
            this.MoveLeftToolTip = AttributeHelpers.GetMemberAttribute<DefaultValueAttribute>(this, nameof(MoveLeftToolTip))?.Value?.ToString();
            this.MoveAllLeftToolTip = AttributeHelpers.GetMemberAttribute<DefaultValueAttribute>(this, nameof(MoveAllLeftToolTip))?.Value?.ToString();
            this.MoveRightToolTip = AttributeHelpers.GetMemberAttribute<DefaultValueAttribute>(this, nameof(MoveRightToolTip))?.Value?.ToString();
            this.MoveAllRightToolTip = AttributeHelpers.GetMemberAttribute<DefaultValueAttribute>(this, nameof(MoveAllRightToolTip))?.Value?.ToString();
        }

        #region Reset/Load/Save Comamnds
        /// <summary>
        /// The owner of the view assigns these commands; nothing in this control invokes them.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICommand ResetDataCommand { get; set; }
        
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICommand LoadDataCommand { get; set; }
        
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICommand SaveDataCommand { get; set; }

        #endregion
        
        #region Production
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Collections.Generic.IEnumerable<DefinitionViewModel> Production
        {
            // Keeps only the DefinitionViewModel instances in the left list's objects and returns
            // an empty sequence when Objects is null. The OfType filter is deferred, so the items
            // are filtered only when the caller enumerates the result.
            get { return LeftList.Objects?.OfType<DefinitionViewModel>() ?? Enumerable.Empty<DefinitionViewModel>(); }
            set
            {
                // Sort is called right after the objects are assigned, so new items are ordered as
                // soon as they are shown.
                LeftList.Objects = value;
                LeftList.Sort();
            }
        } 
        #endregion

        #region Collections
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Collections.Generic.IEnumerable<DefinitionViewModel> Collections
        {
            // Works like Production but over the right list. In this control Collections is the
            // right list, while in AssignPaymentsControl the Collections property is the left
            // list.
            get { return RightList.Objects?.OfType<DefinitionViewModel>() ?? Enumerable.Empty<DefinitionViewModel>(); }
            set
            {
                RightList.Objects = value;
                RightList.Sort();
            }
        }
        #endregion

        #region List List Control GUI properties

        /// <summary>
        /// These overrides only pass through to the base, so that each can carry a DefaultValue.
        /// The constructor reads that attribute to set the initial text, so editing the attribute
        /// changes the caption shown at run time.
        /// </summary>
        [DefaultValue("&Production")]
        public override string LeftCaption
        {
            get { return base.LeftCaption; }
            set { base.LeftCaption = value; }
        }

        [DefaultValue("&Collections")]
        public override string RightCaption
        {
            get { return base.RightCaption; }
            set { base.RightCaption = value; }
        }

        [DefaultValue("Move selected to Production")]
        public override string MoveLeftToolTip
        {
            get { return base.MoveLeftToolTip; }
            set { base.MoveLeftToolTip = value; }
        }

        [DefaultValue("Move all to Production")]
        public override string MoveAllLeftToolTip
        {
            get { return base.MoveAllLeftToolTip; }
            set { base.MoveAllLeftToolTip = value; }
        }

        [DefaultValue("Move selected to Collections")]
        public override string MoveRightToolTip
        {
            get { return base.MoveRightToolTip; }
            set { base.MoveRightToolTip = value; }
        }

        [DefaultValue("Move all to Collections")]
        public override string MoveAllRightToolTip
        {
            get { return base.MoveAllRightToolTip; }
            set { base.MoveAllRightToolTip = value; }
        }
        #endregion

        #region Presenter
        /// <summary>
        /// The setter is private, so only GenerateDefaultPresenter assigns this and callers cannot
        /// inject a different presenter.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPresenter<IAssignAdjustmentView> Presenter { get; private set; }

        public IPresenter<IAssignAdjustmentView> GenerateDefaultPresenter()
        {
            if (Presenter == null)
            {
                // Built only once; later calls return the same instance. It receives this view, a
                // new PaymentAdjustmentTypesDao over Manager.GetNewConnection(), and
                // Common.OptionsProvider.INF.
                Presenter = new AssignAdjustmentPresenter(this, new PaymentAdjustmentTypesDao(Manager.GetNewConnection()), Common.OptionsProvider.INF);
            }

            return Presenter;
        }
        #endregion

        #region Control Lifecycle
        protected override void OnLoad(EventArgs e)
        {
            // The presenter is created before base.OnLoad, so it already exists when the base load
            // handling and any Load handlers run.
            GenerateDefaultPresenter();

            base.OnLoad(e);
        } 
        #endregion

        #region Column Construction

        //no semantic changes, UI setup only
        protected void InitializeColumns()
        {
            // Layout is suspended while each list's columns and sorting are set up. The
            // Description column is set as the primary sort column, and sort requests are routed
            // to AdjustmentTypesSorter.
            LeftList.SuspendLayout();
            _productionIdColumn = BuildIDColumn();
            _productionDescriptionColumn = BuildDescriptionColumn();
            LeftList.Columns.Add(this._productionIdColumn);
            LeftList.Columns.Add(this._productionDescriptionColumn);

            LeftList.PrimarySortColumn = this._productionDescriptionColumn;
            LeftList.CustomSorter = this.AdjustmentTypesSorter;
            LeftList.LastColumnFillsFreeSpace = true;
            LeftList.ResumeLayout();

            RightList.SuspendLayout();
            _collectionsIdColumn = BuildIDColumn();
            _collectionsDescriptionColumn = BuildDescriptionColumn();

            RightList.Columns.Add(this._collectionsIdColumn);
            RightList.Columns.Add(this._collectionsDescriptionColumn);

            RightList.PrimarySortColumn = this._collectionsDescriptionColumn;
            RightList.CustomSorter = this.AdjustmentTypesSorter;
            RightList.LastColumnFillsFreeSpace = true;
            RightList.ResumeLayout();
        }

        protected virtual OLVColumn BuildIDColumn()
        {
            // AspectName uses nameof, so the column binds to DefinitionViewModel.Id and stays in
            // step with a rename. The column starts 32 wide with a minimum of 22.
            var column = new OLVColumn
            {
                Text = "ID",
                AspectName = nameof(DefinitionViewModel.Id),
                MinimumWidth = 22,
                Width = 32,

            };

            return column;
        }

        protected virtual OLVColumn BuildDescriptionColumn()
        {
            // No Width is set here. FillsFreeSpace lets this column take the room left beside the
            // ID column, and its width never drops below 32.
            var column = new OLVColumn
            {
                Text = "Description",
                AspectName = nameof(DefinitionViewModel.Description),
                MinimumWidth = 32,
                FillsFreeSpace = true,
            };

            return column;
        }

        protected override void OnMoveItems(MoveItemsEventArgs e)
        {
            // The base handling runs first, so the warning check comes after it, and nothing in
            // this method blocks or reverses the move.
            base.OnMoveItems(e);

            // OfType is deferred, so e.Items is filtered only when a handler enumerates it. Items
            // that are not DefinitionViewModel instances are dropped.
            var movedItems = e.Items.OfType<DefinitionViewModel>();

            var eventArgs = new ViewActionRequestEventArgs<Tuple<bool, System.Collections.Generic.IEnumerable<DefinitionViewModel>>>(Tuple.Create(e.MoveAll, movedItems));
            // The first item of the tuple is e.MoveAll and the second is the moved items. Handlers
            // ask for the warning through CanProceed.
            this.ShowFinanceLateChargeMoveWarning(this, eventArgs);

            if (eventArgs.CanProceed)
            {
                MessageBox.Show("\"+Finance Charge\" and \"+Late Charge\" need to remain in the\nProduction Adjustment List", "Move Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        protected override bool CanMove(object item, DaveControl sourceList, DaveControl destinationList)
        {
            // The item is cast with as, so an item that is not a DefinitionViewModel reaches the
            // handlers as null. CanProceed is set to true first, so the move is allowed when no
            // handler objects.
            var eventArgs = new ViewActionRequestEventArgs<DefinitionViewModel>(item as DefinitionViewModel);
            eventArgs.CanProceed = true;

            // Any destination other than RightList is treated as a move to Production.
            if (destinationList == this.RightList)
            {
                this.CanMoveTypeToCollections(this, eventArgs);
            }
            else
            {
                this.CanMoveTypeToProduction(this, eventArgs);
            }

            return eventArgs.CanProceed;
        }

        //no semantic changes, UI setup only
        private void AdjustmentTypesSorter(OLVColumn column, SortOrder sortOrder)
        {
            // On each sort request, a new AdjustmentDefinitionSorter for the given column and
            // order replaces the list's ListViewItemSorter.
            column.ListView.ListViewItemSorter = new AdjustmentDefinitionSorter(column, sortOrder);
        }
        #endregion
    }
}

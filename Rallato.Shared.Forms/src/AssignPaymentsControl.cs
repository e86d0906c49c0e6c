/*
 * Shows adjustment definitions in two sorted lists, Collections Total on the left (the Collections
 * property) and Other Collections on the right (OtherCollections), and lets the user move items
 * between them. The constructor builds an ID column and a Description column for each list, then
 * copies captions and tooltips from the DefaultValue attributes on the overrides. The presenter is
 * created on load unless one was already assigned through the public setter. This control
 * overrides neither CanMove nor OnMoveItems, so it raises no move-vetting or warning events of its
 * own.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Rallato.Common.Helpers;
using Rallato.Common.MVPCore;
using Rallato.Common.MVPCore.Commands;
using Rallato.Controls.Core.List;
using Rallato.Controls.Dave;
using Rallato.Shared.Forms;
using Rallato.Shared.Forms.Data;
using Rallato.Persist.Core;

namespace Rallato.Shared.Forms
{
    public partial class AssignPaymentsControl : TwoListControl, IPresenterAware<IPresenter<IAssignPaymentsView>>, IAssignPaymentsView
    {
        /// <summary>
        /// Separate column instances are kept for each list, because the builder methods are called
        /// once per list.
        /// </summary>
        private OLVColumn _collectionsIdColumn;
        private OLVColumn _collectionsDescriptionColumn;
        private OLVColumn _otherCollectionsIdColumn;
        private OLVColumn _otherCollectionsDescriptionColumn;

        public AssignPaymentsControl() : base()
        {
            //no semantic changes, UI setup only
            InitializeComponent();
            
            this.InitializeColumns();
            
            // These lines run after InitializeComponent, which set MoveRightToolTip to an empty
            // string. Each property then takes the text of its own DefaultValue attribute, so
            // MoveRightToolTip becomes "Move selected to Other Collections". A missing attribute
            // or value gives null.
            this.LeftCaption = AttributeHelpers.GetMemberAttribute<DefaultValueAttribute>(this, nameof(LeftCaption))?.Value?.ToString();
            this.RightCaption = AttributeHelpers.GetMemberAttribute<DefaultValueAttribute>(this, nameof(RightCaption))?.Value?.ToString();
            this.MoveLeftToolTip = AttributeHelpers.GetMemberAttribute<DefaultValueAttribute>(this, nameof(MoveLeftToolTip))?.Value?.ToString();
            this.MoveAllLeftToolTip = AttributeHelpers.GetMemberAttribute<DefaultValueAttribute>(this, nameof(MoveAllLeftToolTip))?.Value?.ToString();
            this.MoveRightToolTip = AttributeHelpers.GetMemberAttribute<DefaultValueAttribute>(this, nameof(MoveRightToolTip))?.Value?.ToString();
            this.MoveAllRightToolTip = AttributeHelpers.GetMemberAttribute<DefaultValueAttribute>(this, nameof(MoveAllRightToolTip))?.Value?.ToString();
        }

        #region Collections
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Collections.Generic.IEnumerable<DefinitionViewModel> Collections
        {
            // Collections maps to LeftList here, the opposite side from AssignAdjustmentControl.
            // Only DefinitionViewModel items are returned, and a null Objects yields an empty
            // sequence.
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

        #region OtherCollections
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Collections.Generic.IEnumerable<DefinitionViewModel> OtherCollections
        {
            // OtherCollections reads the right list with the same filtering and empty-sequence
            // rule as Collections.
            get { return RightList.Objects?.OfType<DefinitionViewModel>() ?? Enumerable.Empty<DefinitionViewModel>(); }
            set
            {
                // The setter replaces every object in the right list and then sorts it.
                RightList.Objects = value;
                RightList.Sort();
            }
        }
        #endregion

        #region Reset/Load/Save Commands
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

        #region List List Control GUI properties

        /// <summary>
        /// These pass-through overrides exist to carry the DefaultValue text that the constructor
        /// applies. The left caption has no &amp; prefix, unlike the right caption.
        /// </summary>
        [DefaultValue("Collections Total")]
        public override string LeftCaption
        {
            get { return base.LeftCaption; }
            set { base.LeftCaption = value; }
        }

        [DefaultValue("&Other Collections")]
        public override string RightCaption
        {
            get { return base.RightCaption; }
            set { base.RightCaption = value; }
        }

        [DefaultValue("Move selected to Collections Total")]
        public override string MoveLeftToolTip
        {
            get { return base.MoveLeftToolTip; }
            set { base.MoveLeftToolTip = value; }
        }

        [DefaultValue("Move all to Collections Total")]
        public override string MoveAllLeftToolTip
        {
            get { return base.MoveAllLeftToolTip; }
            set { base.MoveAllLeftToolTip = value; }
        }

        [DefaultValue("Move selected to Other Collections")]
        public override string MoveRightToolTip
        {
            get { return base.MoveRightToolTip; }
            set { base.MoveRightToolTip = value; }
        }

        [DefaultValue("Move all to Other Collections")]
        public override string MoveAllRightToolTip
        {
            get { return base.MoveAllRightToolTip; }
            set { base.MoveAllRightToolTip = value; }
        }
        #endregion

        #region Presenter
        /// <summary>
        /// The setter is public, so a presenter assigned before load is kept, because
        /// GenerateDefaultPresenter builds one only when Presenter is null.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPresenter<IAssignPaymentsView> Presenter { get; set; }

        public IPresenter<IAssignPaymentsView> GenerateDefaultPresenter()
        {
            if (Presenter == null)
            {
                // The default presenter gets this view, a new PaymentAdjustmentTypesDao over
                // Manager.GetNewConnection(), and Common.OptionsProvider.INF.
                Presenter = new AssignPaymentsPresenter(this, new PaymentAdjustmentTypesDao(Manager.GetNewConnection()), Common.OptionsProvider.INF);
            }

            return Presenter;
        }
        #endregion

        #region Control Lifecycle
        
        protected override void OnLoad(EventArgs e)
        {
            // The presenter is ensured before base.OnLoad, so it exists by the time the Load
            // handlers run.
            GenerateDefaultPresenter();

            base.OnLoad(e);
        }
        #endregion

        #region Column Construction

        //no semantic changes, UI setup only
        protected void InitializeColumns()
        {
            // Layout is suspended while each list gets its columns, its Description primary sort
            // column and the AdjustmentTypesSorter callback.
            LeftList.SuspendLayout();
            _collectionsIdColumn = this.BuildIDColumn();
            _collectionsDescriptionColumn = this.BuildDescriptionColumn();

            LeftList.Columns.Add(this._collectionsIdColumn);
            LeftList.Columns.Add(this._collectionsDescriptionColumn);

            LeftList.PrimarySortColumn = this._collectionsDescriptionColumn;
            LeftList.CustomSorter = this.AdjustmentTypesSorter;
            LeftList.LastColumnFillsFreeSpace = true;
            LeftList.ResumeLayout();

            RightList.SuspendLayout();
            _otherCollectionsIdColumn = this.BuildIDColumn();
            _otherCollectionsDescriptionColumn = this.BuildDescriptionColumn();

            RightList.Columns.Add(this._otherCollectionsIdColumn);
            RightList.Columns.Add(this._otherCollectionsDescriptionColumn);

            RightList.PrimarySortColumn = this._otherCollectionsDescriptionColumn;
            RightList.CustomSorter = this.AdjustmentTypesSorter;
            RightList.LastColumnFillsFreeSpace = true;
            RightList.ResumeLayout();
        }

        protected virtual OLVColumn BuildIDColumn()
        {
            // The column binds by nameof to DefinitionViewModel.Id. It starts 32 wide and cannot
            // shrink below 22.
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
            // The Description column sets no fixed width and fills the remaining space, with a
            // minimum of 32.
            var column = new OLVColumn
            {
                Text = "Description",
                AspectName = nameof(DefinitionViewModel.Description),
                MinimumWidth = 32,
                FillsFreeSpace = true,
            };

            return column;
        }

        //no semantic changes, UI setup only
        private void AdjustmentTypesSorter(OLVColumn column, SortOrder sortOrder)
        {
            // Each sort request installs a new AdjustmentDefinitionSorter for the given column and
            // order as the list's item sorter.
            column.ListView.ListViewItemSorter = new AdjustmentDefinitionSorter(column, sortOrder);
        }
        #endregion
    }
}

/*
 * Dialog for picking payment types and adjustment types from two checkable lists, plus a checkbox
 * for whether check detail is included. The constructor builds the designer controls first, then
 * takes the inner list from each wrapper control and gives it columns and a shared sort callback.
 * The list properties read and write the inner lists directly, and the select-all and check-detail
 * flags read the wrappers and the checkbox, so callers always see the live control state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Rallato.Common.MVPCore.Forms;
using Rallato.Controls.Dave;

namespace Rallato.Shared.Forms.ReportForms.DaySheet
{
    public partial class _selectPaymentAdjustmentTypesForm : FormView, ISelectPaymentAdjustmentTypesView
    {
		/// <summary>
		/// Inner lists taken from the two wrapper controls; the type and selection properties go
		/// through these, not through the wrappers.
		/// </summary>
		private readonly DaveControl	_paymentTypesDaveControl;
		private readonly DaveControl	_adjustmentTypesDaveControl;

		private OLVColumn				_adjustmentIdColumn;
		private OLVColumn				_adjustmentDescriptionColumn;
		private OLVColumn				_paymentDescriptionColumn;



		#region Properties

		public IEnumerable<DefinitionViewModel> PaymentTypes
		{
			// The as cast yields null, rather than throwing, when the list's Objects is not an
			// IEnumerable<DefinitionViewModel>.
			get { return _paymentTypesDaveControl.Objects as IEnumerable<DefinitionViewModel>; }
			set { _paymentTypesDaveControl.Objects = value; }
		}
		public IEnumerable<DefinitionViewModel> AdjustmentTypes
		{
			get { return _adjustmentTypesDaveControl.Objects as IEnumerable<DefinitionViewModel>; }
			set { _adjustmentTypesDaveControl.Objects = value; }
		}

		public IEnumerable<DefinitionViewModel> SelectedPaymentTypes
		{
			// OfType keeps only DefinitionViewModel items and skips anything else the list has
			// selected.
			get { return _paymentTypesDaveControl.SelectedObjects.OfType<DefinitionViewModel>(); }
			// A null value is passed on as null; any other sequence is copied into a list once
			// before the control receives it.
			set { _paymentTypesDaveControl.SelectedObjects = value?.ToList(); }
		}
		public IEnumerable<DefinitionViewModel> SelectedAdjustmentTypes
		{
			get { return _adjustmentTypesDaveControl.SelectedObjects.OfType<DefinitionViewModel>(); }
			set { _adjustmentTypesDaveControl.SelectedObjects = value?.ToList(); }
		}
		public bool IsSelectAllAdjustments
		{
			// Reads the wrapper control's AllChecked rather than the inner list, and the designer
			// sets it to true on both lists.
			get { return _adjustmentTypesList.AllChecked; }
			set { _adjustmentTypesList.AllChecked = value; }
		}
		public bool IsSelectAllPayments
		{
			get { return _paymentTypesList.AllChecked; }
			set { _paymentTypesList.AllChecked = value; }
		}
		public bool IsCheckDetailIncluded
		{
			get { return _includeCheckDetailCheckBox.Checked; }
			set { _includeCheckDetailCheckBox.Checked = value; }
		}

		#endregion // Properties



		public _selectPaymentAdjustmentTypesForm()
        {
            InitializeComponent();

			// InitializeComponent must run first because it creates the wrappers; if
			// GetDaveControl returns anything other than a DaveControl, this field is null and the
			// lines below throw.
			_paymentTypesDaveControl = _paymentTypesList.GetDaveControl() as DaveControl;
			_adjustmentTypesDaveControl = _adjustmentTypesList.GetDaveControl() as DaveControl;
			
			// The designer turns AllowGroups on for the wrappers, but grouping is switched off on
			// the inner lists here.
			_paymentTypesDaveControl.ShowGroups = false;
			_adjustmentTypesDaveControl.ShowGroups = false;

			InitializeColumns();
		}



		#region Events

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
		}

		#endregion // Events



		#region Interaction Handling

		/// <summary>
		/// Equal minimum and maximum widths fix the ID column at 32.
		/// </summary>
		private OLVColumn BuildIdColumn()
		{
			return new OLVColumn
			{
				Text = "ID",
				MinimumWidth = 32,
				MaximumWidth = 32,
			};
		}

		/// <summary>
		/// Takes whatever width the fixed columns leave, and is never narrower than 32.
		/// </summary>
		private OLVColumn BuildDescriptionColumn()
		{
			return new OLVColumn
			{
				Text = "Description",
				MinimumWidth = 32,
				FillsFreeSpace = true,
			};
		}

		/// <summary>
		/// The adjustment list gets ID and description columns, while the payment list gets only
		/// description. Each AspectName must match a member name on the listed objects. Each list's
		/// changes sit between SuspendLayout and ResumeLayout, so it lays them out once.
		/// </summary>
		private void InitializeColumns()
		{
			_adjustmentIdColumn = BuildIdColumn();
			_adjustmentIdColumn.AspectName = "Id";

			_adjustmentDescriptionColumn = BuildDescriptionColumn();
			_adjustmentDescriptionColumn.AspectName = "Description";

			_paymentDescriptionColumn = BuildDescriptionColumn();
			_paymentDescriptionColumn.AspectName = "Description";



			_adjustmentTypesDaveControl.SuspendLayout();

			_adjustmentTypesDaveControl.Columns.Add(_adjustmentIdColumn);
			_adjustmentTypesDaveControl.Columns.Add(_adjustmentDescriptionColumn);
			_adjustmentTypesDaveControl.PrimarySortColumn = _adjustmentDescriptionColumn;
			_adjustmentTypesDaveControl.CustomSorter = Sorter; // sort function
			_adjustmentTypesDaveControl.ResumeLayout();



			_paymentTypesDaveControl.SuspendLayout();

			_paymentTypesDaveControl.Columns.Add(_paymentDescriptionColumn);
			_paymentTypesDaveControl.PrimarySortColumn = _paymentDescriptionColumn;
			_paymentTypesDaveControl.CustomSorter = Sorter; // sort function
			_paymentTypesDaveControl.ResumeLayout();
		}

		/// <summary>
		/// Both lists share this callback. It puts a new AdjustmentDefinitionSorter for the given
		/// column and order on that column's own list view, so each list sorts independently.
		/// </summary>
		private void Sorter(OLVColumn column, SortOrder sortOrder)
		{
			column.ListView.ListViewItemSorter = new AdjustmentDefinitionSorter(column, sortOrder);
		}

		#endregion // Interaction Handling
	}
}

/*
 * Form that lists exams for one of four dialog kinds and decides when OK may be used. Open and
 * Delete use a plain list with one highlighted exam; the two select kinds use a checked list
 * capped at five checks. Each selection or check change runs RecomputeEnableDisableStates, and
 * InvokeOk reads the resulting button state to decide whether to close with OK. The navigator
 * drives the form through the IChooseExamViewNavigation methods, and the data object supplies the
 * sorted exams on Load and receives the highlighted date.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Rallato.Common;
using Rallato.Perio;
using Rallato.Perio.Common;
using Rallato.Controls;
using Rallato.Controls.ToolBox;
using Rallato.PerioResources;
using Rallato.Controls.Core.Misc;


namespace Rallato.Perio.ChooseExam
{
	public class ChooseExamView : System.Windows.Forms.Form, IChooseExamViewNavigation
	{
		private System.Windows.Forms.Label _label;
		private System.Windows.Forms.Button _oKButton;
		private System.Windows.Forms.Button _cancelButton;
		public System.Windows.Forms.ListBox ExamsListBox;

		#region cmd vars
		/// <summary>
		/// Short-date strings of exams to tick when the form loads; a null entry ends the list.
		/// </summary>
		private string[] _selectedExams = null;
		#endregion cmd vars

		ChooseExamDialogKind _dlgKind = ChooseExamDialogKind.Open;
		private RallatoErrorProvider rallatoErrorProvider1;
		private System.ComponentModel.IContainer components;
		bool _excludeNewExams = false;
		public void ExcludeNewExams( bool excludeNewExams )
		{
			_excludeNewExams = excludeNewExams;
		}
		public ChooseExamView( ChooseExamDialogKind dlgKind )
		{
			_dlgKind = dlgKind;
			// _dlgKind is assigned first because SupportsMutliSelect reads it to pick the list
			// type.
			if( SupportsMutliSelect )
			{
				// CheckOnClick lets a single click toggle a row; ItemCheck enforces the five-exam
				// cap.
				ExamsListBox = new CheckedListBox();
				(ExamsListBox as CheckedListBox).ItemCheck += new ItemCheckEventHandler(ChooseExamView_ItemCheck);
				(ExamsListBox as CheckedListBox).CheckOnClick = true;
			}
			else
			{
				ExamsListBox = new ListBox();
				ExamsListBox.SelectedIndexChanged += new EventHandler(ExamsListBox_SelectedIndexChanged);
				ExamsListBox.DoubleClick += new EventHandler(ExamsListBox_DoubleClick);
			}
			this.ExamsListBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.ExamsListBox.Location = new System.Drawing.Point(8, 32);
			this.ExamsListBox.Name = "ExamsListBox";
			this.ExamsListBox.Size = new System.Drawing.Size(112, 251);
			this.ExamsListBox.TabIndex = 0;
			// The list is built in code before InitializeComponent so that its type can depend on
			// the kind.
			this.Controls.Add( ExamsListBox );


			InitializeComponent();

			// Only the comparison kind gets the sort-order control, and the Load and OK code reach
			// it whenever sort data exists, so sort data must be supplied only with this kind.
			if (ChooseExamDialogKind.SelectCompareExams == dlgKind)
			{
				examSortOrderControl = new ExamSortOrder();
				examSortOrderControl.Location = new System.Drawing.Point(125, 24);
				examSortOrderControl.Name = "examSortOrderControl";
				// Leaves room for the list on the left: with the 262-pixel designer client width
				// the control is 127 pixels wide.
				int width = ClientRectangle.Width - 135;
				examSortOrderControl.Size = new System.Drawing.Size(width, 110);
				examSortOrderControl.TabIndex = 1;
				this.Controls.Add(examSortOrderControl);

			}
            _oKButton.Text = ChooseExamDialog.OKButtonName(_dlgKind);
			this.Text = ChooseExamDialog.TitleBarText( _dlgKind );
		}
		public bool SupportsMutliSelect
		{
			get{ return _dlgKind == ChooseExamDialogKind.SelectCompareExams || _dlgKind == ChooseExamDialogKind.SelectPerioExams; }
		}
		public bool ReverseSortOrder
		{
			get 
			{ 
				// Without sort data the dates are never reversed.
				if( _sortData == null )
					return false;
				return _sortData.SortOrder == CompareExamsSortOrderEnum.OldestFirst;
			}
		}
		private DateTime _lastSelectedDate;
		public DateTime LastSelectedDate
		{
			set{ _lastSelectedDate = value; }
			get{ return _lastSelectedDate; }
		}
		public void InjectDataSource( IChooseExamData data )
		{
			_data = data;
		}
		public void InjectSelectedExamDates( string[] examDates )
		{
			_selectedExams = examDates;
		}
		public IntPtr getViewHandle()
		{
			// Reading Handle on a disposed form would throw, so a zero handle is returned instead.
			if ( IsDisposed )
				return IntPtr.Zero;
			return Handle;
		}

		private IChooseExamData _data = null;
		private IChooseExamNavigator _navigator;
		public void InjectNavigator( IChooseExamNavigator navigator )
		{
			_navigator = navigator;
			// Registers this view back on the navigator, so the navigator's view is set even if
			// InjectView was never called on it directly.
			_navigator.InjectView( this );
		}

		private ICompareExamsSortOrderData _sortData = null;
		private ExamSortOrder examSortOrderControl;
		public void InjectSortOrderData( ICompareExamsSortOrderData sortOrderData )
		{
			_sortData = sortOrderData;
		}



		#region IChooseExamViewNavigator Members
		
		public void InvokeCancel()
		{
			// Shares the Cancel button's path, which sets SCancelCalled and closes with Cancel.
			cancelButton_Click( null, null );
		}
		public bool SOKCalled = false;
		public bool InvokeOk()
		{
			SOKCalled = true;
			// Refreshes the OK button state first, because each branch below decides by
			// _oKButton.Enabled.
			RecomputeEnableDisableStates(-1);
			switch( _dlgKind )
			{
				case ChooseExamDialogKind.Open : 
					this.DialogResult = DialogResult.OK;
					Close();
					break;
				case ChooseExamDialogKind.SelectCompareExams :
				{
					if( _oKButton.Enabled )
					{
						// Stores the radio choice as the sort order and persists it only when the
						// save box is ticked, before closing with OK.
						if( _sortData != null)
						{
							if( examSortOrderControl.OldestRadioButton.Checked )
								_sortData.SortOrder = CompareExamsSortOrderEnum.OldestFirst;
							else
								_sortData.SortOrder = CompareExamsSortOrderEnum.NewestFirst;
							if (examSortOrderControl.SaveCheckBox.Checked)
								_sortData.SaveSetting();

						}

						this.DialogResult = DialogResult.OK;
						Close();
					}
					else
					{
						RallatoMessageBox.Show(this, "Two to Five exams must be selected.",
                            "Pelnero Dental Systems",
							MessageBoxButtons.OK);
					}
				}
				break;
				case ChooseExamDialogKind.SelectPerioExams :
				{
					if( _oKButton.Enabled )
					{
						this.DialogResult = DialogResult.OK;
						Close();
					}
					else
					{
						RallatoMessageBox.Show(this, "At least one exam must be selected.", 
							"Pelnero Dental Systems",
							MessageBoxButtons.OK);
					}
				}
				break;
				case ChooseExamDialogKind.Delete :
				{
					if( _oKButton.Enabled && ExamsListBox.SelectedItem != null)
					{
						// Asks for confirmation; answering No leaves the form open, and the method
						// returns false.
						DialogResult dlgRes = RallatoMessageBox.Show(this, "Delete the exam dated " + ((IPerioExam)ExamsListBox.SelectedItem).ShortDate + "?",
							"Pelnero Perio Chart",
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Question);
						if( DialogResult.Yes== dlgRes )
						{
							this.DialogResult = DialogResult.OK;
							Close();
						}
					}
				}
				break;
				default :
					this.DialogResult = DialogResult.Cancel;
					break;
			}
			// True only when a branch above set OK, so callers such as the navigator learn whether
			// the form is closing.
			if( DialogResult.OK == this.DialogResult )
				return true;
			return false;
		}
		public bool InvokeMoveRelative( int cnt )
		{
			// Clamps the target to the list bounds: with 3 items, index 1 and cnt 5 gives 6,
			// clamped to 2, so the selection moves and true is returned; repeating the call from
			// index 2 returns false.
			int oldIndex = ExamsListBox.SelectedIndex;
			int index = oldIndex + cnt;
			if(index < 0)
				index = 0;
			if(index > ExamsListBox.Items.Count-1)
				index = ExamsListBox.Items.Count-1;
			if(index != ExamsListBox.SelectedIndex)
				ExamsListBox.SelectedIndex = index;
			if(oldIndex == index)
				return false;
			return true;
		}
		public void InvokePageRelative( int cnt )
		{
			// Moves by one less than the number of whole rows that fit, so one row stays in view
			// across pages: if 19 rows fit, cnt -1 moves up 18. A zero item height leaves
			// pageCount 0 and no move.
			int pageCount = 0;
			if( ExamsListBox.ItemHeight > 0 )
				pageCount = ExamsListBox.ClientSize.Height / ExamsListBox.ItemHeight;
			if( pageCount - 1 > 0 )
				pageCount--;
			InvokeMoveRelative( pageCount * cnt );
		}
		public void SelectFirstItem()
		{
			ExamsListBox.SelectedIndex = 0;
		}
		public void SelectLastItem()
		{
			ExamsListBox.SelectedIndex = ExamsListBox.Items.Count-1;
		}
		public bool SelectCurItem()
		{
			// Toggles the check on the highlighted row, or on the first row when none is
			// highlighted, and returns the new state; it needs the checked list used by the
			// multi-select kinds.
			int index = ExamsListBox.SelectedIndex;
			if( index < 0 )
				index = 0;
			bool curState = (ExamsListBox as CheckedListBox).GetItemChecked( index );
			(ExamsListBox as CheckedListBox).SetItemChecked( index, !curState );
			return !curState;
		}
		public void SelectDate( DateTime date )
		{
			// FindString matches the start of each item's display text (ShortDate) and returns -1
			// when nothing matches, which clears the selection.
			ExamsListBox.SelectedIndex = ExamsListBox.FindString( date.ToShortDateString() );
		}
		public void SelectItem( int index )
		{
			ExamsListBox.SelectedIndex = index;
		}

		#endregion

		#region Misc Private Functions

		private void CheckExamsBeingViewed()
		{
			// Ticks the first row whose ShortDate equals each listed date; a null entry stops the
			// scan, and dates with no matching row are skipped.
			foreach( string examDate in _selectedExams )
			{
				if( examDate == null )
					break;

				for( int i = 0; i < ExamsListBox.Items.Count; i++ )
				{
					if( examDate.Equals( (ExamsListBox.Items[i] as IPerioExam).ShortDate ) )
					{
						(ExamsListBox as CheckedListBox).SetItemChecked( i, true );
						break;
					}
				}
			}
		}

		#endregion Misc Private Functions

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseExamView));
			this._label = new System.Windows.Forms.Label();
			this._oKButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this.rallatoErrorProvider1 = new Rallato.Controls.Core.Misc.RallatoErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.rallatoErrorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// _label
			// 
			this._label.AutoSize = true;
			this._label.Location = new System.Drawing.Point(10, 9);
			this._label.Name = "_label";
			this._label.Size = new System.Drawing.Size(53, 17);
			this._label.TabIndex = 1;
			this._label.Text = "&Exams:";
			// 
			// _oKButton
			// 
			this._oKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._oKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._oKButton.Location = new System.Drawing.Point(166, 222);
			this._oKButton.Name = "_oKButton";
			this._oKButton.Size = new System.Drawing.Size(86, 26);
			this._oKButton.TabIndex = 2;
			this._oKButton.Text = "default";
			this._oKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// _cancelButton
			// 
			this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._cancelButton.Location = new System.Drawing.Point(166, 259);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(86, 26);
			this._cancelButton.TabIndex = 3;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// rallatoErrorProvider1
			// 
			this.rallatoErrorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.rallatoErrorProvider1.ContainerControl = this;
			this.rallatoErrorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("rallatoErrorProvider1.Icon")));
			// 
			// ChooseExamView
			// 
			this.AcceptButton = this._oKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this._cancelButton;
			this.ClientSize = new System.Drawing.Size(262, 302);
			this.ControlBox = false;
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._oKButton);
			this.Controls.Add(this._label);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(259, 150);
			this.Name = "ChooseExamView";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "default Exam";
			this.Activated += new System.EventHandler(this.OpenExamView_Activated);
			this.Deactivate += new System.EventHandler(this.OpenExamView_Deactivate);
			this.Load += new System.EventHandler(this.OpenExamView_Load);
			((System.ComponentModel.ISupportInitialize)(this.rallatoErrorProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region List Box Events
		public void ExamsListBox_SelectedIndexChanged( object sender, EventArgs e )
		{
			// Pushes the highlighted exam's date into the data object on each change, skipping
			// index -1, which means no selection.
			if( ExamsListBox.SelectedIndex >= 0 )
				_data.Date = (ExamsListBox.SelectedItem as IPerioExam).DateOfExam;
			this.RecomputeEnableDisableStates(-1);
		}
		/// <summary>
		/// Only single-select kinds attach this handler, so a double-click confirms just as the OK
		/// button would.
		/// </summary>
		public void ExamsListBox_DoubleClick( object sender, EventArgs e )
		{
			InvokeOk();
		}
		public void ChooseExamView_ItemCheck( object sender, ItemCheckEventArgs e )
		{
			// ItemCheck fires before the state changes, so CheckedItems.Count still holds the old
			// total: a sixth check is reverted here, and otherwise the row index is passed on so
			// the recount can allow for the pending change.
			if( ( ( e.NewValue == CheckState.Checked ) && 
				( ( ExamsListBox as CheckedListBox ).CheckedItems.Count >= 5 ) ) )
			{
				e.NewValue = CheckState.Unchecked;
			}
			else
				this.RecomputeEnableDisableStates(e.Index);
		}
		private void RecomputeEnableDisableStates(int idx)
		{
			// Single-select kinds need one highlighted item; Delete further refuses exams in history
			// or on a claim.
			if(!SupportsMutliSelect)
			{
				if( ExamsListBox.SelectedItems.Count > 0 )
				{
					this._oKButton.Enabled = true;
					//
					// Additional Delete validation
					//
					if(ChooseExamDialogKind.Delete == this._dlgKind)
					{
						// Ensure that none of the selected exams are in history or attached to a claim
						bool deleteSelection = false;

						foreach(IPerioExam ex in ExamsListBox.SelectedItems)
						{
							if (ex.AttachedToClaim == true || ex.History == true)
							{
								deleteSelection = true;
								break;
							}
						}

						// clear any previous error
						rallatoErrorProvider1.SetError(_label, string.Empty);

						if (deleteSelection == true)
						{
							string errorMessage = "This exam is in history or attached to a claim and cannot be deleted.";

							rallatoErrorProvider1.SetError(_label, errorMessage);
							this._oKButton.Enabled = false;
							return;
						}
						else
						{
							this._oKButton.Enabled = true;
						}
					}
				}
				else
				{
					this._oKButton.Enabled = false;
				}
			}
			else
			{
				//We are in a multi-select mode (SelectCompareExams or SelectPerioExams). 
				//CheckedExamsCount identifies:
				// The number of exams currently checked. 
				// If index is not -1, then it means there is a change in the state
				// for that index ie: It was checked and will get unchecked or vice-versa. 
				// Compute the checked count accordingly
				
				int checkedExamsCount = -1;
				checkedExamsCount = (ExamsListBox as CheckedListBox).CheckedItems.Count;

				// Example: 2 rows are ticked and the user ticks a third. The count reads 2 and the
				// row is still unchecked, so 3 is used, which is in range and enables OK.
				if(-1 != idx)
				{
					if((ExamsListBox as CheckedListBox).GetItemChecked(idx))
						checkedExamsCount--;
					else
						checkedExamsCount++;
				}

				// Comparison requires two to five exams and perio selection at least one, matching the messages shown in InvokeOk.
				int minCount = (ChooseExamDialogKind.SelectPerioExams == this._dlgKind) ? 1 : 2;
				if(checkedExamsCount >= minCount && checkedExamsCount <= 5)
				{
					this._oKButton.Enabled = true;
				}
				else
				{				
					this._oKButton.Enabled = false;				
				}
			}
		}
		#endregion

		#region Form Events
		private void OKButton_Click(object sender, EventArgs e)
		{
			InvokeOk();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			// Records that cancel ran, for callers that inspect SCancelCalled after the form
			// closes.
			SCancelCalled = true;
			this.DialogResult = DialogResult.Cancel;
			Close();
		}
		public bool SCancelCalled = false;
		#endregion

		#region Dialog Events
		public void OpenExamView_Load(object sender, System.EventArgs e)
		{
			// Binds the list to the exams sorted for this kind and shows each ShortDate, then
			// ticks preselected exams and sets the OK state before requiring an injected
			// navigator.
			List<IPerioExam> exams = _data.GetSortedExams(_dlgKind);
			ExamsListBox.DataSource = exams;
			ExamsListBox.DisplayMember = "ShortDate";
			if(_selectedExams != null)
				CheckExamsBeingViewed();
			RecomputeEnableDisableStates(-1);

			if( _navigator == null )
				throw new Exception( "navigator not initialized" );


			if (_sortData != null)
			{
				// Shows the stored order in the radio buttons so that InvokeOk reads it back
				// unchanged unless the user alters it.
				if (_sortData.SortOrder == CompareExamsSortOrderEnum.OldestFirst)
					examSortOrderControl.OldestRadioButton.Checked = true;
				else
					examSortOrderControl.NewestRadioButton.Checked = true;
			}

		}
		private void DateSelector_DateSelect( object data )
		{
			DateTime date = (DateTime)data;
			// Selects the exam stored for that date only when the data holds one; otherwise the
			// selection is left unchanged.
			if( _data.Exams().HasExamOn( date ) )
				ExamsListBox.SelectedItem = _data.Exams()[date];
		}
		private void OpenExamView_Activated(object sender, System.EventArgs e)
		{
			// Forwards form activation to the navigator, which raises its Activated event.
			_navigator.Activate();
		}

		#endregion

		private void OpenExamView_Deactivate(object sender, System.EventArgs e)
		{
			_navigator.Deactivate();
		}

		#region Dialog Keyboard Shortcuts
		protected override bool ProcessMnemonic( char charCode )
		{
			// Returns true for every character, so no mnemonic reaches the base form: E highlights
			// the first exam, O and D confirm, and other letters do nothing.
			bool ret = true;
			switch( charCode )
			{ 
				case 'E': 
				case 'e': 
					ExamsListBox.SelectedIndex = 0;
					break; 
				case 'O': 
				case 'o': 
				case 'D': 
				case 'd': 
					InvokeOk();
					break; 
				default : 
					break; 
			} 
			return ret;
		}
		#endregion

	}
}

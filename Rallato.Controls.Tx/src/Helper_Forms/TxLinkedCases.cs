/*
 * Shows a modal dialog where the user picks which open treatment cases are linked as alternates of
 * each other, and which of them is recommended. Launch checks the case-link permission, stores the
 * case collection and the chosen case, and opens the dialog; the Load handler then fills the
 * checked list and the combo. The combo mirrors the checked items: the ItemCheck handler adds or
 * removes each case as it is checked or unchecked, so both controls share the same CaseListItem
 * objects. On OK the checked cases are written into an alternate case set, or the set is deleted
 * when nothing is checked.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Rallato.Shared.Legacy;
using Rallato.POAssist;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep;

namespace Rallato.Controls.Tx.Helper_Forms {
	/// <summary>
	/// Summary description for TxLinkedCases.
	/// </summary>
	public class TxLinkedCases : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox RecommendedCaseCombo;
		private System.Windows.Forms.CheckedListBox LinkedCasesCheckedListBox;
		private Infragistics.Win.Misc.UltraButton okButton;
		private Infragistics.Win.Misc.UltraButton cancelButton;

		/// <summary>
		/// Set by Setup before ShowDialog and read by the Load and click handlers; the dialog
		/// changes these objects directly.
		/// </summary>
		private Rallato.POAssist.Progress.TxCases.TreatmentCases m_treatments;
		private Rallato.POAssist.Progress.TxCases.TxCase m_case;

		private System.ComponentModel.Container components = null;

		private TxLinkedCases()
		{
			InitializeComponent();
		}
		static public void Launch(Rallato.POAssist.Progress.TxCases.TreatmentCases treatments, Rallato.POAssist.Progress.TxCases.TxCase txcase) 
		{
			// Without the permission nothing is shown and nothing changes.
			if (Password.CheckRights(Password.EPermission.TX__CASE_LINKS)) {
				TxLinkedCases dlg = new TxLinkedCases();
				dlg.Setup(treatments,txcase);
				dlg.ShowDialog();
			}
		}
		private void Setup(Rallato.POAssist.Progress.TxCases.TreatmentCases treatments, Rallato.POAssist.Progress.TxCases.TxCase selectedCase) 
		{
			this.m_treatments		= treatments;
			this.m_case				= selectedCase;
		}
		/// <summary>
		/// Completed cases are left out. Cases already in a different alternate set are also left
		/// out, so a case can't be pulled from one set into another here. The chosen case and its
		/// current set partners start checked, and unlinked cases start unchecked.
		/// </summary>
		private void PopulateListBox(Rallato.POAssist.Progress.TxCases.TreatmentCases treatments, Rallato.POAssist.Progress.TxCases.TxCase selectedCase) 
		{
			foreach (TxCase tempCase in treatments.AllCases) 
			{
				if (tempCase.Status != ECaseStatus.Completed) 
				{
					if (tempCase == selectedCase) 
					{
						AddCheckedListItem(tempCase,true);
					} 
					else if (tempCase.AlternateCaseSet == null) 
					{
						AddCheckedListItem(tempCase,false);
					} 
					else if (tempCase.AlternateCaseSet == selectedCase.AlternateCaseSet) 
					{
						AddCheckedListItem(tempCase,true);
					}
				}
			}
		}
		private void AddCheckedListItem(TxCase addcase, bool checkit) 
		{
			// The list is sorted, so Add returns the sorted position. The item is selected before
			// it is checked because the ItemCheck handler finds its item through SelectedItem, not
			// through the event index.
			int index = this.LinkedCasesCheckedListBox.Items.Add(new CaseListItem(addcase));
			this.LinkedCasesCheckedListBox.SelectedIndex=index;
			LinkedCasesCheckedListBox.SetItemChecked(index,checkit);
		}
		/// <summary>
		/// Picks the recommended entry in this order: the current set's recommended case, then the
		/// default case if it is unlinked, then the chosen case, then the selected list item, then
		/// the first combo entry. Each of the first three is taken only if it is checked; a null
		/// result clears the combo selection.
		/// </summary>
		private void SetDefaultComboBoxSelection(Rallato.POAssist.Progress.TxCases.TreatmentCases treatments, Rallato.POAssist.Progress.TxCases.TxCase selectedCase) 
		{
			CaseListItem item = null;
			if (selectedCase.AlternateCaseSet != null) 
			{
				item = this.FindCaseItemInCheckedListBox(selectedCase.AlternateCaseSet.RecomendedCase,true);
			} 
			else if (treatments.DefaultCase.AlternateCaseSet == null) 
			{
				item = this.FindCaseItemInCheckedListBox(treatments.DefaultCase,true);
			}
			if (item == null) 
			{
				item = this.FindCaseItemInCheckedListBox(selectedCase,true);
			}
			if (item == null && this.LinkedCasesCheckedListBox.CheckedIndices.Contains(this.LinkedCasesCheckedListBox.SelectedIndex)) 
			{
				item = (CaseListItem)this.LinkedCasesCheckedListBox.SelectedItem;
			}
			if (item == null && this.RecommendedCaseCombo.Items.Count > 0) 
			{
				item = (CaseListItem)this.RecommendedCaseCombo.Items[0];
			}
			this.RecommendedCaseCombo.SelectedItem = item;
		}
		private void Populate(Rallato.POAssist.Progress.TxCases.TreatmentCases treatments, Rallato.POAssist.Progress.TxCases.TxCase selectedCase) 
		{
			// The list must be filled first, because choosing the combo default looks only at
			// checked items.
			PopulateListBox(this.m_treatments,this.m_case);
			SetDefaultComboBoxSelection(this.m_treatments,this.m_case);
			EnableDisableControls();
		}
		private void EnableDisableControls() 
		{
			// A single candidate leaves nothing to choose, so the combo stays disabled.
			if (this.RecommendedCaseCombo.Items.Count > 1) 
			{
				this.RecommendedCaseCombo.Enabled = true;
			} 
			else 
			{
				this.RecommendedCaseCombo.Enabled = false;
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.okButton = new Infragistics.Win.Misc.UltraButton();
			this.cancelButton = new Infragistics.Win.Misc.UltraButton();
			this.RecommendedCaseCombo = new System.Windows.Forms.ComboBox();
			this.LinkedCasesCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Recommended Case:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Linked Cases:";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(120, 232);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 4;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(205, 232);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "Cancel";
			// 
			// RecommendedCaseCombo
			// 
			this.RecommendedCaseCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.RecommendedCaseCombo.Enabled = false;
			this.RecommendedCaseCombo.Location = new System.Drawing.Point(8, 24);
			this.RecommendedCaseCombo.Name = "RecommendedCaseCombo";
			this.RecommendedCaseCombo.Size = new System.Drawing.Size(272, 21);
			this.RecommendedCaseCombo.Sorted = true;
			this.RecommendedCaseCombo.TabIndex = 6;
			// 
			// LinkedCasesCheckedListBox
			// 
			this.LinkedCasesCheckedListBox.CheckOnClick = true;
			this.LinkedCasesCheckedListBox.Location = new System.Drawing.Point(8, 80);
			this.LinkedCasesCheckedListBox.Name = "LinkedCasesCheckedListBox";
			this.LinkedCasesCheckedListBox.Size = new System.Drawing.Size(280, 139);
			this.LinkedCasesCheckedListBox.Sorted = true;
			this.LinkedCasesCheckedListBox.TabIndex = 7;
			this.LinkedCasesCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.LinkedCasesCheckedListBox_ItemCheck);
			// 
			// TxLinkedCases
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.LinkedCasesCheckedListBox);
			this.Controls.Add(this.RecommendedCaseCombo);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TxLinkedCases";
			this.ShowInTaskbar = false;
			this.Text = "Linked Cases";
			this.Load += new System.EventHandler(this.TxLinkedCases_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handler
		/// <summary>
		/// Searches either every item or only the checked ones, comparing cases with ==. Returns
		/// null for a null case or when no item matches.
		/// </summary>
		private CaseListItem FindCaseItemInCheckedListBox(TxCase txcase, bool lookOnlyatChecks)
		{
			if (txcase != null)
			{
				ICollection iTemp;
				if (!lookOnlyatChecks)
				{
					iTemp = this.LinkedCasesCheckedListBox.Items;
				}
				else
				{
					iTemp = this.LinkedCasesCheckedListBox.CheckedItems;
				}
				foreach(CaseListItem lItem in iTemp)
				{
					if(txcase == lItem.Case)
					{
						return(lItem);
					}
				}
			}
			return(null);
		}
		private void TxLinkedCases_Load(object sender, System.EventArgs e)
		{
			try 
			{
				// A failure is reported, but the dialog still opens with whatever was filled.
				Populate(this.m_treatments,this.m_case);
			}catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"Pelnero Dental Systems, Inc.");
			}
		}
		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			//If no cases are selected to be linked and there is an alternatecaseset for this case then unlink 
			//all cases in the alternatecaseset.
			if (this.LinkedCasesCheckedListBox.CheckedItems.Count == 0 
				&& this.m_case.AlternateCaseSet != null) 
			{
				// An empty selection on a linked case removes the whole set.
				if (this.m_case.AlternateCaseSet.DbDelete().Result != EDBResult.Success) 
				{
					MessageBox.Show("Unable to unlink cases");
				}
			} 
			else if (this.LinkedCasesCheckedListBox.CheckedItems.Count < 2 
				|| this.LinkedCasesCheckedListBox.CheckedItems.Count > 4) 
			{
				// Zero checked on an unlinked case also ends here. Setting None stops the OK
				// button's DialogResult from closing the dialog.
				MessageBox.Show("You must select 2 to 4 cases to be linked","Treatment Planner", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.DialogResult = DialogResult.None;
			} 
			else 
			{
				// Events stay suspended while the set is rebuilt; every path below resumes them.
				this.m_treatments.SuspendEvents();

				try 
				{
					CaseListItem currentCaseItem					= this.FindCaseItemInCheckedListBox(this.m_case,true);
					TxCase recommendedCase						= ((CaseListItem)this.RecommendedCaseCombo.SelectedItem).Case;
					AlternateCaseSet alternates					= null;
					// The current set is reused only when the chosen case is still checked;
					// otherwise a new set is started around the recommended case.
					if (currentCaseItem != null && (currentCaseItem.Case.AlternateCaseSet != null)) 
					{
						alternates = currentCaseItem.Case.AlternateCaseSet;
					} 
					else 
					{
						alternates = AlternateCaseSet.CreateNewAlternateCaseSet(recommendedCase,this.m_treatments);
					}

					if (alternates == null) 
					{
						// DialogResult is left at OK here, so the dialog still closes.
						MessageBox.Show("Unable to create links","Pelnero Dental Systems");
						this.m_treatments.ResumeEvents();
						return;
					}
					// Drops set members the user unchecked; the loop below then adds newly checked
					// ones.
					foreach (TxCase casesInAltSet in alternates.Cases) 
					{
						if (FindCaseItemInCheckedListBox(casesInAltSet,true) == null) 
						{
							alternates.UnlinkCase(casesInAltSet);
						}
					}
					foreach (CaseListItem item in this.LinkedCasesCheckedListBox.CheckedItems) 
					{
						if (!alternates.Contains(item.Case)) 
						{
							alternates.LinkCase(item.Case);
						}
					}
					// When the default case becomes a non-recommended alternate, a new default
					// case is created, dated by GetFutureDate from today for this patient.
					if (alternates.Contains(this.m_treatments.DefaultCase) 
						&& recommendedCase != this.m_treatments.DefaultCase) 
					{
						DateTime NextFutureDate;
						TxCaseHelper.CalcFutureDate.GetFutureDate(DateTime.Today,out NextFutureDate,TxCaseHelper.CurrentFDR,this.m_treatments.Progress.Patient.PatientId);
						string reason="";
						if (Password.GetLoggedUserId()==null)
							reason="Case created by user: unknown";
						else
							reason= "Case created by user: " + Password.GetLoggedUserId();
						this.m_treatments.CreateNewDefaultCase(reason,NextFutureDate,TxCaseHelper.DefaultCaseTemplate);
					}
					// Runs last, after the links are final, so the recommended case is already a
					// member of the set.
					alternates.SetRecomended(recommendedCase);
				} 
				catch (Exception ex) 
				{
					MessageBox.Show(ex.Message,"Pelnero Dental Systems, Inc.");
				}
				// Sits after the catch so events resume even when a step above throws.
				this.m_treatments.ResumeEvents();
			}
		}
		private void LinkedCasesCheckedListBox_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (e.NewValue == CheckState.Checked) 
			{
				// The combo holds exactly the checked cases, so its count stands in for the
				// checked count. Setting NewValue back to Unchecked cancels the check before it
				// takes effect.
				if (this.RecommendedCaseCombo.Items.Count == 4) 
				{
					MessageBox.Show("A limit of 4 Cases may be linked together as alternates.","Treatment Planner", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					e.NewValue = CheckState.Unchecked;
				} 
				else 
				{
					int newItemIndex = 0;
					// A case already in the combo is not added again, and newItemIndex then stays
					// 0.
					if (!this.RecommendedCaseCombo.Items.Contains(this.LinkedCasesCheckedListBox.SelectedItem)) 
					{
						newItemIndex = this.RecommendedCaseCombo.Items.Add(this.LinkedCasesCheckedListBox.SelectedItem);
					}
					this.RecommendedCaseCombo.Enabled = true;
					// Checking the default case makes it the recommended one. Otherwise a
					// selection is made only when the combo had been empty.
					if (((CaseListItem)this.LinkedCasesCheckedListBox.SelectedItem).Case == this.m_treatments.DefaultCase) 
					{
						this.RecommendedCaseCombo.SelectedIndex = newItemIndex;
					} 
					else if (this.RecommendedCaseCombo.Items.Count == 1) 
					{
						this.RecommendedCaseCombo.SelectedIndex = 0;
					}
				}
			} 
			else 
			{
				bool setDefaultRecomendedCase = false;
				// Comparing the unchecked item with the combo selection before removing it tells
				// whether the recommended case is being dropped.
				if (this.LinkedCasesCheckedListBox.Items[this.LinkedCasesCheckedListBox.SelectedIndex] == this.RecommendedCaseCombo.SelectedItem) 
				{
					// recommended case deleted
					setDefaultRecomendedCase = true;
				}
				this.RecommendedCaseCombo.Items.Remove(this.LinkedCasesCheckedListBox.SelectedItem);
				if (setDefaultRecomendedCase) 
				{
					// ItemCheck fires before the check state changes, so the case being unchecked
					// still counts as checked here. The fallback below picks the first remaining
					// entry if no selection results.
					SetDefaultComboBoxSelection(this.m_treatments,this.m_case);
					if (this.RecommendedCaseCombo.SelectedItem == null && this.RecommendedCaseCombo.Items.Count > 0) 
					{
						this.RecommendedCaseCombo.SelectedIndex = 0;
					}
				}
			}
			EnableDisableControls();
		}
		#endregion
		/// <summary>
		/// Wraps a case so both controls show its Description. The list and the combo hold the same
		/// wrapper instance, so Contains and Remove on the combo find the item taken from the list.
		/// </summary>
		public class CaseListItem 
		{
			private TxCase m_case;
			public CaseListItem(TxCase txcase) 
			{
				this.m_case=txcase;
			}
			public TxCase Case 
			{
				get 
				{
					return this.m_case;
				}
			}
			public override string ToString() 
			{
				return this.m_case.Description;
			}
		}
	}
}

/*
 * Lets the user choose which open treatment cases are linked as alternates of one another and
 * which of them is recommended. Launch checks the TxChangeTreatmentCase permission, stores the
 * case collection and starting case through Setup, and shows the dialog. Load then fills the
 * checked list, picks a recommended case and sets whether the combo is enabled. The combo mirrors
 * the checked items, because the ItemCheck handler adds or removes each entry as its box changes.
 * On OK the checked cases are written into an alternate case set, or the existing set is deleted
 * when nothing is checked.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.Misc;

using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.TxCases;
using Rallato.Common.TxPresenter;

namespace Rallato.Controls.TxPresenter.Helper_Forms
{
	public class TxLinkedCases : Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.ComboBox RecommendedCaseCombo;
		private System.Windows.Forms.CheckedListBox LinkedCasesCheckedListBox;
		private UltraButton okButton;
		private UltraButton cancelButton;
		/// <summary>
		/// Case collection and starting case, stored by Setup before the dialog is shown and read
		/// by Populate and the OK handler.
		/// </summary>
		Rallato.POAssist.Progress.TxCases.TreatmentCases m_treatments = null;
		Rallato.POAssist.Progress.TxCases.TxCase m_case = null;


		private TxLinkedCases()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Without the right, the method returns silently and no dialog appears.
		/// </summary>
		public static void Launch(Rallato.POAssist.Progress.TxCases.TreatmentCases treatments, 
			Rallato.POAssist.Progress.TxCases.TxCase txcase)
		{	if (!Rallato.Shared.Legacy.Password.CheckRights(Rallato.Common.Security.EPermission.TxChangeTreatmentCase)) 
			{
				return;
			}
			TxLinkedCases dialog = new TxLinkedCases();
			dialog.Setup(treatments, txcase);
			dialog.ShowDialog();
		}

		private void Setup(Rallato.POAssist.Progress.TxCases.TreatmentCases treatments,
			Rallato.POAssist.Progress.TxCases.TxCase selectedCase)
		{
			m_treatments = treatments;
			m_case = selectedCase;
		}

		private void PopulateListBox(Rallato.POAssist.Progress.TxCases.TreatmentCases treatments,
			Rallato.POAssist.Progress.TxCases.TxCase selectedCase)
		{
			// Completed cases are skipped. The starting case and cases in its alternate set are
			// added checked, and unlinked cases are added unchecked. Cases that belong to some
			// other set are left out.
			foreach(Rallato.POAssist.Progress.TxCases.TxCase txcase in treatments.AllCases)
			{
				if(txcase.Status != Rallato.PORep.ECaseStatus.Completed)
				{	 
					if(txcase == selectedCase)
						AddCheckedListItem(txcase, true);
					else if (txcase.AlternateCaseSet == null)
					{
						AddCheckedListItem(txcase, false);
					}
					else if(txcase.AlternateCaseSet == selectedCase.AlternateCaseSet)
						AddCheckedListItem(txcase, true);
				}
			}						
		}

		/// <summary>
		/// Wraps a case for both the list and the combo, which show Description through ToString
		/// and sort by it. The same instance goes into both controls, so selection and removal
		/// match by reference.
		/// </summary>
		public class CaseListItem
		{
			Rallato.POAssist.Progress.TxCases.TxCase m_case;

			public CaseListItem(Rallato.POAssist.Progress.TxCases.TxCase txcase)
			{
				m_case = txcase;
			}

			public Rallato.POAssist.Progress.TxCases.TxCase Case
			{
				get{return m_case;}				
			}

            /// <summary>
            /// Return Treatment Case Desc. This is what is populated in the list.
            /// </summary>
			public override string ToString()
			{
				return m_case.Description;
			}
		}

		private void AddCheckedListItem(Rallato.POAssist.Progress.TxCases.TxCase addcase, bool checkit)
		{
			// The list is sorted, so Add returns the item's sorted position. The item is selected
			// before it is checked because the ItemCheck handler finds the changing item through
			// SelectedItem.
			int index = LinkedCasesCheckedListBox.Items.Add(new CaseListItem(addcase));
			LinkedCasesCheckedListBox.SelectedIndex = index;
			LinkedCasesCheckedListBox.SetItemChecked(index, checkit);
		}

		/// <summary>
		/// Chooses the recommended entry from checked items only, in this order: the recommended
		/// case of the starting case's set, then the default case when neither it nor the starting
		/// case is in a set, then the starting case, then the list's current selection, then the
		/// first combo item. If the combo is empty the selection is set to null.
		/// </summary>
		private void SetDefaultComboBoxSelection(Rallato.POAssist.Progress.TxCases.TreatmentCases treatments,
			Rallato.POAssist.Progress.TxCases.TxCase selectedCase)
		{
			CaseListItem ls = null;
			if (selectedCase.AlternateCaseSet != null)
				ls = FindCaseItemInCheckedListBox(selectedCase.AlternateCaseSet.RecomendedCase, true);
			else if (treatments.DefaultCase.AlternateCaseSet == null)
			{
				ls = FindCaseItemInCheckedListBox(treatments.DefaultCase, true);
			}

			if (ls == null)
			{
				ls = FindCaseItemInCheckedListBox(selectedCase, true);
			}

			if (ls == null && LinkedCasesCheckedListBox.CheckedIndices.Contains(LinkedCasesCheckedListBox.SelectedIndex))
				ls = (CaseListItem)LinkedCasesCheckedListBox.SelectedItem;

			if(ls == null && RecommendedCaseCombo.Items.Count > 0)
			{
				ls = (CaseListItem)RecommendedCaseCombo.Items[0];
			}
			RecommendedCaseCombo.SelectedItem = ls;
		}

		private void Populate(Rallato.POAssist.Progress.TxCases.TreatmentCases treatments,
			Rallato.POAssist.Progress.TxCases.TxCase selectedCase)
		{		
			PopulateListBox(m_treatments, m_case);
			SetDefaultComboBoxSelection(m_treatments, m_case);
			EnableDisableControls();
		}

		private void EnableDisableControls()
		{
			// The recommended case can only be changed once at least two cases are linked.
			if(RecommendedCaseCombo.Items.Count > 1)
				RecommendedCaseCombo.Enabled = true;
			else
				RecommendedCaseCombo.Enabled = false;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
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

		/// <summary>
		/// Matches on reference equality of the case and returns null for a null case or when
		/// nothing matches.
		/// </summary>
		private CaseListItem FindCaseItemInCheckedListBox(TxCase txcase, bool lookOnlyatChecks)
		{
			if (txcase != null) 
			{
				ICollection items;

				if(!lookOnlyatChecks)
					items = LinkedCasesCheckedListBox.Items;
				else
					items = LinkedCasesCheckedListBox.CheckedItems;
				
				foreach(CaseListItem x in items)
				{
					if(txcase == x.Case)
						return x;
				}
			}
			return null;
		}

		private void TxLinkedCases_Load(object sender, System.EventArgs e)
		{	
			try
			{
				// Errors while filling the controls are shown in a message box, and the dialog
				// stays open.
				Populate(m_treatments, m_case);
			}
			catch(Exception Exp)
			{
				MessageBox.Show(Exp.Message, "Example Practice Software, Inc.");
			}
		}

		/// <summary>
		/// okButton has DialogResult OK, so the form closes after this handler unless DialogResult
		/// is reset to None.
		/// </summary>
		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			// Unchecking every case of a linked case deletes its whole set, and the dialog closes
			// even if the delete fails. With nothing checked and no set, the count check below
			// keeps the dialog open.
			if(LinkedCasesCheckedListBox.CheckedItems.Count == 0 && m_case.AlternateCaseSet != null)
			{
				if(m_case.AlternateCaseSet.DbDelete().Result != EDBResult.Success)
					MessageBox.Show("Unable to unlink cases");
				
				return;
			}
			else if(LinkedCasesCheckedListBox.CheckedItems.Count < 2 || LinkedCasesCheckedListBox.CheckedItems.Count > 4)
			{
				MessageBox.Show("You must select 2 to 4 cases to be linked", "Treatment Planner", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				return;
			}

			// Events stay suspended for the whole batch of link changes. Every path after this
			// point resumes them, including the early return and the error path.
			m_treatments.SuspendEvents();
			try
			{
				
				CaseListItem findcase = FindCaseItemInCheckedListBox(m_case, true);

				Rallato.POAssist.Progress.TxCases.TxCase recommendedcase = ((CaseListItem)RecommendedCaseCombo.SelectedItem).Case;
				AlternateCaseSet alternate = null;

				// The starting case's existing set is reused only if that case is still checked;
				// otherwise a new set is built around the recommended case.
				if(findcase != null && findcase.Case.AlternateCaseSet != null)
					alternate = findcase.Case.AlternateCaseSet;
				else
					alternate = AlternateCaseSet.CreateNewAlternateCaseSet(recommendedcase, 
						m_treatments);

				if(alternate == null)
				{	
					MessageBox.Show("Unable to create links", "Example Practice Software");
					m_treatments.ResumeEvents();
					return;
				}

				// Removed all cases checked off the list
				foreach(TxCase txcase in alternate.Cases)
				{
					if(FindCaseItemInCheckedListBox(txcase, true) == null)
						alternate.UnlinkCase(txcase);
				}
				
				// Now we add the alternate cases here
				foreach(CaseListItem linkedCaseItem in LinkedCasesCheckedListBox.CheckedItems)
				{
					if(!alternate.Contains(linkedCaseItem.Case)) 
					{
						alternate.LinkCase(linkedCaseItem.Case);
					}
				}
			
				// If the default case is now one of the alternates but not the recommended one, a
				// new default case is created. Its date comes from GetFutureDate starting at
				// today, and its note records the logged-in user id.
				if(alternate.Contains(m_treatments.DefaultCase) && recommendedcase != m_treatments.DefaultCase){
					DateTime CalculatedFutureDate;

					Rallato.POAssist.Progress.TxCases.TxCase.GetFutureDate(DateTime.Today,
						out CalculatedFutureDate, TxCaseHelper.CurrentFDR, 
						m_treatments.Progress.Patient );

					string intials = string.Empty;
					if (Rallato.Shared.Legacy.Password.GetLoggedUserId() == null)
						intials = "Case created by user: unknown";
					else
						intials = "Case created by user: " + Rallato.Shared.Legacy.Password.GetLoggedUserId(); 

					m_treatments.CreateNewDefaultCase(intials, CalculatedFutureDate,
						TxCaseHelper.DefaultCaseTemplate);

				}
				
				alternate.SetRecomended(recommendedcase);
			

			}
			catch(Exception Exp)
			{
				MessageBox.Show(Exp.Message, "Example Practice Software, Inc.");
			}

			m_treatments.ResumeEvents();
		}

		private void LinkedCasesCheckedListBox_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// ItemCheck fires before the check state changes, so the combo count, not
			// CheckedItems, tracks how many cases are checked. Setting NewValue to Unchecked
			// refuses a fifth case.
			if(e.NewValue == CheckState.Checked)
			{
				if(RecommendedCaseCombo.Items.Count == 4)
				{
					MessageBox.Show("A limit of 4 Cases may be linked together as alternates.", "Treatment Planner",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					e.NewValue = CheckState.Unchecked;
					return;
				}

				int index = 0;
				// index stays 0 when the item is already in the combo.
				if (!RecommendedCaseCombo.Items.Contains(LinkedCasesCheckedListBox.SelectedItem))
				{
					index = RecommendedCaseCombo.Items.Add(LinkedCasesCheckedListBox.SelectedItem);
				}

				RecommendedCaseCombo.Enabled = true;

				// A newly checked default case becomes the recommended one; otherwise the first
				// checked case is selected automatically.
				if(((CaseListItem)LinkedCasesCheckedListBox.SelectedItem).Case == m_treatments.DefaultCase)
					RecommendedCaseCombo.SelectedIndex = index;
				else if(RecommendedCaseCombo.Items.Count == 1)
					RecommendedCaseCombo.SelectedIndex = 0;
			}
			else
			{
				bool wasRecomendedCase = false;
				
				if(LinkedCasesCheckedListBox.Items[LinkedCasesCheckedListBox.SelectedIndex] 
					== RecommendedCaseCombo.SelectedItem)
				    wasRecomendedCase = true;

				RecommendedCaseCombo.Items.Remove(LinkedCasesCheckedListBox.SelectedItem);

				// The unchecked item still counts as checked while this event runs. If the
				// reselection leaves nothing selected while items remain, the first remaining item
				// is chosen.
				if(wasRecomendedCase)
				{
			     	SetDefaultComboBoxSelection(m_treatments, m_case); 
					if(RecommendedCaseCombo.SelectedItem == null && RecommendedCaseCombo.Items.Count > 0)
						RecommendedCaseCombo.SelectedIndex = 0;
				}
			}

			EnableDisableControls();
		}

		}
}

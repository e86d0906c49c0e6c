/*
 * Runs a modal dialog that creates an alternate treatment case from an existing one. Launch builds
 * the form and calls Setup, which fills the combo with eligible cases and selects one. Each
 * selection change refills the name box and the checked procedure list. OK validates the input,
 * then, with the collection's events suspended, asks the chosen case to create the new case and
 * clones each checked procedure into it. Launch returns the new case, or null when the dialog was
 * cancelled or no case was created.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;
using Rallato.Shared.Legacy;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;

using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinToolbars;
using Rallato.POAssist.Progress.TxCases;


namespace Rallato.Controls.Tx.Helper_Forms
{
	public class TxCreateAlternateCaseForm : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor AlternateCaseNameTextEditor;
		private Infragistics.Win.Misc.UltraButton OKButton;
		private Infragistics.Win.Misc.UltraButton cancelButton;
		private System.Windows.Forms.CheckedListBox CaseProcsCheckedListBox;
		private System.Windows.Forms.ComboBox TxCasesCombo;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Private so callers must go through Launch, which runs Setup before the dialog is shown.
		/// </summary>
		private TxCreateAlternateCaseForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private Rallato.POAssist.Progress.TxCases.TreatmentCases m_treatmentCases;
		private Rallato.POAssist.Progress.TxCases.TxCase		 m_sourceCase;

		/// <summary>
		/// Set only in OKButton_Click once CreateNewAlternateCase returns a case; Launch returns
		/// this value, so it stays null on cancel or failure.
		/// </summary>
		private Rallato.POAssist.Progress.TxCases.TxCase	 m_newCase =  null;

		public static Rallato.POAssist.Progress.TxCases.TxCase Launch
			(
			Rallato.POAssist.Progress.TxCases.TreatmentCases   treatments,
			Rallato.POAssist.Progress.TxCases.TxCase		   sourceCase
			)
		{
			TxCreateAlternateCaseForm form;

			form = new TxCreateAlternateCaseForm();

			form.Setup(treatments, sourceCase);

			// Blocks until OK closes the form or Cancel/Escape dismisses it, so m_newCase is read
			// only after the user has finished.
			form.ShowDialog();

			return form.m_newCase;

		}

		private void Setup(Rallato.POAssist.Progress.TxCases.TreatmentCases treatments,
			Rallato.POAssist.Progress.TxCases.TxCase sourceCase)
		{
			m_treatmentCases = treatments;
			m_sourceCase	 = sourceCase;
			
			// Populate the combo with the treatment cases.... only un-locked cases allowed right now
			
			this.PopulateTxCaseCombo(treatments, sourceCase);
			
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
		
		private void PopulateTxCaseCombo(
			Rallato.POAssist.Progress.TxCases.TreatmentCases treaments, 
			Rallato.POAssist.Progress.TxCases.TxCase defaultSelection)
		{
			// lets make sure that the default selection is the first valid 
			// one we find for now.

			foreach (Rallato.POAssist.Progress.TxCases.TxCase txCase in treaments.AllCases) 
			{
				// lets make sure we find only cases that are available 
				// to be an alterating case blob
				
				if (txCase.Status != Rallato.PORep.ECaseStatus.Completed)
				{
					// for now also make sure that we do not attempt to make   
					// cases which can not be part of link group
					if(txCase.AlternateCaseSet != null)
					{
						// for now we will allow up to 4 at once  
						if(txCase.AlternateCaseSet.Cases.Length < 4 )
							TxCasesCombo.Items.Add(txCase);
					}
					else
					{
						// this is NOT part of an alter case setting.
						TxCasesCombo.Items.Add(txCase);
					}
				}

			}
			// If there is a pulldown, select it.
			TxCasesCombo.DisplayMember = "Description";

			// Setting the selection here fires SelectedIndexChanged, which fills the name box and
			// procedure list. If the source case was filtered out (completed, or its set already
			// holds 4), the first eligible case is used instead. With no eligible cases nothing is
			// selected, and OK then does nothing.
			if (TxCasesCombo.Items.Contains (defaultSelection))
			{
				TxCasesCombo.SelectedItem = defaultSelection;
			}
			else if (TxCasesCombo.Items.Count > 0)
			{
				TxCasesCombo.SelectedIndex = 0;
			}
		}
		private void PopulateProcedureListBox(Rallato.POAssist.Progress.TxCases.TxCase useMyProcs)
		{
			this.CaseProcsCheckedListBox.Items.Clear();

			// we populate the procedure combo with the procedures which can
			// be copies from a current active progress casehsttings.
			foreach(Rallato.POAssist.Progress.Items.ProcedureContainer pc in useMyProcs.FilteredProcedures)
			{
				// Setting SelectedIndex on each pass leaves the last procedure highlighted, and
				// every item starts checked, so by default all procedures are copied.
				int index = CaseProcsCheckedListBox.Items.Add( 
					new ProcListItem(pc));
				CaseProcsCheckedListBox.SelectedIndex = index;
				CaseProcsCheckedListBox.SetItemChecked(index, true);
			}

		}

		#region class proc list item
		/// <summary>
		/// Wraps a procedure for the checked list; ToString gives the list text, taken from
		/// TxCaseNodeLabel when the item is built.
		/// </summary>
		private class ProcListItem
		{
			private string m_description;
			private Rallato.POAssist.Progress.Items.ProcedureContainer m_pc;
			public ProcListItem(Rallato.POAssist.Progress.Items.ProcedureContainer pc)
			{
				this.m_description = pc.TxCaseNodeLabel;
				this.m_pc		   = pc;
			}

			public Rallato.POAssist.Progress.Items.ProcedureContainer Procedure
			{
				get 
				{
					return m_pc;
				}
			}

			public override string ToString()
			{
				return m_description;
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.AlternateCaseNameTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.OKButton = new Infragistics.Win.Misc.UltraButton();
			this.cancelButton = new Infragistics.Win.Misc.UltraButton();
			this.CaseProcsCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.TxCasesCombo = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.AlternateCaseNameTextEditor)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(16, 16);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(160, 16);
			this.ultraLabel1.TabIndex = 0;
			this.ultraLabel1.Text = "Create Alternate Case for:";
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Location = new System.Drawing.Point(16, 56);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(160, 16);
			this.ultraLabel2.TabIndex = 1;
			this.ultraLabel2.Text = "Name of Alternate Case:";
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Location = new System.Drawing.Point(16, 96);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(256, 16);
			this.ultraLabel3.TabIndex = 2;
			this.ultraLabel3.Text = "Select procedures to copy into alternate Case:";
			// 
			// AlternateCaseNameTextEditor
			// 
			this.AlternateCaseNameTextEditor.Location = new System.Drawing.Point(24, 72);
			this.AlternateCaseNameTextEditor.Name = "AlternateCaseNameTextEditor";
			this.AlternateCaseNameTextEditor.Size = new System.Drawing.Size(304, 21);
			this.AlternateCaseNameTextEditor.TabIndex = 4;
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(80, 280);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(80, 23);
			this.OKButton.TabIndex = 5;
			this.OKButton.Text = "OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(184, 280);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(80, 23);
			this.cancelButton.TabIndex = 6;
			this.cancelButton.Text = "Cancel";
			// 
			// CaseProcsCheckedListBox
			// 
			this.CaseProcsCheckedListBox.CheckOnClick = true;
			this.CaseProcsCheckedListBox.Location = new System.Drawing.Point(24, 112);
			this.CaseProcsCheckedListBox.Name = "CaseProcsCheckedListBox";
			this.CaseProcsCheckedListBox.Size = new System.Drawing.Size(304, 154);
			this.CaseProcsCheckedListBox.TabIndex = 7;
			// 
			// TxCasesCombo
			// 
			this.TxCasesCombo.Location = new System.Drawing.Point(24, 32);
			this.TxCasesCombo.Name = "TxCasesCombo";
			this.TxCasesCombo.Size = new System.Drawing.Size(304, 21);
			this.TxCasesCombo.TabIndex = 8;
			this.TxCasesCombo.SelectedIndexChanged += new System.EventHandler(this.TxCasesCombo_SelectedIndexChanged);
			// 
			// TxCreateAlternateCaseForm
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(360, 318);
			this.Controls.Add(this.TxCasesCombo);
			this.Controls.Add(this.CaseProcsCheckedListBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.AlternateCaseNameTextEditor);
			this.Controls.Add(this.ultraLabel3);
			this.Controls.Add(this.ultraLabel2);
			this.Controls.Add(this.ultraLabel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TxCreateAlternateCaseForm";
			this.ShowInTaskbar = false;
			this.Text = "Create Alternate Case";
			((System.ComponentModel.ISupportInitialize)(this.AlternateCaseNameTextEditor)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		
		/// <summary>
		/// Returns false with no message when no case is selected; otherwise checks the link limit
		/// first, then checks that the trimmed name is not already used.
		/// </summary>
		private bool ValidateIt()
		{
			bool retVal = false;

			// Make sure we have at least one case selected
			if (TxCasesCombo.SelectedItem != null)
			{
				// Repeats the same 4-case limit that PopulateTxCaseCombo applies when filling the
				// combo.
				if(CanJoinLinkedCaseGroup() == false)
				{
					MessageBox.Show("Up to 4 Cases may be linked together as alternative Cases.", 
						"Treatment Planner", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					TxCasesCombo.Focus();
				}
				else if	(m_treatmentCases.IsCaseDescriptionInUse(this.AlternateCaseNameTextEditor.Text.Trim()))
				{
					
					MessageBox.Show("A Case with the name you specified already exists. " +
						"Please specify a different Case name.", "Case Name Conflict", MessageBoxButtons.OK, MessageBoxIcon.Error);
				
					AlternateCaseNameTextEditor.Focus();
				}
				else
				{
					retVal = true;
				}
			}

			return retVal;
		}
		private void OKButton_Click(object sender, EventArgs e)
		{
			if (ValidateIt())
			{
				// Events stay suspended while the case is created and procedures are cloned; the
				// matching ResumeEvents runs after the try/catch on both the success and the
				// exception path.
				m_treatmentCases.SuspendEvents();

				try
				{
					Rallato.POAssist.Progress.TxCases.TxCase sourceCase = (Rallato.POAssist.Progress.TxCases.TxCase) TxCasesCombo.SelectedItem;
					DateTime futureDate;
					// Derives the new case's date from today through the helper, using the current
					// patient's id.
					TxCaseHelper.CalcFutureDate.GetFutureDate(DateTime.Today, out futureDate, TxCaseHelper.CurrentFDR, m_treatmentCases.Progress.Patient.PatientId);
					string lastModifiedBy = "";
					// The user id is used in the audit text "Case copied by user: ..." and becomes
					// "unknown" when no user is logged in.
					if (Password.GetLoggedUserId() == null)
					{
						lastModifiedBy = "Case copied by user: unknown";
					}
					else
					{
						lastModifiedBy = "Case copied by user: " + Password.GetLoggedUserId();
					}

					Rallato.POAssist.Progress.TxCases.TxCase txCase = sourceCase.CreateNewAlternateCase(this.AlternateCaseNameTextEditor.Text.Trim(), futureDate, TxCaseHelper.DefaultCaseTemplate, lastModifiedBy);

					// A null result keeps the dialog open with a message, so the user can change
					// the input and press OK again.
					if (txCase != null)
					{
						m_newCase = txCase;
						AddProcsToNewAlternateCase(txCase);
						DialogResult = DialogResult.OK;
						Close();
					}
					else
					{
						MessageBox.Show("Case did not save", "Pelnero Dental Systems");
					}
				}
				catch(System.Exception exception)
				{
					// Failures are written to the console and shown to the user. If the case was already created,
					// the dialog closes and returns it.
					Console.WriteLine("Error in AddProcsToNewAlternateCase :" +  exception.Message);
					MessageBox.Show("Error creating alternate case: " + exception.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
					// An exception thrown after the case was created (for example while cloning
					// procedures) still closes the dialog with OK and returns the case that
					// already exists.
					if (m_newCase != null)
					{
						DialogResult = DialogResult.OK;
						Close();
					}
				}

				m_treatmentCases.ResumeEvents();
			}
		}

		/// <summary>
		/// The default name is the displayed description plus " (1)", for example "Phase 2" becomes
		/// "Phase 2 (1)". Changing the selection overwrites any name the user typed and rebuilds
		/// the procedure list with everything checked.
		/// </summary>
		private void TxCasesCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// select the text of the name and add it to the default name
			this.AlternateCaseNameTextEditor.Text = this.TxCasesCombo.Text + " (1)";

			// once we are finished here, we need to activate / re-highlight the procedure box.
			PopulateProcedureListBox( (Rallato.POAssist.Progress.TxCases.TxCase) this.TxCasesCombo.SelectedItem);
		}

		/// <summary>
		/// True when the selected case has no alternate set or its set holds fewer than 4 cases: a
		/// set of 3 allows another link, a set of 4 is rejected.
		/// </summary>
		private bool CanJoinLinkedCaseGroup()
		{
			bool retVal = false;

			if (TxCasesCombo.SelectedItem != null)
			{
				Rallato.POAssist.Progress.TxCases.AlternateCaseSet caseSet;
				caseSet = (TxCasesCombo.SelectedItem as Rallato.POAssist.Progress.TxCases.TxCase).AlternateCaseSet;
			
				// for now we will allow up to 4 at once  
				if(caseSet == null || caseSet.Cases.Length < 4)
				{
					retVal = true;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Clones each checked procedure into the new case; a failed clone shows a message for that
		/// procedure and the loop goes on with the rest.
		/// </summary>
		private void AddProcsToNewAlternateCase(Rallato.POAssist.Progress.TxCases.TxCase txcase )
		{
			// now go through the check list and add all the checked procedures
			// to the new case
			foreach( ProcListItem pli in this.CaseProcsCheckedListBox.CheckedItems)
			{
				Rallato.POAssist.Progress.Items.ProcedureContainer pc;
				pc = pli.Procedure;
				if(txcase.CreateProcedureClone(pc ) == null)
				{
					MessageBox.Show("Could not copy procedure", "Pelnero Dental Systems");
				}
			
			}
		}
	}
}

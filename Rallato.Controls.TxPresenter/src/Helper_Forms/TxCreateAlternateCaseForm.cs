/*
 * Runs a modal dialog that creates an alternate case and copies chosen procedures into it. Launch
 * builds the form and calls Setup, which stores the treatment cases and fills the case combo
 * before the dialog is shown; it then returns m_newCase. Each change of the combo selection
 * rewrites the proposed name and refills the checked procedure list. On OK, ValidateIt checks the
 * selection, the size of its alternate set and the name. Then, with treatment-case events
 * suspended, the code creates the new case from the selected case, clones each checked procedure
 * into it and closes with DialogResult OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rallato.Controls.TxPresenter.Helper_Forms
{
	/// <summary>
	/// Dialog that creates an alternate case from a chosen case and copies the checked,
	/// not-completed procedures into it.
	/// </summary>
	public class TxCreateAlternateCaseForm : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor AlternateCaseNameTextEditor;
		private Infragistics.Win.Misc.UltraButton OKButton;
		private Infragistics.Win.Misc.UltraButton cancelButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components;

        private System.Windows.Forms.CheckedListBox CaseProcsCheckedListBox;
		private System.Windows.Forms.ComboBox TxCasesCombo;
        /// <summary>
        /// Set by Setup before the dialog shows. It supplies the cases for the combo, the
        /// name-in-use check, the patient id for the start date, and the event suspension around
        /// creation.
        /// </summary>
        private Rallato.POAssist.Progress.TxCases.TreatmentCases m_treatmentCases;
        private Rallato.POAssist.Progress.TxCases.TxCase m_sourceCase;
        /// <summary>
        /// Stays null until CreateNewAlternateCase returns a case, and Launch returns it as it
        /// stands when the dialog closes.
        /// </summary>
        private Rallato.POAssist.Progress.TxCases.TxCase m_newCase;
	
		/// <summary>
		/// The constructor is private, so forms are only built through Launch, and Setup always
		/// runs before ShowDialog.
		/// </summary>
		private TxCreateAlternateCaseForm()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Returns null unless a case was created. Cancel or closing the dialog leaves m_newCase
        /// unset.
        /// </summary>
        static public Rallato.POAssist.Progress.TxCases.TxCase Launch(Rallato.POAssist.Progress.TxCases.TreatmentCases treatments, Rallato.POAssist.Progress.TxCases.TxCase sourceCase)
        {
            TxCreateAlternateCaseForm f = new TxCreateAlternateCaseForm();
            // Must come before ShowDialog. Filling the combo selects a case, and that selection
            // fills the name box and the procedure list the user sees.
            f.Setup(treatments, sourceCase);
            f.ShowDialog();
            return f.m_newCase;
        }

        void Setup(Rallato.POAssist.Progress.TxCases.TreatmentCases treatments, Rallato.POAssist.Progress.TxCases.TxCase sourceCase)
        {
            m_treatmentCases = treatments;
            m_sourceCase = sourceCase;
            PopulateTxCaseCombo(treatments, sourceCase);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// The combo holds the TxCase objects themselves, so OKButton_Click and
		/// CanJoinLinkedCaseGroup can cast SelectedItem straight back to a case.
		/// </summary>
		private void PopulateTxCaseCombo(Rallato.POAssist.Progress.TxCases.TreatmentCases treaments, Rallato.POAssist.Progress.TxCases.TxCase defaultSelection)
		{
			foreach (Rallato.POAssist.Progress.TxCases.TxCase tx in treaments.AllCases)
			{
				// ignore archived Cases and full alternate Case sets
				if (tx.Status != Rallato.PORep.ECaseStatus.Completed)
				{
					// Only cases with no alternate set, or a set of fewer than 4 cases, are
					// offered. CanJoinLinkedCaseGroup applies the same limit.
					if( ( null == tx.AlternateCaseSet ) || ( tx.AlternateCaseSet.Cases.Length < 4 ) )
						TxCasesCombo.Items.Add(tx);
				}
			}

			// The combo shows each case's Description. TxCasesCombo.Text, which
			// TxCasesCombo_SelectedIndexChanged uses to build the default name, is therefore that
			// description.
			TxCasesCombo.DisplayMember = "Description";

			// Setting the selection raises SelectedIndexChanged, which fills the name and
			// procedure list. With no eligible cases nothing is selected, and OK does nothing.
			if (TxCasesCombo.Items.Contains(defaultSelection))
			{
				TxCasesCombo.SelectedItem = defaultSelection;
			}
			else
			{
				if (TxCasesCombo.Items.Count > 0)
				{
					TxCasesCombo.SelectedIndex = 0;				
				}
			}
		}


		/// <summary>
		/// The list is cleared first, so choosing another case replaces the procedures instead of
		/// appending to them.
		/// </summary>
		private void PopulateProcedureListBox(Rallato.POAssist.Progress.TxCases.TxCase useMyProcs)
		{
			CaseProcsCheckedListBox.Items.Clear();
			foreach(Rallato.POAssist.Progress.Items.ProcedureContainer pc in useMyProcs.FilteredProcedures)
			{
				// Completed procedures are never offered. Each offered one starts checked, so by
				// default all are copied.
				if (pc.ChartStatus != Rallato.PORep.EChartStatus.Completed)
				{
					int newIndex = CaseProcsCheckedListBox.Items.Add(new ProcListItem(pc));
					// Selection moves to each item as it is added, so after the loop the last
					// offered procedure is selected.
					CaseProcsCheckedListBox.SelectedIndex = newIndex;
					CaseProcsCheckedListBox.SetItemChecked(newIndex, true);
				}
			}
		}
		
		#region Windows Form Designer generated code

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
            ( (System.ComponentModel.ISupportInitialize)( this.AlternateCaseNameTextEditor ) ).BeginInit();
            this.SuspendLayout();
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point( 16, 16 );
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size( 160, 16 );
            this.ultraLabel1.TabIndex = 0;
            this.ultraLabel1.Text = "Create Alternate Case for:";
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.Location = new System.Drawing.Point( 16, 56 );
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size( 160, 16 );
            this.ultraLabel2.TabIndex = 1;
            this.ultraLabel2.Text = "Name of Alternate Case:";
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.Location = new System.Drawing.Point( 16, 96 );
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size( 256, 16 );
            this.ultraLabel3.TabIndex = 2;
            this.ultraLabel3.Text = "Select procedures to copy into alternate Case:";
            // 
            // AlternateCaseNameTextEditor
            // 
            this.AlternateCaseNameTextEditor.Location = new System.Drawing.Point( 24, 72 );
            this.AlternateCaseNameTextEditor.MaxLength = 50;
            this.AlternateCaseNameTextEditor.Name = "AlternateCaseNameTextEditor";
            this.AlternateCaseNameTextEditor.Size = new System.Drawing.Size( 304, 21 );
            this.AlternateCaseNameTextEditor.TabIndex = 4;
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point( 80, 280 );
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size( 80, 23 );
            this.OKButton.TabIndex = 5;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler( this.OKButton_Click );
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point( 184, 280 );
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size( 80, 23 );
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            // 
            // CaseProcsCheckedListBox
            // 
            this.CaseProcsCheckedListBox.CheckOnClick = true;
            this.CaseProcsCheckedListBox.Location = new System.Drawing.Point( 24, 112 );
            this.CaseProcsCheckedListBox.Name = "CaseProcsCheckedListBox";
            this.CaseProcsCheckedListBox.Size = new System.Drawing.Size( 304, 154 );
            this.CaseProcsCheckedListBox.TabIndex = 7;
            // 
            // TxCasesCombo
            // 
            this.TxCasesCombo.Location = new System.Drawing.Point( 24, 32 );
            this.TxCasesCombo.Name = "TxCasesCombo";
            this.TxCasesCombo.Size = new System.Drawing.Size( 304, 21 );
            this.TxCasesCombo.TabIndex = 8;
            this.TxCasesCombo.SelectedIndexChanged += new System.EventHandler( this.TxCasesCombo_SelectedIndexChanged );
            // 
            // TxCreateAlternateCaseForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size( 360, 318 );
            this.Controls.Add( this.TxCasesCombo );
            this.Controls.Add( this.CaseProcsCheckedListBox );
            this.Controls.Add( this.cancelButton );
            this.Controls.Add( this.OKButton );
            this.Controls.Add( this.AlternateCaseNameTextEditor );
            this.Controls.Add( this.ultraLabel3 );
            this.Controls.Add( this.ultraLabel2 );
            this.Controls.Add( this.ultraLabel1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TxCreateAlternateCaseForm";
            this.ShowInTaskbar = false;
            this.Text = "Create Alternate Case";
            ( (System.ComponentModel.ISupportInitialize)( this.AlternateCaseNameTextEditor ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
		#endregion

		/// <summary>
		/// Returns true only when a case is selected, its alternate set can take another case, and
		/// the trimmed name is not in use. With no selection it returns false and shows no message,
		/// so OK does nothing.
		/// </summary>
		private bool ValidateIt()
		{
			bool ret = false;
			if(TxCasesCombo.SelectedItem != null )
			{
				if( false == CanJoinLinkedCaseGroup() )
				{
					MessageBox.Show("Up to 4 Cases may be linked together as alternative Cases.", "Treatment Planner", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					TxCasesCombo.Focus();
					return ret;
				}

				// Trimmed here and at creation, so the check tests the same name that is stored.
				if( m_treatmentCases.IsCaseDescriptionInUse(AlternateCaseNameTextEditor.Text.Trim()) )
				{
					MessageBox.Show("A Case with the name you specified already exists. Please specify a different Case name.", "Case Name Conflict", MessageBoxButtons.OK, MessageBoxIcon.Error);
					AlternateCaseNameTextEditor.Focus();
				}
				else
				{
					ret = true;
				}
			}
			return ret;
		}

		private void OKButton_Click(object sender, System.EventArgs e)
		{
			if( ValidateIt() )
			{
                // Events stay suspended while the case and its procedures are built. ResumeEvents
                // runs after the catch, so it also runs when an exception was caught.
                this.m_treatmentCases.SuspendEvents();
                try
                { 
					Rallato.POAssist.Progress.TxCases.TxCase sourceCase = (Rallato.POAssist.Progress.TxCases.TxCase)TxCasesCombo.SelectedItem;
					DateTime initDT;
					// Computes the new case's start date from today, using CurrentFDR and the
					// patient id, and puts it in initDT.
					TxCaseHelper.CalcFutureDate.GetFutureDate( DateTime.Today, out initDT, TxCaseHelper.CurrentFDR, m_treatmentCases.Progress.Patient.PatientId);
					string strText = string.Empty;
					// The case note records the logged-in user id, or "unknown" when there is
					// none.
					if( Rallato.Shared.Legacy.Password.GetLoggedUserId() == null )
					{
						strText = "Case copied by user: unknown";
					}
					else				
					{
						strText =  "Case copied by user: "+Rallato.Shared.Legacy.Password.GetLoggedUserId();
					}
					// The new case comes from the case now selected in the combo. This can differ
					// from the source case passed to Launch.
					Rallato.POAssist.Progress.TxCases.TxCase newCase = sourceCase.CreateNewAlternateCase(AlternateCaseNameTextEditor.Text.Trim(), initDT, TxCaseHelper.DefaultCaseTemplate, strText );
					if( null != newCase )
					{
						m_newCase = newCase;
						// m_newCase is set before procedures are copied, so Launch returns the new
						// case even if some clones fail.
						AddProcsToNewAlternateCase(newCase);
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
						Close();
					}
					else
					{
						// When no case comes back, the dialog stays open and m_newCase stays null,
						// so the user can change the input and try again.
						MessageBox.Show("Case did not save", "Pelnero Dental Systems");
					}
				}
				catch(System.Exception x )
				{
					System.Console.WriteLine("Error in AddProcsToNewAlternateCase :" + x.Message );
					MessageBox.Show("Error creating alternate case: " + x.Message, "Pelnero Dental Systems", MessageBoxButtons.OK, MessageBoxIcon.Error);
					// If the exception came after the case was created, for example during
					// cloning, the dialog still closes with OK, so the caller gets the partly
					// filled case. Before creation the dialog stays open.
					if( null != m_newCase )
					{
						this.DialogResult = System.Windows.Forms.DialogResult.OK;
						Close();
					}
				}
				this.m_treatmentCases.ResumeEvents();	
			}
		}

		private void TxCasesCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Every selection change overwrites the name with the case description plus " (1)",
			// e.g. "Phase A" gives "Phase A (1)".
			AlternateCaseNameTextEditor.Text = TxCasesCombo.Text + " (1)";
			PopulateProcedureListBox((Rallato.POAssist.Progress.TxCases.TxCase)TxCasesCombo.SelectedItem);
		}

		/// <summary>
		/// Repeats the combo's eligibility rule when OK is pressed. With nothing selected it
		/// returns false. For a selected case whose set already has 4 cases, Length &lt; 4 is
		/// false, so it returns false.
		/// </summary>
		private bool CanJoinLinkedCaseGroup()
		{
			bool ret = false;
			if(TxCasesCombo.SelectedItem != null )
			{
				Rallato.POAssist.Progress.TxCases.AlternateCaseSet acs = (TxCasesCombo.SelectedItem as Rallato.POAssist.Progress.TxCases.TxCase).AlternateCaseSet;
				if( ( null == acs ) || ( acs.Cases.Length < 4 ) )
				{
					ret = true;
				}
			}
			return ret;
		}

		private void AddProcsToNewAlternateCase( Rallato.POAssist.Progress.TxCases.TxCase txcase )
		{
			// CheckedItems follows the list order, so clones are created in the order the
			// procedures were shown. Unchecked items are skipped.
			foreach(object o in this.CaseProcsCheckedListBox.CheckedItems )
			{
				ProcListItem pito = (ProcListItem)o;
				Rallato.POAssist.Progress.Items.ProcedureContainer sourceProc = pito.Procedure;
				// The clone is made through the new case. Only a null result is acted on here.
				Rallato.POAssist.Progress.Items.ProcedureContainer newProc = txcase.CreateProcedureClone(sourceProc);
				// A failed clone shows a message, and the loop goes on with the remaining checked
				// procedures.
				if(newProc == null )
				{
					MessageBox.Show("Could not copy procedure", "Pelnero Dental Systems");
				}
			}
		}

		/// <summary>
		/// Wraps a procedure for the checked list. ToString supplies the displayed text, taken once
		/// from TxCaseNodeLabel at construction.
		/// </summary>
		private class ProcListItem
		{
			string m_description;
			Rallato.POAssist.Progress.Items.ProcedureContainer m_pc;

			public ProcListItem(Rallato.POAssist.Progress.Items.ProcedureContainer pc )
			{
				// The label is read once, so a later change to the procedure's label does not
				// change the text shown in the list.
				this.m_description = pc.TxCaseNodeLabel;
				m_pc = pc;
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

	}

}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;
using Rallato.Shared.Legacy;
using Rallato.Common.Security;

namespace Rallato.Controls.ProgressNotes.Helper_Forms
{
	/// <summary>
	/// View and edit a clinical note.
	/// </summary>
	public class EditClinicalNoteForm : Form
	{
		private Controls.ClinicalNotes.ClinicalNotesControl clinicalNotesControl1;
		private Infragistics.Win.Misc.UltraButton closeButton;

		private Patient currentPatient;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The patient is kept only to build the title bar.
		/// </summary>
		public EditClinicalNoteForm(Patient patient)
		{
			InitializeComponent();

			currentPatient = patient;
		}

		/// <summary>
		/// Without the add/edit clinical note right this returns without opening anything.
		/// </summary>
		/// <param name="useProvider">The provider the note is edited for (the chart's provider); null for none.</param>
		public static void Launch(Patient selectedPatient, ClinicalNoteContainer cnc, Provider useProvider = null)
		{
			// security check
			if (!Password.CheckRights(EPermission.POA_INT_PN_ADD_EDIT_CLINICAL_NOTE))
				return;

			EditClinicalNoteForm editForm = new EditClinicalNoteForm(selectedPatient);

			// set up events
			selectedPatient.Progress.Items.InfoChangedEvent += new InfoChanged(editForm.Items_InfoChangedEvent);

			// give the selected note to the control
			editForm.clinicalNotesControl1.PatientProgressItems = selectedPatient.Progress.Items;
			editForm.clinicalNotesControl1.UseProvider = useProvider;
			editForm.clinicalNotesControl1.SetToEditSingleNote(cnc);

			// update the window title to represent the edited note
			editForm.SetTitleBar(cnc);

			// launch
			editForm.ShowDialog();

			// release events, the note control's too
			selectedPatient.Progress.Items.InfoChangedEvent -= new InfoChanged(editForm.Items_InfoChangedEvent);
			editForm.clinicalNotesControl1.PatientProgressItems = null;
		}

		private void SetTitleBar(ClinicalNoteContainer cr)
		{
			// The patient name comes first even though it is placeholder {3}. The note's date and
			// time follow, then the provider id in brackets.
			this.Text = String.Format("Clinical Note for {3}: {0} {1} [{2}]", cr.Date.ToShortDateString(), cr.Date.ToLongTimeString(), cr.ProviderId, this.currentPatient.Name_LFMP);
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
			this.clinicalNotesControl1 = new Rallato.Controls.ClinicalNotes.ClinicalNotesControl();
			this.closeButton = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// clinicalNotesControl1
			// 
			this.clinicalNotesControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.clinicalNotesControl1.Location = new System.Drawing.Point(0, 0);
			this.clinicalNotesControl1.Name = "clinicalNotesControl1";
			this.clinicalNotesControl1.PatientProgressItems = null;
			this.clinicalNotesControl1.Size = new System.Drawing.Size(688, 440);
			this.clinicalNotesControl1.TabIndex = 0;
			// 
			// closeButton
			// 
			this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.closeButton.Location = new System.Drawing.Point(580, 440);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(90, 23);
			this.closeButton.TabIndex = 1;
			this.closeButton.Text = "Save && Close";
			// 
			// EditClinicalNoteForm
			// 
			this.AcceptButton = this.closeButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(688, 462);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.closeButton,
																		  this.clinicalNotesControl1});
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "EditClinicalNoteForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Clinical Note.";
			this.ResumeLayout(false);

		}
		#endregion

		// callback
		private void Items_InfoChangedEvent(object changedObject, POAEventArgs e)
		{
			try
			{
				// Only modifications of progress-note items that carry at least one object go on.
				if (e.Reason != EInfoChangedReason.Modified || e.Specifics != EPOAEventSpecifics.PNProcItem || e.ModifiedObjects.Length == 0)
					return;

				// check the objects; specifically clinical note containers
				foreach (object obj in e.ModifiedObjects)
				{
					if (obj is ClinicalNoteContainer)
					{
						ClinicalNoteContainer temp = obj as ClinicalNoteContainer;

						// make sure this is the container we're editing
						if (temp.UniqueIdentifier == this.clinicalNotesControl1.SelectedNote.UniqueIdentifier)
							this.SetTitleBar(obj as ClinicalNoteContainer);
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure, such as having no selected note, is written to the console and
				// stops there, so it does not leave this event handler.
				Console.WriteLine("Unable to update Clinical note title bar:" + ex.Message);
			}
		}
	}
}

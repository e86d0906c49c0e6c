/*
 * Shows a modal dialog in which the user picks one of a patient's clinical notes from a tree and
 * previews its text read-only. View stores the caller's view model, binds the OK button's Enabled
 * state to the model's OkEnabled, and loads the model's patient into the title and tree. It then
 * shows the dialog and writes the result back to the model. Each change of tree selection pushes
 * the chosen note, or null, into the model's SelectedNote.
 */
using System;
using System.Windows.Forms;
using Rallato.Controls.ClinicalNotes.AttachmentsAPI;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Items;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{

    public partial class SelectClinicalNoteForm : Form
    {
        Patient patient;
        SelectClinicalNoteViewModel viewModel;
        public SelectClinicalNoteForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears earlier bindings first so a repeated call does not add a second Enabled binding;
        /// needs viewModel already set, as View does.
        /// </summary>
        public void Bind()
        {
            buttonOK.DataBindings.Clear();
            buttonOK.DataBindings.Add(new Binding("Enabled", viewModel, "OkEnabled"));

            SetPatient(viewModel.Patient);
        }

        public void SetPatient(Patient patient)
        {
            this.patient = patient;
            this.Text = $"Attach Clinical Note - {patient.Name_LFMP_Chart_PRIVACY}";
            clinicalTree.PatientProgressItems = patient.Progress.Items;
        }

        /// <summary>
        /// Both values are cleared before the null check, so deselecting leaves an empty preview
        /// and no selected note on the model.
        /// </summary>
        private void ClinicalTree_AfterNoteSelectionChangedEvent(object sender, ClinicalNoteContainer selectedObject, ClinicalNoteContainer previouslySelectedNote)
        {
            richTextEditor.Text = null;
            viewModel.SelectedNote = null;
            if (selectedObject != null)
            {
                richTextEditor.Text = selectedObject.Note;
                viewModel.SelectedNote = selectedObject;
            }
        }

        public void View(SelectClinicalNoteViewModel viewModel)
        {
            this.viewModel = viewModel;
            Bind();
            this.viewModel.DialogResult = ShowDialog();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            if (viewModel.SelectedNote != null)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}

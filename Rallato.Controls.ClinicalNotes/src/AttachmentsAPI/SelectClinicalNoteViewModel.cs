/*
 * Backs the clinical note picker: it holds the patient, the chosen note and the dialog outcome,
 * and derives OkEnabled from whether a note is chosen. Assigning a different SelectedNote raises
 * both change notifications for OkEnabled, so a bound OK button tracks the selection.
 */
using Rallato.POAssist;
using System.ComponentModel;
using System.Windows.Forms;
using Rallato.POAssist.Progress.Items;

namespace Rallato.Controls.ClinicalNotes.AttachmentsAPI;

public class SelectClinicalNoteViewModel : INotifyPropertyChanged
{
    private ClinicalNoteContainer noteContainer;
    public event PropertyChangedEventHandler PropertyChanged;
    // Mono's simple binding follows a property's <name>Changed event, not PropertyChanged: the OK
    // button's Enabled binding listens to this one.
    public event System.EventHandler OkEnabledChanged;
    /// <summary>
    /// Defaults to Cancel, so the caller sees a cancel unless code sets OK.
    /// </summary>
    public DialogResult DialogResult { get; set; } = DialogResult.Cancel;

    public Patient Patient { get; private set; }

    public ClinicalNoteContainer SelectedNote
    {
        get => noteContainer;

        set
        {
            // Assigning the value already held raises no events.
            if (noteContainer != value)
            {
                noteContainer = value;
                // The notification names OkEnabled, not SelectedNote, because the button's state
                // is the only bound value that depends on the selection.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(OkEnabled)));
                OkEnabledChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }
    }

    public SelectClinicalNoteViewModel(Patient patient)
    {
        Patient = patient;
    }

    public bool OkEnabled => SelectedNote != null;
}

/*
 * Delegate signature whose handlers receive the sender, a selected note container and the
 * previously selected container.
 */
using Rallato.POAssist.Progress.Items;

namespace Rallato.Controls.ClinicalNotes;

public delegate void AfterNoteSelectionChangedHandler(
    object sender, ClinicalNoteContainer selectedObject, ClinicalNoteContainer previouslySelectedNote);

/*
 * Delegate signature whose handlers receive the sender, the selected note container and the
 * previously selected container.
 */
using Rallato.POAssist.Progress.Items;

namespace Rallato.Controls.ClinicalNotes;

public delegate void AfterSelectedNoteRefreshedHandler(
    object sender, ClinicalNoteContainer selectedNote, ClinicalNoteContainer previouslySelectedNote);

/*
 * Declares what a control offers for progress work: the items, the provider, the selected note, a
 * voice object, saving, voice setup, and appending a template by description with a CalledContext.
 */
using Rallato.POAssist;
using Rallato.POAssist.CNSupport;
using Rallato.POAssist.Progress.Items;

namespace Rallato.Controls.ClinicalNotes;

public enum CalledContext { DoubleClick, DragDrop, Voice };
public interface IProgressAwareControl
{
	ProgressItems PatientProgressItems { get; set; }
	Provider UseProvider { get; set; }
	ClinicalNoteContainer SelectedNote { get; }
	ClinicalNotesControlVoice cncVoice { get; }
	bool SaveCurrentNote();
	void InitializeVoice();
	bool AppendendTemplateByDiscription(string Discription, CalledContext howCalled);
}

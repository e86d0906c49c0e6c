using Rallato.Perio.Common;

namespace Rallato.Perio.ChooseExam
{
    /// <summary>
    /// Delete variant of the dialog: the chosen exam is deleted by the caller.
    /// </summary>
    public class DeleteExamDialog : ChooseExamDialog
    {
        public DeleteExamDialog(IDeleteExamData data, BRIVINO.Interfaces.Voice.IVoiceProvider voiceProvider)
            : base(data, voiceProvider, null, ChooseExamDialogKind.Delete)
        {
        }
    }
}

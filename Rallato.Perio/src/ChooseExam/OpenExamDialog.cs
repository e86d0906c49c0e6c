using Rallato.Perio.Common;

namespace Rallato.Perio.ChooseExam
{
    /// <summary>
    /// Open variant of the dialog: one exam is chosen and becomes the current exam.
    /// </summary>
    public class OpenExamDialog : ChooseExamDialog
    {
        public OpenExamDialog(IOpenExamData data, BRIVINO.Interfaces.Voice.IVoiceProvider voiceProvider)
            : base(data, voiceProvider, null, ChooseExamDialogKind.Open)
        {
        }
    }
}

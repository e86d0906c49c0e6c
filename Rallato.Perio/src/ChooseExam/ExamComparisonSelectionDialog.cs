/*
 * Fixes the chooser to the comparison kind, passing the open-exam data, voice provider and sort
 * data straight to the base dialog.
 */
using Rallato.Perio.Common;
using Rallato.POAssist;

namespace Rallato.Perio.ChooseExam
{
    public class ExamComparisonSelectionDialog : ChooseExamDialog
    {
        public ExamComparisonSelectionDialog(IOpenExamData data, BRIVINO.Interfaces.Voice.IVoiceProvider voiceProvider, ICompareExamsSortOrderData sortData)
            : base(data, voiceProvider, sortData, ChooseExamDialogKind.SelectCompareExams)
        {
        }
    }
}

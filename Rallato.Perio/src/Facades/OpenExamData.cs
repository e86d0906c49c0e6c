using Rallato.Perio.Common;

namespace	Rallato.Perio.Facades
{
	/// <summary>
	/// Data of the Open Exam dialog and of the exam selections that reuse it; it adds nothing to
	/// the choose-exam behaviour.
	/// </summary>
	public class OpenExamData : ChooseExamData, IOpenExamData
	{
        public OpenExamData(IPatient patient) : base(patient)
        {
        }
    }
}

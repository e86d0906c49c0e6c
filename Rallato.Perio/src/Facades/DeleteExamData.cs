/*
 * Adds nothing to ChooseExamData beyond its own type and interface.
 */
using Rallato.Perio.Common;

namespace	Rallato.Perio.Facades
{
	public class DeleteExamData : ChooseExamData, IDeleteExamData
	{
        public DeleteExamData(IPatient patient) : base(patient)
        {
        }
    }
}

/*
 * Pairs each tooth of an old exam with the tooth at the same position in a new exam, storing each
 * pair in a 33-slot array indexed by tooth position. Slots for positions that ToothIter does not
 * yield stay null, and an index outside 0 to 32 throws IndexOutOfRangeException.
 */
using Rallato.Perio.Common;
using System.Runtime.CompilerServices;

namespace Rallato.Perio.Business
{
    public class ExamComparison
    {
        private ToothComparison[] _teethComparisons;

        public ToothComparison this[int toothPosition]
        {
            get
            {
                return _teethComparisons[toothPosition];
            }
            set
            {
                _teethComparisons[toothPosition] = value;
            }
        }

        public ExamComparison(IPerioExam oldExam, IPerioExam newExam)
        {
            _teethComparisons = new ToothComparison[33];
            foreach (IPerioTooth perioTooth in new ToothIter(oldExam))
            {
                _teethComparisons[perioTooth.ToothPosition] = new ToothComparison(perioTooth, newExam[perioTooth.ToothPosition]);
            }
        }
    }
}

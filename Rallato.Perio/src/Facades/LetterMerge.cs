using System;
using System.Collections;
using Rallato.Common.Perio.Printing;

namespace Rallato.Perio.Facades
{
    /// <summary>
    /// Supplies the fixed list of merge letter names shown for printing.
    /// </summary>
    public class LetterMerge : ILetterMerge
    {
        private ArrayList m_LeterMerges;

        public LetterMerge()
        {
            // When more letters are added to LetterMerge, add them to this list too -- that should be ALL you need to change.
            m_LeterMerges = new ArrayList();
            m_LeterMerges.Add("Insurance Consultant");
            m_LeterMerges.Add("Patient File");
            m_LeterMerges.Add("Patient Initial");
            m_LeterMerges.Add("Patient Progress");
            m_LeterMerges.Add("Patient Completion");
            m_LeterMerges.Add("Referring Dentist Initial");
            m_LeterMerges.Add("Referring Dentist Progress");
            m_LeterMerges.Add("Referring Dentist Completion");
        }

        /// <summary>
        /// Returns the list itself, not a copy, so callers that change it change it for every later
        /// call on this instance.
        /// </summary>
        public ArrayList GetListOfLetterMerges()
        {
            return m_LeterMerges;
        }
    }
}

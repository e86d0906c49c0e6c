#region using

using System;
using System.Collections;

using Rallato.Perio.Common;


#endregion

namespace Rallato.Perio.Business 
{
	/// <summary>
	/// SiteIter: Treats the contents of a PerioExam as a continuous 
    /// collection of ISite objects, strictly in order from tooth #1
    /// site #MesioFacial to tooth#32 site #DistoLingual
	/// </summary>
    public class SiteIter : IEnumerator, IEnumerable
    {
        /// <summary>
        /// There are 3 flavors of iterator, for an entire exam
        /// for a single tooth
        /// or for a sextant
        /// </summary>
        private enum IterType : int
        {
            ExamIterator,
            ToothIterator,
            SextantIterator
        }
        #region CTors
        /// <summary>
        /// Guarantees that each collection of ISite will be
        /// accessed as if the tooth were numbered #1 thru #32
        /// and the sites were index 0..5 in the following
        /// order: 
        /// facial, distofacial, mesiofacial, lingual,
        /// distolingual, mesiolingual
        /// Guarantees that the iteration order will be #1Facial .. #32MesioLingual
        /// </summary>
        /// <param name="exam"></param>
        public SiteIter(IPerioExam exam)
        {
            InitIterator(exam);
            _iterType = IterType.ExamIterator;
            // Exam and sextant iteration need the exam's skip conditions; a null Skip is rejected
            // here.
            if (_skip == null)
            {
                throw new Exception("skip conditions null in Exam SiteIter");
            }
        }
        /// <summary>
        /// same thing ignoring teeth from sextant different
        /// than identified one...
        /// </summary>
        /// <param name="exam"></param>
        /// <param name="sextant"></param>
        public SiteIter(IPerioExam exam, int sextant)
        {
            InitIterator(exam);
            _iterType = IterType.SextantIterator;
            _sextant = sextant;
            if (_skip == null)
            {
                throw new Exception("skip conditions null in Sextant SiteIter.");
            }
        }

        private void InitIterator(IPerioExam exam)
        {
            // Reset runs before the fields are assigned; it touches only the two indexes.
            Reset();
            _exam = exam;
            _skip = exam.Skip;
        }
        /// <summary>
        /// same thing for a single tooth...#32 for example
        /// is considered tooth #1 in this iteration scheme
        /// </summary>
        /// <param name="tooth"></param>
        public SiteIter(IPerioTooth tooth)
        {
            Reset();
            _tooth = tooth;
            _iterType = SiteIter.IterType.ToothIterator;
            // With a null skip, ShouldSkipTooth is never consulted for a single tooth.
            _skip = null;
        }
        #endregion
        #region Private methods
        private bool ShouldSkipTooth(byte toothPosition)
        {
            if (_skip == null)
            {
                return false;
            }
            if (_skip.ShouldSkip(toothPosition))
            {
                return true;
            }
            if (_iterType == SiteIter.IterType.SextantIterator)
            {
                // Teeth outside the requested sextant are skipped just like teeth the exam marks
                // to skip.
                if (_sextant != _exam[toothPosition].Sextant)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region IEnumerable Members

        //iEnumerable lookin junk..
        public void Reset()
        {
            // Starts before the first site so that the first MoveNext lands on site 0 of tooth 1.
            _siteIndex = -1;
            _toothIndex = 1;
        }

        public object Current
        {
            get
            {
                if ((_iterType == IterType.ExamIterator) || (_iterType == IterType.SextantIterator))
                {
                    // _siteIndex 0..5 is cast straight to SiteLocationDentistPOV, so the enum's
                    // numeric values fix the site order.
                    return _exam[_toothIndex].GetSite((SiteLocationDentistPOV)_siteIndex);
                }
                else if (_iterType == IterType.ToothIterator)
                {
                    return _tooth.GetSite((SiteLocationDentistPOV)_siteIndex);
                }
                return null;
            }
        }

        //the iterator is the whole deal, so fake this stuff
        //uses private state of this iterator to move to next 
        public bool MoveNext()
        {
            _siteIndex++;
            //Site index iterates 0 through 5
            if (_siteIndex == 6)
            {
            // Wraps to site 0 of the next tooth; only a single-tooth walk ends after its sixth
            // site.
            if ((_iterType == IterType.ExamIterator) || (_iterType == IterType.SextantIterator))
                {
                    _siteIndex = 0;
                    _toothIndex++;
                }
            //end of single tooth iteration
                else if (_iterType == IterType.ToothIterator)
                {
                    return false;
                }
            }

        // end of iteration: t#32
            if ((_iterType == IterType.ExamIterator) || (_iterType == IterType.SextantIterator))
            {
                // Tooth positions run 1..32; reaching 33 ends exam and sextant walks.
                if (_toothIndex == 33)
                {
                    return false;
                }
            }
            //exam iterations can skip teeth...that's what ShouldSkip does...
            if ((_iterType == IterType.ExamIterator) || (_iterType == IterType.SextantIterator))
            {
                // Skipped teeth are passed over whole, with the site index already at 0 (or -1
                // advanced to 0), so iteration resumes at the first site of the next kept tooth.
                while (ShouldSkipTooth(_toothIndex))
                {
                    _toothIndex++;
                    if (_toothIndex == 33)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public IEnumerator GetEnumerator()
        {
            // Returns itself and does not reset, so enumerating the same instance twice continues
            // from where the first pass stopped.
            return this;
        }

        #endregion

        private IterType _iterType;
        private ISkip _skip;

        private short _siteIndex;
        private byte _toothIndex; // tooth #33 would be end of iteration
        private IPerioExam _exam;
        private IPerioTooth _tooth;
        private int _sextant;

    }
}

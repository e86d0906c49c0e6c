/*
 * Pairs a path name with an untyped list of measurements and exposes that list both through a
 * typed indexer and as the raw ArrayList. The letters-trail flag starts false, because the
 * constructor never sets it.
 */
using Rallato.Perio.Common;
using System.Collections;

namespace Rallato.Perio
{
    public class PathInfo : IPathInformation
    {
        private PathName m_Name;
        /// <summary>
        /// The constructor stores the caller's list by reference, so changes made through this
        /// object or the caller's list show in both.
        /// </summary>
        private ArrayList m_Measurements;
        private bool m_LettersTrail;


        public PathInfo(PathName name, ArrayList measurements)
        {
            m_Name = name;
            m_Measurements = measurements;
        }

        #region Implementation of IPathInformation

        /// <summary>
        /// Indexer into a collection of <b>IMeasurement</b>.
        /// </summary>
        public IMeasurement this[int index]
        {
            // The cast throws InvalidCastException if an element is not an IMeasurement, and a
            // null element comes back as null.
            get{return (IMeasurement)m_Measurements[index];}
            set { m_Measurements[index] = value; }
        }

        /// <summary>
        /// If the list was passed in as null, this throws NullReferenceException.
        /// </summary>
        public int Length { get { return m_Measurements.Count; } }
        public PathName PathName
        {
            get { return m_Name; } 
            set { m_Name = value; }
        }

        public bool LettersTrail
        {
            get { return m_LettersTrail; }
            set { m_LettersTrail = value; }
        }

        public ArrayList Measurements
        {
            get { return m_Measurements; }
            set { m_Measurements = value; }
        }
        #endregion
    }
}

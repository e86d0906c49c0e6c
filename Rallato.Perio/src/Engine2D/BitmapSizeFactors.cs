/*
 * Picks five fixed float values (bleeding, suppuration, the two combined, mobility and furcation)
 * from the view flavor given to the constructor and exposes them through read-only properties. The
 * values are set only in the constructor and have no setters, so a change of view needs a new
 * instance.
 */
using Rallato.Perio.Common;

namespace Rallato.Perio.Engine2D
{
    public class BitmapSizeFactors
    {
        /// <summary>
        /// Backing fields for the properties below; once a case has run they hold the values for
        /// that view.
        /// </summary>
        private float m_bleed;
        private float m_suppuration;
        private float m_bleed_suppuration;
        private float m_Mobility;
        private float m_Furcation;

        /// <summary>
        /// Each case sets all five fields, so no field keeps an earlier value; a flavor that
        /// matches no case leaves all five at 0, the default for float.
        /// </summary>
        public BitmapSizeFactors(EPerioViewFlavor currentView)
        {
            switch (currentView)
            {
                // Undefined shares the single-tooth group, so an unset view gets 1 for every
                // value.
                case EPerioViewFlavor.Undefined:
                case EPerioViewFlavor.ToothPos1:
                case EPerioViewFlavor.ToothPos2:
                case EPerioViewFlavor.ToothPos3:
                case EPerioViewFlavor.ToothPos4:
                case EPerioViewFlavor.ToothPos5:
                case EPerioViewFlavor.ToothPos6:
                case EPerioViewFlavor.ToothPos7:
                case EPerioViewFlavor.ToothPos8:
                case EPerioViewFlavor.ToothPos9:
                case EPerioViewFlavor.ToothPos10:
                case EPerioViewFlavor.ToothPos11:
                case EPerioViewFlavor.ToothPos12:
                case EPerioViewFlavor.ToothPos13:
                case EPerioViewFlavor.ToothPos14:
                case EPerioViewFlavor.ToothPos15:
                case EPerioViewFlavor.ToothPos16:
                case EPerioViewFlavor.ToothPos17:
                case EPerioViewFlavor.ToothPos18:
                case EPerioViewFlavor.ToothPos19:
                case EPerioViewFlavor.ToothPos20:
                case EPerioViewFlavor.ToothPos21:
                case EPerioViewFlavor.ToothPos22:
                case EPerioViewFlavor.ToothPos23:
                case EPerioViewFlavor.ToothPos24:
                case EPerioViewFlavor.ToothPos25:
                case EPerioViewFlavor.ToothPos26:
                case EPerioViewFlavor.ToothPos27:
                case EPerioViewFlavor.ToothPos28:
                case EPerioViewFlavor.ToothPos29:
                case EPerioViewFlavor.ToothPos30:
                case EPerioViewFlavor.ToothPos31:
                case EPerioViewFlavor.ToothPos32:
                    m_bleed = 1;
                    m_suppuration = 1;
                    m_bleed_suppuration = 1;
                    m_Mobility = 1;
                    m_Furcation = 1;
                    break;
                // In every case the three bleeding and suppuration values are equal; here
                // furcation is twice that value (8 against 4) and mobility one and a half times it
                // (6 against 4).
                case EPerioViewFlavor.QuadrantUR:
                case EPerioViewFlavor.QuadrantUL:
                case EPerioViewFlavor.QuadrantLL:
                case EPerioViewFlavor.QuadrantLR:
                    m_bleed = 4;
                    m_suppuration = 4;
                    m_bleed_suppuration = 4;
                    m_Mobility = 6;
                    m_Furcation = 8;
                    break;
                // Mobility is the only fractional value, 3.5, which is 1.75 times the bleed value
                // of 2.
                case EPerioViewFlavor.UpperArch:
                case EPerioViewFlavor.LowerArch:
                    m_bleed = 2;
                    m_suppuration = 2;
                    m_bleed_suppuration = 2;
                    m_Mobility = 3.5f;
                    m_Furcation = 4;
                    break;
                // These side views get the largest values of any case, for example furcation 10
                // against 8 for a quadrant.
                case EPerioViewFlavor.RightMouth:
                case EPerioViewFlavor.LeftMouth:
                    m_bleed = 5;
                    m_suppuration = 5;
                    m_bleed_suppuration = 5;
                    m_Mobility = 7f;
                    m_Furcation = 10;
                    break;
                // Full mouth shares bleed and furcation with the arch views (2 and 4) but uses 4
                // for mobility instead of 3.5.
                case EPerioViewFlavor.FullMouth:
                    m_bleed = 2;
                    m_suppuration = 2;
                    m_bleed_suppuration = 2;
                    m_Mobility = 4;
                    m_Furcation = 4;
                    break;
            }
        }
        /// <summary>
        /// Each property only returns its field as the constructor left it.
        /// </summary>
        public float Bleed
        {
            get { return m_bleed; }
        }
        public float Suppuration
        {
            get { return m_suppuration; }
        }
        public float Bleed_Suppuration
        {
            get { return m_bleed_suppuration; }
        }
        public float Mobility
        {
            get { return m_Mobility; }
        }
        public float Furcation
        {
            get { return m_Furcation; }
        }
}
}

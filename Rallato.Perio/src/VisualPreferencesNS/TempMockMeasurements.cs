/*
 * Stores which measurement kinds are shown as bits of a single int, treating each DisplayOptions
 * value as a mask. The mask is ORed in to show an option and cleared to hide it. The eight-flag
 * constructor and Clone both go through SetDisplayOption for the same eight options, so they leave
 * any other bits unchanged. SetAllDisplayOptions and GetAllDisplayOptions replace or read the
 * whole mask at once.
 */
using Rallato.Perio.VisualPreferencesNS;
using Rallato.Perio.Common;

namespace Rallato.Perio.VisualPreferencesNS
{
    public class TempMockMeasurements : IVisualDisplayOptions
    {
        /// <summary>
        /// The mask starts at zero, so the parameterless constructor shows nothing.
        /// </summary>
        private int m_Measurements;

        public TempMockMeasurements()
        {
        }

        public TempMockMeasurements(bool bleeding, bool suppuration, bool gingivalMargin, bool clinicalAttachmentLevel,
            bool mucogingivalJunction, bool mobility, bool furcation, bool probingDepth)
        {
            SetDisplayOption(DisplayOptions.Bleeding, bleeding);
            SetDisplayOption(DisplayOptions.Suppuration, suppuration);
            SetDisplayOption(DisplayOptions.GingivalMargin, gingivalMargin);
            SetDisplayOption(DisplayOptions.ClinicalAttachmentLevel, clinicalAttachmentLevel);
            SetDisplayOption(DisplayOptions.MucogingivalJunction, mucogingivalJunction);
            SetDisplayOption(DisplayOptions.Mobility, mobility);
            SetDisplayOption(DisplayOptions.Furcation, furcation);
            SetDisplayOption(DisplayOptions.ProbingDepth, probingDepth);
        }

        #region IVisualDisplayOptions Members

        /// <summary>
        /// Only the eight named options are copied from the source, so any other bits already in
        /// this mask stay as they were.
        /// </summary>
        public void Clone(IVisualDisplayOptions options)
        {
            SetDisplayOption(DisplayOptions.Bleeding, options.GetDisplayOption(DisplayOptions.Bleeding));
            SetDisplayOption(DisplayOptions.Suppuration, options.GetDisplayOption(DisplayOptions.Suppuration));
            SetDisplayOption(DisplayOptions.GingivalMargin, options.GetDisplayOption(DisplayOptions.GingivalMargin));
            SetDisplayOption(DisplayOptions.ClinicalAttachmentLevel, options.GetDisplayOption(DisplayOptions.ClinicalAttachmentLevel));
            SetDisplayOption(DisplayOptions.MucogingivalJunction, options.GetDisplayOption(DisplayOptions.MucogingivalJunction));
            SetDisplayOption(DisplayOptions.Mobility, options.GetDisplayOption(DisplayOptions.Mobility));
            SetDisplayOption(DisplayOptions.Furcation, options.GetDisplayOption(DisplayOptions.Furcation));
            SetDisplayOption(DisplayOptions.ProbingDepth, options.GetDisplayOption(DisplayOptions.ProbingDepth));
        }

        public int GetAllDisplayOptions()
        {
            return m_Measurements;
        }

        public void SetDisplayOption(DisplayOptions option, bool on)
        {
            if (on)
            {
                // OR turns on every bit of the option and leaves all other bits untouched.
                m_Measurements |= (int) option;
            }
            else
            {
                // AND with the complement clears only the option's bits.
                m_Measurements &= ~(int) option;
            }
        }

        public bool GetDisplayOption(DisplayOptions option)
        {
            // For an option spanning several bits, this is true when any one of them is on. For an
            // option of zero, it is always false.
            return (m_Measurements & (int) option) > 0;
        }

        /// <summary>
        /// The value is stored unchecked, so bits matching no option are kept and returned by
        /// GetAllDisplayOptions.
        /// </summary>
        public void SetAllDisplayOptions(int options)
        {
            m_Measurements = options;
        }

        #endregion
    }
}

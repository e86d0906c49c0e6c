/*
 * Holds one on/off flag for each drawable chart layer, plus a show-data flag and a hide flag. It
 * reads and writes these flags one at a time through a DisplayOptions value, or all at once as a
 * combined int bit mask. GetAllDisplayOptions packs the flags into the int, and
 * SetAllDisplayOptions unpacks them again. The packing works only if each DisplayOptions member
 * used here occupies its own bit. The constructor picks defaults based on whether the chart is the
 * GC kind.
 */
using System;
using Rallato.Perio.Common;

namespace Rallato.Perio.Facades
{
    /// <summary>
    /// this is a class that gets stuffed into a GraphicalChartBase form to communicate
    /// all options in the Edit->Display submenu
    /// </summary>
    public class VisualDisplayOptions:IVisualDisplayOptions
    {
        #region Variables

        /// <summary>
        /// Each field backs exactly one DisplayOptions member; _hideDisplay backs Hide.
        /// </summary>
        bool _showBleeding;
        bool _showSuppuration;
        bool _showGingivalMargin;
        bool _showClinicalAttachmentLevel;
        bool _showMucogingivalJunction;
        bool _showMobility;
        bool _showFurcation;
        bool _showProbingDepth;
        bool _showData;
        bool _hideDisplay;

        #endregion

        /// <summary>
        /// Sets the draw flags according to the chart type.
        /// </summary>
        /// <param name="isGC">if set to <c>true</c> [is GC].</param>
        public VisualDisplayOptions(bool isGC)
        {
            // For example, with isGC set to true, every layer is on and only ShowData and Hide are
            // off. With isGC set to false, only gingival margin, clinical attachment level and
            // probing depth are on.
            _showBleeding = isGC;
            _showSuppuration = isGC;
            _showGingivalMargin = true;
            _showClinicalAttachmentLevel = true;
            _showMucogingivalJunction = isGC;
            _showMobility = isGC;
            _showFurcation = isGC;
            _showProbingDepth = true;
            _showData = false;
            _hideDisplay = false;
        }

        #region Java Files

        /// <summary>
        /// Matches one exact enum value. A combined mask, or any member not listed, falls through
        /// and returns false.
        /// </summary>
        public bool GetDisplayOption(DisplayOptions option)
        {
            bool ret = false;
            switch (option)
            {
                case DisplayOptions.BleedingOn:
                    ret = _showBleeding;
                    break;
                case DisplayOptions.SuppurationOn:
                    ret = _showSuppuration;
                    break;
                case DisplayOptions.GingivalMarginOn:
                    ret = _showGingivalMargin;
                    break;
                case DisplayOptions.ClinicalAttachmentLevelOn:
                    ret = _showClinicalAttachmentLevel;
                    break;
                case DisplayOptions.MucogingivalJunctionOn:
                    ret = _showMucogingivalJunction;
                    break;
                case DisplayOptions.MobilityOn:
                    ret = _showMobility;
                    break;
                case DisplayOptions.FurcationOn:
                    ret = _showFurcation;
                    break;
                case DisplayOptions.ProbingDepthOn:
                    ret = _showProbingDepth;
                    break;
                case DisplayOptions.ShowData:
                    ret = _showData;
                    break;
                case DisplayOptions.Hide:
                    ret = _hideDisplay;
                    break;
            }

            return ret;
        }


        /// <summary>
        /// Sets one flag. An unknown value, or a combination of values, changes nothing.
        /// </summary>
        public void SetDisplayOption(DisplayOptions option, bool on)
        {
            switch (option)
            {
                case DisplayOptions.BleedingOn:
                    _showBleeding = on;
                    break;
                case DisplayOptions.SuppurationOn:
                    _showSuppuration = on;
                    break;
                case DisplayOptions.GingivalMarginOn:
                    _showGingivalMargin = on;
                    break;
                case DisplayOptions.ClinicalAttachmentLevelOn:
                    _showClinicalAttachmentLevel = on;
                    break;
                case DisplayOptions.MucogingivalJunctionOn:
                    _showMucogingivalJunction = on;
                    break;
                case DisplayOptions.MobilityOn:
                    _showMobility = on;
                    break;
                case DisplayOptions.FurcationOn:
                    _showFurcation = on;
                    break;
                case DisplayOptions.ProbingDepthOn:
                    _showProbingDepth = on;
                    break;
                case DisplayOptions.ShowData:
                    _showData = on;
                    break;
                case DisplayOptions.Hide:
                    _hideDisplay = on;
                    break;
                // The default case makes silently ignoring unmatched options explicit.
                default:
                    break;
            }
        }
        #endregion


        /// <summary>
        /// a combination of all draw flags
        /// </summary>
        /// <returns>an int combine all draw flags</returns>
        public int GetAllDisplayOptions()
        {
            // ORs the bit of each enabled flag into the result. For a chart built with isGC set to
            // false, the result is GingivalMarginOn | ClinicalAttachmentLevelOn | ProbingDepthOn,
            // and ShowData and Hide add nothing.
            int allOn = 0;
            if (_showBleeding)
                allOn |= (int)DisplayOptions.BleedingOn;

            if (_showSuppuration)
                allOn |= (int)DisplayOptions.SuppurationOn;

            if (_showGingivalMargin)
                allOn |= (int)DisplayOptions.GingivalMarginOn;

            if (_showClinicalAttachmentLevel)
                allOn |= (int)DisplayOptions.ClinicalAttachmentLevelOn;

            if (_showMucogingivalJunction)
                allOn |= (int)DisplayOptions.MucogingivalJunctionOn;

            if (_showMobility)
                allOn |= (int)DisplayOptions.MobilityOn;

            if (_showFurcation)
                allOn |= (int)DisplayOptions.FurcationOn;

            if (_showProbingDepth)
                allOn |= (int)DisplayOptions.ProbingDepthOn;

            if (_showData)
                allOn |= (int)DisplayOptions.ShowData;

            if (_hideDisplay)
                allOn |= (int)DisplayOptions.Hide;

            return allOn;
        }

        /// <summary>
        /// Determines whether any bit of the mask is set in the checked value.
        /// </summary>
        /// <param name="checkme">The checkme.</param>
        /// <param name="mask">The mask.</param>
        /// <returns>
        ///   <c>true</c> if the mask is set; otherwise, <c>false</c>.
        /// </returns>
        private bool IsMaskSet(DisplayOptions checkme, DisplayOptions mask)
        {
            // True if the two values share any bit. Because the mask passed in is always one
            // member, this tests that member's bit.
            if ((mask & checkme) != 0)
                return true;

            return false;
        }

        /// <summary>
        /// Sets all draw flags from a combined value.
        /// </summary>
        /// <param name="options">The options.</param>
        public void SetAllDisplayOptions(int options)
        {
            // Casting from int keeps every bit, including bits that match no member; those extra
            // bits are ignored below.
            DisplayOptions actingMask = (DisplayOptions)options;

            // Every flag is overwritten, so any member whose bit is missing from the value is
            // turned off. Passing the output of GetAllDisplayOptions back in restores the same
            // state.
            _showProbingDepth = IsMaskSet(actingMask, DisplayOptions.ProbingDepthOn);
            _showFurcation = IsMaskSet(actingMask, DisplayOptions.FurcationOn);
            _showMobility = IsMaskSet(actingMask, DisplayOptions.MobilityOn);
            _showMucogingivalJunction = IsMaskSet(actingMask, DisplayOptions.MucogingivalJunctionOn);
            _showClinicalAttachmentLevel = IsMaskSet(actingMask, DisplayOptions.ClinicalAttachmentLevelOn);
            _showGingivalMargin = IsMaskSet(actingMask, DisplayOptions.GingivalMarginOn);
            _showSuppuration = IsMaskSet(actingMask, DisplayOptions.SuppurationOn);
            _showBleeding = IsMaskSet(actingMask, DisplayOptions.BleedingOn);
            _showData = IsMaskSet(actingMask, DisplayOptions.ShowData);
            _hideDisplay = IsMaskSet(actingMask, DisplayOptions.Hide);
        }
    }
}

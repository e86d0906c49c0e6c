/*
 * Supplies the data-entry grid's colors by forwarding each color property to an
 * IDataEntryPreferences object. That object starts as a default preferences instance and can be
 * replaced through the Preferences setter or InjectVisualPreferences. A static helper also turns
 * alpha, hue, saturation and brightness values into a Color.
 */
using System;
using System.Drawing;

using Rallato.Perio.Common;

namespace Rallato.Perio.DataGrid
{
    /// <summary>
    /// Summary description for PerioGridColors.
    /// </summary>
    public class PerioGridColors : IPerioGridColors
    {
        /// <summary>
        /// Source for every color getter below. The Preferences setter accepts null, and after that
        /// each getter throws a NullReferenceException.
        /// </summary>
        private IDataEntryPreferences preferences;

        public PerioGridColors()
        {
            preferences = new Rallato.Perio.Preferences.DefaultDataEntryPreferences();
        }

        public Rallato.Perio.Common.IDataEntryPreferences Preferences
        {
            get
            {
                return preferences;
            }
            set
            {
                preferences = value;
            }
        }

        /// <summary>
        /// Unlike the Preferences setter, this rejects null, so the color getters keep a source to
        /// read from.
        /// </summary>
        public void InjectVisualPreferences(Rallato.Perio.Common.IDataEntryPreferences prefs)
        {
            if (prefs == null)
            {
                throw new Exception("must not inject null preferences.");
            }
            Preferences = prefs;
        }

        /// <summary>
        /// Treats b like HSL lightness: fMax and fMin sit symmetrically around b (they always sum
        /// to 2b) and spread further apart as s rises. The 60-degree sextant of h picks the channel
        /// order in the switch, and the position inside the sextant places fMid between fMin and
        /// fMax. Example h=90, s=1, b=0.5: fMax=1, fMin=0, sextant 1, h becomes 1.5-2=-0.5,
        /// fMid=0.5, so the result is (mid,max,min) = (128,255,0).
        /// </summary>
        public static Color ColorFromAhsb(int a, float h, float s, float b)
        {
            if (0 > a || 255 < a)
            {
                throw new ArgumentOutOfRangeException("a", a, "InvalidAlpha");
            }

            if (0f > h || 360f < h)
            {
                throw new ArgumentOutOfRangeException("h", h, "InvalidHue");
            }

            if (0f > s || 1f < s)
            {
                throw new ArgumentOutOfRangeException("s", s, "InvalidSaturation");
            }

            if (0f > b || 1f < b)
            {
                throw new ArgumentOutOfRangeException("b", b, "InvalidBrightness");
            }

            // Zero saturation means grey: all three channels equal b scaled to 0–255.
            if (0 == s)
            {
          	return Color.FromArgb(a, Convert.ToInt32(b * 255),
                    Convert.ToInt32(b * 255), Convert.ToInt32(b * 255));
        }

            float fMax, fMid, fMin;
            int iSextant, iMax, iMid, iMin;

            if (0.5 < b)
            {
                fMax = b - (b * s) + s;
                fMin = b + (b * s) - s;
            }
            else
            {
                fMax = b + (b * s);
                fMin = b - (b * s);
            }

            // h=360 gives sextant 6, which falls to the default branch, and the shift below maps
            // that hue to 0, so hues 360 and 0 give the same color.
            iSextant = (int)Math.Floor(h / 60f);
            if (300f <= h)
            {
                h -= 360f;
            }

            h /= 60f;
            // Rebases h to the distance from the sextant's pure hue; e.g. h=120 gives 2 -
            // 2*floor(3/2) = 0, so fMid equals fMin and case 2 yields pure green.
            h -= 2f * ((float)Math.Floor(((iSextant + 1f) % 6f) / 2f));
            if (0 == iSextant % 2)
            {
                fMid = h * (fMax - fMin) + fMin;
            }
            else
            {
                fMid = fMin - (h * (fMax - fMin));
            }

            iMax = Convert.ToInt32(fMax * 255);
            iMid = Convert.ToInt32(fMid * 255);
            iMin = Convert.ToInt32(fMin * 255);

            switch (iSextant)
            {
                case 1:
                    return Color.FromArgb(a, iMid, iMax, iMin);
                case 2:
                    return Color.FromArgb(a, iMin, iMax, iMid);
                case 3:
                    return Color.FromArgb(a, iMin, iMid, iMax);
                case 4:
                    return Color.FromArgb(a, iMid, iMin, iMax);
                case 5:
                    return Color.FromArgb(a, iMax, iMin, iMid);
                default:
                    return Color.FromArgb(a, iMax, iMid, iMin);
            }
        }

        /// <summary>
        /// Each getter reads Preferences at call time, so swapping the preferences changes every
        /// later read.
        /// </summary>
        public Color BackgroundStartColor
        {
            get { return Preferences.BackgroundStartColor; }
        }

        public Color BackgroundEndColor
        {
            get { return Preferences.BackgroundEndColor; }
        }

        public Color DataBackgroundStartColor
        {
            get { return Preferences.DE_DataBackgroundStartColor; }
        }

        public Color DataBackgroundEndColor
        {
            get { return Preferences.DE_DataBackgroundEndColor; }
        }

        public Color ToothNumbersColor
        {
            get { return Preferences.ToothNumbersColor; }
        }

        public Color DataLabelColor
        {
            get { return Preferences.DE_DataLabelColor; }
        }

        public Color DataColor
        {
            get { return Preferences.DE_DataColor; }
        }

        public Color DataFromOldExamColor
        {
            get { return Preferences.DE_DataFromOldExamColor; }
        }

        public Color RedFlagColor
        {
            get { return Preferences.DE_RedFlagColor; }
        }

        public Color RedFlagForOldExamColor
        {
            get { return Preferences.DE_RedFlagForOldExamColor; }
        }

        public Color SelectedDataColor
        {
            get { return Preferences.DE_SelectedDataColor; }
        }

        public Color SelectedFocusColor
        {
            get { return Preferences.DE_SelectedFocusColor; }
        }
    }
}

/*
 * Builds a fixed table of per-tooth offset objects for one view and answers lookups into it by
 * position. The constructor switches on the view flavor. It fills an array of PerioToothOffset
 * objects from hard-coded integer constants, or leaves the table empty for the single-tooth and
 * Undefined views. GetToothOffset indexes that table with a zero-based position and returns null
 * for anything outside it. The only state is the array and its count, which the constructor sets
 * together and nothing changes afterward, so an instance describes exactly one view for its whole
 * life.
 */
using Rallato.Perio.Common;
using System;

namespace Rallato.Perio.Engine2D
{
    /// <summary>
    /// Holds a lookup table whose size depends on the view: 8 entries for a quadrant, 16 for an
    /// arch or one side of the mouth, 32 for the full mouth, and none for the other flavors. Every
    /// entry is built from fifteen integers. The first twelve form six pairs, each a per-tooth
    /// value followed by one of the view's two shared constants. The last three are further copies
    /// of one of those constants.
    /// </summary>
    public class PerioToothFurcationOffsetArray
    {
        /// <summary>
        /// Entries are indexed by zero-based position within the current view. The field is null
        /// for the single-tooth, Undefined and unlisted flavors, and whenever it is not null its
        /// length equals m_NumberOfTeeth.
        /// </summary>
        private PerioToothOffset[] m_OffsetArray;
        /// <summary>
        /// Count of valid entries, which GetToothOffset uses as the exclusive upper bound. It is 0
        /// whenever m_OffsetArray is null, so every lookup in such a view falls through to null
        /// instead of touching the missing array.
        /// </summary>
        private int m_NumberOfTeeth;


        /// <summary>
        /// Picks one hard-coded table by flavor and stores it. The flavor cannot be changed later,
        /// so a different view needs a new instance. Each case sets the array and the count
        /// together so that length and count stay equal.
        /// </summary>
        public PerioToothFurcationOffsetArray(EPerioViewFlavor currentView)
        {
            // Each case that builds a table wraps its constants in an extra pair of braces. In C#
            // all switch sections share one declaration space, so without those blocks the const
            // names _yb and _ya, repeated across cases, would collide.
            switch(currentView)
            {
                // Undefined and every single-tooth flavor get no table: an explicit null and a
                // count of 0. This is the same state the fields hold by default, so GetToothOffset
                // returns null for any index in these views.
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
                    m_OffsetArray = null;
                    m_NumberOfTeeth = 0;
                    break;
                // Quadrant tables have 8 entries. In the two upper quadrants the first three pairs
                // use _yb, the next three use _ya, and the trailing three values are _ya.
                case EPerioViewFlavor.QuadrantUR:
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    {
                        // These two constants are shared by every entry of this quadrant, so only
                        // the per-tooth first values vary from row to row.
                        const int _yb = 512;
                        const int _ya = 2780;

                        // Traced example: for this flavor, GetToothOffset(0) returns the object
                        // built here. Its arguments are 127, 299 and 472 each paired with 512,
                        // then the same three each paired with 2780, then 2780 three more times.
                        m_OffsetArray[0] = new PerioToothOffset(127, _yb, 299, _yb, 472, _yb,
                            127, _ya, 299, _ya, 472, _ya, _ya, _ya, _ya);
                        m_OffsetArray[1] = new PerioToothOffset(101, _yb, 285, _yb, 469, _yb,
                            101, _ya, 285, _ya, 469, _ya, _ya, _ya, _ya);
                        m_OffsetArray[2] = new PerioToothOffset(107, _yb, 285, _yb, 464, _yb,
                            107, _ya, 285, _ya, 472, _ya, _ya, _ya, _ya);
                        m_OffsetArray[3] = new PerioToothOffset(164, _yb, 296, _yb, 429, _yb,
                            164, _ya, 296, _ya, 429, _ya, _ya, _ya, _ya);
                        m_OffsetArray[4] = new PerioToothOffset(153, _yb, 288, _yb, 423, _yb,
                            153, _ya, 288, _ya, 423, _ya, _ya, _ya, _ya);
                        m_OffsetArray[5] = new PerioToothOffset(147, _yb, 294, _yb, 441, _yb,
                            147, _ya, 294, _ya, 441, _ya, _ya, _ya, _ya);
                        m_OffsetArray[6] = new PerioToothOffset(164, _yb, 295, _yb, 423, _yb,
                            167, _ya, 295, _ya, 423, _ya, _ya, _ya, _ya);
                        m_OffsetArray[7] = new PerioToothOffset(147, _yb, 302, _yb, 458, _yb,
                            147, _ya, 302, _ya, 458, _ya, _ya, _ya, _ya);
                    }
                    // C# does not let a non-empty switch section fall into the next one, so this
                    // break is required, and a later case can never overwrite the table built
                    // here.
                    break;

                // Uses the same layout and the same two constants (512 and 2780) as QuadrantUR;
                // only the per-tooth values differ.
                case EPerioViewFlavor.QuadrantUL:
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    {

                        const int _yb = 512;
                        const int _ya = 2780;

                        m_OffsetArray[0] = new PerioToothOffset(144, _yb, 296, _yb, 449, _yb,
                            144, _ya, 296, _ya, 449, _ya, _ya, _ya, _ya);
                        m_OffsetArray[1] = new PerioToothOffset(153, _yb, 282, _yb, 412, _yb,
                            153, _ya, 282, _ya, 412, _ya, _ya, _ya, _ya);

                        m_OffsetArray[2] = new PerioToothOffset(170, _yb, 315, _yb, 461, _yb,
                            170, _ya, 315, _ya, 461, _ya, _ya, _ya, _ya);

                        m_OffsetArray[3] = new PerioToothOffset(164, _yb, 298, _yb, 432, _yb,
                            164, _ya, 298, _ya, 432, _ya, _ya, _ya, _ya);
                        m_OffsetArray[4] = new PerioToothOffset(164, _yb, 296, _yb, 429, _yb,
                            164, _ya, 296, _ya, 429, _ya, _ya, _ya, _ya);

                        m_OffsetArray[5] = new PerioToothOffset(112, _yb, 289, _yb, 467, _yb,
                            112, _ya, 289, _ya, 467, _ya, _ya, _ya, _ya);

                        m_OffsetArray[6] = new PerioToothOffset(121, _yb, 294, _yb, 467, _yb,
                            121, _ya, 294, _ya, 467, _ya, _ya, _ya, _ya);

                        m_OffsetArray[7] = new PerioToothOffset(101, _yb, 287, _yb, 464, _yb,
                            101, _ya, 282, _ya, 464, _ya, _ya, _ya, _ya);
                    }
                    break;
                // The lower quadrants reverse the placement: the first three pairs use _ya, the
                // next three use _yb, and the trailing three values are _yb.
                case EPerioViewFlavor.QuadrantLL:
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    {
                        // The names match those of the upper quadrants, but the values differ (214
                        // and 2443 instead of 512 and 2780) and so does their position in the
                        // argument list. Check the argument order case by case before editing.
                        const int _yb = 214;
                        const int _ya = 2443;

                        // Traced example: GetToothOffset(0) in this view returns 199, 302 and 406
                        // each paired with 2443, then the same three each paired with 214, then
                        // 214 three times.
                        m_OffsetArray[0] = new PerioToothOffset(199, _ya, 302, _ya, 406, _ya,
                            199, _yb, 302, _yb, 406, _yb, _yb, _yb, _yb);

                        m_OffsetArray[1] = new PerioToothOffset(176, _ya, 291, _ya, 406, _ya,
                            176, _yb, 291, _yb, 406, _yb, _yb, _yb, _yb);

                        m_OffsetArray[2] = new PerioToothOffset(179, _ya, 308, _ya, 438, _ya,
                            179, _yb, 308, _yb, 438, _yb, _yb, _yb, _yb);

                        m_OffsetArray[3] = new PerioToothOffset(127, _ya, 286, _ya, 446, _ya,
                            127, _yb, 286, _yb, 446, _yb, _yb, _yb, _yb);

                        m_OffsetArray[4] = new PerioToothOffset(141, _ya, 285, _ya, 429, _ya,
                            141, _yb, 285, _yb, 429, _yb, _yb, _yb, _yb);

                        m_OffsetArray[5] = new PerioToothOffset(107, _ya, 291, _ya, 475, _ya,
                            107, _yb, 291, _yb, 475, _yb, _yb, _yb, _yb);

                        m_OffsetArray[6] = new PerioToothOffset(107, _ya, 288, _ya, 469, _ya,
                            107, _yb, 288, _yb, 469, _yb, _yb, _yb, _yb);

                        m_OffsetArray[7] = new PerioToothOffset(98, _ya, 256, _ya, 415, _ya,
                            98, _yb, 256, _yb, 415, _yb, _yb, _yb, _yb);
                    }
                    break;
                // Same reversed layout and the same constants (214 and 2443) as QuadrantLL; only
                // the per-tooth values differ.
                case EPerioViewFlavor.QuadrantLR:
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    {

                        const int _yb = 214;
                        const int _ya = 2443;

                        m_OffsetArray[0] = new PerioToothOffset(147, _ya, 314, _ya, 481, _ya,
                            147, _yb, 314, _yb, 481, _yb, _yb, _yb, _yb);
                        m_OffsetArray[1] = new PerioToothOffset(121, _ya, 301, _ya, 481, _ya,
                            121, _yb, 301, _yb, 481, _yb, _yb, _yb, _yb);

                        m_OffsetArray[2] = new PerioToothOffset(112, _ya, 296, _ya, 481, _ya,
                            112, _yb, 296, _yb, 481, _yb, _yb, _yb, _yb);

                        m_OffsetArray[3] = new PerioToothOffset(153, _ya, 298, _ya, 444, _ya,
                            153, _yb, 298, _yb, 444, _yb, _yb, _yb, _yb);

                        m_OffsetArray[4] = new PerioToothOffset(141, _ya, 296, _ya, 452, _ya,
                            141, _yb, 296, _yb, 452, _yb, _yb, _yb, _yb);

                        m_OffsetArray[5] = new PerioToothOffset(150, _ya, 279, _ya, 409, _ya,
                            150, _yb, 279, _yb, 409, _yb, _yb, _yb, _yb);

                        m_OffsetArray[6] = new PerioToothOffset(150, _ya, 266, _ya, 383, _ya,
                            150, _yb, 266, _yb, 383, _yb, _yb, _yb, _yb);

                        m_OffsetArray[7] = new PerioToothOffset(184, _ya, 295, _ya, 406, _ya,
                            184, _yb, 295, _yb, 406, _yb, _yb, _yb, _yb);
                    }
                    break;
                // The upper arch has 16 entries in the upper layout, with _yb in the first three
                // pairs and _ya in the rest, and its own constants 290 and 1350.
                case EPerioViewFlavor.UpperArch:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    {
                        const int _yb = 290;
                        const int _ya = 1350;

                        // Traced example: GetToothOffset(0) returns 63, 149 and 236 each paired
                        // with 290, then each paired with 1350, then 1350 three times. A lookup of
                        // 15 reaches the last entry, and 16 returns null.
                        m_OffsetArray[0] = new PerioToothOffset(63, _yb, 149, _yb, 236, _yb,
                            63, _ya, 149, _ya, 236, _ya, _ya, _ya, _ya);
                        m_OffsetArray[1] = new PerioToothOffset(55, _yb, 147, _yb, 239, _yb,
                            55, _ya, 147, _ya, 239, _ya, _ya, _ya, _ya);
                        m_OffsetArray[2] = new PerioToothOffset(55, _yb, 145, _yb, 236, _yb,
                            55, _ya, 145, _ya, 236, _ya, _ya, _ya, _ya);
                        m_OffsetArray[3] = new PerioToothOffset(78, _yb, 148, _yb, 219, _yb,
                            78, _ya, 148, _ya, 219, _ya, _ya, _ya, _ya);
                        m_OffsetArray[4] = new PerioToothOffset(75, _yb, 142, _yb, 210, _yb,
                            75, _ya, 142, _ya, 210, _ya, _ya, _ya, _ya);
                        m_OffsetArray[5] = new PerioToothOffset(78, _yb, 150, _yb, 222, _yb,
                            78, _ya, 150, _ya, 222, _ya, _ya, _ya, _ya);
                        m_OffsetArray[6] = new PerioToothOffset(75, _yb, 141, _yb, 207, _yb,
                            75, _ya, 141, _ya, 207, _ya, _ya, _ya, _ya);
                        m_OffsetArray[7] = new PerioToothOffset(75, _yb, 151, _yb, 228, _yb,
                            75, _ya, 151, _ya, 228, _ya, _ya, _ya, _ya);
                        m_OffsetArray[8] = new PerioToothOffset(72, _yb, 150, _yb, 228, _yb,
                            72, _ya, 150, _ya, 228, _ya, _ya, _ya, _ya);
                        m_OffsetArray[9] = new PerioToothOffset(72, _yb, 141, _yb, 210, _yb,
                            72, _ya, 141, _ya, 210, _ya, _ya, _ya, _ya);
                        m_OffsetArray[10] = new PerioToothOffset(84, _yb, 158, _yb, 233, _yb,
                            84, _ya, 158, _ya, 233, _ya, _ya, _ya, _ya);
                        m_OffsetArray[11] = new PerioToothOffset(84, _yb, 153, _yb, 222, _yb,
                            84, _ya, 153, _ya, 222, _ya, _ya, _ya, _ya);
                        m_OffsetArray[12] = new PerioToothOffset(81, _yb, 151, _yb, 222, _yb,
                            81, _ya, 151, _ya, 222, _ya, _ya, _ya, _ya);
                        m_OffsetArray[13] = new PerioToothOffset(52, _yb, 145, _yb, 239, _yb,
                            52, _ya, 145, _ya, 239, _ya, _ya, _ya, _ya);
                        m_OffsetArray[14] = new PerioToothOffset(52, _yb, 142, _yb, 233, _yb,
                            52, _ya, 142, _ya, 233, _ya, _ya, _ya, _ya);
                        m_OffsetArray[15] = new PerioToothOffset(60, _yb, 151, _yb, 242, _yb,
                            60, _ya, 151, _ya, 242, _ya, _ya, _ya, _ya);
                    }
                    break;
                // The lower arch has 16 entries in the reversed layout, but its constants are
                // named _b and _e instead of _yb and _ya. _e (1183) fills the first three pairs,
                // and _b (150) fills the next three pairs and the trailing values.
                case EPerioViewFlavor.LowerArch:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    {
                        const int _b = 150;
                        const int _e = 1183;

                        // Traced example: GetToothOffset(0) returns 78, 160 and 242 each paired
                        // with 1183, then each paired with 150, then 150 three times.
                        m_OffsetArray[0] = new PerioToothOffset(78, _e, 160, _e, 242, _e,
                            78, _b, 160, _b, 242, _b, _b, _b, _b);
                        m_OffsetArray[1] = new PerioToothOffset(63, _e, 154, _e, 245, _e,
                            63, _b, 154, _b, 245, _b, _b, _b, _b);
                        m_OffsetArray[2] = new PerioToothOffset(58, _e, 150, _e, 242, _e,
                            58, _b, 150, _b, 242, _b, _b, _b, _b);
                        m_OffsetArray[3] = new PerioToothOffset(75, _e, 150, _e, 225, _e,
                            75, _b, 150, _b, 225, _b, _b, _b, _b);
                        m_OffsetArray[4] = new PerioToothOffset(69, _e, 148, _e, 228, _e,
                            69, _b, 148, _b, 228, _b, _b, _b, _b);
                        m_OffsetArray[5] = new PerioToothOffset(78, _e, 142, _e, 207, _e,
                            78, _b, 142, _b, 207, _b, _b, _b, _b);
                        m_OffsetArray[6] = new PerioToothOffset(78, _e, 137, _e, 196, _e,
                            78, _b, 137, _b, 196, _b, _b, _b, _b);
                        m_OffsetArray[7] = new PerioToothOffset(89, _e, 148, _e, 207, _e,
                            89, _b, 148, _b, 207, _b, _b, _b, _b);
                        m_OffsetArray[8] = new PerioToothOffset(104, _e, 155, _e, 207, _e,
                            104, _b, 155, _b, 207, _b, _b, _b, _b);
                        m_OffsetArray[9] = new PerioToothOffset(86, _e, 145, _e, 204, _e,
                            86, _b, 145, _b, 204, _b, _b, _b, _b);
                        m_OffsetArray[10] = new PerioToothOffset(89, _e, 157, _e, 225, _e,
                            89, _b, 157, _b, 225, _b, _b, _b, _b);
                        m_OffsetArray[11] = new PerioToothOffset(63, _e, 144, _e, 225, _e,
                            63, _b, 144, _b, 225, _b, _b, _b, _b);
                        m_OffsetArray[12] = new PerioToothOffset(72, _e, 144, _e, 216, _e,
                            72, _b, 144, _b, 216, _b, _b, _b, _b);
                        m_OffsetArray[13] = new PerioToothOffset(52, _e, 147, _e, 242, _e,
                            52, _b, 147, _b, 242, _b, _b, _b, _b);
                        m_OffsetArray[14] = new PerioToothOffset(52, _e, 145, _e, 239, _e,
                            52, _b, 145, _b, 239, _b, _b, _b, _b);
                        m_OffsetArray[15] = new PerioToothOffset(49, _e, 129, _e, 210, _e,
                            49, _b, 129, _b, 210, _b, _b, _b, _b);
                    }
                    break;
                // The right side has 16 entries in two runs of 8. Indices 0 to 7 use the upper
                // layout with 552 and 2779, and indices 8 to 15 use the reversed layout with 221
                // and 2444. A lookup of 8 therefore lands on the first entry of the second run,
                // not on a continuation of the first.
                case EPerioViewFlavor.RightMouth:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    {
                        // These constants share a block with _b and _e below, so the second run
                        // has to use distinct names instead of redeclaring _yb and _ya.
                        const int _yb = 552;
                        const int _ya = 2779;

                        // Traced example: GetToothOffset(0) returns 125, 289 and 472 each paired
                        // with 552, then each paired with 2779, then 2779 three times.
                        m_OffsetArray[0] = new PerioToothOffset(125, _yb, 289, _yb, 472, _yb,
                            125, _ya, 289, _ya, 472, _ya, _ya, _ya, _ya);
                        m_OffsetArray[1] = new PerioToothOffset(99, _yb, 285, _yb, 472, _yb,
                            99, _ya, 285, _ya, 472, _ya, _ya, _ya, _ya);
                        m_OffsetArray[2] = new PerioToothOffset(114, _yb, 290, _yb, 467, _yb,
                            114, _ya, 290, _ya, 467, _ya, _ya, _ya, _ya);
                        m_OffsetArray[3] = new PerioToothOffset(116, _yb, 276, _yb, 436, _yb,
                            116, _ya, 276, _ya, 436, _ya, _ya, _ya, _ya);
                        m_OffsetArray[4] = new PerioToothOffset(156, _yb, 293, _yb, 431, _yb,
                            156, _ya, 293, _ya, 431, _ya, _ya, _ya, _ya);
                        m_OffsetArray[5] = new PerioToothOffset(151, _yb, 296, _yb, 441, _yb,
                            151, _ya, 296, _ya, 441, _ya, _ya, _ya, _ya);
                        m_OffsetArray[6] = new PerioToothOffset(171, _yb, 298, _yb, 426, _yb,
                            171, _ya, 298, _ya, 426, _ya, _ya, _ya, _ya);
                        m_OffsetArray[7] = new PerioToothOffset(145, _yb, 298, _yb, 452, _yb,
                            145, _ya, 298, _ya, 452, _ya, _ya, _ya, _ya);

                        // The second run starts at index 8 and uses the reversed layout, with _e
                        // in the first three pairs.
                        const int _b = 221;
                        const int _e = 2444;

                        // Traced example: GetToothOffset(8) returns 182, 293 and 405 each paired
                        // with 2444, then each paired with 221, then 221 three times.
                        m_OffsetArray[8] = new PerioToothOffset(182, _e, 293, _e, 405, _e,
                            182, _b, 293, _b, 405, _b, _b, _b, _b);
                        m_OffsetArray[9] = new PerioToothOffset(161, _e, 275, _e, 389, _e,
                            161, _b, 275, _b, 389, _b, _b, _b, _b);
                        m_OffsetArray[10] = new PerioToothOffset(156, _e, 283, _e, 410, _e,
                            156, _b, 283, _b, 410, _b, _b, _b, _b);
                        m_OffsetArray[11] = new PerioToothOffset(135, _e, 293, _e, 452, _e,
                            135, _b, 293, _b, 452, _b, _b, _b, _b);
                        m_OffsetArray[12] = new PerioToothOffset(156, _e, 301, _e, 446, _e,
                            156, _b, 301, _b, 446, _b, _b, _b, _b);
                        m_OffsetArray[13] = new PerioToothOffset(119, _e, 298, _e, 478, _e,
                            119, _b, 298, _b, 478, _b, _b, _b, _b);
                        m_OffsetArray[14] = new PerioToothOffset(125, _e, 301, _e, 478, _e,
                            125, _b, 301, _b, 478, _b, _b, _b, _b);
                        m_OffsetArray[15] = new PerioToothOffset(150, _e, 316, _e, 483, _e,
                            150, _b, 316, _b, 483, _b, _b, _b, _b);
                    }
                    break;
                // The left side uses the same two-run split as RightMouth and the same four
                // constants (552, 2779, 221 and 2444); only the per-tooth values differ.
                case EPerioViewFlavor.LeftMouth:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    {
                        const int _yb = 552;
                        const int _ya = 2779;

                        m_OffsetArray[0] = new PerioToothOffset(134, _yb, 287, _yb, 441, _yb,
                            134, _ya, 287, _ya, 441, _ya, _ya, _ya, _ya);
                        m_OffsetArray[1] = new PerioToothOffset(134, _yb, 271, _yb, 408, _yb,
                            134, _ya, 271, _ya, 408, _ya, _ya, _ya, _ya);
                        m_OffsetArray[2] = new PerioToothOffset(159, _yb, 304, _yb, 450, _yb,
                            159, _ya, 304, _ya, 450, _ya, _ya, _ya, _ya);
                        m_OffsetArray[3] = new PerioToothOffset(159, _yb, 292, _yb, 425, _yb,
                            159, _ya, 292, _ya, 425, _ya, _ya, _ya, _ya);
                        m_OffsetArray[4] = new PerioToothOffset(159, _yb, 287, _yb, 416, _yb,
                            159, _ya, 287, _ya, 416, _ya, _ya, _ya, _ya);
                        m_OffsetArray[5] = new PerioToothOffset(109, _yb, 283, _yb, 458, _yb,
                            109, _ya, 283, _ya, 458, _ya, _ya, _ya, _ya);
                        m_OffsetArray[6] = new PerioToothOffset(109, _yb, 283, _yb, 458, _yb,
                            109, _ya, 283, _ya, 458, _ya, _ya, _ya, _ya);
                        m_OffsetArray[7] = new PerioToothOffset(101, _yb, 275, _yb, 450, _yb,
                            101, _ya, 275, _ya, 450, _ya, _ya, _ya, _ya);

                        // The second run starts at index 8 and, as in RightMouth, uses the
                        // reversed layout.
                        const int _b = 221;
                        const int _e = 2444;

                        // Traced example: GetToothOffset(8) returns 85, 246 and 408 each paired
                        // with 2444, then each paired with 221, then 221 three times.
                        m_OffsetArray[8] = new PerioToothOffset(85, _e, 246, _e, 408, _e,
                            85, _b, 246, _b, 408, _b, _b, _b, _b);
                        m_OffsetArray[9] = new PerioToothOffset(101, _e, 279, _e, 458, _e,
                            101, _b, 279, _b, 458, _b, _b, _b, _b);
                        m_OffsetArray[10] = new PerioToothOffset(101, _e, 279, _e, 458, _e,
                            101, _b, 279, _b, 458, _b, _b, _b, _b);
                        m_OffsetArray[11] = new PerioToothOffset(126, _e, 271, _e, 416, _e,
                            126, _b, 271, _b, 416, _b, _b, _b, _b);
                        m_OffsetArray[12] = new PerioToothOffset(126, _e, 279, _e, 433, _e,
                            126, _b, 279, _b, 433, _b, _b, _b, _b);
                        m_OffsetArray[13] = new PerioToothOffset(176, _e, 300, _e, 425, _e,
                            176, _b, 300, _b, 425, _b, _b, _b, _b);
                        m_OffsetArray[14] = new PerioToothOffset(176, _e, 284, _e, 392, _e,
                            176, _b, 284, _b, 392, _b, _b, _b, _b);
                        m_OffsetArray[15] = new PerioToothOffset(184, _e, 292, _e, 400, _e,
                            184, _b, 292, _b, 400, _b, _b, _b, _b);
                    }
                    break;
                // The full mouth has 32 entries. Indices 0 to 15 use the upper layout with 270 and
                // 1365, and indices 16 to 31 use the reversed layout with 140 and 1243. Valid
                // lookups run from 0 to 31.
                case EPerioViewFlavor.FullMouth:
                    // Array size is 32.
                    m_OffsetArray = new PerioToothOffset[32];
                    m_NumberOfTeeth = 32;
                    {
                        const int _yb = 270;
                        const int _ya = 1365;
                        // Traced example: GetToothOffset(0) returns 64, 145 and 226 each paired
                        // with 270, then each paired with 1365, then 1365 three times.
                        m_OffsetArray[0] = new PerioToothOffset(64, _yb, 145, _yb, 226, _yb,
                                                        64, _ya, 145, _ya, 226, _ya, _ya, _ya, _ya);

                        m_OffsetArray[1] = new PerioToothOffset(53,_yb, 141,_yb, 230,_yb,
                                                        53,_ya, 141,_ya, 230,_ya, _ya, _ya, _ya);
                        m_OffsetArray[2] = new PerioToothOffset(56,_yb, 143,_yb, 230,_yb,
                                                        56,_ya, 143,_ya, 230,_ya, _ya, _ya, _ya);

                        m_OffsetArray[3] = new PerioToothOffset(87,_yb, 148,_yb, 210,_yb,
                                                        87,_ya, 148,_ya, 210,_ya, _ya, _ya, _ya);
                        m_OffsetArray[4] = new PerioToothOffset(84,_yb, 144,_yb, 205,_yb,
                                                        84,_ya, 144,_ya, 205,_ya, _ya, _ya, _ya);

                        m_OffsetArray[5] = new PerioToothOffset(89,_yb, 149,_yb, 210,_yb,
                                                        89,_ya, 149,_ya, 210,_ya, _ya, _ya, _ya);
                        m_OffsetArray[6] = new PerioToothOffset(87,_yb, 143,_yb, 200,_yb,
                                                        87,_ya, 143,_ya, 200,_ya, _ya, _ya, _ya);

                        m_OffsetArray[7] = new PerioToothOffset(81,_yb, 148,_yb, 215,_yb,
                                                        81,_ya, 148,_ya, 215,_ya, _ya, _ya, _ya);
                        m_OffsetArray[8] = new PerioToothOffset(81,_yb, 148,_yb, 215,_yb,
                                                        81,_ya, 148,_ya, 215,_ya, _ya, _ya, _ya);

                        m_OffsetArray[9] = new PerioToothOffset(84,_yb, 143,_yb, 202,_yb,
                                                        84,_ya, 143,_ya, 202,_ya, _ya, _ya, _ya);
                        m_OffsetArray[10] = new PerioToothOffset(95,_yb, 157,_yb, 220,_yb,
                                                        95,_ya, 157,_ya, 220,_ya, _ya, _ya, _ya);

                        m_OffsetArray[11] = new PerioToothOffset(88,_yb, 150,_yb, 213,_yb,
                                                        88,_ya, 150,_ya, 213,_ya, _ya, _ya, _ya);
                        m_OffsetArray[12] = new PerioToothOffset(92,_yb, 148,_yb, 205,_yb,
                                                        92,_ya, 148,_ya, 205,_ya, _ya, _ya, _ya);

                        m_OffsetArray[13] = new PerioToothOffset(52,_yb, 143,_yb, 235,_yb,
                                                        52,_ya, 143,_ya, 235,_ya, _ya, _ya, _ya);
                        m_OffsetArray[14] = new PerioToothOffset(52,_yb, 141,_yb, 230,_yb,
                                                        52,_ya, 141,_ya, 230,_ya, _ya, _ya, _ya);

                        m_OffsetArray[15] = new PerioToothOffset(53,_yb, 141,_yb, 230,_yb,
                                                        53,_ya, 141,_ya, 230,_ya, _ya, _ya, _ya);

                        // The second half begins at index 16. _e (1243) goes into the first three
                        // pairs, and _b (140) goes into the next three and the trailing values.
                        const int _b = 140;
                        const int _e = 1243;

                        // Traced example: GetToothOffset(16) returns 56, 133 and 210 each paired
                        // with 1243, then each paired with 140, then 140 three times.
                        m_OffsetArray[16] = new PerioToothOffset(56,_e, 133,_e, 210,_e,
                                                        56,_b, 133,_b, 210,_b, _b, _b, _b);
                        m_OffsetArray[17] = new PerioToothOffset(53,_e, 141,_e, 230,_e,
                                                        53,_b, 141,_b, 230,_b, _b, _b, _b);
                        m_OffsetArray[18] = new PerioToothOffset(56,_e, 143,_e, 230,_e,
                                                        56,_b, 143,_b, 230,_b, _b, _b, _b);

                        m_OffsetArray[19] = new PerioToothOffset(77,_e, 143,_e, 210,_e,
                                                        77,_b, 143,_b, 210,_b, _b, _b, _b);
                        m_OffsetArray[20] = new PerioToothOffset(76,_e, 140,_e, 205,_e,
                                                        76,_b, 140,_b, 205,_b, _b, _b, _b);

                        m_OffsetArray[21] = new PerioToothOffset(89,_e, 149,_e, 210,_e,
                                                        89,_b, 149,_b, 210,_b, _b, _b, _b);
                        m_OffsetArray[22] = new PerioToothOffset(87,_e, 144,_e, 200,_e,
                                                        87,_b, 144,_b, 200,_b, _b, _b, _b);

                        m_OffsetArray[23] = new PerioToothOffset(85,_e, 145,_e, 205,_e,
                                                        85,_b, 145,_b, 205,_b, _b, _b, _b);
                        m_OffsetArray[24] = new PerioToothOffset(81,_e, 140,_e, 200,_e,
                                                        81,_b, 140,_b, 200,_b, _b, _b, _b);

                        m_OffsetArray[25] = new PerioToothOffset(84,_e, 138,_e, 192,_e,
                                                        84,_b, 138,_b, 192,_b, _b, _b, _b);
                        m_OffsetArray[26] = new PerioToothOffset(90,_e, 141,_e, 205,_e,
                                                        90,_b, 141,_b, 205,_b, _b, _b, _b);

                        m_OffsetArray[27] = new PerioToothOffset(77,_e, 145,_e, 213,_e,
                                                        77,_b, 145,_b, 213,_b, _b, _b, _b);
                        m_OffsetArray[28] = new PerioToothOffset(82,_e, 143,_e, 205,_e,
                                                        82,_b, 143,_b, 205,_b, _b, _b, _b);

                        m_OffsetArray[29] = new PerioToothOffset(52,_e, 143,_e, 235,_e,
                                                        52,_b, 143,_b, 235,_b, _b, _b, _b);
                        m_OffsetArray[30] = new PerioToothOffset(52,_e, 141,_e, 230,_e,
                                                        52,_b, 141,_b, 230,_b, _b, _b, _b);

                        // This is the last valid entry. GetToothOffset(32) in this view fails the
                        // bound check and returns null.
                        m_OffsetArray[31] = new PerioToothOffset(66,_e, 148,_e, 230,_e,
                                                        66,_b, 148,_b, 230,_b, _b, _b, _b);
                    }
                    break;
                // Any flavor not listed above lands here and leaves both fields at their defaults,
                // null and 0. GetToothOffset then treats it like the single-tooth views.
                default:
                    break;
		}
	}

        /// <summary>
        /// Returns the entry at a zero-based position in the current view's table, or null. The
        /// index is a position within the view, not the number carried by a ToothPos flavor name.
        /// Because the method can return null, PerioToothOffset must be a reference type. Callers
        /// therefore receive the stored object itself, and if that type is mutable, changes they
        /// make will be seen by later lookups.
        /// </summary>
        public PerioToothOffset GetToothOffset(int tooth)
		{
			// Both bounds are checked, so negative positions and positions at or past the count
			// fail. In a quadrant view (count 8), 7 passes while 8 and -1 do not. In a
			// single-tooth view the count is 0, so no value passes and the null array is never
			// indexed.
			if(tooth >= 0 && tooth < m_NumberOfTeeth)
			{
				// This line relies on the constructor keeping the array length equal to
				// m_NumberOfTeeth. If a case set the count larger than the array, this line would
				// throw IndexOutOfRangeException instead of returning null.
				return m_OffsetArray[tooth];
			}
			else
			{
				// Callers must handle null both for out-of-range positions and for views that have
				// no table, because the method returns the same result for both.
				return null;
			}
		}
    }
}

/*
 * Builds a fixed table of per-tooth offset records for placing the tooth Z furcation symbol, one
 * table per view, and hands out single records by zero-based index. The constructor picks the
 * table from the view flavor. Undefined and the single-tooth views get no table, quadrant views
 * get 8 records, the arch and half-mouth views get 16, and the full mouth gets 32. Every record is
 * built from literal numbers combined with two per-view constants, and views covering both an
 * upper and a lower row reassign those constants partway through. GetToothOffset is the only
 * reader, and it checks the index against the stored count so that out-of-range teeth yield null.
 */
using System;
using Rallato.Perio.Common;

namespace Rallato.Perio.Engine2D
{
    /// <summary>
    /// Encapsulate offset corrections to the position to the tooth Z furcation
    /// symbol.  This data is related to the position of the clipping rectangle.
    /// </summary>
    public class PerioToothFurcationDataOffsetArray
    {
        // Array of data that handles the offset for the tooth Z furcation field
        private PerioToothOffset[] m_OffsetArray;
        /// <summary>
        /// Count of valid entries in m_OffsetArray, and the only bound GetToothOffset checks. Each
        /// case that builds a table sets it to that table's length (8, 16 or 32). Cases that build
        /// no table set it to 0 so that no index can reach the null array.
        /// </summary>
        private int m_NumberOfTeeth;
        /// <summary>
        /// Construct the offsets for the given view.
        /// </summary>
        public PerioToothFurcationDataOffsetArray(EPerioViewFlavor currentView)
        {
            // Each case block is wrapped in braces, which gives its xOffset and yOffset locals
            // their own scope. Without the braces, every switch section would share one scope and
            // the repeated declarations would not compile. A view value matched by no case skips
            // the switch entirely and leaves both fields at their language defaults, null and 0,
            // which reads the same as the single-tooth views below.
            switch (currentView)
            {
                // Undefined and all thirty-two single-tooth views fall through to one body that
                // stores no table. GetToothOffset therefore returns null for every index while one
                // of these views is active.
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
                    m_NumberOfTeeth = 0;
                    m_OffsetArray = null;
                    break;
                // The upper-right quadrant holds 8 records, at indices 0 to 7. Both constants stay
                // the same for all eight rows.
                case EPerioViewFlavor.QuadrantUR:
                {
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    // Each record takes fifteen integers in a fixed shape. There are three
                    // literals each followed by the xOffset value, then three literals each
                    // followed by the yOffset value, then yOffset three more times. For index 0
                    // this gives 181, 400, 295, 400, 409, 400, 181, 2885, 292, 2885, 404, 2885,
                    // 2885, 2885, 2885.
                    int xOffset = 400;
                    int yOffset = 2885;
                    // The three literals in each group rise across the group, as in 181, 295, 409
                    // here. Changing one row affects only the symbol placement for that single
                    // index.
                    m_OffsetArray[0] = new PerioToothOffset(181, xOffset, 295, xOffset, 409, xOffset, 181, yOffset, 292, yOffset, 404, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[1] = new PerioToothOffset(163, xOffset, 286, xOffset, 409, xOffset, 167, yOffset, 288, yOffset, 409, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[2] = new PerioToothOffset(167, xOffset, 285, xOffset, 404, xOffset, 167, yOffset, 285, yOffset, 404, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[3] = new PerioToothOffset(204, xOffset, 292, xOffset, 381, xOffset, 214, yOffset, 297, yOffset, 381, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[4] = new PerioToothOffset(200, xOffset, 288, xOffset, 376, xOffset, 200, yOffset, 283, yOffset, 367, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[5] = new PerioToothOffset(195, xOffset, 290, xOffset, 386, xOffset, 204, yOffset, 292, yOffset, 381, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[6] = new PerioToothOffset(204, xOffset, 290, xOffset, 376, xOffset, 195, yOffset, 281, yOffset, 367, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[7] = new PerioToothOffset(190, xOffset, 294, xOffset, 399, xOffset, 190, yOffset, 292, yOffset, 395, yOffset, yOffset, yOffset, yOffset);
                }
                break;
                // The upper-left quadrant uses the same constants, 400 and 2885, and the same
                // argument shape as the upper-right quadrant. Only the literal numbers differ.
                case EPerioViewFlavor.QuadrantUL:
                {
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    int xOffset = 400;
                    int yOffset = 2885;
                    m_OffsetArray[0] = new PerioToothOffset(190, xOffset, 290, xOffset, 390, xOffset, 190, yOffset, 292, yOffset, 395, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[1] = new PerioToothOffset(195, xOffset, 283, xOffset, 372, xOffset, 195, yOffset, 281, yOffset, 367, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[2] = new PerioToothOffset(209, xOffset, 306, xOffset, 404, xOffset, 209, yOffset, 304, yOffset, 399, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[3] = new PerioToothOffset(204, xOffset, 292, xOffset, 381, xOffset, 209, yOffset, 297, yOffset, 386, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[4] = new PerioToothOffset(204, xOffset, 292, xOffset, 381, xOffset, 209, yOffset, 292, yOffset, 376, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[5] = new PerioToothOffset(172, xOffset, 288, xOffset, 404, xOffset, 163, yOffset, 286, yOffset, 409, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[6] = new PerioToothOffset(177, xOffset, 290, xOffset, 404, xOffset, 163, yOffset, 283, yOffset, 404, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[7] = new PerioToothOffset(163, xOffset, 281, xOffset, 399, xOffset, 172, yOffset, 292, yOffset, 413, yOffset, yOffset, yOffset, yOffset);
                }
                break;
                // The lower quadrants swap the roles of the two locals in the argument list. The
                // value held in yOffset (2595) fills the slots that the upper quadrants fill from
                // xOffset. The value in xOffset (110) fills the second group and the three
                // trailing slots.
                case EPerioViewFlavor.QuadrantLL:
                {
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    int xOffset = 110;
                    int yOffset = 2595;
                    // Traced for index 0, the arguments are 204, 2595, 287, 2595, 370, 2595, 232,
                    // 110, 297, 110, 362, 110, 110, 110, 110.
                    m_OffsetArray[0] = new PerioToothOffset(204, yOffset, 287, yOffset, 370, yOffset, 232, xOffset, 297, xOffset, 362, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[1] = new PerioToothOffset(209, yOffset, 285, yOffset, 362, yOffset, 214, xOffset, 288, xOffset, 362, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[2] = new PerioToothOffset(186, yOffset, 286, yOffset, 386, yOffset, 214, xOffset, 300, xOffset, 386, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[3] = new PerioToothOffset(186, yOffset, 290, yOffset, 395, yOffset, 186, xOffset, 290, xOffset, 395, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[4] = new PerioToothOffset(200, yOffset, 290, yOffset, 381, yOffset, 190, xOffset, 285, xOffset, 381, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[5] = new PerioToothOffset(163, yOffset, 288, yOffset, 413, yOffset, 167, xOffset, 290, xOffset, 413, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[6] = new PerioToothOffset(163, yOffset, 286, yOffset, 409, yOffset, 163, xOffset, 286, xOffset, 409, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[7] = new PerioToothOffset(163, yOffset, 267, yOffset, 372, yOffset, 163, xOffset, 267, xOffset, 372, xOffset, xOffset, xOffset, xOffset);
                }
                break;
                // The lower-right quadrant repeats the lower-left layout, with the same two
                // constants and the swapped argument order. Only the literals differ.
                case EPerioViewFlavor.QuadrantLR:
                {
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    int xOffset = 110;
                    int yOffset = 2595;
                    m_OffsetArray[0] = new PerioToothOffset(195, yOffset, 304, yOffset, 413, yOffset, 195, xOffset, 304, xOffset, 413, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[1] = new PerioToothOffset(172, yOffset, 292, yOffset, 413, yOffset, 181, xOffset, 297, xOffset, 413, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[2] = new PerioToothOffset(167, yOffset, 290, yOffset, 413, yOffset, 172, xOffset, 292, xOffset, 413, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[3] = new PerioToothOffset(186, yOffset, 288, yOffset, 390, yOffset, 195, xOffset, 292, xOffset, 390, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[4] = new PerioToothOffset(177, yOffset, 286, yOffset, 395, yOffset, 190, xOffset, 292, xOffset, 395, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[5] = new PerioToothOffset(181, yOffset, 271, yOffset, 362, yOffset, 195, xOffset, 278, xOffset, 362, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[6] = new PerioToothOffset(223, yOffset, 285, yOffset, 348, yOffset, 200, xOffset, 274, xOffset, 348, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[7] = new PerioToothOffset(190, yOffset, 278, yOffset, 367, yOffset, 218, xOffset, 292, xOffset, 367, xOffset, xOffset, xOffset, xOffset);
                }
                break;
                // The upper arch stores 16 records. It uses smaller literals and different
                // constants (215 and 1450) from the quadrant views, with the upper argument order
                // of xOffset first and then yOffset.
                case EPerioViewFlavor.UpperArch:
                {
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    int xOffset = 215;
                    int yOffset = 1450;
                    // Indices 0 to 15 here are positions in this view's table. Callers must use
                    // the same ordering when they pass a tooth to GetToothOffset.
                    m_OffsetArray[0] = new PerioToothOffset(93, xOffset, 151, xOffset, 209, xOffset, 88, yOffset, 144, yOffset, 200, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[1] = new PerioToothOffset(84, xOffset, 144, xOffset, 204, xOffset, 84, yOffset, 144, yOffset, 204, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[2] = new PerioToothOffset(84, xOffset, 144, xOffset, 204, xOffset, 84, yOffset, 144, yOffset, 204, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[3] = new PerioToothOffset(107, xOffset, 148, xOffset, 190, xOffset, 102, yOffset, 144, yOffset, 186, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[4] = new PerioToothOffset(98, xOffset, 142, xOffset, 186, xOffset, 98, yOffset, 142, yOffset, 186, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[5] = new PerioToothOffset(98, xOffset, 144, xOffset, 190, xOffset, 102, yOffset, 148, yOffset, 195, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[6] = new PerioToothOffset(107, xOffset, 148, xOffset, 190, xOffset, 102, yOffset, 141, yOffset, 181, yOffset, yOffset, yOffset, yOffset);
                    // Indices 7 and 8 hold identical arguments. They are still constructed as two
                    // separate objects.
                    m_OffsetArray[7] = new PerioToothOffset(98, xOffset, 149, xOffset, 200, xOffset, 98, yOffset, 146, yOffset, 195, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[8] = new PerioToothOffset(98, xOffset, 149, xOffset, 200, xOffset, 98, yOffset, 146, yOffset, 195, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[9] = new PerioToothOffset(98, xOffset, 142, xOffset, 186, xOffset, 98, yOffset, 139, yOffset, 181, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[10] = new PerioToothOffset(107, xOffset, 153, xOffset, 200, xOffset, 102, yOffset, 151, yOffset, 200, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[11] = new PerioToothOffset(102, xOffset, 148, xOffset, 195, xOffset, 102, yOffset, 148, yOffset, 195, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[12] = new PerioToothOffset(102, xOffset, 146, xOffset, 190, xOffset, 102, yOffset, 146, yOffset, 190, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[13] = new PerioToothOffset(84, xOffset, 144, xOffset, 204, xOffset, 79, yOffset, 144, yOffset, 209, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[14] = new PerioToothOffset(88, xOffset, 146, xOffset, 204, xOffset, 79, yOffset, 141, yOffset, 204, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[15] = new PerioToothOffset(79, xOffset, 139, xOffset, 200, xOffset, 84, yOffset, 146, yOffset, 209, yOffset, yOffset, yOffset, yOffset);
                }
                break;
                // The lower arch stores 16 records using constants 55 and 1290, passed in the
                // swapped lower order. The 1290 held in yOffset comes first in each pair and the
                // 55 in xOffset fills the rest.
                case EPerioViewFlavor.LowerArch:
                {
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    int xOffset = 55;
                    int yOffset = 1290;
                    // For index 0 the arguments are 97, 1290, 150, 1290, 204, 1290, 98, 55, 151,
                    // 55, 204, 55, 55, 55, 55.
                    m_OffsetArray[0] = new PerioToothOffset(97, yOffset, 150, yOffset, 204, yOffset, 98, xOffset, 151, xOffset, 204, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[1] = new PerioToothOffset(88, yOffset, 146, yOffset, 204, yOffset, 88, xOffset, 146, xOffset, 204, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[2] = new PerioToothOffset(84, yOffset, 146, yOffset, 209, yOffset, 88, xOffset, 146, xOffset, 204, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[3] = new PerioToothOffset(93, yOffset, 139, yOffset, 186, yOffset, 98, xOffset, 146, xOffset, 195, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[4] = new PerioToothOffset(88, yOffset, 139, yOffset, 190, yOffset, 93, xOffset, 144, xOffset, 195, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[5] = new PerioToothOffset(88, yOffset, 139, yOffset, 190, yOffset, 98, xOffset, 142, xOffset, 186, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[6] = new PerioToothOffset(111, yOffset, 148, yOffset, 186, yOffset, 98, xOffset, 135, xOffset, 172, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[7] = new PerioToothOffset(98, yOffset, 137, yOffset, 177, yOffset, 107, xOffset, 144, xOffset, 181, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[8] = new PerioToothOffset(98, yOffset, 137, yOffset, 177, yOffset, 111, xOffset, 148, xOffset, 186, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[9] = new PerioToothOffset(107, yOffset, 144, yOffset, 181, yOffset, 107, xOffset, 144, xOffset, 181, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[10] = new PerioToothOffset(93, yOffset, 141, yOffset, 190, yOffset, 107, xOffset, 151, xOffset, 195, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[11] = new PerioToothOffset(98, yOffset, 149, yOffset, 200, yOffset, 93, xOffset, 146, xOffset, 200, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[12] = new PerioToothOffset(98, yOffset, 146, yOffset, 195, yOffset, 93, xOffset, 144, xOffset, 195, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[13] = new PerioToothOffset(84, yOffset, 146, yOffset, 209, yOffset, 84, xOffset, 144, xOffset, 204, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[14] = new PerioToothOffset(84, yOffset, 144, yOffset, 204, yOffset, 84, xOffset, 144, xOffset, 204, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[15] = new PerioToothOffset(79, yOffset, 132, yOffset, 186, yOffset, 79, xOffset, 132, xOffset, 186, xOffset, xOffset, xOffset, xOffset);
                }
                break;
                // The right half-mouth combines two rows in one 16-entry table. Indices 0 to 7 are
                // built with upper-quadrant-style constants and order, and indices 8 to 15 with
                // lower-quadrant-style constants and the swapped order.
                case EPerioViewFlavor.RightMouth:
                {
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    int xOffset = 420;
                    int yOffset = 2885;
                    // These first eight rows use 420 and 2885. Those are the values the locals
                    // hold before the reassignment below.
                    m_OffsetArray[0] = new PerioToothOffset(182, xOffset, 295, xOffset, 408, xOffset, 174, yOffset, 286, yOffset, 399, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[1] = new PerioToothOffset(165, xOffset, 286, xOffset, 408, xOffset, 165, yOffset, 286, yOffset, 408, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[2] = new PerioToothOffset(165, xOffset, 282, xOffset, 399, xOffset, 165, yOffset, 282, yOffset, 399, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[3] = new PerioToothOffset(208, xOffset, 290, xOffset, 373, xOffset, 208, yOffset, 290, yOffset, 373, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[4] = new PerioToothOffset(200, xOffset, 286, xOffset, 373, xOffset, 191, yOffset, 282, yOffset, 373, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[5] = new PerioToothOffset(191, xOffset, 286, xOffset, 382, xOffset, 200, yOffset, 291, yOffset, 382, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[6] = new PerioToothOffset(208, xOffset, 295, xOffset, 382, xOffset, 200, yOffset, 282, yOffset, 365, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[7] = new PerioToothOffset(191, xOffset, 295, xOffset, 399, xOffset, 191, yOffset, 295, yOffset, 399, yOffset, yOffset, yOffset, yOffset);
                    // The reassignment must come after indices 0 to 7 and before indices 8 to 15.
                    // Each constructor call reads the locals at the moment it runs, so moving it
                    // earlier would give the first row the lower constants.
                    xOffset = 105;
                    yOffset = 2575;
                    // The lower row is filled from index 15 down to 8. Each slot is still written
                    // exactly once, so the fill order does not change the table's contents. Index
                    // 15 receives 191, 2575, 299, 2575, 408, 2575, 200, 105, 308, 105, 417, 105,
                    // 105, 105, 105.
                    m_OffsetArray[15] = new PerioToothOffset(191, yOffset, 299, yOffset, 408, yOffset, 200, xOffset, 308, xOffset, 417, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[14] = new PerioToothOffset(174, yOffset, 291, yOffset, 408, yOffset, 174, xOffset, 291, xOffset, 408, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[13] = new PerioToothOffset(165, yOffset, 286, yOffset, 408, yOffset, 174, xOffset, 291, xOffset, 408, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[12] = new PerioToothOffset(191, yOffset, 291, yOffset, 391, yOffset, 191, xOffset, 291, xOffset, 391, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[11] = new PerioToothOffset(234, yOffset, 316, yOffset, 399, yOffset, 191, xOffset, 295, xOffset, 399, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[10] = new PerioToothOffset(200, yOffset, 282, yOffset, 365, yOffset, 200, xOffset, 282, xOffset, 365, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[9] = new PerioToothOffset(174, yOffset, 247, yOffset, 321, yOffset, 200, xOffset, 273, xOffset, 347, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[8] = new PerioToothOffset(217, yOffset, 286, yOffset, 356, yOffset, 217, xOffset, 286, xOffset, 356, xOffset, xOffset, xOffset, xOffset);
                }
                break;
                // The left half-mouth has the same two-row structure as the right half-mouth. It
                // uses the same constants (420 and 2885, then 105 and 2575) and its own literals.
                case EPerioViewFlavor.LeftMouth:
                {
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    int xOffset = 420;
                    int yOffset = 2885;
                    m_OffsetArray[0] = new PerioToothOffset(191, xOffset, 291, xOffset, 391, xOffset, 191, yOffset, 291, yOffset, 391, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[1] = new PerioToothOffset(214, xOffset, 291, xOffset, 368, xOffset, 202, yOffset, 296, yOffset, 391, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[2] = new PerioToothOffset(202, xOffset, 296, xOffset, 391, xOffset, 202, yOffset, 296, yOffset, 391, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[3] = new PerioToothOffset(202, xOffset, 296, xOffset, 391, xOffset, 202, yOffset, 296, yOffset, 391, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[4] = new PerioToothOffset(208, xOffset, 289, xOffset, 370, xOffset, 208, yOffset, 289, yOffset, 370, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[5] = new PerioToothOffset(214, xOffset, 311, xOffset, 409, xOffset, 162, yOffset, 285, yOffset, 409, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[6] = new PerioToothOffset(169, xOffset, 289, xOffset, 409, xOffset, 162, yOffset, 282, yOffset, 403, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[7] = new PerioToothOffset(162, xOffset, 285, xOffset, 409, xOffset, 169, yOffset, 289, yOffset, 409, yOffset, yOffset, yOffset, yOffset);
                    // As in the right half-mouth, these assignments affect only the calls after
                    // them, which fill indices 15 down to 8.
                    xOffset = 105;
                    yOffset = 2575;
                    m_OffsetArray[15] = new PerioToothOffset(201, yOffset, 279, yOffset, 357, yOffset, 227, xOffset, 295, xOffset, 364, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[14] = new PerioToothOffset(208, yOffset, 286, yOffset, 364, yOffset, 214, xOffset, 285, xOffset, 357, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[13] = new PerioToothOffset(188, yOffset, 285, yOffset, 383, yOffset, 214, xOffset, 298, xOffset, 383, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[12] = new PerioToothOffset(188, yOffset, 292, yOffset, 396, yOffset, 169, xOffset, 279, xOffset, 390, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[11] = new PerioToothOffset(195, yOffset, 292, yOffset, 390, yOffset, 188, xOffset, 282, xOffset, 377, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[10] = new PerioToothOffset(169, yOffset, 289, yOffset, 409, yOffset, 169, xOffset, 289, xOffset, 409, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[9] = new PerioToothOffset(169, yOffset, 286, yOffset, 403, yOffset, 169, xOffset, 286, xOffset, 403, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[8] = new PerioToothOffset(156, yOffset, 266, yOffset, 377, yOffset, 156, xOffset, 260, xOffset, 364, xOffset, xOffset, xOffset, xOffset);
                }
                break;
                // The full mouth stores 32 records. Indices 0 to 15 use the upper argument order
                // with 225 and 1450, and indices 16 to 31 use the swapped lower order with 55 and
                // 1265.
                case EPerioViewFlavor.FullMouth:
                {
                    m_OffsetArray = new PerioToothOffset[32];
                    m_NumberOfTeeth = 32;
                    // Drawing Margins for Tooth
                    int xOffset = 225;
                    // The value 1450 in yOffset fills the second group and the three trailing
                    // slots of each upper record.
                    int yOffset = 1450;
                    m_OffsetArray[0] = new PerioToothOffset(91, xOffset, 148, xOffset, 206, xOffset, 88, yOffset, 145, yOffset, 203, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[1] = new PerioToothOffset(82, xOffset, 144, xOffset, 206, xOffset, 88, yOffset, 147, yOffset, 206, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[2] = new PerioToothOffset(85, xOffset, 144, xOffset, 203, xOffset, 85, yOffset, 144, yOffset, 203, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[3] = new PerioToothOffset(103, xOffset, 147, xOffset, 191, xOffset, 106, yOffset, 148, yOffset, 191, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[4] = new PerioToothOffset(103, xOffset, 147, xOffset, 191, xOffset, 100, yOffset, 142, yOffset, 185, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[5] = new PerioToothOffset(100, xOffset, 145, xOffset, 191, xOffset, 100, yOffset, 147, yOffset, 194, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[6] = new PerioToothOffset(103, xOffset, 145, xOffset, 188, xOffset, 103, yOffset, 142, yOffset, 182, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[7] = new PerioToothOffset(97, xOffset, 148, xOffset, 200, xOffset, 94, yOffset, 147, yOffset, 200, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[8] = new PerioToothOffset(94, xOffset, 145, xOffset, 197, xOffset, 100, yOffset, 148, yOffset, 197, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[9] = new PerioToothOffset(100, xOffset, 144, xOffset, 188, xOffset, 97, yOffset, 139, yOffset, 182, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[10] = new PerioToothOffset(103, xOffset, 151, xOffset, 200, xOffset, 103, yOffset, 153, yOffset, 203, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[11] = new PerioToothOffset(106, xOffset, 148, xOffset, 191, xOffset, 106, yOffset, 148, yOffset, 191, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[12] = new PerioToothOffset(103, xOffset, 147, xOffset, 191, xOffset, 106, yOffset, 147, yOffset, 188, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[13] = new PerioToothOffset(88, xOffset, 145, xOffset, 203, xOffset, 82, yOffset, 145, yOffset, 209, yOffset, yOffset, yOffset, yOffset);
                    m_OffsetArray[14] = new PerioToothOffset(91, xOffset, 148, xOffset, 206, xOffset, 82, yOffset, 144, yOffset, 206, yOffset, yOffset, yOffset, yOffset);

                    m_OffsetArray[15] = new PerioToothOffset(82, xOffset, 142, xOffset, 203, xOffset, 91, yOffset, 148, yOffset, 206, yOffset, yOffset, yOffset, yOffset);

                    // Both locals are reassigned before index 16 is built, so that every lower-row
                    // record reads 1265 and 55. Unlike the half-mouth views, this lower row is
                    // filled in ascending index order.
                    yOffset = 1265;
                    xOffset = 55;
                    // Traced for index 16, the arguments are 79, 1265, 133, 1265, 188, 1265, 73,
                    // 55, 129, 55, 185, 55, 55, 55, 55.
                    m_OffsetArray[16] = new PerioToothOffset(79, yOffset, 133, yOffset, 188, yOffset, 73, xOffset, 129, xOffset, 185, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[17] = new PerioToothOffset(88, yOffset, 144, yOffset, 200, yOffset, 85, xOffset, 144, xOffset, 203, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[18] = new PerioToothOffset(82, yOffset, 143, yOffset, 205, yOffset, 88, xOffset, 147, xOffset, 206, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[19] = new PerioToothOffset(97, yOffset, 145, yOffset, 194, yOffset, 97, xOffset, 145, xOffset, 194, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[20] = new PerioToothOffset(97, yOffset, 147, yOffset, 197, yOffset, 94, xOffset, 145, xOffset, 197, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[21] = new PerioToothOffset(91, yOffset, 139, yOffset, 188, yOffset, 109, xOffset, 150, xOffset, 191, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[22] = new PerioToothOffset(106, yOffset, 144, yOffset, 182, yOffset, 106, xOffset, 144, xOffset, 182, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[23] = new PerioToothOffset(103, yOffset, 142, yOffset, 182, yOffset, 118, xOffset, 150, xOffset, 182, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[24] = new PerioToothOffset(97, yOffset, 135, yOffset, 173, yOffset, 112, xOffset, 148, xOffset, 185, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[25] = new PerioToothOffset(112, yOffset, 148, yOffset, 185, yOffset, 100, xOffset, 138, xOffset, 176, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[26] = new PerioToothOffset(88, yOffset, 139, yOffset, 191, yOffset, 97, xOffset, 139, xOffset, 182, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[27] = new PerioToothOffset(88, yOffset, 139, yOffset, 191, yOffset, 94, xOffset, 147, xOffset, 200, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[28] = new PerioToothOffset(91, yOffset, 139, yOffset, 188, yOffset, 100, xOffset, 147, xOffset, 194, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[29] = new PerioToothOffset(88, yOffset, 145, yOffset, 206, yOffset, 85, xOffset, 145, xOffset, 203, xOffset, xOffset, xOffset, xOffset);
                    m_OffsetArray[30] = new PerioToothOffset(88, yOffset, 147, yOffset, 206, yOffset, 88, xOffset, 147, xOffset, 206, xOffset, xOffset, xOffset, xOffset);
                    // Index 31 is the last slot, so m_NumberOfTeeth of 32 matches the array length
                    // exactly.
                    m_OffsetArray[31] = new PerioToothOffset(100, yOffset, 154, yOffset, 209, yOffset, 100, xOffset, 154, xOffset, 209, xOffset, xOffset, xOffset, xOffset);
                }
                break;
            }
        }
        /// <summary>
        /// Returns the offset record stored at a zero-based index for the view chosen at
        /// construction, or null if that view has no such entry. The object returned is the one
        /// held in the table, not a new one. Callers must handle null, which is returned for every
        /// index in Undefined and single-tooth views.
        /// </summary>
        public PerioToothOffset GetToothOffset(int tooth)
        {
            // Because m_NumberOfTeeth always equals the array length when a table exists, and is 0
            // when none does, this test keeps the index in range and keeps a null array from being
            // read. In the full mouth, 31 returns the last record while 32 and -1 return null. In
            // a quadrant view, 8 already returns null.
            if (tooth >= 0 && tooth < m_NumberOfTeeth)
                return m_OffsetArray[tooth];
            else
                return null;
        }
    }
}

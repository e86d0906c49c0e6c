/*
 * Builds a fixed table of PerioToothOffset entries, one per zero-based tooth slot, for the
 * EPerioViewFlavor passed to the constructor, and hands the entries back by index. The
 * constructor's switch picks a table size of 0, 8, 16 or 32 and fills every slot from hard-coded x
 * literals. It also uses two y variables that each case sets before building its entries and
 * shares across them. GetToothOffset serves lookups against that table, with the stored count as
 * its only bounds check. Nothing in the class writes to the table after construction, so a
 * different view needs a new instance.
 */
using Rallato.Perio.Common;

namespace Rallato.Perio.Engine2D
{
    /// <summary>
    /// Holds one view's table. Each constructor case sets the array and the count together, so
    /// m_NumberOfTeeth always equals the array length, or is zero when the array is null.
    /// </summary>
    public class PerioToothBloodOffsetArray
    {
        /// <summary>
        /// Indexed by tooth slot from 0. It is null for views that build no table, and in that case
        /// it is never read, because GetToothOffset's range check fails first.
        /// </summary>
        private PerioToothOffset[] m_OffsetArray;
        /// <summary>
        /// Upper bound for GetToothOffset's range check, and it must match m_OffsetArray's length.
        /// A larger count would let an index past the end throw IndexOutOfRangeException. A smaller
        /// one would hide filled slots.
        /// </summary>
        private int m_NumberOfTeeth;

        /// <summary>
        /// Chooses the table for currentView through a switch with no default branch. A flavor not
        /// listed leaves both fields at their defaults, zero and null, which behaves exactly like
        /// the Undefined and single-tooth cases.
        /// </summary>
        public PerioToothBloodOffsetArray(EPerioViewFlavor currentView)
        {
            // Shared y values for the case being built. Every case assigns them before use. The
            // RightMouth, LeftMouth and FullMouth cases reassign them midway, so the second half
            // of their arrays gets a different pair.
            int buccalY;
            int lingualY;
            // Every case that allocates an array fills each slot it allocates, so no slot
            // reachable through GetToothOffset is left null.
            switch (currentView)
            {
                // Undefined and the single-tooth views get no table, so GetToothOffset returns
                // null for every index while one of these views is active.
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
                    // A zero count makes every lookup miss, which is what keeps the null array
                    // below from ever being indexed.
                    m_NumberOfTeeth = 0;
                    m_OffsetArray = null;
                    break;
                // Eight-slot quadrant table. In each entry, the first six arguments alternate an x
                // literal with lingualY, giving three pairs. The next six pair mostly the same
                // three x literals with buccalY. The last three arguments repeat buccalY. Here the
                // first group sits at the smaller y (1420) and the second at the larger (1750).
                case EPerioViewFlavor.QuadrantUR:
                    // The allocation size and the count set on the next line must stay equal,
                    // because the range check in GetToothOffset trusts the count.
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    // Both y values are shared by all eight entries in this case, so editing
                    // either one moves that row of every slot together.
                    lingualY = 1420;            
                    buccalY = 1750;
                    // Slot 0 expands to (127,1420), (299,1420), (472,1420), then (127,1750),
                    // (299,1750), (472,1750), then 1750 three times.
                    m_OffsetArray[0] = new PerioToothOffset(127, lingualY, 299, lingualY, 472, lingualY, 127, buccalY, 299, buccalY, 472, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[1] = new PerioToothOffset(101, lingualY, 285, lingualY, 469, lingualY, 101, buccalY, 285, buccalY, 469, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[2] = new PerioToothOffset(101, lingualY, 285, lingualY, 464, lingualY, 107, buccalY, 285, buccalY, 464, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[3] = new PerioToothOffset(164, lingualY, 296, lingualY, 429, lingualY, 164, buccalY, 296, buccalY, 429, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[4] = new PerioToothOffset(153, lingualY, 288, lingualY, 423, lingualY, 153, buccalY, 288, buccalY, 423, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[5] = new PerioToothOffset(147, lingualY, 294, lingualY, 441, lingualY, 147, buccalY, 294, buccalY, 441, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[6] = new PerioToothOffset(167, lingualY, 295, lingualY, 423, lingualY, 167, buccalY, 295, buccalY, 423, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[7] = new PerioToothOffset(147, lingualY, 302, lingualY, 458, lingualY, 147, buccalY, 302, buccalY, 458, buccalY, buccalY, buccalY, buccalY);
                    break;
                // Same argument layout and y values as QuadrantUR; only the x literals differ per
                // slot.
                case EPerioViewFlavor.QuadrantUL:
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    lingualY = 1420;            
                    buccalY = 1750;
                    // Slot 0 here expands to (144,1420), (296,1420), (449,1420), then (144,1750),
                    // (296,1750), (449,1750), then 1750 three times.
                    m_OffsetArray[0] = new PerioToothOffset(144, lingualY, 296, lingualY, 449, lingualY, 144, buccalY, 296, buccalY, 449, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[1] = new PerioToothOffset(153, lingualY, 282, lingualY, 412, lingualY, 153, buccalY, 282, buccalY, 412, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[2] = new PerioToothOffset(170, lingualY, 315, lingualY, 461, lingualY, 170, buccalY, 315, buccalY, 461, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[3] = new PerioToothOffset(164, lingualY, 298, lingualY, 432, lingualY, 164, buccalY, 298, buccalY, 432, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[4] = new PerioToothOffset(164, lingualY, 296, lingualY, 429, lingualY, 164, buccalY, 296, buccalY, 429, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[5] = new PerioToothOffset(112, lingualY, 289, lingualY, 467, lingualY, 112, buccalY, 289, buccalY, 467, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[6] = new PerioToothOffset(121, lingualY, 294, lingualY, 467, lingualY, 121, buccalY, 294, buccalY, 467, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[7] = new PerioToothOffset(101, lingualY, 287, lingualY, 464, lingualY, 101, buccalY, 282, buccalY, 464, buccalY, buccalY, buccalY, buccalY);
                    break;
                // This case flips the order of the y variables. The first three pairs take buccalY
                // (1470), the next three take lingualY (1150), and the trailing three arguments
                // repeat lingualY. So the first group gets the larger y, the reverse of QuadrantUR
                // and QuadrantUL.
                case EPerioViewFlavor.QuadrantLL:
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    lingualY = 1150;
                    buccalY = 1470;
                    // Slot 0 expands to (199,1470), (302,1470), (406,1470), then (199,1150),
                    // (302,1150), (406,1150), then 1150 three times.
                    m_OffsetArray[0] = new PerioToothOffset(199, buccalY, 302, buccalY, 406, buccalY, 199, lingualY, 302, lingualY, 406, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[1] = new PerioToothOffset(176, buccalY, 291, buccalY, 406, buccalY, 176, lingualY, 291, lingualY, 406, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[2] = new PerioToothOffset(179, buccalY, 308, buccalY, 438, buccalY, 179, lingualY, 308, lingualY, 438, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[3] = new PerioToothOffset(127, buccalY, 286, buccalY, 446, buccalY, 127, lingualY, 286, lingualY, 446, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[4] = new PerioToothOffset(141, buccalY, 285, buccalY, 429, buccalY, 141, lingualY, 285, lingualY, 429, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[5] = new PerioToothOffset(107, buccalY, 291, buccalY, 475, buccalY, 107, lingualY, 291, lingualY, 475, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[6] = new PerioToothOffset(107, buccalY, 288, buccalY, 469, buccalY, 107, lingualY, 288, lingualY, 469, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[7] = new PerioToothOffset(98, buccalY, 256, buccalY, 415, buccalY, 98, lingualY, 256, lingualY, 415, lingualY, lingualY, lingualY, lingualY);
                    break;
                // Same argument layout and y values as QuadrantLL, with its own x literals per
                // slot.
                case EPerioViewFlavor.QuadrantLR:
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    lingualY = 1150;
                    buccalY = 1470;
                    // Slot 0 here expands to (147,1470), (314,1470), (481,1470), then (147,1150),
                    // (314,1150), (481,1150), then 1150 three times.
                    m_OffsetArray[0] = new PerioToothOffset(147, buccalY, 314, buccalY, 481, buccalY, 147, lingualY, 314, lingualY, 481, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[1] = new PerioToothOffset(121, buccalY, 301, buccalY, 481, buccalY, 121, lingualY, 301, lingualY, 481, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[2] = new PerioToothOffset(112, buccalY, 296, buccalY, 481, buccalY, 112, lingualY, 296, lingualY, 481, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[3] = new PerioToothOffset(153, buccalY, 298, buccalY, 444, buccalY, 153, lingualY, 298, lingualY, 444, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[4] = new PerioToothOffset(141, buccalY, 296, buccalY, 452, buccalY, 141, lingualY, 296, lingualY, 452, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[5] = new PerioToothOffset(150, buccalY, 279, buccalY, 409, buccalY, 150, lingualY, 279, lingualY, 409, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[6] = new PerioToothOffset(150, buccalY, 266, buccalY, 383, buccalY, 150, lingualY, 266, lingualY, 383, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[7] = new PerioToothOffset(184, buccalY, 295, buccalY, 406, buccalY, 184, lingualY, 295, lingualY, 406, lingualY, lingualY, lingualY, lingualY);
                    break;
                // Sixteen-slot table using the QuadrantUR argument order: lingualY in the first
                // group, buccalY in the second group and the tail. The numbers are smaller than in
                // the quadrants: y values of 710 and 854 against 1420 and 1750, and x literals
                // below 250.
                case EPerioViewFlavor.UpperArch:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    lingualY = 710;
                    buccalY = 854;
                    // Slot 0 expands to (63,710), (149,710), (236,710), then (63,854), (149,854),
                    // (236,854), then 854 three times.
                    m_OffsetArray[0] = new PerioToothOffset(63, lingualY, 149, lingualY, 236, lingualY, 63, buccalY, 149, buccalY, 236, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[1] = new PerioToothOffset(55, lingualY, 147, lingualY, 239, lingualY, 55, buccalY, 147, buccalY, 239, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[2] = new PerioToothOffset(55, lingualY, 145, lingualY, 236, lingualY, 55, buccalY, 145, buccalY, 236, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[3] = new PerioToothOffset(78, lingualY, 148, lingualY, 219, lingualY, 78, buccalY, 148, buccalY, 219, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[4] = new PerioToothOffset(75, lingualY, 142, lingualY, 210, lingualY, 75, buccalY, 142, buccalY, 210, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[5] = new PerioToothOffset(78, lingualY, 150, lingualY, 222, lingualY, 78, buccalY, 150, buccalY, 222, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[6] = new PerioToothOffset(75, lingualY, 141, lingualY, 207, lingualY, 75, buccalY, 141, buccalY, 207, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[7] = new PerioToothOffset(75, lingualY, 151, lingualY, 228, lingualY, 75, buccalY, 151, buccalY, 228, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[8] = new PerioToothOffset(72, lingualY, 150, lingualY, 228, lingualY, 72, buccalY, 150, buccalY, 228, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[9] = new PerioToothOffset(72, lingualY, 141, lingualY, 210, lingualY, 72, buccalY, 141, buccalY, 210, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[10] = new PerioToothOffset(84, lingualY, 158, lingualY, 233, lingualY, 84, buccalY, 158, buccalY, 233, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[11] = new PerioToothOffset(84, lingualY, 153, lingualY, 222, lingualY, 84, buccalY, 153, buccalY, 222, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[12] = new PerioToothOffset(81, lingualY, 151, lingualY, 222, lingualY, 81, buccalY, 151, buccalY, 222, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[13] = new PerioToothOffset(52, lingualY, 145, lingualY, 239, lingualY, 52, buccalY, 145, buccalY, 239, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[14] = new PerioToothOffset(52, lingualY, 142, lingualY, 233, lingualY, 52, buccalY, 142, buccalY, 233, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[15] = new PerioToothOffset(60, lingualY, 151, lingualY, 242, lingualY, 60, buccalY, 151, buccalY, 242, buccalY, buccalY, buccalY, buccalY);
                    break;
                // Keeps UpperArch's lingualY-first argument order, but assigns buccalY = 580 and
                // lingualY = 715. So the first group lands at the larger y (715) and the tail
                // repeats 580, the same larger-first arrangement as the lower quadrants. Swapping
                // these two assignments would change which group lands on which row.
                case EPerioViewFlavor.LowerArch:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    buccalY = 580;
                    lingualY = 715;
                    // Slot 0 expands to (78,715), (160,715), (242,715), then (78,580), (160,580),
                    // (242,580), then 580 three times.
                    m_OffsetArray[0] = new PerioToothOffset(78, lingualY, 160, lingualY, 242, lingualY, 78, buccalY, 160, buccalY, 242, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[1] = new PerioToothOffset(63, lingualY, 154, lingualY, 245, lingualY, 63, buccalY, 154, buccalY, 245, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[2] = new PerioToothOffset(58, lingualY, 150, lingualY, 242, lingualY, 58, buccalY, 150, buccalY, 242, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[3] = new PerioToothOffset(75, lingualY, 150, lingualY, 225, lingualY, 75, buccalY, 150, buccalY, 225, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[4] = new PerioToothOffset(69, lingualY, 148, lingualY, 228, lingualY, 69, buccalY, 148, buccalY, 228, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[5] = new PerioToothOffset(78, lingualY, 142, lingualY, 207, lingualY, 78, buccalY, 142, buccalY, 207, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[6] = new PerioToothOffset(78, lingualY, 137, lingualY, 196, lingualY, 78, buccalY, 137, buccalY, 196, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[7] = new PerioToothOffset(89, lingualY, 148, lingualY, 207, lingualY, 89, buccalY, 148, buccalY, 207, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[8] = new PerioToothOffset(104, lingualY, 155, lingualY, 207, lingualY, 104, buccalY, 155, buccalY, 207, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[9] = new PerioToothOffset(86, lingualY, 145, lingualY, 204, lingualY, 86, buccalY, 145, buccalY, 204, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[10] = new PerioToothOffset(89, lingualY, 157, lingualY, 225, lingualY, 89, buccalY, 157, buccalY, 225, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[11] = new PerioToothOffset(63, lingualY, 144, lingualY, 225, lingualY, 63, buccalY, 144, buccalY, 225, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[12] = new PerioToothOffset(72, lingualY, 144, lingualY, 216, lingualY, 72, buccalY, 144, buccalY, 216, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[13] = new PerioToothOffset(52, lingualY, 147, lingualY, 242, lingualY, 52, buccalY, 147, buccalY, 242, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[14] = new PerioToothOffset(52, lingualY, 145, lingualY, 239, lingualY, 52, buccalY, 145, buccalY, 239, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[15] = new PerioToothOffset(49, lingualY, 129, lingualY, 210, lingualY, 49, buccalY, 129, buccalY, 210, buccalY, buccalY, buccalY, buccalY);
                    break;
                // Sixteen slots built in two halves. Slots 0-7 use the QuadrantUR argument order
                // with y values 1435 and 1750. The y values are then reassigned, and slots 8-15
                // use the QuadrantLL argument order with 1470 and 1170.
                case EPerioViewFlavor.RightMouth:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    // The first group's y is 1435 rather than the 1420 of the quadrant tables,
                    // while the second group stays at 1750.
                    lingualY = 1435;
                    buccalY = 1750;
                    m_OffsetArray[0] = new PerioToothOffset(125, lingualY, 298, lingualY, 472, lingualY, 125, buccalY, 298, buccalY, 472, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[1] = new PerioToothOffset(99, lingualY, 285, lingualY, 472, lingualY, 99, buccalY, 285, buccalY, 472, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[2] = new PerioToothOffset(114, lingualY, 290, lingualY, 467, lingualY, 114, buccalY, 290, buccalY, 467, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[3] = new PerioToothOffset(116, lingualY, 276, lingualY, 436, lingualY, 116, buccalY, 276, buccalY, 436, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[4] = new PerioToothOffset(156, lingualY, 293, lingualY, 431, lingualY, 156, buccalY, 293, buccalY, 431, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[5] = new PerioToothOffset(151, lingualY, 296, lingualY, 441, lingualY, 151, buccalY, 296, buccalY, 441, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[6] = new PerioToothOffset(171, lingualY, 298, lingualY, 426, lingualY, 171, buccalY, 298, buccalY, 426, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[7] = new PerioToothOffset(145, lingualY, 298, lingualY, 452, lingualY, 145, buccalY, 298, buccalY, 452, buccalY, buccalY, buccalY, buccalY);
                    // Reassigned before the second half is built. The first eight entries already
                    // hold their values, so only the entries created after this point see 1170 and
                    // 1470. The lingual value here is 1170 rather than the 1150 used by QuadrantLL
                    // and QuadrantLR.
                    lingualY = 1170;
                    buccalY = 1470;
                    // Slots are filled from 15 down to 8, but only the index on the left decides
                    // placement. Slot 15 gets the x literals 150, 316, 483 and slot 8 gets 182,
                    // 293, 405, whatever the statement order.
                    m_OffsetArray[15] = new PerioToothOffset(150, buccalY, 316, buccalY, 483, buccalY, 150, lingualY, 316, lingualY, 483, lingualY, lingualY, lingualY,lingualY);
                    m_OffsetArray[14] = new PerioToothOffset(125, buccalY, 301, buccalY, 478, buccalY, 125, lingualY, 301, lingualY, 478, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[13] = new PerioToothOffset(119, buccalY, 298, buccalY, 478, buccalY, 119, lingualY, 298, lingualY, 478, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[12] = new PerioToothOffset(156, buccalY, 301, buccalY, 446, buccalY, 156, lingualY, 301, lingualY, 446, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[11] = new PerioToothOffset(135, buccalY, 293, buccalY, 452, buccalY, 135, lingualY, 293, lingualY, 452, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[10] = new PerioToothOffset(156, buccalY, 283, buccalY, 410, buccalY, 156, lingualY, 283, lingualY, 410, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[9] = new PerioToothOffset(161, buccalY, 275, buccalY, 389, buccalY, 161, lingualY, 275, lingualY, 389, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[8] = new PerioToothOffset(182, buccalY, 293, buccalY, 405, buccalY, 182, lingualY, 293, lingualY, 405, lingualY, lingualY, lingualY, lingualY);
                    break;
                // Same two-half scheme and the same four y values as RightMouth, but the second
                // half is filled in ascending slot order.
                case EPerioViewFlavor.LeftMouth:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    lingualY = 1435;
                    buccalY = 1750;
                    // Slot 0 here expands to (134,1435), (287,1435), (441,1435), then (134,1750),
                    // (287,1750), (441,1750), then 1750 three times.
                    m_OffsetArray[0] = new PerioToothOffset(134, lingualY, 287, lingualY, 441, lingualY, 134, buccalY, 287, buccalY, 441, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[1] = new PerioToothOffset(134, lingualY, 271, lingualY, 408, lingualY, 134, buccalY, 271, buccalY, 408, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[2] = new PerioToothOffset(159, lingualY, 304, lingualY, 450, lingualY, 159, buccalY, 304, buccalY, 450, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[3] = new PerioToothOffset(159, lingualY, 292, lingualY, 425, lingualY, 159, buccalY, 292, buccalY, 425, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[4] = new PerioToothOffset(159, lingualY, 287, lingualY, 416, lingualY, 159, buccalY, 287, buccalY, 416, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[5] = new PerioToothOffset(109, lingualY, 283, lingualY, 458, lingualY, 109, buccalY, 283, buccalY, 458, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[6] = new PerioToothOffset(109, lingualY, 283, lingualY, 458, lingualY, 109, buccalY, 283, buccalY, 458, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[7] = new PerioToothOffset(101, lingualY, 275, lingualY, 450, lingualY, 101, buccalY, 275, buccalY, 450, buccalY, buccalY, buccalY, buccalY);
                    // Switches to the second-half y pair. Entries 8-15 below take buccalY (1470)
                    // in the first group and lingualY (1170) in the second group and the tail.
                    lingualY = 1170;
                    buccalY = 1470;
                    // Slot 8 expands to (85,1470), (246,1470), (408,1470), then (85,1170),
                    // (246,1170), (408,1170), then 1170 three times.
                    m_OffsetArray[8] = new PerioToothOffset(85, buccalY, 246, buccalY, 408, buccalY, 85, lingualY, 246, lingualY, 408, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[9] = new PerioToothOffset(101, buccalY, 279, buccalY, 458, buccalY, 101, lingualY, 279, lingualY, 458, lingualY, lingualY, lingualY,lingualY);
                    m_OffsetArray[10] = new PerioToothOffset(101, buccalY, 279, buccalY, 458, buccalY, 101, lingualY, 279, lingualY, 458, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[11] = new PerioToothOffset(126, buccalY, 271, buccalY, 416, buccalY, 126, lingualY, 271, lingualY, 416, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[12] = new PerioToothOffset(126, buccalY, 279, buccalY, 433, buccalY, 126, lingualY, 279, lingualY, 433, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[13] = new PerioToothOffset(176, buccalY, 300, buccalY, 425, buccalY, 176, lingualY, 300, lingualY, 425, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[14] = new PerioToothOffset(176, buccalY, 284, buccalY, 392, buccalY, 176, lingualY, 284, lingualY, 392, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[15] = new PerioToothOffset(184, buccalY, 292, buccalY, 400, buccalY, 184, lingualY, 292, lingualY, 400, lingualY, lingualY, lingualY, lingualY);

                    break;
                // Thirty-two slots. Slots 0-15 use the QuadrantUR argument order with y values 700
                // and 845. Slots 16-31 use the QuadrantLL argument order after the pair is reset
                // to 575 and 715. As in the arch tables, the coordinates are on the smaller scale,
                // with x literals below 240.
                case EPerioViewFlavor.FullMouth:
                    m_OffsetArray = new PerioToothOffset[32];
                    m_NumberOfTeeth = 32;
                    lingualY = 700;
                    buccalY = 845;
                    // Slot 0 expands to (64,700), (145,700), (226,700), then (64,845), (145,845),
                    // (226,845), then 845 three times.
                    m_OffsetArray[0] = new PerioToothOffset(64, lingualY, 145, lingualY, 226, lingualY, 64, buccalY, 145, buccalY, 226, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[1] = new PerioToothOffset(53, lingualY, 141, lingualY, 230, lingualY, 53, buccalY, 141, buccalY, 230, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[2] = new PerioToothOffset(56, lingualY, 143, lingualY, 230, lingualY, 56, buccalY, 143, buccalY, 230, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[3] = new PerioToothOffset(87, lingualY, 148, lingualY, 210, lingualY, 87, buccalY, 148, buccalY, 210, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[4] = new PerioToothOffset(84, lingualY, 144, lingualY, 205, lingualY, 84, buccalY, 144, buccalY, 205, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[5] = new PerioToothOffset(89, lingualY, 149, lingualY, 210, lingualY, 89, buccalY, 149, buccalY, 210, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[6] = new PerioToothOffset(87, lingualY, 143, lingualY, 200, lingualY, 87, buccalY, 143, buccalY, 200, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[7] = new PerioToothOffset(81, lingualY, 148, lingualY, 215, lingualY, 81, buccalY, 148, buccalY, 215, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[8] = new PerioToothOffset(81, lingualY, 148, lingualY, 215, lingualY, 81, buccalY, 148, buccalY, 215, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[9] = new PerioToothOffset(84, lingualY, 143, lingualY, 202, lingualY, 84, buccalY, 143, buccalY, 202, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[10] = new PerioToothOffset(95, lingualY, 157, lingualY, 220, lingualY, 95, buccalY, 157, buccalY, 220, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[11] = new PerioToothOffset(88, lingualY, 150, lingualY, 213, lingualY, 88, buccalY, 150, buccalY, 213, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[12] = new PerioToothOffset(92, lingualY, 148, lingualY, 205, lingualY, 92, buccalY, 148, buccalY, 205, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[13] = new PerioToothOffset(52, lingualY, 143, lingualY, 235, lingualY, 52, buccalY, 143, buccalY, 235, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[14] = new PerioToothOffset(52, lingualY, 141, lingualY, 230, lingualY, 52, buccalY, 141, buccalY, 230, buccalY, buccalY, buccalY, buccalY);
                    m_OffsetArray[15] = new PerioToothOffset(53, lingualY, 141, lingualY, 230, lingualY, 53, buccalY, 141, buccalY, 230, buccalY, buccalY, buccalY, buccalY);
                    // Reset before slot 16. Here buccalY (715) is the larger value and goes first,
                    // so slot 16 expands to (56,715), (133,715), (210,715), then (56,575),
                    // (133,575), (210,575), then 575 three times.
                    lingualY = 575;
                    buccalY = 715;
                    m_OffsetArray[16] = new PerioToothOffset(56, buccalY, 133, buccalY, 210, buccalY, 56, lingualY, 133, lingualY, 210, lingualY, lingualY, lingualY,lingualY);
                    m_OffsetArray[17] = new PerioToothOffset(53, buccalY, 141, buccalY, 230, buccalY, 53, lingualY, 141, lingualY, 230, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[18] = new PerioToothOffset(56, buccalY, 143, buccalY, 230, buccalY, 56, lingualY, 143, lingualY, 230, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[19] = new PerioToothOffset(77, buccalY, 143, buccalY, 210, buccalY, 77, lingualY, 143, lingualY, 210, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[20] = new PerioToothOffset(76, buccalY, 140, buccalY, 205, buccalY, 76, lingualY, 140, lingualY, 205, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[21] = new PerioToothOffset(89, buccalY, 149, buccalY, 210, buccalY, 89, lingualY, 149, lingualY, 210, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[22] = new PerioToothOffset(87, buccalY, 144, buccalY, 200, buccalY, 87, lingualY, 144, lingualY, 200, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[23] = new PerioToothOffset(85, buccalY, 145, buccalY, 205, buccalY, 85, lingualY, 145, lingualY, 205, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[24] = new PerioToothOffset(81, buccalY, 140, buccalY, 200, buccalY, 81, lingualY, 140, lingualY, 200, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[25] = new PerioToothOffset(84, buccalY, 138, buccalY, 192, buccalY, 84, lingualY, 138, lingualY, 192, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[26] = new PerioToothOffset(90, buccalY, 141, buccalY, 205, buccalY, 90, lingualY, 141, lingualY, 205, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[27] = new PerioToothOffset(77, buccalY, 145, buccalY, 213, buccalY, 77, lingualY, 145, lingualY, 213, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[28] = new PerioToothOffset(82, buccalY, 143, buccalY, 205, buccalY, 82, lingualY, 143, lingualY, 205, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[29] = new PerioToothOffset(52, buccalY, 143, buccalY, 235, buccalY, 52, lingualY, 143, lingualY, 235, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[30] = new PerioToothOffset(52, buccalY, 141, buccalY, 230, buccalY, 52, lingualY, 141, lingualY, 230, lingualY, lingualY, lingualY, lingualY);
                    m_OffsetArray[31] = new PerioToothOffset(66, buccalY, 148, buccalY, 230, buccalY, 66, lingualY, 148, lingualY, 230, lingualY, lingualY, lingualY, lingualY);
                    break;
            }
        }
        /// <summary>
        /// Returns the stored entry for a zero-based slot, or null when the slot is outside 0 to
        /// m_NumberOfTeeth - 1. In a QuadrantUR table, tooth 3 returns the entry built from 164,
        /// 296 and 429, while tooth 8 and tooth -1 return null. Any tooth in a single-tooth view
        /// returns null because the count is 0.
        /// </summary>
        public PerioToothOffset GetToothOffset(int tooth)
        {
            // The count, not the array, guards the index. With a count of 0 the null array is
            // never touched, and negative indexes are rejected before they could throw.
            if(tooth >= 0 && tooth < m_NumberOfTeeth)
            {
                // Hands back the stored instance itself rather than a copy, because
                // PerioToothOffset is a reference type (the method can return null for it). The
                // same object comes back on every call for that slot.
                return m_OffsetArray[tooth];
            }
            // Null stands for both an out-of-range slot and a view with no table, and the caller
            // cannot tell the two cases apart from the result.
            return null;
        }
    }
}

/*
 * Builds, in the constructor, a fixed table of PerioToothOffset entries chosen by an
 * EPerioViewFlavor value, and returns them by zero-based index through GetToothOffset. The switch
 * sets the array size and the count to 8, 16 or 32, depending on the flavor. It then fills every
 * index with literal numbers combined with two per-case values, yOffsetTop and yOffsetBottom. The
 * array reference and the count are written only in the constructor. Any index outside the filled
 * range, and any lookup on a flavor that reaches the default case, yields null rather than an
 * exception.
 */
using Rallato.Perio.Common;

namespace Rallato.Perio.Engine2D
{
    /// <summary>
    /// The flavor passed to the constructor fixes both how many entries exist and what they hold.
    /// Nothing here switches flavor afterwards, so a different flavor needs a new instance.
    /// </summary>
    public class PerioToothBloodDataOffsetArray
    {
        /// <summary>
        /// Entries indexed from 0. Its length equals m_NumberOfTeeth in every case of the
        /// constructor, and it is null only for flavors that fall to the default case.
        /// </summary>
        PerioToothOffset [] m_OffsetArray;
        /// <summary>
        /// GetToothOffset checks its upper bound against this count, not m_OffsetArray.Length.
        /// Keeping it at 0 next to a null array lets that check reject every index without touching
        /// the array. If a case ever resizes the array, this count must change with it. Otherwise
        /// valid entries come back null, or lookups index past the end and throw.
        /// </summary>
        int m_NumberOfTeeth;
        /// <summary>
        /// Fills the table in a single pass through the switch. A flavor without its own case gives
        /// an empty lookup object rather than failing here.
        /// </summary>
        public PerioToothBloodDataOffsetArray(EPerioViewFlavor currentView)
        {
            // Only the nine named flavors below build a table; every other value reaches default.
            // The cases share one block scope, which is why yOffsetTop and yOffsetBottom are
            // declared in the first case and only assigned in the later ones.
            switch (currentView) // see if a view "flavor" (e.g. which child view) has been defined
            {
                // Eight entries at indices 0 to 7, all built in the argument order described at
                // the first entry.
                case EPerioViewFlavor.QuadrantUR:
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    // These locals stay visible in every later case because the whole switch block
                    // is one scope. Definite assignment does not carry across case labels, though,
                    // so each later case must assign both before reading them. Removing this case
                    // would mean moving the declarations elsewhere.
                    int yOffsetTop = 1125;
                    int yOffsetBottom = 2030;

                    // Each entry takes six pairs, each a literal followed by a shared value, then
                    // three more shared values. Here the second, fourth and sixth arguments are
                    // yOffsetTop (1125). The eighth, tenth and twelfth, plus the final three, are
                    // yOffsetBottom (2030). So the first group gets the smaller value. In this
                    // entry the first group's literals 181, 295 and 409 are spaced 114 apart.
                    m_OffsetArray[0] = new PerioToothOffset(181, yOffsetTop, 295, yOffsetTop, 409, yOffsetTop, 181, yOffsetBottom, 292, yOffsetBottom, 404, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[1] = new PerioToothOffset(163, yOffsetTop, 286, yOffsetTop, 409, yOffsetTop, 167, yOffsetBottom, 288, yOffsetBottom, 409, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[2] = new PerioToothOffset(167, yOffsetTop, 285, yOffsetTop, 404, yOffsetTop, 167, yOffsetBottom, 285, yOffsetBottom, 404, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[3] = new PerioToothOffset(204, yOffsetTop, 292, yOffsetTop, 381, yOffsetTop, 214, yOffsetBottom, 297, yOffsetBottom, 381, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[4] = new PerioToothOffset(200, yOffsetTop, 288, yOffsetTop, 376, yOffsetTop, 200, yOffsetBottom, 283, yOffsetBottom, 367, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[5] = new PerioToothOffset(195, yOffsetTop, 290, yOffsetTop, 386, yOffsetTop, 204, yOffsetBottom, 292, yOffsetBottom, 381, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[6] = new PerioToothOffset(204, yOffsetTop, 290, yOffsetTop, 376, yOffsetTop, 195, yOffsetBottom, 281, yOffsetBottom, 367, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    // Index 7 is the last valid index for this flavor; GetToothOffset(8) on a
                    // QuadrantUR instance fails the range check and returns null.
                    m_OffsetArray[7] = new PerioToothOffset(190, yOffsetTop, 294, yOffsetTop, 399, yOffsetTop, 190, yOffsetBottom, 292, yOffsetBottom, 395, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    break;

                // Same size, same argument order and same values (1125 and 2030) as QuadrantUR;
                // only the literals in each entry differ.
                case EPerioViewFlavor.QuadrantUL:
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    // Plain assignment, not declaration. The variables belong to the whole switch
                    // block, and the compiler requires them to be set in this case before they are
                    // read.
                    yOffsetTop = 1125;
                    yOffsetBottom = 2030;

                    m_OffsetArray[0] = new PerioToothOffset(190, yOffsetTop, 290, yOffsetTop, 390, yOffsetTop, 190, yOffsetBottom, 292, yOffsetBottom, 395, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[1] = new PerioToothOffset(195, yOffsetTop, 283, yOffsetTop, 372, yOffsetTop, 195, yOffsetBottom, 281, yOffsetBottom, 367, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[2] = new PerioToothOffset(209, yOffsetTop, 306, yOffsetTop, 404, yOffsetTop, 209, yOffsetBottom, 304, yOffsetBottom, 399, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[3] = new PerioToothOffset(204, yOffsetTop, 292, yOffsetTop, 381, yOffsetTop, 209, yOffsetBottom, 297, yOffsetBottom, 386, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[4] = new PerioToothOffset(204, yOffsetTop, 292, yOffsetTop, 381, yOffsetTop, 209, yOffsetBottom, 292, yOffsetBottom, 376, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[5] = new PerioToothOffset(172, yOffsetTop, 288, yOffsetTop, 404, yOffsetTop, 163, yOffsetBottom, 286, yOffsetBottom, 409, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[6] = new PerioToothOffset(177, yOffsetTop, 290, yOffsetTop, 404, yOffsetTop, 163, yOffsetBottom, 283, yOffsetBottom, 404, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[7] = new PerioToothOffset(163, yOffsetTop, 281, yOffsetTop, 399, yOffsetTop, 172, yOffsetBottom, 292, yOffsetBottom, 413, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    break;

                // Eight entries with the argument order reversed relative to QuadrantUR and
                // QuadrantUL. The first three pairs carry yOffsetBottom, while the later pairs and
                // the trailing three values carry yOffsetTop.
                case EPerioViewFlavor.QuadrantLL:
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    // These values, 850 and 1740, are both smaller than in the QuadrantUR and
                    // QuadrantUL cases. Because of the reversed order, the first three pairs of
                    // each entry here get the larger value, 1740.
                    yOffsetTop = 850;
                    yOffsetBottom = 1740;
                    
                    // Traced example: this entry's pairs are (204, 1740), (287, 1740), (370,
                    // 1740), then (232, 850), (297, 850), (362, 850), followed by 850 three times.
                    m_OffsetArray[0] = new PerioToothOffset(204, yOffsetBottom, 287, yOffsetBottom, 370, yOffsetBottom, 232, yOffsetTop, 297, yOffsetTop, 362, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[1] = new PerioToothOffset(209, yOffsetBottom, 285, yOffsetBottom, 362, yOffsetBottom, 214, yOffsetTop, 288, yOffsetTop, 362, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[2] = new PerioToothOffset(186, yOffsetBottom, 286, yOffsetBottom, 386, yOffsetBottom, 214, yOffsetTop, 300, yOffsetTop, 386, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[3] = new PerioToothOffset(186, yOffsetBottom, 290, yOffsetBottom, 395, yOffsetBottom, 186, yOffsetTop, 290, yOffsetTop, 395, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[4] = new PerioToothOffset(200, yOffsetBottom, 290, yOffsetBottom, 381, yOffsetBottom, 190, yOffsetTop, 285, yOffsetTop, 381, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[5] = new PerioToothOffset(163, yOffsetBottom, 288, yOffsetBottom, 413, yOffsetBottom, 167, yOffsetTop, 290, yOffsetTop, 413, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[6] = new PerioToothOffset(163, yOffsetBottom, 286, yOffsetBottom, 409, yOffsetBottom, 163, yOffsetTop, 286, yOffsetTop, 409, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[7] = new PerioToothOffset(163, yOffsetBottom, 267, yOffsetBottom, 372, yOffsetBottom, 163, yOffsetTop, 267, yOffsetTop, 372, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    break;


                // Matches QuadrantLL in size, in the values 850 and 1740, and in the reversed
                // argument order; only the literals per entry differ.
                case EPerioViewFlavor.QuadrantLR:
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    yOffsetTop = 850;
                    yOffsetBottom = 1740;
                    
                    // For index 0 both groups use the same literals, 195, 304 and 413. The two
                    // groups therefore differ only in which shared value follows each literal.
                    m_OffsetArray[0] = new PerioToothOffset(195, yOffsetBottom, 304, yOffsetBottom, 413, yOffsetBottom, 195, yOffsetTop, 304, yOffsetTop, 413, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[1] = new PerioToothOffset(172, yOffsetBottom, 292, yOffsetBottom, 413, yOffsetBottom, 181, yOffsetTop, 297, yOffsetTop, 413, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[2] = new PerioToothOffset(167, yOffsetBottom, 290, yOffsetBottom, 413, yOffsetBottom, 172, yOffsetTop, 292, yOffsetTop, 413, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[3] = new PerioToothOffset(186, yOffsetBottom, 288, yOffsetBottom, 390, yOffsetBottom, 195, yOffsetTop, 292, yOffsetTop, 390, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[4] = new PerioToothOffset(177, yOffsetBottom, 286, yOffsetBottom, 395, yOffsetBottom, 190, yOffsetTop, 292, yOffsetTop, 395, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[5] = new PerioToothOffset(181, yOffsetBottom, 271, yOffsetBottom, 362, yOffsetBottom, 195, yOffsetTop, 278, yOffsetTop, 362, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[6] = new PerioToothOffset(223, yOffsetBottom, 285, yOffsetBottom, 348, yOffsetBottom, 200, yOffsetTop, 274, yOffsetTop, 348, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[7] = new PerioToothOffset(190, yOffsetBottom, 278, yOffsetBottom, 367, yOffsetBottom, 218, yOffsetTop, 292, yOffsetTop, 367, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                   
                    break;

                // Sixteen entries at indices 0 to 15, in the same order as QuadrantUR, using 565
                // and 1005. Every literal in this case lies between 79 and 209.
                case EPerioViewFlavor.UpperArch:
                    // Array length and count are set side by side; they must stay equal for
                    // GetToothOffset's range check to match the filled indices.
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    yOffsetTop = 565;
                    yOffsetBottom = 1005;

                    m_OffsetArray[0] = new PerioToothOffset(93, yOffsetTop, 151, yOffsetTop, 209, yOffsetTop, 88, yOffsetBottom, 144, yOffsetBottom, 200, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    // Entries 1 and 2 here receive identical arguments, as do entries 7 and 8.
                    // Each is still a separate instance created by its own constructor call.
                    m_OffsetArray[1] = new PerioToothOffset(84, yOffsetTop, 144, yOffsetTop, 204, yOffsetTop, 84, yOffsetBottom, 144, yOffsetBottom, 204, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[2] = new PerioToothOffset(84, yOffsetTop, 144, yOffsetTop, 204, yOffsetTop, 84, yOffsetBottom, 144, yOffsetBottom, 204, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[3] = new PerioToothOffset(107, yOffsetTop, 148, yOffsetTop, 190, yOffsetTop, 102, yOffsetBottom, 144, yOffsetBottom, 186, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[4] = new PerioToothOffset(98, yOffsetTop, 142, yOffsetTop, 186, yOffsetTop, 98, yOffsetBottom, 142, yOffsetBottom, 186, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[5] = new PerioToothOffset(98, yOffsetTop, 144, yOffsetTop, 190, yOffsetTop, 102, yOffsetBottom, 148, yOffsetBottom, 195, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[6] = new PerioToothOffset(107, yOffsetTop, 148, yOffsetTop, 190, yOffsetTop, 102, yOffsetBottom, 141, yOffsetBottom, 181, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[7] = new PerioToothOffset(98, yOffsetTop, 149, yOffsetTop, 200, yOffsetTop, 98, yOffsetBottom, 146, yOffsetBottom, 195, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[8] = new PerioToothOffset(98, yOffsetTop, 149, yOffsetTop, 200, yOffsetTop, 98, yOffsetBottom, 146, yOffsetBottom, 195, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[9] = new PerioToothOffset(98, yOffsetTop, 142, yOffsetTop, 186, yOffsetTop, 98, yOffsetBottom, 139, yOffsetBottom, 181, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[10] = new PerioToothOffset(107, yOffsetTop, 153, yOffsetTop, 200, yOffsetTop, 102, yOffsetBottom, 151, yOffsetBottom, 200, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[11] = new PerioToothOffset(102, yOffsetTop, 148, yOffsetTop, 195, yOffsetTop, 102, yOffsetBottom, 148, yOffsetBottom, 195, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[12] = new PerioToothOffset(102, yOffsetTop, 146, yOffsetTop, 190, yOffsetTop, 102, yOffsetBottom, 146, yOffsetBottom, 190, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[13] = new PerioToothOffset(84, yOffsetTop, 144, yOffsetTop, 204, yOffsetTop, 79, yOffsetBottom, 144, yOffsetBottom, 209, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[14] = new PerioToothOffset(88, yOffsetTop, 146, yOffsetTop, 204, yOffsetTop, 79, yOffsetBottom, 141, yOffsetBottom, 204, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[15] = new PerioToothOffset(79, yOffsetTop, 139, yOffsetTop, 200, yOffsetTop, 84, yOffsetBottom, 146, yOffsetBottom, 209, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    break;

                // Sixteen entries in the reversed order used by QuadrantLL and QuadrantLR, with
                // 420 and 900. So each entry's first three pairs use 900.
                case EPerioViewFlavor.LowerArch:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    yOffsetTop = 420;
                    yOffsetBottom = 900;

                    // Entry 0 traced: (97, 900), (150, 900), (204, 900), then (98, 420), (151,
                    // 420), (204, 420), then 420 three times.
                    m_OffsetArray[0] = new PerioToothOffset(97, yOffsetBottom, 150, yOffsetBottom, 204, yOffsetBottom, 98, yOffsetTop, 151, yOffsetTop, 204, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[1] = new PerioToothOffset(88, yOffsetBottom, 146, yOffsetBottom, 204, yOffsetBottom, 88, yOffsetTop, 146, yOffsetTop, 204, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[2] = new PerioToothOffset(84, yOffsetBottom, 146, yOffsetBottom, 209, yOffsetBottom, 88, yOffsetTop, 146, yOffsetTop, 204, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[3] = new PerioToothOffset(93, yOffsetBottom, 139, yOffsetBottom, 186, yOffsetBottom, 98, yOffsetTop, 146, yOffsetTop, 195, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[4] = new PerioToothOffset(88, yOffsetBottom, 139, yOffsetBottom, 190, yOffsetBottom, 93, yOffsetTop, 144, yOffsetTop, 195, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[5] = new PerioToothOffset(88, yOffsetBottom, 139, yOffsetBottom, 190, yOffsetBottom, 98, yOffsetTop, 142, yOffsetTop, 186, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[6] = new PerioToothOffset(111, yOffsetBottom, 148, yOffsetBottom, 186, yOffsetBottom, 98, yOffsetTop, 135, yOffsetTop, 172, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[7] = new PerioToothOffset(98, yOffsetBottom, 137, yOffsetBottom, 177, yOffsetBottom, 107, yOffsetTop, 144, yOffsetTop, 181, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[8] = new PerioToothOffset(98, yOffsetBottom, 137, yOffsetBottom, 177, yOffsetBottom, 111, yOffsetTop, 148, yOffsetTop, 186, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[9] = new PerioToothOffset(107, yOffsetBottom, 144, yOffsetBottom, 181, yOffsetBottom, 107, yOffsetTop, 144, yOffsetTop, 181, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[10] = new PerioToothOffset(93, yOffsetBottom, 141, yOffsetBottom, 190, yOffsetBottom, 107, yOffsetTop, 151, yOffsetTop, 195, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[11] = new PerioToothOffset(98, yOffsetBottom, 149, yOffsetBottom, 200, yOffsetBottom, 93, yOffsetTop, 146, yOffsetTop, 200, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[12] = new PerioToothOffset(98, yOffsetBottom, 146, yOffsetBottom, 195, yOffsetBottom, 93, yOffsetTop, 144, yOffsetTop, 195, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[13] = new PerioToothOffset(84, yOffsetBottom, 146, yOffsetBottom, 209, yOffsetBottom, 84, yOffsetTop, 144, yOffsetTop, 204, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[14] = new PerioToothOffset(84, yOffsetBottom, 144, yOffsetBottom, 204, yOffsetBottom, 84, yOffsetTop, 144, yOffsetTop, 204, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[15] = new PerioToothOffset(79, yOffsetBottom, 132, yOffsetBottom, 186, yOffsetBottom, 79, yOffsetTop, 132, yOffsetTop, 186, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    break;

                // Sixteen entries built from two sets of shared values. Indices 0 to 7 use the
                // first argument order with 1160 and 2040. Then the variables are reassigned, and
                // indices 8 to 15 use the reversed order with 860 and 1730. The two halves
                // together assign every index once.
                case EPerioViewFlavor.RightMouth:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    yOffsetTop = 1160;
                    yOffsetBottom = 2040;


                    // In entry 0 the leading literals 182, 295 and 408 differ from the next three,
                    // 174, 286 and 399. The two groups of an entry need not share their numbers.
                    m_OffsetArray[0] = new PerioToothOffset(182, yOffsetTop, 295, yOffsetTop, 408, yOffsetTop, 174, yOffsetBottom, 286, yOffsetBottom, 399, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[1] = new PerioToothOffset(165, yOffsetTop, 286, yOffsetTop, 408, yOffsetTop, 165, yOffsetBottom, 286, yOffsetBottom, 408, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[2] = new PerioToothOffset(165, yOffsetTop, 282, yOffsetTop, 399, yOffsetTop, 165, yOffsetBottom, 282, yOffsetBottom, 399, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[3] = new PerioToothOffset(208, yOffsetTop, 290, yOffsetTop, 373, yOffsetTop, 208, yOffsetBottom, 290, yOffsetBottom, 373, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[4] = new PerioToothOffset(200, yOffsetTop, 286, yOffsetTop, 373, yOffsetTop, 191, yOffsetBottom, 282, yOffsetBottom, 373, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[5] = new PerioToothOffset(191, yOffsetTop, 286, yOffsetTop, 382, yOffsetTop, 200, yOffsetBottom, 291, yOffsetBottom, 382, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[6] = new PerioToothOffset(208, yOffsetTop, 295, yOffsetTop, 382, yOffsetTop, 200, yOffsetBottom, 282, yOffsetBottom, 365, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[7] = new PerioToothOffset(191, yOffsetTop, 295, yOffsetTop, 399, yOffsetTop, 191, yOffsetBottom, 295, yOffsetBottom, 399, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);

                    // Each constructor call above read the ints at the moment it ran, so
                    // reassigning here leaves those entries unchanged. It only affects calls made
                    // after this point. Moving any of indices 0 to 7 below this line would give
                    // that entry 860 and 1730 instead.
                    yOffsetTop = 860;
                    yOffsetBottom = 1730;

                    // The second half is written from index 15 down to 8. The order among these
                    // lines has no effect, since each targets a distinct index and reads the same
                    // current shared values.
                    m_OffsetArray[15] = new PerioToothOffset(191, yOffsetBottom, 299, yOffsetBottom, 408, yOffsetBottom, 200, yOffsetTop, 308, yOffsetTop, 417, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[14] = new PerioToothOffset(174, yOffsetBottom, 291, yOffsetBottom, 408, yOffsetBottom, 174, yOffsetTop, 291, yOffsetTop, 408, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[13] = new PerioToothOffset(165, yOffsetBottom, 286, yOffsetBottom, 408, yOffsetBottom, 174, yOffsetTop, 291, yOffsetTop, 408, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[12] = new PerioToothOffset(191, yOffsetBottom, 291, yOffsetBottom, 391, yOffsetBottom, 191, yOffsetTop, 291, yOffsetTop, 391, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[11] = new PerioToothOffset(234, yOffsetBottom, 316, yOffsetBottom, 399, yOffsetBottom, 191, yOffsetTop, 295, yOffsetTop, 399, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[10] = new PerioToothOffset(200, yOffsetBottom, 282, yOffsetBottom, 365, yOffsetBottom, 200, yOffsetTop, 282, yOffsetTop, 365, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[9] = new PerioToothOffset(174, yOffsetBottom, 247, yOffsetBottom, 321, yOffsetBottom, 200, yOffsetTop, 273, yOffsetTop, 347, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    // Index 8 completes the fill; with indices 0 to 15 all assigned, no slot of
                    // this array is left null.
                    m_OffsetArray[8] = new PerioToothOffset(217, yOffsetBottom, 286, yOffsetBottom, 356, yOffsetBottom, 217, yOffsetTop, 286, yOffsetTop, 356, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    break;

                // Same layout as RightMouth: indices 0 to 7 use the first order with 1140 and
                // 2040, then indices 15 down to 8 use the reversed order with 860 and 1740.
                case EPerioViewFlavor.LeftMouth:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    yOffsetTop = 1140;
                    yOffsetBottom = 2040;


                    m_OffsetArray[0] = new PerioToothOffset(191, yOffsetTop, 291, yOffsetTop, 391, yOffsetTop, 191, yOffsetBottom, 291, yOffsetBottom, 391, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[1] = new PerioToothOffset(214, yOffsetTop, 291, yOffsetTop, 368, yOffsetTop, 202, yOffsetBottom, 296, yOffsetBottom, 391, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    // Entries 2 and 3 receive identical arguments.
                    m_OffsetArray[2] = new PerioToothOffset(202, yOffsetTop, 296, yOffsetTop, 391, yOffsetTop, 202, yOffsetBottom, 296, yOffsetBottom, 391, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[3] = new PerioToothOffset(202, yOffsetTop, 296, yOffsetTop, 391, yOffsetTop, 202, yOffsetBottom, 296, yOffsetBottom, 391, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[4] = new PerioToothOffset(208, yOffsetTop, 289, yOffsetTop, 370, yOffsetTop, 208, yOffsetBottom, 289, yOffsetBottom, 370, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[5] = new PerioToothOffset(214, yOffsetTop, 311, yOffsetTop, 409, yOffsetTop, 162, yOffsetBottom, 285, yOffsetBottom, 409, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[6] = new PerioToothOffset(169, yOffsetTop, 289, yOffsetTop, 409, yOffsetTop, 162, yOffsetBottom, 282, yOffsetBottom, 403, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[7] = new PerioToothOffset(162, yOffsetTop, 285, yOffsetTop, 409, yOffsetTop, 169, yOffsetBottom, 289, yOffsetBottom, 409, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);

                    // This reassignment must stay after index 7 and before index 15. Moving it
                    // would hand entries from one half the other half's shared values.
                    yOffsetTop = 860;
                    yOffsetBottom = 1740;

                    m_OffsetArray[15] = new PerioToothOffset(201, yOffsetBottom, 279, yOffsetBottom, 357, yOffsetBottom, 227, yOffsetTop, 295, yOffsetTop, 364, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[14] = new PerioToothOffset(208, yOffsetBottom, 286, yOffsetBottom, 364, yOffsetBottom, 214, yOffsetTop, 285, yOffsetTop, 357, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[13] = new PerioToothOffset(188, yOffsetBottom, 285, yOffsetBottom, 383, yOffsetBottom, 214, yOffsetTop, 298, yOffsetTop, 383, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[12] = new PerioToothOffset(188, yOffsetBottom, 292, yOffsetBottom, 396, yOffsetBottom, 169, yOffsetTop, 279, yOffsetTop, 390, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[11] = new PerioToothOffset(195, yOffsetBottom, 292, yOffsetBottom, 390, yOffsetBottom, 188, yOffsetTop, 282, yOffsetTop, 377, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[10] = new PerioToothOffset(169, yOffsetBottom, 289, yOffsetBottom, 409, yOffsetBottom, 169, yOffsetTop, 289, yOffsetTop, 409, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[9] = new PerioToothOffset(169, yOffsetBottom, 286, yOffsetBottom, 403, yOffsetBottom, 169, yOffsetTop, 286, yOffsetTop, 403, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    // Index 8 finishes this case; all sixteen slots are now set.
                    m_OffsetArray[8] = new PerioToothOffset(156, yOffsetBottom, 266, yOffsetBottom, 377, yOffsetBottom, 156, yOffsetTop, 260, yOffsetTop, 364, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                   break;

                // The only 32-entry table. Indices 0 to 15 use the first order with 560 and 1035.
                // Indices 16 to 31 use the reversed order with 420 and 895. Both blocks are filled
                // in ascending order.
                case EPerioViewFlavor.FullMouth:
                    m_OffsetArray = new PerioToothOffset[32];
                    m_NumberOfTeeth = 32;

                    yOffsetTop = 560;
                    yOffsetBottom = 1035;

                    // Indices 0 to 15 all read 560 and 1035; GetToothOffset(15) returns the last
                    // entry of this block.
                    m_OffsetArray[0] = new PerioToothOffset(91, yOffsetTop, 148, yOffsetTop, 206, yOffsetTop, 88, yOffsetBottom, 145, yOffsetBottom, 203, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[1] = new PerioToothOffset(82, yOffsetTop, 144, yOffsetTop, 206, yOffsetTop, 88, yOffsetBottom, 147, yOffsetBottom, 206, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[2] = new PerioToothOffset(85, yOffsetTop, 144, yOffsetTop, 203, yOffsetTop, 85, yOffsetBottom, 144, yOffsetBottom, 203, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[3] = new PerioToothOffset(103, yOffsetTop, 147, yOffsetTop, 191, yOffsetTop, 106, yOffsetBottom, 148, yOffsetBottom, 191, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[4] = new PerioToothOffset(103, yOffsetTop, 147, yOffsetTop, 191, yOffsetTop, 100, yOffsetBottom, 142, yOffsetBottom, 185, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[5] = new PerioToothOffset(100, yOffsetTop, 145, yOffsetTop, 191, yOffsetTop, 100, yOffsetBottom, 147, yOffsetBottom, 194, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[6] = new PerioToothOffset(103, yOffsetTop, 145, yOffsetTop, 188, yOffsetTop, 103, yOffsetBottom, 142, yOffsetBottom, 182, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[7] = new PerioToothOffset(97, yOffsetTop, 148, yOffsetTop, 200, yOffsetTop, 94, yOffsetBottom, 147, yOffsetBottom, 200, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[8] = new PerioToothOffset(94, yOffsetTop, 145, yOffsetTop, 197, yOffsetTop, 100, yOffsetBottom, 148, yOffsetBottom, 197, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[9] = new PerioToothOffset(100, yOffsetTop, 144, yOffsetTop, 188, yOffsetTop, 97, yOffsetBottom, 139, yOffsetBottom, 182, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[10] = new PerioToothOffset(103, yOffsetTop, 151, yOffsetTop, 200, yOffsetTop, 103, yOffsetBottom, 153, yOffsetBottom, 203, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[11] = new PerioToothOffset(106, yOffsetTop, 148, yOffsetTop, 191, yOffsetTop, 106, yOffsetBottom, 148, yOffsetBottom, 191, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[12] = new PerioToothOffset(103, yOffsetTop, 147, yOffsetTop, 191, yOffsetTop, 106, yOffsetBottom, 147, yOffsetBottom, 188, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[13] = new PerioToothOffset(88, yOffsetTop, 145, yOffsetTop, 203, yOffsetTop, 82, yOffsetBottom, 145, yOffsetBottom, 209, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[14] = new PerioToothOffset(91, yOffsetTop, 148, yOffsetTop, 206, yOffsetTop, 82, yOffsetBottom, 144, yOffsetBottom, 206, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);
                    m_OffsetArray[15] = new PerioToothOffset(82, yOffsetTop, 142, yOffsetTop, 203, yOffsetTop, 91, yOffsetBottom, 148, yOffsetBottom, 206, yOffsetBottom, yOffsetBottom, yOffsetBottom, yOffsetBottom);

                    // Switches the shared values for the second block; every entry from index 16
                    // onward is built after this line and so receives 420 and 895.
                    yOffsetTop = 420;
                    yOffsetBottom = 895;

                    // Index 16 starts the reversed block. Its first three pairs carry 895, and its
                    // later pairs and trailing three values carry 420.
                    m_OffsetArray[16] = new PerioToothOffset(79, yOffsetBottom, 133, yOffsetBottom, 188, yOffsetBottom, 73, yOffsetTop, 129, yOffsetTop, 185, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[17] = new PerioToothOffset(88, yOffsetBottom, 144, yOffsetBottom, 200, yOffsetBottom, 85, yOffsetTop, 144, yOffsetTop, 203, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[18] = new PerioToothOffset(82, yOffsetBottom, 143, yOffsetBottom, 205, yOffsetBottom, 88, yOffsetTop, 147, yOffsetTop, 206, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[19] = new PerioToothOffset(97, yOffsetBottom, 145, yOffsetBottom, 194, yOffsetBottom, 97, yOffsetTop, 145, yOffsetTop, 194, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[20] = new PerioToothOffset(97, yOffsetBottom, 147, yOffsetBottom, 197, yOffsetBottom, 94, yOffsetTop, 145, yOffsetTop, 197, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[21] = new PerioToothOffset(91, yOffsetBottom, 139, yOffsetBottom, 188, yOffsetBottom, 109, yOffsetTop, 150, yOffsetTop, 191, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[22] = new PerioToothOffset(106, yOffsetBottom, 144, yOffsetBottom, 182, yOffsetBottom, 106, yOffsetTop, 144, yOffsetTop, 182, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[23] = new PerioToothOffset(103, yOffsetBottom, 142, yOffsetBottom, 182, yOffsetBottom, 118, yOffsetTop, 150, yOffsetTop, 182, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[24] = new PerioToothOffset(97, yOffsetBottom, 135, yOffsetBottom, 173, yOffsetBottom, 112, yOffsetTop, 148, yOffsetTop, 185, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[25] = new PerioToothOffset(112, yOffsetBottom, 148, yOffsetBottom, 185, yOffsetBottom, 100, yOffsetTop, 138, yOffsetTop, 176, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[26] = new PerioToothOffset(88, yOffsetBottom, 139, yOffsetBottom, 191, yOffsetBottom, 97, yOffsetTop, 139, yOffsetTop, 182, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[27] = new PerioToothOffset(88, yOffsetBottom, 139, yOffsetBottom, 191, yOffsetBottom, 94, yOffsetTop, 147, yOffsetTop, 200, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[28] = new PerioToothOffset(91, yOffsetBottom, 139, yOffsetBottom, 188, yOffsetBottom, 100, yOffsetTop, 147, yOffsetTop, 194, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[29] = new PerioToothOffset(88, yOffsetBottom, 145, yOffsetBottom, 206, yOffsetBottom, 85, yOffsetTop, 145, yOffsetTop, 203, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    m_OffsetArray[30] = new PerioToothOffset(88, yOffsetBottom, 147, yOffsetBottom, 206, yOffsetBottom, 88, yOffsetTop, 147, yOffsetTop, 206, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    // Index 31 is the highest valid index here; GetToothOffset(32) fails the range
                    // check and returns null.
                    m_OffsetArray[31] = new PerioToothOffset(100, yOffsetBottom, 154, yOffsetBottom, 209, yOffsetBottom, 100, yOffsetTop, 154, yOffsetTop, 209, yOffsetTop, yOffsetTop, yOffsetTop, yOffsetTop);
                    break;



                    // Reached by any flavor not listed above. It builds no table and does not
                    // throw, so the object is still constructed and every lookup on it returns
                    // null.
                    default:
                    // Left null on purpose alongside a zero count. GetToothOffset never reaches
                    // the array because its range check fails first.
                    m_OffsetArray = null;
                    m_NumberOfTeeth = 0;
                    break;
            }

        }
        /// <summary>
        /// Returns the entry stored at the given zero-based index, the same object on every call
        /// for that index. It returns null when the index falls outside 0 to m_NumberOfTeeth - 1,
        /// which covers negative, too large and default-flavor lookups, so callers must handle
        /// null. Example: on a FullMouth instance, 20 passes the check and returns the entry whose
        /// first group is 97, 147 and 197, while -1 and 32 return null.
        /// </summary>
        public PerioToothOffset GetToothOffset(int tooth)
        {
            // The lower bound rejects negative indices, which would otherwise throw. The upper
            // bound uses the stored count, which is 0 for the default case, so a null array is
            // never indexed.
            if (tooth >= 0 && tooth < m_NumberOfTeeth)
                return m_OffsetArray[tooth];
            else 
                return null;
        }

     

    }
}

/*
 * Supplies one fixed table of PerioToothOffset objects for a chosen view flavor and hands out
 * entries by zero-based position. The constructor switches on the EPerioViewFlavor it is given.
 * For the quadrant, arch, half-mouth and full-mouth flavors it allocates an array of 8, 16 or 32
 * entries and fills each slot from integer literals written out in that case; Undefined and the
 * ToothPos flavors get no table. GetToothOffset is the only way out: it checks the requested index
 * against the stored count and returns the entry or null.
 */
using Rallato.POAssist;
using Rallato.Perio.Common;
using Rallato.Common;

namespace Rallato.Perio.Engine2D {
    /// <summary>
    /// Nothing outside the constructor assigns m_OffsetArray or m_NumberOfTeeth, so the table
    /// chosen at construction stays fixed for the life of the instance; serving a different view
    /// needs a new instance built with that flavor.
    /// </summary>
    public class PerioToothOffsetArray {
        //******* Private Data Members **************************

        private PerioToothOffset[] m_OffsetArray;

        /// <summary>
        /// Number of usable entries. Each populated case sets it with the same literal as the array
        /// size, and it stays 0 where the array is null. GetToothOffset bounds against this value
        /// rather than m_OffsetArray.Length, so the empty views need no separate null test. The two
        /// must stay equal: a count smaller than the array makes lookups return null for filled
        /// slots, and a larger count makes them throw IndexOutOfRangeException.
        /// </summary>
        private int m_NumberOfTeeth ;

        //********** Public Member Functions ****************

        public PerioToothOffsetArray( EPerioViewFlavor currentView )
        {
            // There is no default branch, so an EPerioViewFlavor value not named in any case
            // leaves both fields at their C# defaults, 0 and null, which behaves exactly like the
            // Undefined and ToothPos branch. Each populated case below allocates the array, sets
            // the count to the same size and then fills indexes 0 through size minus 1 in order,
            // so no slot in a built table is left null.
            switch( currentView )
            {
                // Undefined and the thirty-two ToothPos flavors all share one branch that builds
                // no table, so GetToothOffset returns null for every index, 0 included, in any of
                // these views.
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
                    // The zero count is what keeps the null array from being read: with tooth = 0
                    // the test tooth < 0 fails, so GetToothOffset never indexes m_OffsetArray.
                    m_NumberOfTeeth = 0;
                    // This is the value the field already holds by default; setting it here keeps
                    // both fields assigned together in this branch, as in the others.
                    m_OffsetArray = null;
                    break;

                // Builds eight entries, indexes 0 to 7. The index is only a position in this list
                // and is not checked against any tooth number, so callers must follow this view's
                // ordering.
                case EPerioViewFlavor.QuadrantUR:
                    // Array size and count are written as separate literals, here and in each
                    // populated case; changing one without the other breaks the lookup as
                    // described for m_NumberOfTeeth.
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;

                    // Each PerioToothOffset in this case is built from fifteen integer arguments.
                    // The two-per-line layout, ending with a single value, is formatting only and
                    // does not group anything in the call. These values belong to this view and
                    // position alone: RightMouth entry 0 begins 151, 1184, 296 where this one
                    // begins 153, 1180, 288. Similar entries in different views are kept as
                    // separate literals, so an edit here changes only QuadrantUR.
                    m_OffsetArray[0] = new PerioToothOffset(  153,  1180,
                                                              288,  1163,
                                                              446,  1186,
                                                              141,  2067,
                                                              294,  2067,
                                                              429,  2056,
                                                              2447, 2447,
                                                              2458 );
                    m_OffsetArray[1] = new PerioToothOffset(  112,  1169,
                                                              217,  1110,
                                                              417,  1151,
                                                              129,  2091,
                                                              276,  2103,
                                                              411,  2091,
                                                              2423, 2411,
                                                              2423 );
                    m_OffsetArray[2] = new PerioToothOffset(  153,  1163,
                                                              294,  1151,
                                                              423,  1163,
                                                              153,  2091,
                                                              294,  2085,
                                                              417,  2073,
                                                              2423, 2429,
                                                              2441 );
                    m_OffsetArray[3] = new PerioToothOffset(  229,  1116,
                                                              282,  1086,
                                                              399,  1151,
                                                              229,  2138,
                                                              311,  2167,
                                                              382,  2161,
                                                              2376, 2347,
                                                              2353 );
                    m_OffsetArray[4] = new PerioToothOffset(  200,  1145,
                                                              294,  1110,
                                                              393,  1163,
                                                              211,  2132,
                                                              282,  2150,
                                                              376,  2108,
                                                              2382, 2364,
                                                              2406 );
                    m_OffsetArray[5] = new PerioToothOffset(  211,  1098,
                                                              300,  1051,
                                                              405,  1128,
                                                              194,  2103,
                                                              288,  2238,
                                                              393,  2103,
                                                              2411, 2276,
                                                              2411 );
                    m_OffsetArray[6] = new PerioToothOffset(  223,  1122,
                                                              300,  1092,
                                                              382,  1139,
                                                              206,  2114,
                                                              282,  2150,
                                                              364,  2091,
                                                              2400, 2364,
                                                              2423 );
                    // Last slot, index 7; in this view GetToothOffset(7) returns this entry and
                    // GetToothOffset(8) returns null, because 8 is not below the count of 8.
                    m_OffsetArray[7] = new PerioToothOffset(  211,  1051,
                                                              300,  1016,
                                                              417,  1092,
                                                              211,  2196,
                                                              300,  2220,
                                                              411,  2191,
                                                              2318, 2294,
                                                              2323 );
                    break;

                // QuadrantUL has the same shape as QuadrantUR, eight fifteen-argument entries, but
                // with its own values. Its order lines up with the first eight entries of
                // LeftMouth: entry 0 here begins 181, 1089, 302 and LeftMouth entry 0 begins 181,
                // 1077, 302.
                case EPerioViewFlavor.QuadrantUL:
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;

                    m_OffsetArray[0] = new PerioToothOffset(  181, 1089,
                                                              302, 1002,
                                                              389, 1068,
                                                              181, 2160,
                                                              294, 2246,
                                                              395, 2157,
                                                              2350, 2264,
                                                              2353 );
                    m_OffsetArray[1] = new PerioToothOffset(  204, 1123,
                                                              274, 1086,
                                                              363, 1132,
                                                              204, 2134,
                                                              265, 2154,
                                                              357, 2108,
                                                              2376, 2356,
                                                              2402 );
                    m_OffsetArray[2] = new PerioToothOffset(  216, 1089,
                                                              302, 1045,
                                                              412, 1132,
                                                              213, 2157,
                                                              294, 2195,
                                                              415, 2108,
                                                              2353, 2315,
                                                              2402 );
                    m_OffsetArray[3] = new PerioToothOffset(  190, 1158,
                                                              274, 1103,
                                                              400, 1164,
                                                              193, 2100,
                                                              285, 2143,
                                                              392, 2108,
                                                              2410, 2367,
                                                              2402 );
                    m_OffsetArray[4] = new PerioToothOffset(  207, 1126,
                                                              282, 1083,
                                                              369, 1135,
                                                              222, 2146,
                                                              276, 2160,
                                                              363, 2117,
                                                              2364, 2350,
                                                              2393 );
                    m_OffsetArray[5] = new PerioToothOffset(  158, 1161,
                                                              294, 1149,
                                                              426, 1161,
                                                              147, 2039,
                                                              297, 2068,
                                                              423, 2056,
                                                              2471, 2442,
                                                              2454 );
                    m_OffsetArray[6] = new PerioToothOffset(  161, 1149,
                                                              305, 1129,
                                                              446, 1161,
                                                              153, 2085,
                                                              308, 2102,
                                                              449, 2088,
                                                              2425, 2408,
                                                              2422 );
                    // Entry 7 begins 138, 1175, 274, close to LeftMouth entry 7's 141, 1186, 282,
                    // which keeps the same index order between the two views through the whole
                    // quadrant.
                    m_OffsetArray[7] = new PerioToothOffset(  138, 1175,
                                                              274, 1166,
                                                              429, 1207,
                                                              150, 2074,
                                                              305, 2074,
                                                              449, 2045,
                                                              2436, 2436,
                                                              2465 );
                    break;

                // In QuadrantLL, as in QuadrantLR and LowerArch, the second argument is larger
                // than the eighth: entry 0 below has 1875 against 821. QuadrantUR's entry 0 has
                // the opposite, 1180 against 2067. An entry copied from one group of tables into
                // the other would therefore not match its neighbours.
                case EPerioViewFlavor.QuadrantLL:
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;

                    // The order here runs opposite to the lower half of LeftMouth. This entry 0
                    // begins 225, 1875, 308, 1924, close to LeftMouth entry 15's 223, 1879, 317,
                    // 1926, while this table's entry 7 is close to LeftMouth entry 8. The same
                    // position therefore sits at different indexes in the two views.
                    m_OffsetArray[0] = new PerioToothOffset(  225, 1875,
                                                              308, 1924,
                                                              400, 1869,
                                                              190,  821,
                                                              305,  723,
                                                              366,  832,
                                                              621,  719,
                                                              610 );
                    m_OffsetArray[1] = new PerioToothOffset(  181, 1881,
                                                              265, 1950,
                                                              389, 1869,
                                                              173,  815,
                                                              256,  740,
                                                              392,  827,
                                                              627,  702,
                                                              615 );
                    m_OffsetArray[2] = new PerioToothOffset(  219, 1875,
                                                              311,  1944,
                                                              426,  1884,
                                                              187,  798,
                                                              274,  740,
                                                              392,  815,
                                                              644,  702,
                                                              647 );
                    m_OffsetArray[3] = new PerioToothOffset(  181, 1875,
                                                              276,  1907,
                                                              389,  1855,
                                                              199,  792,
                                                              268,  780,
                                                              400,  806,
                                                              650,  662,
                                                              636 );
                    m_OffsetArray[4] = new PerioToothOffset(  199, 1860,
                                                              285,  1901,
                                                              389,  1860,
                                                              201,  818,
                                                              291,  783,
                                                              403,  829,
                                                              624,  659,
                                                              613 );
                    m_OffsetArray[5] = new PerioToothOffset(  147, 1791,
                                                              300,  1803,
                                                              444,  1777,
                                                              138,  890,
                                                              300,  876,
                                                              446,  907,
                                                              552,  546,
                                                              535 );
                    m_OffsetArray[6] = new PerioToothOffset(  141, 1788,
                                                              300,  1809,
                                                              429,  1794,
                                                              135,  893,
                                                              291,  876,
                                                              441,  901,
                                                              549,  546,
                                                              541 );
                    m_OffsetArray[7] = new PerioToothOffset(  164, 1803,
                                                              279,  1800,
                                                              389,  1788,
                                                              167,  893,
                                                              282,  890,
                                                              403,  924,
                                                              549,  552,
                                                              518 );
                    break;

                // QuadrantLR builds eight lower-group entries, indexes 0 to 7, filled in order
                // like the other quadrants.
                case EPerioViewFlavor.QuadrantLR:
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;

                    // This entry begins 176, 1786, 308, 1814, near RightMouth entry 15's 171,
                    // 1786, 306, 1812. RightMouth lists the positions of this table in reverse
                    // order.
                    m_OffsetArray[0] = new PerioToothOffset(  176, 1786,
                                                              308, 1814,
                                                              415, 1806,
                                                              173, 907,
                                                              305, 870,
                                                              418, 890,
                                                              517, 554,
                                                              534 );
                    m_OffsetArray[1] = new PerioToothOffset(  150, 1786,
                                                              302, 1806,
                                                              441, 1794,
                                                              150, 887,
                                                              302, 873,
                                                              444, 890,
                                                              537, 551,
                                                              534 );
                    m_OffsetArray[2] = new PerioToothOffset(  144, 1780,
                                                              282, 1806,
                                                              438, 1794,
                                                              138, 904,
                                                              282, 878,
                                                              441, 890,
                                                              520, 546,
                                                              534 );
                    // Entries 3 and 4 share several arguments: the first two, the fifth through
                    // seventh, and the tenth, eleventh and fourteenth (199, 1846, 380, 1846, 179,
                    // 786, 383, 638). They differ elsewhere, for example 297 against 279 in the
                    // third place and 832 against 821 in the eighth. They are separate objects
                    // built from separate literals, so editing one does not carry over to the
                    // other.
                    m_OffsetArray[3] = new PerioToothOffset(  199, 1846,
                                                              297, 1895,
                                                              380, 1846,
                                                              179, 832,
                                                              279, 786,
                                                              383, 852,
                                                              592, 638,
                                                              572 );
                    m_OffsetArray[4] = new PerioToothOffset(  199, 1846,
                                                              279,  1899,
                                                              380,  1846,
                                                              179,  821,
                                                              282,  786,
                                                              383,  821,
                                                              603,  638,
                                                              603 );
                    m_OffsetArray[5] = new PerioToothOffset(  171, 1913,
                                                              261, 1940,
                                                              374, 1845,
                                                              187, 780,
                                                              251, 729,
                                                              383, 821,
                                                              644, 695,
                                                              603 );
                    m_OffsetArray[6] = new PerioToothOffset(  167, 1881,
                                                              266, 1949,
                                                              369, 1872,
                                                              199, 798,
                                                              274, 734,
                                                              383, 812,
                                                              626, 690,
                                                              612 );
                    m_OffsetArray[7] = new PerioToothOffset(  207, 1904,
                                                              279, 1926,
                                                              365, 1868,
                                                              190, 809,
                                                              271, 697,
                                                              360, 809,
                                                              615, 727,
                                                              615 );

                    break;

                // UpperArch builds sixteen entries, indexes 0 to 15, with one fifteen-argument
                // call per line. FullMouth entries 0 to 15 hold close values in the same order:
                // 78, 586 here against 75, 593 at FullMouth entry 0, and 101, 527 against 98, 530
                // at entry 7. The two tables are still separate literals and must be edited
                // separately.
                case EPerioViewFlavor.UpperArch:
                    // Sixteen slots; GetToothOffset accepts 0 to 15 in this view and returns null
                    // for 16 or more.
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;

                    m_OffsetArray[0] = new PerioToothOffset(78, 586, 147, 582, 220, 591, 69, 1031, 142, 1035, 215, 1026, 1221, 1217, 1226);

                    m_OffsetArray[1] = new PerioToothOffset(64, 573, 105, 554, 206, 577, 69, 1049, 128, 1054, 206, 1040, 1203, 1198, 1212);

                    m_OffsetArray[2] = new PerioToothOffset(78, 573, 147, 577, 206, 582, 78, 1044, 142, 1044, 202, 1035, 1208, 1208, 1217);

                    m_OffsetArray[3] = new PerioToothOffset(110, 559, 147, 545, 197, 573, 115, 1072, 147, 1081, 183, 1081, 1180, 1171, 1171);

                    m_OffsetArray[4] = new PerioToothOffset(101, 568, 142, 550, 188, 577, 101, 1054, 137, 1072, 183, 1054, 1198, 1180, 1198);

                    m_OffsetArray[5] = new PerioToothOffset(96, 559, 147, 527, 202, 563, 96, 1049, 151, 1118, 197, 1049, 1203, 1134, 1203);

                    m_OffsetArray[6] = new PerioToothOffset(110, 563, 147, 545, 188, 573, 101, 1063, 133, 1076, 174, 1044, 1189, 1176, 1208);

                    m_OffsetArray[7] = new PerioToothOffset(101, 527, 151, 508, 206, 550, 105, 1090, 147, 1113, 202, 1072, 1162, 1139, 1180);

                    m_OffsetArray[8] = new PerioToothOffset(92, 536, 147, 504, 197, 541, 96, 1081, 142, 1118, 192, 1081, 1171, 1134, 1171);

                    m_OffsetArray[9] = new PerioToothOffset(101, 568, 137, 545, 179, 573, 101, 1063, 133, 1076, 174, 1049, 1189, 1176, 1203);

                    m_OffsetArray[10] = new PerioToothOffset(110, 545, 156, 522, 206, 573, 110, 1081, 151, 1099, 206, 1058, 1171, 1153, 1194);

                    m_OffsetArray[11] = new PerioToothOffset(96, 582, 142, 550, 197, 582, 96, 1040, 147, 1067, 197, 1044, 1212, 1185, 1208);

                    m_OffsetArray[12] = new PerioToothOffset(105, 559, 142, 545, 188, 577, 105, 1067, 142, 1076, 183, 1049, 1185, 1176, 1203);

                    m_OffsetArray[13] = new PerioToothOffset(82, 586, 147, 577, 211, 586, 82, 1026, 156, 1026, 206, 1031, 1226, 1226, 1221);

                    m_OffsetArray[14] = new PerioToothOffset(87, 573, 151, 563, 220, 582, 78, 1047, 151, 1054, 224, 1048, 1205, 1198, 1204);

                    m_OffsetArray[15] = new PerioToothOffset(69, 586, 142, 582, 215, 609, 82, 1040, 160, 1031, 220, 1026, 1212, 1221, 1226);

                    break;

                // LowerArch builds sixteen lower-group entries, in which the second argument
                // exceeds the eighth (893 against 445 in entry 0). FullMouth entries from 16 on
                // carry close values starting at the same place: FullMouth entry 16 begins 78, 899
                // against 86, 893 here.
                case EPerioViewFlavor.LowerArch:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;

                    // This call is written without spaces, unlike the spaced-out quadrant calls,
                    // but it passes the same fifteen-integer argument list; the spacing
                    // differences between cases carry no meaning.
                    m_OffsetArray[0] = new PerioToothOffset(86,893,164,907,204,904,89,445,147,448,202,462,270,267,253 );

                    m_OffsetArray[1] = new PerioToothOffset(81,901,158,904,225,901,72,445,153,437,219,451,270,278,264 );

                    m_OffsetArray[2] = new PerioToothOffset(78,893,150,901,222,896,72,445,150,437,230,457,270,278,258 );

                    m_OffsetArray[3] = new PerioToothOffset(101,924,147,948,193,924,109,414,153,390,204,416,301,325,299 );

                    m_OffsetArray[4] = new PerioToothOffset(101,936,147,950,199,924,101,396,135,390,199,402,319,325,313 );

                    m_OffsetArray[5] = new PerioToothOffset(86,953,127,971,190,924,98,399,138,370,199,408,316,345,307 );

                    m_OffsetArray[6] = new PerioToothOffset(86,939,138,973,184,930,89,399,135,370,193,408,316,345,307 );

                    m_OffsetArray[7] = new PerioToothOffset(104,953,144,962,184,936,107,388,156,362,181,408,327,353,307 );

                    m_OffsetArray[8] = new PerioToothOffset(115,930,161,956,202,927,101,382,132,347,170,379,333,368,336 );

                    m_OffsetArray[9] = new PerioToothOffset(95,942,132,971,193,942,101,399,144,367,199,408,316,348,307 );

                    m_OffsetArray[10] = new PerioToothOffset(112,942,164,971,213,945,98,379,130,365,199,405,336,350,310 );

                    m_OffsetArray[11] = new PerioToothOffset(92,936,147,950,196,927,92,414,141,393,190,422,301,322,293 );

                    m_OffsetArray[12] = new PerioToothOffset(98,930,147,948,193,930,89,419,141,396,190,428,301,319,287 );

                    m_OffsetArray[13] = new PerioToothOffset(75,896,158,901,225,887,72,454,153,439,216,445,261,276,270 );

                    m_OffsetArray[14] = new PerioToothOffset(72,896,153,904,210,899,75,442,150,437,228,448,273,278,267 );

                    m_OffsetArray[15] = new PerioToothOffset(86,904,147,896,193,893,84,454,156,439,207,445,261,276,270 );

                    break;

                // RightMouth builds sixteen entries. Indexes 0 to 7 follow QuadrantUR's order with
                // close values: 151, 1184 here against 153, 1180 at QuadrantUR entry 0, and 208,
                // 1059 against 211, 1051 at entry 7. The blank lines between groups of calls in
                // this case are layout only.
                case EPerioViewFlavor.RightMouth:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;

                    m_OffsetArray[0] = new PerioToothOffset(151,1184,296,1168,436,1173,135,2056,291,2076,431,2045,2456,2436,2467);
                    m_OffsetArray[1] = new PerioToothOffset(114,1158,218,1111,410,1158,130,2097,270,2113,410,2087,2415,2399,2425);
                    m_OffsetArray[2] = new PerioToothOffset(151,1158,280,1147,426,1178,130,2087,296,2102,420,2071,2425,2410,2441);

                    m_OffsetArray[3] = new PerioToothOffset(228,1111,291,1090,389,1137,223,2144,311,2170,369,2159,2368,2342,2353);
                    m_OffsetArray[4] = new PerioToothOffset(197,1137,286,1106,374,1147,197,2108,286,2149,363,2113,2404,2363,2399);
                    m_OffsetArray[5] = new PerioToothOffset(197,1121,296,1054,400,1116,187,2087,296,2243,395,2102,2425,2269,2410);

                    m_OffsetArray[6] = new PerioToothOffset(218,1132,286,1095,379,1142,213,2133,280,2149,353,2108,2379,2363,2404);
                    m_OffsetArray[7] = new PerioToothOffset(208,1059,296,1023,410,1090,202,2191,301,2227,395,2191,2321,2285,2321);

                    // From index 8 the values switch to the lower group and run in reverse of
                    // QuadrantLR's order. This entry begins 213, 1895, 280, 1926, close to
                    // QuadrantLR entry 7's 207, 1904, 279, 1926, and entry 15 below begins 171,
                    // 1786, like QuadrantLR entry 0's 176, 1786. The same index therefore does not
                    // name the same slot in the two views.
                    m_OffsetArray[8] = new PerioToothOffset(213,1895,280,1926,363,1879,192,805,270,701,348,799,630,734,636);
                    m_OffsetArray[9] = new PerioToothOffset(171,1874,275,1957,363,1869,192,805,301,737,400,820,630,698,615);
                    m_OffsetArray[10] = new PerioToothOffset(161,1915,270,1941,374,1869,192,773,275,732,389,815,662,703,620);

                    // Entries 11 and 12 end with the same three arguments, 604, 651 and 578, and
                    // also share 831, 784 and 857 in the eighth, tenth and twelfth places, while
                    // each of their first six arguments differs.
                    m_OffsetArray[11] = new PerioToothOffset(192,1869,286,1900,389,1843,182,831,270,784,384,857,604,651,578);
                    m_OffsetArray[12] = new PerioToothOffset(197,1848,301,1895,379,1848,176,831,280,784,374,857,604,651,578);

                    m_OffsetArray[13] = new PerioToothOffset(145,1775,280,1801,431,1796,140,919,296,888,446,898,516,547,537);
                    m_OffsetArray[14] = new PerioToothOffset(151,1796,311,1806,446,1801,145,888,306,877,446,898,547,558,537);
                    m_OffsetArray[15] = new PerioToothOffset(171,1786,306,1812,405,1796,171,908,306,877,415,903,527,558,532);

                    break;

                // LeftMouth has the same layout as RightMouth. Indexes 0 to 7 follow QuadrantUL's
                // order (181, 1077 here against 181, 1089 at QuadrantUL entry 0), and indexes 8 to
                // 15 hold lower-group values in the reverse of QuadrantLL's order.
                case EPerioViewFlavor.LeftMouth:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;

                    m_OffsetArray[0] = new PerioToothOffset(181,1077,302,1000,388,1086,188,2185,294,2243,388,2150,2355,2297,2390);
                    m_OffsetArray[1] = new PerioToothOffset(207,1138,267,1086,362,1155,211,2149,258,2161,352,2103,2391,2379,2437);
                    m_OffsetArray[2] = new PerioToothOffset(211,1104,317,1057,423,1151,211,2149,305,2196,423,2103,2391,2344,2437);

                    m_OffsetArray[3] = new PerioToothOffset(176,1151,282,1116,399,1175,200,2103,294,2138,399,2091,2437,2402,2449);
                    m_OffsetArray[4] = new PerioToothOffset(211,1128,282,1092,376,1163,223,2149,294,2161,352,2126,2391,2379,2414);
                    m_OffsetArray[5] = new PerioToothOffset(164,1175,294,1151,423,1163,164,2056,294,2067,411,2067,2484,2473,2473);

                    m_OffsetArray[6] = new PerioToothOffset(176,1151,294,1139,446,1151,164,2079,317,2103,435,2091,2461,2437,2449);
                    m_OffsetArray[7] = new PerioToothOffset(141,1186,282,1163,446,1210,164,2079,317,2067,435,2056,2461,2473,2484);

                    // Entry 8 begins 164, 1797, 282, close to QuadrantLL entry 7's 164, 1803, 279.
                    // Entry 15 below begins 223, 1879, 317, like QuadrantLL entry 0's 225, 1875,
                    // 308.
                    m_OffsetArray[8] = new PerioToothOffset(164,1797,282,1785,388,1785,176,893,294,904,411,916,558,547,535);
                    m_OffsetArray[9] = new PerioToothOffset(141,1774,305,1809,435,1785,141,896,294,881,446,904,555,570,547);
                    m_OffsetArray[10] = new PerioToothOffset(149,1792,299,1800,448,1785,132,888,305,881,446,893,563,570,558);

                    m_OffsetArray[11] = new PerioToothOffset(183,1867,294,1900,388,1859,223,822,317,799,411,846,629,652,605);
                    m_OffsetArray[12] = new PerioToothOffset(181,1879,275,1905,384,1864,200,799,294,787,411,822,652,664,629);

                    // Entries 13 and 14 end with the same three arguments, 664, 699 and 617, and
                    // also share 787, 752 and 834 in the eighth, tenth and twelfth places.
                    m_OffsetArray[13] = new PerioToothOffset(223,1879,317,1950,423,1879,200,787,282,752,399,834,664,699,617);
                    m_OffsetArray[14] = new PerioToothOffset(188,1868,282,1938,388,1856,176,787,258,752,388,834,664,699,617);

                    m_OffsetArray[15] = new PerioToothOffset(223,1879,317,1926,411,1879,200,799,294,728,376,846,652,723,605);

                    break;

                // FullMouth is the largest table, thirty-two entries with valid indexes 0 to 31.
                // The wide gap before the seventh argument on these lines is spacing only and does
                // not split the call.
                case EPerioViewFlavor.FullMouth:
                    // Thirty-two slots; GetToothOffset(31) returns the last entry and
                    // GetToothOffset(32) returns null.
                    m_OffsetArray = new PerioToothOffset[32];
                    m_NumberOfTeeth = 32;

                    // Entry 0 begins 75, 593, 141, close to UpperArch entry 0's 78, 586, 147. The
                    // values in the two tables are written independently, so a change to one is
                    // not reflected in the other.
                    m_OffsetArray[0] = new PerioToothOffset(75,593,141,585,219,590,                     69,1028,147,1037,213,1028,1233,1224,1233);
                    m_OffsetArray[1] = new PerioToothOffset(58,582,115,553,207,579,                     66,1051,135,1054,204,1040,1210,1207,1221);
                    m_OffsetArray[2] = new PerioToothOffset(75,579,138,576,213,588,                     72,1045,144,1048,207,1040,1216,1213,1221);

                    m_OffsetArray[3] = new PerioToothOffset(112,564,147,544,196,570,                     115,1074,153,1086,190,1074,1187,1175,1187);
                    m_OffsetArray[4] = new PerioToothOffset(98,573,144,553,193,573,                     100,1057,147,1074,187,1054,1204,1187,1207);
                    m_OffsetArray[5] = new PerioToothOffset(98,562,144,524,207,567,                     95,1048,150,1120,202,1045,1213,1141,1216);

                    m_OffsetArray[6] = new PerioToothOffset(109,562,144,553,184,559,                     104,1063,138,1080,179,1048,1198,1181,1213);
                    m_OffsetArray[7] = new PerioToothOffset(98,530,147,510,207,547,                      104,1094,147,1109,202,1080,1167,1152,1181);
                    m_OffsetArray[8] = new PerioToothOffset(92,539,144,504,199,536,                     95,1086,147,1120,199,1080,1175,1141,1181);

                    m_OffsetArray[9] = new PerioToothOffset(107,562,138,547,181,570,                     104,1066,138,1077,179,1051,1195,1184,1210);
                    m_OffsetArray[10] = new PerioToothOffset(104,544,156,527,210,564,                     107,1080,150,1097,207,1051,1181,1164,1210);
                    m_OffsetArray[11] = new PerioToothOffset(95,579,135,553,202,585,                     101,1057,147,1074,196,1054,1204,1187,1207);

                    m_OffsetArray[12] = new PerioToothOffset(101,564,141,547,187,576,                     112,1077,144,1083,181,1063,1184,1178,1198);
                    m_OffsetArray[13] = new PerioToothOffset(81,585,141,576,213,582,                     81,1028,150,1034,210,1034,1233,1227,1227);
                    m_OffsetArray[14] = new PerioToothOffset(81,579,150,564,228,582,                     84,1045,158,1054,222,1048,1216,1207,1213);

                    m_OffsetArray[15] = new PerioToothOffset(63,588,147,585,210,588,                     72,1040,158,1037,222,1025,1221,1224,1236);
                    // Index 16 is the first lower-group entry here, with the second argument above
                    // the eighth (899 against 446). Indexes 0 to 15 have it below, for example 593
                    // against 1028 at entry 0.
                    m_OffsetArray[16] = new PerioToothOffset(78,899,138,896,195,893,                     86,446,144,449,199,464,261,258,243);
                    m_OffsetArray[17] = new PerioToothOffset(69,893,144,904,216,899,                     72,446,144,438,225,458,261,269,249);

                    m_OffsetArray[18] = new PerioToothOffset(72,896,150,901,225,890,                     72,449,150,441,230,461,258,265,246);
                    m_OffsetArray[19] = new PerioToothOffset(98,936,144,948,193,930,                     107,412,153,397,207,418,295,310,289);
                    m_OffsetArray[20] = new PerioToothOffset(92,942,147,950,196,933,                     101,400,141,392,204,409,307,315,298);

                    m_OffsetArray[21] = new PerioToothOffset(115,939,167,973,213,942,                     98,397,141,372,202,418,310,335,289);
                    m_OffsetArray[22] = new PerioToothOffset(89,933,144,971,196,927,                     86,397,132,372,196,415,310,335,292);
                    m_OffsetArray[23] = new PerioToothOffset(118,936,161,953,199,936,                     104,403,144,363,187,406,304,344,301);

                    m_OffsetArray[24] = new PerioToothOffset(104,948,141,962,181,936,                     101,392,138,348,173,389,315,359,318);
                    m_OffsetArray[25] = new PerioToothOffset(84,939,138,973,187,930,                     101,403,153,372,202,415,304,335,292);
                    m_OffsetArray[26] = new PerioToothOffset(86,959,130,973,190,927,                     89,392,130,366,199,406,315,341,301);

                    m_OffsetArray[27] = new PerioToothOffset(98,930,147,950,196,919,                     92,418,132,395,187,415,289,312,292);
                    m_OffsetArray[28] = new PerioToothOffset(104,924,150,945,193,919,                     92,420,141,397,187,429,287,310,278);
                    m_OffsetArray[29] = new PerioToothOffset(72,887,147,899,225,901,                    72,452,147,441,225,449,255,266,258);

                    m_OffsetArray[30] = new PerioToothOffset(81,899,156,904,225,896,                     75,444,150,441,222,446,263,266,261);
                    // Last entry, index 31; tooth = 31 is the largest value that passes the range
                    // check in GetToothOffset for this view.
                    m_OffsetArray[31] = new PerioToothOffset(92,893,147,907,204,907,                     84,455,156,438,216,455,252,269,252);
                    break;
            }

        }

        /// <summary>
        /// Looks up the entry for a zero-based position in the view chosen at construction, and
        /// gives null instead of throwing when the position is out of range. In QuadrantUR, 7
        /// returns the last entry and 8 returns null; in FullMouth, 31 returns an entry and 32
        /// returns null. In Undefined or any ToothPos view, every call returns null. Callers must
        /// test the result before using it.
        /// </summary>
        public PerioToothOffset GetToothOffset( int tooth )
        {
            // Both bounds are needed, because a negative index would otherwise throw
            // IndexOutOfRangeException. The upper bound is m_NumberOfTeeth, which is 0 whenever
            // the array is null, so the body that reads m_OffsetArray runs only when the array
            // exists.
            if( tooth >= 0 && tooth < m_NumberOfTeeth )
            {
                // Returns the stored object itself, not a copy. Repeated calls for the same index
                // give the same instance, so whatever one caller does to it is seen by the next.
                return m_OffsetArray[tooth];
            }
            // A bad index and a view with no table both end here, so a null result alone does not
            // tell the caller which of the two happened.
            return null;
        }
    }
}

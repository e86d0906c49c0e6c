/*
 * Builds a fixed table of PerioToothOffset objects for one chosen perio view and hands them out by
 * zero-based position. The constructor is the only place that fills the table. It switches on the
 * EPerioViewFlavor value and creates either no table or one of 8, 16 or 32 entries, each made from
 * fifteen hard-coded integers. GetToothOffset reads from that table, using the stored count as its
 * bound, and returns null for any position outside it. Nothing in the class changes the view after
 * construction, so a caller that switches views needs a new instance.
 */
#region Using

using Rallato.Perio.Common;

#endregion

namespace Rallato.Perio.Engine2D
{
    //********************************************
    public class PerioToothDataOffsetArray
    {
        #region Fields

        //*************************************
        private PerioToothOffset[] m_OffsetArray;
        /// <summary>
        /// m_NumberOfTeeth is the bound that GetToothOffset checks. It must equal
        /// m_OffsetArray.Length when the array exists and be 0 when the array is null. A count
        /// larger than the array would make the lookup throw IndexOutOfRangeException instead of
        /// returning null. Nothing in this class writes either field after the constructor.
        /// </summary>
        private int m_NumberOfTeeth;

        #endregion

        //**********************************************************
        public PerioToothDataOffsetArray(EPerioViewFlavor currentView)
        {
            // Every case that builds a table sets the array and the count together and fills every
            // slot from 0 to count minus one, so no in-range lookup returns null. A view value
            // that matches no case leaves both fields at their defaults, null and 0, which behaves
            // the same as the explicit empty cases below.
            switch (currentView)
            {
                // The undefined view and the per-position views get no table at all. With a count
                // of 0, every GetToothOffset call on such an instance returns null, whatever index
                // is passed.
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
                    // Null and 0 only restate the field defaults here. The zero count is what
                    // keeps GetToothOffset from ever indexing this null array.
                    m_OffsetArray = null;
                    break;

                // Each quadrant view uses an 8-entry table, indexes 0 through 7.
                case EPerioViewFlavor.QuadrantUR:
                    // The array size and the count are written as separate literals. Any edit must
                    // change both together, or the bound check in GetToothOffset no longer matches
                    // the array.
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    // Each entry passes fifteen integers to the PerioToothOffset constructor in a
                    // fixed positional order. Inserting, dropping or reordering one argument
                    // shifts every argument after it into a different parameter.
                    m_OffsetArray[0] = new PerioToothOffset(194,967,288,952,391,967,185,2307,285,2322,388,2313,2627,2612,2621);
                    m_OffsetArray[1] = new PerioToothOffset(170,958,244,914,370,940,179,2328,276,2339,373,2322,2606,2595,2612);
                    m_OffsetArray[2] = new PerioToothOffset(197,949,285,940,379,964,194,2330,288,2336,379,2316,2604,2598,2618);
                    m_OffsetArray[3] = new PerioToothOffset(247,920,297,905,356,935,250,2372,300,2383,347,2369,2562,2551,2565);
                    m_OffsetArray[4] = new PerioToothOffset(226,937,288,914,350,946,223,2339,288,2372,344,2342,2595,2562,2592);
                    m_OffsetArray[5] = new PerioToothOffset(226,923,294,879,370,935,223,2328,294,2430,364,2333,2606,2504,2601);
                    m_OffsetArray[6] = new PerioToothOffset(244,923,291,905,341,935,229,2348,288,2372,338,2339,2586,2562,2595);
                    m_OffsetArray[7] = new PerioToothOffset(232,879,291,855,370,902,226,2392,294,2422,370,2380,2542,2512,2554);
                    break;

                // Same shape as the preceding quadrant: eight entries of fifteen arguments each,
                // with its own hand-entered values rather than values derived from another table.
                case EPerioViewFlavor.QuadrantUL:
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    m_OffsetArray[0] = new PerioToothOffset(217,899,294,846,361,899,217,2383,288,2433,361,2380,2543,2493,2546);
                    m_OffsetArray[1] = new PerioToothOffset(235,920,279,902,338,935,232,2360,273,2380,335,2339,2566,2546,2587);
                    m_OffsetArray[2] = new PerioToothOffset(238,899,294,873,373,929,241,2380,297,2401,376,2339,2546,2525,2587);
                    m_OffsetArray[3] = new PerioToothOffset(217,946,285,917,364,952,223,2333,285,2369,364,2336,2593,2557,2590);
                    m_OffsetArray[4] = new PerioToothOffset(235,923,282,899,344,940,238,2363,288,2377,341,2345,2563,2549,2581);
                    m_OffsetArray[5] = new PerioToothOffset(200,952,288,943,379,955,194,2295,300,2316,379,2307,2631,2610,2619);
                    m_OffsetArray[6] = new PerioToothOffset(206,943,297,932,394,952,197,2328,306,2342,394,2330,2598,2584,2596);
                    m_OffsetArray[7] = new PerioToothOffset(185,961,285,958,388,984,200,2322,303,2322,397,2301,2604,2604,2625);
                    break;

                // The lower quadrant tables swap the value ranges of the upper ones. Here the 2nd,
                // 4th and 6th arguments lie roughly between 2030 and 2160, and the 8th, 10th and
                // 12th lie between 530 and 710. The upper quadrants have roughly 845 to 985 and
                // 2295 to 2435 in those places. An entry copied between upper and lower tables
                // would not fit its neighbours.
                case EPerioViewFlavor.QuadrantLL:
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    // For example, entry 0 here has 2098, 2136 and 2092 in the 2nd, 4th and 6th
                    // places, and 614, 567 and 641 in the 8th, 10th and 12th.
                    m_OffsetArray[0] = new PerioToothOffset(247,2098,303,2136,361,2092,229,614,294,567,338,641,514,561,487);
                    m_OffsetArray[1] = new PerioToothOffset(215,2104,279,2151,359,2101,212,620,270,579,353,635,508,549,493);
                    m_OffsetArray[2] = new PerioToothOffset(241,2098,306,2148,379,2110,220,614,282,582,356,620,514,546,508);
                    m_OffsetArray[3] = new PerioToothOffset(217,2104,282,2122,353,2089,226,614,288,608,359,620,514,520,508);
                    m_OffsetArray[4] = new PerioToothOffset(226,2089,282,2119,356,2089,238,629,300,608,364,635,499,520,493);
                    m_OffsetArray[5] = new PerioToothOffset(191,2042,291,2054,391,2031,188,676,297,670,394,688,452,458,440);
                    m_OffsetArray[6] = new PerioToothOffset(188,2040,294,2051,385,2045,185,679,291,667,388,682,449,461,446);
                    m_OffsetArray[7] = new PerioToothOffset(200,2045,279,2048,361,2031,206,679,291,682,367,702,449,446,426);
                    break;

                // The last quadrant table, again eight entries filled at indexes 0 through 7 and
                // following the lower-quadrant ranges.
                case EPerioViewFlavor.QuadrantLR:
                    m_OffsetArray = new PerioToothOffset[8];
                    m_NumberOfTeeth = 8;
                    m_OffsetArray[0] = new PerioToothOffset(212,2034,297,2057,370,2048,214,692,295,655,377,675,432,469,449);
                    m_OffsetArray[1] = new PerioToothOffset(203,2048,303,2053,397,2048,195,678,297,664,399,681,446,460,443);
                    m_OffsetArray[2] = new PerioToothOffset(194,2034,288,2050,390,2042,190,687,289,661,389,673,437,463,451);
                    m_OffsetArray[3] = new PerioToothOffset(232,2087,294,2116,348,2081,214,646,281,605,348,666,478,519,458);
                    m_OffsetArray[4] = new PerioToothOffset(229,2086,285,2123,360,2083,218,632,281,605,344,632,492,519,492);
                    m_OffsetArray[5] = new PerioToothOffset(206,2132,267,2152,360,2085,223,609,285,567,357,640,515,557,484);
                    m_OffsetArray[6] = new PerioToothOffset(209,2113,273,2160,355,2100,232,622,289,570,356,631,502,554,493);
                    m_OffsetArray[7] = new PerioToothOffset(232,2120,279,2140,355,2100,218,632,275,537,332,632,492,587,492);
                    break;

                // The arch views hold 16 entries each, indexes 0 through 15. Their values run
                // about half the size of the quadrant values. For example, entry 0 starts 97, 488
                // and has 1152 as its 8th argument, against 194, 967 and 2307 in QuadrantUR entry
                // 0.
                case EPerioViewFlavor.UpperArch:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    m_OffsetArray[0] = new PerioToothOffset(97,488,147,479,197,482,97,1152,141,1158,197,1152,1307,1301,1307);
                    m_OffsetArray[1] = new PerioToothOffset(88,473,120,458,182,473,88,1164,138,1170,185,1164,1295,1289,1295);
                    m_OffsetArray[2] = new PerioToothOffset(103,470,144,470,188,479,100,1164,144,1167,191,1164,1295,1292,1295);
                    m_OffsetArray[3] = new PerioToothOffset(126,458,147,450,182,470,126,1181,150,1196,170,1187,1278,1263,1272);
                    m_OffsetArray[4] = new PerioToothOffset(118,464,147,458,173,479,120,1176,141,1184,173,1173,1283,1275,1286);
                    m_OffsetArray[5] = new PerioToothOffset(118,453,144,441,182,464,118,1176,144,1217,179,1181,1283,1242,1278);
                    m_OffsetArray[6] = new PerioToothOffset(123,461,144,458,170,470,115,1176,141,1181,165,1173,1283,1278,1286);
                    m_OffsetArray[7] = new PerioToothOffset(118,444,147,429,185,456,115,1202,147,1211,179,1199,1257,1248,1260);
                    m_OffsetArray[8] = new PerioToothOffset(112,447,147,423,179,450,115,1199,144,1214,173,1190,1260,1245,1269);
                    m_OffsetArray[9] = new PerioToothOffset(118,458,144,453,170,467,118,1181,141,1187,168,1167,1278,1272,1292);
                    m_OffsetArray[10] = new PerioToothOffset(123,453,150,438,188,464,118,1187,150,1199,191,1167,1272,1260,1292);
                    m_OffsetArray[11] = new PerioToothOffset(112,470,144,458,182,476,115,1173,144,1184,173,1173,1286,1275,1286);
                    m_OffsetArray[12] = new PerioToothOffset(120,464,144,453,173,470,120,1178,144,1190,168,1178,1281,1269,1281);
                    m_OffsetArray[13] = new PerioToothOffset(100,476,144,470,191,479,103,1155,144,1158,194,1152,1304,1301,1307);
                    m_OffsetArray[14] = new PerioToothOffset(106,470,150,464,200,476,103,1161,153,1173,197,1161,1298,1286,1298);
                    m_OffsetArray[15] = new PerioToothOffset(97,479,150,476,191,488,100,1158,150,1164,191,1155,1301,1295,1304);
                    break;

                // LowerArch has 16 entries and the same range swap as the lower quadrants. For
                // example, entry 0 has 1017 as its 2nd argument and 347 as its 8th, where
                // UpperArch entry 0 has 488 and 1152.
                case EPerioViewFlavor.LowerArch:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    m_OffsetArray[0] = new PerioToothOffset(109,1017,138,1029,185,1026,106,347,147,335,185,341,217,229,223);
                    m_OffsetArray[1] = new PerioToothOffset(100,1020,147,1029,200,1026,100,338,147,335,191,338,226,229,226);
                    m_OffsetArray[2] = new PerioToothOffset(97,1017,144,1023,194,1029,94,344,147,335,194,341,220,229,223);
                    m_OffsetArray[3] = new PerioToothOffset(118,1043,147,1058,173,1043,109,320,144,306,170,329,244,258,235);
                    m_OffsetArray[4] = new PerioToothOffset(115,1052,141,1058,179,1037,106,317,141,303,176,323,247,261,241);
                    m_OffsetArray[5] = new PerioToothOffset(106,1055,135,1070,173,1046,112,297,141,288,182,314,267,276,250);
                    m_OffsetArray[6] = new PerioToothOffset(106,1055,135,1076,170,1049,118,306,147,291,182,323,258,273,241);
                    m_OffsetArray[7] = new PerioToothOffset(118,1058,141,1070,168,1052,118,306,138,273,162,306,258,291,258);
                    m_OffsetArray[8] = new PerioToothOffset(126,1049,153,1061,179,1049,120,297,147,282,170,320,267,282,244);
                    m_OffsetArray[9] = new PerioToothOffset(112,1052,141,1073,173,1043,109,308,138,291,176,317,256,273,247);
                    m_OffsetArray[10] = new PerioToothOffset(120,1049,156,1073,188,1052,109,306,138,291,179,314,258,273,250);
                    m_OffsetArray[11] = new PerioToothOffset(112,1052,138,1060,176,1049,115,309,144,303,179,312,255,261,252);
                    m_OffsetArray[12] = new PerioToothOffset(112,1046,144,1058,173,1043,120,317,153,309,182,323,247,255,241);
                    m_OffsetArray[13] = new PerioToothOffset(94,1020,144,1026,197,1020,94,338,147,335,197,347,226,229,217);
                    m_OffsetArray[14] = new PerioToothOffset(94,1020,144,1026,194,1023,94,341,150,335,197,344,223,229,220);
                    m_OffsetArray[15] = new PerioToothOffset(97,1020,138,1023,173,1017,103,344,144,338,182,350,220,226,214);
                    break;

                // RightMouth has 16 entries. Indexes 0 to 7 hold values close to, but not equal
                // to, QuadrantUR: entry 0 starts 198, 961 against 194, 967. Indexes 8 to 15 fall
                // in the QuadrantLR ranges. Because each table is its own set of literals, editing
                // a quadrant table does not change these entries.
                case EPerioViewFlavor.RightMouth:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    m_OffsetArray[0] = new PerioToothOffset(198,961,283,961,382,955,191,2309,278,2327,382,2309,2629,2611,2629);
                    m_OffsetArray[1] = new PerioToothOffset(171,938,243,920,373,955,182,2335,269,2344,373,2335,2603,2594,2603);
                    m_OffsetArray[2] = new PerioToothOffset(208,946,286,946,382,955,191,2327,295,2335,373,2327,2611,2603,2611);
                    m_OffsetArray[3] = new PerioToothOffset(252,920,295,903,356,938,252,2379,286,2387,347,2370,2559,2551,2568);
                    m_OffsetArray[4] = new PerioToothOffset(234,929,295,920,347,946,234,2361,286,2370,339,2353,2577,2568,2585);
                    m_OffsetArray[5] = new PerioToothOffset(234,920,286,877,365,929,226,2361,295,2431,365,2353,2577,2507,2585);
                    m_OffsetArray[6] = new PerioToothOffset(252,920,304,912,347,946,234,2361,278,2379,339,2344,2577,2559,2594);
                    m_OffsetArray[7] = new PerioToothOffset(234,886,295,859,373,903,234,2405,286,2422,365,2370,2533,2516,2568);
                    // From this index on the entries use the lower ranges, so 8 is the first index
                    // in this view whose 2nd argument is above 2000.
                    m_OffsetArray[8] = new PerioToothOffset(243,2127,286,2144,347,2110,234,590,278,556,330,616,540,574,514);
                    m_OffsetArray[9] = new PerioToothOffset(217,2118,269,2153,339,2101,234,625,286,582,365,634,505,548,496);
                    m_OffsetArray[10] = new PerioToothOffset(208,2127,278,2144,347,2084,226,599,286,573,365,634,531,557,496);
                    m_OffsetArray[11] = new PerioToothOffset(234,2101,286,2118,356,2084,217,634,278,608,347,642,496,522,488);
                    m_OffsetArray[12] = new PerioToothOffset(226,2075,287,2118,347,2092,217,642,278,608,339,634,488,522,496);
                    m_OffsetArray[13] = new PerioToothOffset(200,2040,286,2049,399,2040,191,686,295,668,391,668,444,462,462);
                    m_OffsetArray[14] = new PerioToothOffset(200,2049,295,2058,399,2049,200,677,286,668,391,667,453,462,463);
                    m_OffsetArray[15] = new PerioToothOffset(217,2032,286,2058,365,2049,208,695,295,668,373,686,435,462,444);
                    break;

                // LeftMouth follows the same split as RightMouth. Indexes 0 to 7 sit close to
                // QuadrantUL (entry 0 starts 224, 892 against 217, 899), and indexes 8 to 15 sit
                // in the QuadrantLL ranges. These are again separate literals.
                case EPerioViewFlavor.LeftMouth:
                    m_OffsetArray = new PerioToothOffset[16];
                    m_NumberOfTeeth = 16;
                    m_OffsetArray[0] = new PerioToothOffset(224,892,288,849,358,897,219,2387,283,2435,358,2371,2552,2504,2568);
                    m_OffsetArray[1] = new PerioToothOffset(240,918,283,908,336,934,235,2365,278,2381,331,2344,2574,2558,2595);
                    m_OffsetArray[2] = new PerioToothOffset(235,908,299,876,368,934,235,2381,299,2403,374,2338,2558,2536,2601);
                    m_OffsetArray[3] = new PerioToothOffset(224,945,283,918,368,956,230,2338,283,2365,352,2344,2601,2574,2595);
                    m_OffsetArray[4] = new PerioToothOffset(240,929,283,902,347,940,246,2371,294,2381,331,2360,2568,2558,2579);
                    m_OffsetArray[5] = new PerioToothOffset(203,956,288,940,384,956,198,2306,288,2317,379,2312,2633,2622,2627);
                    m_OffsetArray[6] = new PerioToothOffset(203,945,304,929,400,950,203,2328,299,2349,390,2328,2611,2590,2611);
                    m_OffsetArray[7] = new PerioToothOffset(187,966,283,956,379,982,203,2322,294,2322,384,2312,2617,2617,2627);
                    // Index 8 marks the switch to the lower ranges here too: the 2nd argument
                    // jumps from 966 to 2045.
                    m_OffsetArray[8] = new PerioToothOffset(203,2045,278,2056,352,2023,208,683,294,683,358,705,443,443,421);
                    m_OffsetArray[9] = new PerioToothOffset(187,2045,294,2061,384,2050,187,678,283,673,384,683,448,453,443);
                    m_OffsetArray[10] = new PerioToothOffset(192,2050,294,2061,395,2040,192,678,294,673,395,694,448,453,432);
                    m_OffsetArray[11] = new PerioToothOffset(230,2098,283,2125,352,2098,240,630,299,619,363,641,496,507,485);
                    m_OffsetArray[12] = new PerioToothOffset(219,2104,278,2130,352,2088,224,614,294,609,363,630,512,517,496);
                    m_OffsetArray[13] = new PerioToothOffset(240,2098,310,2146,374,2114,224,609,283,587,363,635,517,539,491);
                    m_OffsetArray[14] = new PerioToothOffset(219,2104,283,2152,347,2114,214,614,267,582,347,641,512,544,485);
                    m_OffsetArray[15] = new PerioToothOffset(246,2104,304,2130,358,2104,235,598,294,571,336,641,528,555,485);
                    break;

                // FullMouth is the only view with 32 entries, indexes 0 through 31. The first 16
                // follow the UpperArch ranges (entry 0 starts 100, 482 against 97, 488), and
                // indexes 16 to 31 follow the LowerArch ranges.
                case EPerioViewFlavor.FullMouth:
                    m_OffsetArray = new PerioToothOffset[32];
                    m_NumberOfTeeth = 32;
                    m_OffsetArray[0] = new PerioToothOffset(100,482,150,480,200,479,97,1155,144,1161,197,1152,1317,1311,1320);
                    m_OffsetArray[1] = new PerioToothOffset(82,476,138,461,188,470,91,1167,141,1173,188,1164,1305,1299,1303);
                    m_OffsetArray[2] = new PerioToothOffset(100,476,145,477,191,479,97,1164,147,1164,188,1164,1308,1308,1303);
                    m_OffsetArray[3] = new PerioToothOffset(115,470,153,453,179,467,129,1184,150,1190,173,1193,1288,1282,1279);
                    m_OffsetArray[4] = new PerioToothOffset(115,467,147,458,179,479,118,1178,141,1184,173,1173,1294,1288,1279);
                    m_OffsetArray[5] = new PerioToothOffset(115,458,153,441,185,467,112,1176,150,1214,179,1173,1296,1258,1279);
                    m_OffsetArray[6] = new PerioToothOffset(123,464,147,453,173,467,120,1178,141,1184,170,1170,1294,1288,1302);
                    m_OffsetArray[7] = new PerioToothOffset(118,441,147,429,188,453,118,1199,147,1211,182,1202,1273,1261,1270);
                    m_OffsetArray[8] = new PerioToothOffset(109,450,147,423,182,447,109,1190,144,1214,179,1190,1282,1258,1282);
                    m_OffsetArray[9] = new PerioToothOffset(120,458,141,453,168,467,120,1178,141,1187,170,1173,1294,1285,1299);
                    m_OffsetArray[10] = new PerioToothOffset(120,450,153,438,188,464,120,1190,153,1196,185,1170,1282,1276,1302);
                    m_OffsetArray[11] = new PerioToothOffset(112,473,141,458,182,476,112,1167,144,1184,179,1170,1305,1288,1302);
                    m_OffsetArray[12] = new PerioToothOffset(115,461,144,453,170,467,120,1184,144,1187,170,1178,1288,1285,1294);
                    m_OffsetArray[13] = new PerioToothOffset(100,476,144,477,188,479,100,1152,147,1158,191,1155,1320,1314,1317);
                    m_OffsetArray[14] = new PerioToothOffset(106,473,150,464,200,476,100,1164,147,1170,200,1155,1308,1302,1317);
                    m_OffsetArray[15] = new PerioToothOffset(94,482,144,479,191,487,100,1161,150,1161,197,1152,1311,1311,1320);
                    // Index 16 is the first lower entry. A lookup for any index from 16 through 31
                    // only succeeds on a FullMouth instance, since every other view's count is 16
                    // or less.
                    m_OffsetArray[16] = new PerioToothOffset(103,1026,141,1026,182,1014,106,341,144,341,185,353,226,226,214);
                    m_OffsetArray[17] = new PerioToothOffset(94,1020,147,1026,191,1020,94,341,147,335,197,344,226,232,223);
                    m_OffsetArray[18] = new PerioToothOffset(97,1023,150,1029,197,1020,97,341,150,338,200,350,226,229,217);
                    m_OffsetArray[19] = new PerioToothOffset(112,1046,144,1058,176,1046,120,317,150,306,182,323,250,261,244);
                    m_OffsetArray[20] = new PerioToothOffset(112,1049,141,1061,173,1049,112,309,147,303,179,309,258,264,258);
                    m_OffsetArray[21] = new PerioToothOffset(123,1055,156,1073,191,1058,112,306,144,291,182,317,261,276,250);
                    m_OffsetArray[22] = new PerioToothOffset(112,1052,141,1073,176,1052,109,309,135,291,176,312,258,276,255);
                    m_OffsetArray[23] = new PerioToothOffset(129,1049,156,1064,179,1052,118,297,147,282,170,317,270,285,250);
                    m_OffsetArray[24] = new PerioToothOffset(118,1058,141,1067,173,1052,115,309,138,276,165,312,258,291,255);
                    m_OffsetArray[25] = new PerioToothOffset(106,1058,138,1076,173,1049,118,306,147,291,182,320,261,276,247);
                    m_OffsetArray[26] = new PerioToothOffset(106,1061,135,1073,173,1049,115,297,147,288,179,312,270,279,255);
                    m_OffsetArray[27] = new PerioToothOffset(118,1049,144,1058,176,1046,109,314,141,306,173,323,253,261,244);
                    m_OffsetArray[28] = new PerioToothOffset(118,1040,144,1055,170,1046,112,314,138,306,170,323,253,261,244);
                    m_OffsetArray[29] = new PerioToothOffset(97,1017,144,1026,197,1026,97,344,147,338,191,338,223,229,229);
                    m_OffsetArray[30] = new PerioToothOffset(103,1026,144,1029,194,1026,97,338,147,335,197,338,229,232,229);
                    m_OffsetArray[31] = new PerioToothOffset(106,1017,147,1029,185,1029,109,347,147,335,188,341,220,232,226);
                    break;

            }
        }   // end PerioToothDataOffsetArray

        //***************************************************
        public PerioToothOffset GetToothOffset(int tooth)
        {
            // Both bounds are checked, so negative indexes and indexes at or past the count return
            // null rather than throwing. For example, on a QuadrantUR instance GetToothOffset(7)
            // returns the last entry. GetToothOffset(8) fails the test 8 < 8 and returns null, and
            // GetToothOffset(-1) fails the first test. On a FullMouth instance GetToothOffset(8)
            // succeeds, because the count there is 32.
            if(tooth >= 0  && tooth < m_NumberOfTeeth)
            {
                // The stored reference is returned, not a new object, so repeated calls with the
                // same index give the same instance each time.
                return m_OffsetArray[tooth];
            }
            else
            {
                // Null is the only failure signal this method gives. Callers must check for it
                // before using the result, and on an instance built for Undefined or a ToothPos
                // view every call ends here.
                return null;
            }
        }
    }
}

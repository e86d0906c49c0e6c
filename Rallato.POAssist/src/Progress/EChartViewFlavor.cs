using System;
using Rallato.POAssist.Progress.Mouth;

namespace Rallato.POAssist.Progress
{
    /// <summary>
    /// Ranges group the views: 1–4 quadrants, 0x0A–0x0B arches, 0x14–0x15 sides, 0x1E full mouth,
    /// from 0x29 single teeth.
    /// </summary>
    public enum EChartViewFlavor : short
    {
        Undefined = 0x00,
        //[0..]
        QuadrantUR = 0x01,
        QuadrantUL = 0x02,
        QuadrantLL = 0x03,
        QuadrantLR = 0x04,
        
        //Sextants not included intentionally

        //Arches
        UpperArch = 0x0A,
        LowerArch = 0x0B,

        //Hand-sided
        RightMouth = 0x14,
        LeftMouth = 0x15,
        
        //[...40]
        FullMouth = 0x1E,
        
        //Single teeth
        ToothPos1 = 0x29,
        ToothPos2 = 0x2A,
        ToothPos3 = 0x2B,
        ToothPos4 = 0x2C,
        ToothPos5 = 0x2D,
        ToothPos6 = 0x2E,
        ToothPos7 = 0x2F,
        ToothPos8 = 0x30,
        ToothPos9 = 0x31,
        ToothPos10 = 0x32,
        ToothPos11 = 0x33,
        ToothPos12 = 0x34,
        ToothPos13 = 0x35,
        ToothPos14 = 0x36,
        ToothPos15 = 0x37,
        ToothPos16 = 0x38,
        ToothPos17 = 0x39,
        ToothPos18 = 0x3A,
        ToothPos19 = 0x3B,
        ToothPos20 = 0x3C,
        ToothPos21 = 0x3D,
        ToothPos22 = 0x3E,
        ToothPos23 = 0x3F,
        ToothPos24 = 0x40,
        ToothPos25 = 0x41,
        ToothPos26 = 0x42,
        ToothPos27 = 0x43,
        ToothPos28 = 0x44,
        ToothPos29 = 0x45,
        ToothPos30 = 0x46,
        ToothPos31 = 0x47,
        ToothPos32 = 0x48,

        // Views that show no mouth area of their own.
        ArchView = 0x50,
        XRay = 0x51,

        // The names the chart's view menu uses for the areas above.
        UpperRight = QuadrantUR,
        UpperLeft = QuadrantUL,
        LowerLeft = QuadrantLL,
        LowerRight = QuadrantLR,
        Upper = UpperArch,
        Lower = LowerArch,
        Right = RightMouth,
        Left = LeftMouth,
        All = FullMouth,
        // The chart's notations are drawn over the whole graphic chart (ZoomAll).
        GraphicalViewOnly = FullMouth,

    }
}

using System;

using Rallato.Persist;
using Rallato.PORep.Misc.DefRecord;

namespace Rallato.PORep.Progress
{
    [Flags]
    public enum SurfaceRestorationFlags
    {
        None = 0x0,
        MesialPit = 0x0001, 
        DistalPit = 0x0002,
        MesiobuccalCusp = 0x0004,
        MesiolingualCusp = 0x0008,
        DistobuccalCusp = 0x0010,
        DistolingualCusp = 0x0020,
        MesiobuccalPit = 0x0040,
        MesiolingualPit = 0x0080,
        DistobuccalPit = 0x0100,
        DistolingualPit = 0x0200,
        /// <summary>
        /// Combines MesialPit, DistalPit and the four corner pits (0x3 | 0x3C0). No cusp bits are
        /// included.
        /// </summary>
        AllPits = 0x3c3,
        OcclusalSurfaceReplacementPits = 0x3c3,
        /// <summary>
        /// MesiobuccalPit | MesiolingualPit, i.e. 0x40 | 0x80.
        /// </summary>
        MesialSurfaceReplacementPits = 0x00C0,
        DistalSurfaceReplacementPits = 0x0300,
        /// <summary>
        /// MesiobuccalPit | DistobuccalPit, i.e. 0x40 | 0x100.
        /// </summary>
        BuccalSurfaceReplacementPits = 0x0140,
        LingualSurfaceReplacementPits = 0x0280,

        // The names the chart's surface selection gives the mesial and distal pits.
        Mesial = MesialPit,
        Distal = DistalPit,
        // The names of the pit and cusp strings of the procedure XML (pitstring, cuspstring),
        // one to a bit in the order of the bits above.
        PitFissureOcclusalLeft = MesialPit,
        PitFissureOcclusalRight = DistalPit,
        PitFissureOcclusalCenter = MesiobuccalPit,
        PitFissureLingual = MesiolingualPit,
        PitFissureButtal = DistobuccalPit,
        PitFissureFacil = DistolingualPit,
        CuspMesial = MesiobuccalCusp,
        CuspDistal = MesiolingualCusp,
        CuspFacial = DistobuccalCusp,
        CuspLingual = DistolingualCusp,
        // Whether a restoration reaches a side: any replacement pit on that side.
        HasMesial = MesialSurfaceReplacementPits,
        HasDistal = DistalSurfaceReplacementPits,
        HasBuccal = BuccalSurfaceReplacementPits,
        HasLingual = LingualSurfaceReplacementPits,
        // The names the 3D chart gives the restored crown surfaces (the replacement pits of a
        // side), then the root surfaces, which only the 3D chart paints.
        VERTEX_MESIAL_SURFACE = MesialSurfaceReplacementPits,
        VERTEX_DISTAL_SURFACE = DistalSurfaceReplacementPits,
        VERTEX_FACIAL_SURFACE = BuccalSurfaceReplacementPits,
        VERTEX_LINGUAL_SURFACE = LingualSurfaceReplacementPits,
        VERTEX_OCCLUSAL_SURFACE = OcclusalSurfaceReplacementPits,
        VERTEX_ROOT_SURFACE = 0x0400,
        VERTEX_ROOT_MESIAL_SURFACE = 0x0800,
        VERTEX_ROOT_DISTAL_SURFACE = 0x1000,
        VERTEX_ROOT_FACIAL_SURFACE = 0x2000,
        ROOT_COUNTERSINK = 0x4000,
        StandAloneRootMesial = VERTEX_ROOT_MESIAL_SURFACE,
        StandAloneRootDistal = VERTEX_ROOT_DISTAL_SURFACE

    }
}

namespace Rallato.PORep.Progress
{
    /// <summary>
    /// The short texts of the procedure XML's pit and cusp strings: pits OL, OR, OC, L, B, F and
    /// cusps M, D, F, L, one to a flag.
    /// </summary>
    public static class SurfaceRestorationFlagsExtensions
    {
        private static readonly SurfaceRestorationFlags[] Pits =
        {
            SurfaceRestorationFlags.PitFissureOcclusalLeft, SurfaceRestorationFlags.PitFissureOcclusalRight,
            SurfaceRestorationFlags.PitFissureOcclusalCenter, SurfaceRestorationFlags.PitFissureLingual,
            SurfaceRestorationFlags.PitFissureButtal, SurfaceRestorationFlags.PitFissureFacil
        };
        private static readonly string[] PitTexts = { "OL", "OR", "OC", "L", "B", "F" };
        private static readonly SurfaceRestorationFlags[] Cusps =
        {
            SurfaceRestorationFlags.CuspMesial, SurfaceRestorationFlags.CuspDistal,
            SurfaceRestorationFlags.CuspFacial, SurfaceRestorationFlags.CuspLingual
        };
        private static readonly string[] CuspTexts = { "M", "D", "F", "L" };

        /// <summary>The short text of a single pit or cusp flag; empty for any other value.</summary>
        public static string ShortStringValue(this SurfaceRestorationFlags flag)
        {
            int i = Array.IndexOf(Pits, flag);
            if (i >= 0)
                return PitTexts[i];
            i = Array.IndexOf(Cusps, flag);
            return i >= 0 ? CuspTexts[i] : string.Empty;
        }

        /// <summary>
        /// The pit (isPit) or cusp flag the short text names, None for an empty or unknown text.
        /// </summary>
        public static SurfaceRestorationFlags ParseShortRestorationFlagString(this string text, bool isPit)
        {
            string s = (text ?? string.Empty).Trim().ToUpperInvariant();
            string[] texts = isPit ? PitTexts : CuspTexts;
            SurfaceRestorationFlags[] flags = isPit ? Pits : Cusps;
            int i = Array.IndexOf(texts, s);
            return i >= 0 ? flags[i] : SurfaceRestorationFlags.None;
        }
    }
}

/*
 * Declares the mouth filter a chart reads teeth through: the whole mouth and its quadrant, arch
 * and side groupings as ToothCollections, the patient, and a settable ToDate. It also carries the
 * POAssist clear, refresh and info-changing and info-changed events. IToothState, internal to the
 * assembly, lists the read-only state flags and dentition state of one tooth.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Common;

using Rallato.POAssist;
using Rallato.Common.Mouth;

namespace Rallato.POAssist.Progress.Mouth
{
    public interface IChartMouthFilter : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging
    {
        ToothCollection AllTeeth { get; }

        ToothCollection UpperLeftQuadrant { get; }
        ToothCollection UpperRightQuadrant { get; }
        ToothCollection LowerLeftQuadrant { get; }
        ToothCollection LowerRightQuadrant { get; }

        ToothCollection UpperArch { get; }
        ToothCollection LowerArch { get; }

        ToothCollection RightTeeth { get; }
        ToothCollection LeftTeeth { get; }

        Patient Patient { get; }

        DateTime ToDate { get; set; }
    }

    internal interface IToothState
    {
        bool			Extracted { get; }
        bool			Crown { get; }
        bool			Implant { get; }
        bool			ImpactedMesial { get; }
        bool			ImpactedDistal { get; }
        bool			Pontic { get; }
        bool			RetainerCrown { get; }
        bool			Unerupted { get; }
        EDentitionState	DentitionState { get; }
        bool			Hidden { get; }
    }
}

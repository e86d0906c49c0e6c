using Rallato.Common.Mouth;
using Rallato.Perio.Common;

namespace Rallato.Perio.Business
{
    /// <summary>
    /// Which chart conditions make data entry skip a tooth. Nothing is skipped until a condition
    /// is set.
    /// </summary>
    public class SkipConditions : ISkipConditions
    {
        public bool SkipExtracted { get; set; }
        public bool SkipCrown { get; set; }
        public bool SkipImplant { get; set; }
        public bool SkipImpactedMesial { get; set; }
        public bool SkipImpactedDistal { get; set; }
        public bool SkipPontic { get; set; }
        public bool SkipUnerupted { get; set; }
        public bool SkipImplantAndCrown { get; set; }

        public void Reset()
        {
            SkipExtracted = false;
            SkipCrown = false;
            SkipImplant = false;
            SkipImpactedMesial = false;
            SkipImpactedDistal = false;
            SkipPontic = false;
            SkipUnerupted = false;
            SkipImplantAndCrown = false;
        }

        /// <summary>
        /// Sets the condition that goes with a tooth state; None and states with no condition are
        /// ignored.
        /// </summary>
        public void SetSkip(EPerioToothState skipType, bool state)
        {
            switch (skipType)
            {
                case EPerioToothState.MissingTooth:
                    SkipExtracted = state;
                    break;
                case EPerioToothState.PartialCrown:
                    SkipCrown = state;
                    break;
                case EPerioToothState.ImplantNoCrown:
                    SkipImplant = state;
                    break;
                case EPerioToothState.ImplantSpinal:
                    SkipImplantAndCrown = state;
                    break;
                case EPerioToothState.MesialTilt:
                    SkipImpactedMesial = state;
                    break;
                case EPerioToothState.DistalTilt:
                    SkipImpactedDistal = state;
                    break;
                case EPerioToothState.Pontic:
                    SkipPontic = state;
                    break;
                case EPerioToothState.Unerupted:
                    SkipUnerupted = state;
                    break;
            }
        }
    }

    /// <summary>
    /// Skip conditions applied to a patient's chart: a tooth is skipped when the chart shows one of
    /// the selected conditions on it.
    /// </summary>
    public class Skip : SkipConditions, ISkip
    {
        private IPerioMouthFilter _toothStates;

        public Skip(IPerioMouthFilter toothStates)
        {
            _toothStates = toothStates;
        }

        public void InjectToothCodeStates(IPerioMouthFilter toothStates)
        {
            _toothStates = toothStates;
        }

        /// <summary>
        /// Without chart states no tooth is skipped. An implant with a crown is skipped by either
        /// SkipImplantAndCrown or both SkipImplant and SkipCrown.
        /// </summary>
        public bool ShouldSkip(byte toothPosition)
        {
            if (_toothStates == null)
            {
                return false;
            }
            EToothPosition tooth = (EToothPosition)toothPosition;
            bool implant = _toothStates.ToothIsImplant(tooth);
            bool crown = _toothStates.ToothHasCrown(tooth);

            if (SkipExtracted && _toothStates.ToothIsExtracted(tooth)) return true;
            if (implant && crown && (SkipImplantAndCrown || (SkipImplant && SkipCrown))) return true;
            if (SkipImplant && implant && !crown) return true;
            if (SkipCrown && crown && !implant) return true;
            if (SkipImpactedMesial && _toothStates.ToothIsImpactedMesial(tooth)) return true;
            if (SkipImpactedDistal && _toothStates.ToothIsImpactedDistal(tooth)) return true;
            if (SkipPontic && _toothStates.ToothIsPontic(tooth)) return true;
            if (SkipUnerupted && _toothStates.ToothIsUnerupted(tooth)) return true;
            return false;
        }
    }
}

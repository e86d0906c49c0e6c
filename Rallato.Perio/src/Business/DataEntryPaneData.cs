/*
 * Reads and writes the periodontal measurements of one tooth in the current exam, using a cursor
 * made of a tooth number, a tooth side and a laterality. SetCurrentToothSide sets the tooth and
 * side. Each per-site method then stores its Laterality argument in the cursor and looks the site
 * up again through the injected exam provider, so the exam, tooth and site are fetched on every
 * call and never cached. Plaque, mobility and bone loss belong to the whole tooth and ignore side
 * and laterality. InjectCurrentExamProvider and SetCurrentToothSide must run before any accessor.
 */
using Rallato.Common;
using Rallato.Perio.Business;
using Rallato.Perio.Common;
using Rallato.Shared;
using System;
namespace Rallato.Perio.Business
{
    public class DataEntryPaneData : IDataEntryPaneData
    {
        /// <summary>
        /// Supplies the exam on every access. It is null until InjectCurrentExamProvider runs, and
        /// any accessor used before then throws NullReferenceException.
        /// </summary>
        private ICurrentExamProvider _examProvider;

        /// <summary>
        /// Cursor state shared by all accessors. The tooth number and side change only in
        /// SetCurrentToothSide, while the laterality is overwritten by every per-site call and
        /// keeps the last value passed.
        /// </summary>
        private byte CurrentToothNumber;

        private ToothSide CurrentToothSide;

        private Laterality CurrentLaterality;

        /// <summary>
        /// Indexes the provider's current exam by tooth number. Because the exam is fetched on
        /// every read, changing the provider's current exam sends all later calls to the same tooth
        /// number of the new exam.
        /// </summary>
        private IPerioTooth CurrentTooth
        {
            get
            {
                return _examProvider.CurrentExam[CurrentToothNumber];
            }
        }

        /// <summary>
        /// Chooses the site from all three cursor fields. Each per-site method sets
        /// CurrentLaterality first, so this always reads the laterality the caller asked for.
        /// </summary>
        private ISite CurrentSite
        {
            get
            {
                return CurrentTooth.GetSite(CurrentToothSide, CurrentLaterality);
            }
        }

        public DataEntryPaneData()
        {
        }

        public void InjectCurrentExamProvider(ICurrentExamProvider examProvider)
        {
            _examProvider = examProvider;
        }

        /// <summary>
        /// Writes only the blank flag; no value is passed to the site.
        /// </summary>
        public void SetGingivalMarginToBlank(Laterality side)
        {
            CurrentLaterality = side;
            CurrentSite.GingivalMarginBlank = true;
        }

        public void SetMucogingivalJunctionToBlank(Laterality side)
        {
            CurrentLaterality = side;
            CurrentSite.MucogingivalJunctionBlank = true;
        }

        public bool MucogingivalJunctionIsBlank(Laterality side)
        {
            CurrentLaterality = side;
            return CurrentSite.MucogingivalJunctionBlank;
        }

        public void BlankFurcationGrade(Laterality side)
        {
            CurrentLaterality = side;
            CurrentSite.FurcationGradeBlank = true;
        }

        public bool ProbingDepthIsBlank(Laterality side)
        {
            CurrentLaterality = side;
            return CurrentSite.PocketDepthBlank;
        }

        public void SetProbingDepthToBlank(Laterality side)
        {
            CurrentLaterality = side;
            CurrentSite.PocketDepthBlank = true;
        }

        public bool GingivalMarginIsBlank(Laterality side)
        {
            CurrentLaterality = side;
            return CurrentSite.GingivalMarginBlank;
        }

        public bool ClinicalAttachmentLevelIsBlank(Laterality side)
        {
            CurrentLaterality = side;
            return CurrentSite.ClinicalAttachmentLevelBlank;
        }

        public void SetClinicalAttachmentLevelToBlank(Laterality side)
        {
            CurrentLaterality = side;
            CurrentSite.ClinicalAttachmentLevelBlank = true;
        }

        /// <summary>
        /// Returns the site's PocketDepth without checking PocketDepthBlank here. Pair it with
        /// ProbingDepthIsBlank to tell a recorded depth from an empty one.
        /// </summary>
        public int GetProbingDepth(Laterality side)
        {
            CurrentLaterality = side;
            return CurrentSite.PocketDepth;
        }

        public void SetProbingDepth(Laterality side, int value)
        {
            CurrentLaterality = side;
            CurrentSite.PocketDepth = value;
        }

        public bool HasFurcationGrade(Laterality side)
        {
            CurrentLaterality = side;
            return CurrentSite.HasFurcationGrade;
        }

        public void SetSuppuration(Laterality side, bool value)
        {
            CurrentLaterality = side;
            CurrentSite.Suppuration = value;
        }

        public void SetMucogingivalJunction(Laterality side, int value)
        {
            CurrentLaterality = side;
            CurrentSite.MucogingivalJunction = value;
        }

        public bool GetSuppuration(Laterality side)
        {
            CurrentLaterality = side;
            return CurrentSite.Suppuration;
        }

        public int GetMucogingivalJunction(Laterality side)
        {
            CurrentLaterality = side;
            return CurrentSite.MucogingivalJunction;
        }

        /// <summary>
        /// Reads FurcationGrade without checking HasFurcationGrade; call HasFurcationGrade first
        /// where the difference matters.
        /// </summary>
        public int GetFurcationGrade(Laterality side)
        {
            CurrentLaterality = side;
            return CurrentSite.FurcationGrade;
        }

        public bool GetBleeding(Laterality side)
        {
            CurrentLaterality = side;
            return CurrentSite.Bleeding;
        }

        public void SetClinicalAttachmentLevel(Laterality side, int value)
        {
            CurrentLaterality = side;
            CurrentSite.ClinicalAttachmentLevel = value;
        }

        public void SetGingivalMargin(Laterality side, int value)
        {
            CurrentLaterality = side;
            CurrentSite.GingivalMargin = value;
        }

        public int GetClinicalAttachmentLevel(Laterality side)
        {
            CurrentLaterality = side;
            return CurrentSite.ClinicalAttachmentLevel;
        }

        public void SetBleeding(Laterality side, bool value)
        {
            CurrentLaterality = side;
            CurrentSite.Bleeding = value;
        }

        public int GetGingivalMargin(Laterality side)
        {
            CurrentLaterality = side;
            return CurrentSite.GingivalMargin;
        }

        public void SetFurcationGrade(Laterality side, int value)
        {
            CurrentLaterality = side;
            CurrentSite.FurcationGrade = value;
        }

        /// <summary>
        /// Tooth-level values use only the tooth number, so CurrentToothSide and CurrentLaterality
        /// have no effect here and are left as they were.
        /// </summary>
        public PlaqueEnum GetPlaque()
        {
            return CurrentTooth.Plaque;
        }

        public void SetPlaque(PlaqueEnum value)
        {
            CurrentTooth.Plaque = value;
        }

        public byte GetMobility()
        {
            return CurrentTooth.Mobility;
        }

        public void SetMobility(byte value)
        {
            CurrentTooth.Mobility = value;
        }

        public BoneLossEnum GetBoneLoss()
        {
            return CurrentTooth.BoneLoss;
        }

        public void SetBoneLoss(BoneLossEnum value)
        {
            CurrentTooth.BoneLoss = value;
        }

        public string GetToothCodeLongString()
        {
            throw new Exception("nyi");
        }

        public string GetToothSideString()
        {
            throw new Exception("nyi");
        }

        public event SomethingChanged ToothInformationChanged;

        /// <summary>
        /// Moves the cursor to a tooth and side. The laterality keeps whatever the last per-site
        /// call left until the next per-site call replaces it.
        /// </summary>
        public void SetCurrentToothSide(byte toothNumber, ToothSide side)
        {
            CurrentToothNumber = toothNumber;
            CurrentToothSide = side;
        }
    }
}

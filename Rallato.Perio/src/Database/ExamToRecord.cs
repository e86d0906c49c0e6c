/*
 * Packs a perio exam into a legacy perio record: header fields, diagnosis fields, a byte block per
 * tooth and a notes array. EncodePerioRecord drives it, copying header and periodontitis fields,
 * then calling EncodeAllTeeth, then PackNotes. EncodeAllTeeth stores the exam's mouth state in a
 * static field and calls EncodeTooth for teeth 1 to 32. EncodeTooth writes each tooth's number,
 * mobility, plaque, tooth code, furcation, bone loss and both sides' site measurements at
 * positions taken from ToothOffset and ToothSideOffset. Most site measurements are stored as value
 * plus one, so 0 can mean blank.
 */
using System;
using System.Text;
using Rallato.Perio.Common;
using Rallato.Persist;

namespace Rallato.Perio.Database
{
    public class ExamToRecord : LegacyExamDataPerioRecordInfo
    {
        /// <summary>
        /// Mouth state of the exam being encoded. EncodeAllTeeth assigns it before its tooth loop
        /// and EncodeToothCode reads it, so tooth codes can only be encoded after that assignment.
        /// </summary>
        private static Rallato.Common.Mouth.IPerioMouthFilter _mouthToothState;

        #region Encoder Privates Methods
        /// <summary>
        /// Blank becomes 0 and any other depth is stored as depth + 1, so a depth of 3 is stored as
        /// 4 and a depth of 0 as 1.
        /// </summary>
        private static byte EncodePocketDepth(ISite site)
        {
            if (site.PocketDepthBlank)
            {
                return 0;
            }
            return (byte)(site.PocketDepth + 1); // ISite supports negative depths but encoding does not.  Make sure PocketDepth >= 0 in ISite
        }

        /// <summary>
        /// Blank is 0, and a margin of zero or more is stored as margin + 1 (4 becomes 5). A
        /// negative margin is negated and offset by 21, so -1 becomes 22 and -3 becomes 24.
        /// </summary>
        private static byte EncodeGingivalMargin(ISite site)
        {
            if (site.GingivalMarginBlank)
            {
                return 0;
            }
            if (site.GingivalMargin < 0)
            {
                return (byte)(site.GingivalMargin * -1 + 21);
            }

            return (byte)(site.GingivalMargin + 1);
        }

        /// <summary>
        /// Uses the same scheme as pocket depth: 0 for blank, otherwise level + 1, so 6 is stored
        /// as 7.
        /// </summary>
        private static byte EncodeClinicalAttachmentLevel(ISite site)
        {
            if (site.ClinicalAttachmentLevelBlank)
            {
                return 0;
            }
            return (byte)(site.ClinicalAttachmentLevel + 1); // clinical attachment level has no negative values
        }

        private static byte EncodeMucogingivalJunction(ISite site)
        {
            if (site.MucogingivalJunctionBlank)
            {
                return 0;
            }
            return (byte)(site.MucogingivalJunction + 1); // mucogingival junction  has no negative values
        }

        /// <summary>
        /// Writes 18 bytes for one side starting at ToothSideOffset. They form six groups of three,
        /// each ordered mesial, center, distal: pocket depth, bleeding, suppuration, gingival
        /// margin, attachment level and mucogingival junction. The two flags are stored as 1 or 0.
        /// </summary>
        private static void EncodeToothSide(byte[] examData, byte toothNumber, ToothSide side, IPerioTooth tooth)
        {
            int byteOffset = ToothSideOffset(toothNumber, side);

            ISite sideMesialSite = tooth.GetSite(side, Laterality.Mesial);
            ISite sideCenterSite = tooth.GetSite(side, Laterality.Center);
            ISite sideDistalSite = tooth.GetSite(side, Laterality.Distal);

            examData[byteOffset] = EncodePocketDepth(sideMesialSite);
            examData[byteOffset + 1] = EncodePocketDepth(sideCenterSite);
            examData[byteOffset + 2] = EncodePocketDepth(sideDistalSite);

            examData[byteOffset + 3] = (byte)(sideMesialSite.Bleeding ? 1 : 0);
            examData[byteOffset + 4] = (byte)(sideCenterSite.Bleeding ? 1 : 0);
            examData[byteOffset + 5] = (byte)(sideDistalSite.Bleeding ? 1 : 0);

            examData[byteOffset + 6] = (byte)(sideMesialSite.Suppuration ? 1 : 0);
            examData[byteOffset + 7] = (byte)(sideCenterSite.Suppuration ? 1 : 0);
            examData[byteOffset + 8] = (byte)(sideDistalSite.Suppuration ? 1 : 0);

            examData[byteOffset + 9] = EncodeGingivalMargin(sideMesialSite);
            examData[byteOffset + 10] = EncodeGingivalMargin(sideCenterSite);
            examData[byteOffset + 11] = EncodeGingivalMargin(sideDistalSite);

            examData[byteOffset + 12] = EncodeClinicalAttachmentLevel(sideMesialSite);
            examData[byteOffset + 13] = EncodeClinicalAttachmentLevel(sideCenterSite);
            examData[byteOffset + 14] = EncodeClinicalAttachmentLevel(sideDistalSite);

            examData[byteOffset + 15] = EncodeMucogingivalJunction(sideMesialSite);
            examData[byteOffset + 16] = EncodeMucogingivalJunction(sideCenterSite);
            examData[byteOffset + 17] = EncodeMucogingivalJunction(sideDistalSite);

        }

        /// <summary>
        /// Byte 0 of the tooth block gets the tooth number, but only if it equals the tooth's
        /// ToothPosition. A mismatch throws before any other byte of this tooth is written.
        /// </summary>
        private static void EncodeToothNumber(byte[] examData, byte toothNumber, IPerioTooth tooth)
        {
            if (tooth.ToothPosition != toothNumber)
            {
                throw new Exception("Toothposition and number do not match in EncodeToothNumber");
            }
            examData[ToothOffset(toothNumber)] = toothNumber;
        }

        /// <summary>
        /// Reads rather than writes. Byte 1 of the tooth block selects the numbering type set on
        /// the tooth: 0 gives Universal, any other value gives LetterPalmer.
        /// </summary>
        private static void PackToothType(byte[] examData, byte toothNumber, IPerioTooth tooth)
        {
            if (examData[ToothOffset(toothNumber) + 1] == 0)
            {
                tooth.ToothType = ToothNumberingType.Universal;
            }
            else
            {
                tooth.ToothType = ToothNumberingType.LetterPalmer;
            }
        }

        /// <summary>
        /// Maps the four bone-loss values to 0–3 at byte 12 of the tooth block. Any other value
        /// throws BoneLossOutOfRange with its integer value, leaving byte 12 untouched.
        /// </summary>
        private static void EncodeBoneLoss(byte[] examData, byte toothNumber, IPerioTooth tooth)
        {
            byte boneLossByte;

            switch (tooth.BoneLoss)
            {
                case BoneLossEnum.None:
                    boneLossByte = 0;
                    break;
                case BoneLossEnum.SlightToModerate:
                    boneLossByte = 1;
                    break;
                case BoneLossEnum.ChangeUnknown:
                    boneLossByte = 2;
                    break;
                case BoneLossEnum.TotalLoss:
                    boneLossByte = 3;
                    break;
                default:
                    throw new BoneLossOutOfRange((int)tooth.BoneLoss);
            }

            examData[ToothOffset(toothNumber) + 12] = boneLossByte;
        }

        /// <summary>
        /// Mobility is copied unchanged into byte 6 of the tooth block.
        /// </summary>
        private static void EncodeMobility(byte[] examData, byte toothNumber, IPerioTooth tooth)
        {
            examData[ToothOffset(toothNumber) + 6] = tooth.Mobility;
        }

        /// <summary>
        /// Maps the four plaque values to 0–3 at byte 11. Any other value throws PlaqueOutOfRange.
        /// </summary>
        private static void EncodePlaque(byte[] examData, byte toothNumber, IPerioTooth tooth)
        {
            byte plaqueByte;

            switch (tooth.Plaque)  
            {
                case PlaqueEnum.None:
                    plaqueByte = 0;
                    break;
                case PlaqueEnum.Present:
                    plaqueByte = 1;
                    break;
                case PlaqueEnum.ModerateLarge:
                    plaqueByte = 2;
                    break;
                case PlaqueEnum.General:
                    plaqueByte = 3;
                    break;
                default:
                    throw new PlaqueOutOfRange((int)tooth.Plaque);
            }

            examData[ToothOffset(toothNumber) + 11] = plaqueByte;
        }

        /// <summary>
        /// Picks one code for byte 2 of the tooth block from the shared mouth state. Conditions are
        /// tested in a fixed order and the first match wins; a tooth matching none gets 0.
        /// </summary>
        private static void EncodeToothCode(byte[] examData, byte toothNumber, IPerioTooth tooth)
        {
            byte toothCode = 0;
            short sToothPosition = toothNumber;

            // Implant with crown is tested first, so such a tooth gets 6 rather than the 4 or 5
            // that the later implant or crown tests would give.
            if (_mouthToothState.ToothIsImplant((Rallato.Common.Mouth.EToothPosition)sToothPosition) && _mouthToothState.ToothHasCrown((Rallato.Common.Mouth.EToothPosition)sToothPosition))//BOTH IMPLANT and CROWN TOOTHTYPE ARE STORED
            {
                toothCode = 6;
            }
            else if (_mouthToothState.ToothIsExtracted((Rallato.Common.Mouth.EToothPosition)sToothPosition))
            {
                toothCode = 1;
            }
            else if (_mouthToothState.ToothIsUnerupted((Rallato.Common.Mouth.EToothPosition)sToothPosition))
            {
                toothCode = 2;
            }
            else if (_mouthToothState.ToothIsPontic((Rallato.Common.Mouth.EToothPosition)sToothPosition))
            {
                toothCode = 3;
            }
            else if (_mouthToothState.ToothIsImplant((Rallato.Common.Mouth.EToothPosition)sToothPosition))
            {
                toothCode = 4;
            }
            else if (_mouthToothState.ToothIsImpactedDistal((Rallato.Common.Mouth.EToothPosition)sToothPosition))
            {
                toothCode = 7;
            }
            else if (_mouthToothState.ToothIsImpactedMesial((Rallato.Common.Mouth.EToothPosition)sToothPosition))
            {
                toothCode = 8;
            }
            else if (_mouthToothState.ToothHasCrown((Rallato.Common.Mouth.EToothPosition)sToothPosition))
            {
                // Crown alone is tested last, so a crowned pontic without an implant gets 3.
                toothCode = 5;
            }

            examData[ToothOffset(toothNumber) + 2] = toothCode;
        }

        /// <summary>
        /// Writes four furcation bytes at offsets 7 to 10 of the tooth block. Teeth not listed
        /// below get four zeros. The fourth byte is filled only for teeth 5 and 12, and the third
        /// byte stays 0 for teeth 17–19 and 30–32.
        /// </summary>
        private static void EncodeFurcationGrades(byte[] examData, byte toothNumber, IPerioTooth tooth)
        {
            int BF_mesial = 0;
            int BF_center = 0;
            int BF_distal = 0;
            int BF_lingual = 0;

            int inTheMiddleBuccal = ToothOffset(toothNumber) + 7;

            switch (toothNumber)
            {

                case 1:
                case 2:
                case 3:  
                    BF_mesial = tooth.GetSite(ToothSide.Buccal, DentalLaterality.Mesial).FurcationGrade;
                    BF_center = tooth.GetSite(ToothSide.Lingual, DentalLaterality.Center).FurcationGrade;
                    BF_distal = tooth.GetSite(ToothSide.Lingual, DentalLaterality.Distal).FurcationGrade;
                    break;

                case 5:
                    BF_mesial =    tooth.GetSite(ToothSide.Buccal, DentalLaterality.Center).FurcationGrade;
                    BF_center =    tooth.GetSite(ToothSide.Buccal, DentalLaterality.Distal).FurcationGrade;
                    BF_distal =    tooth.GetSite(ToothSide.Lingual, DentalLaterality.Center).FurcationGrade;
                    BF_lingual =   tooth.GetSite(ToothSide.Lingual, DentalLaterality.Distal).FurcationGrade;
                    break;

                // Tooth 12 reads the same four sites as tooth 5, but distal comes before center on
                // each side.
                case 12:
                    BF_mesial =    tooth.GetSite(ToothSide.Buccal, DentalLaterality.Distal).FurcationGrade;
                    BF_center =    tooth.GetSite(ToothSide.Buccal, DentalLaterality.Center).FurcationGrade;
                    BF_distal =    tooth.GetSite(ToothSide.Lingual, DentalLaterality.Distal).FurcationGrade;
                    BF_lingual =   tooth.GetSite(ToothSide.Lingual, DentalLaterality.Center).FurcationGrade;
                    break;

                // Teeth 14–16 read the same sites as teeth 1–3, except that the second and third
                // bytes take lingual distal and lingual center in swapped order.
                case 14:
                case 15:
                case 16:
                    BF_mesial = tooth.GetSite(ToothSide.Buccal, DentalLaterality.Mesial).FurcationGrade;
                    BF_center = tooth.GetSite(ToothSide.Lingual, DentalLaterality.Distal).FurcationGrade;
                    BF_distal = tooth.GetSite(ToothSide.Lingual, DentalLaterality.Center).FurcationGrade;
                    break;

                // These teeth fill only the first two bytes, from the buccal mesial and lingual
                // mesial sites.
                case 17:
                case 18:
                case 19:
                case 30:
                case 31:
                case 32:
                    BF_mesial = tooth.GetSite(ToothSide.Buccal, DentalLaterality.Mesial).FurcationGrade;
                    BF_center = tooth.GetSite(ToothSide.Lingual, DentalLaterality.Mesial).FurcationGrade;
                    break;
            }
            examData[inTheMiddleBuccal] = (byte)BF_mesial;
            examData[inTheMiddleBuccal + 1] = (byte)BF_center;
            examData[inTheMiddleBuccal + 2] = (byte)BF_distal;
            examData[inTheMiddleBuccal + 3] = (byte)BF_lingual;
        }
        /// <summary>
        /// The number check runs first, so a mismatched tooth throws before its block changes.
        /// Teeth already encoded earlier in the EncodeAllTeeth loop keep their new bytes.
        /// </summary>
        private static void EncodeTooth(IPerioTooth tooth, byte[] examData, byte toothNumber)  // toothNumber is 1 based
        {
            EncodeToothNumber(examData, toothNumber, tooth);

            EncodeMobility(examData, toothNumber, tooth);

            EncodePlaque(examData, toothNumber, tooth);

            EncodeToothCode(examData, toothNumber, tooth);

            EncodeFurcationGrades(examData, toothNumber, tooth);

            EncodeBoneLoss(examData, toothNumber, tooth);

            EncodeToothSide(examData, toothNumber, ToothSide.Buccal, tooth);

            EncodeToothSide(examData, toothNumber, ToothSide.Lingual, tooth);

        }

        #endregion
        /// <summary>
        /// Returns a zeroed buffer of ExamDataSize bytes in which only each tooth block's number
        /// byte is set, to 1 through 32.
        /// </summary>
        public static byte[] NewExamData()
        {
            byte[] examData = new byte[ExamDataSize];

            for (byte i = 1; i <= 32; ++i)  // i is a 1 based tooth number
            {
                examData[ToothOffset(i)] = i;
            }

            return examData;
        }

        /// <summary>
        /// An existing ExamData buffer is reused, and only the bytes the encoders write are
        /// overwritten. Otherwise a zeroed buffer is allocated.
        /// </summary>
        public static void EncodeAllTeeth(IPerioExam exam, IPerioRecord record)
        {
            if (record.ExamData == null)
            {
                record.ExamData = new byte[ExamDataSize];
            }

            // Must come before the loop, because EncodeToothCode reads this static field for every
            // tooth. It still refers to this exam's mouth state after the call returns.
            _mouthToothState = exam.MouthState;
            for (byte i = 0; i < 32; ++i) // i is zero based 
                {
		         EncodeTooth(exam[i + 1], record.ExamData, (byte)(i + 1)); // i + 1 as EncodeTooth is one based
	            }
            // Runs once after all 32 teeth are written, and is not reached if any tooth throws.
            record.ForceDirty();
        }
        /// <summary>
        /// Copies the 14 note values, using indexes 0–13 as NoteType, each cast to a byte. Then it
        /// overwrites PatientStatus, PerioStatus and CaseType from the exam's status bits and case
        /// type.
        /// </summary>
        private static void PackNotes(IPerioExam exam, IPerioRecord record)
        {
            INotes p = exam.GetNotesList();
            for (int i = 0; i < 14; i++)
            {
                record.Notes[i] = (byte)p[(NoteType)i].Value;
            }

            record.PatientStatus = (short)exam.PatientStatus.Bits;
            record.PerioStatus = (short)exam.PerioStatus.Bits;
            record.CaseType = (short)exam.CaseType;
        }


        /// <summary>
        /// Runs header, diagnosis fields, teeth and notes in that order. Because PackNotes runs
        /// last, its PatientStatus, PerioStatus and CaseType values are what the record keeps.
        /// </summary>
        public static void EncodePerioRecord(IPerioExam exam, IPerioRecord record)
        {
            record.PatientId = exam.PatientId;
            record.CaseType = (short)exam.CaseType;
            // An unset date is replaced with today's date on the exam itself, so this call also
            // changes the exam.
            if (exam.DateOfExam == DateTime.MinValue)
            {
                exam.DateOfExam = DateTime.Today;
            }

            record.Date = exam.DateOfExam;
            record.PatientStatus = (short)exam.GetAllPerioStatus();
            record.PerioStatus = (short)exam.GetAllPerioStatus();
            record.ProviderId = exam.DentalProviderId.Id;
            record.MiscNotes = exam.MiscellaneousNotes;

            CopyPeriodontitisFieldsToRecord(exam, record);

            EncodeAllTeeth(exam, record);

            PackNotes(exam, record);
        }

        private static void CopyPeriodontitisFieldsToRecord(IPerioExam exam, IPerioRecord record)
        {
            record.DiseaseOrCondition = exam.DiseaseOrCondition;
            record.GingivalHealth = exam.GingivalHealth;
            record.GingivitisCause = exam.GingivitisCause;
            record.GingivalDisease = exam.GingivalDisease;
            record.DiseaseArea = exam.DiseaseArea;
            record.DiseaseAreaDetails = exam.DiseaseAreaDetails;
        
            record.PeriodontitisType = exam.PeriodontitisType;
            record.PeriodontitisStage = exam.PeriodontitisStage;
            record.PeriodontitisGrade = exam.PeriodontitisGrade;
            record.PeriodontitisArea = exam.PeriodontitisArea;
            record.PeriodontitisAreaDetails = exam.PeriodontitisAreaDetails;
       
            record.OtherCondition = exam.OtherCondition;
            record.MucogingivalConditions = exam.MucogingivalConditions;
            record.OcclusalForce = exam.OcclusalForce;
            record.ToothOrProsthesisFactors = exam.ToothOrProsthesisFactors;
      
            record.ImplantDiseases = exam.ImplantDiseases;
            record.AffectedImplants = exam.AffectedImplants;
       
            // Both bit sets are cast through byte, so only their low eight bits reach the record;
            // 0x1FF, for instance, becomes 0xFF.
            record.RiskFactors = (Common.Enums.EPerioRiskFactors)(byte)exam.RiskFactors.Bits;
            record.HealthFactors = (Common.Enums.EPerioHealth)(byte)exam.HealthFactors.Bits;
        }
    }
}

using Rallato.Perio.Common;

namespace Rallato.Perio.Database
{
    /// <summary>
    /// Byte layout of the stored exam data (the ExamData column): 32 tooth blocks of 54 bytes.
    /// Each block holds 18 bytes of tooth values (number, type, code, mobility, four furcation
    /// slots, plaque, bone loss), then 18 bytes for the facial side and 18 for the lingual side.
    /// </summary>
    public class LegacyExamDataPerioRecordInfo
    {
        protected const int NumberOfTeeth = 32;
        protected const int ToothBlockSize = 54;
        protected const int ToothValuesSize = 18;
        protected const int ToothSideSize = 18;

        /// <summary>
        /// Size of the whole exam data, 32 × 54 = 1728 bytes.
        /// </summary>
        public const int ExamDataSize = NumberOfTeeth * ToothBlockSize;

        /// <summary>
        /// Offset of the block of a 1-based tooth number.
        /// </summary>
        public static int ToothOffset(byte toothNumber)
        {
            if (toothNumber < 1 || toothNumber > NumberOfTeeth)
            {
                throw new System.ArgumentOutOfRangeException("toothNumber", toothNumber, "Tooth numbers run from 1 to 32");
            }
            return (toothNumber - 1) * ToothBlockSize;
        }

        /// <summary>
        /// Offset of the 18 side bytes of a tooth: facial first, then lingual.
        /// </summary>
        public static int ToothSideOffset(byte toothNumber, ToothSide side)
        {
            switch (side)
            {
                case ToothSide.Facial:
                    return ToothOffset(toothNumber) + ToothValuesSize;
                case ToothSide.Lingual:
                    return ToothOffset(toothNumber) + ToothValuesSize + ToothSideSize;
                default:
                    throw new System.ArgumentOutOfRangeException("side", side, "Not a side of a tooth");
            }
        }
    }
}

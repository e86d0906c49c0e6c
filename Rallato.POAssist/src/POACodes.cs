namespace Rallato.POAssist
{
    public static class POACodes
    {
        /// <summary>
        /// The kind of a progress item, kept in the high part of its UniqueIdentifier so that
        /// items of different kinds never share one; procedures use 2 and referrals 3.
        /// </summary>
        public enum ProgressItemType : short
        {
            ClinicalNote = 4,
            PerioExam = 5,
        }
    }
}

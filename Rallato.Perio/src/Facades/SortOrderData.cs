/*
 * Keeps the sort order used for comparing exams. The constructor reads it from the application
 * settings under section Perio, key ComparisonSortOrder, and SaveSetting writes it back to the
 * same place.
 */
#region Using directives

using Rallato.Perio.Common;

#endregion Using directives

namespace Rallato.Perio.Facades
{
    internal class SortOrderData : ICompareExamsSortOrderData
    {
        #region Constructors

        public SortOrderData()
        {
            // The stored integer is cast straight to the enum, and 0 is passed as the fallback
            // argument.
            this.SortOrder = (Common.CompareExamsSortOrderEnum)(int)Rallato.Shared.Nondb.RegFuncs.GetAppSettingsInt(PerioSection, SortOrderValueName, 0);
        } // SortOrderData

        #endregion Constructors

        #region Constants

        private const string PerioSection = "Perio";
        private const string SortOrderValueName = "ComparisonSortOrder";

        #endregion Constants

        #region ICompareExamsSortOrderData Members

        public Common.CompareExamsSortOrderEnum SortOrder { get; set; }
        public bool SaveAsDefault { get; set; }


        /// <summary>
        /// Always returns true once the write call comes back.
        /// </summary>
        public bool SaveSetting()
        {
            Rallato.Shared.Nondb.RegFuncs.WriteAppSettings(PerioSection, SortOrderValueName, (int)SortOrder);
            return true;
        }

        #endregion
    } // class SortOrderData
}

/*
 * Shared base for the audit report generators: it holds the date range, provider, inactive and
 * external user and print-to-file settings, and copies them into the AuditReport_DODA struct that
 * LegacyReportRecordGen marshals into the report record. Derived generators call this
 * DoFinalPrepOnDodaStruct first and then set their own fields.
 */
using Rallato.Common.RecurringTasks;
using Rallato.LegacyReports.Data;
using System;
using System.Collections.Generic;

namespace Rallato.LegacyReports.Audit
{
    public abstract class AuditReportBaseGenerator : LegacyReportRecordGen<AuditReport_DODA>, ISpecificDateOrRangeData
    {
        /// <summary>
        /// A selection of this many providers or more is sent as NumberOfProviders 0, the same as
        /// AllProviders.
        /// </summary>
        public const int MAX_ALLOWED_PROVIDERS = 90;

        #region ISpecificDateOrRangeData

        public string FileName { get; set; } = String.Empty;
        public DateTime ToAbsoluteDate { get; set; } = DateTime.Today;
        public DateTime FromAbsoluteDate { get; set; } = DateTime.Today.AddDays(-7);
        public int FromUnitValue { get; set; } = 1;
        public EDateOption FromDateOption { get; set; } = EDateOption.AbsoluteDate;   // abs date
        public ERelativeDateOffset FromRelativeDateOffset { get; set; } = ERelativeDateOffset.Days; // Days
        public int ToUnitValue { get; set; } = 1;
        public ERelativeDateOffset ToRelativeDateOffset { get; set; } = ERelativeDateOffset.Weeks;
        public EDateOption ToDateOption { get; set; } = EDateOption.RelativeDateRange;

        public List<string> ProviderIds { get; set; } = new List<string>();
        public bool AllProviders { get; set; } = true;
        #endregion

        public AuditReportBaseGenerator(string reportName, string reportDescription)
                    : base(reportName, reportDescription, EReportType.StandardReport)
        { }
        protected override void Init()
        {
        }

        public bool PrintToFile { get; set; }
        public bool UseAbsoluteRange { get; set; }
        public bool InactiveIncluded { get; set; }
        public bool ExternalUsersIncluded { get; set; }

        public override void DoFinalPrepOnDodaStruct()
        {
            // The range comes from CalculateDateRange applied to ReportDate, using the from and to
            // options above.
            var dateRange = this.CalculateDateRange(ReportDate);
            _doda.StartDate = dateRange.Item1;

            _doda.EndDate = dateRange.Item2;
            
            // Example: AllProviders false with 95 ids gives count 0 and no list; with 3 ids the
            // list is packed into ProviderIds and the count is 3.
            if (AllProviders || ProviderIds.Count >= AuditReportBaseGenerator.MAX_ALLOWED_PROVIDERS)
            {
                _doda.NumberOfProviders = 0;
            }
            else
            {
                _doda.SetProviderList(ProviderIds);
                _doda.NumberOfProviders = ProviderIds.Count;
            }

            _doda.IncludeInactiveProviders = (byte)(InactiveIncluded ? 1 : 0);
            _doda.IncludeExternalUsers = (byte)(ExternalUsersIncluded ? 1 : 0);

            // FileName gets a .txt suffix when it lacks one, so the default empty FileName becomes
            // ".txt".
            if (PrintToFile)
            {
                _doda.PrintReportToFile = 1;
                _doda.SetFilename(FileName);
            }
            else
            {
                _doda.PrintReportToFile = 0;
            }
        }
    }
}

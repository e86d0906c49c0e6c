/*
 * Audit Trail generator that adds audit category selection on top of the shared audit settings.
 */
using Rallato.LegacyReports.Data;

using System.Collections.Generic;

namespace Rallato.LegacyReports.Audit
{
    public class AuditReportRecordGenerator : AuditReportBaseGenerator
    {
        public bool AllCategoriesChecked { get; set; } = true;

        public AuditReportRecordGenerator() : base("Audit Trail", "Audit Trail Report") { }

        public List<EAuditCategory> SelectedAuditCategories { get; set; }

        public override void DoFinalPrepOnDodaStruct()
        {
            base.DoFinalPrepOnDodaStruct();
            // SelectedAuditCategories has no default, so it must be set whenever
            // AllCategoriesChecked is false.
            _doda.SetAuditCategories(AllCategoriesChecked, SelectedAuditCategories);
        }
    }
}

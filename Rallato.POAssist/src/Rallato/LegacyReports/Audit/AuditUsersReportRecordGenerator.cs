/*
 * Provider/staff audit generator that adds the inactivated-provider and detail flags after the
 * shared audit settings are copied.
 */
namespace Rallato.LegacyReports.Audit
{
    public class AuditUsersReportRecordGenerator : AuditReportBaseGenerator
    {
        public bool ByInactivatedProvider { get; set; } = true;

        public AuditUsersReportRecordGenerator() : base("Inactive User Audit", "Provider/Staff Audit Trail Report") { }

        public bool IncludeDetails { get; set; }

        public override void DoFinalPrepOnDodaStruct()
        {
            base.DoFinalPrepOnDodaStruct();
            // Both flags are stored as 1 or 0 bytes.
            _doda.ByInactivatedProvider = (byte)(ByInactivatedProvider ? 1 : 0);
            _doda.IncludeDetails = IncludeDetails ? (byte)1 : (byte)0;
        }
    }
}

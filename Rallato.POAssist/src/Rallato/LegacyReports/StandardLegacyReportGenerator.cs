/*
 * Generator for standard reports that sets fixed parameter defaults and the station id, with no
 * final preparation.
 */
using Rallato.PORep.Misc;

namespace Rallato.LegacyReports
{
    public class StandardLegacyReportGenerator : LegacyReportRecordGen<StandardReport_DODA>
    {
        public StandardLegacyReportGenerator(string name, string description) : base(name, description, Data.EReportType.StandardReport)
        {
        }

        /// <summary>
        /// Runs from the base constructor, so Test_Pattern takes the station id then; a later
        /// SetStationId does not change it.
        /// </summary>
        protected override void Init()
        {
            _doda.AttachRpt = 0;
            _doda.Gender = 60;
            _doda.Output_Option = 4;
            _doda.Test_Pattern = (byte)GetStationId();
        }

        public override void DoFinalPrepOnDodaStruct()
        {
        }
    }
}

/*
 * Builds a report row from ReportBasicRecord and its StandardReport_DODA copy. InitReport sets the
 * name, date, optional scheduled status and fixed parameter values; callers edit the public
 * fields; a save call writes the parameters back into the row, inserts it and refreshes the legacy
 * reports window.
 */
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.PORep.Misc;
using Rallato.Shared.Legacy;
using System;

namespace Rallato.LegacyReports
{
    public class RptRecordBuilder
    {
        /// <summary>
        /// _dodaRec is a copy taken in the constructor; edits reach the row only when
        /// SaveReportRecord calls SetDodaRec.
        /// </summary>
        public ReportBasicRecord _reportRec;
        public StandardReport_DODA _dodaRec;
        public Totals_Doda_rec _totDodaRec;

        private const int REPORTSTATUS_SCHEDULED = 7;

        [Obsolete("Use a derivation of LegacyReportRecordGen instead")]
        public RptRecordBuilder( string reportName, string reportDescription)
        {
            _reportRec = new ReportBasicRecord();
            _dodaRec = _reportRec.GetCopyOfDodaRec();
            // This constructor always marks the report scheduled.
            InitReport(reportName, reportDescription, true);
        }

        [Obsolete("Use a derivation of LegacyReportRecordGen instead")]
        public RptRecordBuilder( string reportName, string reportDescription, bool scheduleReport )
        {
            _reportRec = new ReportBasicRecord();
            _dodaRec = _reportRec.GetCopyOfDodaRec();
            InitReport( reportName, reportDescription, scheduleReport );
        }

        public void InitReport( string reportName, string reportDescription, bool setToScheduled )
        {
            int stationId = LegacyFuncs.GetStationID(EStationIDType.StationIDDefault);

            if ( setToScheduled )
            {
                int sid = LegacyFuncs.GetStationID( EStationIDType.StationIDDefault );
                sid *= 256;    // 256 corresponds to 2^8, which is where the record's StationID bits are set.
                // Example: station 2 gives 7 + 512 = 519, which ReportsRecord reads back as status
                // 7 and station 2.
                _reportRec.Rptstatus = (short)( REPORTSTATUS_SCHEDULED + sid );
            }
            _reportRec.Rptname = ( reportName );
            _reportRec.Descript = ( reportDescription );
            _reportRec.Rptdate = ( DateTime.Today );

            _dodaRec.AttachRpt = 0;
            _dodaRec.Gender = 60;
            _dodaRec.Output_Option = 4;

            // The byte cast keeps only the low eight bits of the station id.
            _dodaRec.Test_Pattern = (Byte)stationId;
        }

        [Obsolete()]
        public bool SaveReportRecord( IConnection con = null )
        {
            _reportRec.SetDodaRec( _dodaRec );
            bool success = _reportRec.Insert( con );
            // The window refresh runs whether or not the insert succeeded.
            LegacyFuncs.RefreshLegacyWindow( Rallato.Common.EPelneroModule.Reports );
            return success;
        }

        [Obsolete()]
        public bool SaveReportRecordTotals( IConnection con = null )
        {
            // _totDodaRec is never assigned in this class, so the caller must fill it before this
            // call.
            _reportRec.SetTotDodaRec( _totDodaRec );

            bool success = _reportRec.Insert( con );
            LegacyFuncs.RefreshLegacyWindow( Rallato.Common.EPelneroModule.Reports );
            return success;
        }
    }
}

using Rallato.LegacyReports.Data;
using Rallato.Shared.Legacy;
using System;
using System.Runtime.InteropServices;
using Rallato.Persist;
using Rallato.Persist.Common;

namespace Rallato.LegacyReports
{
    /// <summary>
    /// Base for report generators that fill a fixed-layout struct of type T and store it,
    /// marshalled to bytes, in a reports record. T must be marshallable with a fixed size because
    /// the blob is sized from Marshal.SizeOf.
    /// </summary>
    public abstract class LegacyReportRecordGen<T> where T : struct
    {
        protected T _doda = new T();

        private int? _stationid = null;

        /// <summary>
        /// Runs from the base constructor, before any derived constructor body, so overrides must
        /// not rely on fields the derived constructor sets.
        /// </summary>
        protected abstract void Init();

        private ReportsRecord ReportRecord { get; } = new ReportsRecord();


        public LegacyReportRecordGen( string reportName, string description, EReportType eRType )
        {
            ReportName = reportName;
            Description = description;
            ReportDate = DateTime.Today;
            ReportType = eRType;
            // Init runs before the blob is allocated; the blob length depends only on T, not on
            // what Init writes.
            Init();

            // Allocate space for our doda object
            int len = Marshal.SizeOf<T>();
            // The blob is allocated once here and overwritten in place on each create, so its
            // length always matches the struct layout.
            ReportRecord.DodaBlob = new byte[len];
        }
        /// <summary>
        /// Caches the station id on first use; SetStationId before this call replaces the cached
        /// value.
        /// </summary>
        protected int GetStationId()
        {
            if (_stationid == null)
                _stationid = LegacyFuncs.GetStationID(EStationIDType.StationIDDefault);

            return _stationid.Value;
        }

        /// <summary>
        /// Sets the "current station id" for report purposes so that a client can create a 
        /// report meant for another computer.
        /// </summary>
        /// <param name="stationId"></param>
        public void SetStationId(int stationId)
        {
            _stationid = stationId;
        }

        public string ReportName
        {
            get
            {
                return ReportRecord.Name;
            }

            private set
            {
                ReportRecord.Name = value;
            }
        }

        public string Description
        {
            get
            {
                return ReportRecord.Description;
            }

            private set
            {
                ReportRecord.Description = value;
            }
        }

        public DateTime ReportDate
        {
            get
            {
                return ReportRecord.Date;
            }
            set
            {
                ReportRecord.Date = value;
            }
        }

        public EReportStatus ReportStatus
        {
            get
            {
                return ReportRecord.ActualStatus;
            }
        }

        public EReportType ReportType
        {
            get
            {
                return ReportRecord.RType;
            }
            set
            {
                ReportRecord.RType = value;
            }
        }

        /// <summary>
        /// Only used to mark report as scheduled or not. All other status are currently unknown.
        /// </summary>
        /// <param name="eStatus"></param>
        public void SetReportStatus(EReportStatus eStatus)
        {
            if (eStatus == EReportStatus.Scheduled)
            {
                // Casting the station id to byte keeps only its low 8 bits, so station 259 is
                // stored as 3.
                int val = (short)eStatus + ((byte)GetStationId() << 8);
                ReportRecord.RStatus = (EReportStatus)(short)val;
            }
            else
            {
                ReportRecord.RStatus = eStatus;
            }
        }

        /// <summary>
        /// Creates the record without marking it scheduled.
        /// </summary>
        public bool CreateReportRecord(out IReportsRecord reportRecord, IConnection connection)
        {
            return CreateReportRecord(out reportRecord, false, connection);
        }

        /// <summary>
        /// Order matters: subclasses fill the struct first, then the status is set, then the struct
        /// is copied into the blob, so anything set after marshalling is not saved.
        /// </summary>
        public bool CreateReportRecord(out IReportsRecord reportRecord, bool scheduleIt, IConnection connection)
        {
            DoFinalPrepOnDodaStruct();
            if (scheduleIt)
            {
                SetReportStatus(EReportStatus.Scheduled);
            }

            //  Marshall the Doda structure into the blob chunk
            MarshallDodaStructIntoRecordBlob();

            BasicRallatoDao dao = new BasicRallatoDao(connection);
            // The out parameter is the same instance that was inserted, so it carries any key set
            // by the insert.
            reportRecord = ReportRecord;
            return dao.Insert<ReportsRecord>(ReportRecord);
        }

        /// <summary>
        /// Takes the Doda record and gets it ready for insertion into the database
        /// </summary>
        public abstract void DoFinalPrepOnDodaStruct();

        /// <summary>
        /// Takes the report object and marshalls it into a byte array that can
        /// be stored in the database.
        /// </summary>
        private void MarshallDodaStructIntoRecordBlob()
        {
            // Pin the doda record so that we can marshall it into our array, then free it up
            GCHandle handle = GCHandle.Alloc(ReportRecord.DodaBlob, GCHandleType.Pinned);
            try
            {
                // fDeleteOld is false because the target is a fresh managed byte array with no
                // prior unmanaged allocations to free.
                Marshal.StructureToPtr<T>(_doda, handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                handle.Free();
            }
        }
    }
}

/*
 * Persisted row of the reports table: each property maps to a column, and every setter returns
 * early on an unchanged value, otherwise setting Dirty so the persistence layer writes it. RStatus
 * packs a status code and a station id, which ActualStatus and StationId unpack.
 */
using Rallato.Persist;
using Rallato.Persist.Common;
using System;

namespace Rallato.LegacyReports.Data
{
    [TableMapping( "reports" )]
    public class ReportsRecord : PersistData, IReportsRecord
    {
        public ReportsRecord() { }

        #region IPersistableData Members

        private int _reportId;
        private EReportStatus _rStatus;
        private EReportType _rType;
        private DateTime _date;
        private string _name;
        private string _description;
        private byte[] _dodaBlob;

        /// <summary>
        /// Autonumber key; changing it also sets KeyValueChanged.
        /// </summary>
        [ColumnMapping( "Rptid" )]
        [AutoNumber]
        public int ReportId
        {
            get
            {
                return _reportId;
            }
            set
            {
                if ( _reportId == value )
                    return;

                KeyValueChanged = true;
                Dirty = true;
                _reportId = value;
            }
        }

        [ColumnMapping("Rptstatus")]
        public EReportStatus RStatus
        {
            get
            {
                return _rStatus; 
            }
            set
            {
                if (_rStatus == value)
                    return;

                Dirty = true;
                _rStatus = value;               
            }
        }

        /// <summary>
        /// The low four bits hold the status. Example: scheduled status 7 on station 3 is stored as
        /// 7 + 3 × 256 = 775, or 0x307; masking gives 7, and StationId shifts right by 8 to give 3.
        /// </summary>
        public EReportStatus ActualStatus
        {
            get
            {
                return (EReportStatus)((short)RStatus & 0xF); 
            }
        }

        /// <summary>
        /// The shift runs on the short value, so the station id comes from bits 8 and up.
        /// </summary>
        public int StationId
        {
            get
            {
                return (short)_rStatus >> 8;
            }
        }

        [ColumnMapping("Rpttype")]
        public EReportType RType
        {
            get
            {
                return _rType;
            }
            set
            {
                if (_rType == value)
                    return;

                Dirty = true;
                _rType = value;
            }
        }

        [ColumnMapping("Rptdate")]
        public DateTime Date
        {
            get
            {
                return _date;
            }
            set
            {
                if (_date == value)
                    return;

                Dirty = true;
                _date = value;
            }
        }

        [ColumnMapping("Rptname")]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name == value)
                    return;

                Dirty = true;
                _name = value;
            }
        }

        [ColumnMapping("Descript")]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (_description == value)
                    return;

                Dirty = true;
                _description = value;
            }
        }

        /// <summary>
        /// The check compares array references, so writing into the existing array in place, as
        /// MarshallDodaStructIntoRecordBlob does, leaves Dirty as it was.
        /// </summary>
        [ColumnMapping("Rptdata")]
        public byte[] DodaBlob
        {
            get
            {
                return _dodaBlob;
            }
            set
            {
                if (_dodaBlob == value)
                    return;

                Dirty = true;
                _dodaBlob = value;
            }
        }


        #endregion

    }
}

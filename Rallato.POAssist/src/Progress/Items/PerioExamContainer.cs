/*
 * Presents a PerioRecord as a read-only progress item. Date and provider are read from the record
 * and Note is always empty. Every add, update, delete, validate and reload call returns
 * GenericOperationFailure without touching the database.
 */
using System;
using Rallato.PORep.Progress;
using Rallato.Persist.Core;
using Rallato.Persist.Common;


namespace Rallato.POAssist.Progress.Items
{
	public class PerioExamContainer : IProgressItemContainer, IPatientRelatedDBAware
	{
		private PerioRecord _perioExam;
        public PerioExamContainer(PerioRecord record)
        {
            _perioExam = record;
        }

        public DBOpResult DbAdd(Patient patient)
        {
            return DbAdd(null, patient);
        }

        public DBOpResult DbAdd(Connection con, Patient patient)
        {
            return new DBOpResult(EDBResult.GenericOperationFailure);
        }

        public DBOpResult DbUpdate(Patient patient)
        {
            return DbUpdate(null, patient);
        }

        public DBOpResult DbUpdate(Connection con, Patient patient)
        {
            return new DBOpResult(EDBResult.GenericOperationFailure);
        }

        public DBOpResult DbDelete(Patient patient)
        {
            return DbDelete(null, patient);
        }

        public DBOpResult DbDelete(Connection con, Patient patient)
        {
            return new DBOpResult(EDBResult.GenericOperationFailure);
        }

        /// <summary>
        /// Fails for every operation, so nothing about this item is ever reported as valid.
        /// </summary>
        public DBOpResult Validate(EValidationOperation eOperation, Patient patient)
        {
            return new DBOpResult(EDBResult.GenericOperationFailure);
        }

        public DBOpResult Reload(Patient patient)
        {
            return this.Reload(null, patient);
        }

        public DBOpResult Reload(Connection con, Patient patient)
        {
            return new DBOpResult(EDBResult.GenericOperationFailure);
        }


        public long UniqueIdentifier
        {
            // The item type code goes in the upper bits above 48, with the exam date as year*10000
            // + month*100 + day below it; day 7 of month 3 adds Y*10000 + 307, so two exams on the
            // same day share one identifier.
            get { return ((long)POACodes.ProgressItemType.PerioExam << 48) + (_perioExam.Date.Day + (_perioExam.Date.Month * 100) 
                + (_perioExam.Date.Year * 10000)); }
        }

        public DateTime Date
        {
            get { return _perioExam.Date; }
        }

        public string ProviderId
        {
            get { return _perioExam.ProviderId;}
        }

        public string Note
        {
            // Perio exams carry no note text, so an empty string is returned.
            get { return String.Empty;}
        }

    }
}

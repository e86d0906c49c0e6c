/*
 * Identifies an exam by its date and patient id, which can be read from or written to a
 * comma-separated key of the form date,patientId or date,patientId,1. The string constructor
 * parses that key, and ToString rebuilds it, adding ",1" only when the exam is marked info-only.
 */
using System;
using System.Linq;


namespace Rallato.Perio.PerioClasses
{
    public class ExamKey : Rallato.Perio.Common.Perio.Business.IPerioExamKey
    {

        DateTime dateOfExam;
        int patientId;
        bool? infoOnly;

        public ExamKey(string attachmentKey)
        {

            // A null key leaves the date at DateTime.MinValue, the patient id at 0 and info-only
            // unset.
            if (attachmentKey != null)
            {
                var parts = attachmentKey.Split(',');

                // If the first part is not a date, the remaining parts are skipped, so the patient
                // id stays 0 even when present.
                if (DateTime.TryParse(parts.FirstOrDefault(), out dateOfExam))
                {

                    if (parts.Length > 1)
                        int.TryParse(parts[1], out patientId);

                    int infoOnlyParts;

                    // Only a third part that parses to exactly 1 sets info-only. For example,
                    // "date,42,1" gives true, while "date,42,0" or "date,42" leaves it unset,
                    // which reads as false.
                    if ((parts.Count() > 2) &&
                            (!string.IsNullOrWhiteSpace(parts[2])) &&
                            (int.TryParse(parts[2], out infoOnlyParts)) &&
                            infoOnlyParts == 1)
                        infoOnly = true;
                }
            }
        }

        public ExamKey(DateTime dateOfExam, int patientId) 
        {
            this.dateOfExam = dateOfExam;
            this.patientId = patientId;
        }
      
         
        public DateTime ExamDate
        {
            get
            {
                return dateOfExam;
            }
            set
            {
                // Date and patient id are fixed at construction, and assigning either through the
                // interface throws.
                throw new NotSupportedException();
            }
        }

        public int PatientId
        {
            get
            {
                return patientId;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// A getter/setter for whether the Informational field of the exam is true.  We will allow setting, 
        /// as it may be useful for loading information only exams
        /// </summary>
        public bool InfoOnly
        {
            get
            {
                return infoOnly.HasValue && infoOnly.Value;
            }
            set
            {
                infoOnly = value;
            }
        }


        public override string ToString()
        {
            // The date is written as yyyy-MM-dd, so any time of day is lost. For example, patient
            // 42 marked info-only gives "yyyy-MM-dd,42,1".
            return string.Format("{0:yyyy-MM-dd},{1}{2}", ExamDate, PatientId, GetInfoOnlyAppend());
        }

        private string GetInfoOnlyAppend()
        {
            if (InfoOnly)
                return ",1";
            else
                return string.Empty;
        }

       
    }
   
}

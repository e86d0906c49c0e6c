/*
 * Joins a Patient record with the patient's exam collection. Identity and demographic properties
 * read straight through to Patient, so they throw NullReferenceException while Patient is unset.
 * The exam members use the collection passed to InjectExams, which must be called before
 * CurrentExam or CreateNewExam.
 */
using Rallato.Perio.Common;
using Rallato.POAssist;
using System;
using System.Runtime.CompilerServices;

namespace Rallato.Perio.Business
{
    public class PerioPatient : IPatient, IPatientDetails, IPatientInfo
    {
        private IExams exams;

        public IPerioExam CurrentExam
        {
            get
            {
                return Exams.CurrentExam;
            }
        }

        public IExams Exams
        {
            get
            {
                return exams;
            }
        }

        public ProviderID DefaultDentalProviderID
        {
            get;
            set;
        }

        public int PatientId
        {
            get
            {
                return Patient.PatientId;
            }
        }

        public Patient Patient { get; set; }

        public bool HasPrivacyRequests
        {
            get;
            set;
        }

        public void InjectExams(IExams examCollection)
        {
            exams = examCollection;
        }

        /// <summary>
        /// Adds the exam before selecting its date so the collection's indexer finds it instead of
        /// creating a separate empty exam; selecting also makes it current. If an exam with that
        /// date is already in the collection, that earlier one is selected instead.
        /// </summary>
        public void CreateNewExam(DateTime date, ProviderID provider)
        {
            exams.Add(new PerioExam(this.Patient.PatientId, date, provider));
            exams.SelectExam(date, provider);
        }

        /// <summary>
        /// Explicit IPatient implementation that returns the same value as the public PatientId.
        /// </summary>
        int IPatient.PatientId
        {
            get
            {
                return Patient.PatientId;
            }
        }

        /// <summary>
        /// Formatted with ToShortDateString, so the text follows the current culture.
        /// </summary>
        public string DOB
        {
            get
            {
                return Patient.BirthDate.ToShortDateString();
            }
        }

        public string SSN
        {
            get
            {
                return Patient.SSN;
            }
        }

        public string Name_FML
        {
            get
            {
                return Patient.Name_FML;
            }
        }

        public string Name_LFMP
        {
            get
            {
                return Patient.Name_LFMP;
            }
        }

        public string ChartNumber
        {
            get
            {
                return Patient.ChartNum;
            }
        }

        public PerioPatient()
        {
        }
    }
}

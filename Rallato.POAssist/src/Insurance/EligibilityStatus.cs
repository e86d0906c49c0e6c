/*
 * Works out a patient's current eligibility from the stored eligibility records. IsPatientEligible
 * loads every record for the patient and keeps the one with the highest Order. It reports that
 * record's begin and expiration dates through its out parameters and maps the record to Inactive,
 * Active or Expired against a reference date. The shorter overload uses today as that date. An
 * instance only wraps a single EligibilityStatusRecord.
 */
namespace Rallato.POAssist.Insurance
{
    using System;
    using Rallato.Common.Patient;
    using Rallato.PORep.Production;
    using Rallato.Persist;
    using Rallato.Persist.Core.Query;

    public class EligibilityStatus : IDBAware
    {
        Rallato.PORep.Production.EligibilityStatusRecord _EligibilityStatusRecord;


        public EligibilityStatus()
        {
            this._EligibilityStatusRecord = new Rallato.PORep.Production.EligibilityStatusRecord();
        }

        public EligibilityStatus(EligibilityStatusRecord eligibilityStatusRecord)
        {
            this._EligibilityStatusRecord = eligibilityStatusRecord;
        }

        public EligibilityStatus(int iEligID)
        {
            this._EligibilityStatusRecord = new EligibilityStatusRecord(iEligID);
        }


        public static EligibilityEnums.EligibilityCurrentStatus IsPatientEligible(int iPatientID, out DateTime RequestedDate, out DateTime ExpirationDate)
        {
            return IsPatientEligible(iPatientID, out RequestedDate, out ExpirationDate, DateTime.Today);
        }

        /// <summary>
        /// Determine the current eligibility status of the supplied patient id
        /// </summary>
        /// <param name="iPatientID">Patient ID (DATABASE VALUE!)</param>
        public static EligibilityEnums.EligibilityCurrentStatus IsPatientEligible(int iPatientID, out DateTime RequestedDate, out DateTime ExpirationDate, DateTime BackDate)
        {
            // These defaults are what the caller gets when the patient has no records or the
            // lookup throws before the dates are set.
            RequestedDate = System.DateTime.MinValue;
            ExpirationDate = System.DateTime.MinValue;

            // The enum's zero value is returned when there are no records or an exception is
            // caught.
            EligibilityEnums.EligibilityCurrentStatus currStatus = 0;
            try
            {
                EntityCollection<EligibilityStatusRecord> result = EligibilityStatusRecord.LoadByPatientId(iPatientID);
                if (result.Count > 0)
                {
                    EligibilityStatusRecord record = null;
                    int i = 0, latestOrder = int.MinValue;
                    for (int j = 0; j < result.Count; ++j)
                    {
                        record = result[j];
                        // The strict comparison keeps the first of equal orders: with Order values
                        // 2, 5, 5 the record at index 1 wins.
                        if (record.Order > latestOrder)
                        {
                            latestOrder = record.Order;
                            i = j;
                        }
                    }
                    
                    RequestedDate = result[i].BeginDate;
                    ExpirationDate = result[i].Expirationdate;
                    
                    // Any status other than Active yields Inactive, whatever the expiration date.
                    if (result[i].Status != EligibilityEnums.EligibilityStatus.Active)
                    {
                            currStatus = EligibilityEnums.EligibilityCurrentStatus.Inactive;
                    }
                    else
                    {
                        // The test is inclusive. With BackDate = DateTime.Today (midnight), an
                        // expiration of today at midnight counts as Active, and one of yesterday
                        // counts as Expired.
                        if (result[i].Expirationdate >= BackDate)
                        {
                            currStatus = EligibilityEnums.EligibilityCurrentStatus.Active;
                        }
                        else//EligExpiration < BackDate
                        {
                            currStatus = EligibilityEnums.EligibilityCurrentStatus.Expired;
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                // The exception is only written to the console and not rethrown, so callers see
                // the defaults or whatever values were set before the failure.
                Console.WriteLine("EligibilityStatusRecord" + ex.Message);
            }            
            return currStatus;
        }


        #region IDBAware Members

        public DBOpResult DbAdd()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DBOpResult DbUpdate()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DBOpResult DbDelete()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DBOpResult Validate(EValidationOperation eOperation)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DBOpResult Reload()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}

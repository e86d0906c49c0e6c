/*
 * Wraps one referral acts record as an item in a patient's progress list, exposing its date,
 * referred name, type, id and a 64-bit identifier. The record either comes from the caller or is
 * looked up by referral, patient and date. UpdateReferralActRec writes changes back, saving a new
 * record when none is held and updating the existing one otherwise. Reload re-reads the record and
 * notifies the patient's progress items, removing this container when the record no longer loads.
 */
using System;
using System.Collections.Generic;

using Rallato.POAssist.Documents;

using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;

using Rallato.Common.Claims;
using Rallato.Common.Referral;


using Rallato.PORep.Chart;


using Rallato.PORep.Referral;
using Rallato.Common.Insurance;
using Rallato.Common.Patient;

namespace Rallato.POAssist.Progress.Items
{
    /// <summary>
    /// Helper class to help manage the progress report.  It manages setting/resetting of specific pertinent data
    /// in the UI, and provides a public interface for an external entity (ie. the overall container) to be able to add/remove
    /// items from this container (including the manipulation of internal lists that do NOT deal with database objects)
    /// </summary>
    public class ReferralContainer : IProgressItemContainer
        , IPatientRelatedDBAware
    {
        #region --- Member Variables ---

        /// <summary>
        /// Stays null when the lookup constructor finds no match, until UpdateReferralActRec
        /// creates a record.
        /// </summary>
        private ReferralActsRecord _referral;

        #endregion

        public ReferralContainer(ReferralActsRecord referral)
        {
            _referral = referral;
        }

        public ReferralContainer(int referralId, int patientId, DateTime refActDate)
        {
            // Uses a null connection; when several records match, only the first returned is kept.
            EntityCollection<ReferralActsRecord> referrals = ReferralActsRecord.LoadByReferralPatientAndDate(null, referralId, patientId, refActDate);
            if (referrals != null && referrals.Count > 0)
            {
                _referral = referrals[0];
            }
        }

        #region --- IPatientRelatedDBAware ---

        /// <summary>
        /// Each overload without a connection passes null to the matching connection overload.
        /// </summary>
        public DBOpResult DbAdd(Patient patient)
        {
            return DbAdd(null, patient);
        }

        public DBOpResult DbAdd(Connection con, Patient patient)
        {
            DBOpResult ret = Validate(EValidationOperation.AddRecord, patient);
            if (ret.Result == EDBResult.Success)
            {
                ret.Result = EDBResult.GenericOperationFailure;

            }
            return ret;
        }

        public DBOpResult DbUpdate(Patient patient)
        {
            return DbUpdate(null, patient);
        }

        public DBOpResult DbUpdate(Connection con, Patient patient)
        {
            DBOpResult ret = Validate(EValidationOperation.UpdateRecord, patient);
            if (ret.Result == EDBResult.Success)
            {
                ret.Result = EDBResult.GenericOperationFailure;
            }
            return ret;
        }

        public DBOpResult DbDelete(Patient patient)
        {
            return DbDelete(null, patient);
        }

        public DBOpResult DbDelete(Connection con, Patient patient)
        {
            DBOpResult ret = Validate(EValidationOperation.DeleteRecord, patient);
            if (ret.Result == EDBResult.Success)
            {
                ret.Result = EDBResult.GenericOperationFailure;
            }
            return ret;
        }

        public DBOpResult Reload(Patient patient)
        {
            return Reload(null, patient);
        }

        /// <summary>
        /// Re-reads the record by its id. On success the fresh record replaces the cached one, and
        /// the patient's progress items receive an ExistingItemModified change naming this
        /// container.
        /// </summary>
        public DBOpResult Reload(Connection con, Patient patient)
        {
            DBOpResult ret = Validate(EValidationOperation.ReloadRecord, patient);
            if (ret.Result == EDBResult.Success)
            {
                try
                {
                    ReferralActsRecord rec = new ReferralActsRecord();
                    if (rec.Load<ReferralActsRecord>(_referral.ReferralActsId, con))
                    {
                        _referral = rec;
                        POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
                        args.ModifiedObjects = new object[] { this };
                        patient.Progress.Items.OnInfoChanged(args);
                    }
                    else
                    {
                        // A record that no longer loads removes this container from the patient's
                        // progress items and reports failure.
                        patient.Progress.Items.Remove(this);
                        ret.Result = EDBResult.GenericOperationFailure;
                        System.Console.WriteLine("Unable to reload referral acts record #" + _referral.ReferralActsId);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception becomes GenericOperationFailure, with the message kept in
                    // AdditionalInfoText.
                    ret.Result = EDBResult.GenericOperationFailure;
                    ret.AdditionalInfoText = ex.Message;
                    System.Console.WriteLine("Error Refreshing object : " + ex.Message);
                }
            }
            return ret;
        }

        public DBOpResult Validate(EValidationOperation eOperation, Patient patient)
        {
            DBOpResult ret = new DBOpResult(EDBResult.Success);
            
            return ret;
        }

        #endregion

        #region --  Public Members --

        public long UniqueIdentifier
        {
            get
            { // lowest 32 bits are the current item's primary key, upper 32 bits is the set ID
                // Referral items use set 3 in the upper half; ReferralActsId 42 gives 3 *
                // 4294967296 + 42 = 12884901930.
                return (3L << 32) + this.ReferralActsId;

            }
        }

        public string Note
        {
            get { return null; }
        }

        public DateTime Date 
        { 
            get { return _referral.Date; } 
        }

        public string ProviderId
        {
            get { return null; }
        }
  
        public string Referred_Name
        {
            get { return _referral.ReferralName_TLFMS; }
        }

        public int ReferralActsId
        {
            get { return _referral.ReferralActsId; }
        }

        public EProviderReferralType Type
        {
            get { return _referral.Type; }
        }
#endregion

        /// <summary>
        /// With no record held, a new one is created, filled and saved with SaveReferralActsRec;
        /// otherwise the cached record is overwritten and saved with UpdateReferralActsRec. Returns
        /// the save result.
        /// </summary>
        public bool UpdateReferralActRec(int referralId, int patientId, EProviderReferralType providerType, DateTime date, EReferralType referralByType)
        {
            bool ret = false;
            bool bCreated = false; 

            if (_referral == null)
            {
                _referral = new ReferralActsRecord();
                bCreated = true;
            }

            if (_referral != null)
            {
                _referral.ReferralId = referralId;
                _referral.PatientId = patientId;
                _referral.Type = providerType;
                _referral.Date = date;
                _referral.ByType = referralByType;

                if (bCreated)
                {
                    ret = _referral.SaveReferralActsRec();
                }
                else
                {
                    ret = _referral.UpdateReferralActsRec();
                }
            }

            return ret;
        }
    }
}

/*
 * Defines the result and event-argument types shared by the POAssist objects. DBOpResult reports
 * the outcome of validation and database operations, and POAEventArgs carries the reason,
 * specifics and affected objects of a change notification. POAssistCancelEventArgs lets handlers
 * of a pending change veto it through the inherited Cancel flag.
 */
using System.ComponentModel;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.POAssist
{
    #region Structures
    /// <summary>DBOpResult sturcture.</summary>
    public struct DBOpResult
    {
        /// <summary>The Result</summary>
        public EDBResult Result;
        /// <summary>Additional Information</summary>
        public EDBAdditionalInformation AdditionalInformation;
        /// <summary>Additional Information Text</summary>
        public string AdditionalInfoText;
        public int ReturnId;
        /// <summary>
        /// Assigns every field, as a struct constructor must; this gives an empty info text,
        /// NoAdditionaInfo and a ReturnId of 0, whereas default(DBOpResult) would leave the text
        /// null.
        /// </summary>
        public DBOpResult(EDBResult eResult)
        {
            this.Result = eResult;
            this.AdditionalInfoText = string.Empty;
            this.AdditionalInformation = EDBAdditionalInformation.NoAdditionaInfo;
            this.ReturnId=0;
        }


        /// <summary>
        /// True for both Success and SuccessWithInfo, the same pair Employer tests inline after
        /// Validate; any failure result gives false.
        /// </summary>
        public bool OperationSuccessful
        {
            get
            {
                return Result == EDBResult.Success || Result == EDBResult.SuccessWithInfo;
            }
        }
    }
    #endregion Structures

    #region OTHER EVENTS
    #region POA Event args stuff

    /// <summary>Event arguments for the POA</summary>
    public class POAEventArgs
    {
        private EInfoChangedReason _eReason;
        private EPOAEventSpecifics _eAdditionInfo;

        private object[] _modifiedObjects;

        /// <summary>POAEventArgs constructor.</summary>
        public POAEventArgs(EInfoChangedReason eReason)
        {
            // Specifics default to NoAdditionalInfo, and ModifiedObjects stays null until a caller
            // assigns it, so handlers must allow for a null array.
            _eReason = eReason;
            _eAdditionInfo = EPOAEventSpecifics.NoAdditionalInfo;
        }

        /// <summary>POAEventArgs constructor.</summary>
        public POAEventArgs(EInfoChangedReason eReason, EPOAEventSpecifics eSpecifics)
        {
            _eReason = eReason;
            _eAdditionInfo = eSpecifics;
        }
        /// <summary>Get/Set the reason for the event changing.</summary>
        public EInfoChangedReason Reason
        {
            set { _eReason = value; }
            get { return _eReason; }
        }
        /// <summary>Get/Set additional information about the POA event changing.</summary>
        public EPOAEventSpecifics Specifics
        {
            set { _eAdditionInfo = value; }
            get { return _eAdditionInfo; }
        }

        public object[] ModifiedObjects
        {
            set { _modifiedObjects = value; }
            get { return _modifiedObjects; }
        }
    }

    /// <summary>Can be cancelled POA Event arguments class.</summary>
    public class POAssistCancelEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Leaves ChangingObject null and Reason at its default; Cancel starts false, so the change
        /// proceeds unless a handler sets it.
        /// </summary>
        public POAssistCancelEventArgs()
        {
        }

        /// <summary> Construct with reason data.</summary>
        public POAssistCancelEventArgs(object o, EPOAEventSpecifics reason)
        {
            ChangingObject = o;
            Reason = reason;
        }

        public object ChangingObject { get; set;}

        public EPOAEventSpecifics Reason { get; set; }
    }
    #endregion POAssist Event args classes
    #endregion OTHER EVENTS
}

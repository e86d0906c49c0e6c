/*
 * Groups up to four treatment cases of one patient as alternatives to each other, backed by one
 * link record that holds four case-id slots, a recommended-case id and a display color. A set is
 * created from one case, which becomes slot 1 and the recommended case; LinkCase fills empty
 * slots, SetRecomended moves the recommendation, and UnlinkCase empties a slot or deletes the
 * whole record when only two cases remain. Each change is saved through DbAdd, DbUpdate or
 * DbDelete, which keep the owning TreatmentCases list of sets in step and raise change events on
 * it. Methods that change the set suspend events on the owner first and resume them afterwards, so
 * notifications raised in between are cached rather than fired one by one.
 */
using System;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using Rallato.PORep;
using Rallato.PORep.TreatmentPlan;

namespace Rallato.POAssist.Progress.TxCases
{
    public class AlternateCaseSet : IDBAware
    {
        /// <summary>
        /// Matches the four id slots in the link record; LinkCase refuses another case once Cases
        /// reports this many.
        /// </summary>
        public const int MAX_ALLOW_ALTERNATIVES = 4;

        /// <summary>
        /// Saved link record; a slot value of 0 marks an empty slot, and SetRecomended only accepts
        /// an id already held in one of the four slots.
        /// </summary>
        private TxCaseCaseLinkRecord _record;
        /// <summary>
        /// Owning collection, used to resolve case ids into TxCase objects, to register or drop
        /// this set, and to raise and suspend change events.
        /// </summary>
        private TreatmentCases _treatmentsPointer;

        /// <summary>
        /// Wraps a link record already loaded from the database, as AlternateCaseSetArray does;
        /// nothing is written here.
        /// </summary>
        internal AlternateCaseSet(TreatmentCases cases, TxCaseCaseLinkRecord record)
        {
            _record = record;
            _treatmentsPointer = cases; 
        }

        /// <summary>
        /// Starts from a blank record for CreateNewAlternateCaseSet, which fills and inserts it.
        /// </summary>
        private AlternateCaseSet(TreatmentCases cases)
        {
            _treatmentsPointer = cases;
            _record = new TxCaseCaseLinkRecord();
        }

        public int CaseLinkId { get { return _record.CaseLinkId; } }

        /// <summary>
        /// The color is kept in the record as a packed ARGB int; for example green (0, 153, 0) with
        /// full alpha is stored as -16738048 and reads back as the same ARGB value. Setting it
        /// changes only the record in memory until DbAdd or DbUpdate writes it.
        /// </summary>
        public System.Drawing.Color Color
        {
            get { return System.Drawing.Color.FromArgb(_record.Color); }
            set { _record.Color = value.ToArgb(); }
        }

        /// <summary>
        /// Resolves slots 1 to 4 in order through FindCaseById and skips any id that resolves to no
        /// case, so the array holds 0 to 4 entries. FindCaseById searches the owner's filtered case
        /// list, so a linked case excluded by the current case filter is left out here.
        /// </summary>
        public TxCase[] Cases
        {
            get
            {
                TxCaseArray caseList = new TxCaseArray();
                TxCase curCase;
                if ((curCase = _treatmentsPointer.FindCaseById(_record.TxCaseId1)) != null)
                    caseList.Add(curCase);
                if ((curCase = _treatmentsPointer.FindCaseById(_record.TxCaseId2)) != null)
                    caseList.Add(curCase);
                if ((curCase = _treatmentsPointer.FindCaseById(_record.TxCaseId3)) != null)
                    caseList.Add(curCase);
                if ((curCase = _treatmentsPointer.FindCaseById(_record.TxCaseId4)) != null)
                    caseList.Add(curCase);
                return caseList.ToArray();
            }
        }

        /// <summary>
        /// Resolved through the same filtered lookup, so it is null when no visible case matches
        /// RecommendedId.
        /// </summary>
        public TxCase RecomendedCase { get { return _treatmentsPointer.FindCaseById(_record.RecommendedId); } }

        /// <summary>
        /// If imTheGuy is already recommended, nothing changes and Success is returned. If it is in
        /// none of the four slots, the call fails with an explanatory message. After a successful
        /// update the new case's procedures are charted as recommended treatment and the previous
        /// recommended case's as alternative.
        /// </summary>
        public DBOpResult SetRecomended(TxCase imTheGuy)
        {
            DBOpResult result = new DBOpResult(EDBResult.Success);
            // Captured before the record changes, because RecomendedCase reads the new id
            // afterwards.
            TxCase oldReccomended = RecomendedCase;
            // Events stay suspended for the whole change, so the record update and both
            // chart-status updates reach listeners as cached notifications. ResumeEvents sits
            // after the catch, so it runs on every path, including caught exceptions.
            _treatmentsPointer.SuspendEvents();
            try
            {
                if (_record.RecommendedId != imTheGuy.CaseId)
                {
                    if (imTheGuy.CaseId == _record.TxCaseId1  ||
                        imTheGuy.CaseId == _record.TxCaseId2  ||
                        imTheGuy.CaseId == _record.TxCaseId3  ||
                        imTheGuy.CaseId == _record.TxCaseId4)
                    {
                        _record.RecommendedId = imTheGuy.CaseId;
                        result = DbUpdate();
                        // Only an exact Success goes on to the chart updates; any other DbUpdate
                        // result is reported below as a generic failure.
                        if (result.Result == EDBResult.Success)
                        {
                            //update the chartstatus for the newly recomended Tx case
                            // and turn off the chart status for the recomended case
                            imTheGuy.UpdateChartStatusForTxProcedures(PORep.EChartStatus.RecomendedTreatment);
                            // When the set had no resolvable recommended case, there is nothing to
                            // demote.
                            if (oldReccomended != null)
                                oldReccomended.UpdateChartStatusForTxProcedures(PORep.EChartStatus.Alternative);
                            // DbUpdate already raised a modification event for the record; this
                            // second one follows the chart-status changes.
                            POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
                            e.ModifiedObjects = new object[] { this };
                            _treatmentsPointer.OnInfoChanged(e);
                        }
                        else
                        {
                            result.Result = EDBResult.GenericOperationFailure;
                            result.AdditionalInfoText = "Data record update failed";
                        }
                    }
                    else
                    {
                        result.Result = EDBResult.GenericOperationFailure;
                        result.AdditionalInfoText = "A case must be assigned as an alternate before it may be set as recommended";
                    }
                }
            }
            catch (Exception ex)
            {
                result.Result = EDBResult.GenericOperationFailure;
                result.AdditionalInfoText = ex.Message;
            }
            _treatmentsPointer.ResumeEvents();
            return result;
        }

        /// <summary>
        /// Compares raw slot ids, so unlike Cases it also matches a case that the current case
        /// filter hides.
        /// </summary>
        public bool Contains(TxCase txcase)
        {
            bool result = false;
            if (_record.TxCaseId1 == txcase.CaseId)
                result = true;
            else if (_record.TxCaseId2 == txcase.CaseId)
                result = true;
            else if (_record.TxCaseId3 == txcase.CaseId)
                result = true;
            else if (_record.TxCaseId4 == txcase.CaseId)
                result = true;
            return result;
        }

        /// <summary>
        /// Creates and inserts a set that holds only txcase, which is also its recommended case.
        /// Returns null if validation or insertion fails, so callers must check the result before
        /// using it.
        /// </summary>
        public static AlternateCaseSet CreateNewAlternateCaseSet(TxCase txcase, TreatmentCases treatments)
        {
            AlternateCaseSet result = new AlternateCaseSet(treatments);
            if (result.PopulateAndPersist(txcase).Result != EDBResult.Success)
                result = null;
            return result;
        }

        /// <summary>
        /// Taking the color first makes the owner build its list of sets, which DbAdd then appends
        /// this set to. Because the list is built before the record is inserted, the new set is not
        /// also loaded from the database.
        /// </summary>
        private DBOpResult PopulateAndPersist(TxCase txcase)
        {
            Color = _treatmentsPointer.NextAvailableLinkColor;
            _record.TxCaseId1 = txcase.CaseId;
            _record.RecommendedId = txcase.CaseId;
            return DbAdd();
        }

        /// <summary>
        /// A case already in this set returns Success with no change. Four resolved cases give
        /// NoAdditionalRecordsMayBeAdded, and a case belonging to another set gives
        /// NotInValidStateForAddition. After a successful update the case goes back to Created
        /// status with a note, and its procedures are charted as alternatives.
        /// </summary>
        public DBOpResult LinkCase(TxCase linkMe)
        {
            DBOpResult result = new DBOpResult(EDBResult.Success);
            if (linkMe.AlternateCaseSet == this)
                return result;

            _treatmentsPointer.SuspendEvents();//this in turn suspends the events in the patients items collection
            try
            {
                // The count uses resolved cases, while the slot search below uses raw ids; if all
                // four slots hold ids but fewer resolve, the final else reports
                // NotInValidStateForAddition.
                if (Cases.Length >= MAX_ALLOW_ALTERNATIVES)
                    result.Result = EDBResult.NoAdditionalRecordsMayBeAdded;
                else if (linkMe.AlternateCaseSet != null)
                    result.Result = EDBResult.NotInValidStateForAddition;
                else
                {
                    // Slots are filled in order 1 to 4, so a slot emptied by UnlinkCase is reused
                    // first. Example: slots (12, 0, 31, 0) take the new id in slot 2.
                    if (_record.TxCaseId1 == 0)
                    {
                        _record.TxCaseId1 = linkMe.CaseId;
                        result = DbUpdate();
                    }
                    else if (_record.TxCaseId2 == 0)
                    {
                        _record.TxCaseId2 = linkMe.CaseId;
                        result = DbUpdate();
                    }
                    else if (_record.TxCaseId3 == 0)
                    {
                        _record.TxCaseId3 = linkMe.CaseId;
                        result = DbUpdate();
                    }
                    else if (_record.TxCaseId4 == 0)
                    {
                        _record.TxCaseId4 = linkMe.CaseId;
                        result = DbUpdate();
                    }
                    else
                        result.Result = EDBResult.NotInValidStateForAddition;

                    // SuccessWithInfo also counts here; DbUpdate returns it when the record had no
                    // pending changes.
                    if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
                    {
                        linkMe.ChangeCaseStatus(PORep.ECaseStatus.Created, "Case was set back to \"Created\" Status when linked with alternate Cases",
                            DateTime.Now);
                        linkMe.UpdateChartStatusForTxProcedures(PORep.EChartStatus.Alternative);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error adding a case to an alternate case set. " + ex.Message);
                result.Result = EDBResult.GenericOperationFailure;
            }
            _treatmentsPointer.ResumeEvents();//this in turn resumes the events in the patients items collection
            return result;
        }

        /// <summary>
        /// The result starts as a failure, so a case that does not belong to this set returns
        /// GenericOperationFailure and nothing changes.
        /// </summary>
        public DBOpResult UnlinkCase(TxCase removeMe)
        {
            DBOpResult result = new DBOpResult(EDBResult.GenericOperationFailure);
            _treatmentsPointer.SuspendEvents(); //this in turn suspends the events in the patients items collection
            try
            {
                if (removeMe.AlternateCaseSet == this)
                {
                    // The resolved cases and the recommended case are captured before the record
                    // changes.
                    TxCase[] oldCases = Cases;
                    TxCase oldRecomendedCase = RecomendedCase;
                    // With two cases, removing one would leave a single case, so the whole link
                    // record is deleted instead. Each case other than the previous recommended one
                    // is then charted as recommended treatment. Example: cases 12 (recommended)
                    // and 31; unlinking either one deletes the record and charts 31 as
                    // recommended.
                    if (oldCases.Length == 2)
                    {
                        result = DbDelete();
                        if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
                        {
                            foreach (TxCase curCase in oldCases)
                            {
                                if (curCase != oldRecomendedCase)
                                    curCase.UpdateChartStatusForTxProcedures(PORep.EChartStatus.RecomendedTreatment);
                            }
                        }
                    }
                    else
                    {
                        // Removing the recommended case first hands the recommendation to the
                        // first other resolved case, so RecommendedId does not point at the slot
                        // about to be emptied. SetRecomended also charts removeMe as alternative,
                        // which the step after the update below overrides.
                        if (oldRecomendedCase == removeMe)
                        {
                            foreach (TxCase curCase in Cases)
                            {
                                if (curCase != removeMe)
                                {
                                    SetRecomended(curCase);
                                    break;
                                }
                            }
                        }

                        // Only the first slot holding the id is cleared; a 0 there makes the slot
                        // free for LinkCase.
                        if (_record.TxCaseId1 == removeMe.CaseId)
                            _record.TxCaseId1 = 0;
                        else if (_record.TxCaseId2 == removeMe.CaseId)
                            _record.TxCaseId2 = 0;
                        else if (_record.TxCaseId3 == removeMe.CaseId)
                            _record.TxCaseId3 = 0;
                        else if (_record.TxCaseId4 == removeMe.CaseId)
                            _record.TxCaseId4 = 0;
                        result = DbUpdate();
                        // Once out of the set, the removed case's procedures are charted as
                        // recommended treatment again.
                        if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
                            removeMe.UpdateChartStatusForTxProcedures(PORep.EChartStatus.RecomendedTreatment);
                    }
                }
            }
            catch (Exception ex)
            {
                // A message already placed in the result is kept; otherwise the exception text is
                // used.
                result.Result = EDBResult.GenericOperationFailure;
                if (result.AdditionalInfoText == null)
                    result.AdditionalInfoText = ex.Message;
                Console.WriteLine("Error unlinking case: " + ex.Message);
            }
            _treatmentsPointer.ResumeEvents(); //this in turn resumes the events in the patients items collection
            return result;
        }

        #region IDBAware Members

        /// <summary>
        /// The parameterless overloads pass a null connection through to the record call.
        /// </summary>
        public DBOpResult DbAdd() { return DbAdd(null); }
        /// <summary>
        /// Validates, inserts the record, then registers this set with the owner and raises
        /// NewItemsAdded. If insertion fails or throws, the owner's list is untouched and
        /// GenericOperationFailure is returned.
        /// </summary>
        public DBOpResult DbAdd(Connection con)
        {

            DBOpResult result = Validate(EValidationOperation.AddRecord);
            try
            {
                if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
                {
                    if (_record.Insert(con))
                    {
                        _treatmentsPointer.AddAlternateCaseSet(this);
                        POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.NewItemsAdded);
                        e.ModifiedObjects = new object[] { this };
                        _treatmentsPointer.OnInfoChanged(e);
                    }
                    else
                    {
                        Console.WriteLine("Error adding alternate case set");
                        result.Result = EDBResult.GenericOperationFailure;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error adding alternate case set :" + ex.Message);
                result.Result = EDBResult.GenericOperationFailure;
            }
            return result;
        }
        
        public DBOpResult DbUpdate() { return DbUpdate(null); }
        /// <summary>
        /// A record with no pending changes is not written: the result becomes SuccessWithInfo with
        /// NotDirty, and no event is raised. Otherwise a successful update raises
        /// ExistingItemModified on the owner.
        /// </summary>
        public DBOpResult DbUpdate(Connection con)
        {
            DBOpResult result = Validate(EValidationOperation.UpdateRecord);
            try
            {
                if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
                {
                    if (_record.Dirty==false)
                    {
                        result.Result = EDBResult.SuccessWithInfo;
                        result.AdditionalInformation = EDBAdditionalInformation.NotDirty;
                    }
                    else if (_record.Update(con))
                    {
                        POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
                        e.ModifiedObjects = new object[] { this };
                        _treatmentsPointer.OnInfoChanged(e);
                    }
                    else
                    {
                        Console.WriteLine("Error updating alternate case set.");
                        result.Result = EDBResult.GenericOperationFailure;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error updating alternate case set :" + ex.Message);
                result.Result = EDBResult.GenericOperationFailure;
            }
            return result;
        }

        public DBOpResult DbDelete() { return DbDelete(null); }
        /// <summary>
        /// After a successful delete, the set is dropped from the owner's list and
        /// ExistingItemRemoved is raised. A failed delete leaves the list as it was.
        /// </summary>
        public DBOpResult DbDelete(Connection con)
        {
            DBOpResult result = Validate(EValidationOperation.DeleteRecord);
            try
            {
                if (result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
                {
                    if (_record.Delete(con))
                    {
                        _treatmentsPointer.RemoveAlternateCaseSet(this);
                        POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemRemoved);
                        e.ModifiedObjects = new object[] { this };
                        _treatmentsPointer.OnInfoChanged(e);
                    }
                    else
                    {
                        Console.WriteLine("Error deleting alternate case set .");
                        result.Result = EDBResult.GenericOperationFailure;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error adding deleting case set :" + ex.Message);
                result.Result = EDBResult.GenericOperationFailure;
            }
            return result;
        }

        /// <summary>
        /// Reads the link record again from the database.
        /// </summary>
        public DBOpResult Reload()
        {
            // The record is reloaded only when validation returns exactly Success; a failed load
            // turns the result into GenericOperationFailure.
            DBOpResult result = Validate(EValidationOperation.ReloadRecord);
            if (result.Result == EDBResult.Success && !_record.Load<TxCaseCaseLinkRecord>(_record.CaseLinkId))
                result.Result = EDBResult.GenericOperationFailure;
            return result;
        }

        /// <summary>
        /// The same check applies to every operation: an invalid patient gives ValidationFailed
        /// with InvalidPatient, and DbAdd, DbUpdate and DbDelete then skip the write.
        /// </summary>
        public DBOpResult Validate(EValidationOperation eOperation)
        {
            DBOpResult result = new DBOpResult(EDBResult.Success);
            if (_treatmentsPointer.Progress.Patient.IsValid == false)
            {
                result.Result = EDBResult.ValidationFailed;
                result.AdditionalInformation = EDBAdditionalInformation.InvalidPatient;
                result.AdditionalInfoText = "Patient is not valid";
                return result;
            }
            return result;
        }

        #endregion
    }
}

/*
 * Keeps a patient's primary or permanent state for each tooth as a list of dated records: the last
 * record is the current one, and older records answer questions about a past date. A change first
 * raises InfoChanging so a listener can cancel it. It then either updates today's record, matched
 * against the server's date, or copies the latest record into a new one dated now and inserts it.
 * Then it raises InfoChanged with ToothChangeInfo items. The records load in the constructor for a
 * valid patient, or lazily on the first read after Clear has set them to null.
 */
using System;
using System.Collections.Generic;
using Rallato.Common.Mouth;
using Rallato.Persist;
using Rallato.Persist.Core;
using Rallato.PORep.Progress;
using Rallato.PORep;
using EToothPosition = Rallato.Common.Mouth.EToothPosition;

namespace Rallato.POAssist.Progress
{
    public class Dentition : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging
    {
        /// <summary>
        /// The loops step with ++ from UR1 to LR32, so they visit every enum value in that range,
        /// one per tooth place.
        /// </summary>
        private const EToothPosition FirstToothPosition = EToothPosition.UR1;
        private const EToothPosition LastToothPosition = EToothPosition.LR32;

        /// <summary>
        /// Sorted list of this patient's records. After Load it always holds at least one record,
        /// and inserted records are appended at the end.
        /// </summary>
        private EntityCollection<DentitionRecord> _dentitionRecords;
        private Patient _linkedPatient;

        /// <summary>
        /// For a patient that is not valid, nothing loads here, so the list stays null until
        /// GetCurrentDentitionRecord or GetDentitionRecordForDate calls Load.
        /// </summary>
        public Dentition(Patient linkedPatient)
        {
            _linkedPatient = linkedPatient;
            if (linkedPatient.IsValid)
            {
                Load(linkedPatient.PatientId);
            }
        }

        /// <summary>
        /// Applies one request to every tooth in a single record and persists that record once, so
        /// a whole-mouth change produces one row and one InfoChanged event.
        /// </summary>
        public bool SetDentitionForAllTeeth(EDentitionChangeRequest eRequest)
        {
            DateTime dtTheServerDate;
            // The record is fetched before the cancel check, so a read can trigger Load even if a
            // listener then cancels.
            DentitionRecord rec = GetCurrentDentitionRecord();
            bool bUpdateSuccessfull = true;
            List<ToothChangeInfo> changes = new List<ToothChangeInfo>();

            POAssistCancelEventArgs ebe = new POAssistCancelEventArgs();
            this.OnInfoChanging(ebe);

            if (!ebe.Cancel)
            {
                bool bPersistRecord = false;
                // The server's clock, not the local one, decides which day is today. For example,
                // a record saved yesterday at 09:00 differs from today's short date, so a copy is
                // made and inserted; a record saved earlier today is updated in place.
                dtTheServerDate = Connection.GetTheServerTime();
                // See if we are dealing with the current date record
                if (rec.ChangeDate.Date.ToShortDateString() != dtTheServerDate.ToShortDateString())
                {
                    // create a new dentition record for the current date
                    rec = SetupNewRecordForCurrentDate(rec);
                    bPersistRecord = true;
                }

                // This will return true if the tooth has been modified
                for (EToothPosition tp = FirstToothPosition; tp <= LastToothPosition; tp++)
                {
                    // Only teeth reported as modified go into the event payload, each with its
                    // state read back from rec after the change.
                    if (SetDentitionForSpecificTooth(tp, eRequest, rec))
                        changes.Add(new ToothChangeInfo(tp, rec.GetDentitionState(tp)));
                }

                if (bPersistRecord)
                {
                    // The new record joins the in-memory list only if the insert succeeds. After a
                    // failed insert the list still ends with the old record, so later reads see
                    // the state from before the change.
                    bUpdateSuccessfull = rec.Insert();
                    if (bUpdateSuccessfull)
                    {
                        _dentitionRecords.Add(rec);
                    }
                }
                else
                {
                    bUpdateSuccessfull = rec.Update();
                }

                // No event is raised when nothing changed or when saving failed, even though the
                // teeth in rec were modified in memory.
                if (changes.Count > 0)
                {
                    if (bUpdateSuccessfull)
                    {
                        POAEventArgs ev = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.PrimPermChange);
                        ToothChangeInfo[] arr = changes.ToArray();
                        changes.CopyTo(arr);
                        ev.ModifiedObjects = arr;
                        OnInfoChanged(ev);
                    }
                }
            }
            // Returns true when a listener cancelled, because nothing was attempted and so nothing
            // failed.
            return bUpdateSuccessfull;

        }

        /// <summary>
        /// Convenience overload: it raises both events and discards the single change detail.
        /// </summary>
        public bool SetDentition(EToothPosition toothPosition, EDentitionChangeRequest eRequest)
        {
            ToothChangeInfo FireAndForgetCrap;

            return SetDentition(toothPosition, eRequest, out FireAndForgetCrap, true);
        }
        // If this is a new day save a copy of the current record with a new date.
        // Don't update existing records for the current day.
        public bool SetDentition(EToothPosition toothPosition, EDentitionChangeRequest eRequest, out ToothChangeInfo ChangeInfo, bool bFireEvent)
        {

            // Same-day records are updated and a new day inserts a copy, as in
            // SetDentitionForAllTeeth, but for one tooth only, with optional events.
            DentitionRecord rec = GetCurrentDentitionRecord();
            bool bUpdateSuccessfull = true;
            bool bToothChanged;
            ChangeInfo = null;

            POAssistCancelEventArgs ebe = new POAssistCancelEventArgs(this, EPOAEventSpecifics.PrimPermChange);
            // With bFireEvent false no InfoChanging is raised, so nothing can cancel the change,
            // and ChangeInfo is still filled in below.
            if (bFireEvent)
            {
                this.OnInfoChanging(ebe);
                // A cancelled change returns true and leaves ChangeInfo null.
                if (ebe.Cancel)
                    return bUpdateSuccessfull;
            }

            if (rec.ChangeDate.Date.ToShortDateString() == Connection.GetTheServerTime().ToShortDateString())
            {
                // this must be the current date record, update it
                bToothChanged = SetDentitionForSpecificTooth(toothPosition, eRequest, rec);
                bUpdateSuccessfull = rec.Update();
            }
            else
            {
                // create a new dentition record for the current date
                // bug transfer from old system - Always add a new record for the current date
                rec = SetupNewRecordForCurrentDate(rec);
                bToothChanged = SetDentitionForSpecificTooth(toothPosition, eRequest, rec);
                // Insert persists the copy that already holds the changed tooth. The copy becomes
                // the current record only after it is added to the list.
                bUpdateSuccessfull = rec.Insert();
                if (bUpdateSuccessfull)
                {
                    _dentitionRecords.Add(rec);
                }
            }

            if (bToothChanged)
            {
                if (bUpdateSuccessfull)
                {
                    if (!ebe.Cancel)
                    {
                        // this function may have been called to force a refresh so only report changed
                        // teeth if there were some
                        POAEventArgs ev = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                                  EPOAEventSpecifics.PrimPermChange);
                        // The state reported is read from the current record, which is rec in both
                        // branches once a new record has been added. Any state other than
                        // Permanent is reported as Primary.
                        ev.ModifiedObjects = new object[] {
                        new ToothChangeInfo(toothPosition, GetDentitionState(toothPosition)  == EDentitionState.Permanent ?
                        EDentitionState.Permanent : EDentitionState.Primary)};
                        ChangeInfo = ev.ModifiedObjects[0] as ToothChangeInfo;
                        if (bFireEvent)
                        {
                            OnInfoChanged(ev);
                        }
                    }
                }
            }
            return bUpdateSuccessfull;
        }

        /// <summary>
        /// Builds an unsaved standard record for the linked patient, copies every tooth's state
        /// from rec, and dates it with the server time. The caller must Insert it and add it to the
        /// list.
        /// </summary>
        private DentitionRecord SetupNewRecordForCurrentDate(DentitionRecord rec)
        {
            DentitionRecord recNew;
            recNew = DentitionRecord.GetStdDentitionRecord(_linkedPatient.PatientId);
            // copy the existing dentition values to the new record
            for (EToothPosition tp = FirstToothPosition; tp <= LastToothPosition; tp++)
            {
                recNew.SetDentitionState(tp, rec.GetDentitionState(tp));
            }

            recNew.ChangeDate = Connection.GetTheServerTime();
            return recNew;
        }

        // Does the actual dentition change.  Return true if changes to the record occured
        private bool SetDentitionForSpecificTooth(EToothPosition toothPosition, EDentitionChangeRequest eRequest, DentitionRecord rec)
        {
            // A place with no primary tooth (1-3, 14-19, 30-32) holds its permanent tooth whatever the request.
            if (MouthEnumExtensionHelper.RallatoToothNumber(toothPosition, EDentitionState.Primary) == (ERallatoToothNumber)toothPosition)
                eRequest = EDentitionChangeRequest.SetToPermanent;
            // Toggle reads the state from the current record in the list rather than from rec. rec
            // is either that record or a fresh copy of it, so both hold the same state before the
            // change.
            switch (eRequest)
            {
                case EDentitionChangeRequest.Toggle:
                    if (GetDentitionState(toothPosition) == EDentitionState.Primary)
                    {
                        rec.SetDentitionState(toothPosition, EDentitionState.Permanent);
                    }
                    else
                    {
                        rec.SetDentitionState(toothPosition, EDentitionState.Primary);
                    }
                    break;
                case EDentitionChangeRequest.SetToPrimary:
                    rec.SetDentitionState(toothPosition, EDentitionState.Primary);
                    break;
                case EDentitionChangeRequest.SetToPermanent:
                    rec.SetDentitionState(toothPosition, EDentitionState.Permanent);
                    break;
                default:
                    // An unknown request leaves rec untouched, so the return value only reflects
                    // whatever dirty state rec already had.
                    Console.WriteLine("Unsupported dentition request ignored");
                    break;

            }
            // The record's Dirty flag is what decides whether the callers count the tooth as
            // changed and include it in events.
            return rec.Dirty;
        }

        /// <summary>
        /// Historical lookup: finds the record in force on asOfDate, then reads the tooth from it.
        /// </summary>
        public EDentitionState GetDentitionState(EToothPosition toothPosition, DateTime asOfDate)
        {
            return GetDentitionRecordForDate(asOfDate).GetDentitionState(toothPosition);
        }

        public EDentitionState GetDentitionState(EToothPosition toothPosition)
        {
            return GetCurrentDentitionRecord().GetDentitionState(toothPosition);
        }

        // The chart engines give tooth places as numbers 1-32.
        public EDentitionState GetDentitionState(short toothPosition, DateTime asOfDate)
        {
            return GetDentitionState((EToothPosition)toothPosition, asOfDate);
        }

        /// <summary>
        /// Casts the chart's 1-32 number straight to EToothPosition, then sets the state with both
        /// events fired.
        /// </summary>
        public bool SetDentition(short toothPosition, EDentitionChangeRequest eRequest)
        {
            return SetDentition((EToothPosition)toothPosition, eRequest);
        }

        /// <summary>
        /// Returns on the first primary tooth found in the current record. A mouth where every
        /// place is permanent yields false.
        /// </summary>
        public bool HasPrimaryTeeth()
        {
            DentitionRecord rec = GetCurrentDentitionRecord();
            for (EToothPosition tp = FirstToothPosition; tp <= LastToothPosition; tp++)
            {
                if (rec.GetDentitionState(tp) == EDentitionState.Primary)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Load always leaves at least one record, so Count - 1 is a valid index once the list
        /// exists.
        /// </summary>
        private DentitionRecord GetCurrentDentitionRecord()
        {
            if (null == _dentitionRecords)
            {
                Load(_linkedPatient.PatientId);
            }
            return _dentitionRecords[_dentitionRecords.Count - 1];
        }

        private DentitionRecord GetDentitionRecordForDate(DateTime asofDate)
        {
            // asofDate and the stored ChangeDates are compared by date only, so a record saved
            // later on that same day is matched.
            asofDate = asofDate.Date;

            if (null == _dentitionRecords)
            {
                Load(_linkedPatient.PatientId);
            }

            // The list is sorted on every call because records added by SetDentition are appended
            // without a re-sort.
            _dentitionRecords.Sort();

            int i = _dentitionRecords.Count;
            // Scans backward for the latest record dated on or before asofDate. With records on
            // days 5 and 10, asking for day 7 returns the day-5 record.
            while (i-- > 0)
            {
                if (_dentitionRecords[i].ChangeDate.Date <= asofDate)
                    break;
            }
            // When every record is later than asofDate, the loop leaves i at -1, and the earliest
            // record is used instead. Asking for day 3 in the example above returns the day-5
            // record.
            if (-1 == i)
                i = 0;

            return _dentitionRecords[i];
        }

        /// <summary>
        /// Writes the state as of asofDate into each slot of the caller's collection. Slot (int)tp
        /// - 1 is slot 0 for UR1 when UR1 has the value 1, as the 1-32 casts above assume.
        /// </summary>
        internal void SetDentitionForToothCollection(ref Mouth.ToothCollection setme, DateTime asofDate)
        {
            DentitionRecord rec = GetDentitionRecordForDate(asofDate);
            for (EToothPosition tp = FirstToothPosition; tp <= LastToothPosition; tp++)
            {
                setme[(int)tp - 1].SetDentitionState(rec.GetDentitionState(tp));
            }
        }

        private void Load(int patientId)
        {
            // Replaces any list already held, so Refresh discards unsaved in-memory records.
            _dentitionRecords = DentitionRecord.LoadAllForPatient(patientId);
            if (_dentitionRecords.Count == 0)
            {
                // The standard record is not saved: dated before any change, so the first change
                // inserts a record of its own instead of updating a row that is not there.
                DentitionRecord std = DentitionRecord.GetStdDentitionRecord(_linkedPatient.PatientId);
                std.ChangeDate = DateTime.MinValue;
                _dentitionRecords.Add(std);
                return;
            }
            // Sorting here lets GetCurrentDentitionRecord take the last element as the latest
            // record.
            _dentitionRecords.Sort();
        }


        #region InfoChanged events
        public event InfoChanged InfoChangedEvent;
        /// <summary>
        /// Raises InfoChanged only when at least one handler is attached.
        /// </summary>
        public void OnInfoChanged(POAEventArgs e)
        {
            if (InfoChangedEvent != null)
                InfoChangedEvent(this, e);
        }
        #endregion

        #region IPOAssist Members

        /// <summary>
        /// Dropping the list makes the next read reload from storage through the lazy check in
        /// GetCurrentDentitionRecord.
        /// </summary>
        public void Clear(bool FireClearEvent)
        {
            _dentitionRecords = null;
            if (FireClearEvent)
                OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));

        }
        /// <summary>
        /// Clears without the ObjectCleared event, then announces NewObjectSelected, so listeners
        /// see one notification.
        /// </summary>
        internal void Select()
        {
            this.Clear(false);
            this.OnInfoChanged(new POAEventArgs(EInfoChangedReason.NewObjectSelected));
        }
        public void Refresh()
        {
            Refresh(null);
        }
        /// <summary>
        /// Reloads the records for the linked patient at once and then raises ObjectRefreshed.
        /// </summary>
        public void Refresh(Connection con)
        {
            Load(_linkedPatient.PatientId);
            OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }
        #endregion

        #region InfoChanging events
        public event CancelablePOAssistEventHandler InfoChangingEvent;

        /// <summary>
        /// Handlers receive the same args object, so a handler that sets Cancel stops the change in
        /// the SetDentition methods.
        /// </summary>
        public void OnInfoChanging(POAssistCancelEventArgs e)
        {
            if (InfoChangingEvent != null)
                InfoChangingEvent(this, e);
        }
        #endregion


    }
    /// <summary>
    /// One entry in POAEventArgs.ModifiedObjects: it pairs a tooth place with the state it ended up
    /// in.
    /// </summary>
    public class ToothChangeInfo
    {
        private EToothPosition _toothNumber;
        private EDentitionState _dentition = EDentitionState.Permanent;

        public ToothChangeInfo(EToothPosition toothPos, EDentitionState edentition)
        {
            ToothPosition = toothPos;
            _dentition = edentition;
        }

        public EToothPosition ToothPosition
        {
            get
            {
                return _toothNumber;
            }
            set
            {
                _toothNumber = value;
            }
        }

        public EDentitionState Dentition
        {
            get
            {
                return _dentition;
            }
            set
            {
                _dentition = value;
            }
        }
    }
}

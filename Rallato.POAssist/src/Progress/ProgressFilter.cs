/*
 * Holds the view criteria for a patient's progress items: a bit mask of item kinds, a date range,
 * allowed providers, selected teeth and a mode for invalidated existing work. FilteredData asks
 * the linked ProgressItems to load by mask, then keeps each item that passes IsValidObject: a
 * provider check first, then a check for procedures, clinical notes or perio exams. Changing a
 * criterion raises FilterModifiedEvent unless SuspendEventFire is set. Change events from the
 * linked items are forwarded as filter modifications. Subclasses refine procedure rules by
 * overriding IsValidProcedure.
 */
using System;
using Rallato.Common.Mouth;
using Rallato.Common.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.Mouth;
using Rallato.PORep;

namespace Rallato.POAssist.Progress {
  public class ProgressFilter {
    /// <summary>
    /// Combined flags of the kinds of item to show; read by IsMaskSet and changed by SetMask and
    /// ClearFilter.
    /// </summary>
    private EProgressFilterMask _eFilter;
    private EToothNumberingSystem _etoothNumSys;

    /// <summary>
    /// MinValue here and MaxValue for _toDate leave the date range unrestricted until set.
    /// </summary>
    private DateTime _fromDate = DateTime.MinValue;
    private ProgressItems _linkedProgressItems;
    private EViewInvalidCondition _eViewInvalidConditions;

    /// <summary>
    /// Null means any provider; the setter stores an empty array as null.
    /// </summary>
    private Provider[] _restrictProviders;
    /// <summary>
    /// Null means any tooth, but an empty array makes every procedure fail
    /// ProcedureInSelectedToothRange.
    /// </summary>
    private ERallatoToothNumber[] _selectedTeeth;

    private MouthFilter _mouthFilter;

    private bool _suspendEvent;

    private DateTime _toDate = DateTime.MaxValue;

    public ProgressFilter(ProgressItems progressItems) {
      _linkedProgressItems = progressItems;
      // The subscription made here is the one Select moves to a new items object.
      _linkedProgressItems.InfoChangedEvent += new InfoChanged(ProgressItems_InfoChangedEvent);
    }

    public DateTime FromDate {
      get {
        return _fromDate;
      }

      set {
        if (_fromDate != value) {
          _fromDate = value;
          OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }
      }
    }

    public DateTime ToDate {
      get {
        return _toDate;
      }

      set {
        if (_toDate != value) {
          _toDate = value;
          OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }
      }
    }

    public EToothNumberingSystem NumberingSystem {
      get {
        return _etoothNumSys;
      }

      set {
        // Raises no event, and no other member of this class reads it.
        _etoothNumSys = value;
      }
    }

    public Boolean ViewTreatementPlan {
      get {
        return IsMaskSet(EProgressFilterMask.TreatmentPlan);
      }

      set {
        SetMask(EProgressFilterMask.TreatmentPlan, value);
      }
    }

    public Boolean ViewCompletedWork {
      get {
        return IsMaskSet(EProgressFilterMask.Completed);
      }

      set {
        SetMask(EProgressFilterMask.Completed, value);
      }
    }

    public Boolean ViewExistingWork {
      get {
        // True only when both flags are set; the setter sets or clears both together. For example,
        // with only Existing set, the getter returns false, and setting true adds ExistingOther.
        return IsMaskSet(EProgressFilterMask.Existing | EProgressFilterMask.ExistingOther);
      }

      set {
        SetMask(EProgressFilterMask.Existing | EProgressFilterMask.ExistingOther, value);
      }
    }

    public Boolean ViewConditions {
      get {
        return IsMaskSet(EProgressFilterMask.Conditions);
      }

      set {
        SetMask(EProgressFilterMask.Conditions, value);
      }
    }

    public Boolean ViewExams {
      get {
        return IsMaskSet(EProgressFilterMask.PerioExams);
      }

      set {
        SetMask(EProgressFilterMask.PerioExams, value);
      }
    }

    public Boolean ViewProgressNotes {
      get {
        return IsMaskSet(EProgressFilterMask.ProgressNotes);
      }

      set {
        SetMask(EProgressFilterMask.ProgressNotes, value);
      }
    }

    public Boolean ViewClinicalNotes {
      get {
        return IsMaskSet(EProgressFilterMask.ClinicalNotes);
      }

      set {
        SetMask(EProgressFilterMask.ClinicalNotes, value);
      }
    }

    public EViewInvalidCondition ViewInvalidCondition {
      get {
        return _eViewInvalidConditions;
      }

      set {
        if (value != _eViewInvalidConditions) {
          _eViewInvalidConditions = value;
          OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }
      }
    }

    public Provider[] ViewProviders {
      get {
        return _restrictProviders;
      }

      set {
        // Reference comparison, so an array changed in place and assigned again raises no event.
        if (_restrictProviders != value) {
          if (value != null && value.Length == 0) {
            _restrictProviders = null;
          } else {
            _restrictProviders = value;
          }

          OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }
      }
    }

    public ERallatoToothNumber[] ViewBySelectedTeeth {
      get {
        return _selectedTeeth;
      }

      set {
        if (_selectedTeeth != value) {
          _selectedTeeth = value;
          OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }
      }
    }

    /// <summary>
    /// Blocks only FilterModifiedEvent; changes made while it is set are not replayed later.
    /// </summary>
    public Boolean SuspendEventFire {
      get {
        return _suspendEvent;
      }

      set {
        _suspendEvent = value;
      }
    }
    public POAssist.Patient Patient {
      get {
        return _linkedProgressItems.PatientProgress.Patient;
      }
    }

    /// <summary>
    /// Suspending events lets ClearFilter and the invalid-condition change happen silently. The
    /// final SetMask, run after events resume, then raises a single change event. Dates, providers
    /// and teeth are untouched, and without setInvalidConditions the invalid-condition mode is kept
    /// too.
    /// </summary>
    private void SetFilterToDefaultChartState(Boolean setInvalidConditions) {
      SuspendEventFire = true;
      ClearFilter();

      if (setInvalidConditions) {
        ViewInvalidCondition = EViewInvalidCondition.ViewWithConditions;
      }

      SuspendEventFire = false;

      SetMask(EProgressFilterMask.AllProcedureBased, true);
    }

    public void SetToDefaultChartingState() {
      SetFilterToDefaultChartState(false);
    }

    public void SetToDefaultChartPNState() {
      SetFilterToDefaultChartState(true);
    }

    public void SetToDefaultPerioState() {
      SuspendEventFire = true;
      ClearFilter();
      // The perio default always hides invalidated existing work, whatever mode was set before.
      ViewInvalidCondition = EViewInvalidCondition.DoNotView;
      SuspendEventFire = false;

      SetMask(
        EProgressFilterMask.Conditions
          | EProgressFilterMask.Completed
          | EProgressFilterMask.Existing
          | EProgressFilterMask.ExistingOther,
        true);
    }

    /// <summary>
    /// Resets only the mask; dates, providers, selected teeth and the invalid-condition mode keep
    /// their values.
    /// </summary>
    public void ClearFilter() {
	  _eFilter = EProgressFilterMask.None;
      OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
    }

    public IProgressItemContainer[] FilteredData {
      get {
        // The widened mask is used only for LoadByFilter. IsValidObject still tests _eFilter, so a
        // Condition-status item loaded this way passes only if Conditions is also set there.
        EProgressFilterMask procBasedMask = _eFilter;

        if (_eViewInvalidConditions == EViewInvalidCondition.ViewWithExistingWork) {
          if (IsMaskSet(EProgressFilterMask.Existing)
            || IsMaskSet(EProgressFilterMask.ExistingOther)) {
            procBasedMask |= EProgressFilterMask.Conditions;
          }
        }

        // Recomputed on every get, so each read reloads and refilters and returns a new array.
        ProgressItemContainerArray preSelectItems = _linkedProgressItems.LoadByFilter(procBasedMask);
        ProgressItemContainerArray FilteredItems = new ProgressItemContainerArray();

        foreach (IProgressItemContainer item in preSelectItems) {
          if (IsValidObject(item)) {
            FilteredItems.Add(item);
          }
        }

        return FilteredItems.ToArray();
      }
    }

    public MouthFilter MouthFilter {
      get {
        if (_mouthFilter == null) {
          _mouthFilter = new MouthFilter(this);
        }

        return _mouthFilter;
      }
    }

    public void OnFilterModified(POAEventArgs e) {
      // Fires only with at least one subscriber and while events are not suspended.
      if (FilterModifiedEvent != null && _suspendEvent == false) {
        FilterModifiedEvent(this, e);
      }
    }

    /// <summary>
    /// Moves to another progress items object, moving the handler from the earlier one to the
    /// new one.
    /// </summary>
    public void Select(ProgressItems progressItems)
    {
      // Removing a newly built delegate works because delegates compare equal by target and
      // method.
      if (_linkedProgressItems != null) {
        _linkedProgressItems.InfoChangedEvent -= new InfoChanged(ProgressItems_InfoChangedEvent);
      }
      _linkedProgressItems = progressItems;
      if (_linkedProgressItems != null) {
        _linkedProgressItems.InfoChangedEvent += new InfoChanged(ProgressItems_InfoChangedEvent);
      }
      // Raised even when the same object or null is passed; after null, Patient and Dentition
      // cannot be read.
      OnFilterModified(new POAEventArgs(EInfoChangedReason.NewObjectSelected));
    }

    public Dentition Dentition {
      get {
        return _linkedProgressItems.PatientProgress.Dentition;
      }
    }

    private Boolean IsMaskSet(EProgressFilterMask emask) {
      // Every bit of emask must be set, so a combined mask counts as set only when all its flags
      // are.
      if ((_eFilter & emask) == emask) {
        return true;
      }

      return false;
    }

    private void SetMask(EProgressFilterMask emask, Boolean turnItOn) {
      // No change and no event when the flags are already in the requested state.
      if (IsMaskSet(emask) != turnItOn) {
        if (turnItOn) {
          _eFilter |= emask;
          OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        } else {
          _eFilter &= ~emask;
          OnFilterModified(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
        }
      }
    }

    public Boolean IsValidObject(IProgressItemContainer item) {
      Boolean isValid = false;

      // Provider filtering applies to every item kind; items that are none of the three kinds
      // below stay invalid. Notes and exams are checked only against their mask and date, never
      // the selected teeth.
      if (IsValidProviderObject(item)) {
        if (item is ProcedureContainer) {
          isValid = IsValidProcedure((ProcedureContainer)item);
        } else if (item is ClinicalNoteContainer) {
          if ((IsMaskSet(EProgressFilterMask.ClinicalNotes))
            && DateIsInRange(((ClinicalNoteContainer)item).Date)) {
            isValid = true;
          }
        }
        else if (item is PerioExamContainer)
        {
          if ((IsMaskSet(EProgressFilterMask.PerioExams))
            && DateIsInRange(((PerioExamContainer)item).Date))
          {
            isValid = true;
          }
        }
      }
        
        
        return isValid;
    }

    protected Boolean DateIsInRange(DateTime dt) {
      // Compares date parts only, with both ends inclusive. For example, a ToDate of 10 March
      // 09:00 still admits an item at 10 March 23:59.
      if (dt.Date >= _fromDate.Date && dt.Date <= _toDate.Date) {
        return true;
      }

      return false;
    }

    private Boolean IsValidProviderObject(IProgressItemContainer item) {
      if (_restrictProviders == null) {
        return true;
      }

      foreach (Provider providers in _restrictProviders) {
        if (item.ProviderId == providers.ProviderId) {
          return true;
        }
      }

      return false;
    }

    protected virtual Boolean IsValidProcedure(ProcedureContainer item) {
      Boolean isValid = false;

      // Date and tooth range must pass before any status rule; statuses not listed in the switch
      // remain invalid.
      if (DateIsInRange(item.Date) && ProcedureInSelectedToothRange(item)) {
        EChartStatus eStatus = item.ChartStatus;

        switch (eStatus) {
          case EChartStatus.PreviouslyPlanned: {
              if (IsMaskSet(ProgressItems.ConvertToFilterMask(eStatus))) {
                // An invalidated PreviouslyPlanned procedure is hidden even when its mask is set.
                if (item.IsInvalidated == false) {
                  isValid = true;
                } else {
                  isValid = false;
                }
              }

              break;
            }

          case EChartStatus.TreatmentPlan:
          case EChartStatus.NoPriorAuth:
          case EChartStatus.AwaitingPriorAuth:
          case EChartStatus.Planned:
          case EChartStatus.Cancelled:
          case EChartStatus.NotAccepted:
          case EChartStatus.ExistingOther:
          // The stored statuses of completed work, conditions, pre-authorizations and the other
          // treatment-plan states follow their masks the same way.
          case EChartStatus.Completed:
          case EChartStatus.Condition:
          case EChartStatus.PreAuth:
          case EChartStatus.TxPresented:
          case EChartStatus.TxCompleted:
            {
              if (IsMaskSet(ProgressItems.ConvertToFilterMask(eStatus))) {
                isValid = true;
              }

              break;
            }

          case EChartStatus.ExistingCurrent: {
              if (item.IsInvalidated) {
                // Invalidated ExistingCurrent procedures follow the invalid-condition mode instead
                // of their own mask, and DoNotView hides them whatever masks are set.
                switch (_eViewInvalidConditions) {
                  case EViewInvalidCondition.DoNotView: {
                      break;
                    }

                  case EViewInvalidCondition.ViewWithConditions: {
                      isValid = IsMaskSet(EProgressFilterMask.Conditions);

                      break;
                    }

                  case EViewInvalidCondition.ViewWithExistingWork: {
                      isValid = IsMaskSet(EProgressFilterMask.Existing);

                      break;
                    }
                }
              } else if (IsMaskSet(ProgressItems.ConvertToFilterMask(eStatus))) {
                isValid = true;
              }

              break;
            }
        }
      }

      return isValid;
    }

    private Boolean ProcedureInSelectedToothRange(ProcedureContainer item) {
      if (_selectedTeeth == null) {
        return true;
      }

      foreach (ERallatoToothNumber returnedTooth in _selectedTeeth) {
        // A procedure matches when any selected tooth lies within its inclusive RangeStart to
        // RangeEnd span, compared by enum value.
        if (returnedTooth >= item.RangeStart && returnedTooth <= item.RangeEnd) {
          return true;
        }
      }

      return false;
    }

    private void ProgressItems_InfoChangedEvent(Object changedObject, POAEventArgs e) {
      // Unsubscribing while forwarding stops a FilterModified handler that makes the items raise
      // InfoChanged again from being forwarded again.
      _linkedProgressItems.InfoChangedEvent -= new InfoChanged(ProgressItems_InfoChangedEvent);
      OnFilterModified(e);
      _linkedProgressItems.InfoChangedEvent += new InfoChanged(ProgressItems_InfoChangedEvent);
    }

    public event FilterModified FilterModifiedEvent;
  }
}

/*
 * Gathers one patient's dentition, progress items, referral info and treatment cases behind one
 * object, and raises InfoChangedEvent when they change. The dentition, items and treatment cases
 * are built lazily on first access. Clear, Select and Refresh forward only to the parts already
 * built, then raise one event naming the reason. Setting ReferralInfo to a memberwise-different
 * value can also update the patient's claim record.
 */
using System;
using Rallato.Common.Referral;
using Rallato.Persist.Core;
using Rallato.Shared.Legacy;

namespace Rallato.POAssist.Progress {
  public class PatientProgress : IPOAssist, IPOAssistInfoChanged, IPOAssistInfoChanging {
    private Dentition _dentition;
    private Patient _linkedPatient;
    private Items.ProgressItems _progressItems;

    /// <summary>
    /// Created eagerly, unlike the lazily built parts, so the referral checks in Clear and Select
    /// normally find an object.
    /// </summary>
    private RelatedReferralInfo _relatedReffalInfo = new RelatedReferralInfo();
    private TxCases.TreatmentCases _txCases;

    public PatientProgress(Patient patient) {
      _linkedPatient = patient;
    }

    public Dentition Dentition {
      get {
        if (_dentition == null) {
          _dentition = new Dentition(_linkedPatient);
        }

        return _dentition;
      }
    }

    public Patient Patient {
      get {
        return _linkedPatient;
      }
    }

    public Items.ProgressItems Items {
      get {
        if (_progressItems == null) {
          // Passing this lets the items reach back to this object, as ProgressFilter does through
          // PatientProgress.
          _progressItems = new Items.ProgressItems(this);
        }

        return _progressItems;
      }
    }

    public RelatedReferralInfo ReferralInfo {
      get {
        return _relatedReffalInfo;
      }

      set {
        // A memberwise-equal value is ignored entirely: no claim update, no replacement and no
        // event.
        if (!_relatedReffalInfo.CompareMemberwise(value)) {
          // The claim record is updated from the newly assigned referral info.
          if (value.ProviderReferralType == EProviderReferralType.PatientClaim) {
            _linkedPatient.UpdateClaimInfoRec(
              value.ReferralId,
              value.ReferralIdNumber,
              value.ReferralNumberType);
          }

          // Assigned before the event so that handlers read the new referral info.
          _relatedReffalInfo = value;
          OnInfoChanged(new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.RelatedReferralChanged));
        }
      }
    }

    public TxCases.TreatmentCases TreatmentCases {
      get {
        if (_txCases == null) {
          _txCases = new Rallato.POAssist.Progress.TxCases.TreatmentCases(this);
        }

        return _txCases;
      }
    }

    public event InfoChanged InfoChangedEvent;

    public void OnInfoChanged(POAEventArgs e) {
      if (InfoChangedEvent != null) {
        InfoChangedEvent(this, e);
      }
    }

    public void Clear(bool FireClearEvent) {
      if (_dentition != null) {
        _dentition.Clear(FireClearEvent);
      }

      if (_progressItems != null) {
        _progressItems.Clear(FireClearEvent);
      }

      // On a quiet clear (FireClearEvent false), the referral info is left as it was, unlike the
      // other parts.
      if (_relatedReffalInfo != null) {
        if (FireClearEvent) {
          _relatedReffalInfo.Clear();
        }
      }

      if (_txCases != null) {
        _txCases.Clear(FireClearEvent);
      }

      if (FireClearEvent) {
        OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
      }
    }

    /// <summary>
    /// Unlike Clear, this always empties the referral info and always raises NewObjectSelected,
    /// even when no part has been built yet.
    /// </summary>
    internal void Select() {
      if (_dentition != null) {
        _dentition.Select();
      }

      if (_progressItems != null) {
        _progressItems.Select();
      }

      if (_relatedReffalInfo != null) {
        _relatedReffalInfo.Clear();
      }

      if (_txCases != null) {
        _txCases.Select();
      }

      OnInfoChanged(new POAEventArgs(EInfoChangedReason.NewObjectSelected));
    }

    public void Refresh() {
      // Passes a null connection down to each part; the referral info is not refreshed by either
      // overload.
      Refresh(null);
    }

    public void Refresh(Connection con) {
      if (_dentition != null) {
        _dentition.Refresh(con);
      }

      if (_progressItems != null) {
        _progressItems.Refresh(con);
      }

      if (_txCases != null) {
        _txCases.Refresh(con);
      }

      // Raised even when no part has been built, so listeners hear of every refresh.
      OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
    }

    #region IPOAssistInfoChanging Members
    public event CancelablePOAssistEventHandler InfoChangingEvent;

    public void OnInfoChanging(POAssistCancelEventArgs e) {
      if (InfoChangingEvent != null) {
        InfoChangingEvent(this, e);
      }
    }
    #endregion IPOAssistInfoChanging Members
  }
}

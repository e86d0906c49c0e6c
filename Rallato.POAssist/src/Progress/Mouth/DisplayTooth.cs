/*
 * Holds the display state of one tooth position: a set of flags, a shared bridge chart status, a
 * dentition state and a list of paint information items. Internal setters and AddPaintInfo write
 * this state, and the public IToothState getters read it back. ClearPaintInfo resets every flag to
 * false and the bridge status to Unknown, so setter state lasts only until the next clear. An
 * implant's paint item can be kept across that clear.
 */
using System;
using System.Collections;
using Rallato.Common.Mouth;
using Rallato.Common.Progress;
using Rallato.PORep;
using EToothPosition = Rallato.Common.Mouth.EToothPosition;

namespace Rallato.POAssist.Progress.Mouth {
  public class DisplayTooth : IToothState {
    private EToothPosition _toothPostion;
    private Boolean _extracted;
    private Boolean _crown;
    private Boolean _unerupted;
    private Boolean _implant;
    private Boolean _impactedMesial;
    private Boolean _impactedDistal;
    private Boolean _pontic;
    private Boolean _retainerCrown;
    /// <summary>
    /// Shared by SetPontic and SetRetainerCrown, so whichever of the two is called last decides the
    /// stored status.
    /// </summary>
    private EChartStatus _bridgeChartStatus;
    private Boolean _hidden;
    private Boolean _denture;

    /// <summary>
    /// Starts at the cast value 0xff until SetDentitionState assigns one; PelneroToothNumber passes
    /// on whichever value is held.
    /// </summary>
    private EDentitionState _eDentitionState = (EDentitionState)0xff;

    /// <summary>
    /// Untyped list of PaintInformation items; AddPaintInfo accepts only that type, which lets the
    /// typed ToArray in PaintCodes succeed.
    /// </summary>
    ArrayList _paintTypes = new ArrayList();

    internal DisplayTooth(EToothPosition toothPosition) {
      _toothPostion = toothPosition;
    }

    internal void ClearPaintInfo() {
      ClearPaintInfo(false);
    }
    /// <summary>
    /// With bExcludeImplants and _implant both true, keeps only the first Implant or ImplantLost
    /// item, and _implant stays true only if one was found. For example, [Crown, ImplantLost,
    /// Implant] becomes [ImplantLost]. When _implant is false, an Implant item in the list is
    /// removed like any other.
    /// </summary>
    internal void ClearPaintInfo(Boolean bExcludeImplants) {
      if (bExcludeImplants && this._implant) {
        PaintInformation implantPaintInfo = null;
        // The break keeps only the first matching implant item; later ones are dropped by the
        // Clear below.
        foreach (PaintInformation paintInfo in _paintTypes) {
          if (paintInfo.PaintType == EPaintType.Implant || paintInfo.PaintType == EPaintType.ImplantLost) {
            implantPaintInfo = paintInfo;  // save the original implant paint info (implant, lost) so we can replace it after clearning the paint info
            break;
          }
        }
        _paintTypes.Clear();
        if (implantPaintInfo != null) {
          _paintTypes.Add(implantPaintInfo);
          _implant = true;
        }
        else {
          _implant = false;
        }
      }
      else {
        _paintTypes.Clear();
        _implant = false;
      }      
      // The remaining flags reset whichever branch ran above.
      _extracted = false;
      _crown = false;
      _unerupted = false;
      _impactedMesial = false;
      _impactedDistal = false;
      _pontic = false;
      _retainerCrown = false;
      _bridgeChartStatus = EChartStatus.Unknown;
      _hidden = false;
      _denture = false;      
    }

    internal void AddPaintInfo(PaintInformation item) {
      _paintTypes.Add(item);
    }

    internal void SetDentitionState(EDentitionState edentitionState) {
      _eDentitionState = edentitionState;
    }
    internal void SetCrown(Boolean value) {
      _crown = value;
    }

    internal void SetDenture(Boolean value) {
      _denture = value;
    }
    internal void SetExtacted(Boolean value) {
      _extracted = value;
    }
    internal void SetUnerupted(Boolean value) {
      _unerupted = value;
    }
    internal void SetImplant(Boolean value) {
      _implant = value;
    }
    internal void SetImpactedMesial(Boolean value) {
      _impactedMesial = value;
    }

    internal void SetImpactedDistal(Boolean value) {
      _impactedDistal = value;
    }
    /// <summary>
    /// Also overwrites the bridge status that SetRetainerCrown may have stored, and the reverse
    /// holds there.
    /// </summary>
    internal void SetPontic(Boolean value, EChartStatus status) {
      _pontic = value;
      _bridgeChartStatus = status;
    }

    internal void SetRetainerCrown(Boolean value, EChartStatus status) {
      _retainerCrown = value;
      _bridgeChartStatus = status;
    }

    internal void SetHidden(Boolean value) {
      _hidden = value;
    }

    public EToothPosition ToothPosition {
      get {
        return _toothPostion;
      }
    }

    public PaintInformation[] PaintCodes {
      get {
        // Builds a new array on each call, so changing the returned array leaves the internal list
        // as it is.
        return (PaintInformation[])_paintTypes.ToArray(typeof(PaintInformation));
      }
    }

    /// <summary>
    /// Computed on every read from the position and the current dentition state, so it changes
    /// after SetDentitionState.
    /// </summary>
    public ERallatoToothNumber PelneroToothNumber {
      get {
        return MouthEnumExtensionHelper.RallatoToothNumber(_toothPostion, _eDentitionState);
      }
    }

    public Boolean Extracted {
      get {
        return _extracted;
      }
    }

    public Boolean Crown {
      get {
        return _crown;
      }
    }

    public Boolean Denture {
      get {
        return _denture;
      }
    }

    public Boolean Implant {
      get {
        return _implant;
      }
    }

    public Boolean ImpactedMesial {
      get {
        return _impactedMesial;
      }
    }

    public Boolean ImpactedDistal {
      get {
        return _impactedDistal;
      }
    }

    public Boolean Pontic {
      get {
        return _pontic;
      }
    }

    public EChartStatus BridgeChartStatus {
      get {
        return _bridgeChartStatus;
      }
    }

    public Boolean RetainerCrown {
      get {
        return _retainerCrown;
      }
    }

    public Boolean Unerupted {
      get {
        return _unerupted;
      }
    }

    public EDentitionState DentitionState {
      get {
        return _eDentitionState;
      }
    }

    public Boolean Hidden {
      get {
        return _hidden;
      }
    }
  }
}

namespace Rallato.Perio.Common.Enums;

/// <summary>
/// Enumeration that defines what to track.  It may be necessary to
/// track more than just suppuration and bleeding, so this enumeration
/// helps isolate what the presenter code needs to populate
/// </summary>
public enum EPerioTracking
{
	/// <summary>
	/// Bleeding
	/// </summary>
	InterproximalBleeding = 1, // must match value in PerioTrackingPresenter
	/// <summary>
	/// Suppuration
	/// </summary>
	InterproximalSuppuration = 2,
	// Other names the callers use.
	PPExamBleeding = 3, PPExamSuppuration = 4, Graphic = 5
}

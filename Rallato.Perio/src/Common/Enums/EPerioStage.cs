namespace Rallato.Perio.Common.Enums;

/// <summary>
/// Enumeration that defines the stage of Periodontitis observed from the most recent
/// perio exam.
/// </summary>
public enum EPerioStage : byte
{
	/// <summary>
	/// None of the stages were observed in the current exam
	/// </summary>
	None,

	/// <summary>
	/// Early stage, small amount of notable bone loss
	/// </summary>
	Stage1,

	/// <summary>
	/// Moderate affect, greater amount of bone loss
	/// </summary>
	Stage2,

	/// <summary>
	/// Severe infection, notable bone and tooth loss
	/// </summary>
	Stage3,

	/// <summary>
	/// Similar to stage 3, but more areas of tissue damage and greater tooth loss
	/// </summary>
	Stage4
}

using System;

namespace Rallato.Perio.Common.Enums;

/// <summary>
/// Defines the perio risk factors based upon smoking and other behaviors
/// that are deemed bad or detrimental to patient perio health
/// </summary>
[Flags]
public enum EPerioRiskFactors : byte
{
	/// <summary>
	/// Between 1 an 10 cigarettes a day smoking
	/// </summary>
	LessThan10Cigarettes = 0x01,

	/// <summary>
	/// Between 11 and > 20 cigarettes a day smoking
	/// </summary>
	MoreOrEqual10Cigarettes = 0x02,

	/// <summary>
	/// Patient uses other tobacco products such as snuff or chew
	/// </summary>
	TobaccoUse = 0x04,

	/// <summary>
	/// Other Issues impacting to perio health entirely
	/// </summary>
	Other = 0x08
}

using System;

namespace Rallato.Perio.Common.Enums;

/// <summary>
/// Enumeration used for setting the patients health issues that have a direct contribution to perio health
/// </summary>
[Flags]
public enum EPerioHealth : byte
{
	/// <summary>
	/// Patients has less than 7% issue
	/// </summary>
	Less7Percent = 0x01,

	/// <summary>
	/// Patient has higher than or equal to 7%
	/// </summary>
	MoreEqualTo7Percent = 0x02,

	/// <summary>
	/// The patient has too little saliva, a low buffer capacity and, as a consequence, an increasing damage of the hard structural tooth cells due to a worsening of the caries situation.  This happens because of taking more than 2 medications that reduce saliva flow
	/// </summary>
	DryMouth = 0x04,

	/// <summary>
	/// Other items
	/// </summary>
	Other = 0x08
}

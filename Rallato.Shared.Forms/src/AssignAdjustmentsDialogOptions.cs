/*
 * Bit flags for optional dialog parts; values combine with bitwise OR.
 */
using System;

namespace Rallato.Shared.Forms
{
	[Flags]
	public enum AssignAdjustmentsDialogOptions
	{
		None = 0,
		HelpButton = 1,
		DefaultsButton = 2,
		Note = 4
	}
}

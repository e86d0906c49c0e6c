/*
 * Declares named module values, with one name aliasing another's value.
 */
#region --- imports ---
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.Misc;

using Rallato.Customizer;
using Rallato.Controls;
#endregion

namespace Rallato.Shared.Forms
{
	public enum EHelpAboutModule
	{
		/// <summary>
		/// Zero is the default for unassigned fields of this type.
		/// </summary>
		Undefined=0,
		Chart=1,
		TxPlanner=2,
		/// <summary>
		/// Same value as TxPlanner, so the two names compare equal.
		/// </summary>
		TreatmentPlanner=TxPlanner
	};

}

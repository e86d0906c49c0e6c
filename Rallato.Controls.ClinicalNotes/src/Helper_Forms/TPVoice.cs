using BRIVINO.Interfaces.Voice;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
	/// <summary>The codes the template prompt sends with its command list (load it, unload it), as the other voice handlers send 3 and 8.</summary>
	public enum TPVoice : long
	{
		/// <summary>The prompt is up: register its commands.</summary>
		TPV_Status_ButtonNotes = GData.vRC.GetCurOpts,
		/// <summary>The prompt is going away: drop its commands.</summary>
		TPV_Status_Unloading = GData.vRC.UserAppInactive
	}
}

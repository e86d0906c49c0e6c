using BRIVINO.Interfaces.Voice;

namespace BRIVINO.Interfaces.Interop
{
	/// <summary>
	/// The codes a dialog sends with its vocabulary (load it, unload it) and that the voice
	/// provider calls the dialog back with (load it again, come to the front).
	/// </summary>
	public enum VoiceCommandType : long
	{
		ActivateSelect = GData.vRC.GetCurOpts,
		DeactivateUnselect = GData.vRC.UserAppInactive,
		WindowActivated = GData.vRC.SwitchToUserApp
	}
}

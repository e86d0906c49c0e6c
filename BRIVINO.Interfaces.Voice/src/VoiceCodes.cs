/*=================================================================================
// Filepath.....: VoiceCodes.cs
// Description..: BRIVINO.Interfaces codes a window sends with its commands and gets back.
=================================================================================*/


namespace BRIVINO.Interfaces.Voice
{
	/// <summary>
	/// The SendCmd codes of a dialog's command list and the RetCodes it is called back with:
	/// Query registers the commands (and asks for them again), Unload drops them, Activate brings
	/// the window to the front.
	/// </summary>
	public static class Commands
	{
		public const long Query			= (long)GData.vRC.GetCurOpts;
		public const long Unload		= (long)GData.vRC.UserAppInactive;
		public const long Activate		= (long)GData.vRC.SwitchToUserApp;
	}

	/// <summary>
	/// The same codes under the names of a voice context: made active (commands registered),
	/// removed (commands dropped), and the window to be activated.
	/// </summary>
	public enum ContextReasons : long
	{
		SetNowActiveContext		= (long)GData.vRC.GetCurOpts,
		RemoveActiveContext		= (long)GData.vRC.UserAppInactive,
		ActivateWindow			= (long)GData.vRC.SwitchToUserApp
	}
}

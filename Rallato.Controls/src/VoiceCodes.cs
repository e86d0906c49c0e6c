using BRIVINO.Interfaces.Voice;

namespace Rallato.Controls
{
    /// <summary>The request codes a window sends with its command list (as the other voice handlers send 3 and 8).</summary>
    public enum VoiceRequest : long
    {
        /// <summary>The window is in front: register its commands.</summary>
        NotifyForeground = GData.vRC.GetCurOpts,
        /// <summary>The window went to the back: drop its commands.</summary>
        Desensitize = GData.vRC.UserAppInactive
    }

    /// <summary>The codes the voice provider calls a window back with.</summary>
    public enum VoiceResult : long
    {
        /// <summary>The commands were dropped; the window registers them again.</summary>
        Faded = GData.vRC.GetCurOpts,
        /// <summary>The window is to come to the front.</summary>
        DoingForeground = GData.vRC.SwitchToUserApp
    }

    /// <summary>Return codes of the spoken words shared by the dialogs.</summary>
    public static class VoiceConstants
    {
        public enum SpokenTerms : long
        {
            Dialog_OK = 9001,
            Dialog_Cancel = 9002,
            Dialog_Retry = 9003,
            Dialog_Abort = 9004,
            Dialog_Yes = 9005,
            Dialog_No = 9006,
            Dialog_Ignore = 9007
        }
    }
}

/*=================================================================================
// Filepath.....: IVoiceProvider.cs
=================================================================================*/

using System;
using System.ComponentModel;

namespace BRIVINO.Interfaces.Voice
{
    /// <summary>
    /// WindowsForm is taken as ISynchronizeInvoke, the interface Windows Forms controls use to run
    /// calls on their own thread. Test VoiceIsInitialized before using Voice.
    /// </summary>
    public interface IVoiceProvider
    {
        /// <summary>
        /// Returns the obj used to communicate dragon
        /// </summary>
        ISendToVoice Voice { get; }
        
        /*============================*/  void InitializeVoice(string AppName, ISynchronizeInvoke WindowsForm);
        /*============================*/  bool VoiceIsInitialized();
        /*============================*/  void CloseVoice();
        /*============================*/  bool ActivateWindow(IntPtr HWnd);

        /// <summary>
        /// The SendCmd codes a window sends to register its commands (it is in front) or drop
        /// them (it went to the back); the provider calls back with ACTIVATE_CMND to have them
        /// registered again.
        /// </summary>
        enum ACTIVATE : long
        {
            ACTIVATE_CMND = (long)GData.vRC.GetCurOpts,
            DEACTIVATE_CMND = (long)GData.vRC.UserAppInactive
        }
    }
}

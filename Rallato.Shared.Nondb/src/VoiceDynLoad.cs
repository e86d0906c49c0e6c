using System;
using BRIVINO.Interfaces.Voice;


namespace Rallato.Shared.Nondb
{
    public class VoiceDynLoad
    {
        /// <summary>
        /// Shared provider for the process. It is created lazily by vp or replaced by
        /// InjectVoiceProvider.
        /// </summary>
        static BRIVINO.Interfaces.Voice.IVoiceProvider01 _vp;
        
        private VoiceDynLoad() {}

        // Looks for a match between only the last part of the namespace qualified
        // name (excluding any assembly name).
        internal static bool MyInterfaceFilter(Type typeObj, Object criteriaObj)
        {
            if (typeObj.ToString() == criteriaObj.ToString())
                return true;
            else
                return false;
        }//end MyInterfaceFilter()

        public static IVoiceProvider CreateVoiceProviderInstance(string assemblyFileName)
        {
            // 1. Create instance of latest and greatest interface (IVoiceProvider01 specifically).
            try
            {
                // Tries the newer interface first. A null result falls through to the older one.
                IVoiceProvider vp =
                        (IVoiceProvider01)InstanceCreator.CreateObjectInstance(
                            typeof(IVoiceProvider01).ToString(), assemblyFileName, new object[] { });

                if (vp != null)
                    return vp;
                else
                    Console.WriteLine("Error creating instance of IVoiceProvider01.");

                // 1a. Fall back to IVOiceProvider if necesary
                vp = (IVoiceProvider)InstanceCreator.CreateObjectInstance(
                        typeof(IVoiceProvider).ToString(), assemblyFileName, new object[] { });

                if (vp != null)
                    return vp;
                else
                    Console.WriteLine("Error creating instance of IVoiceProvider.");



            }
            catch (Exception)
            {
                // Any exception from the casts or creation is replaced by a generic one, and the
                // inner detail is dropped.
                throw new Exception("Unable to create instance of IVoiceProvider in CreateVoiceProviderInstance()");
            }

            // Reached only when neither interface could be created.
            return null;
        } //end CreateVoiceProviderInstance()

        public static bool IsVoiceRegistrySet()
        {
            // The version is stored as an integer, e.g. 5000 for 5.0.
            UInt32 nVoiceReg = RegFuncs.GetAppSettingsInt("Voice", "Version", 0);

            // 5.0 and higher (but less than 7)
            if (nVoiceReg >= 5000 && nVoiceReg < 7000)
                return true;

            return false;
        }

        public static bool UsingToothDigitRecognition()
        {
            // Only the exact value 1 enables recognition.
            return (1 == RegFuncs.GetAppSettingsInt("General", "ToothDigitRecognition", 0));
        }

        /// <summary>
        /// Summary: Public access get method for the _vp member data variable
        /// </summary>
        public static IVoiceProvider01 vp
        {
            get
            {
                // The default is an empty passthrough, so callers get a provider that does nothing
                // instead of null.
                if (_vp == null)
                {
                    _vp = new PassthroughVoiceProvider(true);
                }// end if (_vp == null)

                return _vp;
            }
        }// end  public vp

        /// <summary>
        /// Summary: Public method for setting the _vp member variable to a new 
        /// object of type IVoiceProvider01 - primarly used for testing/debugging
        /// </summary>
        /// <param name="vp">IVoiceProvider01 object</param>
        public static void InjectVoiceProvider(IVoiceProvider01 vp)
        {
            _vp = vp;
            return;
        }

    }//end Class VoiceDynLoad


    /// <summary>
    /// Wraps an optional IVoiceProvider. Every call checks the empty flag and null first, so an
    /// absent provider gives harmless defaults.
    /// </summary>
    public class PassthroughVoiceProvider : IVoiceProvider01
    {
        IVoiceProvider _vp;
        private bool isVoiceProviderEmpty = true;

        public PassthroughVoiceProvider()
        {
            // This constructor loads the real provider from the VoicePro folder under EXEPATH.
            this.isVoiceProviderEmpty = false;

            string strVoicePath = RegFuncs.GetAppSettingsString("General", "EXEPATH", ".\\");
            strVoicePath += "VoicePro\\VoicePro.API.dll";
            _vp = VoiceDynLoad.CreateVoiceProviderInstance(strVoicePath);

            // If we still don't have one, then create the empty one
            if (_vp == null)
                _vp = new PassthroughVoiceProvider(true);

            return;
        }// end contructor - default

        public PassthroughVoiceProvider(bool CreateEmptyVoiceProvider)
        {
            // Default to wrapping a null / empty IVoiceProvider.
            // this gives us a vanilla PelneroVoice.
            this.isVoiceProviderEmpty = CreateEmptyVoiceProvider;
            return;
        } // end constructor - custom

        public void CloseVoice()
        {
            // Dump out if no Voice Provider
            if ((this.isVoiceProviderEmpty == false) && (_vp != null))
                _vp.CloseVoice();

            // Set Bool Member
            this.isVoiceProviderEmpty = true;
            // After closing, the wrapper stays permanently empty.
            _vp = null;
        }// end CloseVoice()

        public void InitializeVoice(string AppName, System.ComponentModel.ISynchronizeInvoke WindowsForm)
        {
            // Dump out if no Voice Provider
            if ((this.isVoiceProviderEmpty == false) && (_vp != null))
                _vp.InitializeVoice(AppName, WindowsForm);

            return;
        }

        public ISendToVoice Voice
        {
            get
            {
                if ((this.isVoiceProviderEmpty == false) && (_vp != null) && (_vp.Voice != null))
                    return _vp.Voice;
                
                 // A new empty sender is returned each time there is no live voice object.
                 return new EmptySendToVoice();
            }
        }

        public bool VoiceIsInitialized()
        {
            // Dump out if no Voice Provider
            if ((this.isVoiceProviderEmpty == false) && (_vp != null))
                return _vp.VoiceIsInitialized();

            return false;
        }

        public bool ActivateWindow(IntPtr HWnd)
        {
            // Dump out if no Voice Provider
            if ((this.isVoiceProviderEmpty == false) && (_vp != null))
                return _vp.ActivateWindow(HWnd);

            return false;
        }

        /// <summary>
        /// IVoiceProvider01 members apply only when the wrapped provider implements that interface.
        /// Older providers report false.
        /// </summary>
        public bool SupportVoiceProInterface01()
        {
            // Dump out if no Voice Provider
            if ((this.isVoiceProviderEmpty == false) && (_vp != null) &&
                (_vp is IVoiceProvider01))
                return (_vp as IVoiceProvider01).SupportVoiceProInterface01();

            return false;
        }

        public string GetVoiceProVersion()
        {
            // Dump out if no Voice Provider
            if ((this.isVoiceProviderEmpty == false) && (_vp != null) &&
                 (_vp is IVoiceProvider01))
                return (_vp as IVoiceProvider01).GetVoiceProVersion();

            // Version reported when no provider supports the query.
            return "0.0.0.0";
        }

        public void GetVoiceProVersion(out int nMajor, out int nMinor, out int nSub, out int nBuild)
        {
            // Zeros are set first because out parameters must be assigned before any early exit.
            nMajor = 0;
            nMinor = 0;
            nSub = 0;
            nBuild = 0;

            // Dump out if no Voice Provider
            if ((this.isVoiceProviderEmpty == false) && (_vp != null) &&
                 (_vp is IVoiceProvider01))
                (_vp as IVoiceProvider01).GetVoiceProVersion(out nMajor, out nMinor, out nSub, out nBuild);
        }
    }//end Class PassthroughVoiceProvider


    /// <summary>
    /// Empty class that implements the ISendToVoice interface.
    /// </summary>
    public class EmptySendToVoice : BRIVINO.Interfaces.Voice.ISendToVoice
    {
        public bool RefreshVocab()
        {
            return false;
        }

        public int SendCommand(string DialogName, IReceiveFromVoice RetLoc, string Context, Int64 SendCmd, CommandList ArrCommandItems)
        {
            // -100 is the result returned for commands and speech when no voice provider exists.
            return -100;
        }

        public int Speak(string text)
        {
            return -100;
        }

        public void StartDictationMode(System.Windows.Forms.Control ctrl, EndDictationDelegate endCall)
        {
            return;
        }

        public void StartDictationMode(System.Windows.Forms.Control ctrl, EndDictationDelegate endCall, int caretLoc, int selectionLen)
        {
            return;
        }

        public void StartEditMode(System.Windows.Forms.Control ctrl, EndDictationDelegate endCall)
        {
            return;
        }

        public void StartEditMode(System.Windows.Forms.Control ctrl, EndDictationDelegate endCall, int caretLoc, int selectionLen)
        {
            return;
        }
    }// end class EmptySendToVoice: BRIVINO.Interfaces.Voice.ISendToVoice
}

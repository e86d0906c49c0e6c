/*
 * Voice side of the print-options dialog. It builds a list of four vocabulary commands, sends that
 * list to the voice provider under different codes as the dialog becomes active, inactive or
 * closed, and handles the provider's callbacks. Handlers reach the form only through the
 * navigator, so both the provider and the navigator must be injected before any Send method or
 * callback runs.
 */
namespace Rallato.Perio.PrintOptions
{
    using System;
    using System.Windows.Forms;
    using Rallato.Perio.Common;
    using BRIVINO.Interfaces.Voice;
    using Rallato.Perio.PerioClasses;

    public class PrintOptionsVoice : IReceiveFromVoice
    {
        private IVoiceProvider _voiceProvider;
        private PrintOptionsNavigator _navigator;
        private CommandList _CmdLst = new CommandList();


        public PrintOptionsVoice()
        {
            // Each second argument is the name of a handler method below. Voice_PrintCoverPage is
            // not in this list.
            _CmdLst.Add(new Command(new VocabItem(100L, "OK"), "Voice_OK"));
            _CmdLst.Add(new Command(new VocabItem(101L, "Cancel"), "Voice_Cancel"));
            _CmdLst.Add(new Command(new VocabItem(102L, "Print Preview"), "Voice_PrintPreview"));
            _CmdLst.Add(new Command(new VocabItem(104L, "Display Print Options"), "Voice_DisplayPrintOptions"));
        }


        public void InjectVoiceProvider(IVoiceProvider voiceProvider)
        {
            _voiceProvider = voiceProvider;
        }

        public void  InjectNavigator(PrintOptionsNavigator navigator)
        {
            _navigator = navigator;	
        }

        public void SendCurOptions()
        {
            // Sends the same title, receiver, context and list as the inactive call; only the code
            // differs.
            _voiceProvider.Voice.SendCommand("Print Options", this, "PrintOptions", 3L, _CmdLst);	
        }

        public void SendInactiveOptions()
        {
            //hide active command ui near print options dialog
            _voiceProvider.Voice.SendCommand("Print Options", this, "PrintOptions", 8L, _CmdLst);      

        }

        /// <summary>
        /// Differs from SendInactiveOptions only in passing a null list.
        /// </summary>
        public void SendClosedOptions()
        {
            //kill command ui near print options dialog
            _voiceProvider.Voice.SendCommand("Print Options", this, "PrintOptions", 8L, null);
        }


        #region IReceiveFromVoice Members
        public void ReceiveCommand(string context, long RetCode, string RecognizedText)
        {
            // Return codes other than 3 and 7 are ignored. Code 3 resends the current commands,
            // and code 7 asks the navigator to bring the window forward.
            switch (RetCode)
            {
                case 3L:
                    SendCurOptions();
                    break;
                case 7L:
                    _navigator.BringToTop();
                    break;
            }
        }
        #endregion

        //Voice from UI
        public bool ActivateWin(IntPtr HWnd)
        {
            // Passes back the provider's own result.
            return _voiceProvider.ActivateWindow(HWnd);
        }



        //UI from Voice
        public bool Voice_OK(Command vri, string context, string recogText)
        {
            // Returns false, while Voice_Cancel returns true. The caller decides what that value
            // means.
            _navigator.PressOKButton();
            return false;
        }

        public bool Voice_Cancel(Command vri, string context, string recogText)
        {
            _navigator.PressCancelButton();
            return true;
        }

        public bool Voice_PrintPreview(Command vri, string context, string recogText)
        {
            // Feedback is built from the command's TtsText. Toggling the box on speaks "Show "
            // followed by that text.
            if (_navigator.PrintPreviewCheckbox())
                _voiceProvider.Voice.Speak("Show " + vri.TtsText);
            else
                _voiceProvider.Voice.Speak("Not showing " + vri.TtsText);
            return false;
        }

        public bool Voice_PrintCoverPage(Command vri, string context, string recogText)
        {
            return false;
        }

        public bool Voice_DisplayPrintOptions(Command vri, string context, string recogText)
        {
            // When the option is turned on, this speaks TtsText alone. When it is turned off, it
            // speaks a fixed phrase.
            if (_navigator.DisplayPrintOptionsCheckbox())
                _voiceProvider.Voice.Speak(vri.TtsText );
            else
                _voiceProvider.Voice.Speak("Not Displaying Print Options");
            return false;
        }

    }
}

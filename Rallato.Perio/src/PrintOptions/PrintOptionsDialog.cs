/*
 * Builds a print-options dialog by giving the view the options data and linking the view and a
 * navigator to each other, so each can call the other. A voice component is created and linked to
 * the navigator only when a provider is given. ShowDialog shows the view modally and returns its
 * result.
 */
using System.Windows.Forms;
using Rallato.Perio.Common;
using BRIVINO.Interfaces.Voice;

namespace Rallato.Perio.PrintOptions
{
    public class PrintOptionsDialog
    {
        Rallato.Perio.Common.IPrintOptionsData _data = null;
        PrintOptionsView _view = null;
        PrintOptionsNavigator _navigator = null;

        //Constructor
        public PrintOptionsDialog(IPrintOptionsData optionsData, IVoiceProvider voiceProvider)
        {
            _data = optionsData;

            _view = new PrintOptionsView();
            _view.InjectPrintOptionsData(_data);

            _navigator = new PrintOptionsNavigator();
            _view.InjectNavigator(_navigator);
            _navigator.InjectView(_view);

            // Without a provider the navigator keeps no voice, and its voice-guarded calls do
            // nothing.
            if (voiceProvider != null)
            {
                PrintOptionsVoice voice = new PrintOptionsVoice();
                voice.InjectVoiceProvider(voiceProvider);
                voice.InjectNavigator(_navigator);
                _navigator.InjectVoice(voice);
            }
        }


        //Public function that opens the dialog and returns the result
        public DialogResult ShowDialog()
        {
            return _view.ShowDialog();
        }


    }
}

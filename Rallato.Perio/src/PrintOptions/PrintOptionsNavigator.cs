/*
 * Relays calls between the print-options view and an optional voice component. Activation,
 * deactivation and close notices go out to the voice, while button presses and checkbox reads are
 * passed on to the view. Both links are set through the Inject methods after construction.
 */
namespace Rallato.Perio.PrintOptions
{
    public class PrintOptionsNavigator
    {
        private PrintOptionsView _view;
        private PrintOptionsVoice _voice;
       
        public void InjectView(PrintOptionsView view) { _view = view; }
        public void InjectVoice(PrintOptionsVoice voice) { _voice = voice; }

        public void BringToTop()
        {
            // This call has no null check, unlike Close, Activate and Deactivate, so it needs
            // InjectVoice and InjectView to have been called first.
            _voice.ActivateWin(_view.ViewHandle);
        }

       public void Close()
       {
           if (_voice != null)
              _voice.SendClosedOptions();    
       }

       public void Activate() 
       {
           if (_voice != null)
               _voice.SendCurOptions();       
       }

       public void Deactivate() 
       {
           if (_voice != null)
              _voice.SendInactiveOptions();       
       }

        public void PressOKButton()
        {
            _view.PressOKButton();
        }

        public void PressCancelButton()
        {
            _view.PressCancelButton();
        }

        public bool PrintPreviewCheckbox()
        {
            return _view.PrintPreviewCheckbox();
        }

        public bool PrintCoverPageCheckbox()
        {
            return _view.PrintCoverPageCheckbox();
        }

        public bool DisplayPrintOptionsCheckbox()
        {
            return _view.DisplayPrintOptionsCheckbox();
        }

    }
}

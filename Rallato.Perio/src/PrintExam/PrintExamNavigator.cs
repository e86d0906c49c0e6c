/*
 * Sits between the print-exam view and an optional voice object. Window lifecycle calls go out to
 * the voice object, and voice requests come back in and are passed straight to the view's matching
 * Voice_ methods, with their results returned unchanged. Both objects are set after construction
 * through the Inject methods, and the voice object may never be set at all.
 */
namespace Rallato.Perio.PrintExam
{
    using Rallato.Perio.Common;


    public class PrintExamNavigator
    {
        private PrintExamView _view;
        private PrintExamVoice _voice;

        public PrintExamNavigator()
        {
        }

        public void InjectView(PrintExamView view)
        {
            _view = view;
        }

        public void InjectVoice(PrintExamVoice voice)
        {
            _voice = voice;
        }

        public void BringToTop()
        {
            // Unlike Close, Activate and Deactivate, this has no null check on the voice object.
            // It therefore needs a voice object to have been injected and the view to be set.
            _voice.ActivateWin(_view.ViewHandle);
        }

        public void Close()
        {
            // Close, Activate and Deactivate are no-ops when no voice object was injected.
            if(_voice != null)
                _voice.SendClosedOptions();
        }

        public void Activate()
        {
            if(_voice != null)
                _voice.SendCurOptions();
        }

        public void Deactivate()
        {
            if(_voice != null)
                _voice.SendInactiveOptions();
        }


        #region ReportSelectionVoice
        /// <summary>
        /// Every member of this region needs InjectView to have been called first. Integer
        /// arguments such as an index or move amount are passed through untouched, and the view
        /// decides what they mean.
        /// </summary>
        public bool Voice_PrintLettersAutomatically()
        {
            return _view.Voice_PrintLettersAutomatically();
        }

        public bool Voice_LettersAll()
        {
            return _view.Voice_LettersAll();
        }

        public bool Voice_ChartAll()
        {
            return _view.Voice_ChartAll();
        }

        public bool Voice_LettersItem(int i)
        {
            return _view.Voice_LettersItem(i);
        }

        public bool Voice_ChartItem(int i)
        {
            return _view.Voice_ChartItem(i);
        }

        public void Voice_Print()
        {
            _view.Voice_Print();
        }

        public void Voice_Cancel()
        {
            _view.Voice_Cancel();
        }

        public bool Voice_LettersMove(int move)
        {
            return _view.Voice_LettersMove(move);
        }

        public void Voice_LettersTop()
        {
            _view.Voice_LettersTop();
        }

        public void Voice_LettersBottom()
        {
            _view.Voice_LettersBottom();
        }

        public bool Voice_LettersSelect()
        {
            return _view.Voice_LettersSelect();
        }

        public bool Voice_ChartsMove(int move)
        {
            return _view.Voice_ChartsMove(move);
        }

        public void Voice_ChartsTop()
        {
            _view.Voice_ChartsTop();
        }

        public void Voice_ChartsBottom()
        {
            _view.Voice_ChartsBottom();
        }

        public bool Voice_ChartsSelect()
        {
            return _view.Voice_ChartsSelect();
        }

        #endregion	
    }
}

/*
 * Relays voice commands to the view, and the view's lifecycle events to the voice handler, so
 * neither holds the other directly. Calls toward the voice side are skipped when no voice handler
 * was injected. The rest assume InjectView has already run.
 */
using System;
using Rallato.Perio.Common;

namespace Rallato.Perio.NewExam
{
    public class NewExamNavigator
    {
        private NewExamView _view;
        private NewExamVoice _voice;

        public NewExamNavigator()
        {
        }

        public void InjectView(NewExamView view)
        {
            _view = view;
        }

        public void InjectVoice(NewExamVoice voice)
        {
            _voice = voice;
        }

        #region Actions directly related to Voice
        public void Close()
        {
            if (_voice != null)
            {
                _voice.SendClosedOptions();
            }
        }

        public void Activate()
        {
            if (_voice != null)
            {
                _voice.SendCurOptions();
            }
        }

        public void Deactivate()
        {
            if (_voice != null)
            {
                _voice.SendInactiveOptions();
            }
        }

        public void SelectProvider()
        {
            _view.ClickProviderButton();
        }

        /// <summary>
        /// Reached when the voice layer returns code 7. It hands the form's window handle, which is
        /// zero once the form is disposed, to the voice provider for activation.
        /// </summary>
        public void BringToTop()
        {
            _voice.ActivateWin(_view.ViewHandle);
        }
        #endregion

        public void SelectDateOnCalendar(DateTime date)
        {
            _view.SelectDate(date);
        }

        public void CalendarDateSelectRelative(double nDays, int nMonths, int nYears)
        {
            _view.SelectRelativeDate(nDays, nMonths, nYears);
        }

        public void PressOKButton()
        {
            _view.PressOKButton();
        }

        public void PressCancelButton()
        {
            _view.PressCancelButton();
        }
    }
}

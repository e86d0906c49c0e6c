/*
 * Builds and wires an exam comparison window. The dialog creates the view and a navigator and
 * gives each a reference to the other. When a voice provider is passed, it also adds a voice
 * component linked to the navigator. The navigator sits between them: it forwards display-option,
 * print, close and drop-list calls to the view, and tells the voice component, when present, about
 * option, mode and list changes. Guard flags stop several navigator methods from re-running their
 * work when a call comes back into them while they are still running.
 */
using System;
using System.Windows.Forms;
using Rallato.Perio.Common;
using Rallato.Perio.PerioClasses;
using BRIVINO.Interfaces.Voice;

namespace Rallato.Perio.ExamComparison
{
    public class ExamComparisonDialog
    {
        ExamComparisonView view;
        ExamComparisonNavigator navigator;
        IExamComparisonData _data;

        public ExamComparisonDialog(IExamComparisonData data, IVoiceProvider _voiceProvider, IPrintFacade printer, PerioToothImages images, IEntrySettingsData edata)
        {
            // The voice provider is set on data before the view is built from it. The view and
            // navigator are then injected with each other, since each calls into the other.
            _data = data;
            _data.VoiceProvider = _voiceProvider;
            view = new ExamComparisonView(data);
            navigator = new ExamComparisonNavigator();
            view.InjectExamComparisonData(data);
            view.InjectNavigator(navigator);
            navigator.InjectView(view);
            view.InjectVisualPreferences(data.GetVisualPreferencesProvider());
            view.InjectPrintFacade(printer);
            view.InjectImages(images);
            view.InjectEntrySettingsData(edata);
            // The voice part is built only when a provider is given, so every navigator call that
            // uses the voice part checks it for null first.
            if (_voiceProvider != null)
            {
                ExamComparisonVoice voice = new ExamComparisonVoice();
                voice.InjectVoiceSend(_voiceProvider);
                voice.InjectNavigator(navigator);
                navigator.InjectVoice(voice);
            }
        }

        public void ShowDialog()
        {
            view.Show();
        }
        public void InjectVisualPreferences(IVisualPreferences vp)
        {
            // The cast throws InvalidCastException if vp does not also implement
            // IVisualPreferencesProvider.
            view.InjectVisualPreferences((IVisualPreferencesProvider)vp);
        }

        public IExamComparisonView View { get { return view; } }
        public ExamComparisonNavigator Navigator { get { return navigator; } }

        public void Close()
        {
            view.Close();
        }
    }

    public class ExamComparisonNavigator
    {
        private ExamComparisonVoice _voice;
        private IExamComparisonView _view;
        /// <summary>
        /// Each flag is true only while its method is running. A nested call to the same method
        /// during that time skips its work.
        /// </summary>
        private bool doingBtnShowOptions;
        private bool doingEnterCompareMode;
        private bool doingEnterDisplayOptionsForMode;
        private bool doingDropListCloseUp;

        public ExamComparisonNavigator()
        { }

        // Activating the comparison view

        public void Activate()
        {
            // With no subscribers the event is null, so activating does nothing.
            if (Activated != null)
            {
                Activated();
            }
        }


        public event SomethingChanged Activated;

        public void Deactivate()
        {
            if (Deactivated != null)
            {
                Deactivated();
            }
        }

        public event SomethingChanged Deactivated;

        // Injections

        public void InjectVoice(ExamComparisonVoice voice)
        {
            _voice = voice;
        }

        public void InjectView(IExamComparisonView view)
        {
            _view = view;
        }

        // Handle display options

        public bool MucogingivalNavigator()
        {
            // These toggles return whatever the view reports for the matching display option.
            return _view.DoMucogingival();
        }
        public bool BleedingNavigator()
        {
            return _view.DoBleeding();
        }
        public bool SuppurationNavigator()
        {
            return _view.DoSuppuration();
        }
        public bool MobilityNavigator()
        {
            return _view.DoMobility();
        }
        public bool FurcationNavigator()
        {
            return _view.DoFurcation();
        }
        // Handle general actions

        public void SaveAsDefaultNavigator()
        {
            _view.DoSaveAsDefault();
        }
        public void PrintNavigator()
        {
            _view.DoPrint();
        }
        public void btnCloseNavigator()
        {
            _view.DoClose();
        }
        public void BtnSelectExams()
        {
            _view.BtnSelectExams();
        }
        public bool BtnShowOptions(object sender, EventArgs e)
        {
            // A nested call skips showing options and the voice update, but it still returns the
            // view's current display-options state.
            if (!doingBtnShowOptions)
            {
                doingBtnShowOptions = true;
                _view.BtnShowOptions(sender, e);
                // The voice side is sent the options only after the view has applied them, so it
                // gets the updated set.
                if (_voice != null)
                    _voice.SendCurOptions();
                doingBtnShowOptions = false;
            }
            return GetDisplayOptions();
        }
        public bool GetDisplayOptions()
        {
            return _view.GetDisplayOptions();
        }
        public bool VoiceOptionsNavigator()
        {
            return _view.VoiceOptions();
        }
        public void EnterCompareMode()
        {
            // This only notifies the voice component, so without voice it does nothing. The same
            // holds for EnterDisplayOptionsForMode.
            if (!doingEnterCompareMode)
            {
                doingEnterCompareMode = true;
                if (_voice != null)
                    _voice.EnterCompareMode();
                doingEnterCompareMode = false;
            }
        }
        public void EnterDisplayOptionsForMode()
        {
            if (!doingEnterDisplayOptionsForMode)
            {
                doingEnterDisplayOptionsForMode = true;
                if (_voice != null)
                    _voice.EnterDisplayOptionsForMode();
                doingEnterDisplayOptionsForMode = false;
            }
        }

        public void BringToTop()
        {
            // The view's window handle is passed to the voice component. Without voice this does
            // nothing.
            if (_voice != null)
                _voice.ActivateWin(_view.getViewHandle());
        }

        // Drop Lists

        public void DropListDropDown(ActiveCtrlKey key)
        {
            _view.DoDropListDropDown(key);
        }
        public void DropListCloseUp()
        {
            if (!doingDropListCloseUp)
            {
                doingDropListCloseUp = true;
                // The view closes its list first, and only then is voice told that the list box
                // was left.
                _view.DoDropListCloseUp();
                if (_voice != null)
                    _voice.LeaveListbox();
                doingDropListCloseUp = false;
            }
        }
        public bool DropListMove(int move)
        {
            // The view interprets the move value and decides the returned flag.
            return _view.DoDropListMove(move);
        }
        public void DropListTop()
        {
            _view.DoDropListTop();
        }
        public void DropListBottom()
        {
            _view.DoDropListBottom();
        }
    }
}

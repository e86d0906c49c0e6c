/*
 * Connects a voice provider to the exam comparison navigator by building two vocabularies and
 * choosing which one to send. The constructor fills a main command list numbered from 100 and a
 * drop-list list numbered 1100 to 1104. SendList sends the drop-list vocabulary while a compare or
 * display-options-for list is open, and otherwise sends the main list with some commands shown or
 * hidden by the navigator's display-options state. The mode flags are set by EnterCompareMode and
 * EnterDisplayOptionsForMode and cleared by LeaveListbox, each of which resends the vocabulary.
 * InjectVoiceSend and InjectNavigator must both run before any send or handler, because both
 * fields are used without null checks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BRIVINO.Interfaces.Voice;
using Rallato.Perio.Common;

namespace Rallato.Perio.ExamComparison
{
    public class ExamComparisonVoice : IReceiveFromVoice
    {
        /// <summary>
        /// Main vocabulary; the e-prefixed fields below hold the indexes that Add returned, so
        /// SendList can reach single commands such as _CmdLst[eCompare].
        /// </summary>
        private CommandList _CmdLst;
        private CommandList _DropListVocab;
        private int eClose;
        private int ePrint;
        private int eShowOptions;
        private int eHideOptions;
        private int eCompare;
        private int eSelectExams;
        private int eMucogingivalJunction;
        private int eBleeding;
        private int eSuppuration;
        private int eMobility;
        private int eFurcation;
        private int eDisplayOptionsFor;
        private IVoiceProvider _voiceSender;
        /// <summary>
        /// While either flag is true, SendList sends _DropListVocab instead of _CmdLst.
        /// </summary>
        private bool _ComparePopUp = false;
        private bool _DisplayOptionsForPopUp = false;
        private ExamComparisonNavigator _navigator;

        public ExamComparisonVoice()
        {
            _CmdLst = new CommandList();
            _DropListVocab = new CommandList();

            // Each main command takes the next number, so Close is 100, Print 101, Show Options
            // 102, and so on up to Display Options For at 111.
            long vnum = 100L;
            eClose = _CmdLst.Add
                (new Command(new VocabItem(vnum++, "Close"), "Voice_BtnClose"));
            ePrint = _CmdLst.Add
                (new Command(new VocabItem(vnum++, "Print"), "Voice_Print"));
            eShowOptions = _CmdLst.Add
                (new Command(new VocabItem(vnum++, "Show Options"), false, "Voice_ShowHideOptions"));
            // Show Options and Hide Options share one handler, which toggles the state; SendList
            // shows only the one that matches the current state.
            eHideOptions = _CmdLst.Add
                (new Command(new VocabItem(vnum++, "Hide Options"), "Voice_ShowHideOptions"));
            eSelectExams = _CmdLst.Add
                (new Command(new VocabItem(vnum++, "Exams"), "Voice_BtnSelectExams"));

            eMucogingivalJunction = _CmdLst.Add
                (new Command(new VocabItem(vnum++, "Mucogingival Junction"), "Voice_MucogingivalJunction"));
            eBleeding = _CmdLst.Add
                (new Command(new VocabItem(vnum++, "Bleeding"), "Voice_Bleeding"));
            eSuppuration = _CmdLst.Add
                (new Command(new VocabItem(vnum++, "Suppuration"), "Voice_Suppuration"));
            eMobility = _CmdLst.Add
                (new Command(new VocabItem(vnum++, "Mobility"), "Voice_Mobility"));
            eFurcation = _CmdLst.Add
                (new Command(new VocabItem(vnum++, "Furcation"), "Voice_Furcation"));

            eCompare = _CmdLst.Add
                (new Command(new VocabItem(vnum++, "Compare", "Compare <[opt]View>"), "Voice_Compare"));

            eDisplayOptionsFor = _CmdLst.Add
                (new Command(new VocabItem(vnum++, "Display Options For"), "Voice_DisplayOptionsFor"));

            // this is only for the curent selected item command
            _DropListVocab.Add(new Command(new VocabItem(1100, "Close"), "Voice_DropListVocabClose"));
            // Both phrase forms go to the same handler, which reads any trailing number from the
            // recognized text.
            _DropListVocab.Add(new Command(new VocabItem(1101, "Move Up <1-9>", "Move Up <[opt]1-9>"), "Voice_DropListVocabMoveUpNum"));
            _DropListVocab.Add(new Command(new VocabItem(1102, "Move Down <1-9>", "Move Down <[opt]1-9>"), "Voice_DropListVocabMoveDownNum"));
            _DropListVocab.Add(new Command(new VocabItem(1103, "Top"), "Voice_DropListVocabTop"));
            _DropListVocab.Add(new Command(new VocabItem(1104, "Bottom"), "Voice_DropListVocabBottom"));
        }

        public void InjectVoiceSend(IVoiceProvider voiceSender)
        {
            this._voiceSender = voiceSender;
        }

        /// <summary>
        /// SendCurOptions runs on navigator activation and on every mode change;
        /// SendInactiveOptions runs on deactivation. The two differ only in the code passed through
        /// to SendCommand.
        /// </summary>
        public void SendCurOptions()
        {
            SendList(3L);
        }

        public void SendInactiveOptions()
        {
            SendList(8L);
        }

        private void SendList(long opts)
        {
            if (_ComparePopUp || _DisplayOptionsForPopUp)
                _voiceSender.Voice.SendCommand("Exam Comparison List", this, "ExamComparisonList",
                    opts, _DropListVocab);
            else
            {
                // With options displayed, Show Options is hidden and Hide Options, Compare and
                // Display Options For are shown; with options hidden it is the reverse.
                bool _DisplayOptions = _navigator.GetDisplayOptions();
                _CmdLst[eShowOptions].Show = !_DisplayOptions;
                _CmdLst[eHideOptions].Show =  _DisplayOptions;
                _CmdLst[eCompare].Show = _DisplayOptions;
                _CmdLst[eDisplayOptionsFor].Show = _DisplayOptions;
                _voiceSender.Voice.SendCommand("Exam Comparison", this, "ExamComparison", opts, _CmdLst);
            }
        }

        public void InjectNavigator(ExamComparisonNavigator navigator)
        {
            _navigator = navigator;
            // Ties the sends to the navigator's activation events, so the provider gets a fresh
            // list each time the window gains or loses activation.
            _navigator.Activated += new SomethingChanged(SendCurOptions);
            _navigator.Deactivated += new SomethingChanged(SendInactiveOptions);
        }

        public void EnterCompareMode()
        {
            _ComparePopUp = true;
            SendCurOptions();
        }

        public void EnterDisplayOptionsForMode()
        {
            _DisplayOptionsForPopUp = true;
            SendCurOptions();
        }

        /// <summary>
        /// Clears both flags so the resend goes back to the main list.
        /// </summary>
        public void LeaveListbox()
        {
            _DisplayOptionsForPopUp = false;
            _ComparePopUp = false;
            SendCurOptions();
        }

        /// <summary>
        /// A return code of 3 resends the current vocabulary and 7 brings the navigator to the top;
        /// any other code does nothing.
        /// </summary>
        public void ReceiveCommand(string context, long RetCode, string RecognizedText)
        {
            // Make sure the correct command list is sent
            if (RetCode == 3L)
            {
                SendCurOptions();
            }
            else if (RetCode == 7L)
            {
                _navigator.BringToTop();
            }
        }

        public bool ActivateWin(IntPtr HWnd)
        {
            return _voiceSender.ActivateWindow(HWnd);
        }

        #region  ***** Voice XYZ Handlers *****
        public bool Voice_BtnSelectExams(Command vri, string context, string recogText)
        {
            _voiceSender.Voice.Speak(recogText);
            _navigator.BtnSelectExams();
            return false;
        }

        public bool Voice_ShowHideOptions(Command vri, string context, string recogText)
        {
            // BtnShowOptions returns the new display state; the vocabulary is resent first so the
            // Show and Hide commands match it, then the change is spoken.
            bool _DisplayOptions = _navigator.BtnShowOptions(this, null);
            SendCurOptions();
            string msg = "hiding";
            if (_DisplayOptions)
                msg = "showing";
            _voiceSender.Voice.Speak("Now " + msg + " the Options");
            return false;
        }

         public bool Voice_MucogingivalJunction(Command vri, string context, string recogText)
        {
            // The navigator call toggles the overlay and returns its new state; true speaks "Show"
            // and false speaks "Hide" before the command's text. The four handlers below follow
            // the same pattern.
            if (_navigator.MucogingivalNavigator())
                _voiceSender.Voice.Speak("Show " + vri.TtsText);
            else
                _voiceSender.Voice.Speak("Hide " + vri.TtsText);
            return false;
        }

        public bool Voice_Bleeding(Command vri, string context, string recogText)
        {
            if (_navigator.BleedingNavigator())
                _voiceSender.Voice.Speak("Show " + vri.TtsText);
            else
                _voiceSender.Voice.Speak("Hide " + vri.TtsText);
            return false;
        }

        public bool Voice_Suppuration(Command vri, string context, string recogText)
        {
            if (_navigator.SuppurationNavigator())
                _voiceSender.Voice.Speak("Show " + vri.TtsText);
            else
                _voiceSender.Voice.Speak("Hide " + vri.TtsText);
            return false;
        }

        public bool Voice_Mobility(Command vri, string context, string recogText)
        {
            if (_navigator.MobilityNavigator())
                _voiceSender.Voice.Speak("Show " + vri.TtsText);
            else
                _voiceSender.Voice.Speak("Hide " + vri.TtsText);
            return false;
        }

        public bool Voice_Furcation(Command vri, string context, string recogText)
        {
            if (_navigator.FurcationNavigator())
                _voiceSender.Voice.Speak("Show " + vri.TtsText);
            else
                _voiceSender.Voice.Speak("Hide " + vri.TtsText);
            return false;
        }
       /// <summary>
       /// Print, Close and the drop-list Close, Top and Bottom handlers return true; all other
       /// handlers return false.
       /// </summary>
       public bool Voice_Print(Command vri, string context, string recogText)
        {
            _navigator.PrintNavigator();
            return true;
        }

        public bool Voice_BtnClose(Command vri, string context, string recogText)
        {
            _navigator.btnCloseNavigator();
            return true;
        }

        public bool Voice_Compare(Command vri, string context, string recogText)
        {
            // Speaks the display text and opens the compare drop-down. The drop-list vocabulary is
            // only sent once EnterCompareMode sets its flag.
            _voiceSender.Voice.Speak(vri.TItm.DisplayText);
            _navigator.DropListDropDown(ActiveCtrlKey.tblCompare);
            return false;
        }

        public bool Voice_DisplayOptionsFor(Command vri, string context, string recogText)
        {
            _voiceSender.Voice.Speak(recogText);
            _navigator.DropListDropDown(ActiveCtrlKey.tblDisplayOptionsFor);
            return false;
        }

        public bool Voice_DropListVocabClose(Command vri, string context, string recogText)
        {
            _navigator.DropListCloseUp();
            return true;
        }

        public bool Voice_DropListVocabMoveUpNum(Command vri, string context, string recogText)
        {
            int num = 1;

            // "Move Up" alone is 7 characters, not longer than the 8-character prefix, so num
            // stays 1. "Move Up 3" leaves "3", so the list moves by -3. Int32.Parse throws if the
            // remaining text is not a number.
            if (recogText.Length > "Move Up ".Length)
                // check to see if we are asking to move more than one item
                // or the item number in the list
                num = Int32.Parse(recogText.Substring("Move Up ".Length));

            // The recognized text is spoken only when DropListMove reports that it moved.
            if (_navigator.DropListMove(-num))
                _voiceSender.Voice.Speak(recogText);

            return false;
        }

        public bool Voice_DropListVocabMoveDownNum(Command vri, string context, string recogText)
        {
            int num = 1;

            // Same as Move Up, but the count is passed as a positive number: "Move Down 2" gives
            // DropListMove(2).
            if (recogText.Length > "Move Down ".Length)
                // check to see if we are asking to move more than one item
                // or the item number in the list
                num = Int32.Parse(recogText.Substring("Move Down ".Length));

            if (_navigator.DropListMove(num))
                _voiceSender.Voice.Speak(recogText);

            return false;
        }

        public bool Voice_DropListVocabTop(Command vri, string context, string recogText)
        {
            _navigator.DropListTop();
            return true;
        }

        public bool Voice_DropListVocabBottom(Command vri, string context, string recogText)
        {
            _navigator.DropListBottom();
            return true;
        }
        #endregion
    }
}

/*
 * Registers the dialog's spoken commands with a voice provider and turns recognized phrases into
 * navigator calls. Each Command pairs a vocabulary id and phrase with a string matching a handler
 * method name below. The three Send methods post under the "NewExam" context: code 3 with the
 * list, code 8 with the list, or code 8 with null. ReceiveCommand answers the codes the provider
 * sends back.
 */
using System;
using Rallato.Perio.Common;
using BRIVINO.Interfaces.Voice;

namespace Rallato.Perio.NewExam
{
    /// <summary>
    /// This impliments the voice methods for the NewExam
    /// </summary>
    public class NewExamVoice : IReceiveFromVoice
    {
        private IVoiceProvider _voiceSender;
        private NewExamNavigator _navigator;

        /// <summary>
        /// Built once in the constructor and sent unchanged with each active or inactive update.
        /// </summary>
        private CommandList _CmdLst = new CommandList();

        /// <summary>
        /// Default Constructor
        /// </summary>
        public NewExamVoice()
        {
            // next is for top-level parsing, dictates what class gets called
            _CmdLst.Add(new Command(new VocabItem(100L,"OK"), "Voice_OK"));
            _CmdLst.Add(new Command(new VocabItem(101L,"Cancel"),"Voice_Cancel"));
            _CmdLst.Add(new Command(new VocabItem(102L,"Provider"),"Voice_Provider"));
            _CmdLst.Add(new Command(new VocabItem(1102L,"Today"), "Voice_Today"));
            _CmdLst.Add(new Command(new VocabItem(1103L,"Yesterday"), "Voice_Yesterday"));
            _CmdLst.Add(new Command(new VocabItem(1104L,"Tomorrow"), "Voice_Tomorrow"));
            _CmdLst.Add(new Command(new VocabItem(1105L,"Next Day"), "Voice_NextDay"));
            _CmdLst.Add(new Command(new VocabItem(1106L,"Previous Day"), "Voice_PreviousDay"));
            _CmdLst.Add(new Command(new VocabItem(1107L,"Next Week"), "Voice_NextWeek"));
            _CmdLst.Add(new Command(new VocabItem(1108L,"Previous Week"), "Voice_PreviousWeek"));
            _CmdLst.Add(new Command(new VocabItem(1109L,"Next Month"), "Voice_NextMonth"));
            _CmdLst.Add(new Command(new VocabItem(1110L,"Previous Month"), "Voice_PreviousMonth"));
            _CmdLst.Add(new Command(new VocabItem(1111L,"Next Year"), "Voice_NextYear"));
            _CmdLst.Add(new Command(new VocabItem(1112L,"Previous Year"), "Voice_PreviousYear"));
            // Up and Down step a week and Left and Right step a day, like moving on a month grid.
            // Page Up and Page Down step a month. The third argument repeats the phrase of the
            // command whose handler is reused.
            _CmdLst.Add(new Command(new VocabItem(1113L,"Up"), "Voice_PreviousWeek", "Previous Week"));
            _CmdLst.Add(new Command(new VocabItem(1114L,"Down"), "Voice_NextWeek", "Next Week"));
            _CmdLst.Add(new Command(new VocabItem(1115L,"Left"), "Voice_PreviousDay", "Previous Day"));
            _CmdLst.Add(new Command(new VocabItem(1116L,"Right"), "Voice_NextDay", "Next Day"));
            _CmdLst.Add(new Command(new VocabItem(1117L,"Page Up"), "Voice_PreviousMonth", "Previous Month"));
            _CmdLst.Add(new Command(new VocabItem(1118L,"Page Down"), "Voice_NextMonth", "Next Month"));
        }

        public void InjectVoiceSend(IVoiceProvider voiceSender)
        {
            _voiceSender = voiceSender;
        }

        /// <summary>
        /// Sent on Load and Activated, so these phrases are offered while the form has focus.
        /// </summary>
        public void SendCurOptions()
        {
            _voiceSender.Voice.SendCommand("New Exam", this, "NewExam", 3L, _CmdLst);
        }

        /// <summary>
        /// Sent on Deactivate, with the same list under code 8 instead of 3.
        /// </summary>
        public void SendInactiveOptions()
        {
            _voiceSender.Voice.SendCommand("New Exam", this, "NewExam", 8L, _CmdLst);
        }

        public void SendClosedOptions()
        {
            // Sent from the form's Closed event, with null in place of the command list.
            _voiceSender.Voice.SendCommand("New Exam", this, "NewExam", 8L, null);
        }

        public void InjectNavigator(NewExamNavigator navigator)
        {
            _navigator = navigator;
        }

        /// <summary>
        /// Code 3 resends the current options, and code 7 brings the form to the front through the
        /// navigator. Other codes are ignored.
        /// </summary>
        public void ReceiveCommand(string context, long RetCode, string RecognizedText)
        {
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

        // call back function to activate the window from persist
        public bool ActivateWin(IntPtr HWnd)
        {
            return _voiceSender.ActivateWindow(HWnd);
        }

        /// <summary>
        /// Runs the same check as the OK button, so a date that already has an exam shows the
        /// warning and the form stays open. OK and Provider return false, and the other handlers
        /// return true.
        /// </summary>
        public bool Voice_OK(Command vri, string context, String recogText)
        {
            _navigator.PressOKButton();
            return false;
        }

        public bool Voice_Cancel(Command vri, string context, String recogText)
        {
            _navigator.PressCancelButton();
            return true;
        }

        /// <summary>
        /// Opens the provider picker through the data object, then refreshes the short name box.
        /// </summary>
        public bool Voice_Provider(Command vri, string context, String recogText)
        {
            _navigator.SelectProvider();
            return false;
        }

        /// <summary>
        /// Today, Yesterday and Tomorrow set an absolute date from the system clock, whatever is
        /// selected, and mark a date as chosen.
        /// </summary>
        public bool Voice_Today(Command vri, string context, String recogText)
        {
            _navigator.SelectDateOnCalendar(System.DateTime.Today);
            return true;
        }

        public bool Voice_Yesterday(Command vri, string context, String recogText)
        {
            _navigator.SelectDateOnCalendar(System.DateTime.Today.AddDays(-1) );
            return true;
        }

        public bool Voice_Tomorrow(Command vri, string context, String recogText)
        {
            _navigator.SelectDateOnCalendar(System.DateTime.Today.AddDays(1));
            return true;
        }

        /// <summary>
        /// Relative steps start from the calendar's current selection. For example, Next Day from
        /// 28 February in a non-leap year selects 1 March.
        /// </summary>
        public bool Voice_NextDay(Command vri, string context, String recogText)
        {
            _navigator.CalendarDateSelectRelative(1, 0, 0);
            return true;
        }

        public bool Voice_PreviousDay(Command vri, string context, String recogText)
        {
            _navigator.CalendarDateSelectRelative(-1, 0, 0);
            return true;
        }

        public bool Voice_NextWeek(Command vri, string context, String recogText)
        {
            _navigator.CalendarDateSelectRelative(7, 0, 0);
            return true;
        }

        public bool Voice_PreviousWeek(Command vri, string context, String recogText)
        {
            _navigator.CalendarDateSelectRelative(-7, 0, 0);
            return true;
        }

        public bool Voice_NextMonth(Command vri, string context, String recogText)
        {
            _navigator.CalendarDateSelectRelative(0, 1, 0);
            return true;
        }

        public bool Voice_PreviousMonth(Command vri, string context, String recogText)
        {
            _navigator.CalendarDateSelectRelative(0, -1, 0);
            return true;
        }

        /// <summary>
        /// Year steps use AddYears, so 29 February moves to 28 February in a non-leap year.
        /// </summary>
        public bool Voice_NextYear(Command vri, string context, String recogText)
        {
            _navigator.CalendarDateSelectRelative(0, 0, 1);
            return true;
        }

        public bool Voice_PreviousYear(Command vri, string context, String recogText)
        {
            _navigator.CalendarDateSelectRelative(0, 0, -1);
            return true;
        }
    }
}

/*
 * Binds spoken commands to actions on a MoreInformationForm. The constructor builds the command
 * list, each entry pairing a vocabulary item with the name of one of the Voice_ handlers.
 * InjectMoreInformationForm and InjectVoiceSend must both be called before any vocabulary is sent
 * or any command arrives, because the handlers use the form or the voice provider directly.
 */
using System;
using BRIVINO.Interfaces.Voice;

namespace Rallato.Shared.Forms.MoreInformation
{
    /// <summary>
    /// Voice handler for the More Information dialog: selects the patient, closes, steps to the
    /// next appointment and moves through the family list.
    /// </summary>
    public class MoreInformationVoice : IReceiveFromVoice
    {
        private MoreInformationForm _ViewForm;
        private IVoiceProvider _voiceSender;
        private readonly CommandList _CmdLst = new CommandList();

        public MoreInformationVoice()
        {
            _CmdLst.Add(new Command(new VocabItem(100, "Select"), "Voice_Select", "Select patient"));
            _CmdLst.Add(new Command(new VocabItem(101, "Close"), "Voice_Close"));
            _CmdLst.Add(new Command(new VocabItem(102, "Next Appointment"), "Voice_NextAppointment", "Next appointment"));
            _CmdLst.Add(new Command(new VocabItem(300, "Move Up <1-9>", "Move Up <[opt]1-9>"), "Voice_MoveUpNum"));
            _CmdLst.Add(new Command(new VocabItem(301, "Move Down <1-9>", "Move Down <[opt]1-9>"), "Voice_MoveDownNum"));
            _CmdLst.Add(new Command(new VocabItem(302, "Page Up"), "Voice_PageUp"));
            _CmdLst.Add(new Command(new VocabItem(303, "Page Down"), "Voice_PageDown"));
            _CmdLst.Add(new Command(new VocabItem(304, "Top"), "Voice_Top"));
            _CmdLst.Add(new Command(new VocabItem(305, "Bottom"), "Voice_Bottom"));
        }

        public CommandList CmdLst
        {
            get { return _CmdLst; }
        }

        public void InjectMoreInformationForm(MoreInformationForm form)
        {
            _ViewForm = form;
        }

        public void InjectVoiceSend(IVoiceProvider voiceSender)
        {
            _voiceSender = voiceSender;
        }

        public void SendVocab(object sender, EventArgs e)
        {
            // Sends the whole command list under the "More Information" context with code 3;
            // UnloadVocab sends the same list with code 8.
            _voiceSender.Voice.SendCommand("More Information", this, "MoreInformation", 3L, _CmdLst);
        }

        public void UnloadVocab(object sender, EventArgs e)
        {
            _voiceSender.Voice.SendCommand("More Information", this, "MoreInformation", 8L, _CmdLst);
        }

        /// <summary>Code 3 resends the vocabulary, code 7 activates the dialog window.</summary>
        public void ReceiveCommand(string Context, long RetCode, string RecognizedText)
        {
            // Return codes other than 3 and 7 are ignored.
            switch (RetCode)
            {
                case 3L: SendVocab(this, null);
                    break;
                case 7L: _voiceSender.ActivateWindow(_ViewForm.Handle);
                    break;
            }
        }

        public bool Voice_Select(Command vri, string Context, string RecogTxt)
        {
            // Runs the form's own button handlers directly, with the form as sender and null event
            // args, so voice and mouse take the same path.
            _ViewForm.selectButtonClick(_ViewForm, null);
            return true;
        }

        public bool Voice_Close(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.closeButton_Click(_ViewForm, null);
            return true;
        }

        public bool Voice_NextAppointment(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.SelectNextAppt();
            return true;
        }

        public bool Voice_MoveUpNum(Command vri, string Context, string RecogTxt)
        {
            int cnt = 1;
            // A count is read only when text follows the prefix. "Move Up 3" is 9 characters,
            // longer than the 8 of "Move Up ", so Substring(8) gives "3" and the list moves by -3;
            // a bare "Move Up" keeps the count at 1.
            if (RecogTxt.Length > "Move Up ".Length)
                cnt = int.Parse(RecogTxt.Substring("Move Up ".Length));
            // The recognized phrase is spoken back only when ListMove reports that the move
            // happened.
            if (_ViewForm.ListMove(-cnt))
                _voiceSender.Voice.Speak(RecogTxt);
            return false;
        }

        public bool Voice_MoveDownNum(Command vri, string Context, string RecogTxt)
        {
            int cnt = 1;
            // "Move Down 2" is parsed the same way to 2, which is passed as a positive count.
            if (RecogTxt.Length > "Move Down ".Length)
                cnt = int.Parse(RecogTxt.Substring("Move Down ".Length));
            if (_ViewForm.ListMove(cnt))
                _voiceSender.Voice.Speak(RecogTxt);
            return false;
        }

        public bool Voice_PageUp(Command vri, string Context, string RecogTxt)
        {
            // Paging uses the signed direction -1 for up and 1 for down.
            _ViewForm.ListPage(-1);
            return true;
        }

        public bool Voice_PageDown(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.ListPage(1);
            return true;
        }

        public bool Voice_Top(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.ListTop();
            return true;
        }

        public bool Voice_Bottom(Command vri, string Context, string RecogTxt)
        {
            _ViewForm.ListBottom();
            return true;
        }
    }
}

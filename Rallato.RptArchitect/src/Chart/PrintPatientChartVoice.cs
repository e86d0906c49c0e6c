/*
 * Connects the chart print dialog to a voice provider. The constructor builds the fixed OK, Cancel
 * and Print Preview commands, and SendVocab and UnloadVocab turn them on and off under the
 * PrintPatientChart context. While the option combo box is open, a second list made from its items
 * is sent. Each command is paired with the name of one of the Voice_ methods below, which act on
 * the injected form's controls and click handlers. Both injected references are used without null
 * checks.
 */
using System;
using BRIVINO.Interfaces.Interop;
using BRIVINO.Interfaces.Voice;

namespace Rallato.RptArchitect.Chart
{
	/// <summary>
	/// Voice adapter for the chart print dialog: OK, Cancel and Print Preview, and, while the
	/// option list is dropped down, the names of the saved option sets. InjectVoiceSend and
	/// InjectPrintPatientChartForm must both be called before vocabulary is sent.
	/// </summary>
	public class PrintPatientChartVoice : IReceiveFromVoice
	{
		/// <summary>
		/// These are the vocabulary ids. Option set i gets OptionBase + i, so the third item (index
		/// 2) is 202, which keeps it apart from the fixed commands.
		/// </summary>
		private enum VoiceRC : long
		{
			OK = 100,
			Cancel = 101,
			PrintPreview = 102,
			OptionBase = 200
		}

		private readonly CommandList _CmdLst = new CommandList();
		/// <summary>
		/// Holds the option commands only between a drop-down and its close, and is null at other
		/// times.
		/// </summary>
		private CommandList _optionsLst;
		private IVoiceProvider _vp;
		private PrintPatientChart _ViewForm;

		public PrintPatientChartVoice()
		{
			_CmdLst.Add(new Command(new VocabItem((int)VoiceRC.OK, "OK"), "Voice_OK"));
			_CmdLst.Add(new Command(new VocabItem((int)VoiceRC.Cancel, "Cancel"), "Voice_Cancel"));
			_CmdLst.Add(new Command(new VocabItem((int)VoiceRC.PrintPreview, "Print Preview"), "Voice_PrintPreview"));
		}

		public void InjectVoiceSend(IVoiceProvider vp)
		{
			_vp = vp;
		}

		public void InjectPrintPatientChartForm(PrintPatientChart form)
		{
			_ViewForm = form;
		}

		public void SendVocab(Object sender, EventArgs e)
		{
			_vp.Voice.SendCommand("Print Patient Chart", this, "PrintPatientChart", (long)VoiceCommandType.ActivateSelect, _CmdLst);
		}

		public void UnloadVocab(Object sender, EventArgs e)
		{
			_vp.Voice.SendCommand("Print Patient Chart", this, "PrintPatientChart", (long)VoiceCommandType.DeactivateUnselect, _CmdLst);
		}

		public void Closed(Object sender, EventArgs e)
		{
			UnloadVocab(sender, e);
		}

		/// <summary>
		/// While the option list is open, each saved option set can be picked by its name.
		/// </summary>
		public void comboSelectOptions_DropDown(Object sender, EventArgs e)
		{
			// Rebuilt on each drop-down from the current items, so the spoken names follow the
			// list as it stands now.
			_optionsLst = new CommandList();
			for (int i = 0; i < _ViewForm.comboSelectOptions.Items.Count; i++)
				_optionsLst.Add(new Command(new VocabItem((int)VoiceRC.OptionBase + i, _ViewForm.comboSelectOptions.Items[i].ToString()), "Voice_SelectOption"));
			_vp.Voice.SendCommand("Print Patient Chart Options", this, "PrintPatientChartOptions", (long)VoiceCommandType.ActivateSelect, _optionsLst);
		}

		public void comboSelectOptions_DropDownClosed(Object sender, EventArgs e)
		{
			// A close with no earlier drop-down sends nothing. Resetting to null keeps a second
			// close from deactivating the list again.
			if (_optionsLst != null)
				_vp.Voice.SendCommand("Print Patient Chart Options", this, "PrintPatientChartOptions", (long)VoiceCommandType.DeactivateUnselect, _optionsLst);
			_optionsLst = null;
		}

		public void ReceiveCommand(string Context, long RetCode, string RecognizedText)
		{
			// ActivateSelect resends the vocabulary and stops. Only WindowActivated goes on to
			// bring the form's window forward, and other codes are ignored.
			switch (RetCode)
			{
				case (long)VoiceCommandType.ActivateSelect: SendVocab(this, null); return;
				case (long)VoiceCommandType.WindowActivated: break;
				default: return;
			}
			_vp.ActivateWindow(_ViewForm.Handle);
		}

		public bool Voice_OK(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.buttonOK_Click(_ViewForm, EventArgs.Empty);
			return true;
		}

		public bool Voice_Cancel(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.buttonCancel_Click(_ViewForm, EventArgs.Empty);
			return true;
		}

		public bool Voice_PrintPreview(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.checkBoxPrintPreview.Checked = !_ViewForm.checkBoxPrintPreview.Checked;
			_vp.Voice.Speak((_ViewForm.checkBoxPrintPreview.Checked ? "Preview" : "No Preview"));
			return false;
		}

		public bool Voice_SelectOption(Command vri, string Context, string RecogTxt)
		{
			// Looks for an exact match of the recognized text. When none is found, the selection
			// stays as it was and the list still closes.
			int index = _ViewForm.comboSelectOptions.FindStringExact(RecogTxt);
			if (index >= 0)
				_ViewForm.comboSelectOptions.SelectedIndex = index;
			_ViewForm.comboSelectOptions.DroppedDown = false;
			return true;
		}
	}
}

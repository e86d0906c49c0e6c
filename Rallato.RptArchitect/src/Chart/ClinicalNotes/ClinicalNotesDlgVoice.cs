/*
 * Connects a voice provider to a ClinicalNotesDlg. The constructor fills one CommandList with five
 * spoken phrases, each paired with a string that matches one of the Voice_ methods below.
 * SendVocab and UnloadVocab activate and deactivate that list under the "Print Clinical Notes"
 * context. Recognized phrases either press the dialog's OK or Cancel handlers, or toggle one of
 * its hide flags and speak the new state aloud. InjectVoiceSend and InjectClinicalNotesDlg must
 * both run before vocabulary is sent or commands arrive, because every handler reads _vp and
 * _ViewForm.
 */
using System;
using System.Windows.Forms;

using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.TxCases;

using Rallato.Customizer;
using BRIVINO.Interfaces.Voice;
using BRIVINO.Interfaces.Interop;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

#region AppLocalResources
#endregion RegisterAppLocalResources

namespace Rallato.RptArchitect.Chart.ClinicalNotes
{
	public class ClinicalNotesDlgVoice : IReceiveFromVoice
	{
		/// <summary>
		/// Each value is the id given to one VocabItem, so every phrase has its own code.
		/// </summary>
		private enum VoiceRC : long
		{
			OK					= 100,
			Cancel				= 101,
			HidePatientSSN		= 102,
			HidePatientChartNumber	= 103,
			HidePatientBirthday	= 104
		}

		public ClinicalNotesDlgVoice()
		{
			eOK = this._CmdLst.Add( new Command( new VocabItem( (int) VoiceRC.OK, "OK"),
				"Voice_OK") );

			eCancel = this._CmdLst.Add( new Command( new VocabItem( (int) VoiceRC.Cancel, "Cancel"),
				"Voice_Cancel") );

			// Only the wording depends on the region. Canada ("CAN") hears "SIN" and other regions
			// hear "Social Security". Both phrases use the same id and the same handler.
			string regionIsoName = System.Globalization.RegionInfo.CurrentRegion.ThreeLetterISORegionName;
			if (regionIsoName == "CAN")
			{
				eHidePatientSSN = this._CmdLst.Add( new Command(new VocabItem((int) VoiceRC.HidePatientSSN, 
				"Hide Patient SIN", "Hide Patient SIN <[opt] Number>"), "Voice_HidePatientSSN") );
			}
			else
			{
				eHidePatientSSN = this._CmdLst.Add( new Command(new VocabItem((int) VoiceRC.HidePatientSSN, 
				"Hide Patient Social [Security Number]", "Hide Patient Social <[opt] Security Number>"), "Voice_HidePatientSSN") );
			}

			eHidePatientChartNumber = this._CmdLst.Add( new Command(new VocabItem((int) VoiceRC.HidePatientChartNumber, 
				"Hide Patient Chart Number"), "Voice_HidePatientChartNumber") );

			eHidePatientBirthday = this._CmdLst.Add( new Command(new VocabItem((int) VoiceRC.HidePatientBirthday, 
				"Hide Patient Birthday"), "Voice_HidePatientBirthday") );

		} 

		#region Voice Attributes & Properties
		private long eOK;
		private long eCancel;
		private long eHidePatientSSN;
		private long eHidePatientChartNumber;
		private long eHidePatientBirthday;
		/// <summary>
		/// The same list instance is passed to both the activate and the deactivate call.
		/// </summary>
		private BRIVINO.Interfaces.Voice.CommandList _CmdLst = new BRIVINO.Interfaces.Voice.CommandList();
		private IVoiceProvider	_vp;
		private ClinicalNotesDlg _ViewForm;
		#endregion

		#region Voice Obligatory Sends
		public void InjectVoiceSend( BRIVINO.Interfaces.Voice.IVoiceProvider vp)
		{
			_vp = vp;
		}

		public void InjectClinicalNotesDlg(ClinicalNotesDlg cnd)
		{
			this._ViewForm = cnd;
		}

		public void SendVocab(Object sender, EventArgs e)
		{
			_vp.Voice.SendCommand( "Print Clinical Notes", this,
				"PrintClinicalNotes", (long)VoiceCommandType.ActivateSelect, this._CmdLst);
		}

		public void UnloadVocab(Object sender, EventArgs e)
		{
			_vp.Voice.SendCommand( "Print Clinical Notes", this,
				"PrintClinicalNotes", (long)VoiceCommandType.DeactivateUnselect, this._CmdLst);
		}

		/// <summary>
		/// ActivateSelect re-sends the vocabulary and returns. WindowActivated falls through to
		/// bring the dialog's window forward. Any other code is ignored.
		/// </summary>
		public void ReceiveCommand( string Context, long RetCode, string RecognizedText)
		{
			switch (RetCode)
			{
				case /*Context*/ (long) VoiceCommandType.ActivateSelect : SendVocab(this, null); return;
				case /*Window*/ (long) VoiceCommandType.WindowActivated : break; 
				default : return;
			}

			_vp.ActivateWindow(_ViewForm.Handle);
		}
		#endregion

		#region Voice Command Methods
		/// <summary>
		/// Calls the dialog's click handler directly with a null EventArgs. Unlike the hide
		/// commands, it returns true.
		/// </summary>
		public bool Voice_OK(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.OkButton_Click(_ViewForm, null);
			return true;
		}

		public bool Voice_Cancel(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.BtnCancel_Click(_ViewForm, null);
			return true;
		}

		public bool Voice_HidePatientSSN(Command vri, string Context, string RecogTxt)
		{
			// The flag is toggled before speaking, so the speech reports the new state. For
			// example, false becomes true and the voice says "Hide Patient ...".
			_ViewForm.HidePatientSSN = !_ViewForm.HidePatientSSN;

			// The region is read again here rather than stored by the constructor, so the spoken
			// wording follows the region at the moment of the command.
			string regionIsoName = System.Globalization.RegionInfo.CurrentRegion.ThreeLetterISORegionName;
			if (regionIsoName == "CAN")
			{
				_vp.Voice.Speak((_ViewForm.HidePatientSSN ? "Hide" : "Show") + " Patient Social Insurance Number");
			}
			else
			{
				_vp.Voice.Speak((_ViewForm.HidePatientSSN ? "Hide" : "Show") + " Patient Social Security Number");
			}

			// Return false, so the asynch command isn't invoked twice!
			return false;
		}

		public bool Voice_HidePatientChartNumber(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.HidePatChartNumber = !_ViewForm.HidePatChartNumber;
			
			_vp.Voice.Speak((_ViewForm.HidePatChartNumber ? "Hide" : "Show") + " Patient Chart Number");

			// Return false, so the asynch command isn't invoked twice!
			return false;
		}

		public bool Voice_HidePatientBirthday(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.HidePatientBirthday = !_ViewForm.HidePatientBirthday;
			

			_vp.Voice.Speak((_ViewForm.HidePatientBirthday ? "Hide" : "Show") + " Patient Birthday");

			// Return false, so the asynch command isn't invoked twice!
			return false;
		}
		#endregion

	}
}

using System;
using BRIVINO.Interfaces.Voice;

namespace Rallato.Perio.PrintExam
{
	/// <summary>
	/// Class that implements print exam voice processing.
	/// </summary>
	public class PrintExamVoice : IReceiveFromVoice
	{
		/// <summary>
		/// Return codes matched in ReceiveCommand; VoiceIsActive and VoiceIsGrammarDeactivated are
		/// also passed as the state in SendCommand, so changing them changes both directions.
		/// </summary>
		private const long VoiceIsActive = 3;
		private const long VoiceHasCursorAccess = 7;
		private const long VoiceIsGrammarDeactivated = 8;

		private IVoiceProvider _voiceProvider;
		private PrintExamNavigator _navigator;

		public PrintExamVoice()
		{
			// Each entry pairs a spoken phrase with the name of a public method on this class; the
			// name must match a Voice_ method exactly, so renaming one without the other
			// disconnects the command.
			_CmdLst.Add( new BRIVINO.Interfaces.Voice.Command( new VocabItem( 101, "Print" ),		"Voice_Print" ) );
			_CmdLst.Add( new BRIVINO.Interfaces.Voice.Command( new VocabItem( 102, "Cancel" ),		"Voice_Cancel" ) );

			_CmdLst.Add( new BRIVINO.Interfaces.Voice.Command( new VocabItem( 103, "Print Letters Automatically" ),	"Voice_PrintLettersAutomatically" ) );

			// The 2xx ids are the letter commands and the 3xx ids are the chart commands; keep new
			// ids unique within this list.
			_CmdLst.Add( new BRIVINO.Interfaces.Voice.Command( new VocabItem( 206, "All Letters" ),					"Voice_LettersAll" ) );
			_CmdLst.Add( new BRIVINO.Interfaces.Voice.Command( new VocabItem( 207, "Insurance Consultant" ),	"Voice_LettersInsuranceConsultant" ) );
			_CmdLst.Add( new BRIVINO.Interfaces.Voice.Command( new VocabItem( 208, "Patient File" ),	"Voice_LettersPatientFile" ) );
			_CmdLst.Add( new BRIVINO.Interfaces.Voice.Command( new VocabItem( 209, "Patient Initial" ),	"Voice_LettersPatientInitial" ) );
			_CmdLst.Add( new BRIVINO.Interfaces.Voice.Command( new VocabItem( 210, "Patient Progress" ),	"Voice_LettersPatientProgress" ) );
			_CmdLst.Add( new BRIVINO.Interfaces.Voice.Command( new VocabItem( 211, "Patient Completion" ),	"Voice_LettersPatientCompletion" ) );
			_CmdLst.Add( new BRIVINO.Interfaces.Voice.Command( new VocabItem( 212, "Referring Dentist Initial" ),	"Voice_LettersReferringDentistInitial" ) );
			_CmdLst.Add( new BRIVINO.Interfaces.Voice.Command( new VocabItem( 213, "Referring Dentist Progress" ),	"Voice_LettersReferringDentistProgress" ) );
			_CmdLst.Add( new BRIVINO.Interfaces.Voice.Command( new VocabItem( 214, "Referring Dentist Completion" ),	"Voice_LettersReferringDentistCompletion" ) );

			_CmdLst.Add( new BRIVINO.Interfaces.Voice.Command( new VocabItem( 306, "All Charts" ),				"Voice_ChartAll" ) );
			_CmdLst.Add( new BRIVINO.Interfaces.Voice.Command( new VocabItem( 307, "Data Chart" ),			"Voice_ChartDataChart" ) );
			_CmdLst.Add( new BRIVINO.Interfaces.Voice.Command( new VocabItem( 308, "Pocket Depths Only" ),		"Voice_ChartPocketDepthsOnly" ) );
			_CmdLst.Add( new BRIVINO.Interfaces.Voice.Command( new VocabItem( 309, "Graphic Chart" ),		"Voice_ChartGraphicChart" ) );
			// The second string is the grammar form, where the bracketed optional part lets
			// "Combined Graphic" alone match this command.
			_CmdLst.Add( new BRIVINO.Interfaces.Voice.Command( new VocabItem( 310, "Combined Graphic and Data Chart", "Combined Graphic <[opt] and Data Chart>" ),	"Voice_ChartCombinedGraphicAndDataChart" ) );
		}

		/// <summary>
		/// Injects the voice provider (BRIVINO) into this object.
		/// </summary>
		/// <param name="voiceProvider"></param>
		public void InjectVoiceProvider( IVoiceProvider voiceProvider )
		{
			_voiceProvider = voiceProvider;
		}

		/// <summary>
		/// Injects the print exam navigator into this object.
		/// </summary>
		/// <param name="navigator"></param>
		public void InjectNavigator( PrintExamNavigator navigator )
		{
			_navigator = navigator;
		}

		/// <summary>
		/// One list built in the constructor is reused by every SendCommand call that passes
		/// commands.
		/// </summary>
		CommandList _CmdLst = new CommandList();


		/// <summary>
		/// Send options based on the current content of the print exam.
		/// </summary>
		public void SendCurOptions()
		{
			// Both injected objects must be set before any Send or Receive call, since none of
			// them checks for null.
			_voiceProvider.Voice.SendCommand( "Print Exam",
				this, "PrintExam",
				VoiceIsActive,
				_CmdLst );
		}


		/// <summary>
		/// Send options for when the print exam is inactive.
		/// </summary>
		public void SendInactiveOptions()
		{
			_voiceProvider.Voice.SendCommand( "Print Exam",
				this, "PrintExam",
				VoiceIsGrammarDeactivated, _CmdLst );
		}

		/// <summary>
		/// Send options for when the print exam is closed.
		/// </summary>
		public void SendClosedOptions()
		{
			// Passing no command list, unlike SendInactiveOptions, which keeps sending the list
			// while deactivating the grammar.
			_voiceProvider.Voice.SendCommand( "Print Exam",
				this, "PrintExam",
				VoiceIsGrammarDeactivated, null );
		}

		/// <summary>
		/// Receives BRIVINO voice commands (e.g. opening and closing the print exam).
		/// </summary>
		/// <param name="context"></param>
		/// <param name="RetCode"></param>
		/// <param name="RecognizedText"></param>
		public void ReceiveCommand( string context, long RetCode, string RecognizedText )
		{
			// Only the active and cursor-access codes are handled; any other code, including
			// grammar-deactivated, is ignored.
			switch ( RetCode )
			{
				// Resends the full command list each time the provider reports the window as
				// active.
				case VoiceIsActive:			SendCurOptions(); return;
				case VoiceHasCursorAccess:	_navigator.BringToTop(); return;
			}
		}

		/// <summary>
		/// Tells BRIVINO (the voice provider) to activate the print exam window.
		/// </summary>
		/// <param name="HWnd"></param>
		/// <returns></returns>
		public bool ActivateWin( IntPtr HWnd )
		{
			return _voiceProvider.ActivateWindow( HWnd );
		}

		/// <summary>
		/// Voice command: Print Letters Automatically
		/// </summary>
		/// <param name="vri"></param>
		/// <param name="context"></param>
		/// <param name="recogText"></param>
		/// <returns></returns>
		public bool Voice_PrintLettersAutomatically( Command vri, string context, string recogText )
		{
			// The navigator toggles the setting and returns its new state, which decides the
			// spoken confirmation.
			bool UsePrintLettersAutomatically = _navigator.Voice_PrintLettersAutomatically();

			if ( UsePrintLettersAutomatically )
				_voiceProvider.Voice.Speak( "Print the Letters Automatically" );
			else
				_voiceProvider.Voice.Speak( "Not Printing the Letters Automatically" );

			// Selection commands return false while Print and Cancel return true; keep that split
			// when adding a command, because the provider reads the result.
			return false;
		}

		/// <summary>
		/// Voice command: Print
		/// </summary>
		/// <param name="vri"></param>
		/// <param name="context"></param>
		/// <param name="recogText"></param>
		/// <returns></returns>
		public bool Voice_Print( Command vri, string context, string recogText )
		{
			_navigator.Voice_Print();
			// True after Print or Cancel, the two commands that end the dialog.
			return true;
		}

		/// <summary>
		/// Voice command: Cancel
		/// </summary>
		/// <param name="vri"></param>
		/// <param name="context"></param>
		/// <param name="recogText"></param>
		/// <returns></returns>
		public bool Voice_Cancel( Command vri, string context, string recogText )
		{
			_navigator.Voice_Cancel();
			return true;
		}
		/// <summary>
		/// Voice command: Letters All
		/// </summary>
		/// <param name="vri"></param>
		/// <param name="context"></param>
		/// <param name="recogText"></param>
		/// <returns></returns>
		public bool Voice_LettersAll( Command vri, string context, string recogText )
		{
			// The navigator's result tells whether all letters are now selected or none are, so
			// the confirmation matches the new state.
			bool SelAll = _navigator.Voice_LettersAll();

			if ( SelAll )
				_voiceProvider.Voice.Speak( "Print All Letters" );
			else
				_voiceProvider.Voice.Speak( "Print No Letters" );

			return false;
		}

		/// <summary>
		/// Voice command: Letters Insurance Consultant
		/// </summary>
		/// <param name="vri"></param>
		/// <param name="context"></param>
		/// <param name="recogText"></param>
		/// <returns></returns>
		public bool Voice_LettersInsuranceConsultant( Command vri, string context, string recogText )
		{
			// The index passed to Voice_LettersItem is the letter's position in the navigator's
			// list: 0 through 7 follow the order of ids 207 through 214; reordering either side
			// makes the wrong letter toggle. Here the spoken name comes from the command's TtsText
			// rather than a fixed string.
			if ( _navigator.Voice_LettersItem( 0 ) )
				_voiceProvider.Voice.Speak( "Print the " + vri.TtsText );
			else
				_voiceProvider.Voice.Speak( "Not Printing the " + vri.TtsText );

			return false;
		}

		/// <summary>
		/// Voice command: Letters Patient File
		/// </summary>
		/// <param name="vri"></param>
		/// <param name="context"></param>
		/// <param name="recogText"></param>
		/// <returns></returns>
		public bool Voice_LettersPatientFile( Command vri, string context, string recogText )
		{
			if ( _navigator.Voice_LettersItem( 1 ) )
				_voiceProvider.Voice.Speak( "Print the Patient File Letter" );
			else
				_voiceProvider.Voice.Speak( "Not Printing the Patient File Letter" );

			return false;
		}

		/// <summary>
		/// Voice command: Letters Patient Initial
		/// </summary>
		/// <param name="vri"></param>
		/// <param name="context"></param>
		/// <param name="recogText"></param>
		/// <returns></returns>
		public bool Voice_LettersPatientInitial( Command vri, string context, string recogText )
		{
			if ( _navigator.Voice_LettersItem( 2 ) )
				_voiceProvider.Voice.Speak( "Print the Patient Initial Letter" );
			else
				_voiceProvider.Voice.Speak( "Not Printing the Patient Initial Letter" );

			return false;
		}

		/// <summary>
		/// Voice command: Letters Patient Progress
		/// </summary>
		/// <param name="vri"></param>
		/// <param name="context"></param>
		/// <param name="recogText"></param>
		/// <returns></returns>
		public bool Voice_LettersPatientProgress( Command vri, string context, string recogText )
		{
			if ( _navigator.Voice_LettersItem( 3 ) )
				_voiceProvider.Voice.Speak( "Print the Patient Progress Letter" );
			else
				_voiceProvider.Voice.Speak( "Not Printing the Patient Progress Letter" );

			return false;
		}

		/// <summary>
		/// Voice command: Letter Patient Completion
		/// </summary>
		/// <param name="vri"></param>
		/// <param name="context"></param>
		/// <param name="recogText"></param>
		/// <returns></returns>
		public bool Voice_LettersPatientCompletion( Command vri, string context, string recogText )
		{
			if ( _navigator.Voice_LettersItem( 4 ) )
				_voiceProvider.Voice.Speak( "Print the Patient Completion Letter" );
			else
				_voiceProvider.Voice.Speak( "Not Printing the Patient Completion Letter" );

			return false;
		}

		/// <summary>
		/// Voice command: Letter Referring Dentist Initial
		/// </summary>
		/// <param name="vri"></param>
		/// <param name="context"></param>
		/// <param name="recogText"></param>
		/// <returns></returns>
		public bool Voice_LettersReferringDentistInitial( Command vri, string context, string recogText )
		{
			if ( _navigator.Voice_LettersItem( 5 ) )
				_voiceProvider.Voice.Speak( "Print the Referring Dentist Initial Letter" );
			else
				_voiceProvider.Voice.Speak( "Not Printing the Referring Dentist Initial Letter" );

			return false;
		}
		/// <summary>
		/// Voice command: Letter Referring Dentist Progress
		/// </summary>
		/// <param name="vri"></param>
		/// <param name="context"></param>
		/// <param name="recogText"></param>
		/// <returns></returns>
		public bool Voice_LettersReferringDentistProgress( Command vri, string context, string recogText )
		{
			if ( _navigator.Voice_LettersItem( 6 ) )
				_voiceProvider.Voice.Speak( "Print the Referring Dentist Progress Letter" );
			else
				_voiceProvider.Voice.Speak( "Not Printing the Referring Dentist Progress Letter" );

			return false;
		}

		/// <summary>
		/// Voice command: Letter Referring Dentist Completion
		/// </summary>
		/// <param name="vri"></param>
		/// <param name="context"></param>
		/// <param name="recogText"></param>
		/// <returns></returns>
		public bool Voice_LettersReferringDentistCompletion( Command vri, string context, string recogText )
		{
			if ( _navigator.Voice_LettersItem( 7 ) )
				_voiceProvider.Voice.Speak( "Print the Referring Dentist Completion Letter" );
			else
				_voiceProvider.Voice.Speak( "Not Printing the Referring Dentist Completion Letter" );

			return false;
		}

		/// <summary>
		/// Voice command: Chart All
		/// </summary>
		/// <param name="vri"></param>
		/// <param name="context"></param>
		/// <param name="recogText"></param>
		/// <returns></returns>
		public bool Voice_ChartAll( Command vri, string context, string recogText )
		{
			bool SelAll = _navigator.Voice_ChartAll();

			if ( SelAll )
				_voiceProvider.Voice.Speak( "Print All Perio Charts" );
			else
				_voiceProvider.Voice.Speak( "Print No Perio Charts" );

			return false;
		}

		/// <summary>
		/// Voice command: Chart Data Chart
		/// </summary>
		/// <param name="vri"></param>
		/// <param name="context"></param>
		/// <param name="recogText"></param>
		/// <returns></returns>
		public bool Voice_ChartDataChart( Command vri, string context, string recogText )
		{
			// Chart indexes 0 through 3 follow ids 307 through 310 in the same way.
			if ( _navigator.Voice_ChartItem( 0 ) )
				_voiceProvider.Voice.Speak( "Print the Data Chart Report" );
			else
				_voiceProvider.Voice.Speak( "Not Printing the Data Chart Report" );

			return false;
		}

		/// <summary>
		/// Voice command: Chart Pocket Depths Only
		/// </summary>
		/// <param name="vri"></param>
		/// <param name="context"></param>
		/// <param name="recogText"></param>
		/// <returns></returns>
		public bool Voice_ChartPocketDepthsOnly( Command vri, string context, string recogText )
		{
			if ( _navigator.Voice_ChartItem( 1 ) )
				_voiceProvider.Voice.Speak( "Print the Pocket Depths Only Report" );
			else
				_voiceProvider.Voice.Speak( "Not Printing the Pocket Depths Only Report" );

			return false;
		}

		/// <summary>
		/// Voice command: Chart Graphic Chart
		/// </summary>
		/// <param name="vri"></param>
		/// <param name="context"></param>
		/// <param name="recogText"></param>
		/// <returns></returns>
		public bool Voice_ChartGraphicChart( Command vri, string context, string recogText )
		{
			if ( _navigator.Voice_ChartItem( 2 ) )
				_voiceProvider.Voice.Speak( "Print the Graphic Chart Report" );
			else
				_voiceProvider.Voice.Speak( "Not Printing the Graphic Chart Report" );

			return false;
		}

		/// <summary>
		/// Voice command: Chart Combined Graphic And Data Chart
		/// </summary>
		/// <param name="vri"></param>
		/// <param name="context"></param>
		/// <param name="recogText"></param>
		/// <returns></returns>
		public bool Voice_ChartCombinedGraphicAndDataChart( Command vri, string context, string recogText )
		{
			if ( _navigator.Voice_ChartItem( 3 ) )
				_voiceProvider.Voice.Speak( "Print the Combined Graphic and Data Chart Report" );
			else
				_voiceProvider.Voice.Speak( "Not Printing the Combined Graphic and Data Chart Report" );

			return false;
		}
   }
}

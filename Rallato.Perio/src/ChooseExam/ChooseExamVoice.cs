/*
 * Connects the voice provider to the exam chooser. The constructor builds a command list for the
 * dialog kind, and each Command names the handler method that receives its phrase. InjectNavigator
 * ties Load and UnloadVoice to the navigator's Activated and Deactivated events. As a result, the
 * list is sent with the Query code when the window activates and with the Unload code when it
 * deactivates. The handlers forward to the navigator, which drives the view. InjectVoiceSend must
 * come before any activation, because Load, UnloadVoice and every spoken reply use _voiceSender.
 */
using System;

using Rallato.Common;
using Rallato.Perio;
using Rallato.Perio.Common;
using Rallato.PerioResources;

using Rallato.POAssist;

namespace Rallato.Perio.ChooseExam
{
	/// <summary>
	/// Registers a spoken command list per dialog kind and routes recognised commands to the
	/// navigator.
	/// </summary>
	public class ChooseExamVoice : BRIVINO.Interfaces.Voice.IReceiveFromVoice
	{
		ChooseExamDialogKind _dlgKind;
		IChooseExamNavigator _navigator;
		BRIVINO.Interfaces.Voice.IVoiceProvider _voiceSender;
		BRIVINO.Interfaces.Voice.CommandList _commandList;
		int eOKButton;
		int eCancel;
		int eMoveUp;
		int eMoveDown;
		int ePageUp;
		int ePageDown;
		int eTop;
		int eBottom;
		int eSelect;

		public bool LoadedCalled = false;
		/// <summary>
		/// Holds the last recognised command: the raw text for OK, and a fixed label for cancel,
		/// page, top, bottom, select and queries. The move handlers leave it unchanged.
		/// </summary>
		public string _RecCmd = null;
		public IChooseExamNavigator Navigator
		{
			get{ return _navigator; }
			set{ _navigator = value; }
		}
		public BRIVINO.Interfaces.Voice.CommandList CommandList
		{
			get{ return _commandList; }
		}

		public ChooseExamVoice( ChooseExamDialogKind dlgKind )
		{
			// Vocabulary ids count upward from 100 in the order added; Select is added only for
			// comparison.
			long itemCnt = 100;
			_dlgKind = dlgKind;
			_commandList = new BRIVINO.Interfaces.Voice.CommandList();
			// The spoken OK word is the button text without its mnemonic ampersand, e.g. "Open".
			string okButtonName = ChooseExamDialog.OKButtonName(_dlgKind).Replace("&",string.Empty);
			// The second argument of each Command names the Voice_ handler below for that phrase,
			// so renaming a handler means changing this string too.
			eOKButton = _commandList.Add( new BRIVINO.Interfaces.Voice.Command( new BRIVINO.Interfaces.Voice.VocabItem( itemCnt++, okButtonName ), "Voice_OK") );
			eCancel = _commandList.Add( new BRIVINO.Interfaces.Voice.Command( new BRIVINO.Interfaces.Voice.VocabItem( itemCnt++ , "Cancel" ), "Voice_Cancel" ) );
			// Voice_MoveUpCnt handles this phrase both bare and with a trailing digit.
			eMoveUp = _commandList.Add( new BRIVINO.Interfaces.Voice.Command( new BRIVINO.Interfaces.Voice.VocabItem( itemCnt++ , "Move Up <1-9>", "Move Up <[opt]1-9>" ), "Voice_MoveUpCnt" ) );
			eMoveDown = _commandList.Add( new BRIVINO.Interfaces.Voice.Command( new BRIVINO.Interfaces.Voice.VocabItem( itemCnt++ , "Move Down <1-9>","Move Down <[opt]1-9>" ), "Voice_MoveDownCnt" ) );
			ePageUp = _commandList.Add( new BRIVINO.Interfaces.Voice.Command( new BRIVINO.Interfaces.Voice.VocabItem( itemCnt++ , "Page Up" ), "Voice_PageUp" ) );
			ePageDown = _commandList.Add( new BRIVINO.Interfaces.Voice.Command( new BRIVINO.Interfaces.Voice.VocabItem( itemCnt++ , "Page Down" ), "Voice_PageDown" ) );
			eTop = _commandList.Add( new BRIVINO.Interfaces.Voice.Command( new BRIVINO.Interfaces.Voice.VocabItem( itemCnt++ , "Top" ), "Voice_Top" ) );
			eBottom = _commandList.Add( new BRIVINO.Interfaces.Voice.Command( new BRIVINO.Interfaces.Voice.VocabItem( itemCnt++ , "Bottom" ), "Voice_Bottom" ) );
			if( ChooseExamDialogKind.SelectCompareExams == dlgKind )
				eSelect = _commandList.Add( new BRIVINO.Interfaces.Voice.Command( new BRIVINO.Interfaces.Voice.VocabItem( itemCnt++ , "Select" ), "Voice_Select" ) );
		}
		/// <summary>
		/// Loads the vocabulary when the window activates and unloads it on deactivation.
		/// </summary>
		public void InjectNavigator( IChooseExamNavigator navigator )
		{
			Navigator = navigator;
			// Each call adds another pair of subscriptions. ChooseExamDialog calls this once,
			// after InjectVoiceSend.
			_navigator.Activated	+= new SomethingChanged( Load );
			_navigator.Deactivated	+= new SomethingChanged( UnloadVoice );
		}
		public void Load()
		{
			LoadedCalled = true;
			// Sends the title, this receiver and the command list with the Query code.
			// ReceiveCommand calls Load again whenever the provider queries.
			_voiceSender.Voice.SendCommand( ChooseExamDialog.TitleBarText(_dlgKind),
				this, "Open/Delete/Select Exam", BRIVINO.Interfaces.Voice.Commands.Query, _commandList );
		}
		
		
		public void UnloadVoice()
		{
			// Uses the same title, context and command list as Load, but with the Unload code.
			_voiceSender.Voice.SendCommand( ChooseExamDialog.TitleBarText(_dlgKind),
				this, "Open/Delete/Select Exam", BRIVINO.Interfaces.Voice.Commands.Unload, CommandList );
		}

		public void InjectVoiceSend( BRIVINO.Interfaces.Voice.IVoiceProvider voiceSender )
		{
			_voiceSender = voiceSender;
		}

		#region IReceiveFromVoice Members
		/// <summary>
		/// Speaks a confirmation only if the dialog actually closed with OK; the perio selection
		/// kind says nothing.
		/// </summary>
		public bool Voice_OK( BRIVINO.Interfaces.Voice.Command vri, string context, string recogText )
		{
			_RecCmd = recogText;
			// Navigator.OK returns true only when the view closed with OK, so a declined delete or
			// too few checked exams produces no speech.
			if( Navigator.OK() )
			{
				switch( _dlgKind )
				{ 
					case ChooseExamDialogKind.Open :
                        _voiceSender.Voice.Speak("Exam Opened");
						break;
					case ChooseExamDialogKind.Delete:
						_voiceSender.Voice.Speak("Exam Deleted");
						break;
					case ChooseExamDialogKind.SelectCompareExams :
						_voiceSender.Voice.Speak("Exams Selected");
						break;
					default :
						break;
				}
			}
			return false;
		}
		public bool Voice_Cancel( BRIVINO.Interfaces.Voice.Command vri, string context, string recogText )
		{
			_RecCmd = "Cancel";
			Navigator.Cancel();
			return true;
		}
		public bool Voice_MoveUpCnt( BRIVINO.Interfaces.Voice.Command vri, string context, string recogText )
		{
			int cnt = 1;
			// Text longer than the prefix carries a count from 1 to 9; bare "Move Up" moves one
			// row.
			if( recogText.Length > "Move Up ".Length )
			{
				// "Move Up 3" is nine characters, longer than the eight-character prefix, so
				// Substring(8) yields "3" and the move is -3. Text after the prefix that is not a
				// number makes int.Parse throw.
				cnt = int.Parse(recogText.Substring("Move Up ".Length));
			}
			// Repeats the phrase only when the selection really moved.
			if( Navigator.Move(-cnt) )
				_voiceSender.Voice.Speak(recogText);

			return false;
		}
		public bool Voice_MoveDownCnt( BRIVINO.Interfaces.Voice.Command vri, string context, string recogText )
		{
			int cnt = 1;
			if( recogText.Length > "Move Down ".Length )
			{
				// Parses the same way as Voice_MoveUpCnt with a ten-character prefix, so "Move
				// Down 2" moves +2.
				cnt = int.Parse(recogText.Substring("Move Down ".Length));
			}
			if( Navigator.Move(cnt) )
				_voiceSender.Voice.Speak(recogText);

			return false;
		}
		public bool Voice_PageUp( BRIVINO.Interfaces.Voice.Command vri, string context, string recogText )
		{
			_RecCmd = "Page -1";
			// The page size comes from the view's visible row count, not from anything spoken.
			Navigator.Page(-1);
			return true;
		}
		public bool Voice_PageDown( BRIVINO.Interfaces.Voice.Command vri, string context, string recogText )
		{
			_RecCmd = "Page 1";
			Navigator.Page(1);
			return true;
		}
		public bool Voice_Top( BRIVINO.Interfaces.Voice.Command vri, string context, string recogText )
		{
			_RecCmd = "Top";
			Navigator.Top();
			return true;
		}
		public bool Voice_Bottom( BRIVINO.Interfaces.Voice.Command vri, string context, string recogText )
		{
			_RecCmd = "Bottom";
			Navigator.Bottom();
			return true;
		}
		public bool Voice_Select( BRIVINO.Interfaces.Voice.Command vri, string context, string recogText )
		{
			_RecCmd = "Select";
			// Toggles the check on the highlighted item; the new state it returns is ignored here.
			Navigator.Select();
			return true;
		}
		public void ReceiveCommand( string context, long RetCode, string RecognizedText )
		{
			switch( RetCode )
			{
				// A query from the voice provider resends the current command list.
				case BRIVINO.Interfaces.Voice.Commands.Query :
					_RecCmd = "GetCurOpts";
					Load();
					break;
				case BRIVINO.Interfaces.Voice.Commands.Activate :
					// Round trip: the navigator passes the view's handle back to ActivateWin
					// below, which asks the provider to activate that window. A disposed view
					// gives IntPtr.Zero.
					Navigator.BringToTop();
					break;
				default :
					break;
			}
			return;
		}
		public bool ActivateWin( IntPtr HWnd )
		{
			// Returns the provider's result unchanged.
			return _voiceSender.ActivateWindow( HWnd );
		}

		#endregion
	}
}

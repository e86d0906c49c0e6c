/*=================================================================================
// Filepath.....: ISend2Voice.cs
// Description..: BRIVINO.Interfaces file for control we (Pelnero) send to dragon.
=================================================================================*/

using System.Windows.Forms;

namespace BRIVINO.Interfaces.Voice
{
	/// <summary>
	/// SendCmd takes a GData.vRC value cast to long, and RetLoc receives the replies. The three
	/// calls report results differently: SendCommand gives 1 or 0, RefreshVocab a bool, and Speak 0
	/// on error or a handle otherwise. Callers must test each in its own way. In both dictation and
	/// edit modes, a null ctrl means the form itself started the call. The caret and selection
	/// arguments follow the counting rules given above StartEditMode.
	/// </summary>
	public interface ISendToVoice
	{
		// Send command to Voice App protocol.

		/*----------------------------*/ int SendCommand(string DialogName
		/*-- parameters --------------*/	, IReceiveFromVoice RetLoc
		/*-- parameters --------------*/	, string Context
		/*-- parameters --------------*/	, long SendCmd				// GData.vRC
		/*-- parameters --------------*/	, CommandList ArrCommandItems
		/*-- return ------------------*/	// returns 1 or 0
		/*----------------------------*/ );

		/* Start Dictation.  Called by either form (ctrl null) or other dialogs (ctrl not null). */
		/*----------------------------*/ void StartDictationMode(Control ctrl, EndDictationDelegate endCall, int caretLoc, int selectionLen);
		/*----------------------------*/ void StartDictationMode(Control ctrl, EndDictationDelegate endCall);


		/* Start Edit.
		Note: caret normally sits in textbox before a string, so adjust here:
		int caretLoc   == base(0) location + 1; so caretLoc=1 puts caret after 1st char, rc=2 puts after 2nd char...
		int selectionLen == total (not base zero) to select
		Options:
		SP("n")   = speak nth word
		Paste     = paste cut buffer
		SP("n")   = delete nth word
		< Select Words> = speak words
		< Select Text>  = search and select text in edit format speak "poor") (select text in comma list)
		Selection must be followed by an action
		Cut       = cut buffer (and/or system clip board)
		AfterWord = cursor afters sel word, next speak adds afters
		FinishWord= cursor midword at the end of word, next speak continues word
		(after) Paste = paste text in same spot as Cut
		(after) Save/Cancel = Ok/Cancel
		*/
		/*----------------------------*/ void StartEditMode(Control ctrl, EndDictationDelegate endCall, int caretLoc, int selectionLen);
		/*----------------------------*/ void StartEditMode(Control ctrl, EndDictationDelegate endCall);

		/* refreshes the last set of command options sent earlier via call to SendCommand with SendCmd = SwitchToRallatoVoice */
		/*----------------------------*/ bool RefreshVocab();

        /* Pelnero speaks back the text passed in to it */
        /*		returns 0 on error, handle on successful utterance (may also indicate how many are left unspoken)   */
		/*----------------------------*/ int Speak(string text);

	}
}		// End namespace BRIVINO.Interfaces.Voice

/*=================================================================================
// Filepath.....: VocabItem.cs
// Description..: BRIVINO.Interfaces file for Command phrases.
=================================================================================*/

using System;

namespace BRIVINO.Interfaces.Voice
{
	/*-----------------------------*/ [Serializable]
	/*-----------------------------*/ public class VocabItem
	/*-----------------------------*/ {
	/*-----------------------------*/	public long RetCode;
	/*-----------------------------*/	public string ParentText;
	/*-----------------------------*/	public string DisplayText;
	/*-----------------------------*/	public string[] ArrRecogText;
	/*-----------------------------*/	
	/*-----------------------------*/	public VocabItem(long RetCode, string ParentTxt, string DisplayTxt, string[] ArrRecognizeTxt) 
	/*-----------------------------*/	{
	/*-----------------------------*/		this.RetCode			= RetCode;
	/*-----------------------------*/		ParentText				= ParentTxt;
	/*-----------------------------*/		DisplayText				= DisplayTxt;
	/*-----------------------------*/		ArrRecogText			= ArrRecognizeTxt;
	/*-----------------------------*/	}	
	/*-----------------------------*/	public VocabItem(long RetCode, string ParentTxt, string DisplayTxt, string RecognizeTxt) 
	/*-----------------------------*/		: this(RetCode, ParentTxt, DisplayTxt, new string[]{RecognizeTxt})
	/*-----------------------------*/	{
	/*-----------------------------*/	}
	/*-----------------------------*/
	/*-----------------------------*/	public VocabItem(long RetCode, string DisplayTxt, string[] ArrRecognizeTxt) 
	/*-----------------------------*/		: this(RetCode, "", DisplayTxt, ArrRecognizeTxt)
	/*-----------------------------*/	{
	/*-----------------------------*/	}
	/*-----------------------------*/	public VocabItem(long RetCode, string DisplayTxt, string RecognizeTxt) 
	/*-----------------------------*/		: this(RetCode, "", DisplayTxt, new string[]{RecognizeTxt})
	/*-----------------------------*/	{
	/*-----------------------------*/	}
	/*-----------------------------*/	public VocabItem(long RetCode, string DisplayTxt, string RecognizeTxt1, string RecognizeTxt2, string RecognizeTxt3, string RecognizeTxt4) 
	/*-----------------------------*/		: this(RetCode, "", DisplayTxt, new string[]{RecognizeTxt1, RecognizeTxt2, RecognizeTxt3, RecognizeTxt4})
	/*-----------------------------*/	{
	/*-----------------------------*/	}
	/*-----------------------------*/	public VocabItem(long RetCode, string DisplayTxt) 
	/*-----------------------------*/		: this(RetCode, "", DisplayTxt, new string[]{DisplayTxt})
	/*-----------------------------*/	{
	/*-----------------------------*/	}
	/*-----------------------------*/ }

    /*-----------------------------*/ [Serializable]
    /*-----------------------------*/ public class Command
    /*-----------------------------*/ {
    /*-----------------------------*/     public VocabItem TItm;
    /*-----------------------------*/     public bool Show;
    /*-----------------------------*/     public string CallBackFunc;
    /*-----------------------------*/     public string TtsText;
    /*-----------------------------*/     public object UserDefObj;
    /*-----------------------------*/
    /*-----------------------------*/     public Command(VocabItem packet, bool show, string callBackFunc, string ttsText, object userDefObj)
    /*-----------------------------*/     {
    /*-----------------------------*/         TItm = packet;
    /*-----------------------------*/         Show = show;
    /*-----------------------------*/         CallBackFunc = callBackFunc;
    /*-----------------------------*/         TtsText = ttsText;
    /*-----------------------------*/         UserDefObj = userDefObj;
    /*-----------------------------*/     }
    /*-----------------------------*/     public Command(VocabItem packet, bool show, string callBackFunc, string ttsText)
    /*-----------------------------*/         : this(packet, show, callBackFunc, ttsText, null)
    /*-----------------------------*/     {
    /*-----------------------------*/     }
    /*-----------------------------*/     public Command(VocabItem packet, bool show, string callBackFunc)
    /*-----------------------------*/         : this(packet, show, callBackFunc, packet.DisplayText, null)
    /*-----------------------------*/     {
    /*-----------------------------*/     }
    /*-----------------------------*/     public Command(VocabItem packet, string callBackFunc, string ttsText, object userDefObj)
    /*-----------------------------*/         : this(packet, true, callBackFunc, ttsText, userDefObj)
    /*-----------------------------*/     {
    /*-----------------------------*/     }
    /*-----------------------------*/     public Command(VocabItem packet, string callBackFunc, string ttsText)
    /*-----------------------------*/         : this(packet, true, callBackFunc, ttsText, null)
    /*-----------------------------*/     {
    /*-----------------------------*/     }
    /*-----------------------------*/     public Command(VocabItem packet, string callBackFunc, object userDefObj)
    /*-----------------------------*/         : this(packet, true, callBackFunc, packet.DisplayText, userDefObj)
    /*-----------------------------*/     {
    /*-----------------------------*/     }
    /*-----------------------------*/     public Command(VocabItem packet, string callBackFunc)
    /*-----------------------------*/         : this(packet, true, callBackFunc, packet.DisplayText, null)
    /*-----------------------------*/     {
    /*-----------------------------*/     }
    /*-----------------------------*/ }
}

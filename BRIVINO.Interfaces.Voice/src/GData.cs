/*=================================================================================
// Filepath.....: Data.cs
// Description..: BRIVINO.Interfaces file for constant data types.
=================================================================================*/


namespace BRIVINO.Interfaces.Voice
{
	public class GData
	{
		public GData()
		{
		}

		/// <summary>
		/// Names and sizes must match in every process that opens these channels. App-to-remote is
		/// 20 * 1024 = 20480 bytes; the other two are 10240 each.
		/// </summary>
		public static string MmfNameFromAppToRemote			= "PelneroMMFFromAppToRemote";
		public static int MmfSizeFromAppToRemote			= 20 * 1024;	// in bytes, 20K
		public static string MmfNameFromRemoteToApp			= "PelneroMMFFromRemoteToApp";
		public static int MmfSizeFromRemoteToApp			= 10 * 1024;	// in bytes, 10K
		public static string MmfNameFromAppToTts			= "PelneroMMFFromAppToTts";
		public static int MmfSizeFromAppToTts				= 10 * 1024;	// in bytes, 10K
		/// <summary>
		/// Backed by long to match the long RetCode and SendCmd fields.
		/// </summary>
		public enum vRC : long
		{
			/// <summary>
			/// 0 marks failure; Packet starts at -1, not 0.
			/// </summary>
			Error						= 0,
			ActivateListening			= 1,
			StopListening				= 2,
			GetCurOpts					= 3,
			SwitchToRallatoVoice			= 4,
			RallatoVoiceAppInactive			= 5,
			RallatoVoiceAppClosed			= 6,
			SwitchToUserApp				= 7,
			UserAppInactive				= 8,
			UserAppClosed				= 9,
			WhatDidYouSay				= 10,
			GroupParentSelected			= 11,
			HideGlobalCommands			= 12,
			ShowGlobalCommands			= 13,
			MinimumGlobalCommands		= 14,
			RefreshVocabularyList		= 15,

			SwitchToChart				= 20,	// for IReceiveFromVoice
			SwitchToOther				= 21,	// for IReceiveFromVoice
		
			KeyboardGenericKey			= 90,
			KeyboardScreenSaver			= 97,
			KeyboardStartMenu			= 98,
			KeyboardClose				= 99,

			/// <summary>
			/// Client codes begin here, above every built-in code (highest is 99).
			/// </summary>
			UsrBase						= 100		// Base value to allow client to extend.
		}
	}
}

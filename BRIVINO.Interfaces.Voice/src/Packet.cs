/*=================================================================================
// Filepath.....: Struct.cs
// Description..: BRIVINO.Interfaces file to pass data between Apps and Dragon.
=================================================================================*/

using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace BRIVINO.Interfaces.Voice
{
	/// <summary>
	/// Sequential layout keeps the fields in declared order; Serializable lets the packet and its
	/// CommList be serialized whole.
	/// </summary>
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct Packet
	{
		/*-----------------------------*/	public Packet(long version)
		/*-----------------------------*/ {
			// Version always takes StaticVersion, while default(Packet) leaves it 0.
			Version				= StaticVersion;
			AppName				= null;
			DialogName			= null;
			Context				= null;
			// -1 matches no vRC code (Error is 0), so an unset packet stays distinguishable.
			RetCode				= -1;
			CommString			= null;
			CommList			= null;
                                      }
															public static long StaticVersion = 0x0E;
															public long 		Version;			// Packet structure version.
															public string		AppName;			// Name of App
															public string		DialogName;			// Name of current dailog
															public string		Context;			// Context of packet. Client info.
															public long			RetCode;			// Return GData.vRC code.
															public string		CommString;			// Text.   Not in use right now.
															/// <summary>
															/// Every item must be serializable too, as VocabItem
															/// and Command are.
															/// </summary>
															public ArrayList	CommList;			// Vocab.  Command and opts in packet.
	}
}

/*=================================================================================
// Filepath.....: IReceiveFromVoice.cs
// Description..: BRIVINO.Interfaces file for control we get from dragon.
=================================================================================*/


namespace BRIVINO.Interfaces.Voice
{
	/// <summary>
	/// Implemented by the object passed as RetLoc. RetCode holds a GData.vRC value, including
	/// SwitchToChart and SwitchToOther, or a client code from UsrBase up.
	/// </summary>
	public interface IReceiveFromVoice
	{
		// Receive command to Voice App protocol.

		/*----- parameters -----------*/	void ReceiveCommand(string Context	// Used by us (Pelnero)
		/*----- parameters -----------*/                  	, long RetCode	// GData.vRC messages
		/*----- parameters -----------*/                  	, string RecognizedText	// Text Cmd selected
			);
	}
}		// End namespace BRIVINO.Interfaces.Voice

/*=================================================================================
// Filepath.....: EndDictationDelegate.cs
// Description..: BRIVINO.Interfaces file to help respond to dictation.
=================================================================================*/


namespace BRIVINO.Interfaces.Voice
{
    // Dragon in dictation calls us with Esc or Ok button.
    public delegate void EndDictationDelegate();

}

/*=================================================================================
// Filepath.....: IVoiceProvider01.cs
=================================================================================*/


namespace BRIVINO.Interfaces.Voice
{
    /// <summary>
    /// Extends IVoiceProvider with a yes/no query for this extended interface and two
    /// GetVoiceProVersion overloads, one returning a string and one filling major, minor, sub and
    /// build through out parameters.
    /// </summary>
    public interface IVoiceProvider01 : IVoiceProvider
    {
        /*============================*/  bool SupportVoiceProInterface01();
        /*============================*/  string GetVoiceProVersion();
        /*============================*/  void GetVoiceProVersion(out int nMajor, out int nMinor, out int nSub, out int  nBuild );
    }
}

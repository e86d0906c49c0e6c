/*
 * A delegate that reports whether a signature is present after a change.
 */
namespace Rallato.ESignControl
{
    #region Usings ...



    #endregion Usings ...

    public delegate void SignatureChangedHandler(bool HasSignature);
}

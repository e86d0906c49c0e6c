/* Stand-in for the Windows Wintrust.dll call WinVerifyTrust (Authenticode signature check). There
 * is no Authenticode verification here, so no file counts as signed: it answers
 * TRUST_E_NOSIGNATURE, and the signature checks of the code stay in force. */
unsigned WinVerifyTrust(void *hWnd, void *actionId, void *winTrustData)
{
    return 0x800B0100u; /* TRUST_E_NOSIGNATURE */
}

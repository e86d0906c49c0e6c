/* Stand-in for the product's RallatoUtils_Dll.dll, the native ledger helpers:
 *  - DTXUTIL_ProcEdit, the native procedure editor window: a window-system call, it opens nothing
 *    and reports no change (0);
 *  - DTXUTIL_GetPAData, a payment agreement's figures from the native ledger: there is no native
 *    ledger here, so it reports failure (0) and leaves the data as it is;
 *  - DTXUTIL_Total_UpdatePmtAgreement, the provider totals of the native ledger: nothing to update. */
short DTXUTIL_ProcEdit(void *hWnd, long long patId, long long guarId, const char *prov, long long procId)
{
    return 0;
}

int DTXUTIL_GetPAData(int paId, int asOfDate, void *data)
{
    return 0;
}

void DTXUTIL_Total_UpdatePmtAgreement(const char *provId, int remainingBal, int origRemainingBal)
{
}

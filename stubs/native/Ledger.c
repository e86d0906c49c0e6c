/* Stand-in for the product's Ledger.dll: LEDGER_LoadTaxDiscWrapper fills the 72 tax/discount
 * definition records from the native ledger. There is no native ledger here: it leaves every
 * record empty (the caller skips records with DefID 0) and reports failure (0). */
int LEDGER_LoadTaxDiscWrapper(void *hWnd, void *defRecs)
{
    return 0;
}

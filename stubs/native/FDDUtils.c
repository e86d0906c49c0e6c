/* Stand-in for the product's FDDUtils.dll: FDD_SFSK asks the user whether to go on running a
 * downloaded program (1 = go on). No such prompt can be shown here, so the answer is not to go on
 * (0). */
int FDD_SFSK(const char *filePath)
{
    return 0;
}

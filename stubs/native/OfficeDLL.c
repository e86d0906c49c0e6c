/* Stand-in for the product's OfficeDLL.dll: the native procedure-code setup window and the CDT
 * update dialog. Window-system calls: they open nothing (LaunchProcCodeSetup reports 0). */
int LaunchProcCodeSetup(void *hParent)
{
    return 0;
}

void OFFICE_ShowCDTUpdateDialog(void *hParent)
{
}

/* Stand-in for the product's Rallato32.dll. It reads the practice settings from PELNERO.INI in the
 * Windows directory (see winpath.h):
 *  - RALLATO_GetCurrentDbCommonPath: [General] PATH, the data folder (with a trailing backslash);
 *  - RALLATO_GetDCPW / RALLATO_GetAltDCPW: the document-center password, [DocCenter] Password, and
 *    earlier ones, [DocCenter] AltPassword0, AltPassword1, ...; 0 when the practice has none set;
 *  - RALLATO_TryRestoreDCPW: there is no backup to restore it from (0);
 *  - RALLATO_InTutorMode: [General] TutorMode (1 in tutor mode, else 0).
 * The legacy program's dialogs and reports (alerts, medical alerts, referrals, labels, mail,
 * continuing care, procedure editors, dialling, guarantor and referral pickers) are windows of that
 * program, which is not here: each answers as its dialog closed by the user without a change
 * (0: nothing changed, shown, printed, dialled or picked), so the caller goes on as after a
 * cancel. What they would read from the legacy data (serial number, last month-end close, station,
 * prescriptions, Document Center attachments) is not there (0). */
#include "winpath.h"

static int get_setting(const char *section, const char *key, char *buf, int size)
{
    char *v = wp_ini_get("PELNERO.INI", section, key);
    if (!v) { if (buf && size > 0) buf[0] = 0; return 0; }
    if (buf && size > 0) wp_copy(buf, (unsigned)size, v);
    free(v);
    return 1;
}

int RALLATO_GetCurrentDbCommonPath(char *pathBuff, int size)
{
    int n;
    if (!get_setting("General", "PATH", pathBuff, size) || !pathBuff[0]) return 0;
    n = (int)strlen(pathBuff);
    if (pathBuff[n - 1] != '\\' && pathBuff[n - 1] != '/' && n + 1 < size) { pathBuff[n] = '\\'; pathBuff[n + 1] = 0; }
    return 1;
}

int RALLATO_GetDCPW(char *buffer, int size)
{
    return get_setting("DocCenter", "Password", buffer, size);
}

int RALLATO_GetAltDCPW(int pos, char *buffer, int size)
{
    char key[32];
    snprintf(key, sizeof key, "AltPassword%d", pos);
    return get_setting("DocCenter", key, buffer, size);
}

int RALLATO_TryRestoreDCPW(void)
{
    return 0;
}

int RALLATO_InTutorMode(void)
{
    char v[16];
    return get_setting("General", "TutorMode", v, sizeof v) && atoi(v) == 1 ? 1 : 0;
}

/* The dialogs, reports and notices of the legacy program: closed without a change. */
int RALLATO_UpdateDdePatient(void *hWnd, int patId, const char *name) { return 0; }
int RALLATO_PopupPatientAlert(void *hWnd, int patId, int displayArea) { return 0; }
int RALLATO_SetupPatientAlert(void *hWnd, int patId) { return 0; }
int RALLATO_DisplayMedAlerts(void *hWnd, int patId) { return 0; }
int RALLATO_LaunchClinicalRecord(void *hWnd, int patId) { return 0; }
int RALLATO_ReferralRecapReport(void *hWnd, int patId, int startDate, int endDate) { return 0; }
int RALLATO_ReferralSlipReport(void *hWnd, int patId) { return 0; }
int RALLATO_PrintQuickLabel(void *hWnd, int patId, int module) { return 0; }
int RALLATO_CreateRecallDisplay(void *hWnd, int guarId) { return 0; }
int RALLATO_SendPatientEMail(void *hWnd, int patId, const char *provId, int module, int displayArea) { return 0; }
int RALLATO_ShowOtherAppointmentsList(int patId) { return 0; }
int RALLATO_ProcedureEditor(void *hWnd, int procId) { return 0; }
int RALLATO_ProcedureDiagnosisCodeEditor(int patId, int guarId, const char *provId, int *procIds, int count) { return 0; }
int RALLATO_AutoDial(void *hWnd, const char *number, const char *extension) { return 0; }
int RALLATO_SelectGuarantor(void) { return 0; }
int RALLATO_RefreshWindow(int module) { return 0; }
int RALLATO_DeleteProcedure(int procId, int quiet) { return 0; }
int RALLATO_LaunchPatientNameReferralDlg(int patId) { return 0; }
int RALLATO_LaunchRefFind(int referralType, const char *searchString, int option) { return 0; }
int RALLATO_LaunchCreateReferralActs(int patId, int actType, int referralId, int date) { return 0; }
int RALLATO_SendReferralViaDxWeb(void *hWnd, int patId) { return 0; }

/* What the legacy program keeps: not there. */
int RALLATO_GetSerialNumber(char *buffer, int size) { if (buffer && size > 0) buffer[0] = 0; return 0; }
int RALLATO_GetLastMonthEndCloseDate(void) { return 0; }
int RALLATO_GetStationID(int type) { return 0; }
int RALLATO_DoesPatientHaveRx(int patId) { return 0; }
int RALLATO_DoesPatientHaveDCAttachment(int patId) { return 0; }

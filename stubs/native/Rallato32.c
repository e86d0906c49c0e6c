/* Stand-in for the product's Rallato32.dll. It reads the practice settings from PELNERO.INI in the
 * Windows directory (see winpath.h):
 *  - RALLATO_GetCurrentDbCommonPath: [General] PATH, the data folder (with a trailing backslash);
 *  - RALLATO_GetDCPW / RALLATO_GetAltDCPW: the document-center password, [DocCenter] Password, and
 *    earlier ones, [DocCenter] AltPassword0, AltPassword1, ...; 0 when the practice has none set;
 *  - RALLATO_TryRestoreDCPW: there is no backup to restore it from (0);
 *  - RALLATO_InTutorMode: [General] TutorMode (1 in tutor mode, else 0). */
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

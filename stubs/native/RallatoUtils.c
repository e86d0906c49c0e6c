/* Stand-in for the product's RallatoUtils.dll:
 *  - the chart notation record of a patient (DTXUTILS_NotationBufferLength, _GetNotationBuffer,
 *    _WriteChartNotationRecord), kept as one file per patient, Notations/<id>.ntn, in the data
 *    folder ([General] PATH of PELNERO.INI, see winpath.h);
 *  - DTXUTIL_ProcEdit, the native procedure editor window: a window-system call, it opens nothing
 *    and reports no change (0). */
#include "winpath.h"

static int notation_file(int patientId, char *path)
{
    char *dir = wp_ini_get("PELNERO.INI", "General", "PATH"), win[WP_MAX];
    if (!dir || !*dir) { free(dir); return 0; }
    snprintf(win, sizeof win, "%s\\Notations\\%d.ntn", dir, patientId);
    free(dir);
    return wp_map(win, path);
}

/* Makes the folders of the path that are missing (the file's own name excluded). */
static void make_folders(const char *path)
{
    char dir[WP_MAX], *p;
    snprintf(dir, sizeof dir, "%s", path);
    for (p = dir + 1; (p = strchr(p, '/')) != NULL; p++) { *p = 0; mkdir(dir, 0777); *p = '/'; }
}

int DTXUTILS_NotationBufferLength(int patientId)
{
    char path[WP_MAX];
    struct stat st;
    if (!notation_file(patientId, path) || stat(path, &st) != 0) return 0;
    return (int)st.st_size;
}

int DTXUTILS_GetNotationBuffer(int patientId, void *buffer, int size)
{
    char path[WP_MAX];
    FILE *f;
    size_t n;
    if (!buffer || size <= 0 || !notation_file(patientId, path) || !(f = fopen(path, "rb"))) return 0;
    n = fread(buffer, 1, (size_t)size, f);
    fclose(f);
    return n > 0;
}

int DTXUTILS_WriteChartNotationRecord(int patientId, const void *buffer, int length)
{
    char path[WP_MAX];
    FILE *f;
    int ok;
    if (!buffer || length <= 0 || !notation_file(patientId, path)) return 0;
    make_folders(path);
    if (!(f = fopen(path, "wb"))) return 0;
    ok = fwrite(buffer, 1, (size_t)length, f) == (size_t)length;
    return fclose(f) == 0 && ok;
}

short DTXUTIL_ProcEdit(void *hWnd, long long patId, long long guarId, const char *prov, long long procId)
{
    return 0;
}

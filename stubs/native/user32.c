/* Stand-in for the Windows user32.dll calls the code makes. These are window-system calls; the
 * windows here are Mono's own, so they do nothing: no other program's window is found, no window
 * is active for the native API, messages go nowhere (0), help does not open, no window is measured
 * or moved, no combo box tells its parts; the foreground window is the one the program last brought
 * to the front. RegisterWindowMessage does its real work: one message number per name, from 0xC000
 * up, the same for the same name. */
#include <stdlib.h>
#include <string.h>
#include <strings.h>

void *FindWindow(const char *className, const char *windowName) { return NULL; }
void *FindWindowA(const char *className, const char *windowName) { return NULL; }
void *GetActiveWindow(void) { return NULL; }
static void *foreground;
void *GetForegroundWindow(void) { return foreground; }
void *GetLastActivePopup(void *hWnd) { return hWnd; }
int SetForegroundWindow(void *hWnd) { foreground = hWnd; return 0; }
int WinHelp(void *hWndMain, const char *helpFile, unsigned command, unsigned long data) { return 0; }
int WinHelpA(void *hWndMain, const char *helpFile, unsigned command, unsigned long data) { return 0; }
int SendMessage(void *hWnd, int msg, int wParam, int lParam) { return 0; }
int SendMessageA(void *hWnd, int msg, int wParam, int lParam) { return 0; }
int SendMessageW(void *hWnd, int msg, int wParam, int lParam) { return 0; }

int GetWindowText(void *hWnd, char *text, int maxCount)
{
    if (text && maxCount > 0) text[0] = 0;
    return 0;
}

/* No native window is reached: the rectangle stays empty, nothing moves, no combo box parts. */
int GetWindowRect(void *hWnd, int *rect)
{
    if (rect) memset(rect, 0, 4 * sizeof(int));
    return 0;
}

int MoveWindow(void *hWnd, int x, int y, int width, int height, int repaint) { return 0; }
int GetComboBoxInfo(void *hWnd, void *info) { return 0; }

static char **names;
static unsigned count;

unsigned RegisterWindowMessage(const char *name)
{
    unsigned i;
    if (!name || !*name) return 0;
    for (i = 0; i < count; i++)
        if (strcasecmp(names[i], name) == 0) return 0xC000 + i;
    if (count >= 0x4000) return 0;
    names = realloc(names, (count + 1) * sizeof(char *));
    names[count] = strdup(name);
    return 0xC000 + count++;
}

unsigned RegisterWindowMessageA(const char *name) { return RegisterWindowMessage(name); }

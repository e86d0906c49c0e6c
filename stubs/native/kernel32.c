/* Stand-in for the Windows kernel32.dll calls the code makes: the INI profile API
 * (GetPrivateProfileString/Struct, WritePrivateProfileString/Struct) with Windows semantics over
 * files here (see winpath.h for how Windows file names are mapped), and the high-resolution
 * counter (QueryPerformanceCounter/Frequency) over the monotonic clock. */
#include "winpath.h"
#include <time.h>

int QueryPerformanceFrequency(long long *frequency)
{
    *frequency = 1000000000LL;
    return 1;
}

int QueryPerformanceCounter(long long *count)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    *count = (long long)ts.tv_sec * 1000000000LL + ts.tv_nsec;
    return 1;
}

/* Appends name and its null to a double-null-terminated list; returns 0 when it no longer fits. */
static int list_add(char *buf, unsigned size, unsigned *used, const char *name)
{
    size_t n = strlen(name);
    if (*used + n + 2 > size) {
        /* Windows copies what fits and ends the list with two nulls. */
        if (size >= 2) {
            size_t room = size - 2 > *used ? size - 2 - *used : 0;
            memcpy(buf + *used, name, room);
            *used += (unsigned)room;
            buf[*used] = 0; buf[*used + 1] = 0;
        }
        return 0;
    }
    memcpy(buf + *used, name, n + 1);
    *used += (unsigned)n + 1;
    buf[*used] = 0;
    return 1;
}

unsigned GetPrivateProfileStringA(const char *section, const char *key, const char *def,
                                  char *ret, unsigned size, const char *file)
{
    char path[WP_MAX], name[1024];
    wp_ini ini;
    unsigned used = 0;
    size_t i;
    long s;
    if (!ret || size == 0) return 0;
    ret[0] = 0;
    if (section && key) {
        char *v = wp_ini_get(file, section, key), d[1024];
        unsigned n;
        if (v) { n = wp_copy(ret, size, v); free(v); return n; }
        /* The default loses its trailing blanks. */
        snprintf(d, sizeof d, "%s", def ? def : "");
        for (n = (unsigned)strlen(d); n > 0 && d[n - 1] == ' '; ) d[--n] = 0;
        return wp_copy(ret, size, d);
    }
    if (!wp_map(file, path)) return 0;
    if (size == 1) return 0;
    ret[1] = 0;
    wp_ini_load(path, &ini);
    if (!section) {
        /* Every section name. */
        for (i = 0; i < ini.count; i++)
            if (wp_is_section(ini.lines[i], name, sizeof name) && !list_add(ret, size, &used, name)) { used = size - 2; break; }
    } else if ((s = wp_ini_find_section(&ini, section)) >= 0) {
        /* Every key of the section. */
        for (i = (size_t)s + 1; i < ini.count; i++) {
            if (wp_is_section(ini.lines[i], name, sizeof name)) break;
            if (wp_is_key(ini.lines[i], name, sizeof name) && !list_add(ret, size, &used, name)) { used = size - 2; break; }
        }
    }
    wp_ini_free(&ini);
    return used;
}

unsigned GetPrivateProfileString(const char *section, const char *key, const char *def,
                                 char *ret, unsigned size, const char *file)
{
    return GetPrivateProfileStringA(section, key, def, ret, size, file);
}

int WritePrivateProfileStringA(const char *section, const char *key, const char *value, const char *file)
{
    char path[WP_MAX], line[2048];
    wp_ini ini;
    long s, k;
    int ok;
    if (!section) return key == NULL && value == NULL; /* all NULL only flushes the cache */
    if (!wp_map(file, path)) return 0;
    wp_ini_load(path, &ini);
    s = wp_ini_find_section(&ini, section);
    if (!key) {
        /* Deletes the section with its keys. */
        if (s >= 0) {
            size_t e = (size_t)s + 1, i;
            while (e < ini.count && !wp_is_section(ini.lines[e], line, sizeof line)) e++;
            for (i = (size_t)s; i < e; i++) free(ini.lines[i]);
            memmove(ini.lines + s, ini.lines + e, (ini.count - e) * sizeof(char *));
            ini.count -= e - (size_t)s;
        }
    } else {
        k = s >= 0 ? wp_ini_find_key(&ini, s, key) : -1;
        if (!value) {
            /* Deletes the key. */
            if (k >= 0) {
                free(ini.lines[k]);
                memmove(ini.lines + k, ini.lines + k + 1, (ini.count - (size_t)k - 1) * sizeof(char *));
                ini.count--;
            }
        } else {
            snprintf(line, sizeof line, "%s=%s", key, value);
            if (k >= 0) {
                free(ini.lines[k]);
                ini.lines[k] = strdup(line);
            } else {
                size_t at;
                if (s < 0) {
                    char head[1100];
                    snprintf(head, sizeof head, "[%s]", section);
                    ini.lines = realloc(ini.lines, (ini.count + 1) * sizeof(char *));
                    ini.lines[ini.count++] = strdup(head);
                    s = (long)ini.count - 1;
                }
                /* After the section's last key (before blank lines that close it). */
                at = (size_t)s + 1;
                while (at < ini.count && !wp_is_section(ini.lines[at], line, sizeof line)) at++;
                while (at > (size_t)s + 1 && wp_trim(ini.lines[at - 1])[0] == 0) at--;
                snprintf(line, sizeof line, "%s=%s", key, value);
                ini.lines = realloc(ini.lines, (ini.count + 1) * sizeof(char *));
                memmove(ini.lines + at + 1, ini.lines + at, (ini.count - at) * sizeof(char *));
                ini.lines[at] = strdup(line);
                ini.count++;
            }
        }
    }
    ok = wp_ini_save(path, &ini);
    wp_ini_free(&ini);
    return ok;
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    return WritePrivateProfileStringA(section, key, value, file);
}

/* A struct is kept as the hex digits of its bytes followed by a checksum byte (their sum). */
int WritePrivateProfileStructA(const char *section, const char *key, const void *data, unsigned size, const char *file)
{
    char *hex;
    const unsigned char *b = data;
    unsigned i, sum = 0;
    int ok;
    if (!data) return WritePrivateProfileStringA(section, key, NULL, file);
    hex = malloc(size * 2 + 3);
    for (i = 0; i < size; i++) { sprintf(hex + i * 2, "%02X", b[i]); sum += b[i]; }
    sprintf(hex + size * 2, "%02X", sum & 0xff);
    ok = WritePrivateProfileStringA(section, key, hex, file);
    free(hex);
    return ok;
}

int WritePrivateProfileStruct(const char *section, const char *key, const void *data, unsigned size, const char *file)
{
    return WritePrivateProfileStructA(section, key, data, size, file);
}

int GetPrivateProfileStructA(const char *section, const char *key, void *data, unsigned size, const char *file)
{
    char *v;
    unsigned char *b = data;
    unsigned i, sum = 0, x;
    int ok = 0;
    if (!section || !key || !data) return 0;
    v = wp_ini_get(file, section, key);
    if (!v) return 0;
    if (strlen(v) == (size_t)size * 2 + 2) {
        ok = 1;
        for (i = 0; i <= size && ok; i++) {
            if (sscanf(v + i * 2, "%2x", &x) != 1) { ok = 0; break; }
            if (i < size) { b[i] = (unsigned char)x; sum += x; }
            else ok = (sum & 0xff) == x;
        }
    }
    free(v);
    return ok;
}

int GetPrivateProfileStruct(const char *section, const char *key, void *data, unsigned size, const char *file)
{
    return GetPrivateProfileStructA(section, key, data, size, file);
}

/* Shared by the native stand-ins (kernel32, Rallato32, RallatoUtils): Windows file names mapped to
 * this machine, and INI files read and written with the Windows profile-API semantics.
 * A Windows path has its drive letter dropped and its backslashes turned into slashes, and each part
 * is matched without regard to case (as MONO_IOMAP=all does for managed code). A bare file name is
 * looked up in the Windows directory: $WINDIR, or $HOME when WINDIR is not set. */
#ifndef RALLATO_WINPATH_H
#define RALLATO_WINPATH_H

#define _GNU_SOURCE
#include <ctype.h>
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

#define WP_MAX 4096

static inline void wp_resolve_case(char *path)
{
    /* Walks the path part by part; a part that does not exist as written is replaced by the
     * entry of its directory that matches it without regard to case. */
    char out[WP_MAX];
    size_t n = 0;
    const char *p = path;
    if (*p == '/') { out[n++] = '/'; while (*p == '/') p++; }
    out[n] = 0;
    while (*p) {
        const char *e = strchr(p, '/');
        size_t len = e ? (size_t)(e - p) : strlen(p);
        char part[1024];
        struct stat st;
        if (len >= sizeof part) len = sizeof part - 1;
        memcpy(part, p, len); part[len] = 0;
        if (n + len + 2 >= WP_MAX) return;
        memcpy(out + n, part, len + 1);
        if (stat(out, &st) != 0) {
            char dir[WP_MAX];
            DIR *d;
            if (n == 0) strcpy(dir, "."); else { memcpy(dir, out, n); dir[n] = 0; }
            if ((d = opendir(dir)) != NULL) {
                struct dirent *de;
                while ((de = readdir(d)) != NULL)
                    if (strcasecmp(de->d_name, part) == 0) { memcpy(out + n, de->d_name, len + 1); break; }
                closedir(d);
            }
        }
        n += len;
        if (!e) break;
        out[n++] = '/'; out[n] = 0;
        p = e; while (*p == '/') p++;
    }
    strcpy(path, out);
}

/* Maps a Windows file name to a path here; returns 0 when there is no name. */
static inline int wp_map(const char *win, char *out)
{
    char tmp[WP_MAX];
    size_t i;
    if (!win || !*win) return 0;
    if (!strchr(win, '\\') && !strchr(win, '/')) {
        const char *dir = getenv("WINDIR");
        if (!dir || !*dir) dir = getenv("HOME");
        if (!dir) dir = ".";
        snprintf(tmp, sizeof tmp, "%s/%s", dir, win);
    } else {
        snprintf(tmp, sizeof tmp, "%s", win);
    }
    for (i = 0; tmp[i]; i++) if (tmp[i] == '\\') tmp[i] = '/';
    if (isalpha((unsigned char)tmp[0]) && tmp[1] == ':') memmove(tmp, tmp + 2, strlen(tmp + 2) + 1);
    if (!tmp[0]) return 0;
    strcpy(out, tmp);
    wp_resolve_case(out);
    return 1;
}

/* ---- INI files ---------------------------------------------------------------------------- */

typedef struct { char **lines; size_t count; } wp_ini;

static inline void wp_ini_free(wp_ini *ini)
{
    size_t i;
    for (i = 0; i < ini->count; i++) free(ini->lines[i]);
    free(ini->lines);
    ini->lines = NULL; ini->count = 0;
}

/* Reads the file's lines without their line ends; a missing file has no lines. */
static inline void wp_ini_load(const char *path, wp_ini *ini)
{
    FILE *f = fopen(path, "rb");
    char *line = NULL;
    size_t cap = 0;
    ssize_t len;
    ini->lines = NULL; ini->count = 0;
    if (!f) return;
    while ((len = getline(&line, &cap, f)) >= 0) {
        while (len > 0 && (line[len - 1] == '\n' || line[len - 1] == '\r')) line[--len] = 0;
        ini->lines = realloc(ini->lines, (ini->count + 1) * sizeof(char *));
        ini->lines[ini->count++] = strdup(line);
    }
    free(line);
    fclose(f);
}

static inline int wp_ini_save(const char *path, const wp_ini *ini)
{
    size_t i;
    FILE *f = fopen(path, "wb");
    if (!f) return 0;
    for (i = 0; i < ini->count; i++) fprintf(f, "%s\r\n", ini->lines[i]);
    return fclose(f) == 0;
}

static inline char *wp_trim(char *s)
{
    char *e;
    while (*s == ' ' || *s == '\t') s++;
    e = s + strlen(s);
    while (e > s && (e[-1] == ' ' || e[-1] == '\t')) *--e = 0;
    return s;
}

/* If the line is a section header, copies its name into name and returns 1. */
static inline int wp_is_section(const char *line, char *name, size_t size)
{
    char buf[1024], *s, *e;
    snprintf(buf, sizeof buf, "%s", line);
    s = wp_trim(buf);
    if (*s != '[') return 0;
    e = strchr(s, ']');
    if (!e) return 0;
    *e = 0;
    snprintf(name, size, "%s", wp_trim(s + 1));
    return 1;
}

/* If the line is "key=value", copies the key (trimmed) and returns a pointer to the value part. */
static inline const char *wp_is_key(const char *line, char *key, size_t size)
{
    const char *eq = strchr(line, '=');
    char buf[1024];
    size_t len;
    if (!eq) return NULL;
    len = (size_t)(eq - line);
    if (len >= sizeof buf) len = sizeof buf - 1;
    memcpy(buf, line, len); buf[len] = 0;
    snprintf(key, size, "%s", wp_trim(buf));
    return eq + 1;
}

/* Index of the section's header line, or -1. */
static inline long wp_ini_find_section(const wp_ini *ini, const char *section)
{
    size_t i;
    char name[1024];
    for (i = 0; i < ini->count; i++)
        if (wp_is_section(ini->lines[i], name, sizeof name) && strcasecmp(name, section) == 0) return (long)i;
    return -1;
}

/* Index of the key's line in the section starting at header index sec, or -1. */
static inline long wp_ini_find_key(const wp_ini *ini, long sec, const char *key)
{
    size_t i;
    char name[1024];
    for (i = (size_t)sec + 1; i < ini->count; i++) {
        if (wp_is_section(ini->lines[i], name, sizeof name)) break;
        if (wp_is_key(ini->lines[i], name, sizeof name) && strcasecmp(name, key) == 0) return (long)i;
    }
    return -1;
}

/* The value of section/key in the file, trimmed and unquoted, as a new string; NULL if absent. */
static inline char *wp_ini_get(const char *winFile, const char *section, const char *key)
{
    char path[WP_MAX], k[1024], *v = NULL;
    wp_ini ini;
    long s, l;
    if (!wp_map(winFile, path)) return NULL;
    wp_ini_load(path, &ini);
    s = wp_ini_find_section(&ini, section);
    if (s >= 0 && (l = wp_ini_find_key(&ini, s, key)) >= 0) {
        char *val = strdup(wp_is_key(ini.lines[l], k, sizeof k)), *t = wp_trim(val);
        size_t n = strlen(t);
        if (n >= 2 && (t[0] == '"' || t[0] == '\'') && t[n - 1] == t[0]) { t[n - 1] = 0; t++; }
        v = strdup(t);
        free(val);
    }
    wp_ini_free(&ini);
    return v;
}

/* Copies src into a buffer of size bytes, cut to fit; returns the characters copied. */
static inline unsigned wp_copy(char *buf, unsigned size, const char *src)
{
    size_t n = strlen(src);
    if (size == 0) return 0;
    if (n > size - 1) n = size - 1;
    memcpy(buf, src, n);
    buf[n] = 0;
    return (unsigned)n;
}

#endif

/* Stand-in for FLoader.dll: INI reading (like GetPrivateProfileString: UTF-8, names case-insensitive,
   ';' comments) and the library's own folder, where XLoader.ini and the model folders are. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include "fl_priv.h"

typedef struct { char *section, *key, *value; } ini_entry_t;
typedef struct {
    char path[FL_PATH];
    struct timespec mtime;
    off_t size;
    int count;
    ini_entry_t *entries;
} ini_file_t;

#define INI_CACHE 32
static ini_file_t g_cache[INI_CACHE];
static int g_cache_next;
static pthread_mutex_t g_ini_lock = PTHREAD_MUTEX_INITIALIZER;

static char g_dir[FL_PATH];
static pthread_once_t g_dir_once = PTHREAD_ONCE_INIT;

static void find_dir(void)
{
    Dl_info info;
    if (dladdr((void *)find_dir, &info) && info.dli_fname) {
        fl_copy(g_dir, sizeof g_dir, info.dli_fname);
        char *slash = strrchr(g_dir, '/');
        if (slash) *slash = '\0'; else strcpy(g_dir, ".");
    } else {
        strcpy(g_dir, ".");
    }
}

const char *fl_base_dir(void)
{
    pthread_once(&g_dir_once, find_dir);
    return g_dir;
}

void fl_path(char *out, size_t size, const char *rel)
{
    snprintf(out, size, "%s/%s", fl_base_dir(), rel);
}

void fl_copy(char *dst, size_t size, const char *src)
{
    if (size == 0) return;
    size_t n = strlen(src);
    if (n >= size) n = size - 1;
    memcpy(dst, src, n);
    dst[n] = '\0';
}

static char *trim(char *s)
{
    while (*s == ' ' || *s == '\t') s++;
    char *e = s + strlen(s);
    while (e > s && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r' || e[-1] == '\n')) *--e = '\0';
    return s;
}

static void free_file(ini_file_t *f)
{
    for (int i = 0; i < f->count; i++) {
        free(f->entries[i].key);
        free(f->entries[i].value);
    }
    /* section strings are shared between entries and kept in the key block */
    for (int i = 0; i < f->count; i++)
        if (i == 0 || f->entries[i].section != f->entries[i - 1].section) free(f->entries[i].section);
    free(f->entries);
    f->entries = NULL;
    f->count = 0;
    f->path[0] = '\0';
}

static int parse_file(ini_file_t *f, const char *path, const struct stat *st)
{
    FILE *fp = fopen(path, "rb");
    if (!fp) return 0;
    int cap = 64;
    f->entries = malloc(sizeof(ini_entry_t) * cap);
    f->count = 0;
    char *section = strdup("");
    int section_used = 0;
    char line[2048];
    int first = 1;
    while (fgets(line, sizeof line, fp)) {
        char *s = line;
        if (first && (unsigned char)s[0] == 0xEF && (unsigned char)s[1] == 0xBB && (unsigned char)s[2] == 0xBF) s += 3;
        first = 0;
        s = trim(s);
        if (*s == '\0' || *s == ';' || *s == '#') continue;
        if (*s == '[') {
            char *e = strchr(s, ']');
            if (!e) continue;
            *e = '\0';
            if (!section_used) free(section);
            section = strdup(trim(s + 1));
            section_used = 0;
            continue;
        }
        char *eq = strchr(s, '=');
        if (!eq) continue;
        *eq = '\0';
        if (f->count == cap) {
            cap *= 2;
            f->entries = realloc(f->entries, sizeof(ini_entry_t) * cap);
        }
        f->entries[f->count].section = section;
        f->entries[f->count].key = strdup(trim(s));
        f->entries[f->count].value = strdup(trim(eq + 1));
        f->count++;
        section_used = 1;
    }
    if (!section_used) free(section);
    fclose(fp);
    fl_copy(f->path, sizeof f->path, path);
    f->mtime = st->st_mtim;
    f->size = st->st_size;
    return 1;
}

/* Returns the cached, up-to-date parse of path, or NULL; call with g_ini_lock held. */
static ini_file_t *load(const char *path)
{
    struct stat st;
    if (stat(path, &st) != 0) return NULL;
    for (int i = 0; i < INI_CACHE; i++) {
        ini_file_t *f = &g_cache[i];
        if (f->path[0] && strcmp(f->path, path) == 0) {
            if (f->size == st.st_size && f->mtime.tv_sec == st.st_mtim.tv_sec && f->mtime.tv_nsec == st.st_mtim.tv_nsec)
                return f;
            free_file(f);
            return parse_file(f, path, &st) ? f : NULL;
        }
    }
    ini_file_t *f = &g_cache[g_cache_next];
    g_cache_next = (g_cache_next + 1) % INI_CACHE;
    if (f->path[0]) free_file(f);
    return parse_file(f, path, &st) ? f : NULL;
}

int fl_ini_get(const char *path, const char *section, const char *key, char *out, size_t size)
{
    int found = 0;
    pthread_mutex_lock(&g_ini_lock);
    ini_file_t *f = load(path);
    if (f) {
        for (int i = 0; i < f->count; i++) {
            if (strcasecmp(f->entries[i].section, section) == 0 && strcasecmp(f->entries[i].key, key) == 0) {
                fl_copy(out, size, f->entries[i].value);
                found = 1;
                break;
            }
        }
    }
    pthread_mutex_unlock(&g_ini_lock);
    if (!found && size) out[0] = '\0';
    return found;
}

int fl_ini_int(const char *path, const char *section, const char *key, int def)
{
    char buf[64];
    if (!fl_ini_get(path, section, key, buf, sizeof buf) || buf[0] == '\0') return def;
    char *end;
    long v = strtol(buf, &end, 0);
    return end == buf ? def : (int)v;
}

/* Copies the keys and values of one section, in file order; returns how many. */
int fl_ini_keys(const char *path, const char *section, char keys[][32], char values[][128], int max)
{
    int n = 0;
    pthread_mutex_lock(&g_ini_lock);
    ini_file_t *f = load(path);
    if (f) {
        for (int i = 0; i < f->count && n < max; i++) {
            if (strcasecmp(f->entries[i].section, section) == 0) {
                fl_copy(keys[n], 32, f->entries[i].key);
                fl_copy(values[n], 128, f->entries[i].value);
                n++;
            }
        }
    }
    pthread_mutex_unlock(&g_ini_lock);
    return n;
}

/* Writes text into a caller's FL_BUF_SIZE buffer, NUL terminated; 0 ok, 1 when it had to be cut. */
int fl_put(char *buf, const char *text)
{
    if (!buf) return 1;
    size_t n = strlen(text);
    int cut = n >= FL_BUF_SIZE;
    if (cut) n = FL_BUF_SIZE - 1;
    memcpy(buf, text, n);
    buf[n] = '\0';
    return cut;
}

/* Splits s in place at commas, trimming each field; returns the number of fields. */
int fl_split(char *s, char **fields, int max)
{
    int n = 0;
    while (n < max) {
        char *comma = strchr(s, ',');
        if (comma) *comma = '\0';
        fields[n++] = trim(s);
        if (!comma) break;
        s = comma + 1;
    }
    return n;
}

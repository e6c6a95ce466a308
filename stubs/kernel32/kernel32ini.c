/* Stands in for the two ini-file calls of Windows' kernel32 (GetPrivateProfileString,
 * WritePrivateProfileString) that the POS P/Invokes to read and write its settings files, so they
 * run under Mono on Linux: POS.net.exe.config maps "kernel32" to this library. Backslashes in
 * paths become slashes; keys and sections match without regard to case, as on Windows. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static void unixpath(const char *in, char *out, size_t n)
{
    size_t i;
    for (i = 0; in[i] && i + 1 < n; i++) out[i] = in[i] == '\\' ? '/' : in[i];
    out[i] = 0;
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

static char *readall(const char *path)
{
    FILE *f = fopen(path, "rb");
    long n;
    char *buf;
    if (!f) return NULL;
    fseek(f, 0, SEEK_END); n = ftell(f); fseek(f, 0, SEEK_SET);
    buf = malloc(n + 1);
    n = (long)fread(buf, 1, n, f); buf[n] = 0;
    fclose(f);
    return buf;
}

/* Finds key in section; copies its value into val. Returns 1 when found. */
static int lookup(char *text, const char *section, const char *key, char *val, size_t n)
{
    int in = 0;
    char *line = strtok(text, "\n");
    for (; line; line = strtok(NULL, "\n")) {
        char *t = trim(line), *eq;
        if (*t == '[') {
            char *r = strchr(t, ']');
            if (r) *r = 0;
            in = strcasecmp(trim(t + 1), section) == 0;
        } else if (in && *t != ';' && (eq = strchr(t, '='))) {
            *eq = 0;
            if (strcasecmp(trim(t), key) == 0) {
                snprintf(val, n, "%s", trim(eq + 1));
                return 1;
            }
        }
    }
    return 0;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    char path[4096], *text;
    int found = 0;
    if (size <= 0) return 0;
    unixpath(file ? file : "", path, sizeof path);
    text = (section && key) ? readall(path) : NULL;
    if (text) { found = lookup(text, section, key, ret, (size_t)size); free(text); }
    if (!found) snprintf(ret, (size_t)size, "%s", def ? def : "");
    return (int)strlen(ret);
}

long WritePrivateProfileString(const char *section, const char *key, const char *value,
                               const char *file)
{
    char path[4096], *text, *p, *out;
    size_t cap;
    int in = 0, done = 0, seen = 0;
    FILE *f;
    if (!section) return 0;
    unixpath(file ? file : "", path, sizeof path);
    text = readall(path);
    if (!text) { text = malloc(1); text[0] = 0; }
    cap = strlen(text) + strlen(section) + (key ? strlen(key) : 0) + (value ? strlen(value) : 0) + 16;
    out = malloc(cap); out[0] = 0;
    for (p = text; *p; ) {
        char *nl = strchr(p, '\n'), line[8192], *t;
        size_t len = nl ? (size_t)(nl - p) : strlen(p);
        snprintf(line, sizeof line, "%.*s", (int)len, p);
        p += len + (nl ? 1 : 0);
        t = trim(line);
        if (*t == '[') {
            char name[8192], *r;
            if (in && !done && key && value) { strcat(out, key); strcat(out, "="); strcat(out, value); strcat(out, "\n"); done = 1; }
            snprintf(name, sizeof name, "%s", t + 1);
            if ((r = strchr(name, ']'))) *r = 0;
            in = strcasecmp(trim(name), section) == 0;
            seen |= in;
            if (in && !key) continue;
        } else if (in) {
            char *eq = strchr(t, '=');
            if (!key) continue;
            if (eq) {
                char k[8192];
                snprintf(k, sizeof k, "%.*s", (int)(eq - t), t);
                if (strcasecmp(trim(k), key) == 0) {
                    if (value && !done) { strcat(out, key); strcat(out, "="); strcat(out, value); strcat(out, "\n"); }
                    done = 1;
                    continue;
                }
            }
        }
        strncat(out, p - len - (nl ? 1 : 0), len);
        strcat(out, "\n");
    }
    if (key && value && !done) {
        if (!seen) { strcat(out, "["); strcat(out, section); strcat(out, "]\n"); }
        strcat(out, key); strcat(out, "="); strcat(out, value); strcat(out, "\n");
    }
    f = fopen(path, "wb");
    if (f) { fputs(out, f); fclose(f); }
    free(text); free(out);
    return f != NULL;
}

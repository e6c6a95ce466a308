/* Stands in for the two ini-file calls of Windows' kernel32 (GetPrivateProfileString,
 * WritePrivateProfileString) that the POS P/Invokes to read and write its settings files, so they
 * run under Mono on Linux: POS.net.exe.config maps "kernel32" to this library. Backslashes in
 * paths become slashes; keys and sections match without regard to case, as on Windows. Mono hands
 * the strings over as UTF-8; the files are kept in GBK, the ANSI code page of a Chinese Windows,
 * which the POS's own ini code (SIIniFile) reads and writes too. */
#include <iconv.h>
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

/* s converted between encodings (malloc'd); a copy of s when it can't be converted. */
static char *conv(const char *s, const char *from, const char *to)
{
    size_t in = strlen(s), out = in * 4 + 1;
    char *buf = malloc(out), *src = (char *)s, *dst = buf;
    iconv_t cd = iconv_open(to, from);
    if (cd == (iconv_t)-1 || iconv(cd, &src, &in, &dst, &out) == (size_t)-1) { strcpy(buf, s); dst = buf + strlen(s); }
    *dst = 0;
    if (cd != (iconv_t)-1) iconv_close(cd);
    return buf;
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
    char *save, *line = strtok_r(text, "\n", &save);
    for (; line; line = strtok_r(NULL, "\n", &save)) {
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
    char path[4096], *text, val[8192], *s = NULL, *k = NULL, *u;
    int found = 0;
    if (size <= 0) return 0;
    unixpath(file ? file : "", path, sizeof path);
    text = (section && key) ? readall(path) : NULL;
    if (text) {
        s = conv(section, "UTF-8", "GBK"); k = conv(key, "UTF-8", "GBK");
        found = lookup(text, s, k, val, sizeof val);
        free(text); free(s); free(k);
    }
    if (found) { u = conv(val, "GBK", "UTF-8"); snprintf(ret, (size_t)size, "%s", u); free(u); }
    else snprintf(ret, (size_t)size, "%s", def ? def : "");
    return (int)strlen(ret);
}

static long write_gbk(const char *section, const char *key, const char *value, const char *file);

long WritePrivateProfileString(const char *section, const char *key, const char *value,
                               const char *file)
{
    char *s = section ? conv(section, "UTF-8", "GBK") : NULL, *k = key ? conv(key, "UTF-8", "GBK") : NULL,
         *v = value ? conv(value, "UTF-8", "GBK") : NULL;
    long r = write_gbk(s, k, v, file);
    free(s); free(k); free(v);
    return r;
}

static long write_gbk(const char *section, const char *key, const char *value, const char *file)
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

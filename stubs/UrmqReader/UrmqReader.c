/* Stands in for UrmqReader.dll, the 红山一卡通 card reader library that the POS's 红山卡 pay
 * (Device/Red_Mountain.cs) P/Invokes; POS.net.exe.config maps it here under Mono. It signs the
 * terminal in, reads the card on the reader, debits its wallet in two steps and reads the data
 * centre's answers to its blacklist request and its upload, which the POS carries to the centre
 * (stubs/UrmqReader/RedMountainCenter.cs). Its cards are kept in UrmqReader.txt beside this library,
 * one a line: card number (16 digits), status (01 open) and balance in fen; the card on the reader
 * is the first line. A call answers 0 when done, else writes why into its out buffer and answers 1.
 * Buffers are the POS's, filled up to their size (no closing NUL when full); the texts are UTF-8,
 * as Mono's Encoding.Default reads them. */
#define _GNU_SOURCE
#include <ctype.h>
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char term[17], card[17], status[3];
static long balance;

static void put(char *buf, size_t n, const char *s)
{
    size_t len = strlen(s);
    if (buf) memcpy(buf, s, len < n ? len + 1 : n);
}

static int fail(char *buf, size_t n, const char *why)
{
    put(buf, n, why);
    return 1;
}

/* The first len characters of s as a number. */
static long num(const char *s, size_t len)
{
    char b[32];
    snprintf(b, sizeof b, "%.*s", (int)len, s);
    return atol(b);
}

static void cardfile(char *path, size_t n)
{
    Dl_info info;
    char *slash;
    dladdr((void *)cardfile, &info);
    snprintf(path, n, "%s", info.dli_fname);
    slash = strrchr(path, '/');
    slash = slash ? slash + 1 : path;
    snprintf(slash, n - (size_t)(slash - path), "UrmqReader.txt");
}

/* Finds card no (the first card when no is empty) in the card file and keeps its number, status
 * and balance; with newbal >= 0 writes that as its balance. Answers 1 when found. */
static int findcard(const char *no, long newbal)
{
    char path[4096], *text, *line, *save;
    long size;
    int found = 0;
    FILE *f;
    cardfile(path, sizeof path);
    if (!(f = fopen(path, "rb"))) return 0;
    fseek(f, 0, SEEK_END); size = ftell(f); fseek(f, 0, SEEK_SET);
    text = malloc(size + 1);
    text[fread(text, 1, size, f)] = 0;
    fclose(f);
    f = newbal >= 0 ? fopen(path, "wb") : NULL;
    for (line = strtok_r(text, "\n", &save); line; line = strtok_r(NULL, "\n", &save)) {
        char c[17], s[3];
        long b;
        int match = !found && sscanf(line, "%16s %2s %ld", c, s, &b) == 3 && (!*no || !strcmp(c, no));
        if (match) { found = 1; strcpy(card, c); strcpy(status, s); balance = b; }
        if (f && match) fprintf(f, "%s %s %ld\n", c, s, newbal);
        else if (f) fprintf(f, "%s\n", line);
    }
    if (f) fclose(f);
    free(text);
    return found;
}

/* request: branch (16) and operator (8); answers the terminal number (8) and operator number (8). */
int funGetTermInfo(const char *request, const char *unused, char *down, char *unused2)
{
    long branch = request ? num(request, 16) : 0, oper = request ? num(request + 16, 8) : 0;
    if (branch <= 0 || oper <= 0) return fail(down, 16, "终端未签到");
    snprintf(term, sizeof term, "%08ld%08ld", branch, oper);
    put(down, 16, term);
    return 0;
}

/* The card record: 16 reserved, card number (16), 4 reserved, status (2), balance in fen (8). */
int funReadCardInfo(char *info)
{
    char record[64];
    card[0] = 0;
    if (!findcard("", -1)) return fail(info, 64, "无卡");
    snprintf(record, sizeof record, "%016d%-16s%04d%s%08ld", 0, card, 0, status, balance);
    put(info, 64, record);
    return 0;
}

/* request: amount in fen (8) and terminal (16); answers card and amount, and the blacklist request
 * for the centre: BLK, card, terminal, amount. */
int funReduceCardInit(const char *request, const char *unused, char *down, char *up)
{
    char text[64];
    if (!*card) return fail(down, 24, "未读卡");
    snprintf(text, sizeof text, "%-16s%08ld", card, num(request, 8));
    put(down, 24, text);
    snprintf(text, sizeof text, "BLK%-16s%.16s%08ld", card, request + 8, num(request, 8));
    put(up, 512, text);
    return 0;
}

/* The centre's answer (its type, a two-digit code) read into the code. */
static int result(const char *type, const char *answer, char *code)
{
    if (!answer || strncmp(answer, type, 3) || !isdigit((unsigned char)answer[3]) || !isdigit((unsigned char)answer[4]))
        return fail(code, 2, "99");
    memcpy(code, answer + 3, 2);
    return 0;
}

int funBlkCardResult(const char *unused, const char *answer, char *code, char *unused2)
{
    return result("BLK", answer, code);
}

/* request: amount in fen (8), terminal (16), time (14); debits the card read and answers card,
 * new balance, time and 00, and the upload for the centre: TOL, card, terminal, amount, balance, time. */
int funReduceCard(const char *request, const char *unused, char *down, char *up)
{
    char text[96];
    long amount = num(request, 8);
    if (!*card || !findcard(card, -1)) return fail(down, 40, "未读卡");
    if (strcmp(status, "01")) return fail(down, 40, "卡片未开启");
    if (amount <= 0 || amount > balance) return fail(down, 40, "余额不足");
    findcard(card, balance - amount);
    balance -= amount;
    snprintf(text, sizeof text, "%-16s%08ld%.14s00", card, balance, request + 24);
    put(down, 40, text);
    snprintf(text, sizeof text, "TOL%-16s%.16s%08ld%08ld%.14s", card, request + 8, amount, balance, request + 24);
    put(up, 512, text);
    card[0] = 0;
    return 0;
}

int funTollCardResult(const char *unused, const char *answer, char *code, char *unused2)
{
    return result("TOL", answer, code);
}

/* Stands in for the 沃银 bank-card terminal's library testdll.dll, whose one call
 * int mis_api(char *req, unsigned char *rsp) FrmWYUnionWait P/Invokes (001_eShop5POS/App.config maps
 * "testdll.dll" to this library for Mono). A request is "code|field|...|"; the answer is written into
 * the caller's buffer in GB2312 (GBK), "00|交易成功|..." when done, else "交易失败:<why>". Only the
 * calls FrmWYUnionWait makes on a pay and a refund are answered:
 *   03|amount|        pay: the card at the terminal is the environment variable ESHOP5POS_BANKCARD
 *                     (13-19 digits; none: the customer gave no card)
 *   04|amount|flow|   refund of the pay with that trade flow number, not more than is left on it
 *   07|flow|          the slip of that trade (000000: the last one) as fields (the 14th, [13], is the
 *                     trade flow number) and as misPintFile.log in the working folder
 * Pays and refunds are kept, one a line, in WYUnionTrades.txt in the working folder (the POS's own). */
#include <iconv.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define STORE "WYUnionTrades.txt"

typedef struct { char type[3], flow[7], card[20], src[7], when[15]; long cents; } trade;

/* utf-8 text to GBK into out (NUL-ended). */
static void put(unsigned char *out, const char *text)
{
    size_t in = strlen(text), room = 499;
    char *src = (char *)text, *dst = (char *)out;
    iconv_t cd = iconv_open("GBK", "UTF-8");
    iconv(cd, &src, &in, &dst, &room);
    iconv_close(cd);
    *dst = 0;
}

static int load(trade *t, int max)
{
    FILE *f = fopen(STORE, "r");
    int n = 0;
    if (!f) return 0;
    while (n < max && fscanf(f, "%2s %6s %ld %19s %6s %14s", t[n].type, t[n].flow, &t[n].cents, t[n].card, t[n].src, t[n].when) == 6) n++;
    fclose(f);
    return n;
}

static long cents_of(const char *s)
{
    double v = atof(s);
    return (long)(v * 100 + (v < 0 ? -0.5 : 0.5));
}

static int fail(unsigned char *rsp, const char *why)
{
    char msg[200];
    snprintf(msg, sizeof msg, "交易失败:%s", why);
    put(rsp, msg);
    return -1;
}

static int keep(unsigned char *rsp, int n, const char *type, long cents, const char *card, const char *src)
{
    FILE *f = fopen(STORE, "a");
    time_t now = time(NULL);
    char when[15];
    if (!f) return fail(rsp, "终端存储不可用");
    strftime(when, sizeof when, "%Y%m%d%H%M%S", localtime(&now));
    fprintf(f, "%s %06d %ld %s %s %s\n", type, n + 1, cents, card, src, when);
    fclose(f);
    put(rsp, "00|交易成功|");
    return 0;
}

int mis_api(char *req, unsigned char *rsp)
{
    static trade all[10000];
    char code[3] = "", a[40] = "", b[40] = "";
    int n = load(all, 10000), i;
    long cents, left;
    sscanf(req, "%2[^|]|%39[^|]|%39[^|]|", code, a, b);
    if (!strcmp(code, "03")) {
        const char *card = getenv("ESHOP5POS_BANKCARD");
        size_t len = card ? strlen(card) : 0;
        if ((cents = cents_of(a)) <= 0) return fail(rsp, "金额错误");
        if (len < 13 || len > 19 || strspn(card, "0123456789") != len) return fail(rsp, "未读到有效卡");
        return keep(rsp, n, "03", cents, card, "-");
    }
    if (!strcmp(code, "04")) {
        for (i = 0; i < n && !(strcmp(all[i].type, "03") == 0 && strcmp(all[i].flow, b) == 0); i++);
        if (i == n) return fail(rsp, "原交易不存在");
        left = all[i].cents;
        for (int j = 0; j < n; j++) if (!strcmp(all[j].type, "04") && !strcmp(all[j].src, b)) left -= all[j].cents;
        if ((cents = cents_of(a)) <= 0 || cents > left) return fail(rsp, "退货金额超过原交易可退金额");
        return keep(rsp, n, "04", cents, all[i].card, b);
    }
    if (!strcmp(code, "07")) {
        char text[400], masked[20];
        trade *t = NULL;
        FILE *slip;
        for (i = 0; i < n; i++) if (!strcmp(a, "000000") || !strcmp(all[i].flow, a)) t = &all[i];
        if (!t) return fail(rsp, "无此交易");
        snprintf(masked, sizeof masked, "%.6s******%s", t->card, t->card + strlen(t->card) - 4);
        snprintf(text, sizeof text, "00|交易成功|%s|898000000000001|00000001|%s|%ld.%02ld|%.8s|%s|000001|%s|%s|%s|%s|",
                 t->type, masked, t->cents / 100, t->cents % 100, t->when, t->when + 8, t->flow, t->when + 2, t->src, t->flow);
        put(rsp, text);
        if ((slip = fopen("misPintFile.log", "w"))) {
            unsigned char gbk[500];
            snprintf(text, sizeof text, "沃银银行卡签购单\n交易类型:%s\n卡号:%s\n金额:RMB %ld.%02ld\n流水号:%s\n日期:%.8s %s\n",
                     strcmp(t->type, "03") ? "退货" : "消费", masked, t->cents / 100, t->cents % 100, t->flow, t->when, t->when + 8);
            put(gbk, text);
            fputs((char *)gbk, slip);
            fclose(slip);
        }
        return 0;
    }
    return fail(rsp, "不支持的交易");
}

/*
 * Stand-in for the payment bridge library PosBridge.dll (a card-terminal driver that cannot be had
 * here), built as libPosBridge.so for Mono (QuaraNor.dll.config maps PosBridge.dll to it).
 * It exports the functions QuaraNor's PBWrapper P/Invokes and answers like a terminal:
 *  - Initialization/Synchronize/Close; a remote_ip outside 127.0.0.0/8 is unreachable (TIMEOUT);
 *  - sale, cash-back sale and refund are approved up to the card's available funds (1000.00), a
 *    sale above that is declined (UNSUFFIFCIENT_FUNDS);
 *  - a reversal is approved only for a known, not yet reversed transaction of the day (STAN and
 *    amount must match), else REJECTED_INCORRECT_DATA;
 *  - the day's transactions are kept in <storage_path>/posbridge_<tid>.dat; the POS report sends
 *    them one by one (OK_REPORT_DATA) and then a closing OK; end of day clears them per merchant
 *    profile (profile 1 apart from the default one);
 *  - MgrAppComputeMAC returns an 8-byte FNV-1a MAC keyed with "TID<tid>";
 *  - fleet printing/graphics are written to <storage_path>/posbridge_<tid>_receipts.txt;
 *  - the gift-card application is not installed on this terminal (FUNCTION_NOT_SUPPORTED).
 * Outcomes come back through the callbacks on a worker thread, as from a real terminal; the phase
 * report (ProccessInfo) comes on the caller's thread.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <time.h>
#include <unistd.h>
#include <pthread.h>

#if defined(__i386__)
#define CALLCONV __attribute__((stdcall))
#else
#define CALLCONV
#endif
#define PBAPI __attribute__((visibility("default"))) CALLCONV

typedef uint16_t wch;

enum { FN_OK = 0, FN_TIMEOUT = 1, FN_INCORRECT_PARAMS = 4, FN_ERROR = 9, FN_NOINIT = 10 };
enum { ST_OK = 0x00, ST_REPORT_DATA = 0x03, ST_REJ_INCORRECT_DATA = 0x11, ST_INSUFFICIENT = 0x18, ST_NOT_SUPPORTED = 0x43 };
enum { T_SELL = 1, T_REVERSAL = 2, T_REFUND = 3, T_SELL_CB = 8, T_EOD_REPORT = 70, T_EOD_REQUEST = 72 };
#define PROFILE_MASK 0xF0000u
#define PROFILE_1 0x10000u
#define FUNDS 100000u

typedef struct { uint16_t y, m, dow, d, h, mi, s, ms; } SYSTEMTIME;
typedef struct { uint16_t tag; int32_t length; void *value; } ADDITIONAL_DATA;
typedef struct {
    int32_t is_dcc; uint32_t currency_amount, decimal_digits; wch currency_code[4]; float rate;
    wch fee_description[21]; uint32_t decision_timeout, decision_id;
} DCC_DATA;
typedef struct {
    int32_t trx_type; uint32_t amount, STAN; wch authorization_code[13]; int32_t operator_code;
    wch tid[9]; SYSTEMTIME trx_datetime; wch masked_pan_number[20]; uint32_t amount_cb;
    wch card_name[33]; int32_t auth_method, input_method, auth_entity, auth_mode;
    int32_t additional_data_count; ADDITIONAL_DATA *additional_data; DCC_DATA dcc_data;
    int32_t installment_apply; uint32_t merchant_profile;
} PAYAPP_TRXEND;

typedef void (CALLCONV *FnProcessInfo)(uint32_t app, uint32_t phase, const wch *text);
typedef void (CALLCONV *FnTrxEnd)(uint32_t status, PAYAPP_TRXEND *details);

/* one transaction of the day as kept in the day file */
typedef struct { int32_t type; uint32_t amount, amount_cb, stan, profile; int32_t op, reversed; int64_t when; } REC;

static int initialized = 0;
static char tid[16], storage[1024];
static FnProcessInfo process_info = NULL;
static pthread_t worker; static int worker_running = 0;

static void to_wch(wch *dst, int cells, const char *src)
{
    int i = 0;
    for (; src && src[i] && i < cells - 1; i++) dst[i] = (unsigned char)src[i];
    dst[i] = 0;
}

static void day_file(char *buf, const char *suffix) { snprintf(buf, 1200, "%s/posbridge_%s%s", storage, tid, suffix); }

static int load(REC **recs, uint32_t *next_stan)
{
    char fn[1200]; day_file(fn, ".dat");
    FILE *f = fopen(fn, "rb"); int n = 0; *recs = NULL; *next_stan = 1;
    if (!f) return 0;
    if (fread(next_stan, sizeof(uint32_t), 1, f) == 1 && fread(&n, sizeof(int), 1, f) == 1 && n > 0) {
        *recs = calloc(n, sizeof(REC));
        if (fread(*recs, sizeof(REC), n, f) != (size_t)n) n = 0;
    }
    fclose(f);
    return n;
}

static void save(REC *recs, int n, uint32_t next_stan)
{
    char fn[1200]; day_file(fn, ".dat");
    FILE *f = fopen(fn, "wb");
    if (!f) return;
    fwrite(&next_stan, sizeof(uint32_t), 1, f); fwrite(&n, sizeof(int), 1, f);
    if (n > 0) fwrite(recs, sizeof(REC), n, f);
    fclose(f);
}

static void fill(PAYAPP_TRXEND *t, const REC *r)
{
    struct tm tmv; time_t w = (time_t)r->when; char buf[40];
    memset(t, 0, sizeof(*t));
    localtime_r(&w, &tmv);
    t->trx_type = r->type; t->amount = r->amount; t->STAN = r->stan; t->operator_code = r->op;
    snprintf(buf, sizeof buf, "A%05u", r->stan); to_wch(t->authorization_code, 13, buf);
    to_wch(t->tid, 9, tid);
    t->trx_datetime = (SYSTEMTIME){ (uint16_t)(tmv.tm_year + 1900), (uint16_t)(tmv.tm_mon + 1), (uint16_t)tmv.tm_wday, (uint16_t)tmv.tm_mday, (uint16_t)tmv.tm_hour, (uint16_t)tmv.tm_min, (uint16_t)tmv.tm_sec, 0 };
    to_wch(t->masked_pan_number, 20, "************1234");
    t->amount_cb = r->amount_cb;
    to_wch(t->card_name, 33, "VISA");
    t->auth_method = 1; t->input_method = 7; t->auth_entity = 1; t->auth_mode = 1; /* PIN, contactless, ICC, online */
    t->merchant_profile = r->profile;
}

/* ---- worker: the terminal's answers arrive on their own thread ---- */
typedef struct { FnTrxEnd cb; int count; REC *recs; uint32_t final_status; int final_has; REC final_rec; } JOB;

static void *run_job(void *arg)
{
    JOB *j = arg; PAYAPP_TRXEND t;
    usleep(50000);
    for (int i = 0; i < j->count; i++) { fill(&t, &j->recs[i]); j->cb(ST_REPORT_DATA, &t); }
    if (j->final_has) { fill(&t, &j->final_rec); j->cb(j->final_status, &t); }
    else j->cb(j->final_status, NULL);
    free(j->recs); free(j);
    return NULL;
}

static void join_worker(void) { if (worker_running) { pthread_join(worker, NULL); worker_running = 0; } }

/* the phase is reported on the caller's thread, the outcome later on the worker */
static void start(JOB *j)
{
    join_worker();
    if (process_info) { wch txt[40]; to_wch(txt, 40, "Operacja na terminalu"); process_info(1, 1, txt); }
    worker_running = pthread_create(&worker, NULL, run_job, j) == 0;
}

static JOB *job(FnTrxEnd cb, uint32_t status) { JOB *j = calloc(1, sizeof(JOB)); j->cb = cb; j->final_status = status; return j; }

/* ---- API ---- */
PBAPI uint32_t GetPosBridgeVersion(uint16_t *major, uint16_t *minor, uint16_t *build, uint16_t *rev)
{ *major = 2; *minor = 5; *build = 0; *rev = 1; return FN_OK; }

PBAPI uint32_t Initialization(const wch *storage_path, const wch *params, const wch *t, void *cb, uint32_t timeout, int32_t log, uint32_t depth)
{
    char p[1024]; int i;
    for (i = 0; storage_path && storage_path[i] && i < 1023; i++) storage[i] = (char)storage_path[i];
    storage[i] = 0;
    for (i = 0; t && t[i] && i < 15; i++) tid[i] = (char)t[i];
    tid[i] = 0;
    for (i = 0; params && params[i] && i < 1023; i++) p[i] = (char)params[i];
    p[i] = 0;
    if (!tid[0]) return FN_INCORRECT_PARAMS;
    char *ip = strstr(p, "remote_ip=");
    if (ip && strncmp(ip + 10, "127.", 4) != 0) { initialized = 0; return FN_TIMEOUT; }   /* no terminal answers there */
    process_info = (FnProcessInfo)cb;
    initialized = 1;
    return FN_OK;
}

PBAPI uint32_t Synchronize(void) { return initialized ? FN_OK : FN_NOINIT; }

PBAPI uint32_t Close(void) { join_worker(); initialized = 0; process_info = NULL; return FN_OK; }

PBAPI uint32_t ConnectionTest(uint32_t application, wch *t)
{
    if (!initialized) return FN_NOINIT;
    if (t) { for (int i = 0; i < 8; i++) t[i] = tid[i] ? (unsigned char)tid[i] : ' '; }
    return FN_OK;
}

static uint32_t new_trx(FnTrxEnd cb, int type, uint32_t amount, uint32_t cb_amount, uint32_t flags, int op, uint32_t rev_stan)
{
    if (!initialized) return FN_NOINIT;
    if (!cb) return FN_INCORRECT_PARAMS;
    REC *recs; uint32_t next; int n = load(&recs, &next);
    JOB *j = job(cb, ST_OK);
    if (type == T_REVERSAL) {
        int k;
        for (k = 0; k < n; k++)
            if (recs[k].stan == rev_stan && !recs[k].reversed && recs[k].type != T_REVERSAL && recs[k].amount == amount) break;
        if (k == n) { j->final_status = ST_REJ_INCORRECT_DATA; free(recs); start(j); return FN_OK; }
        recs[k].reversed = 1;
    } else if ((type == T_SELL || type == T_SELL_CB) && amount + cb_amount > FUNDS) {
        j->final_status = ST_INSUFFICIENT; free(recs); start(j); return FN_OK;
    }
    REC r = { type, amount, cb_amount, next++, flags & PROFILE_MASK, op, 0, (int64_t)time(NULL) };
    recs = realloc(recs, sizeof(REC) * (n + 1)); recs[n++] = r;
    save(recs, n, next); free(recs);
    j->final_has = 1; j->final_rec = r;
    start(j);
    return FN_OK;
}

PBAPI uint32_t PayAppSell(FnTrxEnd cb, uint32_t amount, uint32_t cb_amount, const wch *title, uint32_t flags, int32_t op)
{ return new_trx(cb, cb_amount > 0 ? T_SELL_CB : T_SELL, amount, cb_amount, flags, op, 0); }

PBAPI uint32_t PayAppRefund(FnTrxEnd cb, uint32_t amount, uint32_t flags, int32_t op)
{ return new_trx(cb, T_REFUND, amount, 0, flags, op, 0); }

PBAPI uint32_t PayAppReversal(FnTrxEnd cb, uint32_t amount, uint32_t stan, uint32_t flags, int32_t op)
{ return new_trx(cb, T_REVERSAL, amount, 0, flags, op, stan); }

PBAPI uint32_t PayAppDccDecision(uint32_t decision_id, int32_t dcc_payment)
{ return initialized ? FN_INCORRECT_PARAMS : FN_NOINIT; }   /* this terminal never asks for a DCC decision */

/* the records of one merchant profile: profile 1 apart, everything else with the default one;
   all = no profile flag given at all */
static int in_profile(const REC *r, uint32_t flags, int all)
{ return all || (((flags & PROFILE_1) != 0) == ((r->profile & PROFILE_1) != 0)); }

static uint32_t eod(FnTrxEnd cb, int32_t op, uint32_t flags, int all, int clear)
{
    if (!initialized) return FN_NOINIT;
    if (!cb) return FN_INCORRECT_PARAMS;
    REC *recs; uint32_t next; int n = load(&recs, &next), kept = 0; uint32_t total = 0;
    for (int k = 0; k < n; k++) {
        if (in_profile(&recs[k], flags, all)) total += recs[k].type == T_SELL || recs[k].type == T_SELL_CB ? recs[k].amount : 0;
        else recs[kept++] = recs[k];
    }
    if (clear) save(recs, kept, next);
    free(recs);
    JOB *j = job(cb, ST_OK);
    j->final_has = 1;
    j->final_rec = (REC){ clear ? T_EOD_REQUEST : T_EOD_REPORT, total, 0, next, flags & PROFILE_MASK, op, 0, (int64_t)time(NULL) };
    start(j);
    return FN_OK;
}

PBAPI uint32_t PayAppEodReportRequest(FnTrxEnd cb, int32_t op) { return eod(cb, op, 0, 1, 0); }
PBAPI uint32_t PayAppEodReportRequestEx(FnTrxEnd cb, int32_t op, uint32_t flags) { return eod(cb, op, flags, 0, 0); }
PBAPI uint32_t PayAppEodRequest(FnTrxEnd cb, int32_t op) { return eod(cb, op, 0, 1, 1); }
PBAPI uint32_t PayAppEodRequestEx(FnTrxEnd cb, int32_t op, uint32_t flags) { return eod(cb, op, flags, 0, 1); }

static uint32_t report(FnTrxEnd cb, int32_t eod_report, uint32_t *count, uint32_t flags, int all)
{
    if (!initialized) return FN_NOINIT;
    if (!cb || !count) return FN_INCORRECT_PARAMS;
    REC *recs; uint32_t next; int n = load(&recs, &next), m = 0;
    for (int k = 0; k < n; k++) if (in_profile(&recs[k], flags, all)) recs[m++] = recs[k];
    *count = (uint32_t)m;
    JOB *j = job(cb, ST_OK);
    j->count = m; j->recs = recs;
    start(j);
    return FN_OK;
}

PBAPI uint32_t PayAppPosReportRequest(FnTrxEnd cb, int32_t eod_report, uint32_t *count, int32_t op)
{ return report(cb, eod_report, count, 0, 1); }
PBAPI uint32_t PayAppPosReportRequestEx(FnTrxEnd cb, int32_t eod_report, uint32_t *count, int32_t op, uint32_t flags)
{ return report(cb, eod_report, count, flags, 0); }

PBAPI uint32_t MgrAppComputeMAC(int32_t key_id, const uint8_t *data, int32_t length, int32_t *response_code, uint8_t *mac)
{
    if (!initialized) return FN_NOINIT;
    uint64_t h = 1469598103934665603ULL; char key[32];
    snprintf(key, sizeof key, "TID%s", tid);
    for (const char *c = key; *c; c++) { h ^= (uint8_t)*c; h *= 1099511628211ULL; }
    for (int i = 0; i < length; i++) { h ^= data[i]; h *= 1099511628211ULL; }
    for (int i = 0; i < 8; i++) mac[i] = (uint8_t)(h >> (56 - 8 * i));
    *response_code = ST_OK;
    return FN_OK;
}

/* ---- gift-card application: not installed on this terminal ---- */
static uint32_t gift(FnTrxEnd cb)
{
    if (!initialized) return FN_NOINIT;
    if (cb) start(job(cb, ST_NOT_SUPPORTED));
    return FN_OK;
}
PBAPI uint32_t GiftAppActivation(FnTrxEnd cb, uint32_t a, const wch *r, const wch *p, uint32_t f, int32_t o) { return gift(cb); }
PBAPI uint32_t GiftAppSell(FnTrxEnd cb, uint32_t a, const wch *r, const wch *p, uint32_t f, int32_t o) { return gift(cb); }
PBAPI uint32_t GiftAppRecharge(FnTrxEnd cb, uint32_t a, const wch *r, const wch *p, uint32_t f, int32_t o) { return gift(cb); }
PBAPI uint32_t GiftAppReversal(FnTrxEnd cb, const wch *p, uint32_t stan, SYSTEMTIME dt, int32_t o) { return gift(cb); }
PBAPI uint32_t GiftAppCardStatus(FnTrxEnd cb, const wch *p, uint32_t f, int32_t o) { return gift(cb); }
PBAPI uint32_t GiftAppPrintReceiptCopy(void) { return initialized ? FN_OK : FN_NOINIT; }
PBAPI uint32_t GiftAppProductDecision(int32_t dlg, uint32_t id, int32_t product, uint32_t amount) { return initialized ? FN_INCORRECT_PARAMS : FN_NOINIT; }

/* ---- fleet (UTA) printer of the terminal ---- */
PBAPI uint32_t UtaAppPrintReceipt(const wch *text, int32_t *response_code, uint32_t flags)
{
    if (!initialized) return FN_NOINIT;
    char fn[1200]; day_file(fn, "_receipts.txt");
    FILE *f = fopen(fn, "a");
    if (!f) { *response_code = 0x23; return FN_OK; }   /* NO_PAPER_IN_PRINTER */
    for (int i = 0; text && text[i]; i++) fputc(text[i] < 128 ? text[i] : '?', f);
    fputc('\n', f); fclose(f);
    *response_code = ST_OK;
    return FN_OK;
}

PBAPI uint32_t UtaAppLoadGraphics(const uint8_t *graphics, uint32_t width, uint32_t height, int32_t *response_code, uint32_t flags)
{
    if (!initialized) return FN_NOINIT;
    if (!graphics || width == 0 || height == 0 || width > 384 || height > 240) { *response_code = ST_REJ_INCORRECT_DATA; return FN_OK; }
    char fn[1200]; day_file(fn, "_receipts.txt");
    FILE *f = fopen(fn, "a");
    if (f) { fprintf(f, "[logo %ux%u]\n", width, height); fclose(f); }
    *response_code = ST_OK;
    return FN_OK;
}

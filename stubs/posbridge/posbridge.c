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
 *  - a card issued in another currency (the stand-in's setting "dcc_currency=EUR|USD|GBP" in the
 *    connection string: the card the emulated reader holds) makes a sale ask the cashier for the
 *    DCC decision (OK_WAIT_FOR_OPERATOR_DECISION + dcc_data); PayAppDccDecision answers it and the
 *    sale ends in the card's currency (accepted) or in PLN (refused); no answer in time: TIMEOUT;
 *  - MgrAppComputeMAC returns an 8-byte FNV-1a MAC keyed with "TID<tid>";
 *  - fleet printing/graphics are written to <storage_path>/posbridge_<tid>_receipts.txt;
 *  - gift cards (kept in <storage_path>/posbridge_<tid>_gift.dat): activation of a new card, sale of
 *    a card (the terminal asks which gift product, GiftAppProductDecision answers), recharge and
 *    balance of an active card, reversal of a card's transaction by STAN and date, receipt copy.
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
enum { ST_OK = 0x00, ST_DECISION = 0x02, ST_REPORT_DATA = 0x03, ST_CARD_ERROR = 0x20, ST_CANCELLED = 0x40, ST_TIMEOUT = 0x41, ST_REJ_INCORRECT_DATA = 0x11, ST_INSUFFICIENT = 0x18, ST_NOT_SUPPORTED = 0x43 };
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

/* one transaction of the day as kept in the day file (dcc: paid in the card's currency) */
typedef struct { int32_t type; uint32_t amount, amount_cb, stan, profile; int32_t op, reversed, dcc; int64_t when; } REC;

static int initialized = 0;
static char tid[16], storage[1024], dcc_currency[4];
/* a question to the cashier the worker waits on (DCC or gift product): id, answer, amount */
static pthread_mutex_t dlg_lock = PTHREAD_MUTEX_INITIALIZER; static pthread_cond_t dlg_cond = PTHREAD_COND_INITIALIZER;
static uint32_t dlg_id = 0, dlg_seq = 0; static int dlg_answered = 0, dlg_answer = 0;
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

/* the exchange rates (PLN for one unit) of the currencies the terminal converts to */
static const struct { const char *code; float rate; } RATES[] = { { "EUR", 4.30f }, { "USD", 4.00f }, { "GBP", 5.00f } };

static float dcc_rate(void)
{
    for (unsigned i = 0; i < sizeof RATES / sizeof RATES[0]; i++) if (!strcmp(RATES[i].code, dcc_currency)) return RATES[i].rate;
    return 0;
}

/* the amount in the card's currency, 3.5% margin on the rate */
static void fill_dcc(DCC_DATA *d, uint32_t amount)
{
    float rate = dcc_rate() / 1.035f;
    d->is_dcc = 1; d->currency_amount = (uint32_t)(amount / rate + 0.5f); d->decimal_digits = 2;
    to_wch(d->currency_code, 4, dcc_currency); d->rate = rate;
    to_wch(d->fee_description, 21, "Marza 3.5%");
}

/* ---- questions to the cashier: the worker waits for the answer ---- */
static uint32_t dlg_open(void)
{
    pthread_mutex_lock(&dlg_lock); dlg_id = ++dlg_seq; dlg_answered = 0; pthread_mutex_unlock(&dlg_lock);
    return dlg_seq;
}

static int dlg_wait(int seconds)
{
    struct timespec ts; int answered;
    clock_gettime(CLOCK_REALTIME, &ts); ts.tv_sec += seconds;
    pthread_mutex_lock(&dlg_lock);
    while (!dlg_answered && pthread_cond_timedwait(&dlg_cond, &dlg_lock, &ts) == 0) ;
    answered = dlg_answered; dlg_id = 0;
    pthread_mutex_unlock(&dlg_lock);
    return answered;
}

static uint32_t dlg_reply(uint32_t id, int answer)
{
    uint32_t res = FN_INCORRECT_PARAMS;
    pthread_mutex_lock(&dlg_lock);
    if (dlg_id != 0 && id == dlg_id && !dlg_answered) { dlg_answer = answer; dlg_answered = 1; pthread_cond_signal(&dlg_cond); res = FN_OK; }
    pthread_mutex_unlock(&dlg_lock);
    return res;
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
    if (r->dcc) fill_dcc(&t->dcc_data, r->amount);
}

/* ---- worker: the terminal's answers arrive on their own thread ---- */
typedef struct { FnTrxEnd cb; int count; REC *recs; uint32_t final_status; int final_has; REC final_rec; int dcc; } JOB;

static void *run_job(void *arg)
{
    JOB *j = arg; PAYAPP_TRXEND t;
    usleep(50000);
    if (j->dcc) {   /* the card is in another currency: the cashier decides, then the sale is booked */
        REC *recs; uint32_t next; int n;
        memset(&t, 0, sizeof t); t.trx_type = j->final_rec.type; t.amount = j->final_rec.amount; to_wch(t.tid, 9, tid);
        fill_dcc(&t.dcc_data, j->final_rec.amount);
        t.dcc_data.decision_timeout = 30; t.dcc_data.decision_id = dlg_open();
        j->cb(ST_DECISION, &t);
        if (!dlg_wait(30)) { j->cb(ST_TIMEOUT, NULL); free(j); return NULL; }
        n = load(&recs, &next);
        j->final_rec.dcc = dlg_answer == 1; j->final_rec.stan = next++; j->final_rec.when = (int64_t)time(NULL);
        recs = realloc(recs, sizeof(REC) * (n + 1)); recs[n++] = j->final_rec;
        save(recs, n, next); free(recs);
    }
    for (int i = 0; i < j->count; i++) { fill(&t, &j->recs[i]); j->cb(ST_REPORT_DATA, &t); }
    if (j->final_has) { fill(&t, &j->final_rec); j->cb(j->final_status, &t); }
    else j->cb(j->final_status, NULL);
    free(j->recs); free(j);
    return NULL;
}

static void join_worker(void) { if (worker_running) { pthread_join(worker, NULL); worker_running = 0; } }

/* the phase is reported on the caller's thread, the outcome later on the worker */
static void start_fn(void *(*fn)(void *), void *j, uint32_t app)
{
    join_worker();
    if (process_info) { wch txt[40]; to_wch(txt, 40, "Operacja na terminalu"); process_info(app, 1, txt); }
    worker_running = pthread_create(&worker, NULL, fn, j) == 0;
}

static void start(JOB *j) { start_fn(run_job, j, 1); }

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
    char *cur = strstr(p, "dcc_currency=");
    dcc_currency[0] = 0;
    if (cur) { strncpy(dcc_currency, cur + 13, 3); dcc_currency[3] = 0; }
    char *ip = strstr(p, "remote_ip=");
    if (ip && strncmp(ip + 10, "127.", 4) != 0) { initialized = 0; return FN_TIMEOUT; }   /* no terminal answers there */
    process_info = (FnProcessInfo)cb;
    initialized = 1;
    return FN_OK;
}

PBAPI uint32_t Synchronize(void) { return initialized ? FN_OK : FN_NOINIT; }

PBAPI uint32_t Close(void) { join_worker(); initialized = 0; process_info = NULL; return FN_OK; }

/* t is the caller's 8-character string (VBByRefStr); Mono hands it over as 8-bit characters (the
   Windows marshaller as UTF-16), and this stand-in runs under Mono only */
PBAPI uint32_t ConnectionTest(uint32_t application, char *t)
{
    if (!initialized) return FN_NOINIT;
    if (t) { for (int i = 0; i < 8; i++) t[i] = tid[i] ? tid[i] : ' '; }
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
    } else if (type == T_SELL && dcc_rate() > 0) {   /* booked once the cashier has decided */
        free(recs); j->dcc = 1; j->final_has = 1;
        j->final_rec = (REC){ type, amount, 0, 0, flags & PROFILE_MASK, op, 0, 0, 0 };
        start(j); return FN_OK;
    }
    REC r = { type, amount, cb_amount, next++, flags & PROFILE_MASK, op, 0, 0, (int64_t)time(NULL) };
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
{ return initialized ? dlg_reply(decision_id, dcc_payment) : FN_NOINIT; }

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
    j->final_rec = (REC){ clear ? T_EOD_REQUEST : T_EOD_REPORT, total, 0, next, flags & PROFILE_MASK, op, 0, 0, (int64_t)time(NULL) };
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

/* ---- gift-card application ---- */
enum { G_SELL = 1, G_REVERSAL = 2, G_RECHARGE = 3, G_ACTIVATION = 4, G_CHECK_BALANCE = 5 };
enum { DLG_PRODUCT_SELECT = 2 };

typedef struct {
    int32_t trx_type; uint32_t amount, STAN; int32_t operator_code; wch tid[9]; SYSTEMTIME trx_datetime;
    wch pan_number[38]; wch receipt_nr[47]; uint32_t card_balance; SYSTEMTIME card_expiration_date; void *product_info;
} GIFT_TRXEND;
typedef struct {
    int32_t dlg_type; uint32_t decision_timeout, decision_id, amount, max_amount, min_amount, names_count; const wch **product_names;
} GIFT_PRODUCT_INFO;
typedef void (CALLCONV *FnGiftTrxEnd)(uint32_t status, GIFT_TRXEND *details);

/* the cards and their transactions as kept in the gift file; last = the transaction of the last receipt */
typedef struct { char pan[40]; int32_t active; uint32_t balance; int64_t expires; } GCARD;
typedef struct { char pan[40], receipt[48]; int32_t type, op, reversed; uint32_t amount, stan, balance; int64_t when; } GTRX;
typedef struct { uint32_t next_stan; int32_t ncards, ntrx, last; GCARD cards[64]; GTRX trx[256]; } GSTORE;

typedef struct { FnGiftTrxEnd cb; int type; uint32_t amount, stan; char pan[40], receipt[48]; int32_t op; SYSTEMTIME dt; } GJOB;

static GSTORE *gload(void)
{
    char fn[1200]; day_file(fn, "_gift.dat");
    GSTORE *st = calloc(1, sizeof(GSTORE)); FILE *f = fopen(fn, "rb");
    if (!f || fread(st, sizeof(GSTORE), 1, f) != 1) { memset(st, 0, sizeof(GSTORE)); st->next_stan = 1; st->last = -1; }
    if (f) fclose(f);
    return st;
}

static void gsave(GSTORE *st)
{
    char fn[1200]; day_file(fn, "_gift.dat");
    FILE *f = fopen(fn, "wb");
    if (f) { fwrite(st, sizeof(GSTORE), 1, f); fclose(f); }
}

static void to_systime(SYSTEMTIME *t, int64_t when)
{
    struct tm tmv; time_t w = (time_t)when; localtime_r(&w, &tmv);
    *t = (SYSTEMTIME){ (uint16_t)(tmv.tm_year + 1900), (uint16_t)(tmv.tm_mon + 1), (uint16_t)tmv.tm_wday, (uint16_t)tmv.tm_mday, (uint16_t)tmv.tm_hour, (uint16_t)tmv.tm_min, (uint16_t)tmv.tm_sec, 0 };
}

static GCARD *gcard(GSTORE *st, const char *pan)
{
    for (int i = 0; i < st->ncards; i++) if (!strcmp(st->cards[i].pan, pan)) return &st->cards[i];
    return NULL;
}

/* carries out the operation on the card; fills the answer and keeps the transaction */
static uint32_t gift_apply(GSTORE *st, GJOB *g, GIFT_TRXEND *t)
{
    GCARD *c = gcard(st, g->pan); GTRX *orig = NULL; uint32_t amount = g->amount;
    switch (g->type) {
    case G_ACTIVATION: case G_SELL:
        if (c && c->active) return ST_REJ_INCORRECT_DATA;
        if (!c) { if (st->ncards == 64) return ST_REJ_INCORRECT_DATA; c = &st->cards[st->ncards++]; strcpy(c->pan, g->pan); }
        c->active = 1; c->balance = amount; c->expires = (int64_t)time(NULL) + 365 * 86400;
        break;
    case G_RECHARGE:
        if (!c || !c->active) return ST_CARD_ERROR;
        c->balance += amount;
        break;
    case G_CHECK_BALANCE:
        if (!c || !c->active) return ST_CARD_ERROR;
        break;
    case G_REVERSAL:
        for (int i = 0; i < st->ntrx; i++) {
            SYSTEMTIME w; GTRX *x = &st->trx[i]; to_systime(&w, x->when);
            if (x->stan == g->stan && !strcmp(x->pan, g->pan) && !x->reversed && x->type != G_REVERSAL && x->type != G_CHECK_BALANCE
                && w.y == g->dt.y && w.m == g->dt.m && w.d == g->dt.d && w.h == g->dt.h && w.mi == g->dt.mi && w.s == g->dt.s) orig = x;
        }
        if (!orig || !c || !c->active || c->balance < orig->amount) return ST_REJ_INCORRECT_DATA;
        orig->reversed = 1; amount = orig->amount; strcpy(g->receipt, orig->receipt);
        c->balance -= amount;
        if (orig->type != G_RECHARGE) { c->active = 0; c->balance = 0; }   /* the card's sale/activation is undone */
        break;
    default:
        return ST_NOT_SUPPORTED;
    }
    int64_t now = (int64_t)time(NULL); uint32_t stan = st->next_stan++;
    if (g->type != G_CHECK_BALANCE) {
        if (st->ntrx == 256) { memmove(st->trx, st->trx + 1, sizeof(GTRX) * 255); st->ntrx--; }
        GTRX *x = &st->trx[st->ntrx]; memset(x, 0, sizeof *x);
        strcpy(x->pan, g->pan); strcpy(x->receipt, g->receipt); x->type = g->type; x->op = g->op;
        x->amount = amount; x->stan = stan; x->balance = c->balance; x->when = now;
        st->last = st->ntrx++;
    }
    t->trx_type = g->type; t->amount = g->type == G_CHECK_BALANCE ? 0 : amount; t->STAN = stan; t->operator_code = g->op;
    to_wch(t->tid, 9, tid); to_systime(&t->trx_datetime, now);
    to_wch(t->pan_number, 38, g->pan); to_wch(t->receipt_nr, 47, g->receipt);
    t->card_balance = c->balance; to_systime(&t->card_expiration_date, c->expires);
    return ST_OK;
}

static void *gift_run(void *arg)
{
    GJOB *g = arg; GIFT_TRXEND t; uint32_t status;
    memset(&t, 0, sizeof t);
    usleep(50000);
    if (g->type == G_SELL) {   /* the terminal asks which gift product is sold */
        wch n0[40], n1[40]; const wch *names[2] = { n0, n1 };
        to_wch(n0, 40, "Karta podarunkowa"); to_wch(n1, 40, "Karta podarunkowa premium");
        GIFT_PRODUCT_INFO pi = { DLG_PRODUCT_SELECT, 30, dlg_open(), g->amount, FUNDS, 100, 2, names };
        t.product_info = &pi;
        g->cb(ST_DECISION, &t);
        t.product_info = NULL;
        if (!dlg_wait(30)) { g->cb(ST_TIMEOUT, &t); free(g); return NULL; }
        if (dlg_answer < 1) { g->cb(ST_CANCELLED, &t); free(g); return NULL; }
    }
    GSTORE *st = gload();
    status = gift_apply(st, g, &t);
    if (status == ST_OK) gsave(st);
    free(st);
    g->cb(status, &t);
    free(g);
    return NULL;
}

static uint32_t gift(FnGiftTrxEnd cb, int type, uint32_t amount, const wch *receipt, const wch *pan, int32_t op, uint32_t stan, SYSTEMTIME *dt)
{
    if (!initialized) return FN_NOINIT;
    if (!cb || !pan || !pan[0]) return FN_INCORRECT_PARAMS;
    GJOB *g = calloc(1, sizeof(GJOB)); int i;
    g->cb = cb; g->type = type; g->amount = amount; g->op = op; g->stan = stan;
    for (i = 0; pan[i] && i < 37; i++) g->pan[i] = (char)pan[i];
    for (i = 0; receipt && receipt[i] && i < 46; i++) g->receipt[i] = (char)receipt[i];
    if (dt) g->dt = *dt;
    start_fn(gift_run, g, 10);
    return FN_OK;
}
PBAPI uint32_t GiftAppActivation(FnGiftTrxEnd cb, uint32_t a, const wch *r, const wch *p, uint32_t f, int32_t o) { return gift(cb, G_ACTIVATION, a, r, p, o, 0, NULL); }
PBAPI uint32_t GiftAppSell(FnGiftTrxEnd cb, uint32_t a, const wch *r, const wch *p, uint32_t f, int32_t o) { return gift(cb, G_SELL, a, r, p, o, 0, NULL); }
PBAPI uint32_t GiftAppRecharge(FnGiftTrxEnd cb, uint32_t a, const wch *r, const wch *p, uint32_t f, int32_t o) { return gift(cb, G_RECHARGE, a, r, p, o, 0, NULL); }
PBAPI uint32_t GiftAppReversal(FnGiftTrxEnd cb, const wch *p, uint32_t stan, SYSTEMTIME dt, int32_t o) { return gift(cb, G_REVERSAL, 0, NULL, p, o, stan, &dt); }
PBAPI uint32_t GiftAppCardStatus(FnGiftTrxEnd cb, const wch *p, uint32_t f, int32_t o) { return gift(cb, G_CHECK_BALANCE, 0, NULL, p, o, 0, NULL); }

/* prints the copy of the last gift receipt on the terminal's printer */
PBAPI uint32_t GiftAppPrintReceiptCopy(void)
{
    if (!initialized) return FN_NOINIT;
    GSTORE *st = gload(); char fn[1200]; FILE *f;
    if (st->last < 0 || !(f = (day_file(fn, "_receipts.txt"), fopen(fn, "a")))) { free(st); return FN_ERROR; }
    GTRX *x = &st->trx[st->last];
    fprintf(f, "KOPIA karta %s STAN %u kwota %u saldo %u paragon %s\n", x->pan, x->stan, x->amount, x->balance, x->receipt);
    fclose(f); free(st);
    return FN_OK;
}

/* answer to the product question: product_id 1.. = the chosen product, 0 = refused */
PBAPI uint32_t GiftAppProductDecision(int32_t dlg, uint32_t id, int32_t product, uint32_t amount)
{ return initialized ? dlg_reply(id, product) : FN_NOINIT; }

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

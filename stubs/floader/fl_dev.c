/* Stand-in for the inverters FLoader.dll talks to: simulated units (FLoaderSim.ini [Units] beside the library)
   that answer only while on the connection table and checked. Each keeps the function-code values written to
   it, answers reads (unwritten codes: its model file's [DeviceDefault], else 0), reports identity codes from
   its model and monitor values (output frequency ramping toward the command, current, voltage, run status,
   alarms and history) derived from its state and the monotonic clock, and takes trace samples of the same.
   Each alarm also fills trace-back bank 0 (older banks move down): status, date/time and alarm code, read for
   the bank the select code names ([Device] TraceBack), and the drive's course up to the trip, which a trace-back
   read samples like a trace.
   The codes for each role are named in the model file's [Device] section. */
#include <ctype.h>
#include <math.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include "fl_priv.h"

#define SIM_INI "FLoaderSim.ini"
#define MAX_UNIT_ID 256
#define CODE_LEN 12
#define TRACE_MAX_CH 32
#define TRACE_CAP 65536                 /* samples kept per unit between two Trace_Read calls */
#define HISTORY 4
#define ALARM_DATA 3                    /* output frequency, current, voltage kept with each alarm */
#define BANKS 3                         /* trace-back banks, latest alarm first */
#define BANK_CODES 6                    /* [Device] TraceBack: select, status, date 1-3, alarm code */
#define COURSES 16                      /* drive courses kept for the trace-back banks */

enum role {
    /* read-only: identity and monitor */
    R_MODEL_WORD, R_CAPACITY, R_REGION, R_VOLTAGE, R_ROM, R_OPTIONAL, R_KISYU_ID,
    R_OUT_FREQ, R_OUT_CURRENT, R_OUT_VOLTAGE, R_RUN_STATUS, R_LINK_STATUS, R_FREQ_ECHO, R_CMD_ECHO,
    R_ALARM, R_HIST1, R_HIST2, R_HIST3, R_HIST4, R_ALARM_COUNT, R_DC_VOLTAGE, R_TORQUE,
    R_READONLY_END,
    /* written */
    R_FREQ_CMD = R_READONLY_END, R_RUN_CMD, R_ALARM_RESET, R_LINK_FUNC, R_ALARM_INIT, R_ALARM_RAISE,
    R_MAX_FREQ, R_ACCEL, R_DECEL,
    R_COUNT, R_NONE = -1,
    R_ALARM_DATA = 100,                 /* + index in [Device] AlarmData */
    R_BANK = 200                        /* + index in [Device] TraceBack */
};

static const char *const role_keys[R_COUNT] = {
    "ModelWord", "Capacity", "Region", "Voltage", "Rom", "Optional", "KisyuId",
    "OutputFrequency", "OutputCurrent", "OutputVoltage", "RunStatus", "LinkStatus", "FrequencyCommandEcho",
    "CommandState", "Alarm", "AlarmHistory1", "AlarmHistory2", "AlarmHistory3", "AlarmHistory4", "AlarmCount",
    "DCLinkVoltage", "Torque",
    "FrequencyCommand", "RunCommand", "AlarmReset", "LinkFunction", "AlarmHistoryInit", "AlarmRaise",
    "MaxFrequency", "AccelTime", "DecelTime",
};

typedef struct { char code[CODE_LEN]; unsigned short value; } code_value_t;
typedef struct { double t0, f0, target; int alarm; } course_t;     /* the drive state from t0 on */

typedef struct {
    int id, model, region, volt, capa;
    fl_model_t m;
    char role_code[R_COUNT][CODE_LEN];
    unsigned short fwd_bits, rev_bits;  /* run command bits for forward, reverse: FWD, REV and the XF, XR terminals */
    char alarm_data_code[HISTORY * ALARM_DATA][CODE_LEN];   /* [Device] AlarmData: history 1 first */
    code_value_t *defaults, *written;
    int ndefaults, nwritten, cap_written;
    int ndevice_defaults;               /* defaults: [DeviceDefault]'s first, then the definition's */
    char init_code[CODE_LEN], region_code[CODE_LEN];    /* XLoader.ini [GModel] InitFunc, GModelFunc */
    int init_value;                     /* [GModel] InitValue */
    /* drive state: output frequency f0 (Hz, signed) at time t0, moving toward target */
    double t0, f0, target;
    int alarm, history[HISTORY], alarm_count;
    unsigned short alarm_data[HISTORY][ALARM_DATA];
    char bank_code[BANK_CODES][CODE_LEN];
    struct { int alarm; time_t when; int ncourse; course_t course[COURSES + 1]; } bank[BANKS];
    course_t course[COURSES];           /* the last courses the drive left, oldest first */
    int ncourse;
    /* trace */
    int tracing, nch, ch_role[TRACE_MAX_CH];
    char ch_code[TRACE_MAX_CH][CODE_LEN];
    double period, next_t;
    unsigned short *buf;                /* ring of TRACE_CAP samples x nch */
    int head, count;
} unit_t;

static unit_t *g_units[MAX_UNIT_ID];
static unit_t *g_keypads[MAX_UNIT_ID];  /* the touch panel's memory of each unit, used while one is connected */
static double command_target(const unit_t *u);
static void load_definition_defaults(unit_t *u);
static pthread_mutex_t g_dev_lock = PTHREAD_MUTEX_INITIALIZER;

static double now(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec * 1e-9;
}

/* Function-code text: 1-4 letters, then 1-5 digits ("F03", "H101", "n215", "SF03"). */
static int valid_code(const char *code)
{
    int i = 0, letters = 0, digits = 0;
    if (!code) return 0;
    while (isalpha((unsigned char)code[i])) { i++; letters++; }
    while (isdigit((unsigned char)code[i])) { i++; digits++; }
    return code[i] == '\0' && letters >= 1 && letters <= 4 && digits >= 1 && digits <= 5;
}

/* ---- unit creation ---- */

/* Reads the unit's line in FLoaderSim.ini: "model,region,volt,capa". */
static int sim_entry(int id, int v[4])
{
    char path[FL_PATH], key[32], buf[128], *f[4];
    fl_path(path, sizeof path, SIM_INI);
    snprintf(key, sizeof key, "Unit%d", id);
    if (!fl_ini_get(path, "Units", key, buf, sizeof buf) || buf[0] == '\0') return 0;
    int n = fl_split(buf, f, 4);
    for (int i = 0; i < 4; i++) v[i] = i < n ? atoi(f[i]) : 0;
    return 1;
}

static unit_t *create_unit(int id, const int v[4])
{
    unit_t *u = calloc(1, sizeof *u);
    if (!fl_model(v[0], &u->m)) { free(u); return NULL; }
    u->id = id;
    u->model = v[0];
    u->region = v[1] >= 0 && v[1] < u->m.nregion ? v[1] : 0;
    u->volt = v[2] >= 0 && v[2] < u->m.nvolt ? v[2] : 0;
    u->capa = v[3] >= 0 && v[3] < u->m.ncapa[u->volt] ? v[3] : 0;
    for (int r = 0; r < R_COUNT; r++)
        fl_ini_get(u->m.model_file, "Device", role_keys[r], u->role_code[r], CODE_LEN);
    u->fwd_bits = (unsigned short)(1 | fl_ini_int(u->m.model_file, "TrialRun", "XF_Instruction_Mask", 0));
    u->rev_bits = (unsigned short)(2 | fl_ini_int(u->m.model_file, "TrialRun", "XR_Instruction_Mask", 0));
    char list[512], *f[HISTORY * ALARM_DATA];
    fl_ini_get(u->m.model_file, "Device", "AlarmData", list, sizeof list);
    int nf = list[0] ? fl_split(list, f, HISTORY * ALARM_DATA) : 0;
    for (int i = 0; i < nf; i++) fl_copy(u->alarm_data_code[i], CODE_LEN, f[i]);
    fl_ini_get(u->m.model_file, "Device", "TraceBack", list, sizeof list);
    nf = list[0] ? fl_split(list, f, BANK_CODES) : 0;
    for (int i = 0; i < nf; i++) fl_copy(u->bank_code[i], CODE_LEN, f[i]);
    char ini[FL_PATH];
    fl_path(ini, sizeof ini, "XLoader.ini");
    fl_ini_get(ini, "GModel", "InitFunc", u->init_code, CODE_LEN);
    fl_ini_get(ini, "GModel", "GModelFunc", u->region_code, CODE_LEN);
    u->init_value = fl_ini_int(ini, "GModel", "InitValue", 6);
    char (*keys)[32] = malloc(sizeof(char[32]) * 512);
    char (*values)[128] = malloc(sizeof(char[128]) * 512);
    int n = fl_ini_keys(u->m.model_file, "DeviceDefault", keys, values, 512);
    u->defaults = calloc(n ? n : 1, sizeof(code_value_t));
    for (int i = 0; i < n; i++) {
        fl_copy(u->defaults[u->ndefaults].code, CODE_LEN, keys[i]);
        u->defaults[u->ndefaults++].value = (unsigned short)strtol(values[i], NULL, 0);
    }
    free(keys);
    free(values);
    u->ndevice_defaults = u->ndefaults;
    load_definition_defaults(u);        /* after [DeviceDefault], which comes first in lookups */
    u->t0 = now();
    u->target = command_target(u);
    return u;
}

/* Adds the defaults of the model's definition file (columns Code, Format, Default; format 0 integer, 1 0.1 step,
   2 0.01 step, 3 hex word) as raw words. */
static void load_definition_defaults(unit_t *u)
{
    char path[FL_BUF_SIZE], line[2048], *f[64];
    int col_code = -1, col_format = -1, col_default = -1;
    if (fl_definition_file(u->model, u->m.rom, path) != 0) return;
    FILE *fp = fopen(path, "rb");
    if (!fp) return;
    int cap = u->ndefaults + 64;
    u->defaults = realloc(u->defaults, sizeof(code_value_t) * cap);
    while (fgets(line, sizeof line, fp)) {
        line[strcspn(line, "\r\n")] = '\0';
        if (line[0] == '#' || line[0] == '\0') continue;
        int n = fl_split(line, f, 64);
        if (col_code < 0) {
            for (int i = 0; i < n; i++) {
                if (strcmp(f[i], "Code") == 0) col_code = i;
                else if (strcmp(f[i], "Format") == 0) col_format = i;
                else if (strcmp(f[i], "Default") == 0) col_default = i;
            }
            if (col_code < 0 || col_format < 0 || col_default < 0) break;
            continue;
        }
        if (n <= col_default || n <= col_format || !valid_code(f[col_code]) || f[col_default][0] == '\0') continue;
        int format = atoi(f[col_format]);
        double v = format == 3 ? (double)strtol(f[col_default], NULL, 0) : strtod(f[col_default], NULL);
        double step = format == 1 ? 0.1 : format == 2 ? 0.01 : 1.0;
        long raw = lround(v / step);
        if (u->ndefaults == cap) {
            cap *= 2;
            u->defaults = realloc(u->defaults, sizeof(code_value_t) * cap);
        }
        fl_copy(u->defaults[u->ndefaults].code, CODE_LEN, f[col_code]);
        u->defaults[u->ndefaults++].value = (unsigned short)(raw & 0xFFFF);
    }
    fclose(fp);
}

/* The unit (its touch panel's memory while one is connected) when it is on the table, checked and simulated;
   NULL otherwise. Call without g_dev_lock. */
static unit_t *reach(int id)
{
    int v[4];
    if (id <= 0 || id >= MAX_UNIT_ID || !fl_unit_on_table(id) || !sim_entry(id, v)) return NULL;
    unit_t **units = fl_tp_connected() ? g_keypads : g_units;
    pthread_mutex_lock(&g_dev_lock);
    if (!units[id]) units[id] = create_unit(id, v);
    unit_t *u = units[id];
    pthread_mutex_unlock(&g_dev_lock);
    return u;
}

/* ---- stored values ---- */

/* Role of a code: a role of [Device], R_ALARM_DATA + i for the i-th AlarmData code, or R_NONE. */
static int role_of(const unit_t *u, const char *code)
{
    for (int r = 0; r < R_COUNT; r++)
        if (u->role_code[r][0] && strcmp(u->role_code[r], code) == 0) return r;
    for (int i = 0; i < HISTORY * ALARM_DATA; i++)
        if (u->alarm_data_code[i][0] && strcmp(u->alarm_data_code[i], code) == 0) return R_ALARM_DATA + i;
    for (int i = 1; i < BANK_CODES; i++)
        if (u->bank_code[i][0] && strcmp(u->bank_code[i], code) == 0) return R_BANK + i;
    return R_NONE;
}

static unsigned short stored(const unit_t *u, const char *code)
{
    for (int i = 0; i < u->nwritten; i++)
        if (strcmp(u->written[i].code, code) == 0) return u->written[i].value;
    for (int i = 0; i < u->ndefaults; i++)
        if (strcmp(u->defaults[i].code, code) == 0) return u->defaults[i].value;
    return 0;
}

static unsigned short stored_role(const unit_t *u, int role)
{
    return u->role_code[role][0] ? stored(u, u->role_code[role]) : 0;
}

static void store(unit_t *u, const char *code, unsigned short value)
{
    for (int i = 0; i < u->nwritten; i++)
        if (strcmp(u->written[i].code, code) == 0) { u->written[i].value = value; return; }
    if (u->nwritten == u->cap_written) {
        u->cap_written = u->cap_written ? u->cap_written * 2 : 64;
        u->written = realloc(u->written, sizeof(code_value_t) * u->cap_written);
    }
    fl_copy(u->written[u->nwritten].code, CODE_LEN, code);
    u->written[u->nwritten++].value = value;
}

/* ---- drive simulation ---- */

static double max_freq(const unit_t *u)
{
    double f = stored_role(u, R_MAX_FREQ) * 0.1;
    return f > 0 ? f : 60.0;
}

/* Hz per second; 0 s ramps are immediate */
static double rate(const unit_t *u, int role)
{
    double t = stored_role(u, role) * 0.1;
    return t > 0 ? max_freq(u) / t : INFINITY;
}

static double command_target(const unit_t *u)
{
    if (u->alarm) return 0.0;
    unsigned short link = stored_role(u, R_LINK_FUNC), cmd = stored_role(u, R_RUN_CMD);
    int dir = 0;
    if (link & 2) {
        if ((cmd & u->fwd_bits) && !(cmd & u->rev_bits)) dir = 1;
        else if ((cmd & u->rev_bits) && !(cmd & u->fwd_bits)) dir = -1;
    }
    double fref = (link & 1) ? stored_role(u, R_FREQ_CMD) * 0.01 : 0.0;
    double fmax = max_freq(u);
    if (fref > fmax) fref = fmax;
    return dir * fref;
}

static double sgn(double x)
{
    return x > 0 ? 1.0 : x < 0 ? -1.0 : 0.0;
}

/* Output frequency at time t: from f0 at t0 toward target, decelerating through 0 when reversing. */
static double freq_at(const unit_t *u, double t)
{
    double f = u->f0, tgt = u->target, dt = t - u->t0;
    double acc = rate(u, R_ACCEL), dec = rate(u, R_DECEL);
    if (dt < 0) dt = 0;
    for (int pass = 0; pass < 2; pass++) {
        if (f == tgt) return f;
        if (f == 0 || (sgn(f) == sgn(tgt) && fabs(tgt) > fabs(f))) {
            double reach = (fabs(tgt) - fabs(f)) / acc;
            return dt >= reach ? tgt : f + sgn(tgt) * acc * dt;
        }
        if (sgn(f) == sgn(tgt) || tgt == 0) {
            double reach = (fabs(f) - fabs(tgt)) / dec;
            return dt >= reach ? tgt : f - sgn(f) * dec * dt;
        }
        double reach0 = fabs(f) / dec;
        if (dt < reach0) return f - sgn(f) * dec * dt;
        dt -= reach0;
        f = 0;
    }
    return f;
}

static unsigned short clamp16(double v)
{
    if (v < 0) return 0;
    if (v > 65535) return 65535;
    return (unsigned short)lround(v);
}

static unsigned short run_status(const unit_t *u, double f)
{
    unsigned short s = 0;
    double tgt = u->target;
    if (f > 0 || (f == 0 && tgt > 0)) s |= 0x01;
    if (f < 0 || (f == 0 && tgt < 0)) s |= 0x02;
    if (f != tgt) {
        if (sgn(f) != sgn(tgt) && f != 0) s |= 0x08;
        else if (fabs(tgt) > fabs(f)) s |= 0x04;
        else s |= 0x08;
    } else if (tgt != 0) {
        s |= 0x20;
    }
    if (u->alarm) s |= 0x10;
    return s;
}

/* Value of a code at time t (monitor roles computed, others stored). */
static unsigned short value_at(const unit_t *u, int role, const char *code, double t)
{
    const fl_model_t *m = &u->m;
    double f, af, fmax = max_freq(u);
    double vrated = m->volt[u->volt].code * 100.0;
    double irated = m->capa[u->volt][u->capa].value * (m->volt[u->volt].code >= 4 ? 2.0 : 4.0);
    switch (role) {
    case R_MODEL_WORD: return (unsigned short)(((m->kisyu & 0xF) << 12) | ((m->gen & 0xF) << 8));
    case R_CAPACITY: return m->capa[u->volt][u->capa].code;
    case R_REGION: return m->region[u->region].code;
    case R_VOLTAGE: return m->volt[u->volt].code;
    case R_ROM: return (unsigned short)m->rom;
    case R_OPTIONAL: return (unsigned short)m->opt;
    case R_KISYU_ID: return (unsigned short)m->kid;
    case R_LINK_STATUS: {
        unsigned short link = stored_role(u, R_LINK_FUNC) & 3;
        if (link == 1 || link == 2) link ^= 3;          /* the panel swaps 1 and 2 back */
        return (unsigned short)(link << 3);
    }
    case R_FREQ_ECHO: return stored_role(u, R_FREQ_CMD);
    case R_CMD_ECHO: return stored_role(u, R_RUN_CMD);
    case R_ALARM: return (unsigned short)u->alarm;
    case R_HIST1: case R_HIST2: case R_HIST3: case R_HIST4: return (unsigned short)u->history[role - R_HIST1];
    case R_ALARM_COUNT: return (unsigned short)u->alarm_count;
    default: break;
    }
    if (role >= R_BANK) {
        /* date 1: year-2000 | month, date 2: day | hour, date 3: minute | second (high | low byte) */
        int b = stored(u, u->bank_code[0]);
        if (b < 0 || b >= BANKS || !u->bank[b].alarm) return 0;
        struct tm tm;
        localtime_r(&u->bank[b].when, &tm);
        switch (role - R_BANK) {
        case 1: return 1;
        case 2: return (unsigned short)(((tm.tm_year - 100) & 0xFF) << 8 | (tm.tm_mon + 1));
        case 3: return (unsigned short)(tm.tm_mday << 8 | tm.tm_hour);
        case 4: return (unsigned short)(tm.tm_min << 8 | tm.tm_sec);
        default: return (unsigned short)u->bank[b].alarm;
        }
    }
    if (role >= R_ALARM_DATA) {
        int i = role - R_ALARM_DATA;
        return u->alarm_data[i / ALARM_DATA][i % ALARM_DATA];
    }
    if (role < R_OUT_FREQ || role >= R_READONLY_END) return stored(u, code);
    f = freq_at(u, t);
    af = fabs(f);
    unsigned short status = run_status(u, f);
    switch (role) {
    case R_OUT_FREQ: return clamp16(af * 100.0);
    case R_OUT_CURRENT: return af > 0 ? clamp16(irated * (0.3 + 0.7 * af / fmax) * 100.0) : 0;
    case R_OUT_VOLTAGE: return clamp16(vrated * af / fmax * 10.0);
    case R_RUN_STATUS: return status;
    case R_DC_VOLTAGE: return clamp16(vrated * 1.35 + ((status & 0x08) ? vrated * 0.1 : 0.0));
    case R_TORQUE:
        if (status & 0x04) return 50;
        if (status & 0x08) return (unsigned short)(short)-30;
        return (status & 0x20) ? 20 : 0;
    default: return 0;
    }
}

/* ---- trace ---- */

static void trace_flush(unit_t *u, double t)
{
    if (!u->tracing) return;
    double behind = (t - u->next_t) / u->period;
    if (behind > TRACE_CAP) u->next_t += floor(behind - TRACE_CAP + 1) * u->period;
    while (u->next_t <= t) {
        if (u->count == TRACE_CAP) {
            u->head = (u->head + 1) % TRACE_CAP;
            u->count--;
        }
        unsigned short *s = u->buf + (size_t)((u->head + u->count) % TRACE_CAP) * u->nch;
        for (int c = 0; c < u->nch; c++) s[c] = value_at(u, u->ch_role[c], u->ch_code[c], u->next_t);
        u->count++;
        u->next_t += u->period;
    }
}

/* ---- trace-back memory ---- */

/* Keeps the course the drive leaves at a write; one that changes neither target nor alarm goes on as before. */
static void remember_course(unit_t *u)
{
    if (u->ncourse && u->course[u->ncourse - 1].target == u->target && u->course[u->ncourse - 1].alarm == u->alarm)
        return;
    if (u->ncourse == COURSES) memmove(u->course, u->course + 1, sizeof u->course[0] * --u->ncourse);
    u->course[u->ncourse++] = (course_t){ u->t0, u->f0, u->target, u->alarm };
}

/* Moves the drive state to t and takes the new command into account. */
static void settle(unit_t *u, double t)
{
    trace_flush(u, t);
    remember_course(u);
    u->f0 = freq_at(u, t);
    u->t0 = t;
}

static void raise_alarm(unit_t *u, int code, double t)
{
    memmove(u->alarm_data + 1, u->alarm_data, sizeof u->alarm_data[0] * (HISTORY - 1));
    u->alarm_data[0][0] = value_at(u, R_OUT_FREQ, "", t);
    u->alarm_data[0][1] = value_at(u, R_OUT_CURRENT, "", t);
    u->alarm_data[0][2] = value_at(u, R_OUT_VOLTAGE, "", t);
    u->alarm = code;
    memmove(u->history + 1, u->history, sizeof(int) * (HISTORY - 1));
    u->history[0] = code;
    u->alarm_count++;
    memmove(u->bank + 1, u->bank, sizeof u->bank[0] * (BANKS - 1));
    u->bank[0].alarm = code;
    u->bank[0].when = time(NULL);
    memcpy(u->bank[0].course, u->course, sizeof u->course);
    u->bank[0].course[u->ncourse] = (course_t){ t, 0, 0, code };    /* stopped by the alarm from the trip on */
    u->bank[0].ncourse = u->ncourse + 1;
    u->f0 = 0;                          /* an alarm cuts the output at once */
}

/* ---- exports ---- */

int fl_dev_reachable(int id, int *model, unsigned char *status)
{
    unit_t *u = reach(id);
    if (!u) return 0;
    pthread_mutex_lock(&g_dev_lock);
    if (model) *model = u->model;
    if (status) {
        double f = freq_at(u, now());
        *status = (unsigned char)((u->alarm ? 0x01 : 0) | ((f != 0 || u->target != 0) ? 0x04 : 0));
    }
    pthread_mutex_unlock(&g_dev_lock);
    return 1;
}

int fl_dev_rom(int id, int *rom)
{
    unit_t *u = reach(id);
    if (!u) return FL_DEV_NOT_CONNECTED;
    *rom = u->m.rom;
    return FL_DEV_OK;
}

int Loader_Dev_FuncCode_Read(int kyoku, const char *code, unsigned short *value)
{
    unit_t *u = reach(kyoku);
    if (!u) return FL_DEV_NOT_CONNECTED;
    if (!valid_code(code) || !value) return FL_DEV_UNKNOWN_CODE;
    pthread_mutex_lock(&g_dev_lock);
    *value = value_at(u, role_of(u, code), code, now());
    pthread_mutex_unlock(&g_dev_lock);
    return FL_DEV_OK;
}

/* 1 when code is a function code of the model's definition file. */
static int in_definition(const unit_t *u, const char *code)
{
    for (int i = u->ndevice_defaults; i < u->ndefaults; i++)
        if (strcmp(u->defaults[i].code, code) == 0) return 1;
    return 0;
}

/* A write of an entry of the model's [Spec] InitList ("H03=1 ...,H03=2 ...") initialises the unit: value 1 puts
   all codes back to their defaults, value 2 the motor constants (P codes); the entry's code goes back too.
   The initialise XLoader.ini [GModel] asks for after a region write (InitFunc=InitValue) puts the function codes
   of the definition file and the entry's code back to their defaults but the region code (GModelFunc) just
   written; command data (codes not in the definition, such as the run command) stays. */
static void init_on_write(unit_t *u, const char *code, unsigned short value)
{
    char list[1024] = ",", entry[CODE_LEN + 8];
    fl_ini_get(u->m.model_file, "Spec", "InitList", list + 1, sizeof list - 1);
    snprintf(entry, sizeof entry, ",%s=%u ", code, value);
    int gmodel = strcmp(code, u->init_code) == 0 && value == u->init_value;
    if (!gmodel && ((value != 1 && value != 2) || !strstr(list, entry))) return;
    int n = 0;
    for (int i = 0; i < u->nwritten; i++) {
        const char *c = u->written[i].code;
        if (gmodel ? strcmp(c, u->region_code) == 0 || (!in_definition(u, c) && strcmp(c, code) != 0)
                   : value == 2 && c[0] != 'P' && strcmp(c, code) != 0)
            u->written[n++] = u->written[i];
    }
    u->nwritten = n;
}

int Loader_Dev_FuncCode_Write(int kyoku, const char *code, unsigned short value)
{
    unit_t *u = reach(kyoku);
    if (!u) return FL_DEV_NOT_CONNECTED;
    if (!valid_code(code)) return FL_DEV_UNKNOWN_CODE;
    pthread_mutex_lock(&g_dev_lock);
    int role = role_of(u, code);
    if ((role >= 0 && role < R_READONLY_END) || role >= R_ALARM_DATA || code[0] == 'M') {
        pthread_mutex_unlock(&g_dev_lock);
        return FL_DEV_REFUSED;
    }
    double t = now();
    settle(u, t);
    unsigned short old_cmd = stored_role(u, R_RUN_CMD);
    store(u, code, value);
    init_on_write(u, code, value);
    switch (role) {
    case R_ALARM_RESET:
        if (value) u->alarm = 0;
        break;
    case R_RUN_CMD:
        if ((value & 0x8000) && !(old_cmd & 0x8000)) u->alarm = 0;
        break;
    case R_ALARM_INIT:
        if (value) {
            memset(u->history, 0, sizeof u->history);
            memset(u->alarm_data, 0, sizeof u->alarm_data);
            u->alarm_count = 0;
        }
        break;
    case R_ALARM_RAISE:
        if (value > 0 && value < 256) raise_alarm(u, value, t);
        break;
    default:
        break;
    }
    u->target = command_target(u);
    pthread_mutex_unlock(&g_dev_lock);
    return FL_DEV_OK;
}

int Loader_Dev_Trace_Start(int kyoku, const char *codes, int periodUs)
{
    unit_t *u = reach(kyoku);
    if (!u) return FL_DEV_NOT_CONNECTED;
    if (!codes || periodUs <= 0) return FL_DEV_UNKNOWN_CODE;
    char list[TRACE_MAX_CH * (CODE_LEN + 2)], *f[TRACE_MAX_CH];
    fl_copy(list, sizeof list, codes);
    int n = fl_split(list, f, TRACE_MAX_CH);
    for (int c = 0; c < n; c++)
        if (!valid_code(f[c])) return FL_DEV_UNKNOWN_CODE;
    pthread_mutex_lock(&g_dev_lock);
    free(u->buf);
    u->nch = n;
    for (int c = 0; c < n; c++) {
        fl_copy(u->ch_code[c], CODE_LEN, f[c]);
        u->ch_role[c] = role_of(u, f[c]);
    }
    u->buf = malloc(sizeof(unsigned short) * (size_t)TRACE_CAP * n);
    u->head = u->count = 0;
    u->period = periodUs * 1e-6;
    u->next_t = now();
    u->tracing = 1;
    pthread_mutex_unlock(&g_dev_lock);
    return FL_DEV_OK;
}

/* Trace-back read: the trace is filled with the listed codes as the bank recorded them, `points` samples every
   periodUs around the trip, `pre` of them before it; Trace_Read hands them on. Refused for a bank without data. */
int Loader_Dev_TraceBack_Start(int kyoku, int bank, const char *codes, int periodUs, int points, int pre)
{
    if (bank < 0 || bank >= BANKS || points <= 0 || points > TRACE_CAP) return FL_DEV_UNKNOWN_CODE;
    int rc = Loader_Dev_Trace_Start(kyoku, codes, periodUs);
    if (rc != FL_DEV_OK) return rc;
    unit_t *u = reach(kyoku);
    pthread_mutex_lock(&g_dev_lock);
    if (!u->bank[bank].alarm) {
        pthread_mutex_unlock(&g_dev_lock);
        return FL_DEV_REFUSED;
    }
    unit_t v = *u;                      /* the unit on each recorded course */
    const course_t *c = u->bank[bank].course;
    int last = u->bank[bank].ncourse - 1;
    for (int i = 0; i < points; i++) {
        double t = c[last].t0 + (i - pre) * u->period;
        int k = last;
        while (k > 0 && c[k].t0 > t) k--;
        v.t0 = c[k].t0;
        v.f0 = c[k].f0;
        v.target = c[k].target;
        v.alarm = c[k].alarm;
        for (int ch = 0; ch < u->nch; ch++)
            u->buf[(size_t)i * u->nch + ch] = value_at(&v, u->ch_role[ch], u->ch_code[ch], t);
    }
    u->count = points;
    u->next_t = INFINITY;               /* no live samples after the record */
    pthread_mutex_unlock(&g_dev_lock);
    return FL_DEV_OK;
}

int Loader_Dev_Trace_Read(int kyoku, unsigned short *samples, int maxSamples, int *count)
{
    unit_t *u = reach(kyoku);
    if (count) *count = 0;
    if (!u) return FL_DEV_NOT_CONNECTED;
    pthread_mutex_lock(&g_dev_lock);
    trace_flush(u, now());
    int n = u->tracing ? u->count : 0;
    if (n > maxSamples) n = maxSamples;
    if (n < 0 || !samples) n = 0;
    for (int i = 0; i < n; i++) {
        memcpy(samples + (size_t)i * u->nch, u->buf + (size_t)u->head * u->nch, sizeof(unsigned short) * u->nch);
        u->head = (u->head + 1) % TRACE_CAP;
    }
    u->count -= n;
    if (count) *count = n;
    pthread_mutex_unlock(&g_dev_lock);
    return FL_DEV_OK;
}

int Loader_Dev_Trace_Stop(int kyoku)
{
    unit_t *u = reach(kyoku);
    if (!u) return FL_DEV_NOT_CONNECTED;
    pthread_mutex_lock(&g_dev_lock);
    u->tracing = 0;
    free(u->buf);
    u->buf = NULL;
    u->count = u->head = 0;
    pthread_mutex_unlock(&g_dev_lock);
    return FL_DEV_OK;
}

/* Stand-in for FLoader.dll: communication settings, the connected-units table and the target unit
   (Loader_Com_*, Loader_Func_ConnectInvList_Get / ConnectionNo_Get / Chenge_INV / Amp_Connect_Check /
   TP_Connect_check). Kept in FLoaderCom.ini beside the library, rewritten on every change. */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "fl_priv.h"

#define COM_INI "FLoaderCom.ini"
#define COM_TYPES 2

static struct {
    int loaded;
    int type, check, interval, target;
    SPrdSupData_View setting[COM_TYPES];
    int count;
    stConnectedSetData table[FL_MAX_CONNECT];
    int state[FL_MAX_CONNECT];          /* states taken by Loader_Com_StateReady */
} g;
static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;

static void com_path(char *out, size_t size)
{
    fl_path(out, size, COM_INI);
}

/* Reads the settings file; returns 0 when it is missing (defaults are kept). Call with g_lock held. */
static int load(void)
{
    char path[FL_PATH], key[32], buf[512];
    com_path(path, sizeof path);
    memset(&g, 0, sizeof g);
    g.loaded = 1;
    g.interval = 1000;
    FILE *fp = fopen(path, "rb");
    if (!fp) return 0;
    fclose(fp);
    g.type = fl_ini_int(path, "Com", "Type", 0);
    g.check = fl_ini_int(path, "Com", "Check", 0) != 0;
    g.interval = fl_ini_int(path, "Com", "CheckInterval", 1000);
    g.target = fl_ini_int(path, "Com", "Target", 0);
    for (int t = 0; t < COM_TYPES; t++) {
        SPrdSupData_View *s = &g.setting[t];
        char sec[16];
        snprintf(sec, sizeof sec, "Setting%d", t);
        s->nConnectType = fl_ini_int(path, sec, "ConnectType", 0);
        s->nSxBusNo = fl_ini_int(path, sec, "SxBusNo", 0);
        s->nPort = fl_ini_int(path, sec, "Port", 0);
        s->nBoo = fl_ini_int(path, sec, "Boo", 0);
        s->nDTR_RTS = fl_ini_int(path, sec, "DTR_RTS", 0);
        s->nByteSize = fl_ini_int(path, sec, "ByteSize", 8);
        s->nParity = fl_ini_int(path, sec, "Parity", 0);
        s->nStopBits = fl_ini_int(path, sec, "StopBits", 0);
        s->nUSBConTarget = fl_ini_int(path, sec, "USBConTarget", 0);
        s->nPortKind = fl_ini_int(path, sec, "PortKind", 0);
        fl_ini_get(path, sec, "Parameter", s->aszParameter, sizeof s->aszParameter);
        fl_ini_get(path, sec, "PortNo", s->aszPortNo, sizeof s->aszPortNo);
        s->nRetry = fl_ini_int(path, sec, "Retry", 0);
        s->nTime_Out = fl_ini_int(path, sec, "TimeOut", 0);
    }
    int n = fl_ini_int(path, "Connect", "Count", 0);
    for (int k = 0; k < n && g.count < FL_MAX_CONNECT; k++) {
        char *f[3];
        snprintf(key, sizeof key, "Unit%d", k);
        if (!fl_ini_get(path, "Connect", key, buf, sizeof buf)) continue;
        int nf = fl_split(buf, f, 3);
        if (nf < 2 || atoi(f[1]) == 0) continue;
        stConnectedSetData *e = &g.table[g.count++];
        e->bCheck = atoi(f[0]) != 0;
        e->nID = atoi(f[1]);
        if (nf > 2) fl_copy(e->name, sizeof e->name, f[2]);
    }
    return 1;
}

static void ensure(void)
{
    if (!g.loaded) load();
}

static int save(void)
{
    char path[FL_PATH], tmp[FL_PATH + 8];
    com_path(path, sizeof path);
    snprintf(tmp, sizeof tmp, "%s.tmp", path);
    FILE *fp = fopen(tmp, "wb");
    if (!fp) return FL_ERR;
    fprintf(fp, "; Communication settings of the FLoader stand-in (written by libfloader)\n");
    fprintf(fp, "[Com]\nType=%d\nCheck=%d\nCheckInterval=%d\nTarget=%d\n", g.type, g.check, g.interval, g.target);
    for (int t = 0; t < COM_TYPES; t++) {
        SPrdSupData_View *s = &g.setting[t];
        fprintf(fp, "\n[Setting%d]\nConnectType=%d\nSxBusNo=%d\nPort=%d\nBoo=%d\nDTR_RTS=%d\nByteSize=%d\n"
                    "Parity=%d\nStopBits=%d\nUSBConTarget=%d\nPortKind=%d\nParameter=%.254s\nPortNo=%.254s\n"
                    "Retry=%d\nTimeOut=%d\n",
                t, s->nConnectType, s->nSxBusNo, s->nPort, s->nBoo, s->nDTR_RTS, s->nByteSize, s->nParity,
                s->nStopBits, s->nUSBConTarget, s->nPortKind, s->aszParameter, s->aszPortNo, s->nRetry,
                s->nTime_Out);
    }
    fprintf(fp, "\n[Connect]\nCount=%d\n", g.count);
    for (int k = 0; k < g.count; k++)
        fprintf(fp, "Unit%d=%d,%d,%.64s\n", k, g.table[k].bCheck ? 1 : 0, g.table[k].nID, g.table[k].name);
    int bad = fclose(fp) != 0;
    if (bad || rename(tmp, path) != 0) return FL_ERR;
    return FL_OK;
}

/* Table index of the index-th checked entry, -1 when none. Call with g_lock held. */
static int checked_slot(int index)
{
    for (int k = 0, n = 0; k < g.count; k++)
        if (g.table[k].bCheck && n++ == index) return k;
    return -1;
}

static int checked_count(void)
{
    int n = 0;
    for (int k = 0; k < g.count; k++)
        if (g.table[k].bCheck) n++;
    return n;
}

int fl_unit_on_table(int id)
{
    int on = 0;
    pthread_mutex_lock(&g_lock);
    ensure();
    for (int k = 0; k < g.count; k++)
        if (g.table[k].nID == id && g.table[k].bCheck) on = 1;
    pthread_mutex_unlock(&g_lock);
    return id != 0 && on;
}

int fl_checked_id(int index)
{
    pthread_mutex_lock(&g_lock);
    ensure();
    int k = checked_slot(index);
    int id = k < 0 ? 0 : g.table[k].nID;
    pthread_mutex_unlock(&g_lock);
    return id;
}

int fl_target_id(void)
{
    pthread_mutex_lock(&g_lock);
    ensure();
    int k = checked_slot(g.target);
    int id = k < 0 ? 0 : g.table[k].nID;
    pthread_mutex_unlock(&g_lock);
    return id;
}

/* ---- settings ---- */

int Loader_Com_InitializeConnectInfo(void)
{
    pthread_mutex_lock(&g_lock);
    int ok = load();
    pthread_mutex_unlock(&g_lock);
    return ok ? FL_OK : FL_ERR_FILE_MISSING;
}

int Loader_Com_TypeGet(int *type)
{
    pthread_mutex_lock(&g_lock);
    ensure();
    *type = g.type;
    pthread_mutex_unlock(&g_lock);
    return FL_OK;
}

int Loader_Com_TypeSet(int type)
{
    if (type < 0 || type >= COM_TYPES) return FL_ERR;
    pthread_mutex_lock(&g_lock);
    ensure();
    g.type = type;
    int ret = save();
    pthread_mutex_unlock(&g_lock);
    return ret;
}

int Loader_Com_SettingGet(int type, SPrdSupData_View *param)
{
    if (type < 0 || type >= COM_TYPES || !param) return FL_ERR;
    pthread_mutex_lock(&g_lock);
    ensure();
    *param = g.setting[type];
    pthread_mutex_unlock(&g_lock);
    return FL_OK;
}

int Loader_Com_SettingSet(int type, SPrdSupData_View *param)
{
    if (type < 0 || type >= COM_TYPES || !param) return FL_ERR;
    pthread_mutex_lock(&g_lock);
    ensure();
    g.setting[type] = *param;
    g.setting[type].aszParameter[sizeof param->aszParameter - 1] = '\0';
    g.setting[type].aszPortNo[sizeof param->aszPortNo - 1] = '\0';
    int ret = save();
    pthread_mutex_unlock(&g_lock);
    return ret;
}

int Loader_Com_ConectCheckGet(uint8_t *check)
{
    pthread_mutex_lock(&g_lock);
    ensure();
    *check = (uint8_t)(g.check ? 1 : 0);
    pthread_mutex_unlock(&g_lock);
    return FL_OK;
}

int Loader_Com_ConectCheckSet(int check)
{
    pthread_mutex_lock(&g_lock);
    ensure();
    g.check = (check & 0xFF) != 0;
    int ret = save();
    pthread_mutex_unlock(&g_lock);
    return ret;
}

int Loader_Com_ConectCheckIntervalGet(int *nMilliSec)
{
    pthread_mutex_lock(&g_lock);
    ensure();
    *nMilliSec = g.interval;
    pthread_mutex_unlock(&g_lock);
    return FL_OK;
}

/* ---- connected-units table ---- */

/* Fills the state and model codes of one entry from the simulated unit. */
static void fill_entry(stConnectedSetData *e)
{
    int model;
    fl_model_t m;
    e->nState = 1;
    e->byKisyuCode = e->byGenerationCode = 0;
    if (e->bCheck && fl_dev_reachable(e->nID, &model, NULL) && fl_model(model, &m)) {
        e->nState = 2;
        e->byKisyuCode = (uint8_t)m.kisyu;
        e->byGenerationCode = (uint8_t)m.gen;
    }
}

int Loader_Com_ConectSetGet(stConnectedSetData_View *param)
{
    stConnectedSetData table[FL_MAX_CONNECT];
    if (!param) return FL_ERR;
    pthread_mutex_lock(&g_lock);
    ensure();
    int count = g.count, target = g.target;
    memcpy(table, g.table, sizeof table);
    pthread_mutex_unlock(&g_lock);
    memset(param, 0, sizeof *param);
    for (int k = 0; k < count; k++) {
        param->data[k] = table[k];
        fill_entry(&param->data[k]);
    }
    param->nCount = count;
    param->nSelect = target;
    return FL_OK;
}

int Loader_Com_ConectSetSet(stConnectedSetData_View *param)
{
    if (!param) return FL_ERR;
    int any = 0;
    for (int k = 0; k < FL_MAX_CONNECT; k++)
        if (param->data[k].nID != 0) any = 1;
    if (!any) return FL_OK;             /* the zeroed struct passed after StateReady leaves the table as is */
    pthread_mutex_lock(&g_lock);
    ensure();
    g.count = 0;
    memset(g.table, 0, sizeof g.table);
    for (int k = 0; k < FL_MAX_CONNECT; k++) {
        const stConnectedSetData *src = &param->data[k];
        if (src->nID == 0) continue;
        stConnectedSetData *e = &g.table[g.count++];
        e->bCheck = src->bCheck != 0;
        e->nID = src->nID;
        memcpy(e->name, src->name, sizeof e->name);
        e->name[sizeof e->name - 1] = '\0';
    }
    int n = checked_count();
    if (g.target >= n) g.target = 0;
    int ret = save();
    pthread_mutex_unlock(&g_lock);
    return ret;
}

int Loader_Com_StateReady(void)
{
    int ids[FL_MAX_CONNECT], state[FL_MAX_CONNECT], n = 0;
    pthread_mutex_lock(&g_lock);
    ensure();
    for (int k = 0; k < FL_MAX_CONNECT; k++) {
        int slot = checked_slot(k);
        if (slot < 0) break;
        ids[n++] = g.table[slot].nID;
    }
    pthread_mutex_unlock(&g_lock);
    for (int i = 0; i < n; i++) state[i] = fl_dev_reachable(ids[i], NULL, NULL) ? 2 : 1;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < FL_MAX_CONNECT; i++) g.state[i] = i < n ? state[i] : 0;
    pthread_mutex_unlock(&g_lock);
    return FL_OK;
}

/* nNo = index in the checked list (the target combo); pszKisyu gets the model name (10-byte buffer). */
int Loader_Com_StateGet(int nNo, int *nState, char *pszKisyu)
{
    if (nNo < 0 || nNo >= FL_MAX_CONNECT) return FL_ERR;
    pthread_mutex_lock(&g_lock);
    ensure();
    int slot = checked_slot(nNo);
    int id = slot < 0 ? 0 : g.table[slot].nID;
    int state = slot < 0 ? 1 : g.state[nNo];
    pthread_mutex_unlock(&g_lock);
    if (nState) *nState = state;
    if (pszKisyu) {
        int model;
        fl_model_t m;
        pszKisyu[0] = '\0';
        if (state == 2 && fl_dev_reachable(id, &model, NULL) && fl_model(model, &m)) {
            strncpy(pszKisyu, m.name, 9);
            pszKisyu[9] = '\0';
        }
    }
    return slot < 0 ? FL_ERR : FL_OK;
}

/* ---- target unit ---- */

int Loader_Func_ConnectInvList_Get(char *pszAmpList)
{
    char out[FL_BUF_SIZE * 2] = "", item[128];
    stConnectedSetData table[FL_MAX_CONNECT];
    pthread_mutex_lock(&g_lock);
    ensure();
    int count = g.count;
    memcpy(table, g.table, sizeof table);
    pthread_mutex_unlock(&g_lock);
    int n = 0;
    for (int k = 0; k < count; k++) {
        stConnectedSetData e = table[k];
        if (!e.bCheck) continue;
        if (e.name[0] == '\0') {
            int model;
            fl_model_t m;
            if (fl_dev_reachable(e.nID, &model, NULL) && fl_model(model, &m)) fl_copy(e.name, sizeof e.name, m.name);
        }
        /* "No.<list no.>[<unit ID>]<name>": callers take the list number between '.' and '[', the ID between
           the brackets or from characters 6-8 */
        snprintf(item, sizeof item, "%sNo.%02d[%3d]%s", n ? "," : "", n + 1, e.nID, e.name);
        strncat(out, item, sizeof out - strlen(out) - 1);
        n++;
    }
    return fl_put(pszAmpList, out);
}

int Loader_Func_ConnectionNo_Get(int *nAmp)
{
    pthread_mutex_lock(&g_lock);
    ensure();
    *nAmp = g.target;
    pthread_mutex_unlock(&g_lock);
    return FL_OK;
}

int Loader_Func_Chenge_INV(int nAmp)
{
    pthread_mutex_lock(&g_lock);
    ensure();
    int ret = FL_ERR;
    if (nAmp >= 0 && nAmp < checked_count()) {
        g.target = nAmp;
        ret = save();
    }
    pthread_mutex_unlock(&g_lock);
    return ret;
}

/* nAmpNo = unit ID (the periodic connection check passes nID). */
int Loader_Func_Amp_Connect_Check(int nAmpNo, uint8_t *byDate)
{
    unsigned char status = 0;
    int ok = fl_dev_reachable(nAmpNo, NULL, &status);
    if (byDate) *byDate = ok ? status : 0;
    return ok ? FL_OK : FL_ERR;
}

/* A touch panel (keypad) is connected when the inverter setting is USB (1) with the touch-panel target (1). */
int fl_tp_connected(void)
{
    pthread_mutex_lock(&g_lock);
    ensure();
    int tp = g.type == 0 && g.setting[0].nConnectType == 1 && g.setting[0].nUSBConTarget == 1;
    pthread_mutex_unlock(&g_lock);
    return tp;
}

int Loader_Func_TP_Connect_check(uint8_t *byTPflug)
{
    *byTPflug = (uint8_t)fl_tp_connected();
    return FL_OK;
}

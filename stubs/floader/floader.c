/* Stand-in for FLoader.dll, the native loader library the program calls through DllImport.
   Built by floader.csproj into libfloader.so; ALRIRIO.exe.config maps FLoader.dll and Floader.dll to it.
   This file: the model, region, voltage and capacity tables and the definition-file search, computed from
   XLoader.ini ([LOADER], [InverterType], [REGION]) and each model's file ([Spec]) beside the library. */
#include <dirent.h>
#include <math.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include "fl_priv.h"

#define XLOADER_INI "XLoader.ini"

static int g_install_index;                 /* install region chosen by Loader_Func_LangSelectIndex_Set */
static pthread_mutex_t g_region_lock = PTHREAD_MUTEX_INITIALIZER;

static void xloader_path(char *out, size_t size)
{
    fl_path(out, size, XLOADER_INI);
}

/* "name,code[,value]" */
static int parse_named(const char *text, char *name, size_t size, unsigned short *code, double *value)
{
    char tmp[128];
    char *f[3];
    fl_copy(tmp, sizeof tmp, text);
    int n = fl_split(tmp, f, 3);
    if (n < 2 || f[0][0] == '\0') return 0;
    fl_copy(name, size, f[0]);
    *code = (unsigned short)strtol(f[1], NULL, 0);
    if (value) *value = n > 2 ? strtod(f[2], NULL) : 0.0;
    return 1;
}

static int load_model(const char *ini, int i, fl_model_t *m)
{
    char key[64], buf[256];
    memset(m, 0, sizeof *m);
    snprintf(key, sizeof key, "Kisyu%d", i);
    if (!fl_ini_get(ini, "LOADER", key, m->name, sizeof m->name) || m->name[0] == '\0') return 0;
#define KEYI(field, suffix, def) \
    snprintf(key, sizeof key, "Kisyu%d_" suffix, i); m->field = fl_ini_int(ini, "LOADER", key, def)
    KEYI(apply, "Apply", i);
    KEYI(kisyu, "KisyuCode", 0);
    KEYI(gen, "Generation", 0);
    KEYI(opt, "Optional", 0);
    KEYI(kid, "KisyuId", 0);
    KEYI(custom, "Customizable", 0);
#undef KEYI
    snprintf(key, sizeof key, "Kisyu%d_Prefix", i);
    fl_ini_get(ini, "LOADER", key, m->prefix, sizeof m->prefix);
    snprintf(key, sizeof key, "Kisyu%d_File", i);
    fl_ini_get(ini, "LOADER", key, m->file, sizeof m->file);
    snprintf(key, sizeof key, "Inverter%d", m->apply);
    fl_ini_get(ini, "InverterType", key, m->folder, sizeof m->folder);
    snprintf(buf, sizeof buf, "%s/%s", m->folder, m->file);
    fl_path(m->model_file, sizeof m->model_file, buf);

    const char *mf = m->model_file;
    m->rom = fl_ini_int(mf, "Spec", "Rom", 0);
    int n = fl_ini_int(mf, "Spec", "RegionCount", 0);
    for (int r = 0; r < n && m->nregion < FL_MAX_REGION; r++) {
        snprintf(key, sizeof key, "Region%d", r);
        fl_ini_get(mf, "Spec", key, buf, sizeof buf);
        fl_named_t *x = &m->region[m->nregion];
        if (parse_named(buf, x->name, sizeof x->name, &x->code, NULL)) m->nregion++;
    }
    n = fl_ini_int(mf, "Spec", "VoltCount", 0);
    for (int v = 0; v < n && m->nvolt < FL_MAX_VOLT; v++) {
        snprintf(key, sizeof key, "Volt%d", v);
        fl_ini_get(mf, "Spec", key, buf, sizeof buf);
        fl_named_t *x = &m->volt[m->nvolt];
        if (!parse_named(buf, x->name, sizeof x->name, &x->code, NULL)) continue;
        int vi = m->nvolt++;
        snprintf(key, sizeof key, "CapaCount%d", v);
        int nc = fl_ini_int(mf, "Spec", key, 0);
        for (int c = 0; c < nc && m->ncapa[vi] < FL_MAX_CAPA; c++) {
            snprintf(key, sizeof key, "Capa%d_%d", v, c);
            fl_ini_get(mf, "Spec", key, buf, sizeof buf);
            fl_capa_t *y = &m->capa[vi][m->ncapa[vi]];
            if (parse_named(buf, y->name, sizeof y->name, &y->code, &y->value)) m->ncapa[vi]++;
        }
    }
    m->def_region = fl_ini_int(mf, "Spec", "DefaultRegion", 0);
    m->def_volt = fl_ini_int(mf, "Spec", "DefaultVolt", 0);
    m->def_capa = fl_ini_int(mf, "Spec", "DefaultCapa", 0);
    return 1;
}

int fl_models(fl_model_t *models, int max)
{
    char ini[FL_PATH];
    xloader_path(ini, sizeof ini);
    int count = fl_ini_int(ini, "LOADER", "KisyuCount", 0);
    int n = 0;
    for (int i = 0; i < count && n < max; i++)
        if (load_model(ini, i, &models[n])) n++;
    return n;
}

int fl_model(int index, fl_model_t *m)
{
    char ini[FL_PATH];
    xloader_path(ini, sizeof ini);
    if (index < 0 || index >= fl_ini_int(ini, "LOADER", "KisyuCount", 0)) return 0;
    return load_model(ini, index, m);
}

/* Model index of a format17 kisyu code and generation, -1 when none. */
int fl_model_by_kisyu(int kisyu, int gen, fl_model_t *m)
{
    char ini[FL_PATH];
    xloader_path(ini, sizeof ini);
    int count = fl_ini_int(ini, "LOADER", "KisyuCount", 0);
    for (int i = 0; i < count; i++)
        if (load_model(ini, i, m) && m->kisyu == kisyu && m->gen == gen) return i;
    return -1;
}

static int join_models(char *buf, int only_custom)
{
    fl_model_t *models = malloc(sizeof(fl_model_t) * FL_MAX_MODEL);
    char out[FL_BUF_SIZE * 2] = "";
    int n = fl_models(models, FL_MAX_MODEL);
    for (int i = 0; i < n; i++) {
        if (only_custom && !models[i].custom) continue;
        if (out[0]) strcat(out, ",");
        strncat(out, models[i].name, sizeof out - strlen(out) - 1);
    }
    free(models);
    return fl_put(buf, out);
}

int Loader_Func_KisyuString_Get(char *pszKisyu)
{
    return join_models(pszKisyu, 0);
}

int Loader_Func_CustomizableKisyuString_Get(char *pszKisyu)
{
    return join_models(pszKisyu, 1);
}

int Loader_Func_Kisyu_INDEX_Get(int nINV_Kisyu, int *nKisyu)
{
    fl_model_t *models = malloc(sizeof(fl_model_t) * FL_MAX_MODEL);
    int n = fl_models(models, FL_MAX_MODEL), ret = FL_ERR;
    for (int i = 0; i < n; i++) {
        if (models[i].apply == nINV_Kisyu) {
            *nKisyu = i;
            ret = FL_OK;
            break;
        }
    }
    free(models);
    return ret;
}

/* Loads model nKisyu and checks the region (init) and voltage indices; volt < -1 skips the voltage check. */
static fl_model_t *model_at(int nKisyu, int init, int volt)
{
    static __thread fl_model_t m;
    if (!fl_model(nKisyu, &m)) return NULL;
    if (init < 0 || init >= m.nregion) return NULL;
    if (volt >= -1 && (volt < 0 || volt >= m.nvolt)) return NULL;
    return &m;
}

static int join_named(char *buf, const char *names, size_t stride, int count)
{
    char out[FL_BUF_SIZE * 2] = "";
    for (int i = 0; i < count; i++) {
        if (i) strcat(out, ",");
        strncat(out, names + stride * i, sizeof out - strlen(out) - 1);
    }
    return fl_put(buf, out);
}

int Loader_Func_LangString_Get(int nKisyu, char *pszLang)
{
    fl_model_t *m = model_at(nKisyu, 0, -2);
    if (!m) { fl_put(pszLang, ""); return FL_ERR; }
    return join_named(pszLang, m->region[0].name, sizeof(fl_named_t), m->nregion);
}

int Loader_Func_VoltStringList_Get(int nInitSetVal, int nKisyu, char *pszVoltName)
{
    fl_model_t *m = model_at(nKisyu, nInitSetVal, -2);
    if (!m) { fl_put(pszVoltName, ""); return FL_ERR; }
    return join_named(pszVoltName, m->volt[0].name, sizeof(fl_named_t), m->nvolt);
}

int Loader_Func_CapaStringList_Get(int nInitSetVal, int nKisyu, int nVolt, char *pszCapacity)
{
    fl_model_t *m = model_at(nKisyu, nInitSetVal, nVolt);
    if (!m) { fl_put(pszCapacity, ""); return FL_ERR; }
    return join_named(pszCapacity, m->capa[nVolt][0].name, sizeof(fl_capa_t), m->ncapa[nVolt]);
}

int Loader_Func_Volt_INDEX_Get(uint16_t nVolt_CopyInf, int nInitSetVal, int nKisyu, int *nVolt)
{
    fl_model_t *m = model_at(nKisyu, nInitSetVal, -2);
    if (!m) return FL_ERR;
    for (int v = 0; v < m->nvolt; v++)
        if (m->volt[v].code == nVolt_CopyInf) { *nVolt = v; return FL_OK; }
    return FL_ERR;
}

int Loader_Func_Volt_Format17_Get(int nVolt, int nInitSetVal, int nKisyu, uint16_t *pwVoltage)
{
    fl_model_t *m = model_at(nKisyu, nInitSetVal, nVolt);
    if (!m) return FL_ERR;
    *pwVoltage = m->volt[nVolt].code;
    return FL_OK;
}

int Loader_Func_Volt_Str_Get(int nVolt, int nInitSetVal, int nKisyu, char *pszVolt)
{
    fl_model_t *m = model_at(nKisyu, nInitSetVal, nVolt);
    if (!m) return FL_ERR;
    return fl_put(pszVolt, m->volt[nVolt].name);
}

static fl_capa_t *capa_at(int nCapa, int nInitSetVal, int nKisyu, int nVolt)
{
    fl_model_t *m = model_at(nKisyu, nInitSetVal, nVolt);
    if (!m || nCapa < 0 || nCapa >= m->ncapa[nVolt]) return NULL;
    return &m->capa[nVolt][nCapa];
}

int Loader_Func_Capa_INDEX_Get(uint16_t nCapa_CopyInf, int nInitSetVal, int nKisyu, int nVolt, int *nCapa)
{
    fl_model_t *m = model_at(nKisyu, nInitSetVal, nVolt);
    if (!m) return FL_ERR;
    for (int c = 0; c < m->ncapa[nVolt]; c++)
        if (m->capa[nVolt][c].code == nCapa_CopyInf) { *nCapa = c; return FL_OK; }
    return FL_ERR;
}

int Loader_Func_Capa_INDEX_Get_ByValue(double dCapaValue, int nInitSetVal, int nKisyu, int nVolt, int *pnCapa)
{
    fl_model_t *m = model_at(nKisyu, nInitSetVal, nVolt);
    if (!m) return FL_ERR;
    for (int c = 0; c < m->ncapa[nVolt]; c++)
        if (fabs(m->capa[nVolt][c].value - dCapaValue) < 1e-6) { *pnCapa = c; return FL_OK; }
    return FL_ERR;
}

int Loader_Func_Capa_Value_Get(int nCapa, int nInitSetVal, int nKisyu, int nVolt, double *pdCapaValue)
{
    fl_capa_t *c = capa_at(nCapa, nInitSetVal, nKisyu, nVolt);
    if (!c) return FL_ERR;
    *pdCapaValue = c->value;
    return FL_OK;
}

int Loader_Func_Capa_Str_Get(int nCapa, int nInitSetVal, int nKisyu, int nVolt, char *pszCapa)
{
    fl_capa_t *c = capa_at(nCapa, nInitSetVal, nKisyu, nVolt);
    if (!c) return FL_ERR;
    return fl_put(pszCapa, c->name);
}

int Loader_Func_Capa_To_Code_Get(int nCapa, int nInitSetVal, int nKisyu, int nVolt, uint16_t *nCapa_CopyInf)
{
    fl_capa_t *c = capa_at(nCapa, nInitSetVal, nKisyu, nVolt);
    if (!c) return FL_ERR;
    *nCapa_CopyInf = c->code;
    return FL_OK;
}

int Loader_Func_Lang_INDEX_Get(int nKisyu, uint16_t wSeriesCode, int *nLang)
{
    fl_model_t *m = model_at(nKisyu, 0, -2);
    if (!m) return FL_ERR;
    for (int r = 0; r < m->nregion; r++)
        if (m->region[r].code == wSeriesCode) { *nLang = r; return FL_OK; }
    return FL_ERR;
}

int Loader_Func_Lang_Format17_Get(int nKisyu, int nLang, uint16_t *wSeriesCode)
{
    fl_model_t *m = model_at(nKisyu, nLang, -2);
    if (!m) return FL_ERR;
    *wSeriesCode = m->region[nLang].code;
    return FL_OK;
}

int Loader_Func_Lang_Str_Get(int nKisyu, int nLang, char *pszInitSetVal)
{
    fl_model_t *m = model_at(nKisyu, nLang, -2);
    if (!m) return FL_ERR;
    return fl_put(pszInitSetVal, m->region[nLang].name);
}

int Loader_Func_Kisyu_Format17_Get(int nKisyu, uint16_t *pwKisyuCode, uint16_t *pwGenerationCode,
                                   uint16_t *pwOptionalCode, uint16_t *pwKisyuIdCode)
{
    fl_model_t m;
    if (!fl_model(nKisyu, &m)) return FL_ERR;
    *pwKisyuCode = (uint16_t)m.kisyu;
    *pwGenerationCode = (uint16_t)m.gen;
    *pwOptionalCode = (uint16_t)m.opt;
    *pwKisyuIdCode = (uint16_t)m.kid;
    return FL_OK;
}

int Loader_Func_Kisyu_Apply_Get(int nKisyu, uint16_t *pwApply)
{
    fl_model_t m;
    if (!fl_model(nKisyu, &m)) return FL_ERR;
    *pwApply = (uint16_t)m.apply;
    return FL_OK;
}

int Loader_Func_Default_INV(int kisyu, int *init, int *volt, int *capa)
{
    fl_model_t m;
    if (!fl_model(kisyu, &m)) return FL_ERR;
    if (m.def_region < 0 || m.def_region >= m.nregion || m.def_volt < 0 || m.def_volt >= m.nvolt
        || m.def_capa < 0 || m.def_capa >= m.ncapa[m.def_volt])
        return FL_ERR;
    *init = m.def_region;
    *volt = m.def_volt;
    *capa = m.def_capa;
    return FL_OK;
}

static int spec_list(int nKisyu, const char *key, char *buf)
{
    fl_model_t m;
    char text[FL_BUF_SIZE];
    if (!fl_model(nKisyu, &m)) { fl_put(buf, ""); return FL_ERR; }
    fl_ini_get(m.model_file, "Spec", key, text, sizeof text);
    return fl_put(buf, text);
}

int Loader_Func_InitStringList_Get(int nKisyu, char *pszIniList)
{
    return spec_list(nKisyu, "InitList", pszIniList);
}

int Loader_FuncSafe_InitStringList_Get(int nKisyu, char *pszIniList, int isDecode)
{
    (void)isDecode;
    return spec_list(nKisyu, "SafetyInitList", pszIniList);
}

int Loader_CurrentRatingSwitch_List_Get(char *list)
{
    /* No model of the shipped data has a current-rating switch. */
    return fl_put(list, "");
}

int Loader_Func_OptionalFuncCodeType_Get(int kisyu, int gene, char *pszOpt)
{
    fl_model_t m;
    char code[32];
    if (fl_model_by_kisyu(kisyu, gene, &m) < 0) { fl_put(pszOpt, ""); return FL_ERR; }
    fl_ini_get(m.model_file, "Spec", "OptionalFuncCode", code, sizeof code);
    fl_put(pszOpt, code);
    return code[0] ? FL_OK : FL_ERR;
}

/* ---- install regions ---- */

static int install_count(const char *ini)
{
    return fl_ini_int(ini, "REGION", "InstallCount", 0);
}

int Loader_Func_LangInstallString_Get(char *pszLang)
{
    char ini[FL_PATH], key[32], name[64], out[FL_BUF_SIZE * 2] = "";
    xloader_path(ini, sizeof ini);
    int n = install_count(ini);
    for (int i = 0; i < n; i++) {
        snprintf(key, sizeof key, "Install%d", i);
        fl_ini_get(ini, "REGION", key, name, sizeof name);
        if (i) strcat(out, ",");
        strncat(out, name, sizeof out - strlen(out) - 1);
    }
    fl_put(pszLang, out);
    return n > 0 ? FL_OK : FL_ERR_FILE_MISSING;
}

int Loader_Func_LangSelectIndex_Set(const char *strLang)
{
    char ini[FL_PATH], key[32], name[64];
    xloader_path(ini, sizeof ini);
    int n = install_count(ini), found = 0;
    for (int i = 0; i < n && strLang; i++) {
        snprintf(key, sizeof key, "Install%d", i);
        fl_ini_get(ini, "REGION", key, name, sizeof name);
        if (strcmp(name, strLang) == 0) { found = i; break; }
    }
    pthread_mutex_lock(&g_region_lock);
    g_install_index = found;
    pthread_mutex_unlock(&g_region_lock);
    return FL_OK;
}

static void region_dir(char *out, size_t size)
{
    char ini[FL_PATH], key[32];
    xloader_path(ini, sizeof ini);
    pthread_mutex_lock(&g_region_lock);
    int i = g_install_index;
    pthread_mutex_unlock(&g_region_lock);
    snprintf(key, sizeof key, "Install%d_Dir", i);
    fl_ini_get(ini, "REGION", key, out, size);
}

int Loader_Func_CurrectRegionDir_Get(char *pszLang)
{
    char dir[64];
    region_dir(dir, sizeof dir);
    fl_put(pszLang, dir);
    return dir[0] ? FL_OK : FL_ERR;
}

/* ---- definition files: <folder>/<region dir>/<prefix><ROM>.csv ---- */

int Loader_Func_FilterString_Get(int nKisyu, char *pszFilter)
{
    fl_model_t m;
    if (!fl_model(nKisyu, &m)) { fl_put(pszFilter, ""); return FL_ERR; }
    return fl_put(pszFilter, m.prefix);
}

static int cmp_names(const void *a, const void *b)
{
    return strcasecmp(*(char *const *)a, *(char *const *)b);
}

/* Lists prefix*.csv in the model's current region folder, sorted; returns how many (names malloc'ed). */
static int list_definitions(const fl_model_t *m, char *dir, size_t dirsize, char **names, int max)
{
    char rd[64], rel[FL_PATH];
    region_dir(rd, sizeof rd);
    snprintf(rel, sizeof rel, "%s/%s", m->folder, rd);
    fl_path(dir, dirsize, rel);
    DIR *d = opendir(dir);
    if (!d) return 0;
    int n = 0;
    size_t plen = strlen(m->prefix);
    struct dirent *e;
    while ((e = readdir(d)) && n < max) {
        size_t len = strlen(e->d_name);
        if (len < plen + 4 || strncasecmp(e->d_name, m->prefix, plen) != 0) continue;
        if (strcasecmp(e->d_name + len - 4, ".csv") != 0) continue;
        names[n++] = strdup(e->d_name);
    }
    closedir(d);
    qsort(names, n, sizeof *names, cmp_names);
    return n;
}

/* ROM number in a definition-file name: the digits after the prefix. */
static int rom_of_name(const char *name, size_t plen)
{
    const char *p = name + plen;
    if (*p < '0' || *p > '9') return -1;
    return atoi(p);
}

static int search(int nKisyu, int romNo, char *pszFileName)
{
    fl_model_t m;
    char dir[FL_PATH], path[FL_PATH * 2];
    char *names[256];
    if (!fl_model(nKisyu, &m) || m.prefix[0] == '\0') return FL_ERR_FILE_MISSING;
    int n = list_definitions(&m, dir, sizeof dir, names, 256);
    if (n == 0) return FL_ERR_FILE_MISSING;
    int pick = n - 1;
    if (romNo >= 0) {
        size_t plen = strlen(m.prefix);
        int best = -1, best_rom = -1;
        for (int i = 0; i < n; i++) {
            int rom = rom_of_name(names[i], plen);
            if (rom == romNo) { best = i; break; }
            if (rom >= 0 && rom < romNo && rom > best_rom) { best = i; best_rom = rom; }
        }
        if (best >= 0) pick = best;
    }
    snprintf(path, sizeof path, "%s/%s", dir, names[pick]);
    for (int i = 0; i < n; i++) free(names[i]);
    return fl_put(pszFileName, path) ? FL_ERR : FL_OK;
}

int fl_definition_file(int model, int rom, char *path)
{
    return search(model, rom, path);
}

int Loader_Func_File_Search_Get(int nKisyu, char *pszFileName)
{
    return search(nKisyu, -1, pszFileName);
}

int Loader_Func_File_DefaultSearch_Get(int nKisyu, int nRomNo, char *pszFileName)
{
    return search(nKisyu, nRomNo < 0 ? 0 : nRomNo, pszFileName);
}

/* The path arrives as Shift_JIS bytes that may not be NUL terminated (FuncCodeForm passes the exact bytes),
   so it is read up to a NUL or the end of its ".csv". Returns the ROM digits after the prefix, -1 if none. */
static int rom_of_path(const char *path, const char *prefix)
{
    char name[FL_BUF_SIZE];
    size_t n = 0;
    for (; n < FL_BUF_SIZE - 1 && path[n]; n++) {
        name[n] = path[n];
        if (n >= 3 && strncasecmp(name + n - 3, ".csv", 4) == 0) { n++; break; }
    }
    name[n] = '\0';
    char *base = name;
    for (char *p = name; *p; p++)
        if (*p == '/' || *p == '\\') base = p + 1;
    size_t plen = strlen(prefix);
    if (strncasecmp(base, prefix, plen) != 0) return -1;
    return rom_of_name(base, plen);
}

int Loader_Func_Rom_Check(int nAmpNo, const char *pszFileName, uint8_t *byDate, int *RomNo, uint8_t *byConnect)
{
    int id = fl_checked_id(nAmpNo), model, rom;
    fl_model_t m;
    if (id == 0 || !fl_dev_reachable(id, &model, NULL) || fl_dev_rom(id, &rom) != 0) return FL_ERR;
    if (!fl_model(model, &m)) return FL_ERR;
    if (RomNo) *RomNo = rom;
    if (byDate) *byDate = pszFileName && rom_of_path(pszFileName, m.prefix) == rom;
    if (byConnect) *byConnect = 0;
    return FL_OK;
}

/* Stand-in for FLoader.dll: internal declarations shared by the .c files of libfloader.so. */
#ifndef FL_PRIV_H
#define FL_PRIV_H

#include <stddef.h>
#include "floader.h"

/* internal: not exported from libfloader.so */
#pragma GCC visibility push(hidden)

#define FL_PATH 1024
#define FL_MAX_MODEL 16
#define FL_MAX_REGION 8
#define FL_MAX_VOLT 4
#define FL_MAX_CAPA 16

/* fl_ini.c */
const char *fl_base_dir(void);
void fl_path(char *out, size_t size, const char *rel);
int fl_ini_get(const char *path, const char *section, const char *key, char *out, size_t size);
int fl_ini_int(const char *path, const char *section, const char *key, int def);
int fl_ini_keys(const char *path, const char *section, char keys[][32], char values[][128], int max);
int fl_put(char *buf, const char *text);
void fl_copy(char *dst, size_t size, const char *src);
int fl_split(char *s, char **fields, int max);

/* floader.c: the model tables */
typedef struct { char name[32]; unsigned short code; } fl_named_t;
typedef struct { char name[32]; unsigned short code; double value; } fl_capa_t;
typedef struct {
    char name[32];
    int apply, kisyu, gen, opt, kid, custom, rom;
    char prefix[32], file[64], folder[128];
    char model_file[FL_PATH];       /* full path of <folder>/<file> */
    int nregion, nvolt, ncapa[FL_MAX_VOLT];
    fl_named_t region[FL_MAX_REGION], volt[FL_MAX_VOLT];
    fl_capa_t capa[FL_MAX_VOLT][FL_MAX_CAPA];
    int def_region, def_volt, def_capa;
} fl_model_t;

int fl_models(fl_model_t *models, int max);
int fl_model(int index, fl_model_t *m);
int fl_model_by_kisyu(int kisyu, int gen, fl_model_t *m);
int fl_definition_file(int model, int rom, char *path);   /* FL_BUF_SIZE buffer; 0 ok */

/* fl_com.c: connection table (read under the settings lock) */
int fl_unit_on_table(int id);               /* 1 when on the table and checked */
int fl_target_id(void);                     /* unit ID of the selected target, 0 when none */
int fl_checked_id(int index);               /* unit ID of the index-th checked entry, 0 when none */
int fl_tp_connected(void);                  /* 1 when the setting is USB with the touch-panel target */

/* fl_dev.c */
int fl_dev_reachable(int id, int *model, unsigned char *status);
int fl_dev_rom(int id, int *rom);

#pragma GCC visibility pop

#endif

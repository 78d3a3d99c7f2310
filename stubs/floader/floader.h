/* Stand-in for FLoader.dll: the exports of libfloader.so.
   The 48 entry points the program imports (002_ALRIRIO/src/API.cs, DriveMonitorForm.cs) and the device API of
   the inverter stand-in that the native halves of 003 and 004 use.
   Every char* is a caller-owned narrow byte buffer; list outputs are comma separated and NUL terminated,
   at most FL_BUF_SIZE - 1 bytes. bool inputs arrive as int; bool outputs are one byte.
   Return 0 = ok, non-zero = error (13 = file missing). */
#ifndef FLOADER_H
#define FLOADER_H

#include <stdint.h>

#ifdef __cplusplus
extern "C" {
#endif

#define FL_BUF_SIZE 500
#define FL_OK 0
#define FL_ERR 1
#define FL_ERR_FILE_MISSING 13

/* Model / region / voltage / capacity tables */
int Loader_Func_KisyuString_Get(char *pszKisyu);
int Loader_Func_CustomizableKisyuString_Get(char *pszKisyu);
int Loader_Func_Kisyu_INDEX_Get(int nINV_Kisyu, int *nKisyu);
int Loader_Func_LangString_Get(int nKisyu, char *pszLang);
int Loader_Func_VoltStringList_Get(int nInitSetVal, int nKisyu, char *pszVoltName);
int Loader_Func_Volt_INDEX_Get(uint16_t nVolt_CopyInf, int nInitSetVal, int nKisyu, int *nVolt);
int Loader_Func_CapaStringList_Get(int nInitSetVal, int nKisyu, int nVolt, char *pszCapacity);
int Loader_Func_Capa_INDEX_Get(uint16_t nCapa_CopyInf, int nInitSetVal, int nKisyu, int nVolt, int *nCapa);
int Loader_Func_Capa_INDEX_Get_ByValue(double dCapaValue, int nInitSetVal, int nKisyu, int nVolt, int *pnCapa);
int Loader_Func_Capa_Value_Get(int nCapa, int nInitSetVal, int nKisyu, int nVolt, double *pdCapaValue);
int Loader_Func_Capa_Str_Get(int nCapa, int nInitSetVal, int nKisyu, int nVolt, char *pszCapa);
int Loader_Func_Capa_To_Code_Get(int nCapa, int nInitSetVal, int nKisyu, int nVolt, uint16_t *nCapa_CopyInf);
int Loader_Func_Volt_Format17_Get(int nVolt, int nInitSetVal, int nKisyu, uint16_t *pwVoltage);
int Loader_Func_Volt_Str_Get(int nVolt, int nInitSetVal, int nKisyu, char *pszVolt);
int Loader_Func_Lang_INDEX_Get(int nKisyu, uint16_t wSeriesCode, int *nLang);
int Loader_Func_Lang_Format17_Get(int nKisyu, int nLang, uint16_t *wSeriesCode);
int Loader_Func_Lang_Str_Get(int nKisyu, int nLang, char *pszInitSetVal);
int Loader_Func_Kisyu_Format17_Get(int nKisyu, uint16_t *pwKisyuCode, uint16_t *pwGenerationCode,
                                   uint16_t *pwOptionalCode, uint16_t *pwKisyuIdCode);
int Loader_Func_Kisyu_Apply_Get(int nKisyu, uint16_t *pwApply);
int Loader_Func_Default_INV(int kisyu, int *init, int *volt, int *capa);
int Loader_Func_InitStringList_Get(int nKisyu, char *pszIniList);
/* Imported with 2 and 3 arguments; the third (isDecode, a 4-byte BOOL) is ignored when absent. */
int Loader_FuncSafe_InitStringList_Get(int nKisyu, char *pszIniList, int isDecode);
int Loader_CurrentRatingSwitch_List_Get(char *list);
int Loader_Func_OptionalFuncCodeType_Get(int kisyu, int gene, char *pszOpt);
int Loader_Func_LangInstallString_Get(char *pszLang);
int Loader_Func_CurrectRegionDir_Get(char *pszLang);
int Loader_Func_LangSelectIndex_Set(const char *strLang);

/* Definition-file search */
int Loader_Func_File_Search_Get(int nKisyu, char *pszFileName);
int Loader_Func_File_DefaultSearch_Get(int nKisyu, int nRomNo, char *pszFileName);
int Loader_Func_FilterString_Get(int nKisyu, char *pszFilter);

/* Communication and connection settings (kept in FLoaderCom.ini beside the library) */
#pragma pack(push, 1)
typedef struct {
    int32_t nConnectType, nSxBusNo, nPort, nBoo, nDTR_RTS, nByteSize, nParity, nStopBits, nUSBConTarget, nPortKind;
    char aszParameter[255];
    char aszPortNo[255];
    int32_t nRetry;
    int32_t nTime_Out;
} SPrdSupData_View;                 /* 558 bytes */

#define FL_MAX_CONNECT 32
typedef struct {
    int32_t bCheck;
    int32_t nID;
    int32_t nState;                 /* 0 unknown, 1 not connected, 2 connected */
    uint8_t byKisyuCode;
    uint8_t byGenerationCode;
    char name[65];
} stConnectedSetData;               /* 79 bytes */

typedef struct {
    stConnectedSetData data[FL_MAX_CONNECT];
    int32_t nCount;
    int32_t nSelect;
    int32_t reserved[2];
} stConnectedSetData_View;          /* 2544 bytes */
#pragma pack(pop)

int Loader_Com_TypeGet(int *type);
int Loader_Com_TypeSet(int type);
int Loader_Com_SettingGet(int type, SPrdSupData_View *param);
int Loader_Com_SettingSet(int type, SPrdSupData_View *param);
int Loader_Com_ConectCheckGet(uint8_t *check);
int Loader_Com_ConectCheckSet(int check);
int Loader_Com_ConectCheckIntervalGet(int *nMilliSec);
int Loader_Com_InitializeConnectInfo(void);
int Loader_Com_ConectSetGet(stConnectedSetData_View *param);
int Loader_Com_ConectSetSet(stConnectedSetData_View *param);
int Loader_Com_StateReady(void);
int Loader_Com_StateGet(int nNo, int *nState, char *pszKisyu);
int Loader_Func_ConnectInvList_Get(char *pszAmpList);
int Loader_Func_ConnectionNo_Get(int *nAmp);
int Loader_Func_Chenge_INV(int nAmp);

/* These reach the simulated units */
int Loader_Func_Amp_Connect_Check(int nAmpNo, uint8_t *byDate);
/* Imported with 3 and 5 arguments; the 3-argument form is unused. */
int Loader_Func_Rom_Check(int nAmpNo, const char *pszFileName, uint8_t *byDate, int *RomNo, uint8_t *byConnect);
int Loader_Func_TP_Connect_check(uint8_t *byTPflug);

/* Device API of the inverter stand-in.
   kyoku = unit ID on the connection table; code = function-code text ("F03", "M09", "H101").
   Return: 0 ok, 1 unit not connected, 2 unknown code, 3 write refused. */
#define FL_DEV_OK 0
#define FL_DEV_NOT_CONNECTED 1
#define FL_DEV_UNKNOWN_CODE 2
#define FL_DEV_REFUSED 3
int Loader_Dev_FuncCode_Read(int kyoku, const char *code, unsigned short *value);
int Loader_Dev_FuncCode_Write(int kyoku, const char *code, unsigned short value);
/* Trace: sample the listed codes (comma separated) every periodUs microseconds of simulated time; Read returns
   the samples taken since the last call (interleaved [sample][channel], raw words), at most maxSamples. */
int Loader_Dev_Trace_Start(int kyoku, const char *codes, int periodUs);
int Loader_Dev_Trace_Read(int kyoku, unsigned short *samples, int maxSamples, int *count);
int Loader_Dev_Trace_Stop(int kyoku);
/* Trace-back: like Trace_Start, but Read returns the bank's record of the codes around its trip (see fl_dev.c). */
int Loader_Dev_TraceBack_Start(int kyoku, int bank, const char *codes, int periodUs, int points, int pre);

#ifdef __cplusplus
}
#endif

#endif

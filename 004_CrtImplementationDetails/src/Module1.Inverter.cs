/*
 * Talks to inverters through the FLoader native library. List-returning calls are wrapped so that
 * single entries can be picked out of comma-separated text. Station numbers are resolved from the
 * connected-inverter list. Raw 16-bit function-code words are converted to and from setting values
 * using each entry's decimal, hex, cancel and sign rules. The bulk read, write and compare loops
 * walk the parameter table of an SPrdPara_Data block, update its progress counters and cancel
 * flag, and record per-code errors or not-found copies in it. The remaining helpers write single
 * "code=value" assignments to the current inverter, using codes named in XLoader.ini.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// Module1 のうちインバータと通信する関数。インバータには FLoader.dll (libfloader.so) の
/// デバイス API (Loader_Dev_FuncCode_Read/Write) でだけアクセスする。
/// </summary>
internal static unsafe partial class Module1
{
        #region FLoader.dll

        /// <summary>
        /// Size of the stack buffer callString hands to every string or list call; getText reads at
        /// most this many bytes.
        /// </summary>
        private const int FL_BUF_SIZE = 500;
        /// <summary>
        /// Device result codes. setCommError maps REFUSED and NOT_CONNECTED to their own errors,
        /// and every other non-zero code, including UNKNOWN_CODE, to ERR_ILLEGAL_ACCESS.
        /// </summary>
        private const int FL_DEV_OK = 0;
        private const int FL_DEV_NOT_CONNECTED = 1;
        private const int FL_DEV_UNKNOWN_CODE = 2;
        private const int FL_DEV_REFUSED = 3;

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Loader_Dev_FuncCode_Read(int kyoku, [MarshalAs(UnmanagedType.LPStr)] string code, ushort* value);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Loader_Dev_FuncCode_Write(int kyoku, [MarshalAs(UnmanagedType.LPStr)] string code, ushort value);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Loader_Func_ConnectInvList_Get(byte* pszAmpList);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Loader_Func_ConnectionNo_Get(int* nAmp);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Loader_Func_KisyuString_Get(byte* pszKisyu);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Loader_Func_Kisyu_INDEX_Get(int nINV_Kisyu, int* nKisyu);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Loader_Func_Kisyu_Apply_Get(int nKisyu, ushort* pwApply);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Loader_Func_Kisyu_Format17_Get(int nKisyu, ushort* pwKisyuCode, ushort* pwGenerationCode, ushort* pwOptionalCode, ushort* pwKisyuIdCode);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Loader_Func_Lang_INDEX_Get(int nKisyu, ushort wSeriesCode, int* nLang);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Loader_Func_Lang_Format17_Get(int nKisyu, int nLang, ushort* wSeriesCode);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Loader_Func_Volt_Format17_Get(int nVolt, int nInitSetVal, int nKisyu, ushort* pwVoltage);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Loader_Func_Capa_To_Code_Get(int nCapa, int nInitSetVal, int nKisyu, int nVolt, ushort* nCapa_CopyInf);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Loader_Func_Capa_Value_Get(int nCapa, int nInitSetVal, int nKisyu, int nVolt, double* pdCapaValue);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Loader_Func_File_Search_Get(int nKisyu, byte* pszFileName);

        [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int Loader_Func_InitStringList_Get(int nKisyu, byte* pszIniList);

        /// <summary>
        /// Lets callString own the buffer while any list getter, including a lambda carrying extra
        /// arguments, fills it.
        /// </summary>
        private delegate int ListGetter(byte* buffer);

        /// <summary>FLoader のリスト/文字列出力を受け取る。失敗なら null。</summary>
        private static string callString(ListGetter getter)
        {
                byte* buffer = stackalloc byte[FL_BUF_SIZE];
                // A pre-set terminator makes a success that writes nothing come back as "" rather
                // than stack garbage.
                buffer[0] = 0;
                // Any non-zero return is failure; null tells callers apart "call failed" from an
                // empty list.
                if (getter(buffer) != 0)
                {
                        return null;
                }
                return getText(buffer, FL_BUF_SIZE);
        }

        /// <summary>機種 index → 適用機種コード (apply)。失敗なら -1。</summary>
        internal static int kisyuApply(int kisyuIndex)
        {
                ushort apply = 0;
                // apply is unsigned, so every success value is 0..65535 and -1 cannot collide with
                // a real code.
                return (Loader_Func_Kisyu_Apply_Get(kisyuIndex, &apply) == 0) ? apply : -1;
        }

        /// <summary>適用機種コード (apply) → 機種 index。失敗なら -1。</summary>
        internal static int kisyuIndex(int apply)
        {
                int index = 0;
                return (Loader_Func_Kisyu_INDEX_Get(apply, &index) == 0) ? index : -1;
        }

        /// <summary>機種 index の形式 17 機種コード/世代。</summary>
        internal static bool kisyuFormat17(int kisyuIndex, out ushort kisyuCode, out ushort generation)
        {
                ushort k = 0, g = 0, o = 0, id = 0;
                // The option and ID outputs are read but dropped. On failure the outputs keep
                // whatever the call left, starting from 0.
                bool ok = Loader_Func_Kisyu_Format17_Get(kisyuIndex, &k, &g, &o, &id) == 0;
                kisyuCode = k;
                generation = g;
                return ok;
        }

        /// <summary>機種名 (Loader_Func_KisyuString_Get の index 番目)。</summary>
        internal static string kisyuName(int kisyuIndex)
        {
                // The list is fetched fresh on every call and split on commas, so kisyuIndex is a
                // position in that list. For example, "A,B,C" with index 1 gives "B".
                string list = callString(b => Loader_Func_KisyuString_Get(b));
                if (list == null || kisyuIndex < 0)
                {
                        return null;
                }
                string[] names = list.Split(',');
                return (kisyuIndex < names.Length) ? names[kisyuIndex] : null;
        }

        /// <summary>仕向け index → 系列コード (形式 17)。取れなければ 1 (日本)。</summary>
        internal static int seriesCode(int kisyuIndex, int region)
        {
                ushort series = 0;
                // A zero series is treated like a failed call. Both fall back to 1.
                return (Loader_Func_Lang_Format17_Get(kisyuIndex, region, &series) == 0 && series != 0) ? series : 1;
        }

        /// <summary>電圧 index → 電圧コード、容量 index → 容量コードと容量値 [kW]。</summary>
        internal static void voltCapaCodes(int kisyu, int region, int volt, int capa, out ushort voltCode, out ushort capaCode, out double capaValue)
        {
                ushort v = 0, c = 0;
                double d = 0;
                // The return codes of these three lookups are not checked, so a lookup that stores
                // nothing leaves 0 in its output.
                Loader_Func_Volt_Format17_Get(volt, region, kisyu, &v);
                Loader_Func_Capa_To_Code_Get(capa, region, kisyu, volt, &c);
                Loader_Func_Capa_Value_Get(capa, region, kisyu, volt, &d);
                voltCode = v;
                capaCode = c;
                capaValue = d;
        }

        /// <summary>機種の定義ファイル (現在の仕向けフォルダ) のフルパス。無ければ null。</summary>
        internal static string searchDefineFile(int kisyuIndex)
        {
                return callString(b => Loader_Func_File_Search_Get(kisyuIndex, b));
        }

        /// <summary>初期化リスト ("H03=1 説明" の , 区切り) の index 番目。</summary>
        internal static string initEntry(int kisyuIndex, int index)
        {
                // Entries are not trimmed, so a space after a comma stays in the returned text.
                string list = callString(b => Loader_Func_InitStringList_Get(kisyuIndex, b));
                if (list == null || index < 0)
                {
                        return null;
                }
                string[] entries = list.Split(',');
                return (index < entries.Length) ? entries[index] : null;
        }

        /// <summary>
        /// アンプ index (接続インバータ一覧 "No.01[  1]GP1" の順番) → 局番 ([] の間)。一覧に無ければ -1。
        /// </summary>
        internal static int ampToKyoku(int amp)
        {
                // An entry such as "No.01[  1]GP1" splits on the brackets into "No.01", "  1" and
                // "GP1". Field 1, trimmed, parses to station 1.
                string list = callString(b => Loader_Func_ConnectInvList_Get(b));
                if (list == null || amp < 0)
                {
                        return -1;
                }
                string[] entries = list.Split(',');
                // An amp beyond the list gives no fields, which falls into the -1 path below. So
                // does an entry without brackets or with non-numeric text between them.
                string[] fields = (amp < entries.Length) ? entries[amp].Split('[', ']') : new string[0];
                int kyoku;
                if (fields.Length < 2 || !int.TryParse(fields[1].Trim(), out kyoku))
                {
                        return -1;
                }
                return kyoku;
        }

        /// <summary>アンプ index の接続一覧の表示 ("No.01[  1]GP1")。無ければ ""。</summary>
        internal static string ampName(int amp)
        {
                string list = callString(b => Loader_Func_ConnectInvList_Get(b));
                // A failed list call is treated as an empty list, so every amp yields "".
                string[] entries = (list == null) ? new string[0] : list.Split(',');
                return (amp >= 0 && amp < entries.Length) ? entries[amp].Trim() : "";
        }

        /// <summary>現在の対象インバータの局番。</summary>
        internal static int currentKyoku()
        {
                int amp = 0;
                // The return code is ignored. amp starts at 0, so the first connected inverter is
                // used unless the call stores another index.
                Loader_Func_ConnectionNo_Get(&amp);
                return ampToKyoku(amp);
        }

        #endregion

        #region 値の変換

        /// <summary>通信結果 (VGX 戻り値)</summary>
        internal const int COMM_OK = 0;
        /// <summary>
        /// Values returned by the bulk read, write and compare loops.
        /// </summary>
        internal const int COMM_ERROR = 5;
        internal const int COMM_USER_CANCEL = 35;

        /// <summary>ファンクションコード毎のエラー (FUNC_CODE_CONTROL_FLAG)</summary>
        internal const int ERR_ILLEGAL_ACCESS = 12;
        /// <summary>
        /// Values stored in nErrorCode by setCommError.
        /// </summary>
        internal const int ERR_LINK = 28;
        internal const int ERR_NOT_WRITABLE = 30;
        internal const int ERR_RANGE_OVER = 31;

        /// <summary>
        /// Either hex flag makes the value pass through as a plain integer with no decimal scaling
        /// or sign handling.
        /// </summary>
        internal static bool isHex(SPrdSdSy_Data* e)
        {
                return e->byHexFlg == 1 || e->byHexDispFlg == 1;
        }

        /// <summary>
        /// 設定値 → 通信データ (1 ワード)。小数桁 byDecimal 分だけ 10 倍し、負の値は 2 の補数。
        /// キャンセル値 (Int16.MaxValue) は 0x7FFF。
        /// </summary>
        internal static ushort toRaw(SPrdSdSy_Data* e, double value)
        {
                // Checked before scaling, so the cancel value is sent unchanged instead of being
                // multiplied by 10^byDecimal.
                if (e->byCancelBitArray != 0 && value == short.MaxValue)
                {
                        return (ushort)short.MaxValue;
                }
                if (isHex(e))
                {
                        return unchecked((ushort)(long)value);
                }
                // Scaled, rounded, then truncated to 16 bits. With byDecimal 2, 12.34 becomes 1234
                // (0x04D2). With byDecimal 1, -1.5 becomes -15, which is sent as 0xFFF1 (65521).
                return unchecked((ushort)(int)Math.Round(value * Math.Pow(10, e->byDecimal)));
        }

        /// <summary>通信データ → 設定値 (toRaw の逆。下限が負のコードは符号付き)。</summary>
        internal static double fromRaw(SPrdSdSy_Data* e, ushort raw)
        {
                if (e->byCancelBitArray != 0 && raw == (ushort)short.MaxValue)
                {
                        return short.MaxValue;
                }
                if (isHex(e))
                {
                        return raw;
                }
                // The word is read as signed only when the code's minimum is negative. With
                // byDecimal 1, 0xFFF1 gives -1.5 if the minimum is below 0, and 6552.1 otherwise.
                // The final rounding to byDecimal digits removes binary fraction noise.
                double value = (e->dFuncDefaultVal_min < 0) ? (short)raw : raw;
                return Math.Round(value / Math.Pow(10, e->byDecimal), e->byDecimal);
        }

        /// <summary>1 コード読む。0 = 成功、それ以外は FL_DEV_*。</summary>
        internal static int readRaw(int kyoku, string code, out ushort value)
        {
                ushort v = 0;
                // The FL_DEV_* code is returned unchanged. value is only meaningful when it is
                // FL_DEV_OK.
                int rc = Loader_Dev_FuncCode_Read(kyoku, code, &v);
                value = v;
                return rc;
        }

        internal static int writeRaw(int kyoku, string code, ushort value)
        {
                return Loader_Dev_FuncCode_Write(kyoku, code, value);
        }

        /// <summary>通信の失敗をファンクションコードのエラーとして記録する。</summary>
        private static void setCommError(SPrdSdSy_Data* e, int rc)
        {
                e->byErrorFlg = 1;
                // Marks the entry and keeps going, so one rejected code does not stop a bulk
                // operation.
                e->nErrorCode = (rc == FL_DEV_REFUSED) ? ERR_NOT_WRITABLE : (rc == FL_DEV_NOT_CONNECTED) ? ERR_LINK : ERR_ILLEGAL_ACCESS;
        }

        /// <summary>"H03=1 説明" の先頭 "コード=値" を書き込む。0 = 成功。</summary>
        internal static int writeCodeAssignment(int kyoku, string text)
        {
                // Only the text before the first space counts. "H03=1 text" becomes "H03=1", split
                // at '=' into code "H03" and value 1.
                string head = text.Trim();
                int space = head.IndexOf(' ');
                if (space >= 0)
                {
                        head = head.Substring(0, space);
                }
                int eq = head.IndexOf('=');
                ushort value;
                // Rejects a missing '=', an empty code ("=1"), and values that are not 0..65535,
                // such as "H03=-1". In each case nothing is sent.
                if (eq <= 0 || !ushort.TryParse(head.Substring(eq + 1), out value))
                {
                        return 1;
                }
                return (writeRaw(kyoku, head.Substring(0, eq), value) == FL_DEV_OK) ? 0 : 1;
        }

        #endregion

        #region インバータとの読み書き

        /// <summary>進捗の初期化。中断フラグが立っていれば true を返して下ろす。</summary>
        private static bool userCanceled(SPrdPara_Data* data)
        {
                // Reading the flag also clears it, so the next operation starts uncancelled.
                // Callers check it before each code, so a cancel takes effect between codes.
                if (data->nUserCancelFlg != 0)
                {
                        data->nUserCancelFlg = 0;
                        return true;
                }
                return false;
        }

        /// <summary>
        /// ファンクションコードをインバータへ書き込む。
        /// mode 0: 変更分 (nChangeFlg)、1: 全て、2: 初期値と異なるもの、3: ユーザ定義 (userDef のビット)。
        /// 読出し専用のコードは書かない。書けなかったコードにはエラーを付ける。
        /// </summary>
        internal static int writeFuncCodesToInverter(int amp, int kisyu, int mode, SPrdPara_Data* data, int userDef, int y97)
        {
                // An unresolvable station fails before the progress counters are touched.
                int kyoku = ampToKyoku(amp);
                if (kyoku < 0)
                {
                        return COMM_ERROR;
                }
                int n = data->nSizeAllFuncCode;
                // The progress total is kept at least 1, even for an empty table. The done count
                // is reset and advanced once per table entry.
                data->nSizeAllCommData = Math.Max(n, 1);
                data->nSizeEndCommData = 0;
                for (int i = 0; i < n; i++)
                {
                        if (userCanceled(data))
                        {
                                return COMM_USER_CANCEL;
                        }
                        SPrdSdSy_Data* e = entry(data, SPrdPara_Data.OFFSET_ALL, i);
                        bool target;
                        // Selects which entries to send. Any mode outside 0..3 sends nothing, but
                        // still walks and counts every entry.
                        switch (mode)
                        {
                                case 0: target = e->nChangeFlg == 1; break;
                                case 1: target = true; break;
                                case 2: target = e->dFuncValue != e->dFuncDefaultVal; break;
                                case 3: target = (e->byUserDefineBitArray & userDef) != 0; break;
                                default: target = false; break;
                        }
                        // Read-only codes are skipped silently and get no error mark.
                        if (target && e->byReadOnlyFlg != 1)
                        {
                                int rc = writeRaw(kyoku, getCode(e), toRaw(e, e->dFuncValue));
                                // A lost connection aborts the whole loop. Codes already written
                                // stay written, and their flags are already updated.
                                if (rc == FL_DEV_NOT_CONNECTED)
                                {
                                        return COMM_ERROR;
                                }
                                if (rc == FL_DEV_OK)
                                {
                                        // After a successful write the entry counts as in sync
                                        // with the inverter, so a later mode 0 write skips it.
                                        e->nChangeFlg = 0;
                                        e->dFuncReadvalue = e->dFuncValue;
                                }
                                else
                                {
                                        setCommError(e, rc);
                                }
                        }
                        // Counted whether the code was written, skipped or failed, so the count
                        // reaches n on a full pass.
                        data->nSizeEndCommData++;
                }
                return COMM_OK;
        }

        /// <summary>
        /// インバータの値を読んで dFuncValue/dFuncReadvalue に入れる (変更フラグは下ろす)。
        /// 読めないコードにはエラーを付ける。
        /// </summary>
        internal static int readFuncCodesFromInverter(int amp, SPrdPara_Data* data)
        {
                int kyoku = ampToKyoku(amp);
                if (kyoku < 0)
                {
                        return COMM_ERROR;
                }
                int n = data->nSizeAllFuncCode;
                data->nSizeAllCommData = Math.Max(n, 1);
                data->nSizeEndCommData = 0;
                for (int i = 0; i < n; i++)
                {
                        if (userCanceled(data))
                        {
                                return COMM_USER_CANCEL;
                        }
                        SPrdSdSy_Data* e = entry(data, SPrdPara_Data.OFFSET_ALL, i);
                        ushort raw;
                        // Every entry is read, read-only or not.
                        int rc = readRaw(kyoku, getCode(e), out raw);
                        if (rc == FL_DEV_NOT_CONNECTED)
                        {
                                return COMM_ERROR;
                        }
                        if (rc == FL_DEV_OK)
                        {
                                // Overwrites the edited value, so unsent local changes are lost
                                // for each code that reads successfully.
                                e->dFuncValue = fromRaw(e, raw);
                                e->dFuncReadvalue = e->dFuncValue;
                                e->nChangeFlg = 0;
                        }
                        else
                        {
                                setCommError(e, rc);
                        }
                        data->nSizeEndCommData++;
                }
                return COMM_OK;
        }

        /// <summary>
        /// インバータの値と比較する: 値を dComparisonValue に入れ、異なれば byComparisonFlg = 1。
        /// インバータに無いコードは「比較先に無い」一覧へ。
        /// </summary>
        internal static int compareFuncCodeToInverter(int kisyu, int amp, int secret, SPrdPara_Data* data, int custOnly, byte k221Upper, byte k221Lower)
        {
                int kyoku = ampToKyoku(amp);
                if (kyoku < 0)
                {
                        return COMM_ERROR;
                }
                int n = data->nSizeAllFuncCode;
                // Both not-found counts restart. This loop only refills the target list, so the
                // origin list ends empty.
                data->nNumOfFuncCode_TargetNotExist = 0;
                data->nNumOfFuncCode_OriginNotExist = 0;
                // setText writes nothing when the display name does not fit, leaving the previous
                // name in place.
                setText(data->szCmpInverterName, SPrdPara_Data.CMP_NAME_SIZE, ampName(amp));
                data->nSizeAllCommData = Math.Max(n, 1);
                data->nSizeEndCommData = 0;
                for (int i = 0; i < n; i++)
                {
                        if (userCanceled(data))
                        {
                                return COMM_USER_CANCEL;
                        }
                        SPrdSdSy_Data* e = entry(data, SPrdPara_Data.OFFSET_ALL, i);
                        // Cleared before the read, so a code that cannot be read ends with flag 0
                        // and value 0.
                        e->byComparisonFlg = 0;
                        e->dComparisonValue = 0;
                        ushort raw;
                        int rc = readRaw(kyoku, getCode(e), out raw);
                        if (rc == FL_DEV_NOT_CONNECTED)
                        {
                                return COMM_ERROR;
                        }
                        if (rc == FL_DEV_OK)
                        {
                                e->dComparisonValue = fromRaw(e, raw);
                                // Compared after fromRaw rounding, as an exact double comparison
                                // against the local value.
                                e->byComparisonFlg = (byte)((e->dComparisonValue != e->dFuncValue) ? 1 : 0);
                        }
                        else
                        {
                                // Any failure other than a lost connection is treated as the code
                                // being absent on the inverter. The list stops growing once it
                                // reaches MAX_FUNCCODE.
                                addTargetNotExist(data, e);
                        }
                        data->nSizeEndCommData++;
                }
                return COMM_OK;
        }

        /// <summary>インバータの機種: 形式ワード (M01: 機種&lt;&lt;12 | 世代&lt;&lt;8) から機種 index。失敗なら -1。</summary>
        internal static int readInverterKisyu(int kyoku, out ushort kisyuCode, out ushort generation)
        {
                kisyuCode = 0;
                generation = 0;
                ushort word;
                // The model code name comes from XLoader.ini ([InvTypeDisplay] ModelFuncCode).
                if (readRaw(kyoku, new string(getInvTypeModelFuncCode()), out word) != FL_DEV_OK)
                {
                        return -1;
                }
                // Model is the top 4 bits and generation the next 4; the low byte is ignored. For
                // example, word 0x3200 gives model 3, generation 2.
                kisyuCode = (ushort)(word >> 12);
                generation = (ushort)((word >> 8) & 0x0F);
                // Tries indexes 0, 1, 2 and so on until the library rejects one. The first index
                // whose format-17 codes match wins, and running off the end gives -1.
                for (int i = 0; ; i++)
                {
                        ushort k, g;
                        if (!kisyuFormat17(i, out k, out g))
                        {
                                return -1;
                        }
                        if (k == kisyuCode && g == generation)
                        {
                                return i;
                        }
                }
        }

        /// <summary>
        /// インバータから機種・仕向け・電圧・容量を読んでパラメータの機種情報にする。0 = 成功。
        /// </summary>
        internal static int setModelFromInverter(int amp, SPrdPara_Data* data)
        {
                int kyoku = ampToKyoku(amp);
                ushort kisyuCode, generation;
                // With no station, the model read is skipped and the method fails with 1.
                int index = (kyoku < 0) ? -1 : readInverterKisyu(kyoku, out kisyuCode, out generation);
                if (index < 0)
                {
                        return 1;
                }
                ushort capa, series, volt;
                // The reads are short-circuited in order: capacity, then series, then voltage. The
                // first failure returns 1 with data unchanged. The voltage code falls back to
                // "M04" when XLoader.ini does not name one.
                if (readRaw(kyoku, new string(getInvTypeCapacityFuncCode()), out capa) != FL_DEV_OK
                        || readRaw(kyoku, new string(getInvTypeInitSetValFuncCode()), out series) != FL_DEV_OK
                        || readRaw(kyoku, readXLoader("InvTypeDisplay", "VoltageFuncCode", "M04"), out volt) != FL_DEV_OK)
                {
                        return 1;
                }
                int region = 0;
                // The return code is ignored, so region stays 0 when no language index matches the
                // series word.
                Loader_Func_Lang_INDEX_Get(index, series, &region);
                int apply = kisyuApply(index);
                data->nModelCode = apply;
                data->nKisyuCode = (ushort)apply;
                data->nRegion = region;
                data->nVoltage = volt;
                data->nCapacity = capa;
                // The raw capacity word is stored as is and also divided by 100. For example, 750
                // gives 7.5.
                data->dCapacity = capa / 100.0;
                return 0;
        }

        /// <summary>機能安全の初期設定 (n215=1: 安全機能の無効化) を現在のインバータに書き込む。</summary>
        internal static int initSafetyFuncCode(int kisyu, SPrdPara_Data* data)
        {
                int kyoku = currentKyoku();
                // The assignment is fixed. The kisyu and data arguments do not affect what is
                // written.
                return (kyoku < 0) ? 1 : writeCodeAssignment(kyoku, "n215=1");
        }

        /// <summary>
        /// 機能安全パスワードの初期化: XLoader.ini [FuncSafety] PasswordInit ("コード=値") を書き込む。
        /// </summary>
        internal static int initSafetyPassword()
        {
                string assign = readXLoader("FuncSafety", "PasswordInit", "");
                int kyoku = currentKyoku();
                // No station or an empty or missing PasswordInit gives 1 without writing anything.
                return (kyoku < 0 || assign == "") ? 1 : writeCodeAssignment(kyoku, assign);
        }

        /// <summary>
        /// 書込み値を EEPROM に保存させる: 記憶選択コード ([WriteEEPROM] StorageSelect) に 2 (一括保存) を書く。
        /// </summary>
        internal static int saveEEPROM()
        {
                string code = readXLoader("WriteEEPROM", "StorageSelect", "");
                int kyoku = currentKyoku();
                // If StorageSelect names code C, this sends "C=2" through the same parser as the
                // other assignments.
                return (kyoku < 0 || code == "") ? 1 : writeCodeAssignment(kyoku, code + "=2");
        }

        #endregion
}

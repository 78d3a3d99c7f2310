/*
 * Fills and saves the native parameter block from text files. loadDefinition parses a definition
 * CSV into the own-code table at OFFSET_ALL and resets the counts and both "not exist" tables,
 * then calls setFuncCodes and updateAfterLoad. init, changeDefineFile and readFromFile all go
 * through it: readFromFile first reloads the definition named in the file's header, then applies
 * each saved value through WrapFuncCode.setValueChecked. writeToFile and exportToFile write the
 * values out from the _funcCodes wrappers, while exportFile writes the definition columns back out
 * from the native entries. compareToFile loads the other file into a second collection and fills
 * the comparison fields and the two "not exist" tables of this block. The file-information strings
 * and the not-found list (mirrored into the native count at _errdata) are instance state shared by
 * all of these.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>
/// 定義ファイル (CSV) の読込み、機能コードファイルの読み書き、CSV のインポート/エクスポート、ファイルとの比較。
/// </summary>
public partial class WrapFuncCodeCollection
{
        #region 定数

        /// <summary>コメントの最大文字数</summary>
        public const int COMMENT_MAX_LENGTH = 1024;

        /// <summary>機能コードファイル (.FNL/.FBL/.FNC/.FN1 を展開したもの) の 1 行目</summary>
        private const string FILE_SIGNATURE = "FUNCCODEFILE";
        /// <summary>
        /// The first line of a function-code file must be exactly "FUNCCODEFILE,1" after trimming,
        /// or the reader rejects the file with 1.
        /// </summary>
        private const string FILE_VERSION = "1";
        /// <summary>
        /// This line ends the key,value header of a function-code file. Every non-blank line after
        /// it is a value row.
        /// </summary>
        private const string DATA_HEADER = "Code,Value,UserDefine";
        /// <summary>
        /// In an imported CSV, this exact line (after trimming) separates the header rows from the
        /// Code,Name,Value,Unit rows.
        /// </summary>
        private const string CSV_DATA_HEADER = "Code,Name,Value,Unit";
        /// <summary>
        /// Used when a function-code file has no UserDefine header line.
        /// </summary>
        private const string DEFAULT_USER_DEFINE_NAMES = "User1,User2,User3,User4,User5";

        /// <summary>定義ファイルの列 (1 行目の見出しで探す。Code 以外は省略できる)</summary>
        private static readonly string[] DEFINE_COLUMNS =
        {
                "Code", "Name", "Format", "Decimal", "Hex", "Min", "Max", "Default",
                "Default_JP", "Default_JE", "Default_CN", "Default_EN", "Default_UX", "Default_Mitavik",
                "Step", "Unit", "Edit", "List", "Info", "Cancel", "Secret", "Disp", "RunChange", "ReadOnly",
                "Comm", "PW", "PWComp", "Copy", "Lock", "Unlock", "Tuning", "Zokusei", "Print",
        };

        #endregion

        #region 保持データ

        /// <summary>
        /// Full path of the definition file last loaded. Only its file name is written to files and
        /// compared on import.
        /// </summary>
        private string _openDspFile = "";
        /// <summary>
        /// Definition file name only. init derives it from the path, while readFromFile takes it as
        /// written in the file's header.
        /// </summary>
        private string _filePath = "";
        private string _saveFilePath = "";
        private string _comment = "";
        private string _date = "";
        private string _userDefineNames = DEFAULT_USER_DEFINE_NAMES;
        private string _cmpFileName = "";
        /// <summary>
        /// Each entry is {code, name}. The name is "" for codes from function-code files and comes
        /// from the CSV Name column on import.
        /// </summary>
        private List<string[]> _notFound = new List<string[]>();

        /// <summary>
        /// Static, so a country set through IniFileSwitchTargetCountry also becomes nCountryCode of
        /// every collection allocated later.
        /// </summary>
        private static int s_easyMenuCountry;

        #endregion

        #region 生成

        /// <summary>パラメータ領域とデータフォーマット変換オブジェクトを確保する。</summary>
        private void allocate()
        {
                unsafe
                {
                        // Reserves the whole SIZE-byte block (header plus the three 5000-entry
                        // tables) in one allocation. All table offsets used later are relative to
                        // this pointer.
                        _data = (SPrdPara_Data*)Module1.@new(SPrdPara_Data.SIZE);
                        _dataFormat = (CDataFormatFacade*)Module1.@new(12u);
                        // _errdata is not a separate allocation. It points 6900 bytes into the
                        // header, so the not-found count is stored inside _data.
                        _errdata = (NotFoundFuncCodeList*)((byte*)_data + SPrdPara_Data.OFFSET_NOTFOUND_LIST);
                        _data->nCountryCode = s_easyMenuCountry;
                        _funcCodes = new ArrayList();
                }
        }

        /// <summary>コピーを作る (新規ウィンドウ)。</summary>
        public WrapFuncCodeCollection(WrapFuncCodeCollection copy)
        {
                // allocate gives a fresh block, and only the used parts of the source are copied
                // into it.
                allocate();
                unsafe
                {
                        SPrdPara_Data* src = copy._data;
                        // Copies the whole header range [0, 6957), including the three counts that
                        // the copyTable calls then use.
                        Buffer.MemoryCopy(src, _data, SPrdPara_Data.OFFSET_TARGET_NOT_EXIST, SPrdPara_Data.OFFSET_TARGET_NOT_EXIST);
                        // Only the entries in use are copied from each table. For example, 120 own
                        // codes copy 120 × 8429 = 1,011,480 bytes, and the rest of each table is
                        // left as allocated.
                        copyTable(src, SPrdPara_Data.OFFSET_TARGET_NOT_EXIST, src->nNumOfFuncCode_TargetNotExist);
                        copyTable(src, SPrdPara_Data.OFFSET_ORIGIN_NOT_EXIST, src->nNumOfFuncCode_OriginNotExist);
                        copyTable(src, SPrdPara_Data.OFFSET_ALL, src->nSizeAllFuncCode);
                }
                _openDspFile = copy._openDspFile;
                _filePath = copy._filePath;
                _saveFilePath = copy._saveFilePath;
                _comment = copy._comment;
                _date = copy._date;
                _userDefineNames = copy._userDefineNames;
                _cmpFileName = copy._cmpFileName;
                // A new list is made, so adding to or clearing the not-found entries of either
                // collection leaves the other's list unchanged.
                _notFound = new List<string[]>(copy._notFound);
                _isInit = copy._isInit;
                // Runs after the native copy, so it works on this collection's own block.
                setFuncCodes();
        }

        private unsafe void copyTable(SPrdPara_Data* src, int offset, int count)
        {
                // A count of 5000, the table's capacity, copies 42,145,000 bytes. Source and
                // destination sit at the same offset in their own blocks.
                long bytes = (long)SPrdPara_Data.ENTRY_SIZE * count;
                Buffer.MemoryCopy((byte*)src + offset, (byte*)_data + offset, bytes, bytes);
        }

        #endregion

        #region 定義ファイル

        /// <summary>
        /// 定義ファイルからファンクションコード一覧を作る (値は仕向けの初期値)。
        /// 戻り値 0: 成功、1: 不正なファイル、3: ファイルが無い。
        /// </summary>
        public int init(string pathDefineFile, int nKisyu, int nInitSetVal, int nVolt, int nCapa, int nLanguage)
        {
                // A NUL-terminated buffer passed in as a path is cut at the first NUL before use.
                string path = trimPath(pathDefineFile);
                // The series code picks which regional default becomes each entry's value (see
                // regionDefault). Errors 1 and 3 come back unchanged.
                int ret = loadDefinition(path, Module1.seriesCode(nKisyu, nInitSetVal));
                if (ret != 0)
                {
                        return ret;
                }
                unsafe
                {
                        // A negative result from kisyuApply means no separate applied code exists,
                        // so the raw nKisyu is stored as the model code.
                        int apply = Module1.kisyuApply(nKisyu);
                        ushort voltCode, capaCode;
                        double capaValue;
                        Module1.voltCapaCodes(nKisyu, nInitSetVal, nVolt, nCapa, out voltCode, out capaCode, out capaValue);
                        _data->nModelCode = (apply < 0) ? nKisyu : apply;
                        // The model code is truncated to 16 bits for nKisyuCode, so values above
                        // 65535 wrap.
                        _data->nKisyuCode = (ushort)_data->nModelCode;
                        _data->nRegion = nInitSetVal;
                        _data->nVoltage = voltCode;
                        _data->nCapacity = capaCode;
                        _data->dCapacity = capaValue;
                }
                // Only the file name is kept here, while loadDefinition has already stored the
                // full path in _openDspFile.
                _filePath = fileNameOf(path);
                return 0;
        }

        /// <summary>
        /// 定義ファイル/機種/仕向け/電圧/容量を変える。同じコードのユーザ定義・印刷設定と、初期値から変えた値は引き継ぐ
        /// (変えていない値は新しい初期値になる)。
        /// </summary>
        public int changeDefineFile(string pathDefineFile, int nKisyu, int nInitSetVal, int nVolt, int nCapa, int nLanguage)
        {
                Dictionary<string, double[]> keep = new Dictionary<string, double[]>();
                unsafe
                {
                        // The snapshot is taken only when a table already exists, so a first call
                        // behaves like init.
                        if (_isInit)
                        {
                                for (int i = 0; i < _data->nSizeAllFuncCode; i++)
                                {
                                        SPrdSdSy_Data* e = Module1.entry(_data, SPrdPara_Data.OFFSET_ALL, i);
                                        // "Changed" means the entry is flagged as changed or its
                                        // value differs from its current default. Only such values
                                        // are carried into the new definition.
                                        bool changed = e->nChangeFlg == 1 || e->dFuncValue != e->dFuncDefaultVal;
                                        // The snapshot holds {changed, value, change flag,
                                        // user-define bits, print flag} keyed by code text. With
                                        // duplicate codes, the last entry wins.
                                        keep[Module1.getCode(e)] = new double[] { changed ? 1 : 0, e->dFuncValue, e->nChangeFlg, e->byUserDefineBitArray, e->byPrintFlg };
                                }
                        }
                }
                // loadDefinition finishes all of its checks before it writes to the block, so on a
                // nonzero return the old table is still in place.
                int ret = init(pathDefineFile, nKisyu, nInitSetVal, nVolt, nCapa, nLanguage);
                if (ret != 0)
                {
                        return ret;
                }
                foreach (WrapFuncCode code in _funcCodes)
                {
                        double[] old;
                        if (keep.TryGetValue(code.getCode(), out old))
                        {
                                // An unchanged value takes the new default. For example, with an
                                // old default 50, a value 50 and a new default 60, the code ends
                                // at 60. A value of 55 edited from default 50 stays 55.
                                if (old[0] != 0)
                                {
                                        // setValue can raise the change flag and trigger a unit
                                        // update. The next line then restores the saved flag.
                                        code.setValue(old[1], 0);
                                }
                                code.setChangeFlg((int)old[2]);
                                code.setUserDefineBitArray((byte)old[3]);
                                code.setPrintFlg((byte)old[4]);
                        }
                }
                return 0;
        }

        /// <summary>定義 CSV を読んで自身のテーブルを作り直す。初期値は仕向けの系列コード series のもの。</summary>
        private int loadDefinition(string path, int series)
        {
                // A missing file returns 3 before the block is touched.
                string file = Module1.findFile(path);
                if (file == null)
                {
                        return 3;
                }
                List<string[]> rows = new List<string[]>();
                foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                {
                        // Blank lines and lines starting with '#' (after leading spaces) are
                        // skipped, so the first remaining line is the column header.
                        if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                        {
                                continue;
                        }
                        rows.Add(splitCsv(line));
                }
                // A header and at least one data row are needed, otherwise 1.
                if (rows.Count < 2)
                {
                        return 1;
                }
                // Column names are matched case-insensitively after trimming. If two headers share
                // a name, the later column is used.
                Dictionary<string, int> col = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < rows[0].Length; i++)
                {
                        col[rows[0][i].Trim()] = i;
                }
                // The 5000-entry limit counts every data row, including those with an empty Code
                // that are skipped below.
                if (!col.ContainsKey("Code") || rows.Count - 1 > SPrdPara_Data.MAX_FUNCCODE)
                {
                        return 1;
                }
                unsafe
                {
                        SPrdPara_Data* d = _data;
                        // All table counts are reset, so this load discards the own codes of any
                        // earlier load and both comparison tables.
                        d->nSizeAllFuncCode = 0;
                        d->nSizeUsualFuncCode = 0;
                        d->nSizeSecretFuncCode = 0;
                        d->nSizeSpecialFuncCode = 0;
                        d->nNumOfFuncCode_TargetNotExist = 0;
                        d->nNumOfFuncCode_OriginNotExist = 0;
                        for (int r = 1; r < rows.Count; r++)
                        {
                                // Returns the trimmed cell of the current row for a column name,
                                // or "" when the column is absent or the row is short. That lets
                                // optional columns fall back to their defaults.
                                Func<string, string> get = name =>
                                {
                                        int c;
                                        return (col.TryGetValue(name, out c) && c < rows[r].Length) ? rows[r][c].Trim() : "";
                                };
                                // A row without a code takes no slot, so entry indexes stay
                                // contiguous.
                                if (get("Code") == "")
                                {
                                        continue;
                                }
                                // The post-increment takes the next free slot and counts it in one
                                // step. The next line clears the whole 8429-byte entry, so fields
                                // absent from the row start at zero.
                                SPrdSdSy_Data* e = Module1.entry(d, SPrdPara_Data.OFFSET_ALL, d->nSizeAllFuncCode++);
                                *e = default(SPrdSdSy_Data);
                                // A row with unreadable or out-of-range values is kept but marked
                                // with the error flag for display.
                                if (!setDefinition(e, get, series))
                                {
                                        e->byErrorFlg = 1;
                                }
                                // Every entry counts as either usual or secret, so these two
                                // counts always add up to nSizeAllFuncCode. Communication entries
                                // are counted separately as well.
                                if (e->nSecret == 0)
                                {
                                        d->nSizeUsualFuncCode++;
                                }
                                else
                                {
                                        d->nSizeSecretFuncCode++;
                                }
                                if (e->byCommunicationFlg != 0)
                                {
                                        d->nSizeSpecialFuncCode++;
                                }
                        }
                        // Records how many codes the definition itself provided.
                        d->nNumOfFuncCode_init = d->nSizeAllFuncCode;
                        d->nSizeAllCommData = 1;
                        d->nSizeEndCommData = 0;
                }
                // The order matters: the table and _isInit are set first, the wrappers are made
                // over the filled table, and updateAfterLoad reads the F03 entry and switches
                // units on the finished data.
                _openDspFile = path;
                _isInit = true;
                setFuncCodes();
                updateAfterLoad();
                return 0;
        }

        /// <summary>定義の 1 行を 1 エントリにする。値が読めない/範囲外なら false (エラー表示用)。</summary>
        private static unsafe bool setDefinition(SPrdSdSy_Data* e, Func<string, string> get, int series)
        {
                // The code text goes to raw offset 8 (szCode). Every setText result is ANDed into
                // ok, so one failed write marks the whole entry in error.
                bool ok = Module1.setText((byte*)e + 8, SPrdSdSy_Data.CODE_SIZE, get("Code"));
                ok &= Module1.setText(e->szName, SPrdSdSy_Data.NAME_SIZE, get("Name"));
                ok &= Module1.setText(e->szUnit, SPrdSdSy_Data.UNIT_SIZE, get("Unit"));
                // A literal "\n" in the file becomes a newline. exportFile turns newlines back
                // into "\n" so the text stays on one CSV line.
                ok &= Module1.setText(e->szInfomation, SPrdSdSy_Data.INFO_SIZE, get("Info").Replace("\\n", "\n"));
                // Choices are written with '|' because ',' separates CSV cells, and they are
                // stored with ','. For example, "0:Off|1:On" is stored as "0:Off,1:On", and
                // nListNum below becomes 2.
                string list = get("List").Replace('|', ',');
                ok &= Module1.setText(e->szListContents, SPrdSdSy_Data.LIST_SIZE, list);
                ok &= Module1.setText(e->szLockCode, SPrdSdSy_Data.LOCKCODE_SIZE, get("Lock"));

                // Format defaults to 0 (integer). The decimal and hex defaults below follow it:
                // format 1 gives 1 decimal, format 2 gives 2, and format 3 sets the hex flag.
                int format = toInt(get("Format"), 0, ref ok);
                e->nDataFormat = toDataFormat(format);
                e->byDecimal = (byte)toInt(get("Decimal"), (format == 1 || format == 2) ? format : 0, ref ok);
                e->byHexFlg = (byte)toInt(get("Hex"), (format == 3) ? 1 : 0, ref ok);
                e->dFuncDefaultVal_min = toDouble(get("Min"), 0, ref ok);
                // With no Max column, the range top is 65535.
                e->dFuncDefaultVal_max = toDouble(get("Max"), ushort.MaxValue, ref ok);
                // The plain Default column is only a fallback for each regional column left empty.
                double def = toDouble(get("Default"), 0, ref ok);
                e->dFuncDefaultVal_JP = toDouble(get("Default_JP"), def, ref ok);
                e->dFuncDefaultVal_JE = toDouble(get("Default_JE"), def, ref ok);
                e->dFuncDefaultVal_CN = toDouble(get("Default_CN"), def, ref ok);
                e->dFuncDefaultVal_EN = toDouble(get("Default_EN"), def, ref ok);
                e->dFuncDefaultVal_UX = toDouble(get("Default_UX"), def, ref ok);
                e->dFuncDefaultVal_Mitavik = toDouble(get("Default_Mitavik"), def, ref ok);
                // The regional default chosen by series becomes the default, the current value and
                // the read value. For example, series 3 uses Default_CN.
                e->dFuncDefaultVal = regionDefault(e, series);
                e->dFuncValue = e->dFuncDefaultVal;
                e->dFuncReadvalue = e->dFuncDefaultVal;
                // The display step defaults to one unit in the last decimal place. For example, 2
                // decimals give 10^-2 = 0.01.
                e->dFuncDisplayStep = toDouble(get("Step"), Math.Pow(10, -e->byDecimal), ref ok);
                e->nListNum = (list == "") ? 0 : list.Split(',').Length;
                // The editor defaults to a combo box when there are choices and to a text box
                // otherwise.
                e->nEditTypeFlg = toInt(get("Edit"), (list == "") ? WrapFuncCode.EDIT_MODE_TEXT : WrapFuncCode.EDIT_MODE_COMBO, ref ok);
                e->byCancelBitArray = (byte)toInt(get("Cancel"), 0, ref ok);
                e->nSecret = (short)toInt(get("Secret"), 0, ref ok);
                // Disp and Print default to 1, so a code is shown and printed unless the file says
                // otherwise.
                e->byDispFlg = (sbyte)toInt(get("Disp"), 1, ref ok);
                e->byNoChangableWhileDrivingFlg = (sbyte)toInt(get("RunChange"), 0, ref ok);
                e->byReadOnlyFlg = (sbyte)toInt(get("ReadOnly"), 0, ref ok);
                e->byPrintFlg = (sbyte)toInt(get("Print"), 1, ref ok);
                e->byCommunicationFlg = (byte)toInt(get("Comm"), 0, ref ok);
                e->byPWZokuseiFlg = (byte)toInt(get("PW"), 0, ref ok);
                e->byPWCompZokuseiFlg = (byte)toInt(get("PWComp"), 0, ref ok);
                e->byDataCopy = (byte)toInt(get("Copy"), 0, ref ok);
                e->byTuningFlg = (byte)toInt(get("Tuning"), 0, ref ok);
                // 属性: 上位バイト = 小数桁 (FuncCodeForm が setDecimal に使う)、下位 = データフォーマット。0 はソフトバージョン扱い。
                e->nZokusei = (ushort)toInt(get("Zokusei"), (e->byDecimal << 8) | e->nDataFormat, ref ok);
                // Unlock values are separated by '|', and empty pieces are dropped. Only the first
                // UNLOCK_MAX (32) are stored.
                string[] unlock = get("Unlock").Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                // An entry counts as locked whenever a Lock code is given.
                e->byLockedFlg = (byte)((get("Lock") != "") ? 1 : 0);
                e->nNumOfUnlockValue = Math.Min(unlock.Length, SPrdSdSy_Data.UNLOCK_MAX);
                for (int i = 0; i < e->nNumOfUnlockValue; i++)
                {
                        e->dLockedBuf[i] = toDouble(unlock[i], 0, ref ok);
                }
                // An out-of-range default is accepted only when the code has a cancel word and the
                // default is exactly 32767. For example, min 0, max 100, Cancel 1 and default
                // 32767 keep ok true.
                if (e->dFuncDefaultVal < e->dFuncDefaultVal_min || e->dFuncDefaultVal_max < e->dFuncDefaultVal)
                {
                        ok = (e->byCancelBitArray != 0 && e->dFuncDefaultVal == short.MaxValue) && ok;
                }
                return ok;
        }

        /// <summary>
        /// 定義ファイルの Format 列 (0 整数, 1 0.1 刻み, 2 0.01 刻み, 3 16 進ワード) → プログラムのデータフォーマット番号
        /// (ToDispString_MEGA / srvPrd_wDecimalPoint_XRd: 1 整数, 3 0.1 刻み, 5 0.01 刻み。16 進は整数ワードを byHexFlg で表示)。
        /// </summary>
        private static ushort toDataFormat(int format)
        {
                // Format 1 gives 3 and format 2 gives 5. Every other value, including 3 (hex),
                // gives 1.
                return (ushort)((format == 1) ? 3 : (format == 2) ? 5 : 1);
        }

        /// <summary>toDataFormat の逆 (定義一覧ファイルの Format 列)。</summary>
        private static unsafe int toDefineFormat(SPrdSdSy_Data* e)
        {
                // The hex flag is checked first, so any hex entry exports as 3 whatever its data
                // format. Together with toDataFormat, this lets formats 0 to 3 come back
                // unchanged.
                return (e->byHexFlg == 1) ? 3 : (e->nDataFormat == 3) ? 1 : (e->nDataFormat == 5) ? 2 : 0;
        }

        /// <summary>
        /// 仕向けの系列コード (形式 17: 1 日本, 2 アジア, 3 中国, 4 欧州, 5 米州, 6 その他) ごとの初期値。
        /// </summary>
        private static unsafe double regionDefault(SPrdSdSy_Data* e, int series)
        {
                // Series 1 and any value not listed fall back to the Japan default.
                switch (series)
                {
                        case 2: return e->dFuncDefaultVal_JE;
                        case 3: return e->dFuncDefaultVal_CN;
                        case 4: return e->dFuncDefaultVal_EN;
                        case 5: return e->dFuncDefaultVal_UX;
                        case 6: return e->dFuncDefaultVal_Mitavik;
                        default: return e->dFuncDefaultVal_JP;
                }
        }

        /// <summary>読込み後の共通処理: 最高周波数の取出しと表示単位の付け替え。</summary>
        private void updateAfterLoad()
        {
                unsafe
                {
                        // When the definition has no F03 code, dMaxFrequency keeps its earlier
                        // value.
                        SPrdSdSy_Data* f03 = Module1.findEntry(_data, new string(Module1.getFuncCodeF03()));
                        if (f03 != null)
                        {
                                _data->dMaxFrequency = f03->dFuncValue;
                        }
                        Module1.changeUnit(_data);
                }
        }

        /// <summary>定義一覧ファイル (定義 CSV の形式) を出力する。0 = 成功。</summary>
        public int exportFile(string path)
        {
                List<string> lines = new List<string>();
                // The header repeats DEFINE_COLUMNS, and each row below lists its cells in the
                // same order, so loadDefinition can read the exported file back.
                lines.Add(string.Join(",", DEFINE_COLUMNS));
                unsafe
                {
                        for (int i = 0; i < _data->nSizeAllFuncCode; i++)
                        {
                                SPrdSdSy_Data* e = Module1.entry(_data, SPrdPara_Data.OFFSET_ALL, i);
                                StringBuilder unlock = new StringBuilder();
                                for (int j = 0; j < e->nNumOfUnlockValue; j++)
                                {
                                        // Unlock values are joined with '|' in round-trip form,
                                        // matching the split in setDefinition.
                                        unlock.Append((j > 0) ? "|" : "").Append(num(e->dLockedBuf[j]));
                                }
                                // The Default cell holds the regional default chosen at load, and
                                // every regional column is written explicitly, so reading the file
                                // back does not depend on that choice.
                                string[] row =
                                {
                                        Module1.getCode(e), Module1.getText(e->szName, SPrdSdSy_Data.NAME_SIZE), toDefineFormat(e).ToString(),
                                        e->byDecimal.ToString(), e->byHexFlg.ToString(), num(e->dFuncDefaultVal_min), num(e->dFuncDefaultVal_max),
                                        num(e->dFuncDefaultVal), num(e->dFuncDefaultVal_JP), num(e->dFuncDefaultVal_JE), num(e->dFuncDefaultVal_CN),
                                        num(e->dFuncDefaultVal_EN), num(e->dFuncDefaultVal_UX), num(e->dFuncDefaultVal_Mitavik),
                                        num(e->dFuncDisplayStep), Module1.getText(e->szUnit, SPrdSdSy_Data.UNIT_SIZE), e->nEditTypeFlg.ToString(),
                                        Module1.getText(e->szListContents, SPrdSdSy_Data.LIST_SIZE).Replace(',', '|'),
                                        Module1.getText(e->szInfomation, SPrdSdSy_Data.INFO_SIZE).Replace("\n", "\\n"),
                                        e->byCancelBitArray.ToString(), e->nSecret.ToString(), e->byDispFlg.ToString(),
                                        e->byNoChangableWhileDrivingFlg.ToString(), e->byReadOnlyFlg.ToString(), e->byCommunicationFlg.ToString(),
                                        e->byPWZokuseiFlg.ToString(), e->byPWCompZokuseiFlg.ToString(), e->byDataCopy.ToString(),
                                        Module1.getText(e->szLockCode, SPrdSdSy_Data.LOCKCODE_SIZE), unlock.ToString(),
                                        e->byTuningFlg.ToString(), e->nZokusei.ToString(), e->byPrintFlg.ToString(),
                                };
                                // joinCsv quotes a cell holding ',', '"', CR or LF, so names and
                                // info text survive splitCsv on reading.
                                lines.Add(joinCsv(row));
                        }
                }
                return writeLines(path, lines);
        }

        #endregion

        #region 機能コードファイル

        /// <summary>
        /// 機能コードファイルを書く。内容は tempFilePath に平文で書き (呼出し側が filePath へ圧縮する)、
        /// filePath は保存先として覚える。戻り値 CANCEL_NONE (0) = 成功。
        /// </summary>
        public int writeToFile(string filePath, string tempFilePath)
        {
                // The date is set once, the first time a collection with no recorded date is
                // saved, and it is kept on later saves.
                if (_date == "")
                {
                        _date = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
                }
                List<string> lines = new List<string>();
                unsafe
                {
                        // Header lines come before DATA_HEADER in key,value form. The reader
                        // splits each one at its first comma only, so values such as the
                        // user-define names may contain commas.
                        lines.Add(FILE_SIGNATURE + "," + FILE_VERSION);
                        lines.Add("DefineFile," + fileNameOf(_openDspFile));
                        lines.Add("Model," + _data->nModelCode);
                        lines.Add("Region," + _data->nRegion);
                        lines.Add("Voltage," + _data->nVoltage);
                        lines.Add("Capacity," + _data->nCapacity);
                        lines.Add("CapacityValue," + num(_data->dCapacity));
                        lines.Add("Date," + _date);
                        // The comment is escaped so that newlines cannot break the line-based
                        // format.
                        lines.Add("Comment," + escape(_comment));
                        lines.Add("UserDefine," + _userDefineNames);
                        lines.Add(DATA_HEADER);
                        foreach (WrapFuncCode code in _funcCodes)
                        {
                                // Value rows are joined without quoting and read back with a plain
                                // split on ','. valueToText gives cancel words, "0x" hex or fixed
                                // decimals.
                                lines.Add(code.getCode() + "," + code.valueToText(code.getValue()) + "," + code.getUserDefineBitArray());
                        }
                }
                // The content goes to the temporary path. _saveFilePath changes only when that
                // write succeeds.
                int ret = writeLines(tempFilePath, lines);
                if (ret == (int)WrapFuncCode.CANCELFLAG.CANCEL_NONE)
                {
                        _saveFilePath = filePath;
                }
                return ret;
        }

        /// <summary>
        /// 機能コードファイルを読む。filePath は元のファイル (拡張子の確認と保存先)、tempFilePath はそれを展開したもの。
        /// 記録された定義ファイルを機種のフォルダで探し (無ければ機種の定義ファイル)、値を入れる。
        /// 戻り値 0: 成功、1: 対応していないファイル、3: ファイル/定義ファイルが無い。
        /// </summary>
        public int readFromFile(string filePath, int nAmpIndex, string tempFilePath, int nCustomizableOnly)
        {
                // Only the four known extensions are accepted, and they are checked on the
                // original path, not on the expanded temporary file.
                string ext = Path.GetExtension(filePath).ToUpperInvariant();
                if (ext != ".FNL" && ext != ".FBL" && ext != ".FNC" && ext != ".FN1")
                {
                        return 1;
                }
                Dictionary<string, string> header;
                List<string[]> values;
                int ret = readFuncCodeFile(tempFilePath, out header, out values);
                if (ret != 0)
                {
                        return ret;
                }
                // With no Model line, the model code is 0.
                int apply = toInt(headerValue(header, "Model"), 0);
                string define = findDefineFile(headerValue(header, "DefineFile"), Module1.kisyuIndex(apply));
                if (define == null)
                {
                        return 3;
                }
                int region = toInt(headerValue(header, "Region"), 0);
                // The definition is reloaded with the region's defaults, so codes not listed in
                // the file keep their default values.
                ret = loadDefinition(define, Module1.seriesCode(Module1.kisyuIndex(apply), region));
                if (ret != 0)
                {
                        return ret;
                }
                unsafe
                {
                        _data->nModelCode = apply;
                        _data->nKisyuCode = (ushort)apply;
                        _data->nRegion = region;
                        _data->nVoltage = (ushort)toInt(headerValue(header, "Voltage"), 0);
                        _data->nCapacity = (ushort)toInt(headerValue(header, "Capacity"), 0);
                        bool ok = true;
                        // An unreadable CapacityValue gives 0. The parse flag is not used.
                        _data->dCapacity = toDouble(headerValue(header, "CapacityValue"), 0, ref ok);
                }
                _filePath = headerValue(header, "DefineFile");
                _saveFilePath = filePath;
                _comment = unescape(headerValue(header, "Comment"));
                _date = headerValue(header, "Date");
                _userDefineNames = header.ContainsKey("UserDefine") ? header["UserDefine"] : DEFAULT_USER_DEFINE_NAMES;
                // Not-found entries from any earlier load are cleared before the rows are matched.
                initNotFoundFunc();
                foreach (string[] row in values)
                {
                        WrapFuncCode code = findFuncCode(row[0]);
                        if (code == null)
                        {
                                // A code that is in the file but not in the definition goes to the
                                // not-found list without a name.
                                addNotFound(row[0], "");
                                continue;
                        }
                        // A rejected value leaves the default in place and marks the code with a
                        // range error.
                        if (!code.setValueChecked(row[1]))
                        {
                                code.setErrorFlg(1);
                                code.setErrorCode(Module1.ERR_RANGE_OVER);
                        }
                        // The user-define column is optional. When it is missing or unreadable,
                        // the bits are 0.
                        code.setUserDefineBitArray((byte)toInt((row.Length > 2) ? row[2] : "", 0));
                        // Flags are cleared after loading, so values read from a file do not show
                        // as edited.
                        code.setChangeFlg(0);
                }
                // Runs again after the values are applied, so dMaxFrequency and units follow the
                // loaded F03 and unit-switch codes.
                updateAfterLoad();
                return 0;
        }

        /// <summary>展開済みの機能コードファイルを読む。0 = 成功、1 = 形式が違う、3 = 読めない。</summary>
        private static int readFuncCodeFile(string path, out Dictionary<string, string> header, out List<string[]> values)
        {
                // Header keys are matched case-insensitively. A repeated key keeps its last value.
                header = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                values = new List<string[]>();
                string file = Module1.findFile(path);
                if (file == null)
                {
                        return 3;
                }
                string[] lines;
                try
                {
                        // Only IOException is turned into 3 here.
                        lines = File.ReadAllLines(file, Encoding.UTF8);
                }
                catch (IOException)
                {
                        return 3;
                }
                // The signature line is compared after trimming, so surrounding spaces are
                // accepted.
                if (lines.Length == 0 || lines[0].Trim() != FILE_SIGNATURE + "," + FILE_VERSION)
                {
                        return 1;
                }
                bool data = false;
                for (int i = 1; i < lines.Length; i++)
                {
                        string line = lines[i];
                        if (line.Trim() == "")
                        {
                                continue;
                        }
                        if (line.Trim() == DATA_HEADER)
                        {
                                data = true;
                                continue;
                        }
                        int comma = line.IndexOf(',');
                        if (data)
                        {
                                // Data rows are split on every ',', without quote handling. A row
                                // with fewer than two cells rejects the whole file with 1.
                                string[] row = line.Split(',');
                                if (row.Length < 2)
                                {
                                        return 1;
                                }
                                values.Add(row);
                        }
                        else if (comma > 0)
                        {
                                header[line.Substring(0, comma)] = line.Substring(comma + 1);
                        }
                }
                // A file without a DATA_HEADER line is rejected, but a data section with no rows
                // is accepted.
                return data ? 0 : 1;
        }

        /// <summary>記録された定義ファイル名を、機種の定義フォルダ → プログラムのフォルダ以下の順に探す。無ければ機種の定義ファイル。</summary>
        private static string findDefineFile(string name, int kisyuIndex)
        {
                // A negative model index means there is no model folder to search, and no fallback
                // file.
                string search = (kisyuIndex < 0) ? null : Module1.searchDefineFile(kisyuIndex);
                if (name != "")
                {
                        if (search != null)
                        {
                                // Backslashes in the model's definition path are changed to the
                                // platform separator before the folder is taken from it.
                                string inDir = Module1.findFile(Path.Combine(Path.GetDirectoryName(search.Replace('\\', Path.DirectorySeparatorChar)), name));
                                if (inDir != null)
                                {
                                        return inDir;
                                }
                        }
                        // Searches every file under the program folder, recursively, and returns
                        // the first one whose name matches, ignoring case.
                        foreach (string f in Directory.GetFiles(Module1.StartupPath, "*", SearchOption.AllDirectories))
                        {
                                if (string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase))
                                {
                                        return f;
                                }
                        }
                }
                // An empty recorded name, or a name found nowhere, falls back to the model's own
                // definition file.
                return (search != null) ? Module1.findFile(search) : null;
        }

        #endregion

        #region CSV インポート/エクスポート

        /// <summary>
        /// CSV に出力する: 見出し (機種・容量・電圧・定義ファイル・コメント) と、コード/名称/値/単位。0 = 成功。
        /// </summary>
        public int exportToFile(string filePath)
        {
                List<string> lines = new List<string>();
                unsafe
                {
                        // The model row carries both the model name (field 1, "" when unknown) and
                        // the numeric code (field 2). The header comparison in importFromFile uses
                        // the code.
                        lines.Add(joinCsv(new string[] { "Model", Module1.kisyuName(Module1.kisyuIndex(_data->nModelCode)) ?? "", _data->nModelCode.ToString() }));
                        lines.Add("Capacity," + _data->nCapacity);
                        lines.Add("Voltage," + _data->nVoltage);
                        lines.Add(joinCsv(new string[] { "DSP", fileNameOf(_openDspFile) }));
                        lines.Add(joinCsv(new string[] { "Comment", escape(_comment) }));
                }
                lines.Add(CSV_DATA_HEADER);
                foreach (WrapFuncCode code in _funcCodes)
                {
                        // Each row holds code, name, value text and unit, all quoted when needed.
                        // Only field 2 is read back on import.
                        lines.Add(joinCsv(new string[] { code.getCode(), code.getName(), code.valueToText(code.getValue()), code.getUnit() }));
                }
                return writeLines(filePath, lines);
        }

        /// <summary>
        /// CSV を取り込む。nHeaderOnly = 1: 見出しだけ比べて、違う項目のビット (1 機種, 2 容量, 4 定義ファイル, 8 電圧) を返す。
        /// nHeaderOnly = 0: 値を取り込む (機密度 nSecretState を超えるコードは取り込まない、無いコードは未検出一覧へ、
        /// 範囲外はエラー表示)。読めない/形式が違えば -1。
        /// </summary>
        public int importFromFile(string filePath, int nSecretState, int nHeaderOnly)
        {
                string file = Module1.findFile(filePath);
                if (file == null)
                {
                        return -1;
                }
                // Each header row is kept whole under its first cell, so headerField can pick any
                // later cell. A repeated key keeps the last row.
                Dictionary<string, string[]> header = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
                List<string[]> rows = new List<string[]>();
                bool data = false;
                foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                {
                        if (line.Trim() == "")
                        {
                                continue;
                        }
                        // Header and data lines are split with quote handling.
                        string[] f = splitCsv(line);
                        if (data)
                        {
                                rows.Add(f);
                        }
                        else if (line.Trim() == CSV_DATA_HEADER)
                        {
                                data = true;
                        }
                        else
                        {
                                header[f[0]] = f;
                        }
                }
                // Without the Code,Name,Value,Unit line, nothing is imported, and -1 is returned.
                if (!data)
                {
                        return -1;
                }
                // In header-only mode no value is changed. Each differing item sets one bit. For
                // example, a different capacity and voltage give 2 | 8 = 10.
                if (nHeaderOnly == 1)
                {
                        int diff = 0;
                        unsafe
                        {
                                if (headerField(header, "Model", 2) != _data->nModelCode.ToString()) diff |= 1;
                                if (headerField(header, "Capacity", 1) != _data->nCapacity.ToString()) diff |= 2;
                                // The definition file is compared by file name only, ignoring
                                // case.
                                if (!string.Equals(headerField(header, "DSP", 1), fileNameOf(_openDspFile), StringComparison.OrdinalIgnoreCase)) diff |= 4;
                                if (headerField(header, "Voltage", 1) != _data->nVoltage.ToString()) diff |= 8;
                        }
                        return diff;
                }
                foreach (string[] row in rows)
                {
                        // Rows with fewer than three cells have no value cell and are skipped
                        // without any record.
                        if (row.Length < 3)
                        {
                                continue;
                        }
                        WrapFuncCode code = findFuncCode(row[0].Trim());
                        if (code == null)
                        {
                                // The not-found entry keeps the CSV name, and it is added to the
                                // current list without clearing it.
                                addNotFound(row[0].Trim(), row[1]);
                                continue;
                        }
                        // Codes whose secret level is above nSecretState are skipped without error
                        // and are not listed as not found.
                        if (code.getSecret() > nSecretState)
                        {
                                continue;
                        }
                        // The CSV value is recorded only when the value is accepted. A rejected
                        // value keeps the old value and is marked as a range error.
                        if (code.setValueChecked(row[2]))
                        {
                                code.setCsvValue(code.getValue());
                        }
                        else
                        {
                                code.setErrorFlg(1);
                                code.setErrorCode(Module1.ERR_RANGE_OVER);
                        }
                }
                // The comment is replaced only when the CSV has a Comment row. setComment ignores
                // one longer than 1024 characters.
                if (header.ContainsKey("Comment"))
                {
                        setComment(unescape(headerField(header, "Comment", 1)));
                }
                return 0;
        }

        #endregion

        #region ファイルとの比較

        /// <summary>
        /// ファイルの機種を調べる (比較の前の確認)。*pnResult: 1 = 同じ機種、0 = 違う、-1 = 読めない。
        /// *pnOwnKisyu/*pnFileKisyu: 形式 17 の機種コード・世代 (機種&lt;&lt;4 | 世代)。戻り値はファイルの機種名。
        /// </summary>
        public unsafe string compareToFileKisyu(string filePath, int nAmpIndex, int* pnResult, int* pnOwnKisyu, int* pnFileKisyu, string tempFilePath, int nCustomizableOnly)
        {
                // The three outputs are set to "unreadable" first, so an early return leaves -1, 0
                // and 0.
                Dictionary<string, string> header;
                List<string[]> values;
                *pnResult = -1;
                *pnOwnKisyu = 0;
                *pnFileKisyu = 0;
                if (readFuncCodeFile(tempFilePath, out header, out values) != 0)
                {
                        return "";
                }
                // A missing Model line gives -1, which cannot equal a stored model code of 0.
                int fileApply = toInt(headerValue(header, "Model"), -1);
                *pnOwnKisyu = format17Of(_data->nModelCode);
                *pnFileKisyu = format17Of(fileApply);
                *pnResult = (fileApply == _data->nModelCode) ? 1 : 0;
                return Module1.kisyuName(Module1.kisyuIndex(fileApply)) ?? "";
        }

        /// <summary>
        /// ファイルと比較する: 同じコードは値を比較値に入れて違えば比較フラグ、自分だけのコードは「比較先に無い」、
        /// ファイルだけのコードは「比較元に無い」一覧へ。戻り値は readFromFile と同じ (0 = 成功)。
        /// </summary>
        public int compareToFile(string filePath, int nAmpIndex, string tempFilePath, int nCustomizableOnly)
        {
                // The other file is loaded into a separate collection, which is disposed when the
                // comparison ends. Every entry needed from it is copied before that.
                using (WrapFuncCodeCollection other = new WrapFuncCodeCollection())
                {
                        // A full readFromFile loads the file's own definition and values. Its
                        // errors (1 or 3) are returned before this collection is touched.
                        int ret = other.readFromFile(filePath, nAmpIndex, tempFilePath, nCustomizableOnly);
                        if (ret != 0)
                        {
                                return ret;
                        }
                        unsafe
                        {
                                // Both comparison tables are emptied before being filled again, so
                                // results from an earlier comparison do not remain.
                                _data->nNumOfFuncCode_TargetNotExist = 0;
                                _data->nNumOfFuncCode_OriginNotExist = 0;
                                for (int i = 0; i < _data->nSizeAllFuncCode; i++)
                                {
                                        SPrdSdSy_Data* e = Module1.entry(_data, SPrdPara_Data.OFFSET_ALL, i);
                                        SPrdSdSy_Data* o = Module1.findEntry(other._data, Module1.getCode(e));
                                        // The comparison fields are reset on every own entry, so
                                        // codes missing from the other file end with value 0 and
                                        // no flag.
                                        e->byComparisonFlg = 0;
                                        e->dComparisonValue = 0;
                                        if (o == null)
                                        {
                                                Module1.addTargetNotExist(_data, e);
                                                continue;
                                        }
                                        e->dComparisonValue = o->dFuncValue;
                                        // The values are compared as exact doubles. Any
                                        // difference, however small, sets the flag.
                                        e->byComparisonFlg = (byte)((o->dFuncValue != e->dFuncValue) ? 1 : 0);
                                }
                                // A second pass finds codes that only the other file has.
                                for (int i = 0; i < other._data->nSizeAllFuncCode; i++)
                                {
                                        SPrdSdSy_Data* o = Module1.entry(other._data, SPrdPara_Data.OFFSET_ALL, i);
                                        if (Module1.findEntry(_data, Module1.getCode(o)) == null)
                                        {
                                                // When Module1 returns no slot, the code is left out
                                                // of the table.
                                                SPrdSdSy_Data* n = Module1.addOriginNotExist(_data);
                                                if (n != null)
                                                {
                                                        *n = *o;
                                                }
                                        }
                                }
                        }
                }
                // Only the file name is kept for display.
                _cmpFileName = fileNameOf(filePath);
                unsafe
                {
                        // The inverter name is cleared because this comparison is against a file.
                        Module1.setText(_data->szCmpInverterName, SPrdPara_Data.CMP_NAME_SIZE, "");
                }
                return 0;
        }

        public string getCmpFileName()
        {
                return _cmpFileName;
        }

        /// <summary>比較したインバータの名前 (ファイルと比較したときは "")</summary>
        public string getCmpInverterName()
        {
                unsafe
                {
                        return Module1.getText(_data->szCmpInverterName, SPrdPara_Data.CMP_NAME_SIZE);
                }
        }

        #endregion

        #region ファイル情報

        /// <summary>定義ファイル名 (状態点)</summary>
        public string getFilePath()
        {
                return _filePath;
        }

        public void setFilePath(string path)
        {
                _filePath = path;
        }

        /// <summary>読込み/保存した機能コードファイルのパス</summary>
        public string getSaveFilePath()
        {
                return _saveFilePath;
        }

        /// <summary>開いている定義ファイルのパス</summary>
        public string getOpenDspFile()
        {
                return _openDspFile;
        }

        /// <summary>インバータから読んだ/保存した日時</summary>
        public string getDate()
        {
                return _date;
        }

        public string getComment()
        {
                return _comment;
        }

        /// <summary>コメントを設定する。長すぎれば設定せずに false。</summary>
        public bool setComment(string comment)
        {
                // Exactly 1024 characters is accepted, and 1025 is rejected, leaving the old
                // comment.
                if (comment.Length > COMMENT_MAX_LENGTH)
                {
                        return false;
                }
                _comment = comment;
                return true;
        }

        /// <summary>ユーザ定義 1～5 の名前 (, 区切り)</summary>
        public string getUserDefineNames()
        {
                return _userDefineNames;
        }

        public void setUserDefineNames(string names)
        {
                _userDefineNames = names;
        }

        /// <summary>機種名。取れなければ 0 以外。</summary>
        public int getCurrentInverterModel(out string model)
        {
                unsafe
                {
                        // A null name from Module1 becomes "" with result 1.
                        model = Module1.kisyuName(Module1.kisyuIndex(_data->nModelCode));
                }
                if (model == null)
                {
                        model = "";
                        return 1;
                }
                return 0;
        }

        /// <summary>
        /// 言語 (XLoader.ini [Language] の値、またはカルチャ名) に合わせて簡易メニューの国 (0: 日本, 1: その他) を設定する。
        /// このコレクションと以後作られるコレクションの国コードになる。
        /// </summary>
        public void IniFileSwitchTargetCountry(string sTargetCountry, int nEasyMenuCountry)
        {
                // Stored statically before being applied, so collections allocated later start
                // with the same country code.
                s_easyMenuCountry = nEasyMenuCountry;
                setCountryCode((uint)nEasyMenuCountry);
        }

        #endregion

        #region 未検出ファンクションコード

        public void initNotFoundFunc()
        {
                _notFound.Clear();
                unsafe
                {
                        // The native count is reset together with the managed list, so the two
                        // stay equal.
                        _errdata->_allSum = 0;
                }
        }

        private void addNotFound(string code, string name)
        {
                _notFound.Add(new string[] { code, name });
                unsafe
                {
                        // The native count is rewritten from the list length after every addition.
                        _errdata->_allSum = _notFound.Count;
                }
        }

        public string getNotFoundFuncNo(int index)
        {
                // An index outside 0 to count − 1 throws from the list indexer.
                return _notFound[index][0];
        }

        public string getNotFoundFuncName(int index)
        {
                return _notFound[index][1];
        }

        #endregion

        #region 補助

        private WrapFuncCode findFuncCode(string code)
        {
                // A linear search with an exact, case-sensitive match. The first wrapper with the
                // code wins.
                foreach (WrapFuncCode funcCode in _funcCodes)
                {
                        if (funcCode.getCode() == code)
                        {
                                return funcCode;
                        }
                }
                return null;
        }

        private int format17Of(int apply)
        {
                ushort kisyu, generation;
                // Models that Module1 cannot map give 0. Otherwise the model code goes in the high
                // bits above a 4-bit generation. For example, model 3 and generation 2 give 50.
                if (!Module1.kisyuFormat17(Module1.kisyuIndex(apply), out kisyu, out generation))
                {
                        return 0;
                }
                return (kisyu << 4) | generation;
        }

        /// <summary>NUL 以降を捨てる (Loader_Func_File_Search_Get のバッファをそのまま渡されることがある)。</summary>
        private static string trimPath(string path)
        {
                path = path ?? "";
                // For example, "a.csv\0junk" gives "a.csv", and null gives "".
                int nul = path.IndexOf('\0');
                return (nul >= 0) ? path.Substring(0, nul) : path;
        }

        /// <summary>'\' と '/' のどちらの区切りでもファイル名部分を返す。</summary>
        private static string fileNameOf(string path)
        {
                path = trimPath(path);
                // With no separator, sep is -1 and the whole string is returned. For example,
                // "C:\\d/x.csv" gives "x.csv".
                int sep = Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/'));
                return path.Substring(sep + 1);
        }

        private static string headerValue(Dictionary<string, string> header, string key)
        {
                string value;
                return header.TryGetValue(key, out value) ? value : "";
        }

        private static string headerField(Dictionary<string, string[]> header, string key, int index)
        {
                string[] f;
                return (header.TryGetValue(key, out f) && index < f.Length) ? f[index].Trim() : "";
        }

        private static string num(double value)
        {
                // Round-trip format with the invariant culture, so a value read back parses to the
                // same double.
                return value.ToString("R", CultureInfo.InvariantCulture);
        }

        private static int toInt(string s, int def)
        {
                bool ok = true;
                // Parse failures are ignored, and the default or truncated value is returned.
                return toInt(s, def, ref ok);
        }

        /// <summary>10 進または "0x" 付き 16 進。空なら def、読めなければ ok = false。</summary>
        private static int toInt(string s, int def, ref bool ok)
        {
                // Parsed as a double, then truncated toward zero. For example, "2.9" gives 2 and
                // "0x1F" gives 31.
                double d = toDouble(s, def, ref ok);
                return (int)d;
        }

        private static double toDouble(string s, double def, ref bool ok)
        {
                s = (s ?? "").Trim();
                if (s == "")
                {
                        return def;
                }
                // The "0x" prefix is matched case-insensitively, and the rest must be hex digits.
                // For example, "0xZZ" fails and gives def with ok = false.
                if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                {
                        long hex;
                        if (long.TryParse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out hex))
                        {
                                return hex;
                        }
                }
                else
                {
                        double d;
                        if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        {
                                return d;
                        }
                }
                // Reached only when parsing failed. An empty string returned def earlier without
                // touching ok.
                ok = false;
                return def;
        }

        private static string escape(string s)
        {
                // Backslashes are doubled first so that the backslashes added for CR and LF are
                // not doubled again. For example, "a\b" followed by a newline gives "a\\b\n".
                return (s ?? "").Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string unescape(string s)
        {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < s.Length; i++)
                {
                        // "\n" and "\r" become control characters, and any other escaped character
                        // is kept as it is, so "\\" gives one backslash. A lone trailing backslash
                        // is copied unchanged.
                        if (s[i] == '\\' && i + 1 < s.Length)
                        {
                                char c = s[++i];
                                sb.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                        }
                        else
                        {
                                sb.Append(s[i]);
                        }
                }
                return sb.ToString();
        }

        /// <summary>CSV の 1 行を分ける ("..." で囲んだ欄の , と "" を扱う)。</summary>
        private static string[] splitCsv(string line)
        {
                List<string> fields = new List<string>();
                StringBuilder sb = new StringBuilder();
                bool quoted = false;
                for (int i = 0; i < line.Length; i++)
                {
                        char c = line[i];
                        if (quoted)
                        {
                                // Inside quotes, a doubled quote gives one literal quote and a
                                // single quote ends the quoting. For example, "say ""hi""" gives
                                // say "hi".
                                if (c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                                {
                                        sb.Append('"');
                                        i++;
                                }
                                else if (c == '"')
                                {
                                        quoted = false;
                                }
                                else
                                {
                                        sb.Append(c);
                                }
                        }
                        else if (c == '"')
                        {
                                // A quote anywhere outside quotes starts quoting without being
                                // kept, even in the middle of a cell.
                                quoted = true;
                        }
                        else if (c == ',')
                        {
                                fields.Add(sb.ToString());
                                sb.Length = 0;
                        }
                        else
                        {
                                sb.Append(c);
                        }
                }
                // The last cell is always added, so an empty line gives one empty cell and a
                // trailing comma gives an empty last cell.
                fields.Add(sb.ToString());
                return fields.ToArray();
        }

        private static string joinCsv(string[] fields)
        {
                string[] quoted = new string[fields.Length];
                for (int i = 0; i < fields.Length; i++)
                {
                        string f = fields[i] ?? "";
                        // Only cells holding ',', '"', CR or LF are quoted, with inner quotes
                        // doubled. For example, a"b becomes "a""b".
                        quoted[i] = (f.IndexOfAny(new char[] { ',', '"', '\n', '\r' }) >= 0) ? "\"" + f.Replace("\"", "\"\"") + "\"" : f;
                }
                return string.Join(",", quoted);
        }

        private static int writeLines(string path, List<string> lines)
        {
                try
                {
                        // Writes UTF-8 without a byte-order mark. Any exception becomes CANCEL (1)
                        // instead of being thrown.
                        File.WriteAllLines(path, lines.ToArray(), new UTF8Encoding(false));
                }
                catch (Exception)
                {
                        return (int)WrapFuncCode.CANCELFLAG.CANCEL;
                }
                return (int)WrapFuncCode.CANCELFLAG.CANCEL_NONE;
        }

        #endregion
}

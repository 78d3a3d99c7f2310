/*
 * Shared native-side helpers. These cover anonymous mmap allocation and UTF-8 conversion between
 * managed strings and fixed NUL-terminated buffers. They also include a cached, case-insensitive
 * INI reader that locates XLoader.ini beside the program, and lookups built on it such as
 * function-code names and the kW/HP unit table. Pointer helpers address entries in the tables of
 * an SPrdPara_Data block by byte offset, and higher-level routines search, copy, clear and update
 * those entries. Strings returned as sbyte* are interned in a process-wide dictionary so the
 * pointers stay valid, while INI contents and the kW/HP table are cached under locks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// ネイティブ側のグローバル関数 (C++/CLI の &lt;Module&gt;)。
/// メモリ確保/解放、XLoader.ini の設定値、kW/HP 表、表示単位切替、エラークリアなどの計算と、
/// FLoader.dll (libfloader.so) のデバイス API を通したインバータとの読み書き。
/// </summary>
internal static unsafe partial class Module1
{
        #region メモリ

        /// <summary>
        /// Passed straight to libc mmap, so they must equal the platform's own flag values.
        /// </summary>
        private const int PROT_READ = 1;
        private const int PROT_WRITE = 2;
        private const int MAP_PRIVATE = 0x02;
        private const int MAP_ANONYMOUS = 0x20;
        private const int MAP_NORESERVE = 0x4000;

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

        [DllImport("libc", SetLastError = true)]
        private static extern int munmap(IntPtr addr, UIntPtr length);

        /// <summary>
        /// size バイトのゼロ初期化済みブロックを確保する (匿名 mmap: ページは触れたときに割り当てられる)。
        /// </summary>
        internal static void* @new(uint size)
        {
                // fd -1 with MAP_ANONYMOUS maps no file, so the pages read as zero. MAP_NORESERVE
                // skips swap reservation, so a large block costs memory only for the pages
                // actually touched.
                IntPtr p = mmap(IntPtr.Zero, (UIntPtr)size, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE, -1, IntPtr.Zero);
                // mmap signals failure with MAP_FAILED (-1). A null mapping is rejected too.
                if (p == new IntPtr(-1) || p == IntPtr.Zero)
                {
                        throw new OutOfMemoryException();
                }
                return (void*)p;
        }

        /// <summary>@new で確保したブロックを解放する。size は確保時と同じ値。</summary>
        internal static void delete(void* p, uint size)
        {
                // munmap releases by length, so size must match the @new call. A null pointer is
                // ignored.
                if (p != null)
                {
                        munmap((IntPtr)p, (UIntPtr)size);
                }
        }

        /// <summary>CDataFormatFacade のデストラクタ (保持しているものは無い)。</summary>
        internal static void bth(CDataFormatFacade* facade)
        {
        }

        /// <summary>
        /// The exception pointer is handled as one 8-byte value. Copy duplicates it, and destroy
        /// zeroes it.
        /// </summary>
        internal static void __ExceptionPtrCopy(void* target, void* source)
        {
                *(long*)target = *(long*)source;
        }

        internal static void __ExceptionPtrDestroy(void* ptr)
        {
                *(long*)ptr = 0;
        }

        #endregion

        #region 文字列

        /// <summary>先頭の "0x"/"0X" を取り除く。</summary>
        internal static string removeHexHead(string value)
        {
                // Trims first, then removes at most one prefix. For example, " 0x1F " becomes
                // "1F".
                string s = value.Trim();
                if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                {
                        s = s.Substring(2);
                }
                return s;
        }

        /// <summary>NUL 終端 UTF-8 を読む。</summary>
        internal static string getText(byte* p, int size)
        {
                int n = 0;
                // Stops at the first NUL. With no NUL, all size bytes are decoded.
                while (n < size && p[n] != 0)
                {
                        n++;
                }
                return Encoding.UTF8.GetString(p, n);
        }

        /// <summary>UTF-8 で NUL 終端まで書く。収まらなければ false (書かない)。</summary>
        internal static bool setText(byte* p, int size, string value)
        {
                byte[] bytes = Encoding.UTF8.GetBytes(value ?? "");
                // Room for the terminator is required, and UTF-8 bytes are counted rather than
                // characters. A 4-byte buffer takes at most 3 bytes. On failure the buffer is left
                // untouched.
                if (bytes.Length >= size)
                {
                        return false;
                }
                // Zero-fills the whole remainder, not just one terminator byte, so no old text is
                // left behind.
                for (int i = 0; i < size; i++)
                {
                        p[i] = (i < bytes.Length) ? bytes[i] : (byte)0;
                }
                return true;
        }

        /// <summary>ネイティブ文字列 (sbyte*) として返すための、プロセス終了まで保持する領域。</summary>
        private static readonly Dictionary<string, IntPtr> s_nativeStrings = new Dictionary<string, IntPtr>();

        /// <summary>
        /// The same text always returns the same pointer. Blocks are never freed, so callers may
        /// keep the pointer, and memory grows with each distinct string.
        /// </summary>
        private static sbyte* nativeString(string value)
        {
                lock (s_nativeStrings)
                {
                        IntPtr p;
                        if (!s_nativeStrings.TryGetValue(value, out p))
                        {
                                byte[] bytes = Encoding.UTF8.GetBytes(value);
                                p = Marshal.AllocHGlobal(bytes.Length + 1);
                                Marshal.Copy(bytes, 0, p, bytes.Length);
                                Marshal.WriteByte(p, bytes.Length, 0);
                                s_nativeStrings[value] = p;
                        }
                        return (sbyte*)p;
                }
        }

        #endregion

        #region XLoader.ini

        /// <summary>プログラムのフォルダ (XLoader.ini と機種フォルダのあるところ)。</summary>
        internal static string StartupPath
        {
                get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// GetPrivateProfileString と同様に INI の値を読む (セクション/キーは大文字小文字を区別しない、; はコメント)。
        /// 無ければ def。
        /// </summary>
        internal static string readIni(string path, string section, string key, string def)
        {
                // findFile tolerates '\' separators and differently cased file names. A missing
                // file gives def.
                string file = findFile(path);
                if (file == null)
                {
                        return def;
                }
                Dictionary<string, string> values = iniValues(file);
                string value;
                // Section and key are lower-cased and joined with a NUL, so [ab] c and [a] bc map
                // to different keys.
                return values.TryGetValue(section.ToLowerInvariant() + "\0" + key.ToLowerInvariant(), out value) ? value : def;
        }

        /// <summary>読んだ INI の内容 (ファイルが更新されたら読み直す)。</summary>
        private static readonly Dictionary<string, KeyValuePair<DateTime, Dictionary<string, string>>> s_iniCache =
                new Dictionary<string, KeyValuePair<DateTime, Dictionary<string, string>>>();

        private static Dictionary<string, string> iniValues(string file)
        {
                // The timestamp is read before locking. A cached parse is reused only when the
                // write time is exactly the same, and any change re-reads the whole file.
                DateTime stamp = File.GetLastWriteTimeUtc(file);
                lock (s_iniCache)
                {
                        KeyValuePair<DateTime, Dictionary<string, string>> cached;
                        if (s_iniCache.TryGetValue(file, out cached) && cached.Key == stamp)
                        {
                                return cached.Value;
                        }
                        Dictionary<string, string> values = new Dictionary<string, string>();
                        string section = "";
                        foreach (string raw in File.ReadAllLines(file, Encoding.UTF8))
                        {
                                string line = raw.Trim();
                                if (line.Length == 0 || line[0] == ';')
                                {
                                        continue;
                                }
                                if (line[0] == '[')
                                {
                                        int end = line.IndexOf(']');
                                        // A header with no ']' resets to the unnamed section, so
                                        // keys below it only match an empty section name.
                                        section = (end > 0) ? line.Substring(1, end - 1).Trim().ToLowerInvariant() : "";
                                        continue;
                                }
                                int eq = line.IndexOf('=');
                                // Lines without '=', or starting with '=', are ignored.
                                if (eq > 0)
                                {
                                        string value = line.Substring(eq + 1);
                                        // Everything after the first ';' is dropped, so a value
                                        // cannot contain ';'.
                                        int comment = value.IndexOf(';');
                                        if (comment >= 0)
                                        {
                                                value = value.Substring(0, comment);
                                        }
                                        string k = section + "\0" + line.Substring(0, eq).Trim().ToLowerInvariant();
                                        // For duplicate keys in a section, the first occurrence
                                        // wins.
                                        if (!values.ContainsKey(k))
                                        {
                                                values[k] = value.Trim();
                                        }
                                }
                        }
                        s_iniCache[file] = new KeyValuePair<DateTime, Dictionary<string, string>>(stamp, values);
                        return values;
                }
        }

        /// <summary>XLoader.ini の値。</summary>
        internal static string readXLoader(string section, string key, string def)
        {
                // The located path is cached and searched for again only when it is unset or the
                // file has gone.
                string path = s_xloaderPath;
                if (path == null || !File.Exists(path))
                {
                        s_xloaderPath = path = findFile(Path.Combine(StartupPath, WrapPRDDef._IDS_UIE_INIFILENAME));
                }
                return (path == null) ? def : readIni(path, section, key, def);
        }

        private static string s_xloaderPath;

        internal static int readXLoaderInt(string section, string key, int def)
        {
                int value;
                // A null default tells a missing key apart from an empty one. "0x10" parses as 16,
                // while empty or malformed text gives def.
                string s = readXLoader(section, key, null);
                if (s == null)
                {
                        return def;
                }
                if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                {
                        return int.TryParse(s.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out value) ? value : def;
                }
                return int.TryParse(s, out value) ? value : def;
        }

        /// <summary>
        /// ファイルを探す。'\' 区切りも受け付け、そのままの名前で無ければフォルダ内を大文字小文字を区別せずに探す。
        /// </summary>
        internal static string findFile(string path)
        {
                if (string.IsNullOrEmpty(path))
                {
                        return null;
                }
                // Lets paths written with '\' work on platforms with another separator.
                path = path.Replace('\\', Path.DirectorySeparatorChar);
                if (File.Exists(path))
                {
                        return path;
                }
                string dir = Path.GetDirectoryName(path);
                if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                {
                        return null;
                }
                string name = Path.GetFileName(path);
                // Only the file name is matched case-insensitively; the directory part must exist
                // as written. The first match in enumeration order wins.
                foreach (string f in Directory.GetFiles(dir))
                {
                        if (string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase))
                        {
                                return f;
                        }
                }
                return null;
        }

        #endregion

        #region 機種情報表示 (WrapInvTypeDisplay)

        private const string INI_SECTION_INVTYPEDISPLAY = "InvTypeDisplay";
        private const string INI_SECTION_UNITCHANGE = "UnitChange";

        /// <summary>
        /// Each call re-reads XLoader.ini but returns the interned pointer for that text. A missing
        /// key yields a pointer to an empty string.
        /// </summary>
        internal static sbyte* getInvTypeModelFuncCode()
        {
                return nativeString(readXLoader(INI_SECTION_INVTYPEDISPLAY, "ModelFuncCode", ""));
        }

        internal static sbyte* getInvTypeCapacityFuncCode()
        {
                return nativeString(readXLoader(INI_SECTION_INVTYPEDISPLAY, "CapacityFuncCode", ""));
        }

        internal static sbyte* getInvTypeInitSetValFuncCode()
        {
                return nativeString(readXLoader(INI_SECTION_INVTYPEDISPLAY, "InitSetValFuncCode", ""));
        }

        internal static sbyte* getInvTypeModelFuncCode_EEPROM()
        {
                return nativeString(readXLoader(INI_SECTION_INVTYPEDISPLAY, "ModelFuncCode_EEPROM", ""));
        }

        /// <summary>表示単位の変更可否 ([UnitChange] Enable、0 = 不可)</summary>
        internal static int getUnitChangeEnable()
        {
                return readXLoaderInt(INI_SECTION_UNITCHANGE, "Enable", 0);
        }

        internal static sbyte* getFuncCodeC21()
        {
                // When XLoader.ini leaves the key out, each of these getters falls back to the
                // code name in its own default.
                return nativeString(readXLoader(INI_SECTION_UNITCHANGE, "InputFuncCodeC21", "C21"));
        }

        internal static sbyte* getFuncCodeF03()
        {
                return nativeString(readXLoader(INI_SECTION_UNITCHANGE, "InputFuncCodeF03", "F03"));
        }

        internal static sbyte* getFuncCodeP01()
        {
                return nativeString(readXLoader(INI_SECTION_UNITCHANGE, "InputFuncCodeP01", "P01"));
        }

        internal static sbyte* getFuncCodeL31()
        {
                return nativeString(readXLoader(INI_SECTION_UNITCHANGE, "InputFuncCodeL31", "L31"));
        }

        #endregion

        #region kW/HP 切替表

        /// <summary>
        /// kW/HP 切替表の 1 行 (XLoader.ini [KwHp]):
        /// Count=n, Kisyu{i}=機種 (apply), Trigger{i}=切替コード, Switch{i}=単位が切り替わるコード (, 区切り),
        /// Unit{i}=切替コードの値ごとの表示単位 (, 区切り、値 0 が先頭)。
        /// </summary>
        private class KwHpEntry
        {
                public int Kisyu;
                public string Trigger;
                public string[] Switch;
                public string[] Units;
        }

        /// <summary>
        /// Built on first use and kept until releaseKwHpTable clears it. Edits to XLoader.ini only
        /// take effect after that.
        /// </summary>
        private static List<KwHpEntry> s_kwHpTable;

        private static List<KwHpEntry> kwHpTable()
        {
                // Both building and clearing lock on this type, so the table is never read
                // half-built.
                lock (typeof(KwHpEntry))
                {
                        if (s_kwHpTable == null)
                        {
                                List<KwHpEntry> table = new List<KwHpEntry>();
                                int count = readXLoaderInt("KwHp", "Count", 0);
                                for (int i = 0; i < count; i++)
                                {
                                        KwHpEntry e = new KwHpEntry();
                                        // A missing KisyuN gives -1.
                                        e.Kisyu = readXLoaderInt("KwHp", "Kisyu" + i, -1);
                                        e.Trigger = readXLoader("KwHp", "Trigger" + i, "");
                                        // Switch codes are trimmed and empty pieces dropped. Units
                                        // keep empty pieces so that position i still means trigger
                                        // value i, and they are trimmed only when looked up.
                                        e.Switch = readXLoader("KwHp", "Switch" + i, "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                        e.Units = readXLoader("KwHp", "Unit" + i, "").Split(',');
                                        for (int j = 0; j < e.Switch.Length; j++)
                                        {
                                                e.Switch[j] = e.Switch[j].Trim();
                                        }
                                        table.Add(e);
                                }
                                s_kwHpTable = table;
                        }
                        return s_kwHpTable;
                }
        }

        internal static void releaseKwHpTable()
        {
                lock (typeof(KwHpEntry))
                {
                        s_kwHpTable = null;
                }
        }

        private static KwHpEntry findKwHpByTrigger(int kisyu, string code)
        {
                foreach (KwHpEntry e in kwHpTable())
                {
                        // The first row for the model with this trigger wins. Codes compare
                        // exactly, case included.
                        if (e.Kisyu == kisyu && e.Trigger == code)
                        {
                                return e;
                        }
                }
                return null;
        }

        private static KwHpEntry findKwHpBySwitch(int kisyu, string code)
        {
                foreach (KwHpEntry e in kwHpTable())
                {
                        if (e.Kisyu == kisyu && Array.IndexOf(e.Switch, code) >= 0)
                        {
                                return e;
                        }
                }
                return null;
        }

        internal static int isKwHpTriggerCode(int model, sbyte* code)
        {
                // The sbyte* overload returns 1 or 0 for native callers.
                return findKwHpByTrigger(model, new string(code)) != null ? 1 : 0;
        }

        internal static bool isKwHpTriggerCode(int model, string code)
        {
                return findKwHpByTrigger(model, code) != null;
        }

        internal static bool isKwHpSwitchCode(int model, string code)
        {
                return findKwHpBySwitch(model, code) != null;
        }

        internal static string getKwHpTriggerCode(int model, string code)
        {
                KwHpEntry e = findKwHpBySwitch(model, code);
                // A switch code with no row gives "".
                return (e != null) ? e.Trigger : "";
        }

        /// <summary>切替コードの値に対応する表示単位。表に無ければ false。</summary>
        internal static bool getKwHpDisplayUnit(int model, string triggerCode, ushort value, ref string unit)
        {
                KwHpEntry e = findKwHpByTrigger(model, triggerCode);
                // With Unit="kW,HP", value 1 gives "HP". Value 2 returns false and leaves unit
                // unchanged.
                if (e == null || value >= e.Units.Length)
                {
                        return false;
                }
                unit = e.Units[value].Trim();
                return true;
        }

        #endregion

        #region パラメータテーブル

        internal static SPrdSdSy_Data* entry(SPrdPara_Data* data, int tableOffset, int index)
        {
                // Table base plus ENTRY_SIZE per index. There is no bounds check, so callers keep
                // index below the table's count.
                return (SPrdSdSy_Data*)((byte*)data + tableOffset + SPrdPara_Data.ENTRY_SIZE * index);
        }

        internal static string getCode(SPrdSdSy_Data* e)
        {
                // The code name is the NUL-terminated text at byte 8 of the entry, at most
                // CODE_SIZE bytes.
                return getText((byte*)e + 8, SPrdSdSy_Data.CODE_SIZE);
        }

        /// <summary>コード名で自身のテーブルを探す。無ければ null。</summary>
        internal static SPrdSdSy_Data* findEntry(SPrdPara_Data* data, string code)
        {
                // A linear scan of the own table that returns the first exact, case-sensitive
                // match.
                for (int i = 0; i < data->nSizeAllFuncCode; i++)
                {
                        SPrdSdSy_Data* e = entry(data, SPrdPara_Data.OFFSET_ALL, i);
                        if (getCode(e) == code)
                        {
                                return e;
                        }
                }
                return null;
        }

        /// <summary>比較先に無いコード (自分の定義の写し) を追加する。</summary>
        internal static void addTargetNotExist(SPrdPara_Data* data, SPrdSdSy_Data* e)
        {
                // Copies the whole entry. When the list is full the entry is dropped, and the
                // counter advances only when something is stored.
                if (data->nNumOfFuncCode_TargetNotExist < SPrdPara_Data.MAX_FUNCCODE)
                {
                        *entry(data, SPrdPara_Data.OFFSET_TARGET_NOT_EXIST, data->nNumOfFuncCode_TargetNotExist++) = *e;
                }
        }

        /// <summary>比較元 (自分) に無いコードを追加する。</summary>
        internal static SPrdSdSy_Data* addOriginNotExist(SPrdPara_Data* data)
        {
                if (data->nNumOfFuncCode_OriginNotExist >= SPrdPara_Data.MAX_FUNCCODE)
                {
                        return null;
                }
                // Returns a zeroed slot for the caller to fill, or null when the list is full.
                SPrdSdSy_Data* e = entry(data, SPrdPara_Data.OFFSET_ORIGIN_NOT_EXIST, data->nNumOfFuncCode_OriginNotExist++);
                *e = default(SPrdSdSy_Data);
                return e;
        }

        /// <summary>エラーマークのクリア</summary>
        internal static void clearErrorCode(SPrdPara_Data* data)
        {
                // Clears the own table and the origin-not-exist list. The target-not-exist copies
                // are not touched.
                for (int i = 0; i < data->nSizeAllFuncCode; i++)
                {
                        SPrdSdSy_Data* e = entry(data, SPrdPara_Data.OFFSET_ALL, i);
                        e->byErrorFlg = 0;
                        e->nErrorCode = 0;
                }
                for (int i = 0; i < data->nNumOfFuncCode_OriginNotExist; i++)
                {
                        SPrdSdSy_Data* e = entry(data, SPrdPara_Data.OFFSET_ORIGIN_NOT_EXIST, i);
                        e->byErrorFlg = 0;
                        e->nErrorCode = 0;
                }
        }

        /// <summary>
        /// 電流定格切替: 定格切替コード (XLoader.ini [CurrentRatingSwitch] FuncCode、既定 F80) に値を設定する。
        /// 0 = 成功、1 = コードが無い、2 = 範囲外。
        /// </summary>
        internal static int setCurrentRatingSwitch(SPrdPara_Data* data, int value)
        {
                SPrdSdSy_Data* e = findEntry(data, readXLoader("CurrentRatingSwitch", "FuncCode", "F80"));
                if (e == null)
                {
                        return 1;
                }
                // The range is inclusive. With min 0 and max 3, a value of 4 returns 2 and leaves
                // the entry as it was.
                if (value < e->dFuncDefaultVal_min || e->dFuncDefaultVal_max < value)
                {
                        return 2;
                }
                // The change flag is raised only when the value really changes, so a mode 0 write
                // skips a no-op setting.
                if (e->dFuncValue != value)
                {
                        e->dFuncValue = value;
                        e->nChangeFlg = 1;
                }
                return 0;
        }

        /// <summary>
        /// ファイル切替対象か: 機種ごとの ini ([KISYUINF] KisyuInf{n}_FileSwitch) が 1 の機種。
        /// </summary>
        internal static bool isFileSwitchTarget(SPrdPara_Data* data)
        {
                // The key is built from nModelCode. For example, model 12 reads
                // "KisyuInf12_FileSwitch", and any value other than 1 means false.
                return readXLoaderInt("KISYUINF", "KisyuInf" + data->nModelCode + "_FileSwitch", 0) == 1;
        }

        #endregion

        #region 表示単位切替

        /// <summary>単位選択コード (C21) の値ごとの単位名。</summary>
        private static readonly string[] s_speedUnits = { "r/min", "m/min", "Hz" };

        /// <summary>
        /// 速度の表示単位切替: 対象データフォーマット ([UnitChange] TargetFormat) のコードの単位名を
        /// 単位選択コード (C21) の値 (0: r/min, 1: m/min, 2: Hz) に合わせる。値はインバータが選択単位で
        /// 解釈するので換算しない。
        /// </summary>
        internal static void changeUnit(SPrdPara_Data* data)
        {
                // Disabled when [UnitChange] Enable is missing or 0.
                if (getUnitChangeEnable() == 0)
                {
                        return;
                }
                SPrdSdSy_Data* sel = findEntry(data, new string(getFuncCodeC21()));
                if (sel == null)
                {
                        return;
                }
                // The selector value is truncated to an int, so 2 gives "Hz". Values outside 0..2
                // leave every unit as it is.
                int unit = (int)sel->dFuncValue;
                if (unit < 0 || unit >= s_speedUnits.Length)
                {
                        return;
                }
                // The format falls back to 0x25 when TargetFormat is absent. Only entries with
                // exactly that nDataFormat are relabelled.
                ushort target = (ushort)readXLoaderInt(INI_SECTION_UNITCHANGE, "TargetFormat", 0x25);
                for (int i = 0; i < data->nSizeAllFuncCode; i++)
                {
                        SPrdSdSy_Data* e = entry(data, SPrdPara_Data.OFFSET_ALL, i);
                        if (e->nDataFormat == target)
                        {
                                // If the unit name does not fit in UNIT_SIZE, setText leaves the
                                // old unit text.
                                setText(e->szUnit, SPrdSdSy_Data.UNIT_SIZE, s_speedUnits[unit]);
                        }
                }
        }

        #endregion
}

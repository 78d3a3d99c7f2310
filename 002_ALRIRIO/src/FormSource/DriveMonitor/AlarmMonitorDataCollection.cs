/*
 * Loads alarm monitor settings from an INI file in the constructor: reset and initialize codes,
 * alarm and data counts, the display rows, history entries, a grid of per-alarm entries, and
 * format codes. All reading happens once, in the constructor, and the results are exposed through
 * read-only properties. Display lookups take a display number, use it as a position in dispList,
 * and then use the code stored there as a key or an inner index. The indexer, GetItemName and
 * GetUnit all depend on this mapping. Dispose clears the lists and sets them to null, so none of
 * these members should be used after it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;
using ALRIRIO.Class.CINIread;

namespace ALRIRIO.FormSource.DriveMonitor {

    /// <summary>
    /// AlarmMonitorDataCollectionで使用するデータクラス
    /// </summary>
    public class AlarmMonitorData {
        /// <summary>
        /// ファンクションコード
        /// </summary>
        public string FunctionCode { get; set; } = string.Empty;

        /// <summary>
        /// format type
        /// </summary>
        public string FormatType { get; set; } = string.Empty;

        /// <summary>
        /// Both properties start as empty strings, so an entry that is created and never filled
        /// reads as empty rather than null.
        /// </summary>
        public AlarmMonitorData () {
        }
    }

    /// <summary>
    /// アラームモニタコレクションクラス。
    /// </summary>
    public class AlarmMonitorDataCollection {
        //　AlarmMonitorKeyTableセクション
        private const string SECTION_NAME = "AlarmMonitor";
        /// <summary>
        /// Keys of the [AlarmMonitor] section; each is read once in the constructor and converted
        /// to the matching property type.
        /// </summary>
        private const string KEY_RESET = "AlarmReset";
        private const string KEY_RESET_BITPOS = "AlarmReset_BitPos";
        private const string KEY_INIT = "AlarmInit";
        private const string KEY_INIT_VAL = "AlarmInit_Val";
        private const string KEY_COUNT = "AlarmCount";
        private const string KEY_DATA_COUNT = "AlarmDataCnt";

        // AlarmDispセクション
        private const string SECTION_DISP = "AlarmDisp";
        private const string KEY_ROW_NUM = "RowNumber";
        /// <summary>
        /// The {0} is filled with a zero-based row index, so row 2 reads Code2, Item2 and Unit2
        /// from [AlarmDisp]; KEY_FORMAT_CODE uses the same text but is read from [AlarmFormat].
        /// </summary>
        private const string KEY_DISP_POS = "Code{0}";
        private const string KEY_ITEM = "Item{0}";
        private const string KEY_UNIT = "Unit{0}";

        // AlarmHistoryセクション
        private const string SECTION_HISTORY = "AlarmHistory";
        private const string KEY_HISTORYCNT = "HistoryCount";

        // AlarmXセクション
        private const string SECTION_ALARM = "Alarm{0}"; // セクション先頭から一致する所まで検索される点に注意
        private const string KEY_STATUSFUNC = "StatusFunc";
        /// <summary>
        /// Shared by [AlarmHistory] and each Alarm{i} section; entry j is read from Func{j} and
        /// Type{j}.
        /// </summary>
        private const string KEY_FUNC = "Func{0}";
        private const string KEY_TYPE = "Type{0}";

        // アラーム発生履歴フォーマットセクション
        private const string SECTION_FORMAT = "AlarmFormat";
        private const string KEY_FORMAT_CNT = "ItemCount";
        private const string KEY_FORMAT_CODE = "Code{0}";

        /// <summary>
        /// データリスト
        /// </summary>
        private List<List<AlarmMonitorData>> dataList;

        /// <summary>
        /// アイテム名リスト
        /// </summary>
        private Dictionary<int, string> itemList;

        /// <summary>
        /// 表示対象リスト(インデックス値のみ)
        /// </summary>
        private List<int> dispList;

        /// <summary>
        /// フォーマットリスト
        /// </summary>
        private List<string> formatList;

        /// <summary>
        /// 単位リスト
        /// </summary>
        private Dictionary<int, string> unitList;

        //--------------------------------------
        // プロパティ
        //--------------------------------------

        /// <summary>
        /// AlarmReset時に使用するファンクションコード。
        /// </summary>
        public string ResetFunctionCode { get; private set; }

        /// <summary>
        /// AlarmReset時に使用するビットポジション。
        /// </summary>
        public int ResetBitPosition { get; private set; }

        /// <summary>
        ///  AlarmDisplayの先頭時に使用するファンクションコード。
        /// </summary>
        public string InitializeFunctionCode { get; private set; }

        /// <summary>
        /// AlarmDisplayの先頭時に使用する値。
        /// </summary>
        public ushort InitializeValue { get; private set; }

        /// <summary>
        /// アラム数。
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// アラーム情報の数。
        /// </summary>
        public int DataCount { get; private set; }

        /// <summary>
        /// アラームステータス
        /// </summary>
        public List<string> StatusCode { get; private set; }

        /// <summary>
        /// アラーム表示数
        /// </summary>
        public int DisplayCount { get; private set; }

        /// <summary>
        /// アラーム発生履歴の数
        /// </summary>
        public int HistoryCount { get; private set; }

        /// <summary>
        /// アラーム発生履歴リスト
        /// </summary>
        public List<AlarmMonitorData> HistoryCode { get; private set; }

        /// <summary>
        /// アラーム発生履歴フォーマット数
        /// </summary>
        public int FormatCount { get; private set; }

        /// <summary>
        /// フォーマットを取得する
        /// </summary>
        public List<string> Format {
            get { return formatList; }
        }

        /// <summary>
        /// アラーム情報のインデクサ。
        /// </summary>
        /// <param name="alarmNo">アラーム番号。</param>
        /// <param name="dispNo">表示番号。</param>
        /// <returns>アラーム情報。</returns>
        public AlarmMonitorData this[int alarmNo, int dispNo] {
            get {
                // dispNo is a position in dispList, and the code stored there is used as the inner
                // index into alarm alarmNo. For example, if row 0 has Code0=5, then this[1,0]
                // returns dataList[1][5], so codes must be below DataCount or the list lookup
                // throws ArgumentOutOfRangeException.
                int index = dispList[dispNo];
                return dataList[alarmNo][index];
            }
        }

        /// <summary>
        /// アラームモニタのデータリスト。
        /// </summary>
        public List<List<AlarmMonitorData>> DataList {
            get { return dataList; }
        }

        #region IDisposable Support
        /// <summary>
        /// 破棄済みか。
        /// </summary>
        private bool gDisposed = false;

        /// <summary>
        /// ハンドル。
        /// </summary>
        private SafeHandle gHandle = new SafeFileHandle(IntPtr.Zero, true);
        #endregion
        //--------------------------------------
        // コンストラクタ
        //--------------------------------------

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="path">iniファイルのパス。</param>
        public AlarmMonitorDataCollection (string path) {
            // These three lists are created before the file check, so Format and DataList return
            // empty lists rather than null when the file is missing.
            dispList = new List<int>();
            dataList = new List<List<AlarmMonitorData>>();
            formatList = new List<string>();

            // Without a file, the lists stay empty and HistoryCode, StatusCode, itemList and
            // unitList stay null, so only the count properties are safe to read.
            if (!File.Exists(path)) {
                ResetFunctionCode = string.Empty;
                ResetBitPosition = 0;
                InitializeFunctionCode = string.Empty;
                InitializeValue = 0;
                Count = 0;
                DataCount = 0;
                DisplayCount = 0;
                return;
            }

            // Numeric values go through Convert, which throws FormatException on non-numeric text;
            // ToUInt16 also throws OverflowException outside 0..65535.
            cIni ini = new cIni(path);

            ResetFunctionCode = ini.GetIniString(SECTION_NAME, KEY_RESET);
            ResetBitPosition = Convert.ToInt32(ini.GetIniString(SECTION_NAME, KEY_RESET_BITPOS));
            InitializeFunctionCode = ini.GetIniString(SECTION_NAME, KEY_INIT);
            InitializeValue = Convert.ToUInt16(ini.GetIniString(SECTION_NAME, KEY_INIT_VAL));
            Count = Convert.ToInt32(ini.GetIniString(SECTION_NAME, KEY_COUNT));
            DataCount = Convert.ToInt32(ini.GetIniString(SECTION_NAME, KEY_DATA_COUNT));
            // Dispセクションの取得
            DisplayCount = Convert.ToInt32(ini.GetIniString(SECTION_DISP, KEY_ROW_NUM));
            itemList = new Dictionary<int, string>();
            unitList = new Dictionary<int, string>();
            // DisplayCount here is the row count written in the file; it is replaced after the
            // loop by the number of rows actually kept.
            for (int i = 0; i < DisplayCount; ++i) {
                string key = string.Format(KEY_DISP_POS, i);
                // The code is converted before the item is checked, so a non-numeric Code{i}
                // throws even on a row whose Item{i} is empty.
                int code = Convert.ToInt32(ini.GetIniString(SECTION_DISP, key));

                // Item名とUnitの取得
                string item = ini.GetIniString(SECTION_DISP, string.Format(KEY_ITEM, i));
                string unit = ini.GetIniString(SECTION_DISP, string.Format(KEY_UNIT, i));

                // データが存在した場合に展開
                if (item != string.Empty) {
                    // The three collections are filled together, so every code in dispList has a
                    // matching key in itemList and unitList. A code that repeats on two non-empty
                    // rows makes Dictionary.Add throw ArgumentException. For example, with three
                    // rows and Item1 empty, dispList holds Code0 and Code2, so display number 1
                    // maps to row 2.
                    dispList.Add(code);
                    itemList.Add(code, item);
                    unitList.Add(code, unit);
                }
            }

            // 展開された値だけが表示数として正しい
            DisplayCount = dispList.Count;

            // Historyを取得
            HistoryCount = Convert.ToInt32(ini.GetIniString(SECTION_HISTORY, KEY_HISTORYCNT));
            HistoryCode = new List<AlarmMonitorData>();
            // HistoryCount is not reduced for empty keys; there is always one entry per index in
            // HistoryCode.
            for(int i=0; i<HistoryCount; i++) {
                AlarmMonitorData data = new AlarmMonitorData();
                data.FunctionCode = ini.GetIniString(SECTION_HISTORY, string.Format(KEY_FUNC, i));
                data.FormatType   = ini.GetIniString(SECTION_HISTORY, string.Format(KEY_TYPE, i));
                HistoryCode.Add(data);
            }

            // Alarm
            StatusCode = new List<string>();
            // Builds a Count by DataCount grid in which StatusCode[i] and dataList[i] both come
            // from section Alarm{i}. For example, Count=2 and DataCount=3 give two status codes
            // and six entries, read from Func0..Func2 and Type0..Type2 of Alarm0 and Alarm1.
            for (int i = 0; i < Count; ++i) {
                string section = string.Format(SECTION_ALARM, i);
                StatusCode.Add(ini.GetIniString(section, KEY_STATUSFUNC));

                // The inner list is appended before it is filled, so dataList[i] refers to it;
                // this relies on dataList starting empty, as it does in the constructor.
                dataList.Add(new List<AlarmMonitorData>());
                for (int j = 0; j < DataCount; ++j) {
                    AlarmMonitorData data = new AlarmMonitorData();
                    data.FunctionCode = ini.GetIniString(section, string.Format(KEY_FUNC, j));
                    data.FormatType = ini.GetIniString(section, string.Format(KEY_TYPE, j));
                    dataList[i].Add(data);
                }
            }
            // Format
            FormatCount = Convert.ToInt32(ini.GetIniString(SECTION_FORMAT, KEY_FORMAT_CNT));
            // Codes are appended in index order, so Format[i] holds Code{i} of [AlarmFormat].
            for (int i = 0; i < FormatCount; i++) {
                string key = string.Format("Code{0}", i);
                string format = ini.GetIniString(SECTION_FORMAT, key);
                formatList.Add(format);
            }
        }

        /// <summary>
        /// 指定番目の表示用アイテム名を取得する。
        /// </summary>
        /// <param name="dispNo">表示差番号。</param>
        /// <returns>指定番目の表示用アイテム名。</returns>
        public string GetItemName(int dispNo) {
            // Uses the same display-number mapping as the indexer. When no file was loaded,
            // dispList is empty, so any call throws ArgumentOutOfRangeException before the null
            // itemList is reached.
            int no = dispList[dispNo];
            return itemList[no];
        }

        /// <summary>
        /// 指定番目の単位を取得する。
        /// </summary>
        /// <param name="dispNo">表示差番号。</param>
        /// <returns>指定番目の単位。</returns>
        public string GetUnit(int dispNo) {
            int no = dispList[dispNo];
            return unitList[no];
        }

        #region IDisposable Support

        /// <summary>
        /// After this call, Format, DataList, the indexer, GetItemName and GetUnit work with fields
        /// that have been set to null.
        /// </summary>
        public void Dispose () {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose (bool disposing) {
            // gDisposed turns a second call into a no-op, so the lists are not cleared twice.
            if (!gDisposed) {
                if (disposing) {
                    gHandle.Dispose();
                    dataList.Clear();
                    dataList = null;
                    // The null-conditional operator is needed because itemList is only created
                    // when the file exists, whereas dispList, dataList and formatList are always
                    // created in the constructor.
                    itemList?.Clear();
                    itemList = null;
                    dispList.Clear();
                    dispList = null;
                    formatList.Clear();
                    formatList = null;
                }

                gDisposed = true;
            }
        }
        #endregion

    }
}

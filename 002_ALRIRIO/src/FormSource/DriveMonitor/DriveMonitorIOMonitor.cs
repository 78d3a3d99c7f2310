/*
 * Loads drive-monitor display items from an INI file into in-memory lists that callers look up by
 * ID. IOMonitorDataCollection reads the IOMonitorListItem section once, in its constructor. It
 * sorts numbered keys into four per-kind lists (input, output, input analog, output analog) and
 * one combined dataList, then resets its counts to the number of entries it kept.
 * OperationMonitorDataCollection does the same for the OperationMonitorListItem section with a
 * single list. After construction, callers reach entries through the Get... ID lookups, the list
 * getters or the indexer. Dispose empties the lists and sets them to null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using ALRIRIO.Class;

namespace ALRIRIO.FormSource.DriveMonitor
{
    /// <summary>
    /// モニタ情報格納クラス
    /// </summary>
	public class IOMonitorData
	{
		/// <summary>
		/// [プロパティ]ファンクションコード
		/// </summary>
		public string FunctionCode { set; get; }

		/// <summary>
		/// [プロパティ]リファレンスのビット指定
		/// </summary>
		public int ReferenceBitPositon { set; get; }

        /// <summary>
        /// [プロパティ]補助機能モード、ノーマルのファンクションコード
        /// </summary>
        public string NomalFunctionCode { set; get; }

        /// <summary>
        /// [プロパティ]補助機能モード、ノーマルのリファレンスのビット指定
        /// </summary>
        public int NormalReferenceBitPosition { set; get; }

		/// <summary>
		/// [プロパティ]画面表示名
		/// </summary>
		public string DisplayName { set; get; }

		/// <summary>
		/// [プロパティ]ファンクション番号
		/// </summary>
		public string FunctionNo { set; get; }

		/// <summary>
		/// [プロパティ]IDデータ
		/// </summary>
		public int ID { set; get; }

        /// <summary>
        /// [プロパティ]変換値を表示するかどうか
        /// </summary>
        public string DisplayFunction { set; get; }

        /// <summary>
        /// [プロパティ]単位を表示するかどうか
        /// </summary>
        public string DisplayUnit { set; get; }

        /// <summary>
        /// [プロパティ]形式
        /// </summary>
        public string FormatType { set; get; }

        /// <summary>
        /// [プロパティ]単位(対応→Type0)
        /// </summary>
        public string DisplayUnit0 { set; get; }

        /// <summary>
        /// [プロパティ]単位(対応→Type1)
        /// </summary>
        public string DisplayUnit1 { set; get; }

        /// <summary>
        /// [プロパティ]ファンクションコード0(OperationMonitor用)
        /// </summary>
        public string FunctionCode0 { set; get; }

        /// <summary>
        /// [プロパティ]リファレンスのビット指定(OperationMonitor用)
        /// </summary>
        public int ReferenceBitPositon0 { set; get; }

        /// <summary>
        /// [プロパティ]形式(対応→Type0)
        /// </summary>
        public string FormatType0 { set; get; }

        /// <summary>
        /// [プロパティ]ファンクションコード1(OperationMonitor用)
        /// </summary>
        public string FunctionCode1 { set; get; }

        /// <summary>
        /// [プロパティ]リファレンスのビット指定(OperationMonitor用)
        /// </summary>
        public int ReferenceBitPositon1 { set; get; }

        /// <summary>
        /// [プロパティ]形式(対応→Type1)
        /// </summary>
        public string FormatType1 { set; get; }

		/// <summary>
		/// [コンストラクタ]
		/// </summary>
		public IOMonitorData()
		{
			// Only these four are given starting values. The other string properties start as null
			// and stay null unless the loader reads their key: a digital entry keeps null
			// FormatType and unit fields, and an input analog entry keeps a null
			// NomalFunctionCode. Int properties start at 0.
			FunctionCode = string.Empty;
			ReferenceBitPositon = 0;
			DisplayName = string.Empty;
			FunctionNo = string.Empty;
		}
	}

	/// <summary>
	/// モニタ情報コレクション
	/// </summary>
	public class IOMonitorDataCollection
	{
		#region [フィールド]
		// INIファイルへのアクセス用
		private const string SECTION_NAME = "IOMonitorListItem";
		/// <summary>
		/// The four count keys (XControls, YControls, AXControls, AYControls) set how many numbered
		/// entries of each kind the constructor tries to read.
		/// </summary>
		private const string KEY_CNT_X = "XControls";
		private const string KEY_CNT_Y = "YControls";
        private const string KEY_NORMAL_FUNC_X = "NFuncX{0}";
        private const string KEY_NORMAL_FUNC_Y = "NFuncY{0}";
        private const string KEY_NORMAL_BIT_X = "NBitX{0}";
        private const string KEY_NORMAL_BIT_Y = "NBitY{0}";
		private const string KEY_LINK_FUNK = "LinkFunc";
		/// <summary>
		/// Each {0} key is filled with the entry's zero-based index within its own kind, not the
		/// loop index over all kinds. For example, the second output entry reads FuncY1 on loop
		/// pass i = InputCount + 1.
		/// </summary>
		private const string KEY_FUNC_X = "FuncX{0}";
		private const string KEY_FUNC_Y = "FuncY{0}";
		private const string KEY_BIT_X = "BitX{0}";
		private const string KEY_NAME_X = "NameX{0}";
		private const string KEY_FUNC_NO_X = "FuncNoX{0}";
		private const string KEY_BIT_Y = "BitY{0}";
		private const string KEY_NAME_Y = "NameY{0}";
		private const string KEY_FUNC_NO_Y = "FuncNoY{0}";
		/// <summary>
		/// The ...ValName keys are not read by the constructor. They are handed out as format
		/// strings containing {0} through the static XValueName, YValueName, AXValueName and
		/// AYValueName properties.
		/// </summary>
		private const string VAL_NAME_X = "XValName{0}";
		private const string VAL_NAME_Y = "YValName{0}";
		private const string KEY_ID_X = "IDX{0}";
        private const string KEY_DISPLAY_X = "DisplayX{0}";
		private const string KEY_ID_Y = "IDY{0}";
        private const string KEY_DISPLAY_Y = "DisplayY{0}";
		private const string KEY_CNT_AX = "AXControls";
		private const string KEY_CNT_AY = "AYControls";
		private const string KEY_ID_AX = "IDAX{0}";
        private const string KEY_NAME_AX = "NameAX{0}";
        private const string KEY_DISPLAY_AX = "DisplayAX{0}";
        private const string KEY_UNIT_AX = "UnitAX{0}";
		private const string KEY_FUNC_AX = "FuncAX{0}";
		private const string KEY_FORMAT_AX = "FormatAX{0}";
        private const string KEY_BIT_AX = "BitAX{0}";
		private const string KEY_ID_AY = "IDAY{0}";
		private const string KEY_NAME_AY = "NameAY{0}";
		private const string KEY_DISPLAY_AY = "DisplayAY{0}";
		private const string KEY_NORMAL_FUNC_AY = "NFuncAY{0}";
		private const string KEY_UNIT_AY = "UnitAY{0}";
        /// <summary>
        /// Output analog entries carry two variants each of unit, function code, bit and format,
        /// with keys suffixed 0 and 1.
        /// </summary>
        private const string KEY_UNIT0_AY = "Unit0AY{0}";
		private const string KEY_UNIT1_AY = "Unit1AY{0}";
		private const string KEY_FUNC_AY = "FuncAY{0}";
        private const string KEY_FUNC0_AY = "Func0AY{0}";
		private const string KEY_FUNC1_AY = "Func1AY{0}";
		private const string KEY_FORMAT_AY = "FormatAY{0}";
        private const string KEY_FORMAT0_AY = "Format0AY{0}";
		private const string KEY_FORMAT1_AY = "Format1AY{0}";
		private const string KEY_BIT_AY = "BitAY{0}";
        private const string KEY_BIT0_AY = "Bit0AY{0}";
		private const string KEY_BIT1_AY = "Bit1AY{0}";
		private const string VAL_NAME_AX = "AXValName{0}";
		private const string VAL_NAME_AY = "AYValName{0}";

		// 表示データリスト
		private List<IOMonitorData> dataList;
        /// <summary>
        /// These public lists hold the kept entries of each kind in file order. The Get...List
        /// methods return these same references, so changes made through any of them are seen by
        /// the ID lookups.
        /// </summary>
        public List<IOMonitorData> allInputDataList;
        public List<IOMonitorData> allOutputDataList;
        public List<IOMonitorData> allInputAnalogDataList;
        public List<IOMonitorData> allOutputAnalogDataList;
		/// <summary>
		/// Set by Dispose(bool) so that a second Dispose call does nothing.
		/// </summary>
		private bool gDisposed = false;
        #endregion

		#region [プロパティ]
        /// <summary>
        /// [プロパティ]INIファイルのセクション名
        /// </summary>
        public static string SectionName 
        {
            get { return SECTION_NAME; }
        }

		/// <summary>
		/// [プロパティ]
		/// X部のリスト内の値名
		/// </summary>
		public static string XValueName
		{
			get { return VAL_NAME_X; }
		}
        /// <summary>
        /// [プロパティ]
        /// Y部のリスト内の値名
        /// </summary>
        public static string YValueName
        {
            get { return VAL_NAME_Y; }
        }
		/// <summary>
		/// [プロパティ]
		/// 入力アナログ部のリスト内の値名
		/// </summary>
		public static string AXValueName
		{
			get { return VAL_NAME_AX; }
		}

		/// <summary>
		/// [プロパティ]
		/// 出力アナログ部のリスト内の値名
		/// </summary>
		public static string AYValueName
		{
			get { return VAL_NAME_AY; }
		}

        /// <summary>
        /// [プロパティ]入力数(表示分)
        /// </summary>
        public int InputCount { set; get; }

        /// <summary>
        /// [プロパティ]出力数(表示分)
        /// </summary>
        public int OutputCount { set; get; }

        /// <summary>
        /// [プロパティ]入力アナログ数(表示分)
        /// </summary>
        public int InputAnalogCount { set; get; }

        /// <summary>
        /// [プロパティ]出力アナログ数(表示分)
        /// </summary>
        public int OutputAnalogCount { set; get; }

		/// <summary>
		/// [プロパティ]OFF時の色
		/// </summary>
		public Color Color00 { set; get; }
		/// <summary>
		/// [プロパティ]ON時の色
		/// </summary>
		public Color Color01 { set; get; }
		/// <summary>
		/// [プロパティ]OFF時の色
		/// </summary>
		public Color Color10 { set; get; }
		/// <summary>
		/// [プロパティ]ON時の色
		/// </summary>
		public Color Color11 { set; get; }

        /// <summary>
        /// [プロパティ]入力数
        /// </summary>
        public int InputCountAll { set; get; }

        /// <summary>
        /// [プロパティ]出力数
        /// </summary>
        public int OutputCountAll { set; get; }

        /// <summary>
        /// [プロパティ]入力アナログ数
        /// </summary>
        public int InputAnalogCountAll { set; get; }

        /// <summary>
        /// [プロパティ]出力アナログ数
        /// </summary>
        public int OutputAnalogCountAll { set; get; }

        /// <summary>
        /// [プロパティ]データ数
        /// </summary>
        public int Count { get { return InputCount + OutputCount + InputAnalogCount + OutputAnalogCount; } }

		/// <summary>
		/// [プロパティ]補助機能ノーマルIN問連ファンクションコード
		/// </summary>
		public string NormalInputFunctionCode { set; get; }
		/// <summary>
		/// [プロパティ]補助機能ノーマルOUT関連ファンクションコード
		/// </summary>
		public string NormalOutputFunctionCode { set; get; }

		/// <summary>
		/// [プロパティ]リンク機能コード
		/// </summary>
		public string LinkFunctionCode { set; get; }
		#endregion

		#region [インデクサ]
		/// <summary>
		/// [インデクサ]リストアクセス用
		/// </summary>
		public IOMonitorData this[int idx]
		{
			// Reads the combined dataList, in which the constructor puts entries ordered input,
			// output, input analog, output analog, each in file order.
			get { return dataList[idx]; }
			// Assigning through the indexer ignores idx and appends the value to dataList instead
			// of replacing an element.
			set { dataList.Add(value); }
		}
		#endregion

		/// <summary>
		/// Wraps a zero handle with ownsHandle true. SafeFileHandle treats zero as invalid, so
		/// disposing it in Dispose(bool) releases no operating-system handle.
		/// </summary>
		private SafeHandle gHandle = new SafeFileHandle(IntPtr.Zero, true);
		#region [コンストラクタ]
		/// <summary>
		/// [コンストラクタ]
		/// </summary>
		/// <param name="path">描画用iniファイルパス[string型]</param>
		public IOMonitorDataCollection(string path)
		{
			// With no file the four item lists and dataList stay null, so the Get... lookups and the
			// list getters throw on this instance; LinkFunctionCode and the colours
			// are left at their defaults.
			if (!File.Exists(path))
			{
				InputCount = 0;
				OutputCount = 0;
				InputAnalogCount = 0;
				OutputAnalogCount = 0;
                NormalInputFunctionCode = string.Empty;
                NormalOutputFunctionCode = string.Empty;
				return;
			}

			// Every value below comes from this reader's GetIniString, always from the single
			// IOMonitorListItem section.
			CINIread.cIni usedIni = new ALRIRIO.Class.CINIread.cIni(path);

			// セクションの部品数取得
			InputCount = Convert.ToInt32(usedIni.GetIniString(SECTION_NAME, KEY_CNT_X));
			// Convert.ToInt32 gives 0 for a null string but throws FormatException for empty or
			// non-numeric text, which aborts construction.
			OutputCount = Convert.ToInt32(usedIni.GetIniString(SECTION_NAME, KEY_CNT_Y));
			InputAnalogCount = Convert.ToInt32(usedIni.GetIniString(SECTION_NAME, KEY_CNT_AX));
			OutputAnalogCount = Convert.ToInt32(usedIni.GetIniString(SECTION_NAME, KEY_CNT_AY));
            // The ...All counts start equal to the raw file counts and are overwritten after the
            // loop with the kept counts.
            InputCountAll = InputCount;
            OutputCountAll = OutputCount;
            InputAnalogCountAll = InputAnalogCount;
            OutputAnalogCountAll = OutputAnalogCount;

            // The lists must exist before the loop, because each kept entry is appended to one of
            // them as it is read.
            allInputDataList = new List<IOMonitorData>();
            allInputAnalogDataList = new List<IOMonitorData>();
            allOutputDataList = new List<IOMonitorData>();
            allOutputAnalogDataList = new List<IOMonitorData>();

            // 背景色の表示色を取得
            Color00 = ReadColorString(usedIni.GetIniString(SECTION_NAME, "Color00"), true);
            // The second argument picks the fallback when the text is not three comma-separated
            // integers in 0–255: true (Color00, Color10) gives red and false (Color01, Color11)
            // gives green.
            Color01 = ReadColorString(usedIni.GetIniString(SECTION_NAME, "Color01"), false);
            Color10 = ReadColorString(usedIni.GetIniString(SECTION_NAME, "Color10"), true);
            Color11 = ReadColorString(usedIni.GetIniString(SECTION_NAME, "Color11"), false);

            // 補助機能modeのリンク機能を取得
            LinkFunctionCode = usedIni.GetIniString(SECTION_NAME, KEY_LINK_FUNK);

            // リストを作成
            dataList = new List<IOMonitorData>();
            string stringTemp;
            // Count sums the four raw counts, which do not change during the loop, so i walks one
            // range per kind in the order input, output, input analog, output analog. Example:
            // XControls=3, YControls=2, AXControls=1, AYControls=1 gives Count 7. Then i=4 is the
            // second output (FuncY1), i=5 reads the AX0 keys and i=6 the AY0 keys.
            for (int i = 0; i < Count; i++)
			{
				// A fresh entry on each pass. When its name key is empty, the continue drops it,
				// so it reaches neither its per-kind list nor dataList.
				IOMonitorData file = new IOMonitorData();
				// X
				if (i < InputCount)
				{
					// ファンクションコード
					stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_FUNC_X, i.ToString()));
					file.FunctionCode = stringTemp;

					// リファレンスのビット指定
					stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_BIT_X, i.ToString()));
					if (!string.IsNullOrEmpty(stringTemp))
					{
						// Convert.ToByte limits bit positions to 0–255 and throws
						// OverflowException or FormatException otherwise, ending construction. An
						// empty value leaves the position at 0.
						file.ReferenceBitPositon = Convert.ToByte(stringTemp);
					}
                    // ファンクションコード(NormalMode)
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_NORMAL_FUNC_X, i.ToString()));
                    file.NomalFunctionCode = stringTemp;
					// リファレンスのビット指定
					stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_NORMAL_BIT_X, i.ToString()));
					if (!string.IsNullOrEmpty(stringTemp))
					{
                        file.NormalReferenceBitPosition = Convert.ToByte(stringTemp);
					}

					// 名称
					stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_NAME_X, i.ToString()));
					// Only an exactly empty name skips the entry, and the function and bit values
					// already read for it are discarded. Later entries keep their own file
					// indexes; nothing is renumbered.
					if (stringTemp == string.Empty)
					{
						continue;
					}
					file.DisplayName = stringTemp;
					// ファンクション番号
					stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_FUNC_NO_X, i.ToString()));
					file.FunctionNo = stringTemp;

					// ID
					stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_ID_X, i.ToString()));
					if (!string.IsNullOrEmpty(stringTemp))
					{
						// int.Parse throws on non-numeric text. An entry with no ID keeps ID 0,
						// which GetInputData(0) can then match.
						file.ID = int.Parse(stringTemp);
					}

					// 変換する/しないの設定
					stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_DISPLAY_X, i.ToString()));
					file.DisplayFunction = stringTemp;

                    // Input entries go to allInputDataList here and to dataList at the bottom of
                    // the loop.
                    this.allInputDataList.Add(file);
				}
                else if(i < (InputCount + OutputCount))
				{
                    // ファンクションコード
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_FUNC_Y, (i - InputCount).ToString()));
                    // Output keys use i - InputCount, so the first output entry reads index 0 of
                    // the Y keys.
                    file.FunctionCode = stringTemp;

                    // リファレンスのビット指定
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_BIT_Y, (i - InputCount).ToString()));
                    if (!string.IsNullOrEmpty(stringTemp))
                    {
                        file.ReferenceBitPositon = Convert.ToByte(stringTemp);
                    }
                    // ファンクションコード(NormalMode)
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_NORMAL_FUNC_Y, (i - InputCount).ToString()));
                    file.NomalFunctionCode = stringTemp;
                    // リファレンスのビット指定
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_NORMAL_BIT_Y, (i - InputCount).ToString()));
                    if (!string.IsNullOrEmpty(stringTemp))
                    {
                        file.NormalReferenceBitPosition = Convert.ToByte(stringTemp);
                    }

					// 名称
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_NAME_Y, (i - InputCount).ToString()));
					if (stringTemp == string.Empty)
					{
						continue;
					}
					file.DisplayName = stringTemp;
					// ファンクション番号
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_FUNC_NO_Y, (i - InputCount).ToString()));
					file.FunctionNo = stringTemp;

					// ID
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_ID_Y, (i - InputCount).ToString()));
					if (!string.IsNullOrEmpty(stringTemp))
					{
						file.ID = int.Parse(stringTemp);
					}

                    // 変換する/しないの設定
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_DISPLAY_Y, (i - InputCount).ToString()));
                    file.DisplayFunction = stringTemp;

                    this.allOutputDataList.Add(file);
				}
                else if (i < InputCount + OutputCount + InputAnalogCount)
                {
                    // 入力アナログ
                    int count = i - InputCount - OutputCount;

					// ID
					stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_ID_AX, count.ToString()));
					// Input analog entries read the ID before the name and get no normal-mode
					// function code or bit.
					if (!string.IsNullOrEmpty(stringTemp))
					{
						file.ID = int.Parse(stringTemp);
					}

					// 名称
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_NAME_AX, count.ToString()));
					if (stringTemp == string.Empty)
					{
						continue;
					}
					file.DisplayName = stringTemp;

                    // 変換する/しないの設定
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_DISPLAY_AX, count.ToString()));
                    file.DisplayFunction = stringTemp;

                    // 単位
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_UNIT_AX, count.ToString()));
                    // The unit string is stored as read; nothing here checks it against
                    // DisplayFunction.
                    file.DisplayUnit = stringTemp;

					// アナログファンクションコード
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_FUNC_AX, count.ToString()));
					file.FunctionCode = stringTemp;

					// アナログの値の形式
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_FORMAT_AX, count.ToString()));
					file.FormatType = stringTemp;

					// ビット
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_BIT_AX, count.ToString()));
					if (!string.IsNullOrEmpty(stringTemp))
					{
						file.ReferenceBitPositon = Convert.ToByte(stringTemp);
					}

                    // Input analog entries go to allInputAnalogDataList here and to dataList
                    // below.
                    this.allInputAnalogDataList.Add(file);
                }
                else
                {
                    // 出力アナログ
                    int count = i - InputCount - OutputCount - InputAnalogCount;

					// ID
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_ID_AY, count.ToString()));
					// count is i minus the three earlier ranges. For example, with counts 3, 2, 1
					// and i = 6, count is 0 and this reads IDAY0.
					if (!string.IsNullOrEmpty(stringTemp))
					{
						file.ID = int.Parse(stringTemp);
					}

					// 名称
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_NAME_AY, count.ToString()));
					if (stringTemp == string.Empty)
					{
						continue;
					}
					file.DisplayName = stringTemp;

                    // 変換する/しないの設定
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_DISPLAY_AY, count.ToString()));
                    file.DisplayFunction = stringTemp;

                    // ファンクションコード(PrgMode)
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_NORMAL_FUNC_AY, count.ToString()));
					// NFuncAY fills NomalFunctionCode, the only normal-mode field an output analog
					// entry gets.
					file.NomalFunctionCode = stringTemp;

                    // 単位(PrgMode・0)
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_UNIT0_AY, count.ToString()));
                    file.DisplayUnit0 = stringTemp;
                    // The plain DisplayUnit, FunctionCode, ReferenceBitPositon and FormatType are
                    // seeded from the 0 variants, so code reading only the plain fields sees the 0
                    // setting. The 1 variants are kept only in their own fields.
                    file.DisplayUnit = stringTemp;

                    // 単位(OpeMode・1)
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_UNIT1_AY, count.ToString()));
                    file.DisplayUnit1 = stringTemp;

                    // ファンクションコード(PrgMode・0)
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_FUNC0_AY, count.ToString()));
                    file.FunctionCode0 = stringTemp;
                    file.FunctionCode = stringTemp;

                    // ファンクションコード(OpeMode・1)
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_FUNC1_AY, count.ToString()));
                    file.FunctionCode1 = stringTemp;

                    // ビット(PrgMode・0)
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_BIT0_AY, count.ToString()));
                    if (!string.IsNullOrEmpty(stringTemp))
                    {
                        file.ReferenceBitPositon0 = Convert.ToByte(stringTemp);
                        // If Bit0AY is empty, both ReferenceBitPositon0 and ReferenceBitPositon
                        // stay 0.
                        file.ReferenceBitPositon = Convert.ToByte(stringTemp);
                    }

                    // ビット(OpeMode・1)
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_BIT1_AY, count.ToString()));
                    if (!string.IsNullOrEmpty(stringTemp))
                    {
                        file.ReferenceBitPositon1 = Convert.ToByte(stringTemp);
                    }

                    // アナログの値の形式(PrgMode・0)
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_FORMAT0_AY, count.ToString()));
                    file.FormatType0 = stringTemp;
                    file.FormatType = stringTemp;

                    // アナログの値の形式(OpeMode・1)
                    stringTemp = usedIni.GetIniString(SECTION_NAME, string.Format(KEY_FORMAT1_AY, count.ToString()));
                    file.FormatType1 = stringTemp;

					this.allOutputAnalogDataList.Add(file);
				}

                // Every kept entry of any kind is appended here, so dataList ends up ordered by
                // kind and then by file index.
                dataList.Add(file);
			}

            // The counts are reset only after the loop, because the loop bound and the per-kind
            // index offsets depend on the raw file counts. Afterwards each count equals its list's
            // size, and Count equals dataList's size. Example: XControls=3 with NameX1 empty
            // leaves InputCount and InputCountAll at 2.
            InputCount = this.allInputDataList.Count;
            InputCountAll = InputCount;
            OutputCount = this.allOutputDataList.Count;
            OutputCountAll = OutputCount;
            InputAnalogCount = this.allInputAnalogDataList.Count;
            InputAnalogCountAll = InputAnalogCount;
            OutputAnalogCount = this.allOutputAnalogDataList.Count;
            OutputAnalogCountAll = OutputAnalogCount;
		}
		#endregion

		#region [リストクラス初期化]
		/// <summary>
		/// [リストクラス初期化]
		/// リストクラスの初期化を行う
		/// </summary>
		public void RefreshDataList()
		{
			// Only dataList is replaced; the per-kind lists and the counts are unchanged. The ID
			// lookups keep working, while the indexer getter sees only entries appended afterwards
			// through the setter.
			dataList = new List<IOMonitorData>();
		}
		#endregion

        #region [IDから検索]
        /// <summary>
        /// [IDから検索]入力監視
        /// </summary>
        /// <param name="index">ID</param>
        /// <returns>データ</returns>
        public IOMonitorData GetInputData(int index)
        {
            // Linear scan bounded by InputCountAll, which the constructor sets to the list's size.
            // It returns the first entry in file order whose ID matches, or null when none does.
            // Because InputCountAll is publicly settable, it must not be set above the list size.
            for (int i = 0; i < InputCountAll; i++)
            {
                if (index == this.allInputDataList[i].ID)
                {
                    return this.allInputDataList[i];
                }
            }

            return null;
        }

        /// <summary>
        /// [IDから検索]出力監視
        /// </summary>
        /// <param name="index">ID</param>
        /// <returns>データ</returns>
        public IOMonitorData GetOutputData(int index)
        {
            // Same first-match scan as GetInputData, over the output list and bounded by
            // OutputCountAll.
            for (int i = 0; i < OutputCountAll; i++)
            {
                if (index == this.allOutputDataList[i].ID)
                {
                    return this.allOutputDataList[i];
                }
            }

            return null;
        }

        /// <summary>
        /// [IDから検索]入力アナログ監視
        /// </summary>
        /// <param name="index">ID</param>
        /// <returns>データ</returns>
        public IOMonitorData GetInputAnalogData(int index)
        {
            // Same first-match scan, over the input analog list and bounded by
            // InputAnalogCountAll.
            for (int i = 0; i < InputAnalogCountAll; i++)
            {
                if (index == this.allInputAnalogDataList[i].ID)
                {
                    return this.allInputAnalogDataList[i];
                }
            }

            return null;
        }

        /// <summary>
        /// [IDから検索]出力アナログ監視
        /// </summary>
        /// <param name="index">ID</param>
        /// <returns>データ</returns>
        public IOMonitorData GetOutputAnalogData(int index)
        {
            // Same first-match scan, over the output analog list and bounded by
            // OutputAnalogCountAll.
            for (int i = 0; i < OutputAnalogCountAll; i++)
            {
                if (index == this.allOutputAnalogDataList[i].ID)
                {
                    return this.allOutputAnalogDataList[i];
                }
            }

            return null;
        }
        #endregion

        #region [一覧取得]
        /// <summary>
        /// [一覧取得]入力監視
        /// </summary>
        /// <returns>データ一覧</returns>
        public List<IOMonitorData> GetAllInputList()
        {
            // Returns the field itself, so it is null after Dispose.
            return this.allInputDataList;
        }

        /// <summary>
        /// [一覧取得]出力監視
        /// </summary>
        /// <returns>データ一覧</returns>
        public List<IOMonitorData> GetAllOutputList()
        {
            return this.allOutputDataList;
        }

        /// <summary>
        /// [一覧取得]入力アナログ監視
        /// </summary>
        /// <returns>データ一覧</returns>
        public List<IOMonitorData> GetAllInputAnalogList()
        {
            return this.allInputAnalogDataList;
        }

        /// <summary>
        /// [一覧取得]出力アナログ監視
        /// </summary>
        /// <returns>データ一覧</returns>
        public List<IOMonitorData> GetAllOutputAnalogList()
        {
            return this.allOutputAnalogDataList;
        }
        #endregion

		#region [色データ読み取り]
		/// <summary>
		/// [色データ読み取り]
		/// </summary>
		private Color ReadColorString(string str, bool openFlg)
		{
			Color colorTemp;

			try
			{
				// Every comma-separated part must parse as an integer, even past the third, though
				// only the first three are used as red, green and blue. Example: "255,128,0" gives
				// Color.FromArgb(255,128,0), while "255,128" throws on strs[2] and falls back. A
				// null str also throws here and falls back.
				string[] strs = str.Split(',');
				int[] values = new int[strs.Length];
				for (int i = 0; i < strs.Length; i++)
				{
					values[i] = int.Parse(strs[i]);
				}

				// Color.FromArgb throws ArgumentException for a component outside 0–255, which
				// also lands in the catch; a successful result is fully opaque.
				colorTemp = Color.FromArgb(int.Parse(strs[0]), int.Parse(strs[1]), int.Parse(strs[2]));
			}
			catch (Exception)
			{
				// ON・OFFで適正値に変更する
				if (openFlg)
				{
					colorTemp = Color.Red;
				}
				else
				{
					colorTemp = Color.Green;
				}
			}

			return colorTemp;
		}
		#endregion

		#region [リソース開放メソッド]
		/// <summary>
		/// [リソース開放メソッド]
		/// デストラクタだとタイミングが図れないので，自前でメソッドを主容易
		/// </summary>
		public void Dispose()
		{			
			// マネージ リソースを解放
			Dispose(true);

			// ファイナライザを呼び出す必要はありません
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// With disposing true it disposes the handle and empties and nulls all five lists. The
		/// gDisposed check makes a repeated call return without doing anything.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!this.gDisposed)
			{
				if (disposing)
				{
					// マネージ状態を破棄 (マネージ オブジェクト)
					this.gHandle.Dispose();
					// This class does not implement IDisposable, so Dispose is only called
					// explicitly. If the file was missing the lists are null and the Clear calls
					// are skipped.
					if (dataList != null) dataList.Clear();
					dataList = null;
					if (this.allInputDataList != null) this.allInputDataList.Clear();
					this.allInputDataList = null;
					if (this.allOutputDataList != null) this.allOutputDataList.Clear();
					this.allOutputDataList = null;
					if (this.allInputAnalogDataList != null) this.allInputAnalogDataList.Clear();
					this.allInputAnalogDataList = null;
					if (this.allOutputAnalogDataList != null) this.allOutputAnalogDataList.Clear();
					this.allOutputAnalogDataList = null;
				}

				this.gDisposed = true;
			}
		}
		#endregion
	}

	/// <summary>
	/// 運転状態監視情報格納クラス
	/// </summary>
	public class OperationMonitorData
	{
		/// <summary>
		/// [プロパティ]ID
		/// </summary>
		public string ID { set; get; }

		/// <summary>
		/// [プロパティ]ファンクション番号
		/// </summary>
		public string Function { set; get; }

		/// <summary>
		/// [プロパティ]画面表示名
		/// </summary>
		public string DisplayName { set; get; }

		/// <summary>
		/// [プロパティ]切り替えの必要の有無
		/// </summary>
		public byte Mode { set; get; }

        /// <summary>
        /// [プロパティ]形式
        /// </summary>
        public string FormatType { set; get; }

		/// <summary>
		/// [コンストラクタ]
		/// </summary>
		public OperationMonitorData()
		{
            // ID is kept as the raw string; GetData parses it each time it compares.
            this.ID = string.Empty;
            this.Function = string.Empty;
			this.DisplayName = string.Empty;
			this.Mode = 0;
            this.FormatType = string.Empty;
		}
	}

	/// <summary>
	/// 運転状態監視情報コレクション
	/// </summary>
	public class OperationMonitorDataCollection
	{
		#region [フィールド]
		// INIファイルへのアクセス用
        private const string SECTION_OPE_NAME = "OperationMonitorListItem";
        /// <summary>
        /// OperationRowCount gives how many numbered ID/Func/Item/Mode/DataType entries the
        /// constructor tries to read.
        /// </summary>
        private const string KEY_COUNT_OPE = "OperationRowCount";
        private const string KEY_ID = "ID{0}";
		private const string KEY_FUNC = "Func{0}";
		private const string KEY_ITEM = "Item{0}";
		private const string KEY_MODE = "Mode{0}";
        private const string KEY_TYPE = "DataType{0}";
		// 表示データリスト
		private List<OperationMonitorData> dataList;
		/// <summary>
		/// allDataList holds the kept entries in file order. dataList is filled only through the
		/// indexer setter.
		/// </summary>
		private List<OperationMonitorData> allDataList;
		private bool gDisposed = false;
		#endregion

		#region [プロパティ]
		/// <summary>
		/// [プロパティ]
		/// 表示分の項目数を取得
		/// </summary>
        public int OperationItemCount { set; get; }
        /// <summary>
        /// Set by the constructor to the number of kept entries. When the file exists, the
        /// constructor does not set OperationItemCount, so it stays 0 until a caller sets it.
        /// </summary>
        public int OperationItemAllCount { private set; get; }
		#endregion

		#region [インデクサ]
		/// <summary>
		/// [インデクサ]リストアクセス用
		/// </summary>
		public OperationMonitorData this[int idx]
		{
			// The getter reads dataList, which the constructor leaves empty, so it throws until
			// entries are appended through the setter.
			get { return dataList[idx]; }
			// The setter ignores idx and appends the value.
			set { dataList.Add(value); }
		}
		#endregion

		private SafeHandle gHandle = new SafeFileHandle(IntPtr.Zero, true);
		#region [コンストラクタ]
		/// <summary>
		/// [コンストラクタ]
		/// </summary>
		/// <param name="path">描画用iniファイルパス[string型]</param>
		public OperationMonitorDataCollection(string path)
		{
            // Both lists exist before the file check, so a missing file yields empty lists,
            // GetData returns null and Dispose can clear them.
            dataList = new List<OperationMonitorData>();
            allDataList = new List<OperationMonitorData>();

			if (!File.Exists(path))
			{
                // With the count at 0, GetData's scan runs zero times.
                OperationItemAllCount = 0;
                OperationItemCount = 0;
				return;
			}

			CINIread.cIni usedIni = new ALRIRIO.Class.CINIread.cIni(path);

			// セクションの部品数取得
            OperationItemAllCount = Convert.ToInt32(usedIni.GetIniString(SECTION_OPE_NAME, KEY_COUNT_OPE));

			// リストを作成
            for (int i = 0; i < this.OperationItemAllCount; i++)
			{
				// The loop bound is the raw file count, which is replaced by the kept count only
				// after the loop.
				OperationMonitorData file = new OperationMonitorData();
				// ID
				string stringTemp = usedIni.GetIniString(SECTION_OPE_NAME, string.Format(KEY_ID, i.ToString()));
				file.ID = stringTemp;

				// ファンクションコード
				stringTemp = usedIni.GetIniString(SECTION_OPE_NAME, string.Format(KEY_FUNC, i.ToString()));
				file.Function = stringTemp;

				// 名称
				stringTemp = usedIni.GetIniString(SECTION_OPE_NAME, string.Format(KEY_ITEM, i.ToString()));
				// An empty Item value drops the entry, along with the ID and Func already read for
				// it.
				if (stringTemp == string.Empty)
				{
					continue;
				}
				file.DisplayName = stringTemp;

                // 形式
                stringTemp = usedIni.GetIniString(SECTION_OPE_NAME, string.Format(KEY_MODE, i.ToString()));
				if (!string.IsNullOrEmpty(stringTemp))
				{
					// Convert.ToByte throws for values outside 0–255; an empty Mode leaves 0.
					file.Mode = Convert.ToByte(stringTemp);
				}

                // 形式
                stringTemp = usedIni.GetIniString(SECTION_OPE_NAME, string.Format(KEY_TYPE, i.ToString()));
                file.FormatType = stringTemp;

				allDataList.Add(file);
			}

            // Example: OperationRowCount=4 with Item2 empty leaves three entries and
            // OperationItemAllCount 3. The key indexes are not renumbered.
            this.OperationItemAllCount = allDataList.Count;
		}
		#endregion

		#region [リストクラス初期化]
		/// <summary>
		/// [リストクラス初期化]
		/// リストクラスの初期化を行う
		/// </summary>
		public void RefreshDataList()
		{
            dataList = new List<OperationMonitorData>();
		}
		#endregion

		#region [IDから検索]
		/// <summary>
		/// [IDから検索]
		/// </summary>
        public OperationMonitorData GetData(int index)
		{
            // Each stored ID string is parsed with int.Parse during the scan, so an empty or
            // non-numeric ID throws once the scan reaches it. The scan stops at the first match.
            // With IDs "3" and "7", GetData(7) parses both and returns the second, while
            // GetData(3) never parses "7".
            for (int i = 0; i < this.OperationItemAllCount; i++)
			{
                if (index == int.Parse(this.allDataList[i].ID))
				{
					return allDataList[i];
				}
			}

			return null;
		}
		#endregion

		#region [一覧取得]
		/// <summary>
		/// [一覧取得]
		/// </summary>
		public List<OperationMonitorData> GetAllList()
		{
			// Returns the field itself, so it is null after Dispose.
			return this.allDataList;
		}
		#endregion

		#region [リソース開放メソッド]
		/// <summary>
		/// [リソース開放メソッド]
		/// デストラクタだとタイミングが図れないので，自前でメソッドを主容易
		/// </summary>
		public void Dispose()
		{
			// マネージ リソースを解放
			Dispose(true);

			// ファイナライザを呼び出す必要はありません
			GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing)
		{
			if (!this.gDisposed)
			{
				if (disposing)
				{
					// マネージ状態を破棄 (マネージ オブジェクト)
					this.gHandle.Dispose();
					// The lists are never null before the first Dispose, so no null check is
					// needed here. gDisposed keeps a second call from reaching this code.
					dataList.Clear();
					dataList = null;
					this.allDataList.Clear();
					this.allDataList = null;
				}

				this.gDisposed = true;
			}
		}
		#endregion
	}
}

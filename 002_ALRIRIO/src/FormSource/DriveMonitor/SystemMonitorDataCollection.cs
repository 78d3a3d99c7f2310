/*
 * Reads system and maintenance monitor rows, a set of display-switch lists and a serial-display
 * setting from an INI file, all in the constructor. System rows come first in the single list
 * reached through the indexer, followed by maintenance rows. Rows with an empty name are dropped
 * and the two counts are then reset to the rows kept, so index SystemItemCount is the first
 * maintenance row. The class implements IDisposable, so a using block can clear the list when
 * done.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32.SafeHandles;
using System.IO;
using System.Runtime.InteropServices;

namespace ALRIRIO.FormSource.DriveMonitor
{
    /// <summary>
    /// システム監視情報格納クラス
    /// </summary>
    public class SystemMonitorData
    {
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
        public SystemMonitorData()
        {
            this.Function = string.Empty;
            this.DisplayName = string.Empty;
            this.Mode = 0;
            this.FormatType = string.Empty;
        }
    }

    /// <summary>
    /// システム監視情報コレクション
    /// </summary>
    public class SystemMonitorDataCollection : IDisposable
    {
        #region [フィールド]
        // INIファイルへのアクセス用
        private const string SECTION_SYS_NAME = "SystemMonitor";
        /// <summary>
        /// The row counts live in two sections. The Func/Item/Mode/DataType keys share names across
        /// both and are told apart by section.
        /// </summary>
        private const string KEY_COUNT_SYS = "SystemRowCount";
        private const string SECTION_MNT_NAME = "MaintenanceMonitor";
        private const string KEY_COUNT_MNT = "MaintenanceRowCount";
        private const string KEY_FUNC = "Func{0}";
        private const string KEY_ITEM = "Item{0}";
        private const string KEY_MODE = "Mode{0}";
        private const string KEY_CHEK = "Check{0}";
        private const string KEY_TYPE = "DataType{0}";
        /// <summary>
        /// DispListCnt gives the number of switch lists and DispList{0}Cnt each list's length.
        /// DispList{0}_{1} takes the list index then the item index. For example, DispListCnt=2 and
        /// DispList0Cnt=3 read DispList0_0 through DispList0_2 before the DispList1 keys.
        /// </summary>
        private const string KEY_LIST_ALLCNT = "DispListCnt";
        private const string KEY_LIST_CNT = "DispList{0}Cnt";
        private const string KEY_LIST_ITEM = "DispList{0}_{1}";
        private const string KEY_SERIAL = "Serial";
        private const string KEY_SERIAL_ITEM = "SerialDisplay";

        // 表示データリスト
        private List<SystemMonitorData> dataList;
        private bool gDisposed;
        #endregion

        #region [プロパティ]
        /// <summary>
        /// [プロパティ]
        /// 表示分の項目数を取得
        /// </summary>
        public int SystemItemCount { private set; get; }
        /// <summary>
        /// Both counts hold the raw file values during the loop and the kept counts afterwards.
        /// </summary>
        public int MaintenanceItemCount { private set; get; }

        /// <summary>
        /// After construction, Count equals the number of rows in dataList.
        /// </summary>
        public int Count { get { return this.SystemItemCount + this.MaintenanceItemCount; } }

        /// <summary>
        /// [プロパティ]補助機能出力情報 表示切替リスト
        /// </summary>
        public List<List<string>> DispList { private set; get; }

        // serial
        public bool IsSerialDisplay { private set; get; }
        public string SerialDisplay { private set; get; }
        #endregion

        #region [インデクサ]
        /// <summary>
        /// [インデクサ]リストアクセス用
        /// </summary>
        public SystemMonitorData this[int idx]
        {
            // Read-only indexer; rows can only come from the constructor.
            get { return dataList[idx]; }
        }
        #endregion

        #region [SafeHandle]
        /// <summary>
        /// Zero handle, which SafeFileHandle treats as invalid, so disposing it releases nothing.
        /// </summary>
        private SafeHandle gHandle = new SafeFileHandle(IntPtr.Zero, true);
        #endregion

        #region [コンストラクタ]
        /// <summary>
        /// [コンストラクタ]
        /// </summary>
        /// <param name="path">描画用iniファイルパス[string型]</param>
        public SystemMonitorDataCollection(string path)
        {
            // Created before the file check, so the indexer and Dispose work on an empty list when
            // the file is missing. In that case DispList and SerialDisplay are left null and
            // IsSerialDisplay false.
            dataList = new List<SystemMonitorData>();

            if (!File.Exists(path))
            {
                this.SystemItemCount = 0;
                this.MaintenanceItemCount = 0;
                return;
            }

            var usedIni = new ALRIRIO.Class.CINIread.cIni(path);

            // セクションの部品数取得
            this.SystemItemCount = Convert.ToInt32(usedIni.GetIniString(SECTION_SYS_NAME, KEY_COUNT_SYS));
            // Convert.ToInt32 yields 0 for null and throws on empty or non-numeric text.
            this.MaintenanceItemCount = Convert.ToInt32(usedIni.GetIniString(SECTION_MNT_NAME, KEY_COUNT_MNT));

            // リストを作成
            var itemCountSys = 0;
            var itemCountMnt = 0;
            // Count stays fixed during the loop because the two counts are reassigned only after
            // it. Maintenance keys use i - SystemItemCount; for example, with 5 system rows, i = 6
            // reads Func1 in MaintenanceMonitor.
            for (int i = 0; i < this.Count; i++)
            {
                var file = new SystemMonitorData();

                string stringTemp;
                // システムモニタ
                if (i < this.SystemItemCount)
                {
                    // ファンクションコード
                    stringTemp = usedIni.GetIniString(SECTION_SYS_NAME, string.Format(KEY_FUNC, i.ToString()));
                    file.Function = stringTemp;

                    // 名称
                    stringTemp = usedIni.GetIniString(SECTION_SYS_NAME, string.Format(KEY_ITEM, i.ToString()));
                    // Only an exactly empty name skips the row, dropping the function code already
                    // read; itemCountSys is not incremented for it.
                    if (stringTemp == string.Empty)
                    {
                        continue;
                    }
                    file.DisplayName = stringTemp;

                    // 形式
                    stringTemp = usedIni.GetIniString(SECTION_SYS_NAME, string.Format(KEY_MODE, i.ToString()));
                    if (!string.IsNullOrEmpty(stringTemp))
                    {
                        // Convert.ToByte throws for values outside 0–255; an empty Mode leaves 0.
                        file.Mode = Convert.ToByte(stringTemp);
                    }

                    // 形式
                    stringTemp = usedIni.GetIniString(SECTION_SYS_NAME, string.Format(KEY_TYPE, i.ToString()));
                    file.FormatType = stringTemp;

                    itemCountSys++;
                }
                // メンテナンスモニタ
                else
                {
                    // ファンクションコード
                    stringTemp = usedIni.GetIniString(SECTION_MNT_NAME, string.Format(KEY_FUNC, (i - SystemItemCount).ToString()));
                    file.Function = stringTemp;

                    // 名称
                    stringTemp = usedIni.GetIniString(SECTION_MNT_NAME, string.Format(KEY_ITEM, (i - SystemItemCount).ToString()));
                    if (stringTemp == string.Empty)
                    {
                        continue;
                    }
                    file.DisplayName = stringTemp;

                    // 形式
                    stringTemp = usedIni.GetIniString(SECTION_MNT_NAME, string.Format(KEY_MODE, (i - SystemItemCount).ToString()));
                    if (!string.IsNullOrEmpty(stringTemp))
                    {
                        file.Mode = Convert.ToByte(stringTemp);
                    }

                    // 形式
                    stringTemp = usedIni.GetIniString(SECTION_MNT_NAME, string.Format(KEY_TYPE, (i - SystemItemCount).ToString()));
                    file.FormatType = stringTemp;

                    itemCountMnt++;
                }
                this.dataList.Add(file);
            }
            // Example: SystemRowCount=5 with Item2 empty gives SystemItemCount 4, and the first
            // kept maintenance row sits at index 4.
            this.SystemItemCount = itemCountSys;
            this.MaintenanceItemCount = itemCountMnt;

			this.DispList = new List<List<string>>();
			{
				// Each group adds one list even when its count is 0, so DispList holds DispListCnt
				// entries in key order.
				var allCnt = Convert.ToInt32(usedIni.GetIniString(SECTION_SYS_NAME, KEY_LIST_ALLCNT));
				for (int j = 0; j < allCnt; j++)
				{
					var ListCnt = Convert.ToInt32(usedIni.GetIniString(SECTION_SYS_NAME, string.Format(KEY_LIST_CNT, j)));
					var dispList = new List<string>();
					for (int i = 0; i < ListCnt; i++)
					{
						var str = usedIni.GetIniString(SECTION_SYS_NAME, string.Format(KEY_LIST_ITEM, j, i));
						dispList.Add(str);
					}
					DispList.Add(dispList);
				}
			}

            //serial
            if (usedIni.GetIniString(SECTION_SYS_NAME, KEY_SERIAL) == "ON")
            {
                // Only the exact, case-sensitive text "ON" turns the serial display on; any other
                // value leaves SerialDisplay empty.
                this.IsSerialDisplay = true;
                this.SerialDisplay = usedIni.GetIniString(SECTION_SYS_NAME, KEY_SERIAL_ITEM);
            }
            else
            {
                this.IsSerialDisplay = false;
                this.SerialDisplay = "";
            }
        }
        #endregion
        #region [リソース開放メソッド]
        /// <summary>
        /// [リソース開放メソッド]
        /// デストラクタだとタイミングが図れないので，自前でメソッドを主容易
        /// usingステートメント使用時は最後に呼び出される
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
                    // dataList is never null before the first Dispose, and gDisposed makes a
                    // second call do nothing.
                    this.dataList.Clear();
                    this.dataList = null;
                }

                this.gDisposed = true;
            }
        }
        #endregion
    }
}

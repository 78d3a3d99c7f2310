/*
 * Moves the connected-device table and per-device connection state between the screen classes and
 * the native API. getData copies the native stConnectedSetData_View into a ConnectViewData and
 * setData writes one back. State is read by calling ReadyState first and then getState for each
 * position in the checked list. ConnectViewData itself is a plain holder of 32 line slots, the
 * used count and the current selection.
 */
using System.Text;

namespace ALRIRIO.FormSource.ConnectionForm
{
    /// <summary>
    /// 接続機器テーブル全体（画面表示用）
    /// </summary>
    public class ConnectViewData
    {
        /// <summary>テーブルの行（空き行は null）</summary>
        public ConnectViewDataLine[] dataLines = new ConnectViewDataLine[stConnectedSetData_View.MAX_COUNT];

        /// <summary>使用している件数</summary>
        public int nCount;

        /// <summary>チェック済みリストでの現在の対象</summary>
        public int nSelect;
    }

    /// <summary>
    /// 接続機器テーブルと接続状態を FLoader とやり取りする
    /// </summary>
    public class ConnectionApi
    {
        /// <summary>機種名の領域（NUL 終端を含む）</summary>
        private const int KISYU_BUFFER_SIZE = 10;

        /// <summary>
        /// チェック済みの各機器の接続状態を取り込む（getState の前に呼ぶ）
        /// </summary>
        public int ReadyState()
        {
            return API.Loader_Com_StateReady();
        }

        /// <summary>
        /// チェック済みリストの nNo 番目（0 から）の接続状態を返す
        /// </summary>
        /// <param name="nNo">チェック済みリストでの位置</param>
        /// <param name="sKisyu">接続していれば機種名、それ以外は空</param>
        /// <returns>0 不明、1 未接続、2 接続</returns>
        public unsafe int getState(int nNo, ref string sKisyu)
        {
            int nState = ConnectViewDataLine.STATE_UNKNOWN;
            byte* pszKisyu = stackalloc byte[KISYU_BUFFER_SIZE];
            // Zeroing the first byte makes the result an empty string if the call writes no name.
            pszKisyu[0] = 0;
            API.Loader_Com_StateGet(nNo, &nState, (char*)pszKisyu);

            int length = 0;
            // Stops at the first NUL or after all 10 bytes, so a name with no terminator is still
            // read without going past the buffer.
            while (length < KISYU_BUFFER_SIZE && pszKisyu[length] != 0)
            {
                length++;
            }
            // Decoded with the system ANSI code page (Encoding.Default), the same encoding
            // stConnectedSetData_View uses for names.
            sKisyu = new string((sbyte*)pszKisyu, 0, length, Encoding.Default);
            return nState;
        }

        /// <summary>
        /// 接続機器テーブルを読む（状態・機種は FLoader がその時点の値を入れる）
        /// </summary>
        public ConnectViewData getData()
        {
            ConnectViewData view = new ConnectViewData();
            stConnectedSetData_View table = new stConnectedSetData_View();
            // A non-zero result returns an empty view: count 0, selection 0 and all 32 lines null.
            if (API.Loader_Com_ConectSetGet(ref table) != 0)
            {
                return view;
            }

            view.nCount = table.nCount;
            view.nSelect = table.nSelect;
            for (int i = 0; i < stConnectedSetData_View.MAX_COUNT; i++)
            {
                stConnectedSetData data = table[i];
                if (data.nID != 0)
                {
                    view.dataLines[i] = new ConnectViewDataLine(i + 1, data);
                }
            }
            return view;
        }

        /// <summary>
        /// 接続機器テーブルを書く（局番 0 と null の行は詰められる）
        /// </summary>
        /// <returns>0 成功</returns>
        public int setData(ConnectViewData view)
        {
            stConnectedSetData_View table = new stConnectedSetData_View();
            // Each non-null line goes to the same slot; null slots keep a zeroed record with
            // station ID 0, which getData reads back as empty, and nCount and nSelect stay 0.
            for (int i = 0; i < stConnectedSetData_View.MAX_COUNT && i < view.dataLines.Length; i++)
            {
                if (view.dataLines[i] != null)
                {
                    table[i] = view.dataLines[i].ToData();
                }
            }
            // Returns the native result unchanged; ConnectionForm treats anything but 0 as
            // failure.
            return API.Loader_Com_ConectSetSet(ref table);
        }
    }
}

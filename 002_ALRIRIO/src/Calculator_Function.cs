/*
 * Holds a loader's communication settings in a fixed-layout struct that is passed by reference to
 * native API calls, and wraps those calls for getting and setting the communication type, the
 * settings and the connection-check flag. CommunicationAPI keeps one SPrdSupData_View in stTable
 * as a shared buffer. getSetting lets the API fill that buffer and copies it into a
 * CommunicationViewData. setSetting copies a CommunicationViewData into the buffer before handing
 * it to the API, so after either call stTable holds the last values exchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace ALRIRIO
{
    /// <summary>
    /// Pack = 1 places the fields back to back with no padding, so field order and field sizes
    /// alone fix the layout the native side receives; adding, removing or reordering fields changes
    /// what the API reads.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)] // 共通定義
    public struct SPrdSupData_View
    {
        /// <summary>
        /// 0xFF is 255, the fixed character count of both ByValTStr string buffers below.
        /// </summary>
        const int CONNECTION_BOARD_BUFFER_SIZE = 0x000000FF;   // 接続対象ボード情報割り当てサイズ[Byte]

        public int nConnectType;            // [0:流用元機種] USB/SX/ISA
        public int nSxBusNo;
        public int nPort;                    // [0:流用元機種] Pコム通信に使用するCOMポート
        public int nBoo;                    // [0:流用元機種] ポート番号 0:COM1 1:COM2 2:COM3 3:COM4 4:COMXX
        public int nDTR_RTS;                // [0:流用元機種] 送信制御  0:RTS  1:DTR
        public int nByteSize;               // [0:流用元機種] バイトサイズ
        public int nParity;                 // [0:流用元機種] パリティ
        public int nStopBits;               // [0:流用元機種] ストップビット
        public int nUSBConTarget;           // [0:流用元機種] 0=USP-99, 1=USB-03
        public int nPortKind;               // [0:流用元機種] 0=COMポート, 1=TCP/IP, 2=Bluetooth
        /// <summary>
        /// ByValTStr embeds the string inline as a fixed buffer of CONNECTION_BOARD_BUFFER_SIZE
        /// characters rather than as a pointer, which keeps the whole struct one contiguous block.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CONNECTION_BOARD_BUFFER_SIZE)]
        public string aszParameter;         //接続対象ボードパラメータ
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CONNECTION_BOARD_BUFFER_SIZE)]
        public string aszPortNo;            // [0:流用元機種] COM ポート番号
        public int nRetry;                  //　再送　リトライ回数
        public int nTime_Out;               // タイムアウト

        /// <summary>
        /// A default-constructed struct leaves both strings null; this sets them to empty strings
        /// and every int to zero.
        /// </summary>
        public void init()
        {
            nConnectType = 0;
            nSxBusNo = 0;
            nPort = 0;
            nBoo = 0;
            nDTR_RTS = 0;
            nByteSize = 0;
            nParity = 0;
            nStopBits = 0;
            nUSBConTarget = 0;
            nPortKind = 0;
            aszParameter = "";
            aszPortNo = "";
            nRetry = 0;
            nTime_Out = 0;
        }

        /// <summary>
        /// Assigning to this copies every field of data in one step, since the type is a struct.
        /// </summary>
        public SPrdSupData_View(SPrdSupData_View data)
        {
            this = data;
        }

        /// <summary>
        /// タッチパネル接続か(設定はFLoaderに保存済みなので、FLoaderに問い合わせる)
        /// </summary>
        public bool IsTPConnect()
        {
            return API.Is_TouchPanel_Connect_Check();
        }
    };

    public class CommunicationAPI
    {
        /// <summary>
        /// Shared buffer for every settings exchange with the API; getSetting and setSetting both
        /// overwrite it.
        /// </summary>
        public SPrdSupData_View stTable = new SPrdSupData_View();

        public CommunicationAPI()
        {
            // new SPrdSupData_View() leaves the strings null, so init gives them defined empty
            // values before any API call.
            stTable.init();
        }

        /// <summary>
        /// Copies all fourteen fields one by one from control into stTable; a field added to both
        /// types must also be added here, or setSetting sends whatever stTable last held for it.
        /// </summary>
        public void convertTableControlToView(CommunicationViewData control)
        {
            stTable.nConnectType = control.nConnectType;
            stTable.nSxBusNo = control.nSxBusNo;
            stTable.nPort = control.nPort;
            stTable.nBoo = control.nBoo;
            stTable.nDTR_RTS = control.nDTR_RTS;
            stTable.nByteSize = control.nByteSize;
            stTable.nParity = control.nParity;
            stTable.nStopBits = control.nStopBits;
            stTable.nUSBConTarget = control.nUSBConTarget;
            stTable.nPortKind = control.nPortKind;
            stTable.aszParameter = control.aszParameter;
            stTable.aszPortNo = control.aszPortNo;
            stTable.nRetry = control.nRetry;
            stTable.nTime_Out = control.nTime_Out;
            return;
        }

        public int getType()
        {
            int nCommType = 0;
            unsafe
            {
                // The API writes the type through a pointer to the local, which needs an unsafe
                // context; nCommType stays 0 if nothing is written.
                API.Loader_Com_TypeGet(&nCommType);
            }
            return nCommType;
        }

        public int setType(int type)
        {
            return API.Loader_Com_TypeSet(type);
        }

        public CommunicationViewData getSetting(int type)
        {
            // The API fills stTable by reference, and the returned view is built from that filled
            // buffer.
            API.Loader_Com_SettingGet(type, ref stTable);
            return new CommunicationViewData(stTable);
        }

        public void setSetting(int type, CommunicationViewData data)
        {
            // stTable must hold the new values before it is passed, so the copy comes first.
            convertTableControlToView(data);
            API.Loader_Com_SettingSet(type, ref stTable);
        }

        public bool getCheck()
        {
            bool bCheck = false;
            unsafe
            {
                API.Loader_Com_ConectCheckGet(&bCheck);
            }
            return bCheck;
        }

        public void setCheck(bool check)
        {
            // The previous flag is read before it is overwritten so the change can be detected.
            bool old_check = getCheck();
            API.Loader_Com_ConectCheckSet(check);

            // Warns only on a change from checked to unchecked; true to true, false to false and
            // false to true show nothing.
            if (true == old_check && false == check)
            {
                Common.dispWarning(Properties.Resources.WarnMsg_SelectNotConnectCheck);
            }
        }
    }
}

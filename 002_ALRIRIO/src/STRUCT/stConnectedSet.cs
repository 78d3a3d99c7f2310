using System;
using System.Runtime.InteropServices;

namespace ALRIRIO.STRUCT
{
    /// <summary>
    /// 接続設定
    /// </summary>
    struct stConnectedSet
    {
        /// <summary>
        /// チェック
        /// </summary>
        public Int32 bCheck;

        /// <summary>
        /// ソリューションデバイスID
        /// </summary>
        public Int32 nID;

        /// <summary>
        /// ドライブプロパティID
        /// </summary>
        public Int32 nDPID;

        /// <summary>
        /// データ収集ソリューションデバイス
        /// </summary>
        public byte bIntelliFlg;

        /// <summary>
        /// 状態
        /// </summary>
        public Int32 nState;

        /// <summary>
        /// ソリューションデバイス名称
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 65)]
        public sbyte[] szName;
    }
}

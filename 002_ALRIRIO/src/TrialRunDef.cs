namespace ALRIRIO
{
    /// <summary>
    /// 試運転関連の定義
    /// </summary>
    public static class TrialRunDef
    {
        /// <summary>
        /// モニタ状態のビット定義
        /// </summary>
        public static class ILM_MONITOR_STS
        {
            /// <summary>
            /// This is bit 3 of the monitor status word.
            /// </summary>
            public const ushort DRIVE_OPE_OK = 0x0008;

            /// <summary>
            /// This is bit 4 of the monitor status word.
            /// </summary>
            public const ushort FREQUENCY_INST_OK = 0x0010;

            /// <summary>
            /// 0x0003 is DRIVE_OPE (1) combined with FREQUENCY_INST (2).
            /// </summary>
            public const ushort DRIVE_FREQUENCY = 0x0003;

            /// <summary>
            /// 0x0008 &gt;&gt; 3 = 1. This is bit 3 moved down to bit 0.
            /// </summary>
            public const ushort DRIVE_OPE = (DRIVE_OPE_OK >> 3);

            /// <summary>
            /// 0x0010 &gt;&gt; 3 = 2. This is bit 4 moved down to bit 1.
            /// </summary>
            public const ushort FREQUENCY_INST = (FREQUENCY_INST_OK >> 3);
        }

        /// <summary>
        /// 取込みマスク値
        /// </summary>
        public enum MaskPattern
        {
            /// <summary>
            /// マスク値不使用
            /// </summary>
            NotUse = -1,

            /// <summary>
            /// 0：ON または 1：ON
            /// </summary>
            OnOrOff = 0,

            /// <summary>
            /// 1：ON 強制端子機能
            /// </summary>
            ForceOff = 1,
        }

        /// <summary>
        /// 制御モード
        /// </summary>
        public enum Control
        {
            /// <summary>
            /// 主制御
            /// </summary>
            MainControl = 0,

            /// <summary>
            /// 端末制御
            /// </summary>
            TerminalControl,
        }
    }
}

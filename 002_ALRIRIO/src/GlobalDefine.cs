namespace ALRIRIO
{
    /// <summary>
    /// 共通定義
    /// </summary>
    public static class GlobalDefine
    {
        /// <summary>
        /// ログの出力先(ログレベルとして渡す)
        /// </summary>
        public static class LogWriteMode
        {
            /// <summary>
            /// トレースに出力
            /// </summary>
            public const int ToTrace = 0;
        }
    }
}

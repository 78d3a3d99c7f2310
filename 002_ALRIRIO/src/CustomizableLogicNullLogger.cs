namespace ALRIRIO
{
    /// <summary>
    /// Null値のロガークラス
    /// </summary>
    public sealed class CustomizableLogicNullLogger : ICustomizableLogicLogger
    {
        /// <summary>
        /// エラーログのログ出力を行う
        /// </summary>
        /// <param name="strMessage">メッセージ文字列</param>
        public void LogWriterError(string strMessage)
        {
        }

        /// <summary>
        /// ログ出力を行う
        /// </summary>
        /// <param name="strMessage">メッセージ文字列</param>
        /// <param name="logType">ログタイプ</param>
        public void LogWriter(string strMessage, CustomizableLogicLog.LogTypes logType)
        {
        }

        /// <summary>
        /// ログ出力を行う
        /// </summary>
        /// <param name="strMessage">メッセージ文字列</param>
        /// <param name="logType">ログタイプ</param>
        /// <param name="logLevel">ログレベル(0～4)</param>
        public void LogWriter(string strMessage, CustomizableLogicLog.LogTypes logType, int logLevel)
        {
        }

        /// <summary>
        /// ログ出力を行う
        /// </summary>
        /// <param name="log">ログインスタンス</param>
        public void LogWriter(CustomizableLogicLog log)
        {
        }
    }
}

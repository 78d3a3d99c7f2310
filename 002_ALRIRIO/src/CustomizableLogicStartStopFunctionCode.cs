/*
 * Extends the common function code definition with the values written to start and stop the logic,
 * read from the same INI section after the base fields.
 */
namespace ALRIRIO
{
    /// <summary>
    /// ロジックの起動/停止(RUNの起動元)のファンクションコード
    /// (キー StartValue:起動時の値、StopValue:停止時の値)
    /// </summary>
    public class CustomizableLogicStartStopFunctionCode : CustomizableLogicFunctionCode
    {
        /// <summary>キー:StartValue</summary>
        private const string INI_KEY_START_VALUE = "StartValue";

        /// <summary>キー:StopValue</summary>
        private const string INI_KEY_STOP_VALUE = "StopValue";

        /// <summary>起動時の値</summary>
        private ushort m_usStartValue = 1;

        /// <summary>停止時の値</summary>
        private ushort m_usStopValue;

        /// <summary>
        /// 起動時の値
        /// </summary>
        public ushort StartValue
        {
            get { return m_usStartValue; }
        }

        /// <summary>
        /// 書き込む値を取得する
        /// </summary>
        /// <param name="bStart">true:起動 false:停止</param>
        public ushort GetValue(bool bStart)
        {
            return bStart ? m_usStartValue : m_usStopValue;
        }

        /// <summary>
        /// ファイルから読み込む
        /// </summary>
        internal override void ReadFromFile(CIniReadCustom reader, string strSection)
        {
            base.ReadFromFile(reader, strSection);
            // Missing keys fall back to 1 for start and 0 for stop, the same values the fields
            // hold before any file is read.
            m_usStartValue = (ushort)reader.GetIniInt(strSection, INI_KEY_START_VALUE, 1);
            m_usStopValue = (ushort)reader.GetIniInt(strSection, INI_KEY_STOP_VALUE, 0);
        }
    }
}

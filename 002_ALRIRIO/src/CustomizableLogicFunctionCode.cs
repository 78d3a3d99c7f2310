/*
 * Reads one function-code entry (code text, data format and enabled flag) from a named section of
 * a settings file through CIniReadCustom and exposes the three values read-only. ReadFromFile
 * overwrites every field on each call.
 */
namespace ALRIRIO
{
    /// <summary>
    /// 機種設定ファイルの1セクションで指定するファンクションコード
    /// (キー FuncCode:コード、Format:データフォーマット、Enable:有効(1)/無効(0)。Enableがなければコードがあるとき有効)
    /// </summary>
    public class CustomizableLogicFunctionCode
    {
        /// <summary>キー:FuncCode</summary>
        private const string INI_KEY_FUNCCODE = "FuncCode";

        /// <summary>キー:Format</summary>
        private const string INI_KEY_FORMAT = "Format";

        /// <summary>キー:Enable</summary>
        private const string INI_KEY_ENABLE = "Enable";

        /// <summary>ファンクションコード</summary>
        private string m_strCode = string.Empty;

        /// <summary>データフォーマット</summary>
        private ushort m_usFormat;

        /// <summary>有効かどうか</summary>
        private bool m_bEnabled;

        /// <summary>
        /// ファンクションコード
        /// </summary>
        public string Code
        {
            get { return m_strCode; }
        }

        /// <summary>
        /// データフォーマット
        /// </summary>
        public ushort Format
        {
            get { return m_usFormat; }
        }

        /// <summary>
        /// 有効かどうか
        /// </summary>
        public bool Enabled
        {
            get { return m_bEnabled; }
        }

        /// <summary>
        /// ファイルから読み込む
        /// </summary>
        /// <param name="reader">IniFileReader</param>
        /// <param name="strSection">セクション</param>
        internal virtual void ReadFromFile(CIniReadCustom reader, string strSection)
        {
            // Surrounding blanks are trimmed, so a value of only spaces ends up empty and counts
            // as no code when the Enable default is chosen below.
            m_strCode = reader.GetIniString(strSection, INI_KEY_FUNCCODE).Trim();
            // A missing Format key gives format 0.
            m_usFormat = (ushort)reader.GetIniInt(strSection, INI_KEY_FORMAT, 0);
            // This must run after the code is read, because the Enable default depends on it. With
            // no Enable key, a non-empty code gives 1 (enabled) and an empty code gives 0. Only
            // the exact value 1 enables the entry, so 2 or -1 both disable it.
            m_bEnabled = (1 == reader.GetIniInt(strSection, INI_KEY_ENABLE, string.IsNullOrEmpty(m_strCode) ? 0 : 1));
        }
    }
}

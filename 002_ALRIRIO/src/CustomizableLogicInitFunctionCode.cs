/*
 * Holds the value written when the model's data is initialized. The base class reads its own keys
 * first, then the Value key is read as an int (default 0) and kept as a read-only ushort.
 */
namespace ALRIRIO
{
    /// <summary>
    /// データ初期化のファンクションコード(キー Value:初期化で書き込む値)
    /// </summary>
    public class CustomizableLogicInitFunctionCode : CustomizableLogicFunctionCode
    {
        /// <summary>キー:Value</summary>
        private const string INI_KEY_VALUE = "Value";

        /// <summary>初期化値</summary>
        private ushort m_usValue;

        /// <summary>
        /// 初期化で書き込む値
        /// </summary>
        public ushort Value
        {
            get { return m_usValue; }
        }

        /// <summary>
        /// ファイルから読み込む
        /// </summary>
        internal override void ReadFromFile(CIniReadCustom reader, string strSection)
        {
            base.ReadFromFile(reader, strSection);
            // Narrowed to ushort with a cast, so in an unchecked context only the low 16 bits are
            // kept.
            m_usValue = (ushort)reader.GetIniInt(strSection, INI_KEY_VALUE, 0);
        }
    }
}

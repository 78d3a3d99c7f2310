/*
 * Reads the step function codes from the STEPFUNC section through the shared group base class,
 * five codes per block numbered by step. It also reads three data-format values for U01 to U03.
 * GetFunctionCode packages one step's block, and the format properties stay 0 until ReadFromFile
 * runs.
 */
namespace ALRIRIO
{
    /// <summary>
    /// ステップ情報ファンクションコードグループ(セクション STEPFUNC、ブロック番号=ステップ番号、
    /// 1ブロック U01,U02,U03,U04,U05。キー U01Format～U03Format:データフォーマット)
    /// </summary>
    public class CustomizableLogicStepFunctionCodeGroup : CustomizableLogicFunctionCodeGroup
    {
        /// <summary>グループ内のコード数</summary>
        private const int CODE_IN_GROUP = 5;

        /// <summary>セクション:STEPFUNC</summary>
        private const string INI_SECTION = "STEPFUNC";

        private ushort m_usU01Format;
        private ushort m_usU02Format;
        private ushort m_usU03Format;

        /// <summary>U01のフォーマット</summary>
        public ushort U01Format
        {
            get { return m_usU01Format; }
        }

        /// <summary>U02のフォーマット</summary>
        public ushort U02Format
        {
            get { return m_usU02Format; }
        }

        /// <summary>U03のフォーマット</summary>
        public ushort U03Format
        {
            get { return m_usU03Format; }
        }

        protected override string IniSection
        {
            get { return INI_SECTION; }
        }

        /// <summary>
        /// The value 5 tells the base class the block size, matching indexes 0 to 4 below.
        /// </summary>
        public CustomizableLogicStepFunctionCodeGroup()
            : base(CODE_IN_GROUP)
        {
        }

        /// <summary>
        /// ステップのファンクションコードを取得する
        /// </summary>
        /// <param name="nStepNo">ステップ番号</param>
        /// <returns>ファンクションコード ステップがない:null</returns>
        public CustomizableLogicStepFunctionCode GetFunctionCode(int nStepNo)
        {
            // An unknown step number gives null, so callers must check before reading the codes.
            if (!ContainsBlock(nStepNo))
            {
                return null;
            }
            CustomizableLogicStepFunctionCode funcCode = new CustomizableLogicStepFunctionCode();
            // Within a block the index order is U01, U02, U03, U04, U05; for example, index 3 is
            // U04.
            funcCode.U01FunctionCode = GetFunctionCode(nStepNo, 0);
            funcCode.U02FunctionCode = GetFunctionCode(nStepNo, 1);
            funcCode.U03FunctionCode = GetFunctionCode(nStepNo, 2);
            funcCode.U04FunctionCode = GetFunctionCode(nStepNo, 3);
            funcCode.U05FunctionCode = GetFunctionCode(nStepNo, 4);
            return funcCode;
        }

        internal override void ReadFromFile(CIniReadCustom reader)
        {
            // The base reads the blocks first. The format keys sit in the same section and default
            // to 0 when absent.
            base.ReadFromFile(reader);
            m_usU01Format = (ushort)reader.GetIniInt(INI_SECTION, "U01Format", 0);
            m_usU02Format = (ushort)reader.GetIniInt(INI_SECTION, "U02Format", 0);
            m_usU03Format = (ushort)reader.GetIniInt(INI_SECTION, "U03Format", 0);
        }
    }
}

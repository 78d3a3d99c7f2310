/*
 * Maps a logic step to its five monitor function codes and holds each code's data format, all read
 * from the MONITORFUNC INI section. ReadFromFile must run first: the base class loads the code
 * blocks, then the step-select flag and the five formats are read. GetFunctionCode then turns a
 * step number into a block number. It copies that block's five codes into a new
 * CustomizableLogicMonitorFunctionCode.
 */
namespace ALRIRIO
{
    /// <summary>
    /// モニタ情報ファンクションコードグループ(セクション MONITORFUNC、1ブロック WA00,WA01,WA02,WA03,WA04)。
    /// キー StepSelect=1 のときはブロック1つをステップ指定ファンクションコードで切り替えて使う
    /// (ブロック番号は常に1)。それ以外はブロック番号=ステップ番号。
    /// キー WA00Format～WA04Format:データフォーマット
    /// </summary>
    public class CustomizableLogicMonitorFunctionCodeGroup : CustomizableLogicFunctionCodeGroup
    {
        /// <summary>グループ内のコード数</summary>
        private const int CODE_IN_GROUP = 5;

        /// <summary>セクション:MONITORFUNC</summary>
        private const string INI_SECTION = "MONITORFUNC";

        /// <summary>
        /// True only when the StepSelect key is exactly 1. Any other value or a missing key keeps
        /// blocks numbered by step.
        /// </summary>
        private bool m_bNeededStepSelect;
        private ushort m_usWA00Format;
        private ushort m_usWA01Format;
        private ushort m_usWA02Format;
        private ushort m_usWA03Format;
        private ushort m_usWA04Format;

        /// <summary>モニタにステップ指定が必要かどうか</summary>
        public bool IsNeededStepSelect
        {
            get { return m_bNeededStepSelect; }
        }

        public ushort WA00Format
        {
            get { return m_usWA00Format; }
        }

        public ushort WA01Format
        {
            get { return m_usWA01Format; }
        }

        public ushort WA02Format
        {
            get { return m_usWA02Format; }
        }

        public ushort WA03Format
        {
            get { return m_usWA03Format; }
        }

        public ushort WA04Format
        {
            get { return m_usWA04Format; }
        }

        protected override string IniSection
        {
            get { return INI_SECTION; }
        }

        public CustomizableLogicMonitorFunctionCodeGroup()
            : base(CODE_IN_GROUP)
        {
        }

        /// <summary>
        /// ステップのモニタファンクションコードを取得する
        /// </summary>
        /// <param name="nStepNo">ステップ番号</param>
        /// <returns>ファンクションコード ない:null</returns>
        public CustomizableLogicMonitorFunctionCode GetFunctionCode(int nStepNo)
        {
            // Steps are numbered from 1, so 0 or a negative step returns null before any block
            // lookup.
            if (nStepNo < 1)
            {
                return null;
            }
            // For example, step 7 reads block 1 when step selection is on and block 7 otherwise. A
            // step with no block returns null.
            int nBlockNo = m_bNeededStepSelect ? 1 : nStepNo;
            if (!ContainsBlock(nBlockNo))
            {
                return null;
            }
            CustomizableLogicMonitorFunctionCode funcCode = new CustomizableLogicMonitorFunctionCode();
            // Indexes 0 to 4 select the codes within the block, matching the group size of five
            // passed to the base constructor.
            funcCode.WA00FunctionCode = GetFunctionCode(nBlockNo, 0);
            funcCode.WA01FunctionCode = GetFunctionCode(nBlockNo, 1);
            funcCode.WA02FunctionCode = GetFunctionCode(nBlockNo, 2);
            funcCode.WA03FunctionCode = GetFunctionCode(nBlockNo, 3);
            funcCode.WA04FunctionCode = GetFunctionCode(nBlockNo, 4);
            return funcCode;
        }

        internal override void ReadFromFile(CIniReadCustom reader)
        {
            base.ReadFromFile(reader);
            m_bNeededStepSelect = (1 == reader.GetIniInt(INI_SECTION, "StepSelect", 0));
            // Each format defaults to 0 when its key is missing.
            m_usWA00Format = (ushort)reader.GetIniInt(INI_SECTION, "WA00Format", 0);
            m_usWA01Format = (ushort)reader.GetIniInt(INI_SECTION, "WA01Format", 0);
            m_usWA02Format = (ushort)reader.GetIniInt(INI_SECTION, "WA02Format", 0);
            m_usWA03Format = (ushort)reader.GetIniInt(INI_SECTION, "WA03Format", 0);
            m_usWA04Format = (ushort)reader.GetIniInt(INI_SECTION, "WA04Format", 0);
        }
    }
}

/*
 * Reads the output-selection function codes from the OUTPUTFUNC section through the shared group
 * base class, two codes per block, and packages one block as a
 * CustomizableLogicOutputFunctionCode.
 */
namespace ALRIRIO
{
    /// <summary>
    /// 出力情報ファンクションコードグループ(セクション OUTPUTFUNC、ブロック番号=出力選択番号、1ブロック U71,U81)
    /// </summary>
    public class CustomizableLogicOutputFunctionCodeGroup : CustomizableLogicFunctionCodeGroup
    {
        /// <summary>グループ内のコード数</summary>
        private const int CODE_IN_GROUP = 2;

        /// <summary>セクション:OUTPUTFUNC</summary>
        private const string INI_SECTION = "OUTPUTFUNC";

        protected override string IniSection
        {
            get { return INI_SECTION; }
        }

        /// <summary>
        /// The value 2 tells the base class the block size, matching indexes 0 and 1 used below.
        /// </summary>
        public CustomizableLogicOutputFunctionCodeGroup()
            : base(CODE_IN_GROUP)
        {
        }

        /// <summary>
        /// 出力選択のファンクションコードを取得する
        /// </summary>
        /// <param name="nOutputSelection">出力選択番号(1～)</param>
        /// <returns>ファンクションコード 出力選択がない:null</returns>
        public CustomizableLogicOutputFunctionCode GetFunctionCode(int nOutputSelection)
        {
            // An unknown selection number gives null rather than an object with empty codes, so
            // callers must check.
            if (!ContainsBlock(nOutputSelection))
            {
                return null;
            }
            CustomizableLogicOutputFunctionCode funcCode = new CustomizableLogicOutputFunctionCode();
            // Within a block, index 0 is U71 and index 1 is U81; this calls the base overload that
            // takes a block and an index.
            funcCode.U71FunctionCode = GetFunctionCode(nOutputSelection, 0);
            funcCode.U81FunctionCode = GetFunctionCode(nOutputSelection, 1);
            return funcCode;
        }
    }
}

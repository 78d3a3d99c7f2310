/*
 * Holds the two function code names for one output selection, filled by
 * CustomizableLogicOutputFunctionCodeGroup.GetFunctionCode.
 */
namespace ALRIRIO
{
    /// <summary>
    /// 出力選択1つ分のファンクションコード(U71:出力するステップ番号、U81:出力先)
    /// </summary>
    public class CustomizableLogicOutputFunctionCode
    {
        public string U71FunctionCode { get; set; }
        public string U81FunctionCode { get; set; }
    }
}

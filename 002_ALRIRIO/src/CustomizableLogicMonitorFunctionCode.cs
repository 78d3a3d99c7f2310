/*
 * Plain holder of one step's five monitor function code names, filled from a block by
 * CustomizableLogicMonitorFunctionCodeGroup.GetFunctionCode.
 */
namespace ALRIRIO
{
    /// <summary>
    /// 1ステップのモニタファンクションコード(WA00:入出力状態、WA01:演算値、WA02/WA03:アナログ入力、WA04:アナログ出力)
    /// </summary>
    public class CustomizableLogicMonitorFunctionCode
    {
        public string WA00FunctionCode { get; set; }
        public string WA01FunctionCode { get; set; }
        public string WA02FunctionCode { get; set; }
        public string WA03FunctionCode { get; set; }
        public string WA04FunctionCode { get; set; }
    }
}

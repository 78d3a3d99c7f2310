/*
 * Holds the five function code names of one step, filled by
 * CustomizableLogicStepFunctionCodeGroup.GetFunctionCode from indexes 0 to 4.
 */
namespace ALRIRIO
{
    /// <summary>
    /// 1ステップの設定ファンクションコード(U01:ロジック番号、U02/U03:入力の接続先、U04/U05:パラメータ)
    /// </summary>
    public class CustomizableLogicStepFunctionCode
    {
        public string U01FunctionCode { get; set; }
        public string U02FunctionCode { get; set; }
        public string U03FunctionCode { get; set; }
        public string U04FunctionCode { get; set; }
        public string U05FunctionCode { get; set; }
    }
}

/*
 * Holds compare-target ranges grouped by code prefix. IsCompareTarget splits a function code
 * string with PrdParaFuncCode.ParseFuncCode and reports whether any range stored under its prefix
 * contains its number.
 */
using CommonParts;

namespace ALRIRIO{
    /// <summary>
    /// カスタマイズロジックの比較ファンクションコードリスト
    /// </summary>
    public class CustomizableLogicCompareFunctionCodeDictionary : ValueListDictionary<string,CustomizableLogicCompareFunctionCode>{
        /// <summary>
        /// 比較設定に登録されているかどうか
        /// </summary>
        /// <param name="strFunctionCode">ファンクションコード文字列</param>
        /// <returns>比較設定に登録されているかどうか</returns>
        public bool IsCompareTarget(string strFunctionCode) {
            string strCode = string.Empty;
            byte byNo = 0;
            // A code that ParseFuncCode rejects is never a target.
            if (PrdParaFuncCode.ParseFuncCode(strFunctionCode, ref strCode, ref byNo)) {
                if (ContainsKey(strCode) && null != this[strCode]) {
                    foreach (CustomizableLogicCompareFunctionCode funcCode in this[strCode]) {
                        // Bounds are inclusive: with a range 10..20 under the parsed prefix,
                        // numbers 10 and 20 match and 21 does not. The first matching range
                        // returns true.
                        if (byNo >= funcCode.StartNo && byNo <= funcCode.EndNo) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}

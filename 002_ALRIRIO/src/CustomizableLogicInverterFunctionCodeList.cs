/*
 * List of inverter function codes built from WRITE function codes and their symbols. It offers
 * three views: a PrdParaMonFuncList of the same entries, the entries whose symbol has a locked
 * ancestor, and the list of FuncCode strings.
 */
using System.Collections.Generic;

namespace ALRIRIO {
	/// <summary>
	/// ファンクションコードリスト
	/// </summary>
	public class CustomizableLogicInverterFunctionCodeList : List<CustomizableLogicInverterFunctionCode> {

        /// <summary>
        /// ファンクションコード＋値を追加
        /// </summary>
        /// <param name="writeFuncCode">ファンクションコード</param>
        /// <param name="symbol">シンボル</param>
        public void Add(CustomizableLogicSymbolWriteFunctionCode writeFuncCode, CustomizableLogicSymbolControl symbol) {
            // The two-argument call selects this overload; a single inverter function code goes to
            // the base List.Add.
            base.Add(new CustomizableLogicInverterFunctionCode(writeFuncCode, symbol));
		}

        /// <summary>
        /// ファンクションコードリストを取得する
        /// </summary>
        /// <returns>ファンクションコードリスト</returns>
        public PrdParaMonFuncList GetFuncCodeList() {
            // Casting the new list to List<PrdParaFuncCode> sends each Add to the base list's Add
            // rather than any Add declared on PrdParaMonFuncList. The entries are the same
            // objects, not copies.
            PrdParaMonFuncList listRet = new PrdParaMonFuncList();
            foreach (PrdParaFuncCode funcCode in this) {
                ((List<PrdParaFuncCode>)listRet).Add(funcCode);
            }
            return listRet;
        }

        /// <summary>
        /// 親がロックされているファンクションコードリストを取得する
        /// </summary>
        /// <returns>ファンクションコードリスト</returns>
        public CustomizableLogicInverterFunctionCodeList GetLockedFuncCodeList() {
            CustomizableLogicInverterFunctionCodeList listRet = new CustomizableLogicInverterFunctionCodeList();
            foreach (CustomizableLogicInverterFunctionCode funcCode in this) {
                // Entries without a symbol are left out; the kept entries are the same instances
                // as in this list.
                if (null != funcCode.Symbol && funcCode.Symbol.IsAncestorLocked) {
                    listRet.Add(funcCode);
                }
            }
            return listRet;
        }

        /// <summary>
        /// 文字列リストに変換する
        /// </summary>
        /// <returns>文字列リスト</returns>
        public List<string> ToStringList() {
            List<string> listRet = new List<string>();
            foreach (CustomizableLogicInverterFunctionCode funcCode in this) {
                // Order follows this list, and duplicate codes are kept.
                listRet.Add(funcCode.FuncCode);
            }
            return listRet;
        }
	}
}

/*
 * Function code entry that keeps the Code and Value of a WRITE function code together with the
 * symbol control it belongs to.
 */
namespace ALRIRIO {
	/// <summary>
	/// インバータファンクションコード
	/// </summary>
	public class CustomizableLogicInverterFunctionCode : PrdParaFuncCode{

        /// <summary>
        /// ファンクションコード＋値から構築するコンストラクタ
        /// </summary>
        /// <param name="writeFuncCode">WRITEファンクションコード</param>
        /// <param name="symbol">シンボル</param>
		public CustomizableLogicInverterFunctionCode(CustomizableLogicSymbolWriteFunctionCode writeFuncCode, CustomizableLogicSymbolControl symbol)
            : base(writeFuncCode.Code, writeFuncCode.Value) {
            // Nothing here rejects a null symbol; GetLockedFuncCodeList skips entries whose Symbol
            // is null.
            m_symbol = symbol;
        }


        /// <summary>シンボル</summary>
        CustomizableLogicSymbolControl m_symbol;

        /// <summary>シンボル</summary>
        public CustomizableLogicSymbolControl Symbol {
            get { return m_symbol; }
            set { m_symbol = value; }
        }
 	}
}

/*
 * Keeps one entry per monitored function code, keyed by the code string, plus a separate
 * step-select code that is written before monitoring. Codes are first registered by name alone;
 * each value read back is then stored over its entry with Regist(PrdParaFuncCode). GetFuncCodeList
 * copies the codes and values out into a monitor list.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// モニタするファンクションコードの管理(コードごとに1つ。読み込んだ値を保持する)
    /// </summary>
    public class CustomizableLogicMonitorFunctionCodeManager
    {
        /// <summary>ファンクションコードごとの値(登録順)</summary>
        private readonly Dictionary<string, PrdParaFuncCode> m_funcCodeDictionary = new Dictionary<string, PrdParaFuncCode>();

        /// <summary>ステップ指定ファンクションコード</summary>
        private readonly PrdParaFuncCode m_funcCodeStepSelect = new PrdParaFuncCode();

        /// <summary>
        /// ステップ指定ファンクションコード(モニタ前に書き込むコードと値)
        /// </summary>
        public PrdParaFuncCode StepSelectFunctionCode
        {
            // Returns the held instance itself, so callers set its code and value through this
            // property; the field object is never replaced.
            get { return m_funcCodeStepSelect; }
        }

        /// <summary>
        /// モニタ前にステップ指定を書き込むかどうか(ステップ指定ファンクションコードが設定されているとき)
        /// </summary>
        public bool IsWriteMonitorStep
        {
            // Becomes true as soon as a caller gives the step-select entry a non-empty code.
            get { return !string.IsNullOrEmpty(m_funcCodeStepSelect.FuncCode); }
        }

        /// <summary>
        /// モニタするファンクションコードを登録する(登録済みなら何もしない)
        /// </summary>
        /// <param name="strFuncCode">ファンクションコード</param>
        public void Regist(string strFuncCode)
        {
            // Null or empty codes are ignored, and an existing entry that may already hold a read
            // value is not reset.
            if (!string.IsNullOrEmpty(strFuncCode) && !m_funcCodeDictionary.ContainsKey(strFuncCode))
            {
                m_funcCodeDictionary.Add(strFuncCode, new PrdParaFuncCode(strFuncCode));
            }
        }

        /// <summary>
        /// 読み込んだファンクションコードの値を登録する
        /// </summary>
        /// <param name="funcCode">ファンクションコード</param>
        public void Regist(PrdParaFuncCode funcCode)
        {
            if (funcCode == null || string.IsNullOrEmpty(funcCode.FuncCode))
            {
                return;
            }
            // Stores a new instance carrying the code, value, Status and InvSts instead of the
            // caller's object. The indexer adds an unregistered code or overwrites an existing
            // one.
            PrdParaFuncCode copy = new PrdParaFuncCode(funcCode.FuncCode, funcCode.Value);
            copy.Status = funcCode.Status;
            copy.InvSts = funcCode.InvSts;
            m_funcCodeDictionary[funcCode.FuncCode] = copy;
        }

        /// <summary>
        /// ファンクションコードを取得する
        /// </summary>
        /// <param name="strFuncCode">ファンクションコード</param>
        /// <returns>登録されていない:null</returns>
        public PrdParaFuncCode GetFuncCode(string strFuncCode)
        {
            PrdParaFuncCode funcCode;
            // The null check is needed because Dictionary.TryGetValue throws on a null key; the
            // stored instance itself is returned, not a copy.
            if (strFuncCode != null && m_funcCodeDictionary.TryGetValue(strFuncCode, out funcCode))
            {
                return funcCode;
            }
            return null;
        }

        /// <summary>
        /// 登録されたファンクションコードをリストに追加する
        /// </summary>
        /// <param name="funcCodeList">追加先</param>
        public void GetFuncCodeList(PrdParaMonFuncList funcCodeList)
        {
            foreach (PrdParaFuncCode funcCode in m_funcCodeDictionary.Values)
            {
                // Only the code and value go into the list; Status and InvSts are left out.
                funcCodeList.Add(new PrdParaFuncCode(funcCode.FuncCode, funcCode.Value));
            }
        }
    }
}

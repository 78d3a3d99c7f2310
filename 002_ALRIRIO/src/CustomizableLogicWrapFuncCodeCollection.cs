/*
 * Copies a WrapFuncCodeCollection into its own list, in source order, and into a dictionary keyed
 * by code, along with the name of its DSP file. SetFuncCodeCollection clears both and rebuilds
 * them, skipping entries that throw while being wrapped. Lookups by index or code return null
 * instead of throwing when nothing matches.
 */
using System;
using System.Collections.Generic;

namespace ALRIRIO{
	/// <summary>
	/// ファンクションコードのコレクション
	/// </summary>
	public class CustomizableLogicWrapFuncCodeCollection{
        /// <summary>
        /// ファンクションコードのコレクション
        /// </summary>
        List<CustomizableLogicWrapFuncCode> m_funcCodeList = new List<CustomizableLogicWrapFuncCode>();

        /// <summary>
        /// ファンクションコードのディクショナリー
        /// </summary>
        Dictionary<string, CustomizableLogicWrapFuncCode> m_funcCodeDictionary = new Dictionary<string, CustomizableLogicWrapFuncCode>();

        /// <summary>
        /// DSPファイル
        /// </summary>
        string m_strOpenDspFile = string.Empty;
    
        /// <summary>
        /// ファンクションコードのコレクション
        /// </summary>
        /// <param name="funcCodeCollection">WrapFuncCodeCollection</param>
        public CustomizableLogicWrapFuncCodeCollection(WrapFuncCodeCollection funcCodeCollection){
            // A null collection throws NullReferenceException out of the constructor.
            SetFuncCodeCollection(funcCodeCollection);
        }

		/// <summary>
		/// クリア
		/// </summary>
        public void Clear() {
			// The DSP file name is not cleared here; SetFuncCodeCollection overwrites it after its
			// loop.
			m_funcCodeDictionary.Clear();
			m_funcCodeList.Clear();
		}

        /// <summary>
        /// WrapFuncCodeCollection を、CustomizableLogicFuncCodeCollection を設定する
        /// </summary>
        /// <param name="funcCodeCollection">WrapFuncCodeCollection</param>
        public void SetFuncCodeCollection(WrapFuncCodeCollection funcCodeCollection) {
            Clear();
            for (int nIndex = 0; nIndex < funcCodeCollection.getSizeAllFuncCode(); ++nIndex) {
                // A failing entry is skipped, so later indices shift: with five source entries and
                // entry 2 failing, source entry 3 becomes index 2 here. If the dictionary
                // assignment throws, such as ArgumentNullException for a null code, the entry
                // stays in the list but cannot be found by code.
                try {
                    CustomizableLogicWrapFuncCode funcCode = new CustomizableLogicWrapFuncCode(funcCodeCollection.getFuncCode(nIndex));
                    m_funcCodeList.Add(funcCode);
                    // A repeated code keeps the last entry in the dictionary while the list keeps
                    // both, so getSizeAllFuncCode can exceed the number of distinct codes.
                    m_funcCodeDictionary[funcCode.getCode()] = funcCode;
                } catch {
                }
            }
            // Outside the try, so an exception here reaches the caller after the list and
            // dictionary are already rebuilt.
            m_strOpenDspFile = funcCodeCollection.getOpenDspFile();
        }

        /// <summary>
        /// ファンクションコードの数を取得する
        /// </summary>
        /// <returns>ファンクションコードの数</returns>
        public int getSizeAllFuncCode() {
            return m_funcCodeList.Count;
        }

        /// <summary>
        /// ファンクションコードを取得する
        /// </summary>
        /// <param name="nIndex">インデックス</param>
        /// <returns>ファンクションコード</returns>
        public CustomizableLogicWrapFuncCode getFuncCode(int nIndex){
            // Negative or too-large indices give null.
            if (nIndex < 0 || nIndex >= m_funcCodeList.Count) {
                return null;
			}
			return m_funcCodeList[nIndex];
		}

        /// <summary>
        /// ファンクションコードを取得する
        /// </summary>
        /// <param name="strCode">ファンクションコード</param>
        /// <returns>ファンクションコード</returns>
        public CustomizableLogicWrapFuncCode getFuncCode(string strCode) {
            // A null strCode makes ContainsKey throw ArgumentNullException.
            if (!m_funcCodeDictionary.ContainsKey(strCode)) {
                return null;
			}
			return m_funcCodeDictionary[strCode];
		}

        /// <summary>
        /// すべてのファンクションコードを取得する
        /// </summary>
        /// <returns>ファンクションコードの配列</returns>
        public CustomizableLogicWrapFuncCode[] getFuncCodes() {
            // Each call returns a new array holding the same element instances.
            return m_funcCodeList.ToArray();
        }

		/// <summary>
		/// 読み込んだDSPファイルを取得する
		/// </summary>
        public string getOpenDspFile () {
		    return m_strOpenDspFile;
        }
    }
}

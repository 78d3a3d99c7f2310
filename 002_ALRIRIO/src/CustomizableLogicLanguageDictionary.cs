/*
 * A dictionary keyed by language that starts with ja_jp and en entries, both holding TValue's
 * default, so indexing either key succeeds before any value is assigned.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// 言語リスト
    /// </summary>
    /// <typeparam name="TValue">値の型</typeparam>
    public class CustomizableLogicLanguageDictionary<TValue> : Dictionary<CustomizableLogicDef.Languages, TValue>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomizableLogicLanguageDictionary()
        {
            this[CustomizableLogicDef.Languages.ja_jp] = default(TValue);
            this[CustomizableLogicDef.Languages.en] = default(TValue);
        }
    }
}

/*
 * Keeps the Dictionary base but adds both boolean keys with the default value at construction, so
 * reading either key never throws KeyNotFoundException.
 */
using System.Collections.Generic;

namespace CommonParts
{
    /// <summary>
    /// ブーリアンの値をキーとした辞書クラス
    /// </summary>
    public class BoolDictionary<TValue> : Dictionary<bool, TValue>
    {
        /// <summary>
        /// ブーリアン辞書のコンストラクタ
        /// </summary>
        public BoolDictionary()
        {
            this[true] = default(TValue);
            this[false] = default(TValue);
        }
    }
}

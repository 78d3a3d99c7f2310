/*
 * Maps each key to a SafetyList of values. add creates the list the first time a key is used, and
 * remove deletes one value and can drop the key once its list is empty.
 */
using System.Collections.Generic;

namespace CommonParts
{
    /// <summary>
    /// キーごとに値のリストを持つ辞書です
    /// </summary>
    public class ValueListDictionary<TKey, TValue> : Dictionary<TKey, SafetyList<TValue>>
    {
        /// <summary>
        /// キーのリストに値を追加します
        /// </summary>
        public void add(TKey key, TValue value)
        {
            SafetyList<TValue> list;
            // A key that is stored with a null list counts as missing and gets a fresh list.
            if (!TryGetValue(key, out list) || list == null)
            {
                this[key] = list = new SafetyList<TValue>();
            }
            list.Add(value);
        }

        /// <summary>
        /// キーのリストから値を削除します。削除した場合はtrue
        /// </summary>
        public bool remove(TKey key, TValue value, bool bRemoveKeyIfListIsEmpty)
        {
            SafetyList<TValue> list;
            // Returns false and changes nothing when the key, its list or the value is absent;
            // List.Remove takes out only the first equal value.
            if (!TryGetValue(key, out list) || list == null || !list.Remove(value))
            {
                return false;
            }
            if (bRemoveKeyIfListIsEmpty && list.Count == 0)
            {
                Remove(key);
            }
            return true;
        }
    }
}

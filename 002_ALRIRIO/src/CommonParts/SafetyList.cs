/*
 * Hides the List indexer so that reading outside 0..Count-1 returns default(T) instead of
 * throwing, while writing still goes to the base indexer.
 */
using System.Collections.Generic;

namespace CommonParts
{
    /// <summary>
    /// 範囲外のインデックスで既定値(null)を返すリストです
    /// </summary>
    public class SafetyList<T> : List<T>
    {
        public new T this[int index]
        {
            get { return (0 <= index && index < Count) ? base[index] : default(T); }
            set { base[index] = value; }
        }
    }
}

using System.Linq;
using System.Windows.Forms;
using CommonParts;
using System;
using System.Collections;                           // CollectionBase
using System.Collections.ObjectModel;               // ReadOnlyCollectionBase

namespace ALRIRIO
{
    public class CustomizableLogicIdManager
    {
        ///////////////////////////////////////////
        // field

        private long m_lId = -1;
        private long m_lStart = -1;
        private long m_lMax = long.MaxValue;


        ///////////////////////////////////////////
        // constructor

        public CustomizableLogicIdManager(long lStart, long lMax)
        {
            // The start is clamped to at least -1, so with the default start the first GetNext
            // returns 0.
            m_lStart = Math.Max(lStart, -1);
            m_lMax = lMax;
            Reset();
        }
        public CustomizableLogicIdManager() : this(-1, long.MaxValue)
        {
        }


        ///////////////////////////////////////////
        // public method

        /// <summary>
        /// 値を開始値にリセット
        /// </summary>
        public void Reset()
        {
            m_lId = m_lStart;
        }

        /// <summary>
        /// 次の値取得
        /// </summary>
        /// <returns>次の値</returns>
        public long GetNext()
        {
            m_lId++;
            // Exceeding the maximum, or falling below the start after long overflow wraps to a
            // negative value, resets the counter. The value after the start is then returned. For
            // example, with the defaults a wrap past long.MaxValue returns 0.
            if ((m_lId > m_lMax) || (m_lId < m_lStart))
            {
                Reset();
                m_lId++;
            }

            return m_lId;
        }

        /// <summary>
        /// 文字列化
        /// </summary>
        /// <param name="value">数値</param>
        /// <returns>文字列</returns>
        public static string ToString(long value)
        {
            return value.ToString();
        }

        /// <summary>
        /// パース
        /// （値が正常でない場合は、-1を返す）
        /// </summary>
        /// <param name="str">文字列</param>
        /// <returns>数値</returns>
        public static long Parse(string str)
        {
            // Unparsable text yields -1. That is the same value as the default start, so callers
            // cannot tell it apart from "no ID issued yet".
            return ConversionFunc.parse<long>(str, -1);
        }
    }
}

using System;

namespace ALRIRIO
{
    /// <summary>
    /// 一般ロジックシンボル座標情報
    /// </summary>
    public class CustomizableLogicSymbolLocation : IComparable
    {
        /// <summary>シンボルコントロール</summary>
        CustomizableLogicSymbolControl m_symbolControl;

        /// <summary>X 座標</summary>
        int m_x = 0;

        /// <summary>Y 座標</summary>
        int m_y = 0;

        /// <summary>
        /// 一般ロジックシンボルのX座標を取得します
        /// </summary>
        public int X
        {
            get { return m_x; }
        }

        /// <summary>
        /// 一般ロジックシンボルのY座標を取得します
        /// </summary>
        public int Y
        {
            get { return m_y; }
        }

        /// <summary>
        /// 一般ロジックシンボルのXY合成座標を取得します
        /// </summary>
        public long XY
        {
            // The combined key orders symbols by row first, then by column, as long as X stays
            // below 1000000. Example: X=30, Y=2 gives 2000030. The product is computed in int
            // before widening to long, so a Y above 2147 overflows.
            get { return m_x + (m_y * 1000000); }
        }

        /// <summary>
        /// ステップオブジェクトを取得します
        /// </summary>
        public CustomizableLogicSymbolControl SymbolControl
        {
            get { return m_symbolControl; }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="nX">一般ロジックシンボルのX座標</param>
        /// <param name="nY">一般ロジックシンボルのY座標</param>
        /// <param name="symbolControl">一般ロジックシンボルオブジェクトを格納します</param>
        public CustomizableLogicSymbolLocation(int nX, int nY, CustomizableLogicSymbolControl symbolControl)
        {
            // A location is only meaningful with a control attached, so a null control is rejected
            // up front instead of failing later on access.
            if (symbolControl == null)
            {
                throw new ArgumentException("ステップオブジェクトのNULLは許容しません。");
            }

            this.m_x = nX;
            this.m_y = nY;
            this.m_symbolControl = symbolControl;
        }

        /// <summary>
        /// デストラクタです。
        /// </summary>
        ~CustomizableLogicSymbolLocation()
        {
            m_symbolControl = null;
        }

        /// <summary>
        /// 自分とobjとを比較して、「自分は objより小さい」、
        /// 「自分とobjとは等しい」、「自分は objより大きい」
        /// を判断する
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>0 : 自分と objは等しい</returns>
        /// <returns>-1 : 自分は objより小さい</returns>
        /// <returns>1 : 自分は objより大きい</returns>
        public int CompareTo(Object obj)
        {
            if (obj == null)
            {
                throw new ArgumentException("NULLとは比較できません。");
            }

            // Only exact runtime types are compared, so a subclass instance compared with a base
            // instance throws rather than comparing keys.
            if (this.GetType() != obj.GetType())
            {
                throw new ArgumentException("別の型とは比較できません。");
            }

            // The order comes from XY alone, so two symbols at the same position compare as equal
            // and their relative order after sorting is not fixed.
            return this.XY.CompareTo(((CustomizableLogicSymbolLocation)obj).XY);
        }
    }
}

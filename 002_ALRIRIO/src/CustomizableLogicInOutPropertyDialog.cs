/*
 * Base dialog for input and output symbols. It holds the symbol being edited and an optional map
 * from function block in/out numbers to the symbols that use them. From that map it builds the
 * list of numbers already taken by other symbols, which derived dialogs offer as disabled choices.
 */
using System.Collections.Generic;

namespace ALRIRIO
{
    /// <summary>
    /// 入出力の属性情報ダイアログ
    /// </summary>
    public class CustomizableLogicInOutPropertyDialog : CustomizableLogicPropertyDialog
    {
        #region フィールド

        /// <summary>
        /// 入出力のシンボル
        /// </summary>
        protected CustomizableLogicInOutControl m_control;

        /// <summary>
        /// キャンバス上に存在するファンクションブロック(Group)入力番号と入力のシンボルの組みマップ
        /// </summary>
        protected Dictionary<int, CustomizableLogicInOutControl> m_fbInOutControlDictionary;

        #endregion フィールド

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="control">ファンクションブロック(Group)入力のシンボル</param>
        protected CustomizableLogicInOutPropertyDialog(CustomizableLogicInOutControl control)
        {
            // Derived dialogs read the symbol's values from this field and write the confirmed
            // values back to it.
            m_control = control;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private CustomizableLogicInOutPropertyDialog()
        {
        }

        #endregion コンストラクタ

        #region プロパティ

        /// <summary>
        /// キャンバス上に存在するファンクションブロック入力番号と入力のシンボルの組みマップ
        /// </summary>
        public Dictionary<int, CustomizableLogicInOutControl> FbInOutControlDictionary
        {
            get { return m_fbInOutControlDictionary; }
            set { m_fbInOutControlDictionary = value; }
        }

        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// 使用済みのファンクションブロック入出力番号一覧を取得する
        /// </summary>
        /// <returns>使用済みのファンクションブロック入出力番号一覧</returns>
        public List<int> GetUsedFbInOutNoList()
        {
            List<int> usedNoList = new List<int>();
            // When no map has been given, the list is empty, so no number is blocked.
            if (m_fbInOutControlDictionary != null)
            {
                foreach (int no in m_fbInOutControlDictionary.Keys)
                {
                    // The symbol being edited is skipped, so its own number stays selectable. For
                    // example, the map {1: this symbol, 2: another symbol} yields [2].
                    if (m_fbInOutControlDictionary[no] != m_control)
                    {
                        usedNoList.Add(no);
                    }
                }
            }
            return usedNoList;
        }

        #endregion メソッド
    }
}

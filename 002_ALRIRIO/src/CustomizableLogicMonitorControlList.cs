/*
 * Holds the symbols picked for either monitoring or tracing, chosen once in the constructor, up to
 * a maximum count. Adding or removing a symbol through this list sets or clears that symbol's
 * Monitor or Trace flag and marks the list as modified. Clear and RemoveAt go through Remove, so
 * every removal clears the flag. Collection and redraw calls are passed to each symbol in list
 * order, and collection stops at the first failure.
 */
using CommonParts;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// ロジック　基幹モニタコントロールリスト
    /// </summary>
    public class CustomizableLogicMonitorControlList : List<CustomizableLogicMonitorControl>
    {
        public enum Targets : sbyte
        {
            Monitor = 0,
            Trace
        };

        private Targets m_eTarget;

        private bool m_bModify = false;
        /// <summary>
        /// Stays at 1 until SetMaxMontorNum is called; Add ignores new items once Count reaches it.
        /// </summary>
        private int m_nMaxMonitorNum = 1;

        public CustomizableLogicMonitorControlList(Targets eTarget)
        {
            m_eTarget = eTarget;
        }

        /// <summary>
        /// 編集フラグ
        /// </summary>
        public bool IsModify
        {
            get { return m_bModify; }
        }

        /// <summary>
        /// 監視ブロック数が許容値を超えるか
        /// </summary>
        public bool IsMaxMonitorNum
        {
            // True once the list is full; with a maximum of 1, a single entry already makes it
            // true.
            get { return (Count >= m_nMaxMonitorNum); }
        }

        /// <summary>
        /// 編集フラグをリセット
        /// </summary>
        public void ResetModify()
        {
            m_bModify = false;
        }

        /// <summary>
        /// 最大モニタ数を設定する
        /// </summary>
        public void SetMaxMontorNum(int nMaxMonitorNum)
        {
            // Clearing first drops every current selection and its flag, so lowering the limit
            // never leaves the list over capacity.
            Clear();
            m_nMaxMonitorNum = nMaxMonitorNum;
        }

        /// <summary>
        /// クリア
        /// </summary>
        public new void Clear()
        {
            // The list is marked modified even when it was already empty.
            m_bModify = true;
            // Removes one item at a time through RemoveAt so that every symbol's flag is reset;
            // the base Clear would leave the flags set.
            while (Count > 0)
            {
                RemoveAt(0);
            }
        }

        /// <summary>
        /// 指定したインデックスの要素を削除する。
        /// </summary>
        public new void RemoveAt(int nIndex)
        {
            this.Remove(base[nIndex]);
        }

        /// <summary>
        /// 指定した要素一致する最初の要素を削除する。
        /// </summary>
        public new void Remove(CustomizableLogicMonitorControl item)
        {
            // The flag is cleared even when item is not in the list.
            SetTargetFlag(item, false);
            m_bModify = true;
            base.Remove(item);
        }

        /// <summary>
        /// 末尾に要素を登録する。
        /// </summary>
        public new void Add(CustomizableLogicMonitorControl item)
        {
            // Nothing is reported when the list is full: the item is dropped, its flag is
            // untouched and IsModify does not change. A symbol that is already present is not
            // checked for and gets added again.
            if (IsMaxMonitorNum)
            {
                return;
            }

            SetTargetFlag(item, true);
            m_bModify = true;
            base.Add(item);
        }

        /// <summary>
        /// 機能コードの抽出
        /// </summary>
        public bool CollectMonitorFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
            foreach (CustomizableLogicMonitorControl monitor in this)
            {
                if (!monitor.CollectMonitorFunctionCode(monitorFuncCodeMng))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// トレースコードの抽出
        /// </summary>
        public bool CollectTraceFunctionCode(CstmzRtmWaveInfo rtmWaveInfo)
        {
            foreach (CustomizableLogicMonitorControl monitor in this)
            {
                if (!monitor.CollectTraceFunctionCode(rtmWaveInfo))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// ラインイメージの更新
        /// </summary>
        public void UpdateConnectorImage()
        {
            foreach (CustomizableLogicMonitorControl monitor in this)
            {
                monitor.UpdateConnectorImage();
            }
        }

        private void SetTargetFlag(CustomizableLogicMonitorControl item, bool bFlag)
        {
            // Which flag changes depends on the list's target, and each setter also redraws that
            // symbol's connectors.
            switch (m_eTarget)
            {
                case Targets.Monitor:
                    item.Monitor = bFlag;
                    break;

                case Targets.Trace:
                    item.Trace = bFlag;
                    break;
            }
        }

    }
}

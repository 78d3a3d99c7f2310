/*
 * Builds a drop-down of the numbers 1 to nMax, either flat or split into submenus of nGroupRange
 * items each. Numbers the assign list already holds as user-set steps are checked. MenuItemClick
 * passes on the clicked item, whose Tag holds the number. Initialize clears and rebuilds the
 * items, so it must run again whenever the maximum or the assign list changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// ステップ番号・優先順位を選ぶドロップダウンメニュー(1～最大値。グループ化するときは指定数ごとのサブメニュー)。
    /// 選んだ番号は項目のTagに入れて通知する
    /// </summary>
    public class CustomizableLogicStepNoContextMenuStrip : ContextMenuStrip
    {
        /// <summary>
        /// メニュー項目クリックのイベント引数
        /// </summary>
        public class MenuItemEventArgs : EventArgs
        {
            private readonly ToolStripMenuItem m_menuItem;

            public MenuItemEventArgs(ToolStripMenuItem menuItem)
            {
                m_menuItem = menuItem;
            }

            /// <summary>クリックされた項目(Tagに番号)</summary>
            public ToolStripMenuItem MenuItem
            {
                get { return m_menuItem; }
            }
        }

        /// <summary>
        /// メニュー項目クリックのイベントハンドラ
        /// </summary>
        public delegate void MenuItemEventHandler(object sender, MenuItemEventArgs e);

        /// <summary>
        /// メニュー項目クリック
        /// </summary>
        public event MenuItemEventHandler MenuItemClick;

        public CustomizableLogicStepNoContextMenuStrip(IContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// メニューを作り直す
        /// </summary>
        /// <param name="nMax">最大番号(1～nMaxを並べる)</param>
        /// <param name="nGroupRange">グループ化するときの1グループの個数</param>
        /// <param name="bGrouping">グループ化するかどうか</param>
        /// <param name="assignList">演算順リスト(ユーザ指定済みのステップ番号にチェックを付ける)</param>
        public void Initialize(int nMax, int nGroupRange, bool bGrouping, CustomizableLogicAssignList assignList)
        {
            this.Items.Clear();
            // A range below 1 would make the outer loop step by zero or less and never end, so
            // grouping is turned off instead.
            if (nGroupRange < 1)
            {
                bGrouping = false;
            }
            // Without grouping the step is nMax, so the loop runs once. With nMax 25 and a range
            // of 10, the groups are "1 - 10", "11 - 20" and "21 - 25". An nMax of 0 or less adds
            // nothing.
            for (int nStart = 1; nStart <= nMax; nStart += (bGrouping ? nGroupRange : nMax))
            {
                int nEnd = bGrouping ? Math.Min(nStart + nGroupRange - 1, nMax) : nMax;
                ToolStripItemCollection items = this.Items;
                if (bGrouping)
                {
                    ToolStripMenuItem groupItem = new ToolStripMenuItem(string.Format("{0} - {1}", nStart, nEnd));
                    this.Items.Add(groupItem);
                    // Numbers then go into the group's submenu instead of the top level.
                    items = groupItem.DropDownItems;
                }
                for (int nNo = nStart; nNo <= nEnd; nNo++)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(string.Format(CustomizableLogicResources.Menu_Format_TopNum2, nNo));
                    item.Tag = nNo;
                    // ContainsStepNoUser takes the number as a string; a null list leaves every
                    // item unchecked.
                    item.Checked = (assignList != null) && assignList.ContainsStepNoUser(nNo.ToString());
                    item.Click += menuItem_Click;
                    items.Add(item);
                }
            }
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null && MenuItemClick != null)
            {
                MenuItemClick(this, new MenuItemEventArgs(item));
            }
        }
    }
}

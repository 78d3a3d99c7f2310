/*
 * Builds a context menu with "none" and the numbers 1 to MaxOutputSelection, greys out numbers
 * that other outputs already use, and raises MenuItemClick with the chosen number. Initialize
 * clears and rebuilds the items, so it runs before each use. Each item carries its number in Tag,
 * which the click handler unboxes into the event arguments.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// 出力選択番号を選ぶメニュー(なし、1～出力選択の最大数。他の出力で使用中の番号は選べない)
    /// </summary>
    public class CustomizableLogicOutputSelectionContextMenuStrip : ContextMenuStrip
    {
        /// <summary>
        /// メニュー項目クリックのイベント引数
        /// </summary>
        public class MenuItemEventArgs : EventArgs
        {
            private readonly int m_nOutputSelection;

            public MenuItemEventArgs(int nOutputSelection)
            {
                m_nOutputSelection = nOutputSelection;
            }

            /// <summary>選んだ出力選択番号(0:なし)</summary>
            public int OutputSelection
            {
                get { return m_nOutputSelection; }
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

        public CustomizableLogicOutputSelectionContextMenuStrip()
        {
        }

        /// <summary>
        /// メニューを作り直す
        /// </summary>
        /// <param name="usedSelections">他の出力で使用中の出力選択番号</param>
        public void Initialize(List<int> usedSelections)
        {
            this.Items.Clear();
            // Entry 0 ("none") is always enabled, so an output can always be cleared.
            AddItem(0, CustomizableLogicResources.OutputSelection_None, true);
            for (int nSelection = 1; nSelection <= CustomizableLogicIni.CSTMINF.MaxOutputSelection; nSelection++)
            {
                // A null list enables every number. For example, with a maximum of 4 and used {2},
                // items 1, 3 and 4 are enabled and 2 is greyed out.
                AddItem(nSelection, nSelection.ToString(), usedSelections == null || !usedSelections.Contains(nSelection));
            }
        }

        private void AddItem(int nSelection, string strText, bool bEnabled)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(strText);
            item.Tag = nSelection;
            item.Enabled = bEnabled;
            item.Click += menuItem_Click;
            this.Items.Add(item);
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // Nothing is raised when no handler is attached.
            if (item != null && MenuItemClick != null)
            {
                MenuItemClick(this, new MenuItemEventArgs((int)item.Tag));
            }
        }
    }
}

/*
 * Event argument that passes the clicked menu item to handlers through a read-only property.
 */
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// クリック時にメニューアイテムを伝達するイベント引数のクラス
    /// </summary>
    public class CustomizableLogicMenuItemEventArgs
    {
        #region フィールド

        /// <summary>
        /// メニューアイテム
        /// </summary>
        private ToolStripMenuItem m_menuItem = new ToolStripMenuItem();

        #endregion フィールド

        /// <summary>
        /// The given item replaces the placeholder created at the field, and it may be null. The
        /// getter returns exactly what was passed in.
        /// </summary>
        public CustomizableLogicMenuItemEventArgs(ToolStripMenuItem menuItem)
        {
            m_menuItem = menuItem;
        }

        #region プロパティ

        /// <summary>
        /// メニューアイテム
        /// </summary>
        public ToolStripMenuItem MenuItem
        {
            get { return m_menuItem; }
        }

        #endregion プロパティ
    }
}

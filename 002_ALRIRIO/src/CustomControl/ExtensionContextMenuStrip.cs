/*
 * A context menu that remembers the control it was opened on, so item click handlers can read
 * RightClickControl after the menu is open.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace CustomControl
{
    /// <summary>
    /// 右クリックした時のコントロールを保持するように機能拡張したコンテキストメニュー
    /// </summary>
    public class ExtensionContextMenuStrip : ContextMenuStrip
    {
        /// <summary>
        /// 右クリックしたコントロール
        /// </summary>
        private Control m_rightClickControl;

        /// <summary>
        /// ExtensionContextMenuStripのコンストラクタ
        /// </summary>
        public ExtensionContextMenuStrip(IContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// 右クリックしたコントロール
        /// </summary>
        [Browsable(false)]
        public Control RightClickControl
        {
            get
            {
                return m_rightClickControl;
            }
        }

        /// <summary>
        /// 右クリックしたコントロールを取得(抽象型から具象型への変換)
        /// </summary>
        /// <typeparam name="TControl">具象型</typeparam>
        /// <returns>抽象型</returns>
        public TControl GetRightClickControl<TControl>() where TControl : Control
        {
            // Gives null when no source control was recorded or when it is not of the requested
            // type.
            return m_rightClickControl as TControl;
        }

        /// <summary>
        /// OpeningイベントのHandleメソッド
        /// </summary>
        /// <param name="e">Openingイベント引数</param>
        protected override void OnOpening(CancelEventArgs e)
        {
            // The source is stored before the base raises Opening, so Opening handlers can already
            // read it. The value then stays until the menu opens again.
            m_rightClickControl = SourceControl;        //右クリックしたコントロールを保持

            base.OnOpening(e);
        }
    }
}

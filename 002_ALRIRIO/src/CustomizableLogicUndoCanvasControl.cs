/*
 * User control that keeps a display scale, starting at 100, and applies it to its symbol child
 * controls and to its line list.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// ////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Undoキャンバスクラス
    /// </summary>
    public class CustomizableLogicUndoCanvasControl : UserControl
    {
        private CustomizableLogicDraggableControlGroup              m_draggableControlGroup = new CustomizableLogicDraggableControlGroup();
        private List<CustomizableLogicLine>                         m_lineList = new List<CustomizableLogicLine>();
        private int                                                 m_nDisplayScale = 100;

        /// <summary>
        /// スケール変更処理
        /// </summary>
        public void SetScale(int nScale)
        {
            // An exception in either loop is swallowed, so controls after the failing one keep
            // their old scale.
            try
            {
                m_nDisplayScale = nScale;

                // 記号の処理
                foreach (Control childControl in this.Controls)
                {
                    // Only children that are CustomizableLogicSymbolControl receive the scale;
                    // other child controls are left as they are.
                    if (childControl is CustomizableLogicSymbolControl)
                    {
                        (childControl as CustomizableLogicSymbolControl).SetScale(m_nDisplayScale);
                    }
                }
                // 線コントロールの更新
                foreach (CustomizableLogicLine line in m_lineList)
                {
                    // Lines are updated after the symbols, and ScaleChange takes no argument.
                    line.ScaleChange();
                }
            }
            catch
            {
            }
        }

    }
}

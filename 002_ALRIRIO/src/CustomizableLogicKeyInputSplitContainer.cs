/*
 * Split container that passes command keys and key events on to whichever control is set in
 * KeyInputControl. When none is set, SendCmdKey returns false, so the key counts as unhandled, and
 * SendKeyEvent does nothing.
 */
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// フォーカスを持っている間のキー入力を指定のコントロールに渡すスプリットコンテナ
    /// (キー入力コントロールからフォーカスを外した後もショートカットキーが効くようにする)
    /// </summary>
    public class CustomizableLogicKeyInputSplitContainer : SplitContainer, ICustomizableLogicKeyInputControl
    {
        /// <summary>
        /// キー入力を渡すコントロール
        /// </summary>
        public ICustomizableLogicKeyInputControl KeyInputControl { get; set; }

        public bool SendCmdKey(ref Message msg, Keys keyData)
        {
            return (KeyInputControl != null) && KeyInputControl.SendCmdKey(ref msg, keyData);
        }

        public void SendKeyEvent(KeyEventArgs e)
        {
            if (KeyInputControl != null)
            {
                KeyInputControl.SendKeyEvent(e);
            }
        }
    }
}

/*
 * Base form for property dialogs: setting ReadOnly stores the flag and then calls the overridable
 * UpdateUIMask, so a subclass can enable or disable its controls. A shared helper checks a text
 * box's length; on failure it shows a message with its MaxLength and moves focus back to the box.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ALRIRIO
{
    public class CustomizableLogicPropertyDialog : Form
    {
        private bool m_bReadOnly = false;
        public virtual bool ReadOnly
        {
            get { return m_bReadOnly; }
            set { m_bReadOnly = value; UpdateUIMask(); }
        }

        protected virtual void UpdateUIMask()
        {
        }

        /// <summary>
        /// TextBoxの内部文字数チェック
        /// </summary>
        /// <param name="textBox">対象TextBox</param>
        /// <returns>OKならtrue</returns>
        protected static bool CheckTextBoxInnerLength(TextBoxBase textBox)
        {
            if (!CommonParts.ControlFunc.IsInnerLength(textBox))
            {
                CustomizableLogicMsgBox.ShowStringLengthOver(textBox.MaxLength);

                CommonParts.ControlFunc.SetFocus(textBox);

                return false;
            }
            return true;
        }
    }
}

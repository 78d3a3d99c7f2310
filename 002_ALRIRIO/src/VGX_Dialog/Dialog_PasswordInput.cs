/*
 * Builds a prompt with a label, a password box, and OK and Cancel buttons. The caller reads
 * GetPassword after the dialog ends and does any matching itself.
 */
using System.Windows.Forms;
using ALRIRIO.Properties;

namespace VGX_Dialog
{
    /// <summary>
    /// パスワードの入力。入力した文字列の照合は呼び出し側が行う。
    /// </summary>
    public class Dialog_PasswordInput : Form
    {
        private readonly TextBox textBox_Password;

        public Dialog_PasswordInput()
        {
            textBox_Password = DialogLayout.NewPasswordBox();
            DialogLayout.Build(this, Resources.Str_Password,
                new Control[] { DialogLayout.NewLabel(Resources.Str_Password), textBox_Password },
                DialogLayout.NewButton(Resources.Str_ButtonOK, DialogResult.OK),
                DialogLayout.NewButton(Resources.Str_ButtonCancel, DialogResult.Cancel));
        }

        /// <summary>入力されたパスワード</summary>
        public string GetPassword
        {
            // Returns the box's current text, so an empty string when nothing was typed.
            get { return textBox_Password.Text; }
        }
    }
}

using System.Windows.Forms;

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
            DialogLayout.Build(this, "Password",
                new Control[] { DialogLayout.NewLabel("Password"), textBox_Password },
                DialogLayout.NewButton("OK", DialogResult.OK),
                DialogLayout.NewButton("Cancel", DialogResult.Cancel));
        }

        /// <summary>入力されたパスワード</summary>
        public string GetPassword
        {
            get { return textBox_Password.Text; }
        }
    }
}

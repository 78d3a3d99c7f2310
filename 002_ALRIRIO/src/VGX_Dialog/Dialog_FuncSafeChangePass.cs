/*
 * Changes the functional-safety password stored in the connected inverter. OK first reads the
 * stored password through Dialog_FuncSafeUnlock.ReadPassword. It then requires the typed current
 * value to match it, the two new entries to be identical, and the new value to parse as a ushort.
 * Only then does it write to the code named by PasswordCode. Each failed check shows a warning and
 * keeps the dialog open, and only a successful write sets DialogResult to OK.
 */
using System;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.Properties;

namespace VGX_Dialog
{
    /// <summary>
    /// 機能安全パスワードの変更。今のパスワードを接続中のインバータの値と照合し、
    /// 新しいパスワード (0～65535 の数字、確認入力と一致) をインバータへ書込む。
    /// </summary>
    public class Dialog_FuncSafeChangePass : Form
    {
        private readonly TextBox textBox_Current;
        private readonly TextBox textBox_New;
        private readonly TextBox textBox_Confirm;

        public Dialog_FuncSafeChangePass(WrapFuncCodeCollection funcCodeCollection)
        {
            textBox_Current = DialogLayout.NewPasswordBox();
            textBox_New = DialogLayout.NewPasswordBox();
            textBox_Confirm = DialogLayout.NewPasswordBox();
            // The button has no DialogResult, so a click does not close the form; the handler
            // decides.
            Button button_OK = DialogLayout.NewButton(Resources.Str_ButtonOK, DialogResult.None);
            button_OK.Click += button_OK_Click;
            DialogLayout.Build(this, Resources.Str_FuncSafe_ChangePass,
                new Control[] {
                    DialogLayout.NewLabel(Resources.Str_FuncSafe_CurrentPass), textBox_Current,
                    DialogLayout.NewLabel(Resources.Str_FuncSafe_NewPass), textBox_New,
                    DialogLayout.NewLabel(Resources.Str_FuncSafe_NewPassAgain), textBox_Confirm },
                button_OK, DialogLayout.NewButton(Resources.Str_ButtonCancel, DialogResult.Cancel));
            AcceptButton = button_OK;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            ushort password;
            if (!Dialog_FuncSafeUnlock.ReadPassword(out password))
            {
                return;
            }
            ushort current;
            // Input that is not a number, or is out of range such as 70000, fails parsing and is
            // treated as a wrong password.
            if (!ushort.TryParse(textBox_Current.Text, out current) || current != password)
            {
                Common.dispWarning(Resources.InfoMsg_PasswordError);
                return;
            }
            // The raw texts are compared, so "0123" and "123" count as different even though they
            // parse to the same number.
            if (textBox_New.Text != textBox_Confirm.Text)
            {
                Common.dispWarning(Resources.WarnMsg_PasswordConflict);
                return;
            }
            ushort newPassword;
            // Only values in 0..65535 are accepted; "65536" or "abc" give the not-satisfied
            // warning.
            if (!ushort.TryParse(textBox_New.Text, out newPassword))
            {
                Common.dispWarning(Resources.WarnMsg_PasswordNotSatisfy);
                return;
            }
            try
            {
                // The new value goes to the station returned by ReadKyoku. Any exception from
                // reading the station or writing is reported as not changed.
                PrdAdaptor.WriteFuncCode(PrdAdaptor.ReadKyoku(), Dialog_FuncSafeUnlock.PasswordCode(), newPassword);
            }
            catch
            {
                Common.dispWarning(Resources.WarnMsg_PasswordNotChanged);
                return;
            }
            Common.dispInfoOK(Resources.InfoMsg_PasswordChanged);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Any close other than a successful OK, including Cancel or the window's close box, shows
        /// the not-changed warning.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                Common.dispWarning(Resources.WarnMsg_PasswordNotChanged);
            }
            base.OnFormClosed(e);
        }
    }
}

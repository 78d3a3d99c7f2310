/*
 * Unlocks functional-safety codes by checking a typed password against the one read from the
 * connected inverter. The function code holding the password comes from the FuncSafety section of
 * XLoader.ini in the startup folder. ReadPassword and PasswordCode are internal static, so
 * Dialog_FuncSafeChangePass reuses them. OK closes with DialogResult.OK only on a match. The
 * change button closes with Cancel after setting changeFlg, so callers must check GetChangeFlg to
 * tell it from a plain cancel.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.Properties;

namespace VGX_Dialog
{
    /// <summary>
    /// 機能安全コードのロック解除。入力したパスワードを、接続中のインバータが持つ
    /// 機能安全パスワード (XLoader.ini [FuncSafety] PasswordCode のコード) と照合する。
    /// 一致すれば OK で閉じる。「パスワード変更」を押すと GetChangeFlg が true になって閉じる。
    /// </summary>
    public class Dialog_FuncSafeUnlock : Form
    {
        private const string INI_XLOADER_PATH = "XLoader.ini";
        private const string INI_SECTION_FUNCSAFETY = "FuncSafety";
        private const string INI_KEY_PASSWORDCODE = "PasswordCode";

        private readonly TextBox textBox_Password;
        private bool changeFlg;

        public Dialog_FuncSafeUnlock(WrapFuncCodeCollection funcCodeCollection)
        {
            textBox_Password = DialogLayout.NewPasswordBox();
            Button button_OK = DialogLayout.NewButton(Resources.Str_ButtonOK, DialogResult.None);
            button_OK.Click += button_OK_Click;
            // The button's Cancel result closes the form, and its click handler sets changeFlg so
            // the caller can tell this case apart.
            Button button_Change = DialogLayout.NewButton(Resources.Str_FuncSafe_ChangePassButton, DialogResult.Cancel);
            button_Change.Click += (sender, e) => changeFlg = true;
            DialogLayout.Build(this, Resources.Str_FuncSafe,
                new Control[] { DialogLayout.NewLabel(Resources.WarnMsg_SFPasswordProtection), textBox_Password },
                button_OK, button_Change, DialogLayout.NewButton(Resources.Str_ButtonCancel, DialogResult.Cancel));
            AcceptButton = button_OK;
        }

        /// <summary>パスワード変更が選ばれたか</summary>
        public bool GetChangeFlg()
        {
            return changeFlg;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            ushort password;
            // If the inverter cannot be read, ReadPassword has already warned, and the dialog
            // stays open.
            if (!ReadPassword(out password))
            {
                return;
            }
            ushort input;
            // Non-numeric input fails the same way as a wrong number. Selecting the text lets the
            // user retype at once.
            if (!ushort.TryParse(textBox_Password.Text, out input) || input != password)
            {
                Common.dispWarning(Resources.InfoMsg_PasswordError);
                textBox_Password.SelectAll();
                return;
            }
            Common.dispInfoOK(Resources.InfoMsg_FuncSafeUnlocked);
            DialogResult = DialogResult.OK;
        }

        /// <summary>機能安全パスワードを持つファンクションコード</summary>
        internal static string PasswordCode()
        {
            // The INI file is opened from Application.StartupPath on every call, so edits to it
            // apply without a restart.
            CIniReadCustom ini = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            return ini.GetIniString(INI_SECTION_FUNCSAFETY, INI_KEY_PASSWORDCODE);
        }

        /// <summary>
        /// 接続中のインバータから機能安全パスワードを読む。読めなければ警告を出して false。
        /// </summary>
        internal static bool ReadPassword(out ushort password)
        {
            // Set to 0 first because an out parameter must be assigned on every path, including
            // failure.
            password = 0;
            string code = PasswordCode();
            try
            {
                // An empty code name is thrown here, so it gets the same not-connected warning as
                // a failed read.
                if (code == "")
                {
                    throw new InvalidOperationException();
                }
                password = PrdAdaptor.ReadFuncCode(code);
                return true;
            }
            catch
            {
                Common.dispWarning(Resources.WarnMsg_NotConnectINV);
                return false;
            }
        }
    }
}

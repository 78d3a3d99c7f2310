/*
 * Shows a lock dialog with a password box and a confirmation box. On OK it validates the entry and
 * stores a SHA-256 hex digest of the password in the target node's Comm. The unlock dialog also
 * uses CreateComm and LayoutDialog, so it compares against the digest made here and shares this
 * layout. A failed check leaves the node untouched and keeps the dialog open.
 */
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// プロジェクト・ローカルFB・マスタFBにパスワードでロックをかけるダイアログ。
    /// パスワードはハッシュ値にしてノードのCommに保持する(Commが空でなければロック中)
    /// </summary>
    public class CustomizableLogicPasswordLockDialog : CustomizableLogicPropertyDialog
    {
        private readonly CustomizableLogicTreeNode m_tvnTarget;
        private readonly TextBox textBox_Password = new TextBox();
        private readonly TextBox textBox_PasswordConfirm = new TextBox();

        public CustomizableLogicPasswordLockDialog(CustomizableLogicDef.LockTargetTypes eTarget, CustomizableLogicTreeNode tvnTarget)
        {
            m_tvnTarget = tvnTarget;
            // Master FB targets get their own first explanation line; other targets share the
            // general one.
            string strExplanation = (eTarget == CustomizableLogicDef.LockTargetTypes.MasterFb)
                ? CustomizableLogicResources.Lock_LockDialog_Explanation1_MasterFB
                : CustomizableLogicResources.Lock_LockDialog_Explanation1;
            LayoutDialog(this, CustomizableLogicResources.Lock_LockTitle,
                new string[] { strExplanation, CustomizableLogicResources.Lock_LockDialog_Explanation2 },
                new TextBox[] { textBox_Password, textBox_PasswordConfirm }, button_OK_Click);
        }

        /// <summary>
        /// パスワードからロック情報(ハッシュ値)を作る
        /// </summary>
        internal static string CreateComm(string strPassword)
        {
            using (SHA256 sha = SHA256.Create())
            {
                StringBuilder builder = new StringBuilder();
                // Hashes the UTF-8 bytes and writes each byte as two lowercase hex digits (byte 10
                // becomes "0a"), so the result is always 64 characters. Unlocking depends on the
                // same password giving the same string.
                foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(strPassword)))
                {
                    builder.Append(b.ToString("x2"));
                }
                return builder.ToString();
            }
        }

        /// <summary>
        /// パスワードに使える文字か(英数字)
        /// </summary>
        internal static bool IsUsableChars(string strPassword)
        {
            // Only ASCII digits and letters pass. An empty string returns true, so length has to
            // be checked separately by the caller.
            foreach (char c in strPassword)
            {
                if (!((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z')))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 説明ラベルとパスワード入力欄を縦に並べ、OK/キャンセルボタンを置く
        /// </summary>
        internal static void LayoutDialog(Form form, string strTitle, string[] explanations, TextBox[] textBoxes, EventHandler okClick)
        {
            // Each label and text box pair takes 52 pixels, with the label at nTop and the box 22
            // pixels below. With two boxes the tops are 12 and 64, the buttons land at 116 and the
            // client height is 151. explanations needs at least as many entries as textBoxes.
            int nTop = 12;
            for (int i = 0; i < textBoxes.Length; i++)
            {
                Label label = new Label();
                label.Text = explanations[i];
                label.Location = new Point(12, nTop);
                label.Size = new Size(300, 20);
                textBoxes[i].Location = new Point(12, nTop + 22);
                textBoxes[i].Size = new Size(300, 20);
                textBoxes[i].PasswordChar = '*';
                // Typing is capped at the maximum length here, and button_OK_Click still checks
                // both bounds.
                textBoxes[i].MaxLength = CustomizableLogicDef.LOCK_PASSWORD_LENGTH_MAX;
                form.Controls.Add(label);
                form.Controls.Add(textBoxes[i]);
                nTop += 52;
            }
            Button buttonOK = new Button();
            buttonOK.Text = Properties.Resources.Str_ButtonOK;
            buttonOK.Location = new Point(156, nTop);
            buttonOK.Click += okClick;
            Button buttonCancel = new Button();
            buttonCancel.Text = Properties.Resources.Str_ButtonCancel;
            buttonCancel.Location = new Point(237, nTop);
            // Setting DialogResult.Cancel on the button makes the form close with Cancel without
            // needing a handler.
            buttonCancel.DialogResult = DialogResult.Cancel;
            form.Controls.Add(buttonOK);
            form.Controls.Add(buttonCancel);
            form.AcceptButton = buttonOK;
            form.CancelButton = buttonCancel;
            form.Text = strTitle;
            form.ClientSize = new Size(324, nTop + 35);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            string strPassword = textBox_Password.Text;
            string strMessage = null;
            // The checks run in this order: length, allowed characters, then confirmation. Only
            // the first failure is reported.
            if (strPassword.Length < CustomizableLogicDef.LOCK_PASSWORD_LENGTH_MIN || strPassword.Length > CustomizableLogicDef.LOCK_PASSWORD_LENGTH_MAX)
            {
                strMessage = CustomizableLogicResources.Lock_LockCheck_CharactersCount;
            }
            else if (!IsUsableChars(strPassword))
            {
                strMessage = CustomizableLogicResources.Lock_LockCheck_KindRestrictions;
            }
            else if (strPassword != textBox_PasswordConfirm.Text)
            {
                strMessage = CustomizableLogicResources.Lock_LockCheck_DifferentPassword;
            }
            if (strMessage != null)
            {
                Common.dispWarning(strMessage);
                // Focus goes back to the first box whichever check failed.
                CommonParts.ControlFunc.SetFocus(textBox_Password);
                return;
            }
            // Comm is written only after every check passes; a non-empty Comm marks the node as
            // locked.
            m_tvnTarget.Comm = CreateComm(strPassword);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

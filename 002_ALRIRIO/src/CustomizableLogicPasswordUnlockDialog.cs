/*
 * Unlocks a node by hashing the entered password with the lock dialog's CreateComm and clearing
 * Comm when the digest matches the stored one. A mismatch shows a warning and keeps the dialog
 * open.
 */
using System;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// パスワードでロックを外すダイアログ。パスワードが一致したときだけノードのロック情報(Comm)を消す
    /// </summary>
    public class CustomizableLogicPasswordUnlockDialog : CustomizableLogicPropertyDialog
    {
        private readonly CustomizableLogicTreeNode m_tvnTarget;
        private readonly TextBox textBox_Password = new TextBox();

        public CustomizableLogicPasswordUnlockDialog(CustomizableLogicDef.LockTargetTypes eTarget, CustomizableLogicTreeNode tvnTarget)
        {
            m_tvnTarget = tvnTarget;
            CustomizableLogicPasswordLockDialog.LayoutDialog(this, CustomizableLogicResources.Lock_UnlockTitle,
                new string[] { CustomizableLogicResources.Lock_UnlockDialog_Explanation1 },
                new TextBox[] { textBox_Password }, button_OK_Click);
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // CreateComm always returns 64 hex characters, so an empty Comm never matches and the
            // warning is shown.
            if (m_tvnTarget.Comm != CustomizableLogicPasswordLockDialog.CreateComm(textBox_Password.Text))
            {
                Common.dispWarning(CustomizableLogicResources.Lock_UnlockCheck_DifferentPassword);
                CommonParts.ControlFunc.SetFocus(textBox_Password);
                return;
            }
            // An empty Comm is what marks the node as no longer locked.
            m_tvnTarget.Comm = string.Empty;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

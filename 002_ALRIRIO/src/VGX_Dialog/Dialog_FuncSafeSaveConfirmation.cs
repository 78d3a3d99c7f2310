/*
 * Asks, when a screen with functional-safety codes unlocked is closed, whether to save, with Yes,
 * No and Cancel mapped directly to DialogResult values. The checkbox starts checked, and
 * CheckBox_Inv reports it so the caller can decide whether the inverter should store to EEPROM.
 */
using System.Windows.Forms;
using ALRIRIO.Properties;

namespace VGX_Dialog
{
    /// <summary>
    /// 機能安全コードを解除したまま画面を閉じる時の確認 (インバータの EEPROM へ保存させるか)。
    /// はい: Yes、いいえ: No、キャンセル: Cancel。
    /// </summary>
    public class Dialog_FuncSafeSaveConfirmation : Form
    {
        private readonly CheckBox checkBox_Inv;

        public Dialog_FuncSafeSaveConfirmation(string title)
        {
            checkBox_Inv = DialogLayout.NewCheckBox(Resources.Str_INVCloseSave, true);
            DialogLayout.Build(this, title,
                new Control[] { DialogLayout.NewLabel(Resources.Str_FuncsafeFileSaveConfirmationClosed), checkBox_Inv },
                DialogLayout.NewButton(Resources.Str_ButtonYes, DialogResult.Yes),
                DialogLayout.NewButton(Resources.Str_ButtonNo, DialogResult.No),
                DialogLayout.NewButton(Resources.Str_ButtonCancel, DialogResult.Cancel));
        }

        /// <summary>インバータの EEPROM へ保存させるか</summary>
        public bool CheckBox_Inv
        {
            get { return checkBox_Inv.Checked; }
        }
    }
}

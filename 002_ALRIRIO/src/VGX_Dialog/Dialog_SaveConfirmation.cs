/*
 * Asks, when the function code screen closes, whether to write to the inverter (or touch panel)
 * and whether to save to a file. The answer comes back as Yes, No or Cancel. The caller presets
 * the two check boxes through the properties and reads them back after the dialog ends.
 */
using System.Windows.Forms;
using ALRIRIO.Properties;

namespace VGX_Dialog
{
    /// <summary>
    /// ファンクションコード画面を閉じる時の保存確認 (インバータへ書込む / ファイルに保存する)。
    /// はい: Yes、いいえ: No、キャンセル: Cancel。
    /// </summary>
    public class Dialog_SaveConfirmation : Form
    {
        private readonly CheckBox checkBox_Inv;
        private readonly CheckBox checkBox_File;
        private readonly bool isTraceBackMode;

        /// <param name="title">画面の名前</param>
        /// <param name="tpFlg">1: タッチパネル接続中</param>
        /// <param name="isTraceBackMode">トレースバックから開いたデータ (インバータへは書かない)</param>
        /// <param name="stateFuncSafe">機能安全の解除状態</param>
        public Dialog_SaveConfirmation(string title, int tpFlg, bool isTraceBackMode, ALRIRIO.FuncCodeForm.SECRET_FUNCSAFE_STATE stateFuncSafe)
        {
            this.isTraceBackMode = isTraceBackMode;
            // A tpFlg of 1 picks the touch-panel wording; any other value picks the inverter
            // wording.
            checkBox_Inv = DialogLayout.NewCheckBox((tpFlg == 1) ? Resources.Str_TPCloseSave : Resources.Str_INVCloseSave, false);
            checkBox_File = DialogLayout.NewCheckBox(Resources.Str_SaveConfirmation_File, false);
            DialogLayout.Build(this, title,
                new Control[] { DialogLayout.NewLabel(Resources.Str_FileSaveConfirmationClosed), checkBox_Inv, checkBox_File },
                DialogLayout.NewButton(Resources.Str_ButtonYes, DialogResult.Yes),
                DialogLayout.NewButton(Resources.Str_ButtonNo, DialogResult.No),
                DialogLayout.NewButton(Resources.Str_ButtonCancel, DialogResult.Cancel));
        }

        /// <summary>
        /// インバータへ書込むか。書込む物が無い時とトレースバックのデータは選べない。
        /// </summary>
        public bool CheckBox_Inv
        {
            get { return checkBox_Inv.Checked; }
            set
            {
                // Trace-back data forces the box off whatever value is given; for example,
                // isTraceBackMode true with value true leaves it unchecked.
                checkBox_Inv.Checked = value && !isTraceBackMode;
                // Enabled follows the checked state, so a box set to false can't be ticked by the
                // user, while one set to true can still be cleared.
                checkBox_Inv.Enabled = checkBox_Inv.Checked;
            }
        }

        /// <summary>ファイルに保存するか</summary>
        public bool CheckBox_File
        {
            get { return checkBox_File.Checked; }
            set { checkBox_File.Checked = value; }
        }
    }
}

/*
 * Shows a dialog where the user picks one of two comparisons or closes without comparing, and
 * records the choice in CmpFlg for the caller to read once the form has closed: 0 for the
 * inverter/TP button, 1 for the file button, 2 for close or no choice. The second constructor also
 * presets the three checkboxes, which are backed directly by the IsChecked* properties, and shows
 * or hides the HW adjustment box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace VGX_Dialog
{
    /// <summary>
    /// 比較機能用ダイアログ実装クラス
    /// </summary>
    public partial class Dialog_Comp : Form
    {
        /// <summary>
        /// Starts at 2 in both constructors, so closing the form by any route other than the two
        /// compare buttons reports "no comparison".
        /// </summary>
        private byte cmpFlg;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Dialog_Comp(DataGridView tmpDgv, int TPFlg)
        {
            InitializeComponent();
            Icon_imgBox.Image = SystemIcons.Information.ToBitmap();

            // The same button is reused for both comparison kinds; only its caption changes, and
            // its click always yields CmpFlg 0.
            if (TPFlg == 0)
            {
                button_Inv.Text = ALRIRIO.Properties.Resources.Str_INVComp;
            }
            else
            {
                button_Inv.Text = ALRIRIO.Properties.Resources.Str_TPComp;
            }
            cmpFlg = 2;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Dialog_Comp(DataGridView tmpDgv, int TPFlg
            , bool isCheckedReadOnly, bool isCheckedCommunicationCode, bool isCheckedHWAdjustment, int stateSecretDecode)
        {
            InitializeComponent();
            // These setters write straight into the checkboxes, so they must run after
            // InitializeComponent has created the controls.
            IsCheckedReadOnly = isCheckedReadOnly;
            IsCheckedCommCode = isCheckedCommunicationCode;
            IsCheckedHWAdjustment = isCheckedHWAdjustment;
            Icon_imgBox.Image = SystemIcons.Information.ToBitmap();

            if (TPFlg == 0)
            {   //Check : インバータ比較 or TP比較選択時 
                button_Inv.Text = ALRIRIO.Properties.Resources.Str_INVComp;
            }
            else
            {
                button_Inv.Text = ALRIRIO.Properties.Resources.Str_TPComp;
            }

            // Only a value of 0 hides the HW adjustment box; any other value shows it.
            if (stateSecretDecode == 0)
            {//HW値調整を非表示
                checkBox_HWAdjustment.Visible = false;
            }
            else
            {//HW値調整を表示
                checkBox_HWAdjustment.Visible = true;
            }

            cmpFlg = 2;
        }

        /// <summary>
        /// Read-only to callers; it is meaningful after the dialog has closed.
        /// </summary>
        public byte CmpFlg
        {
            get { return cmpFlg; }
        }

        /// <summary>
        /// Ｗインバータのパラメータ情報と遠隔情報を比較するボタン押下
        /// </summary>
        private void button_Inv_Click(object sender, EventArgs e)
        {
            // The flag is set before Close so the caller sees it after ShowDialog returns.
            cmpFlg = 0;
            this.Close();
        }

        /// <summary>
        /// DDFファイル情報と遠隔情報を比較するボタン押下
        /// </summary>
        private void button_File_Click(object sender, EventArgs e)
        {
            cmpFlg = 1;
            this.Close();
        }

        /// <summary>
        /// 判定結果を表示しないよボタン押下
        /// </summary>
        private void button_Close_Click(object sender, EventArgs e)
        {
            // Close is also the form's CancelButton, so Esc leads here as well and yields 2.
            cmpFlg = 2;
            this.Close();
        }

        /// <summary>
        /// ReadOnly項目チェックボックスの状態取得用プロパティ
        /// 外部から設定したい場合はIsCheckedReadOnlyを設定して下さい
        /// </summary>
        public bool IsCheckedReadOnly
        {
            // The setter raises the checkbox's own change handling, as a user click would.
            get { return checkBox_ReadOnly.Checked; }
            set { checkBox_ReadOnly.Checked = value; }
        }

        /// <summary>
        /// 通信コード項目チェックボックスの状態取得用プロパティ
        /// 外部から設定したい場合はIsCheckedCommCodeを設定して下さい
        /// </summary>
        public bool IsCheckedCommCode
        {
            get { return checkBox_CommCode.Checked; }
            set { checkBox_CommCode.Checked = value; }
        }

        /// <summary>
        /// HW値調整項目チェックボックスの状態取得用プロパティ
        /// 外部から設定したい場合はIsCheckedHWAdjustmentを設定して下さい
        /// </summary>
        public bool IsCheckedHWAdjustment
        {
            get { return checkBox_HWAdjustment.Checked; }
            set { checkBox_HWAdjustment.Checked = value; }
        }
    }
}

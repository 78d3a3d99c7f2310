/*
 * Collects write options before function codes are sent to an inverter or touch panel: which set
 * of codes, how to store them, and whether to read back afterwards. tpFlg 1 switches every text to
 * the touch-panel variant. mode 1 shows the write-method group, and only then does
 * getWriteRadioButton report 0 or 1 instead of -1. Each radio group sits in its own panel, so a
 * choice in one does not clear the other. The caller reads GetRadioButton, getWriteRadioButton and
 * GetCheckBox after the dialog closes.
 */
using System.Windows.Forms;
using ALRIRIO.Properties;

namespace VGX_Dialog
{
    /// <summary>
    /// インバータ (タッチパネル) へ書込むファンクションコードの選択。
    /// GetRadioButton: 0 変更したコード、1 初期値から変えたコード、2 ユーザ定義、3 全コード。
    /// EEPROM の記憶選択コードがある機種 (mode 1) では書込み方法も選ぶ
    /// (getWriteRadioButton: 0 記憶選択コードに従う、1 EEPROM へ書込む、-1 選択なし)。
    /// GetCheckBox: 書込みの後に読み直す。
    /// </summary>
    public class Dialog_FuncWriteSelect : Form
    {
        private readonly RadioButton[] radioButton_Target;
        private readonly RadioButton radioButton_Followy97;
        private readonly RadioButton radioButton_WriteEEPROM;
        private readonly CheckBox checkBox_Read;
        /// <summary>
        /// Fixed at construction from mode; it controls both the group's visibility and
        /// getWriteRadioButton.
        /// </summary>
        private readonly bool isSelectWriteMode;

        /// <param name="tpFlg">1: タッチパネル</param>
        /// <param name="mode">1: 書込み方法を選ぶ</param>
        public Dialog_FuncWriteSelect(int tpFlg, int mode)
        {
            bool isTP = (tpFlg == 1);
            radioButton_Target = new RadioButton[] {
                DialogLayout.NewRadioButton(isTP ? Resources.Str_TPWriteEditCode : Resources.Str_InvWriteEditCode),
                DialogLayout.NewRadioButton(isTP ? Resources.Str_TPWriteShipmentCode : Resources.Str_INVWriteShipmentCode),
                DialogLayout.NewRadioButton(isTP ? Resources.Str_TPWriteUserCode : Resources.Str_INVWriteUserCode),
                DialogLayout.NewRadioButton(isTP ? Resources.Str_TPWriteAllCode : Resources.Str_INVWriteAllCode) };
            // The first target is preselected, so GetRadioButton starts at 0.
            radioButton_Target[0].Checked = true;
            GroupBox groupBox_Target = NewGroup(radioButton_Target);

            isSelectWriteMode = (mode == 1);
            radioButton_Followy97 = DialogLayout.NewRadioButton(Resources.Str_FuncWriteSelect_FollowY97);
            radioButton_WriteEEPROM = DialogLayout.NewRadioButton(Resources.Str_FuncWriteSelect_EEPROM);
            // The default is set even when the group is hidden, but a hidden group still reports
            // -1.
            radioButton_Followy97.Checked = true;
            GroupBox groupBox_WriteMode = NewGroup(new RadioButton[] { radioButton_Followy97, radioButton_WriteEEPROM });
            // The group is always built and only hidden, so the layout passed to Build does not
            // depend on mode.
            groupBox_WriteMode.Visible = isSelectWriteMode;

            checkBox_Read = DialogLayout.NewCheckBox(isTP ? Resources.Str_TPWriteReadCode : Resources.Str_INVWriteReadCode, false);

            DialogLayout.Build(this, isTP ? Resources.Str_TPWriteSelect : Resources.Str_InvWriteSelect,
                new Control[] { groupBox_Target, groupBox_WriteMode, checkBox_Read },
                DialogLayout.NewButton(Resources.Str_ButtonOK, DialogResult.OK),
                DialogLayout.NewButton(Resources.Str_ButtonCancel, DialogResult.Cancel));
        }

        /// <summary>
        /// Wraps the buttons in a top-down auto-sizing panel inside an auto-sizing GroupBox. Both
        /// grow and shrink to fit the buttons.
        /// </summary>
        private static GroupBox NewGroup(RadioButton[] radioButtons)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.FlowDirection = FlowDirection.TopDown;
            panel.AutoSize = true;
            panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panel.Controls.AddRange(radioButtons);
            GroupBox groupBox = new GroupBox();
            groupBox.AutoSize = true;
            groupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // 枠はボタンの並びに合わせる (Fill で置くと Mono では並べ直すたびに枠が伸びる)
            panel.Location = groupBox.DisplayRectangle.Location;
            groupBox.Controls.Add(panel);
            return groupBox;
        }

        /// <summary>書込むコード (0 変更、1 初期値から変更、2 ユーザ定義、3 全て)</summary>
        public int GetRadioButton
        {
            get
            {
                // The index follows array order, so a checked third button returns 2. -1 is
                // returned only if no button is checked.
                for (int i = 0; i < radioButton_Target.Length; i++)
                {
                    if (radioButton_Target[i].Checked)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        /// <summary>書込み方法 (0 記憶選択コードに従う、1 EEPROM へ書込む、-1 選択なし)</summary>
        public int getWriteRadioButton
        {
            get
            {
                // Returns -1 whenever the group was hidden, regardless of which radio is checked.
                if (!isSelectWriteMode)
                {
                    return -1;
                }
                // Any state other than Followy97 checked reports 1.
                return radioButton_Followy97.Checked ? 0 : 1;
            }
        }

        /// <summary>書込みの後に読み直す</summary>
        public bool GetCheckBox
        {
            get { return checkBox_Read.Checked; }
        }
    }
}

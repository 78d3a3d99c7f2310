/*
 * Offers a drop-down of initialization kinds built from a comma-separated string and reports the
 * chosen index and text. SetIniComboBox must be called after construction to fill the list. It
 * also enables the form's AcceptButton only when at least one entry exists.
 */
using System.Windows.Forms;
using ALRIRIO.Properties;

namespace VGX_Dialog
{
    /// <summary>
    /// インバータの初期化の種類を選ぶ (データ初期化・機能安全の初期化)。
    /// </summary>
    public class Dialog_FuncInit : Form
    {
        /// <summary>
        /// DropDownList style means the text always matches a list entry.
        /// </summary>
        private readonly ComboBox comboBox_Init;

        public Dialog_FuncInit()
        {
            comboBox_Init = new ComboBox();
            comboBox_Init.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_Init.Width = 340;
            DialogLayout.Build(this, Resources.Str_InitSettingNum,
                new Control[] { comboBox_Init },
                DialogLayout.NewButton(Resources.Str_ButtonOK, DialogResult.OK),
                DialogLayout.NewButton(Resources.Str_ButtonCancel, DialogResult.Cancel));
        }

        /// <summary>
        /// 初期化の種類をカンマ区切りの一覧 ("H03=1 全データ初期化,...") から並べ、先頭を選ぶ
        /// </summary>
        public void SetIniComboBox(string initList)
        {
            comboBox_Init.Items.Clear();
            // Empty pieces are dropped, so "A,,B," gives two items; GetComboIndex counts only the
            // kept items.
            foreach (string item in initList.Split(','))
            {
                if (item != "")
                {
                    comboBox_Init.Items.Add(item);
                }
            }
            if (comboBox_Init.Items.Count > 0)
            {
                comboBox_Init.SelectedIndex = 0;
            }
            ((Button)AcceptButton).Enabled = comboBox_Init.Items.Count > 0;
        }

        /// <summary>選んだ種類の番号</summary>
        public int GetComboIndex
        {
            // Returns -1 when the list is empty.
            get { return comboBox_Init.SelectedIndex; }
        }

        /// <summary>選んだ種類の文字列</summary>
        public string GetComboTex
        {
            get { return comboBox_Init.Text; }
        }
    }
}

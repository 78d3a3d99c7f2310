/*
 * A user control with a read-only function-code box and a drop-down for choosing either a signal
 * (input/output number) or an FB input/output number. The caller sets FileType, KisyuInfo,
 * FbInOutCount, the current InOutNo or FbInOutNo and the disabled FB numbers, then calls
 * Initialize. Initialize builds the choices in a fixed order (none, FB numbers, then signals) and
 * selects the one matching the current numbers. UpdateData later copies the chosen entry back into
 * InOutNo and FbInOutNo. Setting the numbers alone does not change the drop-down until Initialize
 * runs again.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// 入力・出力シンボルのプロパティダイアログで、信号(入出力番号)またはFB入出力番号を選ぶコントロール
    /// </summary>
    public class CustomizableLogicInOutPropertyControl : UserControl
    {
        /// <summary>
        /// 選択肢1つ分(信号の番号、またはFB入出力番号)
        /// </summary>
        private class SelectionItem
        {
            /// <summary>
            /// This is empty for FB entries. The "none" entry carries the none item's number.
            /// </summary>
            public string InOutNo = string.Empty;
            /// <summary>
            /// A value of 0 marks a signal or "none" entry, and values from 1 up mark FB
            /// input/output numbers. Initialize and UpdateData use this to tell the two kinds
            /// apart.
            /// </summary>
            public int FbInOutNo = 0;
            public string Text = string.Empty;

            /// <summary>
            /// The drop-down shows each entry through ToString, so Text is the visible label.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        private readonly Label label_FunctionCode = new Label();
        private readonly TextBox textBox_FunctionCode = new TextBox();
        private readonly Label label_InOutNo = new Label();
        private readonly ComboBox comboBox_InOutNo = new ComboBox();

        /// <summary>選択できないFB入出力番号(他のシンボルで使用中)</summary>
        private readonly List<int> m_disableFbInOutNoList = new List<int>();

        /// <summary>
        /// Input is the default until FileType is set, which also decides the none entry and the
        /// signal list that Initialize loads.
        /// </summary>
        private CustomizableLogicInOutSetting.FileTypes m_eFileType = CustomizableLogicInOutSetting.FileTypes.StepInput;
        private string m_strInOutNo = string.Empty;
        private int m_nFbInOutNo = 0;
        private string m_strFunctionCode = string.Empty;
        private bool m_bReadOnly = false;

        public CustomizableLogicInOutPropertyControl()
        {
            label_FunctionCode.Text = CustomizableLogicResources.CompareResultFile_Column_FuncCode;
            label_FunctionCode.Location = new Point(0, 3);
            label_FunctionCode.Size = new Size(100, 20);
            textBox_FunctionCode.ReadOnly = true;
            textBox_FunctionCode.Location = new Point(104, 0);
            textBox_FunctionCode.Size = new Size(190, 20);
            label_InOutNo.Location = new Point(0, 29);
            label_InOutNo.Size = new Size(100, 20);
            comboBox_InOutNo.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_InOutNo.Location = new Point(104, 26);
            comboBox_InOutNo.Size = new Size(190, 20);
            this.Controls.Add(label_FunctionCode);
            this.Controls.Add(textBox_FunctionCode);
            this.Controls.Add(label_InOutNo);
            this.Controls.Add(comboBox_InOutNo);
            this.Size = new Size(300, 52);
        }

        /// <summary>機種(対象機種の信号だけを並べる)</summary>
        public CustomizableLogicKisyuInfo KisyuInfo { get; set; }

        /// <summary>FBで使用できる入出力の数(0:FB入出力なし)</summary>
        public int FbInOutCount { get; set; }

        /// <summary>入力か出力か</summary>
        public CustomizableLogicInOutSetting.FileTypes FileType
        {
            get { return m_eFileType; }
            set
            {
                m_eFileType = value;
                // Only OutputFunction gets the output label. Every other file type shows the input
                // label.
                label_InOutNo.Text = (value == CustomizableLogicInOutSetting.FileTypes.OutputFunction)
                    ? CustomizableLogicResources.InOut_Label_Output : CustomizableLogicResources.InOut_Label_Input;
            }
        }

        /// <summary>入出力番号(信号)</summary>
        public string InOutNo
        {
            get { return m_strInOutNo; }
            // Setting this does not move the drop-down selection. Call Initialize to reselect.
            set { m_strInOutNo = value; }
        }

        /// <summary>FB入出力番号(0:FB入出力ではない)</summary>
        public int FbInOutNo
        {
            get { return m_nFbInOutNo; }
            set { m_nFbInOutNo = value; }
        }

        /// <summary>ファンクションコード(表示のみ。UpdateFunctionCodeで反映)</summary>
        public string FunctionCode
        {
            get { return m_strFunctionCode; }
            // The display refreshes immediately, unlike InOutNo and FbInOutNo.
            set { m_strFunctionCode = value; UpdateFunctionCode(); }
        }

        /// <summary>選択できないFB入出力番号</summary>
        public List<int> DiableFbInOutNoList
        {
            get { return m_disableFbInOutNoList; }
        }

        /// <summary>読み取り専用かどうか</summary>
        public bool ReadOnly
        {
            get { return m_bReadOnly; }
            // This only enables or disables the drop-down. The function-code box is always
            // read-only.
            set { m_bReadOnly = value; comboBox_InOutNo.Enabled = !value; }
        }

        /// <summary>
        /// 選択肢を作り、現在の番号を選ぶ
        /// </summary>
        public void Initialize()
        {
            // Clearing first lets Initialize be called again without duplicating entries.
            comboBox_InOutNo.Items.Clear();
            CustomizableLogicInOutItemSetting none = CustomizableLogicInOutItemSetting.CreateNone(m_eFileType);
            // The none entry is always at index 0, which is the fallback selection when nothing
            // matches.
            AddItem(none.No, 0, none.MenuItemText);
            for (int nNo = 1; nNo <= FbInOutCount; nNo++)
            {
                // The control's own FB number stays selectable even if it is in the disabled list.
                // For example, with FbInOutCount 4, disabled {2,3} and current 3, the list offers
                // 1, 3 and 4.
                if (nNo == m_nFbInOutNo || !m_disableFbInOutNoList.Contains(nNo))
                {
                    AddItem(string.Empty, nNo, CustomizableLogicInOutItemSetting.GetFbInOutString(m_eFileType, nNo));
                }
            }
            // When no setting is available for the file type, only the none and FB entries are
            // offered.
            CustomizableLogicInOutSetting setting = CustomizableLogicGlobal.GetInOutSetting(m_eFileType);
            if (setting != null)
            {
                foreach (CustomizableLogicInOutGroupSetting group in setting.GroupList)
                {
                    foreach (CustomizableLogicInOutItemSetting item in group.ItemList)
                    {
                        // With KisyuInfo null, every item of every group is listed.
                        if (KisyuInfo != null && !item.IsTargetKisyu(KisyuInfo))
                        {
                            continue;
                        }
                        AddItem(item.No, 0, item.GetSelectedSignalText(true));
                        // Items with open/close get a second entry that carries the inverse number
                        // and the opposite signal text.
                        if (item.HasOpenClose)
                        {
                            AddItem(item.InverseNo, 0, item.GetSelectedSignalText(false));
                        }
                    }
                }
            }

            // Index 0 (the none entry) is selected first, so it stays selected when no entry below
            // matches.
            comboBox_InOutNo.SelectedIndex = 0;
            for (int i = 0; i < comboBox_InOutNo.Items.Count; i++)
            {
                SelectionItem selection = (SelectionItem)comboBox_InOutNo.Items[i];
                // When an FB number is set, entries match on it alone. Otherwise only entries with
                // FbInOutNo 0 and the same InOutNo match, and the first one in list order wins.
                if ((m_nFbInOutNo >= 1) ? (selection.FbInOutNo == m_nFbInOutNo) : (selection.FbInOutNo == 0 && selection.InOutNo == m_strInOutNo))
                {
                    comboBox_InOutNo.SelectedIndex = i;
                    break;
                }
            }
            UpdateFunctionCode();
        }

        private void AddItem(string strInOutNo, int nFbInOutNo, string strText)
        {
            comboBox_InOutNo.Items.Add(new SelectionItem() { InOutNo = strInOutNo, FbInOutNo = nFbInOutNo, Text = strText });
        }

        /// <summary>
        /// 選択内容を番号に反映する
        /// </summary>
        /// <returns>選択されていればtrue</returns>
        public bool UpdateData()
        {
            // This is null when no entry is selected.
            SelectionItem selection = comboBox_InOutNo.SelectedItem as SelectionItem;
            if (selection == null)
            {
                // Focus moves to the drop-down so the user can pick an entry. The false result
                // tells the caller not to continue.
                CommonParts.ControlFunc.SetFocus(comboBox_InOutNo);
                return false;
            }
            // Both fields are replaced together, so choosing a signal resets FbInOutNo to 0 and
            // choosing an FB entry sets InOutNo to an empty string.
            m_nFbInOutNo = selection.FbInOutNo;
            m_strInOutNo = selection.InOutNo;
            return true;
        }

        /// <summary>
        /// ファンクションコードの表示を更新する
        /// </summary>
        public void UpdateFunctionCode()
        {
            // An empty or null code shows the placeholder resource text instead of a blank box.
            textBox_FunctionCode.Text = string.IsNullOrEmpty(m_strFunctionCode) ? CustomizableLogicResources.Property_FunctionCodeEmpty : m_strFunctionCode;
        }
    }
}

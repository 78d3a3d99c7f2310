/*
 * Lets the user re-pick the model, region, voltage and capacity indices plus the definition file
 * for the file information tab. The four combo boxes form a cascade: model feeds the region list,
 * region feeds the voltage list, and voltage feeds the capacity list. Each refill selects index 0,
 * which raises SelectedIndexChanged and refreshes the next level down. In the constructor,
 * isLoading and the late attachment of handlers keep the initial fill from replacing the
 * definition file. A model change looks up that model's default definition file, and Browse can
 * override it. The caller reads the Index properties and PathDefineFile after OK.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.Properties;

namespace VGX_Dialog
{
    /// <summary>
    /// ファイル情報タブの「設定」: 機種・仕向地・電圧・容量と定義ファイルを選び直す。
    /// 機種を変えると定義ファイルはその機種の既定のファイルになる (「参照」で選ぶこともできる)。
    /// </summary>
    public class Dialog_FuncCode_SettingSelect : Form
    {
        private readonly ComboBox comboBox_Mode;
        private readonly ComboBox comboBox_Region;
        private readonly ComboBox comboBox_Voltage;
        private readonly ComboBox comboBox_Capacity;
        private readonly Label label_File;
        /// <summary>
        /// Starts as the caller's path and is replaced only by a successful model lookup or an
        /// accepted Browse.
        /// </summary>
        private string pathDefineFile;
        /// <summary>
        /// True only during the constructor's initial fill, so the model handler does not swap the
        /// definition file then.
        /// </summary>
        private bool isLoading;

        public Dialog_FuncCode_SettingSelect(int indexMode, int indexRegion, int indexVoltage, int indexCapacity, string pathDefineFile, int nCustomizableOnly)
        {
            this.pathDefineFile = pathDefineFile;
            comboBox_Mode = NewComboBox();
            comboBox_Region = NewComboBox();
            comboBox_Voltage = NewComboBox();
            comboBox_Capacity = NewComboBox();
            // Only the file name is shown; the full path is kept in pathDefineFile.
            label_File = DialogLayout.NewLabel(Path.GetFileName(pathDefineFile));
            Button button_File = DialogLayout.NewButton(Resources.Str_SettingSelect_Browse, DialogResult.None);
            button_File.Click += button_File_Click;

            DialogLayout.Build(this, Resources.StrSettingItem,
                new Control[] {
                    DialogLayout.NewLabel(Resources.Str_SettingSelect_Model), comboBox_Mode,
                    DialogLayout.NewLabel(Resources.Str_SettingSelect_Region), comboBox_Region,
                    DialogLayout.NewLabel(Resources.Str_SettingSelect_Voltage), comboBox_Voltage,
                    DialogLayout.NewLabel(Resources.Str_SettingSelect_Capacity), comboBox_Capacity,
                    DialogLayout.NewLabel(Resources.Str_SettingSelect_DefineFile), label_File, button_File },
                DialogLayout.NewButton(Resources.Str_ButtonOK, DialogResult.OK),
                DialogLayout.NewButton(Resources.Str_ButtonCancel, DialogResult.Cancel));

            // 今の設定を選んだ状態で開く (機種変更による定義ファイルの切替えはしない)
            isLoading = true;
            // Each list is fetched with the indices passed in. No SelectedIndexChanged handlers
            // are attached yet, so these fills do not cascade.
            Fill(comboBox_Mode, API.GetModelList(), indexMode);
            Fill(comboBox_Region, API.GetRegionList(indexMode), indexRegion);
            Fill(comboBox_Voltage, API.GetVoltageList(indexRegion, indexMode), indexVoltage);
            Fill(comboBox_Capacity, API.GetCapacityList(indexRegion, indexMode, indexVoltage), indexCapacity);
            isLoading = false;

            // カスタマイズロジックだけのファイルは機種を変えられない
            comboBox_Mode.Enabled = (nCustomizableOnly == 0);

            // The handlers are attached only after the initial fill, so opening the dialog keeps
            // the caller's region, voltage and capacity.
            comboBox_Mode.SelectedIndexChanged += comboBox_Mode_SelectedIndexChanged;
            // A region change refills the voltage list at index 0. That raises the voltage
            // handler, which in turn refills capacity.
            comboBox_Region.SelectedIndexChanged += (sender, e) =>
                Fill(comboBox_Voltage, API.GetVoltageList(IndexRegion, IndexMode), 0);
            comboBox_Voltage.SelectedIndexChanged += (sender, e) =>
                Fill(comboBox_Capacity, API.GetCapacityList(IndexRegion, IndexMode, IndexVoltage), 0);
        }

        /// <summary>機種 (回路方式)</summary>
        public int IndexMode
        {
            get { return comboBox_Mode.SelectedIndex; }
        }

        /// <summary>仕向地</summary>
        public int IndexRegion
        {
            get { return comboBox_Region.SelectedIndex; }
        }

        /// <summary>電圧階級</summary>
        public int IndexVoltage
        {
            get { return comboBox_Voltage.SelectedIndex; }
        }

        /// <summary>容量</summary>
        public int IndexCapacity
        {
            get { return comboBox_Capacity.SelectedIndex; }
        }

        /// <summary>定義ファイルのフルパス</summary>
        public string PathDefineFile
        {
            get { return pathDefineFile; }
        }

        /// <summary>
        /// DropDownList keeps the user from typing free text, so SelectedIndex always refers to a
        /// list entry or is -1.
        /// </summary>
        private static ComboBox NewComboBox()
        {
            ComboBox comboBox = new ComboBox();
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Width = 260;
            return comboBox;
        }

        /// <summary>一覧を入れ替えて index を選ぶ (範囲外は先頭)</summary>
        private static void Fill(ComboBox comboBox, string[] items, int index)
        {
            // With an empty array no index is set, so the Index property returns -1. An
            // out-of-range request falls back to 0; for example, index 5 with 3 items selects 0.
            comboBox.Items.Clear();
            comboBox.Items.AddRange(items);
            if (items.Length > 0)
            {
                comboBox.SelectedIndex = (index >= 0 && index < items.Length) ? index : 0;
            }
        }

        private unsafe void comboBox_Mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while the constructor is filling the lists.
            if (isLoading)
            {
                return;
            }
            // 機種の定義ファイルを探す
            byte[] buffer = new byte[500];
            int ret;
            // The buffer is pinned so the API can write the path into it through a pointer; the
            // result is bounded by the 500 bytes.
            fixed (byte* p = buffer)
            {
                ret = API.Loader_Func_File_Search_Get(IndexMode, (char*)p);
            }
            // A nonzero return keeps the previous path and label, but the region list below is
            // still refreshed.
            if (ret != 0)
            {
                Common.dispWarning(Resources.WarnMsg_DefineFileNotFound);
            }
            else
            {
                // The bytes are decoded with the system's default code page and cut at the first
                // NUL. For example, "C:\d\a.csv" followed by NULs gives "C:\d\a.csv".
                pathDefineFile = Encoding.Default.GetString(buffer).Split('\0')[0];
                label_File.Text = Path.GetFileName(pathDefineFile);
            }
            // Refilling the region list at index 0 cascades through voltage and capacity via their
            // handlers.
            Fill(comboBox_Region, API.GetRegionList(IndexMode), 0);
        }

        private void button_File_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // The filter is description|pattern, where the pattern is the current model's file
                // header followed by *.csv; header H gives H*.csv.
                dlg.Filter = Resources.OpenDlg_Filter_Parameter_Files + "|" + API.GetFileHeader(IndexMode) + "*.csv";
                if (!string.IsNullOrEmpty(pathDefineFile))
                {
                    // Browsing starts in the folder of the current definition file when one is
                    // set.
                    dlg.InitialDirectory = Path.GetDirectoryName(pathDefineFile);
                }
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The path changes only when the file dialog returns OK.
                    pathDefineFile = dlg.FileName;
                    label_File.Text = Path.GetFileName(pathDefineFile);
                }
            }
        }
    }
}

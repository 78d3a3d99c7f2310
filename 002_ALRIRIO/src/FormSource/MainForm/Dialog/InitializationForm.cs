/*
 * Two startup dialogs each let the user pick one value from a drop-down list and write it into the
 * shared MainSetting.Default user settings before closing. The region dialog fills its list from
 * API.GetInstallRegionList when it is constructed and stores the chosen text in RegionSpecText.
 * The language dialog offers two fixed entries and maps the chosen index to a language code, which
 * it stores in both Language and SelectLanguage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ALRIRIO.FormSource.MainForm.Dialog
{
    /// <summary>
    /// Pairs a display name, the first constructor argument, with a region spec value, the second.
    /// </summary>
    internal struct RegionSpecData
    {
        public string RegionSpecName;
        public string RegionSpec;

        public RegionSpecData(string para1, string para2)
        {
            this.RegionSpecName = para1;
            this.RegionSpec = para2;
        }
    }
    /// <summary>
    /// [地区コード用]初期ダイアログ画面クラス
    /// </summary>
    public partial class InitializationRegionSpecForm : Form
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InitializationRegionSpecForm()
        {
            this.InitializeComponent();
            // Fills the list and preselects the first installed region, if there is one.
            AddComboBox_Select(0);
        }

        private void AddComboBox_Select(int index)
        {
            // Rebuilds the combo box from scratch on each call; index is the entry to preselect.
            List<string> ListReg = new List<string>(API.GetInstallRegionList());

            this.RegionSpacecomboBox.Items.Clear();
            foreach (string str in ListReg)
            {
                this.RegionSpacecomboBox.Items.Add(str);
            }
            // Guards against an empty or short list. With no installed regions nothing is selected
            // and Text stays empty, and OK then writes that empty text to the setting.
            if (index < this.RegionSpacecomboBox.Items.Count)
            {
                this.RegionSpacecomboBox.SelectedIndex = index;
            }
        }


        private void OK_button_Click(object sender, EventArgs e)
        {
            // Writes only when the choice differs from the stored text, so an unchanged selection
            // leaves the setting untouched.
            if (SettingFile.MainSetting.Default.RegionSpecText != this.RegionSpacecomboBox.Text)
            {
                SettingFile.MainSetting.Default.RegionSpecText = this.RegionSpacecomboBox.Text;
            }

            this.Close();
        }
    }

    /// <summary>
    /// 初期ダイアログ画面クラス
    /// </summary>
    public partial class InitializationLanguageForm : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InitializationLanguageForm()
        {
            InitializeComponent();
            this.LanguagecomboBox.Items.Add(Properties.Resources.Str_Japanese);
            this.LanguagecomboBox.Items.Add(Properties.Resources.Str_English);
            // Index 1 preselects the second entry, which OK maps to "us".
            this.LanguagecomboBox.SelectedIndex = 1;
        }
        /// <summary>
        ///[OK] ボタン押下
        /// </summary>
        /// <param name="sender">イベントハンドラを追加した側からの参照</param>
        /// <param name="e">イベント引数</param>
        private void OKbutton_Click(object sender, EventArgs e)
        {
            int index = 0;
            index = this.LanguagecomboBox.SelectedIndex;

            // Index 0 maps to "ja" and index 1 to "us". Any other index, such as -1 when nothing
            // is selected, falls back to "us". Language and SelectLanguage always receive the same
            // code.
            switch (index)
            {
                case 0:       //日本語
                    SettingFile.MainSetting.Default.Language = "ja";
                    SettingFile.MainSetting.Default.SelectLanguage = "ja";
                    break;
                case 1:      //英語
                    SettingFile.MainSetting.Default.Language = "us";
                    SettingFile.MainSetting.Default.SelectLanguage = "us";
                    break;
                default:
                    SettingFile.MainSetting.Default.Language = "us";
                    SettingFile.MainSetting.Default.SelectLanguage = "us";
                    break;
            }

            this.Close();
        }
    }
}

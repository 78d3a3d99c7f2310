/*
 * A modal picker lists the entries reported by API.Loader_Func_KisyuString_Get and stores the
 * chosen one in MainSetting.Default.CurrentInv. On Load it has the API fill a 500-byte buffer,
 * decodes it as comma-separated text that ends at the first NUL, and fills the drop-down. It then
 * preselects the entry that matches the stored CurrentInv, or the first entry when nothing is
 * stored. OK returns DialogResult.OK and saves the item only when one is selected. Cancel, or OK
 * with an empty list, returns DialogResult.Cancel and leaves the setting as it was.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace ALRIRIO.FormSource.RealTimeTrace.Dialog
{
    public partial class Dialog_InvSelect : Form
    {
        private int index;
        /// <summary>
        /// コンストラクタ
        /// 20170706追加
        /// </summary>
        public Dialog_InvSelect(int invIndex)
        {
            index = invIndex;
            InitializeComponent();
        }

        /// <summary>
        /// [OK]ボタン.クリックイベント時処理
        /// 20170706追加
        /// </summary>
        /// <param name="sender">オブジェクトソース</param>
        /// <param name="e">イベント引数</param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // With no item selected, for example when the list came back empty, the dialog reports
            // Cancel and CurrentInv is not changed.
            if (this.comboBox_InvSelect.SelectedItem == null)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                // Stores the displayed text of the selection, which is one of the comma-separated
                // entries read on Load.
                FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv = this.comboBox_InvSelect.SelectedItem.ToString();
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }

        /// <summary>
        ///[キャンセル]ボタン.クリックイベント時処理
        ///20170706追加 
        /// </summary>
        /// <param name="sender">オブジェクトソース</param>
        /// <param name="e">イベント引数</param>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Dialog_InvSelect.Loadイベント時処理
        /// </summary>
        /// <param name="sender">オブジェクトソース</param>
        /// <param name="e">イベント引数</param>
        private void Dialog_InvSelect_Load(object sender, EventArgs e)
        {
            this.comboBox_InvSelect.Items.Clear();

            // The API writes into this fixed 500-byte buffer, and fixed pins it so the pointer
            // stays valid during the call.
            byte[] pBuf = new byte[500];
            int length = 0;
            string[] buf;

            unsafe
            {
                fixed (byte* p3 = pBuf)
                {
                    API.Loader_Func_KisyuString_Get(p3);
                }
            }

                // Decodes with code page 932 and keeps only the text before the first NUL, which
                // drops the unused tail of the buffer. The comma split then yields one entry per
                // item, so "A,B\0\0..." gives "A" and "B".
                buf = System.Text.Encoding.GetEncoding(932).GetString(pBuf).Split('\0');
                buf = buf[0].Split(',');


            // A buffer that starts with NUL decodes to an empty first entry, so the list stays
            // empty and nothing is selected.
            if (buf[0] != "")
            {
                for (length = 0; length < buf.Length; length++)
                {
                    this.comboBox_InvSelect.Items.Add(buf[length]);
                }

                this.comboBox_InvSelect.SelectedIndex = 0;
            }

            // With no stored CurrentInv the first entry is chosen. Otherwise the loop selects the
            // exact text match, and when nothing matches, the first entry selected above stays
            // selected.
            if ((FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv.Equals(string.Empty))
                && (0 != this.comboBox_InvSelect.Items.Count))
            {
                this.comboBox_InvSelect.SelectedItem = this.comboBox_InvSelect.Items[0];
            }
            else
            {
                for (int i = 0; i < this.comboBox_InvSelect.Items.Count; i++)
                {
                    if (this.comboBox_InvSelect.Items[i].ToString() == FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv)
                    {
                        this.comboBox_InvSelect.SelectedItem = this.comboBox_InvSelect.Items[i];
                        break;
                    }
                }
            }
        }

    }
}

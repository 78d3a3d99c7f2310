/*
 * Lets the user choose which grid columns 6 to 17 are visible, set a detail-print flag, and
 * request an error clear. The constructor builds one checkbox per column from the grid's current
 * header text and visibility, stacked six to a column. On OK, button_OK_Click copies the checked
 * states back onto the same grid columns, packs them into a bit mask, and saves the mask and print
 * flag to DataGridViewSetting. The caller presets the print checkbox through PrintFlg. The
 * error-clear button is created with DialogResult.None and only raises ClickClearErrorButton.
 */
using System;
using System.Windows.Forms;
using ALRIRIO.Properties;
using ALRIRIO.FormSource.FuncCodeForm.SettingFile;

namespace VGX_Dialog
{
    /// <summary>
    /// 一覧の詳細設定: 表示する列 (6～17 列)、詳細印刷、エラー表示のクリア。
    /// OK で列の表示を一覧に反映し、DataGridViewSetting に保存する
    /// (DispListFlg のビット n が n+6 列。LET_DataGridView_Columns_DispInit と同じ並び)。
    /// </summary>
    public class Dialog_DetailsSet : Form
    {
        /// <summary>
        /// The range 6..17 inclusive gives 12 checkboxes; with ROW_COUNT 6 they form two vertical
        /// stacks of six.
        /// </summary>
        private const int FIRST_COLUMN = 6;
        private const int LAST_COLUMN = 17;
        private const int ROW_COUNT = 6;

        /// <summary>
        /// This is the caller's grid object, so OK changes Visible on its columns directly.
        /// </summary>
        private readonly DataGridView dataGridView;
        private readonly CheckBox[] checkBox_Columns;
        private readonly CheckBox checkBox_Print;
        private byte printFlg;

        /// <summary>「エラークリア」ボタンが押された</summary>
        public event EventHandler ClickClearErrorButton;

        /// <summary>
        /// The grid needs at least 18 columns, because the loop indexes column FIRST_COLUMN + 11 =
        /// 17.
        /// </summary>
        public Dialog_DetailsSet(ref DataGridView dataGridView)
        {
            this.dataGridView = dataGridView;

            // 6 行ずつの縦の並びを横に並べる (折り返す FlowLayoutPanel は Mono では大きさを求め違える)
            FlowLayoutPanel columns = new FlowLayoutPanel();
            columns.WrapContents = false;
            columns.AutoSize = true;
            FlowLayoutPanel rows = null;
            checkBox_Columns = new CheckBox[LAST_COLUMN - FIRST_COLUMN + 1];
            for (int i = 0; i < checkBox_Columns.Length; i++)
            {
                // A new stack starts at i = 0 and at i = 6, so checkbox 6 (grid column 12) heads
                // the second stack.
                if (i % ROW_COUNT == 0)
                {
                    rows = new FlowLayoutPanel();
                    rows.FlowDirection = FlowDirection.TopDown;
                    rows.WrapContents = false;
                    rows.AutoSize = true;
                    columns.Controls.Add(rows);
                }
                DataGridViewColumn column = dataGridView.Columns[FIRST_COLUMN + i];
                // A column with an empty header is labelled by its Name instead.
                string text = (column.HeaderText != "") ? column.HeaderText : column.Name;
                checkBox_Columns[i] = DialogLayout.NewCheckBox(text, column.Visible);
                rows.Controls.Add(checkBox_Columns[i]);
            }

            checkBox_Print = DialogLayout.NewCheckBox(Resources.Str_DetailsSet_Print, false);

            Button button_ErrClear = DialogLayout.NewButton(Resources.Str_DetailsSet_ErrClear, DialogResult.None);
            button_ErrClear.Click += (sender, e) =>
            {
                if (ClickClearErrorButton != null)
                {
                    ClickClearErrorButton(this, e);
                }
            };

            Button button_OK = DialogLayout.NewButton(Resources.Str_ButtonOK, DialogResult.OK);
            button_OK.Click += button_OK_Click;
            DialogLayout.Build(this, Resources.Str_DetailInfo,
                new Control[] { columns, checkBox_Print, button_ErrClear },
                button_OK, DialogLayout.NewButton(Resources.Str_ButtonCancel, DialogResult.Cancel));
        }

        /// <summary>詳細印刷 (0 以外: 詳細)。OK で閉じた時だけ変わる</summary>
        public byte PrintFlg
        {
            get { return printFlg; }
            // Setting this updates both the stored byte and the checkbox, so any nonzero value
            // checks the box. A value of 2 is still returned by the getter until OK normalises it
            // to 0 or 1.
            set
            {
                printFlg = value;
                checkBox_Print.Checked = (value != 0);
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Bit i stands for grid column i + 6. With only columns 6 and 8 checked, the mask is 1
            // | 4 = 5.
            int dispListFlg = 0;
            for (int i = 0; i < checkBox_Columns.Length; i++)
            {
                dataGridView.Columns[FIRST_COLUMN + i].Visible = checkBox_Columns[i].Checked;
                if (checkBox_Columns[i].Checked)
                {
                    dispListFlg |= 1 << i;
                }
            }
            // The stored flag becomes exactly 0 or 1, whatever value PrintFlg was set to before.
            printFlg = checkBox_Print.Checked ? (byte)1 : (byte)0;
            DataGridViewSetting.Default.DispListFlg = dispListFlg;
            DataGridViewSetting.Default.Flg_Print = checkBox_Print.Checked;
            // Save persists both settings, so the next LET_DataGridView_Columns_DispInit can
            // restore the same columns.
            DataGridViewSetting.Default.Save();
        }
    }
}

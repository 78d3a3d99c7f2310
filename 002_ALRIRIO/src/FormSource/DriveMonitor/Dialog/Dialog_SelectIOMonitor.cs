/*
 * Lets the user choose which items, from four categories (input, output, analog input, analog
 * output), the I/O monitor displays. Each category is edited in its own grid of combo cells. The
 * constructor binds each grid to a table in dataSet, then reads the display file at filePath into
 * four selected lists and copies their IDs into the tables. Save writes the tables back as DispXn
 * and DisplayXCount lines. Open checks a file with CheckFile before loading it. Initialise reloads
 * the default file. Open, save and initialise all record the resulting path under the File key of
 * the settings INI at defaultPath.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ALRIRIO.Class.CINIread;

namespace ALRIRIO.FormSource.DriveMonitor.Dialog
{
    public class Dialog_SelectIOMonitor : Form
    {
        #region 定数
        /// <summary>
        /// Table names double as the lookup keys into dataSet for both filling the grids and
        /// writing the file.
        /// </summary>
        private const string INPUT_DS = "Input";                // インプットテーブル名
        private const string OUTPUT_DS = "Output";              // アウトプットテーブル名
        private const string INPUT_ANALOG_DS = "InputAnalog";   // アナログインプットテーブル名
        private const string OUTPUT_ANALOG_DS = "OutputAnalog"; // アナログアウトプットテーブル名
        /// <summary>
        /// ID_COL is the bound column of each grid table and the value member of the combos;
        /// ITEM_COL is the display column and also the name of the combo column.
        /// </summary>
        private const string ID_COL = "ID";                     // ID列定数
        private const string ITEM_COL = "項目";                 // 項目列定数
        /// <summary>
        /// Section name used both in the display file and in the settings file at defaultPath.
        /// </summary>
        private const string KEY_IO_FILE = "IOMonitor";
        // 【最上位キー】
        private const string KEY_IO_COUNT_X = "DisplayXCount";   // *****【読込キー】*****  I/Oモニタ表示数(Input)

        private const string KEY_IO_COUNT_Y = "DisplayYCount";   // *****【読込キー】*****  I/Oモニタ表示数(Output)

        private const string KEY_IO_COUNT_AX = "DisplayAXCount";   // *****【読込キー】*****  I/Oモニタ表示数(Analog Input)

        private const string KEY_IO_COUNT_AY = "DisplayAYCount";   // *****【読込キー】*****  I/Oモニタ表示数(Analog Output)
        // 【下位キー】
        private const string KEY_IO_DISP_X = "DispX{0}";   // *****【読込キー】*****  I/Oモニタ表示項目(Input)

        private const string KEY_IO_DISP_Y = "DispY{0}";   // *****【読込キー】*****  I/Oモニタ表示項目(Output)

        private const string KEY_IO_DISP_AX = "DispAX{0}";   // *****【読込キー】*****  I/Oモニタ表示項目(Analog Input)

        private const string KEY_IO_DISP_AY = "DispAY{0}";   // *****【読込キー】*****  I/Oモニタ表示項目(Analog Output)

        /// <summary>
        /// The header lines begin with ';' so an INI reader treats them as comments; HEADER4 opens
        /// the section under which every read key is looked up.
        /// </summary>
        private const string HEADER1 = ";=======================================================================";
        private const string HEADER2 = ";I/Oモニタ表示項目";
        private const string HEADER3 = ";=======================================================================";
        private const string HEADER4 = "[IOMonitor]";

        /// <summary>
        /// Write forms produce lines such as DispX0=12, holding only the ID.
        /// </summary>
        private const string KEY_IO_DISP_X_W = "DispX{0}={1}";          // *****【書込キー】*****  I/Oモニタ表示項目(Input)
        private const string KEY_IO_DISP_Y_W = "DispY{0}={1}";          // *****【書込キー】*****  I/Oモニタ表示項目(Output)
        private const string KEY_IO_DISP_AX_W = "DispAX{0}={1}";        // *****【書込キー】*****  I/Oモニタ表示項目(Analog Input)
        private const string KEY_IO_DISP_AY_W = "DispAY{0}={1}";        // *****【書込キー】*****  I/Oモニタ表示項目(Analog Output)
        private const string KEY_IO_COUNT_X_W = "DisplayXCount={0}";    // *****【書込キー】*****  I/Oモニタ表示数(Input)
        private const string KEY_IO_COUNT_Y_W = "DisplayYCount={0}";    // *****【書込キー】*****  I/Oモニタ表示数(Output)
        private const string KEY_IO_COUNT_AX_W = "DisplayAXCount={0}";    // *****【書込キー】*****  I/Oモニタ表示数(Analog Input)
        private const string KEY_IO_COUNT_AY_W = "DisplayAYCount={0}";    // *****【書込キー】*****  I/Oモニタ表示数(Analog Output)

        /// <summary>
        /// File stores the display file last chosen; Default stores the name of the default display
        /// file, relative to the settings file's folder.
        /// </summary>
        private const string KEY_FILE = "File";
        /// <summary>
        /// Used only by the save dialog; the open dialog builds its filter from resource strings.
        /// </summary>
        private const string FILE_FILTER = "txtファイル(*.txt)|*.txt|すべてのファイル(*.*)|*.*";
        private const string KEY_DEFAULT = "Default";

        #endregion
        #region メンバフィールド
        /// <summary>
        /// Selected items read from the display file, in file order; used only to fill the grid
        /// tables.
        /// </summary>
        private List<IOMonitorData> ioMonitorInputList;         // インプットリスト
        private List<IOMonitorData> ioMonitorOutputList;        // アウトプットリスト
        private List<IOMonitorData> ioMonitorInputAnalogList;   // アナログインプットリスト
        private List<IOMonitorData> ioMonitorOutputAnalogList;  // アナログアウトプットリスト
        // 表示項目の全てのリスト
        private List<IOMonitorData> ioMonitorInputAllList;
        private List<IOMonitorData> ioMonitorOutputAllList;
        private List<IOMonitorData> ioMonitorInputAnalogAllList;
        private List<IOMonitorData> ioMonitorOutputAnalogAllList;
        /// <summary>
        /// Holds four tables named by the *_DS constants, each with a single ID column bound to one
        /// grid.
        /// </summary>
        private DataSet dataSet;                 // デジアナ用データセット
        /// <summary>
        /// Current display file; replaced by open, save and initialise.
        /// </summary>
        private string filePath;

        /// <summary>
        /// Path of the settings INI holding the File and Default keys; its folder is the base for
        /// the default file.
        /// </summary>
        private string defaultPath;
        /// <summary>
        /// Set by any combo selection change and cleared after a completed open, save or
        /// initialise; it decides whether the open and close buttons ask about unsaved edits.
        /// </summary>
        private bool updateFlg;

        ///--------------------簡易IO設列の値変更のカスタマイズ--------------------
        private DataGridViewComboBoxEditingControl dataGridViewComboBoxEditCtrl;

        ///--------------------簡易IO設列の値変更のカスタマイズ--------------------

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Button button_openIOFile;
        private Button button_closeIOForm;
        private Button button_saveIOFile;
        private Label label1;
        private DataGridView inputDataGridView;
        private DataGridView outputDataGridView;
        private DataGridView inputAnalogDataGridView;
        private DataGridView outputAnalogDataGridView;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Button button_Initialize;

        #endregion

        /// <summary>
        /// False after construction and true once open, save or initialise has written the settings
        /// file, so the caller can check it after the dialog closes.
        /// </summary>
        public bool UpdateIniFile
        {
            get;
            private set;
        }

        #region コンストラクタ
        /// <summary>
        /// 簡易IOモニタ設定画面コンストラクタ
        /// </summary>
        public Dialog_SelectIOMonitor(List<IOMonitorData> inData, List<IOMonitorData> outData,
                                      List<IOMonitorData> inAnaData, List<IOMonitorData> outAnaData,
                                       string inFile,string inFile2)
        {
            // The grids must exist before InitAllDataGridView binds them, and the tables must
            // exist before SetIOMonitorItem looks them up by name, so this order is required.
            InitializeComponent();

            ioMonitorInputAllList = inData;
            ioMonitorOutputAllList = outData;
            ioMonitorInputAnalogAllList = inAnaData;
            ioMonitorOutputAnalogAllList = outAnaData;

            filePath = inFile;
            defaultPath = inFile2;
            dataSet = new DataSet();
            InitAllDataGridView();

            SetIOMonitorItem();

            UpdateIniFile = false;
        }
        #endregion
        #region イベントハンドラ
        /// <summary>
        /// 設定「簡易モニタ設定」画面 ファイル読込ボタン押下イベント処理
        /// </summary>
        private void button_openIOFile_Click(object sender, EventArgs e)
        {
            // 未保存確認
            if (updateFlg)
            {
                // Cancel returns before the file dialog, keeping the current edits.
                DialogResult res = Common.dispInfoOKCancel(String.Format(Properties.Resources.WarnMsg_NoSaveOpen));
                if (res == DialogResult.Cancel)
                {
                    return;
                }
            }
            // ファイル選択画面を開く
            OpenFileDialog ofd = new OpenFileDialog();

            // ダイアログ初期位置を設定
            ofd.InitialDirectory = Path.GetDirectoryName(filePath);

            ofd.Filter = Properties.Resources.ErrorDlg_Text_Files + "|*.txt|" + Properties.Resources.ErrorDlg_All_Files + "|*.*";
            ofd.FilterIndex = 1;
            ofd.Title = Properties.Resources.Str_Open;
            ofd.RestoreDirectory = true;

            // The file dialog reopens until the chosen file passes CheckFile or the user cancels;
            // a rejected file shows a message and nothing is loaded.
            while (true)
            {
                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // 読込対象ファイルのチェック
                if (CheckFile(ofd.FileName))
                {
                    break;
                }
                Common.dispInfoOK(String.Format(Properties.Resources.InfoMsg_DifferentFileFormat));
            }
            filePath = ofd.FileName;
            // Reloading replaces every grid with the new file's items, discarding edits the user
            // already agreed to lose.
            SetIOMonitorItem();

            // 設定ファイルに選択したファイルのパスを記載
            WriteMonitorSet(filePath);

            updateFlg = false;
            UpdateIniFile = true;
        }

        private void button_saveIOFile_Click(object sender, EventArgs e)
        {
            SaveIOFile();
        }

        private void button_closeIOForm_Click(object sender, EventArgs e)
        {
            // 未保存確認
            if (updateFlg)
            {
                // Yes saves first, No closes and discards the edits, and Cancel keeps the dialog
                // open.
                DialogResult res = Common.dispInfoYesNoCancel(String.Format(Properties.Resources.WarnMsg_NoSaveClose));
                if (res == DialogResult.Cancel)
                {
                    return;
                }
                else if (res == DialogResult.Yes)
                {
                    // After Yes the form closes only if the save completed.
                    SaveIOFile();
                    // SaveIOFile returns early when its dialog is cancelled, leaving updateFlg
                    // true, which keeps the form open here.
                    if (updateFlg)
                    {
                        return;
                    }
                }
            }

            Close();
        }
        #endregion

        ///--------------------簡易IO設列の値変更のカスタマイズ--------------------

        /// <summary>
        /// DataGridViewCellにて、編集開始前に発生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Rebuilds the edited cell's list so it offers a blank entry plus each item whose ID
            // is not chosen in another row of the same grid. For example, with rows holding 3,
            // blank and 7, editing row 1 hides 3 and 7.
            DataGridView thisView = (DataGridView)sender;
            DataTable datatable = (DataTable)thisView.DataSource;

            List<int> excludeIDList = new List<int>();

            for (int j = 0; j < datatable.Rows.Count; j++)
            {
                // The edited row itself is left out of the exclusions so its current value stays
                // selectable; blank rows exclude nothing.
                if (datatable.Rows[j][ID_COL].ToString() != "" && j != e.RowIndex)
                {
                    excludeIDList.Add(int.Parse(datatable.Rows[j][ID_COL].ToString()));
                }
            }

            List<IOMonitorData> allList = new List<IOMonitorData>();
            // All four grids share this handler, and the list is chosen by the control's Name. An
            // unmatched name leaves allList empty, so only the blank entry is offered.
            if (thisView.Name == "inputDataGridView")
            {
                allList = ioMonitorInputAllList;
            }
            else if (thisView.Name == "outputDataGridView")
            {
                allList = ioMonitorOutputAllList;
            }
            else if (thisView.Name == "inputAnalogDataGridView")
            {
                allList = ioMonitorInputAnalogAllList;
            }
            else if (thisView.Name == "outputAnalogDataGridView")
            {
                allList = ioMonitorOutputAnalogAllList;
            }

            DataTable dt = new DataTable("AllData");
            dt.Columns.Add(ITEM_COL, typeof(String));
            dt.Columns.Add(ID_COL, typeof(String));

            // （現在のセルが）ブランクであることを表すレコードを追加
            dt.Rows.Add("", "");

            for (int i = 0; i < allList.Count; i++)
            {
                if (!excludeIDList.Contains(allList[i].ID))
                {
                    dt.Rows.Add(allList[i].DisplayName, allList[i].ID);
                }
            }

            // Only this cell's DataSource is replaced; the column-level list from InitDataGridView
            // still holds every item for the other cells.
            var cell = (DataGridViewComboBoxCell)thisView.Rows[e.RowIndex].Cells[0];

            cell.DataSource = dt;
        }

        /// <summary>
        /// DataGridViewにて、編集開始時に発生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The cast assumes the grid's only editable column is the combo column.
            dataGridViewComboBoxEditCtrl = (DataGridViewComboBoxEditingControl)e.Control;

            // 値が変更された時に発生するイベントを定義
            dataGridViewComboBoxEditCtrl.SelectedIndexChanged += new EventHandler(dataGridViewComboBoxEditCtrl_SelectedIndexChanged);
        }

        /// <summary>
        /// DataGridViewにて、値が変更された時に発生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dataGridViewComboBoxEditCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 編集用フラグをTrue
            updateFlg = true;
        }

        /// <summary>
        /// DataGridViewにて、編集終了時に発生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridViewComboBoxEditCtrl != null)
            {
                // 値変更時イベントを削除
                dataGridViewComboBoxEditCtrl.SelectedIndexChanged -= new System.EventHandler(dataGridViewComboBoxEditCtrl_SelectedIndexChanged);
                dataGridViewComboBoxEditCtrl = null;
            }
        }
        ///--------------------簡易IO設列の値変更のカスタマイズ--------------------

        /// <summary>
        /// 初期化ボタン押下イベント処理
        /// </summary>
        private void button_Initialize_Click(object sender, EventArgs e)
        {
            SettingFile_Initial();
        }

        /// <summary>
        /// 全てのデータグリッドを初期化
        /// </summary>
        private void InitAllDataGridView()
        {
            InitDataGridView(inputDataGridView, INPUT_DS, ioMonitorInputAllList);
            InitDataGridView(outputDataGridView, OUTPUT_DS, ioMonitorOutputAllList);
            InitDataGridView(inputAnalogDataGridView, INPUT_ANALOG_DS, ioMonitorInputAnalogAllList);
            InitDataGridView(outputAnalogDataGridView, OUTPUT_ANALOG_DS, ioMonitorOutputAnalogAllList);
        }

        /// <summary>
        /// データグリッドを初期化する
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="name"></param>
        /// <param name="allList"></param>
        private void InitDataGridView(DataGridView gridView, string name, List<IOMonitorData> allList)
        {
            // Tables.Add throws on a duplicate name, so this runs once per table, from the
            // constructor.
            dataSet.Tables.Add(name);
            DataTable dt = dataSet.Tables[name];
            gridView.DataSource = dt;
            // Prevents the grid from creating its own text column for the ID column added below,
            // so only the combo column is shown.
            gridView.AutoGenerateColumns = false;

            dt.Clear();
            dt.Columns.Add(ID_COL, typeof(String));

            DataTable dt2 = new DataTable("AllData");
            dt2.Columns.Add(ITEM_COL, typeof(String));
            dt2.Columns.Add(ID_COL, typeof(String));

            // （現在のセルが）ブランクであることを表すレコードを追加
            dt2.Rows.Add("", "");

            // 最大数と同じ行を作成
            // IOモニタのI／Oのリストから「IO番号」と「項目」を作る
            for (int i = 0; i < allList.Count; i++)
            {
                // The column list holds all items so every stored ID can be shown by name;
                // CellBeginEdit narrows it per cell while editing.
                dt2.Rows.Add(allList[i].DisplayName, allList[i].ID);
            }

            DataGridViewComboBoxColumn cmb = new DataGridViewComboBoxColumn();
            // The combo is bound to ID_COL, so a selection stores the item's ID as a string in the
            // table.
            cmb.DataPropertyName = ID_COL;
            cmb.DataSource = dt2;
            cmb.ValueMember = ID_COL;
            cmb.DisplayMember = ITEM_COL;
            cmb.HeaderText = ITEM_COL;
            cmb.Name = ITEM_COL;
            // Hides the drop-down arrow until the cell is edited.
            cmb.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

            gridView.Columns.Add(cmb);

            gridView.Columns[ITEM_COL].SortMode = DataGridViewColumnSortMode.NotSortable;
            // The width fills the grid even when a vertical scroll bar appears; for example, a
            // client width of 200 with a 17-pixel scroll bar gives 200 - 17 - 4 = 179.
            gridView.Columns[ITEM_COL].Width = gridView.ClientRectangle.Width -
                                                SystemInformation.VerticalScrollBarWidth - 4;   // ヘッダーのボーダー

        }

        /// <summary>
        /// IOモニタ表示項目を設定
        /// </summary>
        private void SetIOMonitorItem()
        {
            // SetDisplayItem must run first because it fills the four selected lists used by the
            // calls below.
            SetDisplayItem(filePath);        // 表示リストにセット
            SetIOMonitorItem(INPUT_DS, ioMonitorInputAllList.Count, ioMonitorInputList);                    // Inputリストから表作成
            SetIOMonitorItem(OUTPUT_DS, ioMonitorOutputAllList.Count, ioMonitorOutputList);                   // Outputリストから表作成
            SetIOMonitorItem(INPUT_ANALOG_DS, ioMonitorInputAnalogAllList.Count, ioMonitorInputAnalogList);  // Analog Inputリストから表作成
            SetIOMonitorItem(OUTPUT_ANALOG_DS, ioMonitorOutputAnalogAllList.Count, ioMonitorOutputAnalogList); // Analog Outputリストから表作成
        }

        /// <summary>
        /// データテーブルに表示項目を設定する
        /// </summary>
        private void SetIOMonitorItem(string tableName, int allCount, List<IOMonitorData> detailList)
        {
            // The row count equals the number of available items, not the number saved. With 8
            // items and 3 saved IDs, rows 0 to 2 get the IDs in file order and rows 3 to 7 stay
            // blank.
            DataTable dt = dataSet.Tables[tableName];
            dt.Rows.Clear();
            for (int i = 0; i < allCount; i++)
            {
                dt.Rows.Add();
            }

            for (int i = 0; i < detailList.Count; i++)
            {
                dt.Rows[i][ID_COL] = detailList[i].ID;
            }
        }

        /// <summary>
        /// I/Oモニタ画面で設定した表示項目を
        /// iniファイルに登録する
        /// </summary>
        private void SaveIOFile()
        {
            // The text is built from the tables before the dialog opens; if the dialog is
            // cancelled, nothing is written and updateFlg is unchanged.
            StringBuilder txtBuffer = new StringBuilder();

            // ヘッダ部をセット
            txtBuffer.AppendLine(HEADER1);
            txtBuffer.AppendLine(HEADER2);
            txtBuffer.AppendLine(HEADER3);
            txtBuffer.AppendLine(HEADER4);

            // 入力
            WriteDetailFile(txtBuffer, INPUT_DS, KEY_IO_DISP_X_W, KEY_IO_COUNT_X_W, ioMonitorInputAllList);
            // 出力
            WriteDetailFile(txtBuffer, OUTPUT_DS, KEY_IO_DISP_Y_W, KEY_IO_COUNT_Y_W, ioMonitorOutputAllList);
            // アナログ入力
            WriteDetailFile(txtBuffer, INPUT_ANALOG_DS, KEY_IO_DISP_AX_W, KEY_IO_COUNT_AX_W, ioMonitorInputAnalogAllList);
            // アナログ出力
            WriteDetailFile(txtBuffer, OUTPUT_ANALOG_DS, KEY_IO_DISP_AY_W, KEY_IO_COUNT_AY_W, ioMonitorOutputAnalogAllList);

            string fileName = string.Empty;

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = Path.GetFileName(filePath);

                // デフォルトの場合も対応
                if (dialog.FileName == GetMonitorDefault())
                {
                    dialog.FileName = Path.ChangeExtension(dialog.FileName, ".txt");
                }

                dialog.InitialDirectory = Path.GetDirectoryName(filePath);
                dialog.Filter = FILE_FILTER;
                dialog.FilterIndex = 1;
                dialog.RestoreDirectory = true;

                // Repeats until the user cancels or picks a path that is new or not read-only; a
                // read-only file shows a warning and the dialog reopens.
                while (true)
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // 改ざん防止のため読み込み専用のファイルは
                    // 「上書き保存」はさせない
                    if (File.Exists(dialog.FileName))
                    {
                        if ((File.GetAttributes(dialog.FileName) & FileAttributes.ReadOnly) != FileAttributes.ReadOnly)
                        {
                            // 読み込み専用属性以外
                            fileName = dialog.FileName;
                            break; // do loopから抜け出すだけでいいので、break文で充分対応可能
                        }

                        // 読み取り専用属性が設定されているファイルを指定した場合
                        Common.dispInfoOK(String.Format(Properties.Resources.WarnMsg_ReadOnlyFile));
                    }
                    else
                    {
                        fileName = dialog.FileName;
                        break; // do loopから抜け出すだけでいいので、break文で充分対応可能
                    }
                }
            }

            // The second argument false overwrites any existing content, and the text is encoded
            // as Shift_JIS.
            using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis")))
            {
                sw.Write(txtBuffer.ToString());
            }

            // The saved file becomes the current file and is recorded under File in the settings
            // INI.
            filePath = fileName;
            WriteMonitorSet(filePath);

            updateFlg = false;
            UpdateIniFile = true;
        }

        /// <summary>
        /// 項目や表示数をiniファイルに記述
        /// </summary>
        /// <param name="txtBuffer"></param>
        /// <param name="name"></param>
        /// <param name="dispKey"></param>
        /// <param name="countKey"></param>
        /// <param name="allList"></param>
        private void WriteDetailFile(StringBuilder txtBuffer, string name, string dispKey, string countKey, List<IOMonitorData> allList)
        {
            // Blank rows are skipped and indices are renumbered from 0. For example, rows 5,
            // blank, 12 give DispX0=5, DispX1=12 and DisplayXCount=2.
            DataTable dt = dataSet.Tables[name];
            int count = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i][ID_COL].ToString() != "")
                {
                    txtBuffer.AppendFormat(dispKey, new object[] { count, dt.Rows[i][ID_COL].ToString()});
                    txtBuffer.AppendLine();
                    count++;
                }
            }
            txtBuffer.AppendFormat(countKey, new object[] { count });
            txtBuffer.AppendLine();
            // The extra empty line separates this category's block from the next.
            txtBuffer.AppendLine();
        }

        /// <summary>
        /// IOモニタ表示項目用のiniファイルから表示するリストを設定する
        /// </summary>
        private void SetDisplayItem(string fileName)
        {
            // One reader serves all four categories of the same file.
            cIni ioMonitorReader = new cIni(fileName);

            ioMonitorInputList = SetDisplayItem(ioMonitorReader, KEY_IO_COUNT_X, KEY_IO_DISP_X, ioMonitorInputAllList);
            ioMonitorOutputList = SetDisplayItem(ioMonitorReader, KEY_IO_COUNT_Y, KEY_IO_DISP_Y, ioMonitorOutputAllList);
            ioMonitorInputAnalogList = SetDisplayItem(ioMonitorReader, KEY_IO_COUNT_AX, KEY_IO_DISP_AX, ioMonitorInputAnalogAllList);
            ioMonitorOutputAnalogList = SetDisplayItem(ioMonitorReader, KEY_IO_COUNT_AY, KEY_IO_DISP_AY, ioMonitorOutputAnalogAllList);
        }

        /// <summary>
        /// IOモニタ表示項目用のiniファイルから表示するリストを設定する
        /// </summary>
        private List<IOMonitorData> SetDisplayItem(cIni dispReader, string keyCount, string keyDisp, List<IOMonitorData> allList)
        {
            // A missing or empty count key yields zero entries; any other value is parsed with
            // int.Parse.
            int count = 0;
            if (dispReader.GetIniString(KEY_IO_FILE, keyCount) != "")
            {
                count = int.Parse(dispReader.GetIniString(KEY_IO_FILE, keyCount));
            }

            List<IOMonitorData> iolist = new List<IOMonitorData>();
            int id;
            for (int i = 0; i < count; i++)
            {
                // Each DispN value is turned into an ID by getID and matched against allList,
                // keeping the first match. IDs with no match, including -1, are dropped, so the
                // list can be shorter than count.
                id = getID(dispReader.GetIniString(KEY_IO_FILE, string.Format(keyDisp, i)));
                for (int j = 0; j < allList.Count; j++)
                {
                    if (id == allList[j].ID)
                    {
                        iolist.Add(allList[j]);
                        break;
                    }
                }
            }
            return iolist;
        }

        /// <summary>
        /// 読込対象ファイルのチェック
        /// ※モニタ表示設定ファイルかチェックする
        /// </summary>
        private bool CheckFile(string file)
        {
            cIni dispReader = new cIni(file);
            // The non-short-circuit & evaluates all four checks; the file passes only if every
            // category passes.
            return CheckDetail(dispReader, KEY_IO_COUNT_X, KEY_IO_DISP_X) &
                   CheckDetail(dispReader, KEY_IO_COUNT_Y, KEY_IO_DISP_Y) &
                   CheckDetail(dispReader, KEY_IO_COUNT_AX, KEY_IO_DISP_AX) &
                   CheckDetail(dispReader, KEY_IO_COUNT_AY, KEY_IO_DISP_AY);
        }

        /// <summary>
        /// IOモニタ表示設定ファイルかチェックする詳細
        /// </summary>
        private bool CheckDetail(cIni dispReader, string keyCount, string keyDisp)
        {
            bool ret = true;
            // A file passes only if every section has its count key and a non-empty DispN key for
            // each index from 0 to count-1. A non-numeric count makes the file invalid.
            if (dispReader.GetIniString(KEY_IO_FILE, keyCount) == "")
            {
                ret = false;
            }
            else
            {
                int count;
                if (!int.TryParse(dispReader.GetIniString(KEY_IO_FILE, keyCount), out count))
                {
                    ret = false;
                }
                // When TryParse fails, count is left at 0, so the loop is skipped and ret stays
                // false.
                for (int i = 0; i < count; i++)
                {
                    if (dispReader.GetIniString(KEY_IO_FILE, string.Format(keyDisp, i)) == "")
                    {
                        ret = false;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// IO番号を切り出す
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private int getID(string str)
        {
            // Takes the text before the first ':'. For example, "12:Name" gives 12 and "12" gives
            // 12, while "abc" or an empty string fails to parse and gives -1.
            var ret = -1;
            var buff = str.Split(':')[0];
            // int型に変換
            try
            {
                ret = int.Parse(buff);
            }
            catch (Exception)
            {
            }

            return ret;
        }

        /// <summary>
        /// IO番号から表示名を取り出す
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string getDisplayName(int str, List<IOMonitorData> allList)
        {
            // Returns the display name of the last item with a matching ID, or "" when none
            // matches.
            var ret = "";
            for (int i = 0; i < allList.Count; i++)
            {
                if (str == allList[i].ID)
                {
                    ret = allList[i].DisplayName;
                }
            }
            return ret;
        }

        /// <summary>
        /// 選択したファイルパスを記載する
        /// </summary>
        /// <param name="fileName"></param>
        private void WriteMonitorSet(String fileName)
        {
            // Writes to the settings INI at defaultPath, not to the display file.
            cIni setReader = new cIni(defaultPath);

            setReader.SetIniString(KEY_IO_FILE, KEY_FILE, fileName);
        }

        /// <summary>
        /// モニタ設定ファイル（DRADEVIA_DriveSetting.ini）からdefaultのファイル名を取得する
        /// </summary>
        /// <returns></returns>
        private string GetMonitorDefault()
        {
            cIni setReader = new cIni(defaultPath);

            // Returns only the Default value; SaveIOFile compares it with the file-name part of
            // filePath.
            return setReader.GetIniString(KEY_IO_FILE, KEY_DEFAULT);
        }

        /// <summary>
        /// IOモニタ設定初期化
        /// </summary>
        private void SettingFile_Initial()
        {
            // Nothing changes unless the user confirms with OK.
            DialogResult btn = Common.dispInfoOKCancel(Properties.Resources.Str_IOMonitorInitialize);
            if (btn == DialogResult.OK)
            {

                cIni setReader = new cIni(defaultPath);

                // Fileキーが記載されている場合に削除し、空白で登録します
                setReader.SetIniString(KEY_IO_FILE, KEY_FILE, "");

                // The default file is resolved inside the settings file's folder by combining that
                // folder with the Default value.
                filePath = Path.Combine(Path.GetDirectoryName(defaultPath),
                                            setReader.GetIniString(KEY_IO_FILE, KEY_DEFAULT));

                // The grids are reloaded from the default file, replacing their current contents.
                SetIOMonitorItem();

                updateFlg = false;
                UpdateIniFile = true;
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components that need disposal along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// Designer layout. The grids disallow adding and deleting rows, so row counts stay as
        /// SetIOMonitorItem set them. All four grids are wired to the same three edit handlers, and
        /// each button to its click handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Dialog_SelectIOMonitor));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.inputDataGridView = new DataGridView();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.button_Initialize = new Button();
            this.button_saveIOFile = new Button();
            this.button_openIOFile = new Button();
            this.button_closeIOForm = new Button();
            this.outputDataGridView = new DataGridView();
            this.inputAnalogDataGridView = new DataGridView();
            this.outputAnalogDataGridView = new DataGridView();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.inputDataGridView)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.outputDataGridView)).BeginInit();
            ((ISupportInitialize)(this.inputAnalogDataGridView)).BeginInit();
            ((ISupportInitialize)(this.outputAnalogDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.inputDataGridView, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.outputDataGridView, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.inputAnalogDataGridView, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.outputAnalogDataGridView, 6, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label4, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.label5, 6, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // inputDataGridView
            // 
            this.inputDataGridView.AllowUserToAddRows = false;
            this.inputDataGridView.AllowUserToDeleteRows = false;
            this.inputDataGridView.AllowUserToResizeColumns = false;
            this.inputDataGridView.AllowUserToResizeRows = false;
            this.inputDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.inputDataGridView.ColumnHeadersVisible = false;
            resources.ApplyResources(this.inputDataGridView, "inputDataGridView");
            this.inputDataGridView.Name = "inputDataGridView";
            this.inputDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.inputDataGridView.RowHeadersVisible = false;
            this.inputDataGridView.RowTemplate.Height = 21;
            this.inputDataGridView.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.DataGridView_CellBeginEdit);
            this.inputDataGridView.CellEndEdit += new DataGridViewCellEventHandler(this.DataGridView_CellEndEdit);
            this.inputDataGridView.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.DataGridView_EditingControlShowing);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 3);
            this.tableLayoutPanel2.Controls.Add(this.button_Initialize, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.button_saveIOFile, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.button_openIOFile, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.button_closeIOForm, 3, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // button_Initialize
            // 
            resources.ApplyResources(this.button_Initialize, "button_Initialize");
            this.button_Initialize.Name = "button_Initialize";
            this.button_Initialize.UseVisualStyleBackColor = true;
            this.button_Initialize.Click += new EventHandler(this.button_Initialize_Click);
            // 
            // button_saveIOFile
            // 
            resources.ApplyResources(this.button_saveIOFile, "button_saveIOFile");
            this.button_saveIOFile.Name = "button_saveIOFile";
            this.button_saveIOFile.UseVisualStyleBackColor = true;
            this.button_saveIOFile.Click += new EventHandler(this.button_saveIOFile_Click);
            // 
            // button_openIOFile
            // 
            resources.ApplyResources(this.button_openIOFile, "button_openIOFile");
            this.button_openIOFile.Name = "button_openIOFile";
            this.button_openIOFile.UseVisualStyleBackColor = true;
            this.button_openIOFile.Click += new EventHandler(this.button_openIOFile_Click);
            // 
            // button_closeIOForm
            // 
            resources.ApplyResources(this.button_closeIOForm, "button_closeIOForm");
            this.button_closeIOForm.Name = "button_closeIOForm";
            this.button_closeIOForm.UseVisualStyleBackColor = true;
            this.button_closeIOForm.Click += new EventHandler(this.button_closeIOForm_Click);
            // 
            // outputDataGridView
            // 
            this.outputDataGridView.AllowUserToAddRows = false;
            this.outputDataGridView.AllowUserToDeleteRows = false;
            this.outputDataGridView.AllowUserToResizeColumns = false;
            this.outputDataGridView.AllowUserToResizeRows = false;
            this.outputDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.outputDataGridView.ColumnHeadersVisible = false;
            resources.ApplyResources(this.outputDataGridView, "outputDataGridView");
            this.outputDataGridView.Name = "outputDataGridView";
            this.outputDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.outputDataGridView.RowHeadersVisible = false;
            this.outputDataGridView.RowTemplate.Height = 21;
            this.outputDataGridView.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.DataGridView_CellBeginEdit);
            this.outputDataGridView.CellEndEdit += new DataGridViewCellEventHandler(this.DataGridView_CellEndEdit);
            this.outputDataGridView.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.DataGridView_EditingControlShowing);
            // 
            // inputAnalogDataGridView
            // 
            this.inputAnalogDataGridView.AllowUserToAddRows = false;
            this.inputAnalogDataGridView.AllowUserToDeleteRows = false;
            this.inputAnalogDataGridView.AllowUserToResizeColumns = false;
            this.inputAnalogDataGridView.AllowUserToResizeRows = false;
            this.inputAnalogDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.inputAnalogDataGridView.ColumnHeadersVisible = false;
            resources.ApplyResources(this.inputAnalogDataGridView, "inputAnalogDataGridView");
            this.inputAnalogDataGridView.Name = "inputAnalogDataGridView";
            this.inputAnalogDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.inputAnalogDataGridView.RowHeadersVisible = false;
            this.inputAnalogDataGridView.RowTemplate.Height = 21;
            this.inputAnalogDataGridView.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.DataGridView_CellBeginEdit);
            this.inputAnalogDataGridView.CellEndEdit += new DataGridViewCellEventHandler(this.DataGridView_CellEndEdit);
            this.inputAnalogDataGridView.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.DataGridView_EditingControlShowing);
            // 
            // outputAnalogDataGridView
            // 
            this.outputAnalogDataGridView.AllowUserToAddRows = false;
            this.outputAnalogDataGridView.AllowUserToDeleteRows = false;
            this.outputAnalogDataGridView.AllowUserToResizeColumns = false;
            this.outputAnalogDataGridView.AllowUserToResizeRows = false;
            this.outputAnalogDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.outputAnalogDataGridView.ColumnHeadersVisible = false;
            resources.ApplyResources(this.outputAnalogDataGridView, "outputAnalogDataGridView");
            this.outputAnalogDataGridView.Name = "outputAnalogDataGridView";
            this.outputAnalogDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.outputAnalogDataGridView.RowHeadersVisible = false;
            this.outputAnalogDataGridView.RowTemplate.Height = 21;
            this.outputAnalogDataGridView.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.DataGridView_CellBeginEdit);
            this.outputAnalogDataGridView.CellEndEdit += new DataGridViewCellEventHandler(this.DataGridView_CellEndEdit);
            this.outputAnalogDataGridView.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.DataGridView_EditingControlShowing);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // Dialog_SelectIOMonitor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog_SelectIOMonitor";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.inputDataGridView)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.outputDataGridView)).EndInit();
            ((ISupportInitialize)(this.inputAnalogDataGridView)).EndInit();
            ((ISupportInitialize)(this.outputAnalogDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Lets the user choose which operation monitor items are displayed, and in what order. The choice
 * is held as a one-column table of item IDs bound to a grid whose combo cells show display names
 * taken from the full item list. The constructor builds the table and column, then loads the file
 * at filePath into the rows. Open, save and initialize each replace filePath, reload or write that
 * file, and record the path in the settings file at defaultPath. updateFlg tracks unsaved combo
 * changes and controls the prompts on open and close, while UpdateIniFile is raised whenever that
 * settings record is rewritten.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace ALRIRIO.FormSource.DriveMonitor.Dialog {
    public partial class Dialog_SelectOperationMonitor : Form {
        /// <summary>
        /// Items named by the current selection file, in file order; rebuilt on every load, keeping
        /// only entries whose ID matches an item in the full list.
        /// </summary>
        System.Collections.Generic.List<OperationMonitorData> operationMonitorList;
        /// <summary>
        /// Every selectable item passed in by the caller; its count sets the number of grid rows,
        /// and its IDs must parse as integers for loading to match them.
        /// </summary>
        readonly System.Collections.Generic.List<OperationMonitorData> operationMonitorAllList;
        readonly System.Data.DataSet dataSet;
        /// <summary>
        /// Selection file currently shown; open, save and initialize all replace it.
        /// </summary>
        string filePath;
        /// <summary>
        /// Settings file holding the File key (chosen selection file) and the Default key (default
        /// file name) in the OperationMonitor section.
        /// </summary>
        readonly string defaultPath;
        /// <summary>
        /// Set by any combo selection change and cleared after a successful open, save or
        /// initialize; while set, opening or closing asks for confirmation first.
        /// </summary>
        bool updateFlg;

        /// <summary>
        /// Editing control of the cell being edited, kept so its SelectedIndexChanged handler can
        /// be detached in CellEndEdit.
        /// </summary>
        DataGridViewComboBoxEditingControl dataGridViewComboBoxEditCtrl;

        const string OPE_DS = "Operation";
        const string ID_COL = "ID";
        const string ITEM_COL = "運転状況";
        const string KEY_OPE_FILE = "OperationMonitor";
        const string KEY_OPE_COUNT = "DisplayCount";
        const string KEY_OPE_DISP = "Display{0}";
        const string HEADER1 = ";=======================================================================";
        const string HEADER2 = ";運転情報モニタ表示項目";
        const string HEADER3 = ";=======================================================================";
        const string HEADER4 = "[OperationMonitor]";
        /// <summary>
        /// Write formats used by SaveOpeFile, producing lines such as Display0=12 and, last,
        /// DisplayCount=3.
        /// </summary>
        const string KEY_OPE_DISP_W = "Display{0}={1}";
        const string KEY_OPE_COUNT_W = "DisplayCount={0}";
        const string KEY_FILE = "File";
        const string FILE_FILTER = "txtファイル(*.txt)|*.txt|すべてのファイル(*.*)|*.*";

        // デフォルトファイル用
        const string KEY_DEFAULT = "Default";
        /// <summary>
        /// Starts false; becomes true once the File entry in the settings file has been rewritten
        /// by open, save or initialize.
        /// </summary>
        public bool UpdateIniFile { get; private set; }

        /// <summary>
        /// inFile is the selection file loaded first and inFile2 the settings file;
        /// InitDataGridView must run before SetOperationMonitorItem because it creates the table
        /// that loading fills.
        /// </summary>
        public Dialog_SelectOperationMonitor(System.Collections.Generic.List<OperationMonitorData> inData, string inFile, string inFile2) {
            InitializeComponent();
            this.operationMonitorAllList = inData;
            this.filePath = inFile;
            this.defaultPath = inFile2;

            // データセット
            dataSet = new System.Data.DataSet();

            // DataGridView
            InitDataGridView();

            // 「運転状況モニタファイル」読み込み
            SetOperationMonitorItem();

            // iniファイル更新フラグ
            UpdateIniFile = false;
        }

        #region "Event"
        /// <summary>
        /// 開くボタンクリック
        /// </summary>
        private void button_openOpeFile_Click(object sender, EventArgs e) {
            // With unsaved changes, OK continues and discards them, while Cancel abandons the
            // open.
            if (updateFlg) {
                DialogResult msgBoxResult = Common.dispInfoOKCancel(
                        string.Format(Properties.Resources.WarnMsg_NoSaveOpen));
                switch (msgBoxResult) {
                    case DialogResult.Cancel:
                        return;
                }
            }

            // オペレーションモニタファイルを開く
            OpenFileDialog dlg = new OpenFileDialog();
            dlg = new OpenFileDialog();

            dlg.InitialDirectory = System.IO.Path.GetDirectoryName(filePath);
            dlg.Filter = Properties.Resources.ErrorDlg_Text_Files + "|*.txt|" +
                        Properties.Resources.ErrorDlg_All_Files + "|*.*";
            dlg.FilterIndex = 1;
            dlg.Title = Properties.Resources.Str_Open;
            dlg.RestoreDirectory = true;
            // Reopens the dialog until the chosen file passes CheckFile or the user cancels; a
            // file that fails shows a format message and loops again.
            while (true) {
                if (dlg.ShowDialog() != DialogResult.OK) {
                    return;
                }

                if (CheckFile(dlg.FileName)) {
                    break;
                }

                Common.dispInfoOK(
                        string.Format(Properties.Resources.InfoMsg_DifferentFileFormat));
            }

            filePath = dlg.FileName;

            // Grid is reloaded from the new file before its path is recorded, and since the grid
            // now matches a file on disk the unsaved flag is cleared.
            SetOperationMonitorItem();

            WriteMonitorSet(filePath);

            updateFlg = false;
            UpdateIniFile = true;
        }

        /// <summary>
        /// 保存ボタンクリック
        /// </summary>
        private void button_saveOpeFile_Click(object sender, EventArgs e) {
            SaveOpeFile();
        }

        /// <summary>
        /// 閉じるボタンクリック
        /// </summary>
        private void button_closeOpeForm_Click(object sender, EventArgs e) {
            // No prompt without unsaved changes; answering No falls through and closes without
            // saving.
            if (updateFlg) {
                DialogResult msgBoxResult = Common.dispInfoYesNoCancel(
                        string.Format(Properties.Resources.WarnMsg_NoSaveClose));
                switch (msgBoxResult) {
                    // Choosing Yes saves and then closes; if the save dialog is cancelled the form stays open.
                    case DialogResult.Yes:
                        SaveOpeFile();
                        if (updateFlg) {
                            return;
                        }
                        break;
                    case DialogResult.Cancel:
                        return;
                }
            }

            // Close
            Close();
        }

        /// <summary>
        /// ComboBox 編集開始
        /// </summary>
        private void selectDataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            // Collects IDs already chosen in other non-blank rows so the edited cell cannot pick a
            // duplicate; e.g. rows holding 3 and 5, editing the row with 5, offers everything
            // except 3.
            DataGridView dgv = (DataGridView)sender;
            DataTable table = dataSet.Tables[OPE_DS];

            List<string> idList = new List<string>();
            for (int rIdx = 0; rIdx < table.Rows.Count; rIdx++) {
                if ((table.Rows[rIdx][ID_COL].ToString() != "") && (rIdx != e.RowIndex)) {
                    idList.Add(table.Rows[rIdx][ID_COL].ToString());
                }
            }

            // データソース作成
            DataTable dtNew = new DataTable("AllData");
            dtNew.Columns.Add(ITEM_COL, typeof(string));
            dtNew.Columns.Add(ID_COL, typeof(string));

            // A blank first entry lets a row be cleared; blank rows are skipped when saving.
            DataRow dr = dtNew.NewRow();
            dr[ITEM_COL] = "";
            dr[ID_COL] = "";
            dtNew.Rows.Add(dr);

            for (int I = 0; I < operationMonitorAllList.Count; I++) {
                if (!idList.Contains(operationMonitorAllList[I].ID)) {
                    dr = dtNew.NewRow();
                    dr[ITEM_COL] = operationMonitorAllList[I].DisplayName;
                    dr[ID_COL] = operationMonitorAllList[I].ID;
                    dtNew.Rows.Add(dr);
                }
            }

            // 選択項目だけを編集可能とする
            DataGridViewComboBoxCell combobox = (DataGridViewComboBoxCell)dgv.Rows[e.RowIndex].Cells[0];
            // データソースを反映
            combobox.DataSource = dtNew;
        }

        /// <summary>
        /// Subscribes on every edit start; CellEndEdit unsubscribes, so handlers do not pile up on
        /// the reused editing control. The cast holds because the grid has only the combo column.
        /// </summary>
        private void selectDataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            dataGridViewComboBoxEditCtrl = (DataGridViewComboBoxEditingControl)e.Control;
            dataGridViewComboBoxEditCtrl.SelectedIndexChanged +=
                    new EventHandler(dataGridViewComboBoxEditCtrl_SelectedIndexChanged);
        }

        /// <summary>
        /// Any selection change, even back to the original value, counts as an unsaved change.
        /// </summary>
        private void dataGridViewComboBoxEditCtrl_SelectedIndexChanged(object sender, EventArgs e) {
            updateFlg = true;
        }

        /// <summary>
        /// ComboBox 編集完了
        /// </summary>
        private void selectDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            if (dataGridViewComboBoxEditCtrl != null) {
                dataGridViewComboBoxEditCtrl.SelectedIndexChanged -=
                        new EventHandler(dataGridViewComboBoxEditCtrl_SelectedIndexChanged);
                dataGridViewComboBoxEditCtrl = null;
            }
        }

        /// <summary>
        /// 初期化ボタンのクリック
        /// </summary>
        private void button_Initialize_Click(object sender, EventArgs e) {
            SettingFile_Initial();
        }
        #endregion

        /// <summary>
        /// DataGridView初期化
        /// </summary>
        private void InitDataGridView() {
            // The bound table has a single ID column; the combo column binds to it via
            // DataPropertyName and shows names through the lookup table.
            dataSet.Tables.Add(OPE_DS);
            System.Data.DataTable dt = dataSet.Tables[OPE_DS];

            // データをバインド
            selectDataGridView.DataSource = dt;

            // 列自動作成を行わない
            selectDataGridView.AutoGenerateColumns = false;

            // 列を作りなおす
            dt.Clear();
            dt.Columns.Add(ID_COL, typeof(string));

            // データソース作成
            System.Data.DataTable dtNew = new DataTable("AllData");
            dtNew.Columns.Add(ITEM_COL, typeof(string));
            dtNew.Columns.Add(ID_COL, typeof(string));

            // Lookup holds every item plus a blank so any stored ID can be displayed; per-cell
            // narrowing happens in CellBeginEdit.
            DataRow dr = dtNew.NewRow();
            dr[ITEM_COL] = "";
            dr[ID_COL] = "";
            dtNew.Rows.Add(dr);

            for (int I = 0; I < operationMonitorAllList.Count; I++) {
                dr = dtNew.NewRow();
                dr[ITEM_COL] = operationMonitorAllList[I].DisplayName;
                dr[ID_COL] = operationMonitorAllList[I].ID;
                dtNew.Rows.Add(dr);
            }

            DataGridViewComboBoxColumn comboboxColumn = new DataGridViewComboBoxColumn();
            comboboxColumn.DataPropertyName = ID_COL;
            comboboxColumn.DataSource = dtNew;
            comboboxColumn.ValueMember = ID_COL;
            comboboxColumn.DisplayMember = ITEM_COL;
            comboboxColumn.HeaderText = ITEM_COL;
            comboboxColumn.Name = ITEM_COL;
            // Hides the drop-down button until the cell enters edit mode.
            comboboxColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

            selectDataGridView.Columns.Add(comboboxColumn);

            // 列の見出しの並び替え機能の有効/無効を切り替え禁止
            selectDataGridView.Columns[ITEM_COL].SortMode = DataGridViewColumnSortMode.NotSortable;

            // ウィンドウに合わせて、一杯 - スクロールバー - 4ドット選択バー分
            selectDataGridView.Columns[ITEM_COL].Width =
                    selectDataGridView.ClientRectangle.Width -
                    SystemInformation.VerticalScrollBarWidth -
                    4;
        }

        /// <summary>
        /// 運転状況モニタファイル読込
        /// </summary>
        /// <param name="file">運転状況モニタファイル</param>
        /// <returns>true = 正常, false = 異常</returns>
        private bool CheckFile(string file) {
            // Valid only if DisplayCount exists, parses as an integer, and Display0 through
            // Display{count-1} are all non-empty. A non-numeric count leaves cnt at 0, skipping
            // the loop, but the flag is already false; a count of 0 or below passes.
            bool statusOk = true;

            ALRIRIO.Class.CINIread.cIni ini = new ALRIRIO.Class.CINIread.cIni(file);

            if (ini.GetIniString(KEY_OPE_FILE, KEY_OPE_COUNT) == "") {
                statusOk = false;
            } else {
                // A non-numeric DisplayCount makes the file invalid.
                int cnt;
                if (!int.TryParse(ini.GetIniString(KEY_OPE_FILE, KEY_OPE_COUNT), out cnt)) {
                    statusOk = false;
                }
                for (int rIdx = 0; rIdx < cnt; rIdx++) {
                    if (ini.GetIniString(KEY_OPE_FILE, string.Format(KEY_OPE_DISP, rIdx)) == "") {
                        statusOk = false;
                        break;
                    }
                }
            }

            return statusOk;
        }

        /// <summary>
        /// 運転状況モニタファイル読込
        /// </summary>
        /// <remarks>filePath変数で指定してあるファイル名を読み込む</remarks>
        private void SetOperationMonitorItem() {
            //「運転状況モニタ表示」のセットを取得
            SetDisplayOperationItem(filePath);

            // One row per available item, so the grid always offers that many slots; the first
            // rows take the selected IDs in file order and the rest stay blank, e.g. 10 items and
            // 3 selected fill rows 0 to 2.
            System.Data.DataTable dt = dataSet.Tables[OPE_DS];
            dt.Rows.Clear();

            for (int rIdx = 0; rIdx < operationMonitorAllList.Count; rIdx++) {
                dt.Rows.Add();
            }

            for (int rIdx = 0; rIdx < operationMonitorList.Count; rIdx++) {
                dt.Rows[rIdx][ID_COL] = operationMonitorList[rIdx].ID;
            }
        }

        /// <summary>
        /// 運転状況モニタファイル保存
        /// </summary>
        private void SaveOpeFile() {
            // フォーマット作成
            System.Data.DataTable dt = dataSet.Tables[OPE_DS];
            // Header lines first, then only non-blank rows, renumbered from 0 so gaps vanish: rows
            // 7, blank, 4 become Display0=7, Display1=4 and DisplayCount=2.
            StringBuilder monitorSet = new StringBuilder();

            monitorSet.AppendLine(";=======================================================================");
            monitorSet.AppendLine(HEADER2);
            monitorSet.AppendLine(";=======================================================================");
            monitorSet.AppendLine(HEADER4);

            int cnt = 0;
            for (int rIdx = 0; rIdx < dt.Rows.Count; rIdx++) {
                if (dt.Rows[rIdx][ID_COL].ToString() != "") {
                    monitorSet.AppendFormat(KEY_OPE_DISP_W, cnt, dt.Rows[rIdx][ID_COL].ToString());
                    monitorSet.AppendLine();
                    cnt++;
                }
            }
            monitorSet.AppendFormat(KEY_OPE_COUNT_W, cnt);

            // ファイル保存
            string strFilePath = string.Empty;

            using (SaveFileDialog dlg = new SaveFileDialog()) {
                dlg.FileName = System.IO.Path.GetFileName(filePath);

                // When the current file is the default file named in the settings file, the
                // suggested name is given a .txt extension.
                if (dlg.FileName == GetdMonitorDefault()) {
                    dlg.FileName = System.IO.Path.ChangeExtension(dlg.FileName, ".txt");
                }

                dlg.InitialDirectory = System.IO.Path.GetDirectoryName(filePath);
                dlg.Filter = Properties.Resources.ErrorDlg_Text_Files + "|*.txt|" +
                              Properties.Resources.ErrorDlg_All_Files + "|*.*";
                dlg.FilterIndex = 1;
                dlg.RestoreDirectory = true;

                // Loops until the user picks a new file or one without the ReadOnly attribute;
                // cancelling returns before writing, leaving updateFlg set.
                while (true) {
                    if (dlg.ShowDialog() != DialogResult.OK) {
                        return;
                    }

                    if (!System.IO.File.Exists(dlg.FileName)) {
                        break;
                    }

                    if ((System.IO.File.GetAttributes(dlg.FileName) & System.IO.FileAttributes.ReadOnly) !=
                            System.IO.FileAttributes.ReadOnly) {
                        break;
                    }

                    Common.dispInfoOK(string.Format(Properties.Resources.WarnMsg_ReadOnlyFile));
                }
                strFilePath = dlg.FileName;
            }


            // Overwrites any existing file, encoded as Shift_JIS.
            using (System.IO.StreamWriter swLog = new System.IO.StreamWriter(strFilePath, false, System.Text.Encoding.GetEncoding("shift_jis"))) {
                swLog.Write(monitorSet.ToString());
            }

            // The saved file becomes the current one and is recorded in the settings file.
            filePath = strFilePath;
            WriteMonitorSet(filePath);

            updateFlg = false;
            UpdateIniFile = true;
        }

        /// <summary>
        /// 運転状況モニタ読み込み
        /// </summary>
        /// <param name="fileName">読み込み先のファイルパス</param>
        private void SetDisplayOperationItem(string fileName) {
            // A missing DisplayCount yields an empty selection. Each DisplayN value is reduced by
            // getID to its leading integer and matched against the parsed IDs of the full list;
            // the first match is added and unmatched entries are dropped.
            ALRIRIO.Class.CINIread.cIni ini = new ALRIRIO.Class.CINIread.cIni(fileName);

            int cnt = 0;
            if (ini.GetIniString(KEY_OPE_FILE, KEY_OPE_COUNT) != "") {
                cnt = int.Parse(ini.GetIniString(KEY_OPE_FILE, KEY_OPE_COUNT));
            }

            operationMonitorList = new System.Collections.Generic.List<OperationMonitorData>();

            for (int index = 0; index < cnt; index++) {
                string id = ini.GetIniString(KEY_OPE_FILE, string.Format(KEY_OPE_DISP, index));
                int num = getID(id);

                for (int I = 0; I < operationMonitorAllList.Count; I++) {
                    if (num == int.Parse(operationMonitorAllList[I].ID)) {
                        operationMonitorList.Add(operationMonitorAllList[I]);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Parses the text before the first ':' as an integer, returning -1 when it is not one;
        /// e.g. "12:x" gives 12 and "abc" gives -1.
        /// </summary>
        private int getID(string str) {
            int num = -1;
            var split = str.Split(new char[] { ':' });

            string id = split[0];

            try {
                num = int.Parse(id);
            } catch (Exception) {
            }

            return num;
        }

        /// <summary>
        /// Returns the DisplayName of the last item whose ID equals str, or an empty string when
        /// none does.
        /// </summary>
        private string getDisplayName(string str) {
            string rstStr = "";

            for (int I = 0; I < operationMonitorAllList.Count; I++) {
                if (str == operationMonitorAllList[I].ID) {
                    rstStr = operationMonitorAllList[I].DisplayName;
                }
            }

            return rstStr;
        }

        /// <summary>
        /// 「運転状況モニタ」セット書き込み
        /// </summary>
        /// <param name="fileName">運転状況モニタファイルパス</param>
        private void WriteMonitorSet(string fileName) {
            // Stores the given path under the File key of the settings file.
            ALRIRIO.Class.CINIread.cIni ini = new ALRIRIO.Class.CINIread.cIni(defaultPath);
            ini.SetIniString(KEY_OPE_FILE, KEY_FILE, fileName);
        }

        /// <summary>
        /// デフォルト運転状況モニタファイル名取得
        /// </summary>
        /// <returns>運転状況モニタファイル名</returns>
        private string GetdMonitorDefault() {
            // Reads the default selection file name from the Default key of the settings file.
            ALRIRIO.Class.CINIread.cIni ini = new ALRIRIO.Class.CINIread.cIni(defaultPath);
            return ini.GetIniString(KEY_OPE_FILE, KEY_DEFAULT);
        }

        /// <summary>
        /// 「運転状況モニタファイル」設定初期化
        /// </summary>
        private void SettingFile_Initial() {
            // On OK, clears the File entry, points filePath at the default file name inside the
            // settings file's directory and reloads, discarding edits without a further prompt;
            // Cancel changes nothing.
            switch (Common.dispInfoOKCancel(Properties.Resources.Str_OperationMonitorInitialize)) {
                case DialogResult.OK:
                    ALRIRIO.Class.CINIread.cIni ini = new ALRIRIO.Class.CINIread.cIni(defaultPath);
                    ini.SetIniString(KEY_OPE_FILE, KEY_FILE, "");
                    filePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(defaultPath), ini.GetIniString(KEY_OPE_FILE, KEY_DEFAULT));
                    SetOperationMonitorItem();
                    updateFlg = false;
                    UpdateIniFile = true;
                    break;
            }
        }
    }
}

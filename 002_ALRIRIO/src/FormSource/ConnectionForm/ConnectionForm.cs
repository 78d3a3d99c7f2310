/*
 * Shows the 32-slot connected-device table in a grid, lets the user edit the check, station ID and
 * name of each slot, and can refresh the state column. On load the saved table is read through
 * ConnectionApi and each slot fills one row. The state button re-reads the native state. OK
 * validates all rows, packs the filled ones into consecutive slots and writes them back, closing
 * only when that write succeeds. Editing needs the caller's permission and a connection not made
 * through a touch panel; otherwise the grid is read-only and OK is disabled, while the state
 * button and Cancel still work.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ALRIRIO.Properties;

namespace ALRIRIO.FormSource.ConnectionForm
{
    /// <summary>
    /// 接続設定画面：接続するインバータの局番・名称・チェックを 32 件まで設定し、接続状態を表示する
    /// </summary>
    public class ConnectionForm : Form
    {
        /// <summary>局番の最小値</summary>
        public const int ID_MIN = 1;
        /// <summary>局番の最大値</summary>
        public const int ID_MAX = 255;

        /// <summary>
        /// Column indices follow the order of AddRange in InitializeComponent; changing that order
        /// means changing these.
        /// </summary>
        private const int COLUMN_NO = 0;
        private const int COLUMN_CHECK = 1;
        private const int COLUMN_ID = 2;
        private const int COLUMN_NAME = 3;
        private const int COLUMN_STATE = 4;

        private readonly ConnectionApi m_api = new ConnectionApi();

        /// <summary>編集できるか（他の画面が通信中・タッチパネル接続のときは表示のみ）</summary>
        private readonly bool m_bEditable;

        private DataGridView dataGridView_Connect;
        private Button button_State;
        private Button button_OK;
        private Button button_Cancel;

        /// <param name="isTPConnect">タッチパネル経由の接続か（接続先は 1 台に決まるので編集しない）</param>
        /// <param name="bActive">接続を変更してよいか</param>
        public ConnectionForm(bool isTPConnect, bool bActive)
        {
            // Both conditions must hold: a touch-panel connection is never editable even when
            // bActive is true.
            m_bEditable = bActive && !isTPConnect;
            InitializeComponent();
        }

        /// <summary>
        /// The ID column's three-character limit fits the largest ID, 255; the name limit of
        /// NAME_SIZE - 1 counts characters, so getViewData still checks the byte length.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView_Connect = new DataGridView();
            this.button_State = new Button();
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Connect)).BeginInit();
            this.SuspendLayout();

            DataGridViewTextBoxColumn columnNo = new DataGridViewTextBoxColumn();
            columnNo.HeaderText = Resources.GridCol_No;
            columnNo.ReadOnly = true;
            columnNo.Width = 40;
            DataGridViewCheckBoxColumn columnCheck = new DataGridViewCheckBoxColumn();
            columnCheck.HeaderText = "";
            columnCheck.Width = 30;
            DataGridViewTextBoxColumn columnID = new DataGridViewTextBoxColumn();
            columnID.HeaderText = Resources.Str_INVNo;
            columnID.MaxInputLength = 3;
            columnID.Width = 90;
            DataGridViewTextBoxColumn columnName = new DataGridViewTextBoxColumn();
            columnName.HeaderText = Resources.GridCol_Name;
            columnName.MaxInputLength = stConnectedSetData_View.NAME_SIZE - 1;
            columnName.Width = 160;
            DataGridViewTextBoxColumn columnState = new DataGridViewTextBoxColumn();
            columnState.HeaderText = Resources.GridCol_Status;
            columnState.ReadOnly = true;
            columnState.Width = 120;

            this.dataGridView_Connect.Name = "dataGridView_Connect";
            this.dataGridView_Connect.Columns.AddRange(new DataGridViewColumn[] { columnNo, columnCheck, columnID, columnName, columnState });
            this.dataGridView_Connect.AllowUserToAddRows = false;
            this.dataGridView_Connect.AllowUserToDeleteRows = false;
            this.dataGridView_Connect.AllowUserToResizeRows = false;
            this.dataGridView_Connect.RowHeadersVisible = false;
            this.dataGridView_Connect.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridView_Connect.ReadOnly = !m_bEditable;
            this.dataGridView_Connect.Location = new Point(12, 12);
            this.dataGridView_Connect.Size = new Size(462, 330);
            this.dataGridView_Connect.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            this.button_State.Name = "button_State";
            this.button_State.Text = Resources.Str_StatusIs.Trim().TrimEnd(':');
            this.button_State.Location = new Point(12, 352);
            this.button_State.Size = new Size(100, 26);
            this.button_State.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button_State.Click += new EventHandler(this.button_State_Click);

            this.button_OK.Name = "button_OK";
            this.button_OK.Text = Resources.Str_ButtonOK;
            this.button_OK.Location = new Point(292, 352);
            this.button_OK.Size = new Size(88, 26);
            this.button_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button_OK.Enabled = m_bEditable;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);

            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Text = Resources.Str_ButtonCancel;
            this.button_Cancel.Location = new Point(386, 352);
            this.button_Cancel.Size = new Size(88, 26);
            this.button_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button_Cancel.DialogResult = DialogResult.Cancel;

            this.Text = Resources.Str_INVTargetNo;
            this.Name = "ConnectionForm";
            this.ClientSize = new Size(486, 390);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.AcceptButton = this.button_OK;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.dataGridView_Connect);
            this.Controls.Add(this.button_State);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Load += new EventHandler(this.ConnectionForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Connect)).EndInit();
            this.ResumeLayout(false);
        }

        private void ConnectionForm_Load(object sender, EventArgs e)
        {
            ConnectViewData view = m_api.getData();
            dataGridView_Connect.Rows.Clear();
            // One grid row per slot, empty slots included, so grid row i always shows slot i of
            // the loaded table.
            dataGridView_Connect.Rows.Add(stConnectedSetData_View.MAX_COUNT);
            for (int i = 0; i < stConnectedSetData_View.MAX_COUNT; i++)
            {
                DataGridViewRow row = dataGridView_Connect.Rows[i];
                ConnectViewDataLine line = view.dataLines[i];
                row.Cells[COLUMN_NO].Value = (i + 1).ToString();
                // A null slot shows unchecked with empty ID, name and state cells.
                row.Cells[COLUMN_CHECK].Value = (line != null) && line.bCheck;
                row.Cells[COLUMN_ID].Value = (line != null) ? line.nID.ToString() : string.Empty;
                row.Cells[COLUMN_NAME].Value = (line != null) ? line.szName : string.Empty;
                row.Cells[COLUMN_STATE].Value = (line != null) ? line.getDispState() : string.Empty;
            }
        }

        /// <summary>
        /// 接続状態を読み直す（保存済みのテーブルの状態を局番で引いて表示する）
        /// </summary>
        private void button_State_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // EndEdit commits any cell still being edited before the IDs are read.
                dataGridView_Connect.EndEdit();
                // ReadyState runs before getData so the table returned carries fresh state values;
                // its result is not checked.
                m_api.ReadyState();
                ConnectViewData view = m_api.getData();
                foreach (DataGridViewRow row in dataGridView_Connect.Rows)
                {
                    int nID;
                    string state = string.Empty;
                    if (int.TryParse(Convert.ToString(row.Cells[COLUMN_ID].Value), out nID))
                    {
                        // State comes from the saved table matched by station ID, not by row
                        // position, so an ID typed but not yet saved with OK shows the unknown
                        // text; a row with an empty or non-numeric ID gets an empty state.
                        ConnectViewDataLine found = Array.Find(view.dataLines, line => (line != null) && (line.nID == nID));
                        state = (found != null) ? found.getDispState() : new ConnectViewDataLine().getDispState();
                    }
                    row.Cells[COLUMN_STATE].Value = state;
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            dataGridView_Connect.EndEdit();

            ConnectViewData view;
            // On failure getViewData has already selected the bad cell and warned, so the form
            // just stays open.
            if (!getViewData(out view))
            {
                return;
            }

            // A failed write keeps the form open with the grid unchanged.
            if (m_api.setData(view) != 0)
            {
                Common.dispError(Resources.WarnMsg_FileOpen);
                return;
            }

            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 画面の内容を確かめてテーブルにする（局番が空の行は使わない）
        /// </summary>
        /// <returns>false 局番・名称が正しくない</returns>
        private bool getViewData(out ConnectViewData view)
        {
            // Rows are read top to bottom; Convert.ToString turns a null cell into an empty
            // string, so cells never touched count as blank.
            view = new ConnectViewData();
            List<int> ids = new List<int>();
            foreach (DataGridViewRow row in dataGridView_Connect.Rows)
            {
                string strID = Convert.ToString(row.Cells[COLUMN_ID].Value).Trim();
                if (strID == string.Empty)
                {
                    continue;
                }

                int nID;
                // The ID must parse and lie in ID_MIN to ID_MAX; "0" or "300" selects the cell and
                // stops at the first bad row.
                if (!int.TryParse(strID, out nID) || nID < ID_MIN || nID > ID_MAX)
                {
                    selectCell(row, COLUMN_ID);
                    Common.dispWarning(Resources.WarnMsg_OutOfRangeFuncCodeValue + "\n" +
                        Resources.Str_SettingRangeIs + ID_MIN + " - " + ID_MAX);
                    return false;
                }
                // Station IDs must be unique across the filled rows.
                if (ids.Contains(nID))
                {
                    selectCell(row, COLUMN_ID);
                    Common.dispWarning(Resources.WarnMsg_RS485DoubleDefinition);
                    return false;
                }

                // 名称はカンマ区切りの接続リストに入るので、カンマと領域を超える長さは使えない
                string name = Convert.ToString(row.Cells[COLUMN_NAME].Value).Trim();
                // The byte count uses the same ANSI encoding as CreateData, so 40 characters of
                // two bytes each, 80 bytes, are refused even though the grid accepted 40
                // characters.
                if (name.Contains(",") || Encoding.Default.GetByteCount(name) > stConnectedSetData_View.NAME_SIZE - 1)
                {
                    selectCell(row, COLUMN_NAME);
                    Common.dispWarning(Resources.WarnMsg_INVName);
                    return false;
                }

                ConnectViewDataLine line = new ConnectViewDataLine();
                // Filled rows are packed: ids.Count is the next free slot, so IDs in rows 1 and 3
                // with row 2 blank land in slots 0 and 1, numbered 1 and 2.
                line.nNo = ids.Count + 1;
                line.nID = nID;
                // Convert.ToBoolean gives false for a check cell that was never set.
                line.bCheck = Convert.ToBoolean(row.Cells[COLUMN_CHECK].Value);
                line.szName = name;
                view.dataLines[ids.Count] = line;
                ids.Add(nID);
            }
            view.nCount = ids.Count;
            return true;
        }

        private void selectCell(DataGridViewRow row, int column)
        {
            dataGridView_Connect.CurrentCell = row.Cells[column];
        }
    }
}

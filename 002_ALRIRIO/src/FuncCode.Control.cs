/*
 * Extends the function code form with grid helpers and shared enums. The font routine lets the
 * user pick a font, then resizes column widths, header and row heights and drop-down widths to the
 * new text size. ClearErrorCode clears the collection's error state and recolours each data row.
 * SetFuncCodeValue finds a row by its code text and writes the value into the grid cell and the
 * matching collection entry. It then refreshes markers, colours, tree nodes and filters.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ALRIRIO.Class;

namespace ALRIRIO
{
    public partial class FuncCodeForm : Form
    {
        public enum SECRET_DECODE_STATE
        {
            NO,
            DECODE_1,
            DECODE_2,
        }

        public enum SECRET_FUNCSAFE_STATE
        {
            NO,
            FUNCSAFE,
        }

        public enum WriteType
        {
            Changed,
            UserDefine,
            Default,
            All,
        }

        #region フォント変更

        public void LET_DataGridView_SetFontSize()
        {

            FontDialog fontDialog = new FontDialog();
            fontDialog.Font = LET_dataGridView.Font;
            // Cancelling leaves the current font untouched.
            if (fontDialog.ShowDialog() == DialogResult.Cancel)
            {
                fontDialog.Dispose();
                return;
            }
            LET_dataGridView.Font = new Font(fontDialog.Font, fontDialog.Font.Style);
            fontDialog.Dispose();
            Size size;
            int wd = 0;
            for (int c = 0; c < LET_dataGridView.ColumnCount; ++c)
            {
                size = TextRenderer.MeasureText(LET_dataGridView.Columns[c].HeaderText, LET_dataGridView.Font);
                // Each column is as wide as its header text plus the fixed padding
                // COLUMNS_HEADER_WIDTH.
                wd = size.Width + COLUMNS_HEADER_WIDTH;
                LET_dataGridView.Columns[c].Width = wd;
            }

            size = TextRenderer.MeasureText(LET_dataGridView.Columns[0].HeaderText, LET_dataGridView.Font);
            // The header and every data row share one height: the measured text height of the
            // first header plus 7 pixels.
            LET_dataGridView.ColumnHeadersHeight = size.Height + 7;

            // Assumes the grid holds at least as many rows as the collection has codes, with row r
            // showing code r.
            for (int r = 0; r < funcCodeCollection.getSizeAllFuncCode(); ++r)
            {
                WrapFuncCode func = funcCodeCollection.getFuncCode(r);

                LET_dataGridView.Rows[r].Height = size.Height + 7;

                int editType = func.getEditTypeFlg();
                if (editType == 1)   // プルダウンメニュー(DataGridViewComboBoxCell)の時のみ
                {
                    DataGridViewComboBoxCell cell = LET_dataGridView.Rows[r].Cells[3] as DataGridViewComboBoxCell;
                    // With no list contents the row gets placeholder contents instead of a width
                    // calculation.
                    if (func.getListContents() == "")
                    {
                        this.DummyNoComboBoxContents(r);

                    }
                    else
                    {
                        int i = 0;
                        int dropWidth = 0;
                        //１行目だけを摘出①
                        string[] LineItem = func.getListContents().Split('\0');
                        //コンマで分割②
                        string[] Items = LineItem[0].Split(',');
                        i = 0;
                        // The drop-down width is derived from each comma-separated item's measured
                        // text width, so long entries can be read when the list opens.
                        for (i = 0; i < Items.Length; i++)
                        {
                            Size TextSize = TextRenderer.MeasureText(Items[i], LET_dataGridView.Font);
                            if (dropWidth < TextSize.Width + COMBO_CHECK_SIZE)
                            {
                                dropWidth = TextSize.Width + COMBO_VISIBLE_SIZE;
                            }
                        }
                        cell.DropDownWidth = dropWidth;
                    }
                }
            }


        }
        #endregion
        #region エラー情報クリア
        public void ClearErrorCode(object sender, EventArgs e)
        {
            funcCodeCollection.clearError();

            int length = funcCodeCollection.getSizeAllFuncCode();

            foreach (DataGridViewRow r in LET_dataGridView.Rows)
            {
                // Rows are visited in index order, so the first row past the collection's size
                // ends the loop; grid rows beyond the codes are not recoloured.
                if (length <= r.Index)
                {
                    return;
                }
                DataGridView_FontColorChange(r.Index);
            }
        }
        #endregion


        #region コード設定


        public bool SetFuncCodeValue(string formatStr, string value)
        {
            Cursor.Current = Cursors.WaitCursor;

            bool find = false;
            int i = 0;
            // Compares against column 1 of rows 0 through grid_no; after a break, i holds the
            // matched row index that the later steps reuse.
            for (i = 0; i < grid_no + 1; ++i)
            {
                if (formatStr == LET_dataGridView.Rows[i].Cells[1].Value.ToString())
                {
                    // A plain text cell takes the value as given.
                    if (LET_dataGridView.Rows[i].Cells[3].GetType().ToString() == "System.Windows.Forms.DataGridViewTextBoxCell")
                    {
                        LET_dataGridView.Rows[i].Cells[3].Value = value;
                        find = true;
                        break;
                    }
                    DataGridViewCustomComboBoxCell comboBox = (DataGridViewCustomComboBoxCell)LET_dataGridView.Rows[i].Cells[3];
                    for (int j = 0; j < comboBox.Items.Count; j++)
                    {
                        string str = comboBox.Items[j].ToString();
                        string[] strArray = str.Split(' ');
                        // Combo items match on their first space-separated token, so value "3"
                        // matches an item "3 Something". The loop keeps going, so the last
                        // matching item wins. If no item matches, find stays false.
                        if (value == strArray[0])
                        {
                            comboBox.Value = str;
                            find = true;
                        }
                    }
                    break;
                }
            }

            // Only a match updates the collection and the views; otherwise the method just
            // restores the cursor and returns false.
            if(find)
            {
            WrapFuncCode func = funcCodeCollection.getFuncCode(i);
            // Row index i doubles as the collection index, so grid order and collection order must
            // stay aligned.
            func.setValue(value, nInitState);

            //グループの端数処理
            if (func.IsUnitChangeCode(func.getCode()))
            {
                // The flag stops nested cell updates from starting the full-grid refresh again
                // while it is running.
                if (!m_bCellUpdating)
                {
                    m_bCellUpdating = true;
                    UpdateAllFuncCodeDataGridView(func.getCode());
                    m_bCellUpdating = false;
                }
            }

            DataGridView_ChangeAsterisk(i, func.getValue(), func.getDefaltValue());
            DataGridView_FontColorChange(i);

            LET_MakeTree_GroupNode();
            LET_MakeTree_CommNode();
            // The tree nodes are rebuilt, so selection resets to the first root node before
            // expanding and filtering.
            LET_treeView_FuncCode.SelectedNode = LET_treeView_FuncCode.Nodes[0];
            LET_treeView_FuncCode.Focus();                                      // LETCへのフォーカス設定
            LET_treeView_FuncCode.ExpandAll();
            FilterAllList();
            }
            Cursor.Current = Cursors.Default;

            return find;
        }

        #endregion

        #region 行項目用列挙子
        private enum Alignment
        {
            Left,
            Right,
        }
        #endregion

        #region パラメータタブ名
        private enum FuncCode_TabType
        {
            /// <summary>
            /// TAB_NONE is -1, so the tabs number 0 to 4 in order; the names below are aliases that
            /// share those values, for example SpeedCommand equals TAB_SPEED_PARAMETER, 3.
            /// </summary>
            TAB_NONE = -1,
            TAB_FUNC_EDIT,
            TAB_AUTOMATIC_TUNING,
            TAB_MAGNETIC_POLE_POSITION_TUNING,
            TAB_SPEED_PARAMETER,
            TAB_FILE_INFORMATION,
            // GetSelectedTabType (FuncCodeForm.InitAndUpdate.cs) のタブ名
            LogicalTree = TAB_FUNC_EDIT,                        // LET_tabPage
            StopMathodOperationCommand = TAB_AUTOMATIC_TUNING,  // ATT_tabPage
            SpeedCommand = TAB_SPEED_PARAMETER,                 // SPD_tabPage
            ParameterInformation = TAB_FILE_INFORMATION,        // FIT_TabPage
        }
        #endregion

        #region 接点保安コード機能追加分

        /// <summary>
        /// Holds one text per printed column, sized by the column count passed in.
        /// </summary>
        private class PrintItem
        {
            public string[] _text;

            public PrintItem(int colCount)
            {
                _text = new string[colCount];
            }
        }
        private enum PrintStatus
        {
            HeaderDrawing,
            DataHeaderDrawing,
            DataDrawing,
            CommentDrawing,
            NoDrawing,
        }
    }
        #endregion
}

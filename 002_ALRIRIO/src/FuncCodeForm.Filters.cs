/*
 * Fills, refreshes and filters the rows of the function-code grid, one row per WrapFuncCode entry.
 * Change_FuncCodeDataGridView adds a row holding the current value in column 3 (a combo item or
 * formatted text), a copy of it in column 19, the default in column 7, and the other attributes in
 * fixed columns. FIT_UpLoad_DataGridView later rewrites column 3 and its related cells for every
 * row from 0 to grid_no, taking grid row i and funcCodeCollection entry i to be the same code. The
 * menu handlers reset the selected rows to their defaults or edit their user-definition bit array,
 * then re-select a 'U' tree node so the user list is rebuilt. The Filter methods show rows through
 * ViewRow when they pass a security-level test (isDecodeSecretCode2, isDecodeSecretCode1, or
 * neither) and a group, communication or changed-value test. They set the print flag on each row
 * they show and return a row index for the caller to select.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ALRIRIO.Class;
using ALRIRIO.Properties;

namespace ALRIRIO
{
    /// <summary>
    /// ファンクションコードフォーム
    /// </summary>
    /// <remarks>ファンクションコードデータのテーブルを表示する</remarks>
    public partial class FuncCodeForm : Form
    {
        #region メソッド

        /// <summary>
        /// GRID/GRID機能の変更
        /// </summary>
        /// <param name="tmpstParaMem">ファンクションコード</param>
        /// <param name="loopCnt"></param>
        private void Change_FuncCodeDataGridView(ref WrapFuncCode tmpstParaMem,int loopCnt)
        {
            // select_string holds the split list items of a combo code; comboValue_string is
            // reused, first to cut an item down to its numeric key and later for the lines of the
            // information text.
            string[] select_string;
            string[] comboValue_string;
            int string_ctr = 0;
            int temp = 0;
            int i;
            // The template is chosen before Rows.Add because the switch below casts cell 3 of the
            // new row to a combo cell for EDIT_MODE_COMBO and to a text cell for EDIT_MODE_TEXT,
            // so the template picked here has to match that cast.
            CustomColumn column = (CustomColumn)LET_dataGridView.Columns[3];
            if (tmpstParaMem.getEditTypeFlg() == WrapFuncCode.EDIT_MODE_COMBO)
            {
                column.SetCellTemplate(1);
            }
            else
            {
                column.SetCellTemplate(0);
            }
            // i is the index of the row just added and receives most of the writes below; loopCnt
            // is used as the row for several text-mode writes and as the collection index whose
            // read-only flag is applied further down.
            i = LET_dataGridView.Rows.Add();
            // 0列
            LET_dataGridView.Rows[i].Cells[0].Value = "";

            // 1列
            LET_dataGridView.Rows[i].Cells[1].Value = tmpstParaMem.getCode();

            // 2列
            LET_dataGridView.Rows[i].Cells[2].Value = tmpstParaMem.getName();

            // 3列

            // 編集モード
            string_ctr = 1;
            // An edit type matching neither case leaves columns 3, 7 and 19 of the new row unset.
            switch (tmpstParaMem.getEditTypeFlg())
            {
                case WrapFuncCode.EDIT_MODE_COMBO: // コンボボックス
                    // セルを作る
                    DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)LET_dataGridView.Rows[i].Cells[3];
                    Size size;
                    {
                        int width = 0;
                        // The ComboBox display style draws the cell with its drop-down button even
                        // when the cell is not being edited.
                        cb.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                        // コンボボックスの中身を作る
                        if (tmpstParaMem.getListContents() == "")
                        {
                            // With an empty list string the cell takes its contents from
                            // DummyNoComboBoxContents, and this branch then fills neither column 7
                            // nor column 19.
                            DummyNoComboBoxContents(i);
                        }
                        else
                        {
                            // Only the text before the first NUL character is used, and it is
                            // split on commas; for example "0: Off,1: On" gives the items "0: Off"
                            // and "1: On".
                            select_string = tmpstParaMem.getListContents().Split('\0');
                            select_string = select_string[0].Split( ',');
                            string_ctr = 0;
                            // Items are added in order until the list ends or an empty entry
                            // appears, so ",," or a trailing comma ends the list at that point.
                            while (string_ctr < select_string.Length)
                            {
                                if (select_string[string_ctr] == "")
                                {
                                    break;
                                }

                                size = TextRenderer.MeasureText(select_string[string_ctr], LET_dataGridView.Font);
                                // width follows the widest item: when an item's measured width
                                // plus COMBO_CHECK_SIZE exceeds the current width, width becomes
                                // that item's width plus COMBO_VISIBLE_SIZE.
                                if (width < size.Width + COMBO_CHECK_SIZE)
                                {
                                    width = size.Width + COMBO_VISIBLE_SIZE;
                                }
                                cb.Items.Add(select_string[string_ctr]);
                                string_ctr++;
                            }
                            // When no item was measured, width is still 0, and the drop-down falls
                            // back to COLUMNS_HEADER_WIDTH.
                            if (width != 0)
                            {

                                cb.DropDownWidth = width;
                            }
                            else
                            {

                                cb.DropDownWidth = COLUMNS_HEADER_WIDTH;
                            }
                            // 値を入れる
                            for (int j = 0; (j < select_string.Length); j++)
                            {
                                // An entry's key is the text before ':', trimmed and cut at the
                                // first space, so "1: On" gives "1". The first entry whose key
                                // parses as an integer equal to the current value becomes the cell
                                // value. This loop covers every split entry, including any that
                                // come after an empty one.
                                int data = 0;
                                comboValue_string = select_string[j].Split(':');
                                comboValue_string[0] = comboValue_string[0].Trim();
                                comboValue_string = comboValue_string[0].Split(' ');
                                // Entries with no leading integer are skipped instead of raising
                                // an exception.
                                if (int.TryParse(comboValue_string[0], out data))
                                {
                                    if (int.Parse(comboValue_string[0]) == int.Parse(tmpstParaMem.getValue().ToString()))
                                    {
                                        LET_dataGridView.Rows[i].Cells[3].Value = select_string[j];
                                        // When no entry matches, cell 3 keeps no value, and column
                                        // 19 then copies that empty value.
                                        break;
                                    }
                                }
                            }
                            // Column 19 keeps a copy of the displayed value beside column 3, for
                            // the row and for the refresh code that writes it again.
                            LET_dataGridView.Rows[i].Cells[19].Value = LET_dataGridView.Rows[i].Cells[3].Value;
                            // The default goes into column 7 as plain integer text; for example a
                            // default of 1 gives "1", and Init_ToolStripMenuItem_Click later
                            // compares combo keys with this exact text.
                            temp = int.Parse(tmpstParaMem.getDefaltValue().ToString());
                            LET_dataGridView.Rows[i].Cells[7].Value = temp.ToString();
                        }
                    }
                    break;
                case WrapFuncCode.EDIT_MODE_TEXT: // テキストボックス

                    // The cast relies on the text template set above for this edit type.
                    DataGridViewTextBoxCell target_textbox_cell = (DataGridViewTextBoxCell)LET_dataGridView.Rows[i].Cells[3];
                    // In hex display, a value of "-" or one that does not parse as a number is
                    // shown as "0x0". Any other value is shown as 0x followed by upper-case
                    // hexadecimal; for example 255 gives "0xFF".
                    if (IsHexDisp(tmpstParaMem))
                    {

                        double val;
                        if (tmpstParaMem.getValue().ToString() != "-")
                        {

                            if (double.TryParse(tmpstParaMem.getValue().ToString(),
                                System.Globalization.NumberStyles.Any,
                                null, out val))
                            {
                                int h = int.Parse(tmpstParaMem.getValue().ToString());
                                target_textbox_cell.Value = "0x" + h.ToString("X");
                            }
                            else
                            {
                                target_textbox_cell.Value = "0x0";
                            }
                        }
                        else
                        {
                            // 16進表示の場合はエラーではなく下限値
                            target_textbox_cell.Value = "0x0";
                        }
                    }
                    else
                    {

                        // The decimal setting is the attribute shifted right by 8 bits and cut to
                        // a byte; for example an attribute of 0x0203 gives 2. It is set before
                        // ToDispString formats the value.
                        tmpstParaMem.setDecimal((byte)(tmpstParaMem.getZokusei() >> 8));// 小数点表示の設定
                        // 16進数表示でなく数値の場合
                        if (tmpstParaMem.getValue() == 32767)			// MAX_E4?
                        {
                            // 暫定暫定
                            if (tmpstParaMem.getCancelBitArray() != 0)
                            {
                                if (tmpstParaMem.getCancelBitArray() == 1 ||
                                    tmpstParaMem.getCancelBitArray() == 3)
                                {
                                    LET_dataGridView.Rows[i].Cells[3].Value = "999";// MAX_E4を999表示
                                }
                            }
                            else if (tmpstParaMem.getCancelBitArray() == 4 ||
                                     tmpstParaMem.getCancelBitArray() == 5 ||
                                     tmpstParaMem.getCancelBitArray() == 11 ||
                                     tmpstParaMem.getCancelBitArray() == 12 ||
                                     tmpstParaMem.getCancelBitArray() == 13)
                            {
                                // ファンクションコード専用
                                LET_dataGridView.Rows[i].Cells[3].Value = "OFF";// MAX_E4をOFF表示
                            }
                            else if (tmpstParaMem.getCancelBitArray() == 7)			// n/a:++を'Infinit'に？
                            {
                                LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Infinit";
                            }
                            else if (tmpstParaMem.getCancelBitArray() == 8)			//
                            {
                                LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Test";
                            }
                            else if (tmpstParaMem.getCancelBitArray() == 10 ||
                                     tmpstParaMem.getCancelBitArray() == 16)
                            {
                                // ファンクションコード専用
                                LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Auto";// MAX_E4をAutoを表示
                            }
                            else if (tmpstParaMem.getCancelBitArray() == 15)
                            {
                                // ファンクションコード専用
                                LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Inherit";// MAX_E4をInherit表示
                            }
                            else if (tmpstParaMem.getCancelBitArray() == 17)
                            {
                                // ファンクションコード専用
                                LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Cont.";// MAX_E4をCont.表示
                            }
                            else if (tmpstParaMem.getCancelBitArray() == 18)
                            {
                                // ファンクションコード専用
                                LET_dataGridView.Rows[loopCnt].Cells[3].Value = "On/Off";// MAX_E4をOn/Off表示
                            }
                            else
                            {
                                LET_dataGridView.Rows[loopCnt].Cells[3].Value = ToDispString(tmpstParaMem.getValue(), tmpstParaMem.getDataFormat()); ;
                            }
                        }
                        else
                        {
                            // Values other than 32767 are formatted by ToDispString with the
                            // entry's data format.
                            target_textbox_cell.Value = ToDispString(tmpstParaMem.getValue(),
                                tmpstParaMem.getDataFormat());
                        }
                    }
                    
                    // Gridに値のセット(最後より１つ上のセルまで(→配列の最後)設定する)
                    LET_dataGridView.Rows[i].Cells[19].Value = target_textbox_cell.Value; // 3を退避用の19に

                    // The default in column 7 follows the same rules as the current value. In hex
                    // display, "-" and unparsable text become "0x0", and other values are written
                    // as 0x plus hexadecimal digits.
                    if (IsHexDisp(tmpstParaMem))
                    {

                        String defVal = "";
                        double val;
                        if (tmpstParaMem.getDefaltValue().ToString() != "-")
                        {

                            if (double.TryParse(tmpstParaMem.getDefaltValue().ToString(),
                                System.Globalization.NumberStyles.Any,
                                null,
                                out val))
                            {
                                int h = int.Parse(tmpstParaMem.getDefaltValue().ToString());
                                defVal = "0x" + h.ToString("X");
                            }
                            else
                            {
                                defVal = "0x0";
                            }
                        }
                        else
                        {
                            // 16進表示の場合はエラーではなく下限値
                            defVal = "0x0";
                        }
                        LET_dataGridView.Rows[loopCnt].Cells[7].Value = defVal;
                    }
                    else
                    {
                        if (tmpstParaMem.getDefaltValue() == 32767)
                        {
                            if (tmpstParaMem.getCancelBitArray() != 0)
                            {
                                if (tmpstParaMem.getCancelBitArray() == 1 || tmpstParaMem.getCancelBitArray() == 3)
                                {
                                    LET_dataGridView.Rows[loopCnt].Cells[7].Value = "999";
                                }
                            }
                            else if (tmpstParaMem.getCancelBitArray() == 4 ||
                                     tmpstParaMem.getCancelBitArray() == 5 ||
                                     tmpstParaMem.getCancelBitArray() == 11 ||
                                     tmpstParaMem.getCancelBitArray() == 12 ||
                                     tmpstParaMem.getCancelBitArray() == 13)
                            {
                                // ファンクションコード専用
                                LET_dataGridView.Rows[loopCnt].Cells[7].Value = "OFF";// MAX_E4をOFF表示
                            }
                            else if (tmpstParaMem.getCancelBitArray() == 7)
                            {
                                LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Infinit";
                            }
                            else if (tmpstParaMem.getCancelBitArray() == 8)
                            {
                                LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Test";
                            }
                            else if (tmpstParaMem.getCancelBitArray() == 10 ||
                                    tmpstParaMem.getCancelBitArray() == 16)
                            {
                                // ファンクションコード専用
                                LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Auto";// MAX_E4をAutoを表示
                            }
                            else if (tmpstParaMem.getCancelBitArray() == 15)
                            {
                                // ファンクションコード専用
                                LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Inherit";// MAX_E4をInherit表示
                            }
                            else if (tmpstParaMem.getCancelBitArray() == 17)
                            {
                                // ファンクションコード専用
                                LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Cont.";// MAX_E4をCont.表示
                            }
                            else if (tmpstParaMem.getCancelBitArray() == 18)
                            {
                                // ファンクションコード専用
                                LET_dataGridView.Rows[loopCnt].Cells[3].Value = "On/Off";// MAX_E4をOn/Off表示
                            }
                            else
                            {
                                LET_dataGridView.Rows[loopCnt].Cells[7].Value = ToDispString(tmpstParaMem.getDefaltValue(), tmpstParaMem.getDataFormat());
                            }
                        }
                        else
                        {
                            // A non-hex default other than 32767 is formatted with ToDispString,
                            // like the current value.
                            String sVal = ToDispString(tmpstParaMem.getDefaltValue(), tmpstParaMem.getDataFormat());
                            LET_dataGridView.Rows[loopCnt].Cells[7].Value = sVal;
                        }
                    }
                    break;
            }


            // 6列

            /* 
		　*  データグリッドビューコードの「備考」展開
		　*/
            comboValue_string = tmpstParaMem.getInfomation().Split('\n');	// 行内改行\nで分割
            // Column 6 gets only the first line of the information text, up to the first '\n'; an
            // empty text gives an empty string, because Split then returns one empty element.
            LET_dataGridView.Rows[i].Cells[6].Value = comboValue_string[0];

            // 13列,14列

            // RUN時に値を書き込むことに関する情報

            setDataGrid_RunWrite(i, (sbyte)tmpstParaMem.getNoChangableWhileDrivingFlg());

            // 10列
            LET_dataGridView.Rows[i].Cells[10].Value = tmpstParaMem.getStep().ToString();

            // 11列
            LET_dataGridView.Rows[i].Cells[11].Value = tmpstParaMem.getUnit();

            // 14列
            LET_dataGridView.Rows[i].Cells[14].Value = tmpstParaMem.getDataCopy().ToString();

            // 15列
            if (tmpstParaMem.getCancelBitArray().ToString() != "0")	// 値無しフラグ
            {
                // Column 15 gets "Yes" only when the cancel bit array is non-zero; when it is zero
                // the cell keeps the value it was created with.
                LET_dataGridView.Rows[i].Cells[15].Value = "Yes";
            }

            // 16列
            LET_dataGridView.Rows[i].Cells[16].Value = tmpstParaMem.getDataFormat().ToString();

            // Column 17 holds "Yes" when the entry is shown in hex and an empty string otherwise.
            DataGridViewRow dgvr = LET_dataGridView.Rows[i];
            // 17.16進表示
            dgvr.Cells[17].Value = IsHexDisp(tmpstParaMem) ? "Yes" : "";

            // Columns 8 and 9 hold the minimum and maximum, converted by ToDataGridString using
            // the entry's own settings.
            dgvr.Cells[8].Value = ToDataGridString(tmpstParaMem.getMinValue(), tmpstParaMem);
            dgvr.Cells[9].Value = ToDataGridString(tmpstParaMem.getMaxValue(), tmpstParaMem);

            //編集モードフラグ
            WrapFuncCode tmp_st_para_mem = funcCodeCollection.getFuncCode(loopCnt);

            // 読み出し専用
            setDataGrid_ReadOnly(i, (sbyte)tmp_st_para_mem.getReadOnlyFlg());

            // 子削除
            LET_dataGridView.Rows[i].Cells[18].Value = "0";

            // 子レベル
            LET_dataGridView.Rows[i].Cells[4].Value = 0;

            // 20.データグリッド初期化数値データ
            LET_dataGridView.Rows[i].Cells[20].Value = 0;


            // These two calls run last, after column 0 was set to "" and columns 3 and 7 were
            // filled. DataGridView_ChangeAsterisk receives the current and default values, and
            // FilterChangeValue later treats a "*" in column 0 as a changed row.
            DataGridView_ChangeAsterisk(i, tmpstParaMem.getValue(), tmpstParaMem.getDefaltValue());
            DataGridView_FontColorChange(i);
        }

        /// <summary>
        /// 選択サポートで選択された値からデータグリッドを変更する
        /// </summary>
        private void FIT_Change_VoltCapa_Set_DataGridView()
        {
            // The define file is reloaded through changeDefineFile for the chosen model, initial
            // setting, voltage and capacity. The collection's file path is read before the reload
            // and written back after it, so the path stays the same whatever the reload does.
            szFileNameString = FileNamePath;
            String path = funcCodeCollection.getFilePath();
            // ここでデフォルトデータの再読み込みをやる
            // 初期値ファイルの読み直しが発生しないと、プログラムが二重にアップロードされることになってしまう
            int retCode = funcCodeCollection.changeDefineFile(FileNamePath, nKisyu, nInitSetVal, nVolt, nCapa, m_nCustomizableOnly);
            // A non-zero return code only shows a warning; the grid is still refreshed from
            // whatever the collection holds afterwards.
            if (retCode != 0)
            {

                Common.dispWarning(Resources.WarnMsg_FailureVoltageCapacityChanged);
            }
            funcCodeCollection.setFilePath(path);
            // The cell values are rewritten from the reloaded entries, and the grid layout resumes
            // after that.
            FIT_UpLoad_DataGridView();
            LET_dataGridView.ResumeLayout();
        }

        /// <summary>
        /// データグリッドの現在値を更新する
        /// </summary>
        private void FIT_UpLoad_DataGridView()
        {

            // oki holds the text of a combo item, sonzai its split parts, hoshuu the item index
            // being examined, and dainyu the entry for the current row.
            string oki;
            string[] sonzai;
            int hoshuu;
            WrapFuncCode dainyu;

            int i;
            // データグリッドを更新する
            // Itemを描き換える
            for (i = 0; i < (grid_no + 1); i++)
            {
                // Row i and entry i are treated as the same code for every i from 0 to grid_no.
                dainyu = funcCodeCollection.getFuncCode(i);
                switch (dainyu.getEditTypeFlg())
                {
                    case WrapFuncCode.EDIT_MODE_COMBO: // コンボボックス
                        //  第４列目の現在値を設定する
                        DataGridViewComboBoxCell target_combobox_cell = (DataGridViewComboBoxCell)LET_dataGridView.Rows[i].Cells[3];
                        hoshuu = 0;
                        // A combo cell with no items is left untouched apart from the shared steps
                        // after the switch.
                        if (target_combobox_cell.Items.Count > 0)
                        {
                            // An empty first item sets the value to "0". The break that follows
                            // leaves only the switch, so the unit, hex token, asterisk and colour
                            // steps below still run for this row.
                            if (target_combobox_cell.Items[0].ToString() == "")
                            {
                                LET_dataGridView.Rows[i].Cells[3].Value = "0";
                                break;
                            }
                            // The item is found by key, as when the row is built; for example a
                            // value of 2 selects "2: Stop". If no item matches, cell 3 keeps the
                            // value it had before.
                            while (hoshuu < target_combobox_cell.Items.Count)
                            {
                                oki = target_combobox_cell.Items[hoshuu].ToString();
                                sonzai = oki.Split(':');
                                sonzai[0] = sonzai[0].Trim();
                                sonzai = sonzai[0].Split(' ');
                                // As in the row build, an item without a leading integer is
                                // skipped here.
                                int key;
                                if (int.TryParse(sonzai[0], out key) && key == int.Parse(dainyu.getValue().ToString())) // DREFと情報表示オフの場合のFH-4に対応
                                {
                                    LET_dataGridView.Rows[i].Cells[3].Value = oki;
                                    break;
                                }
                                hoshuu++;
                            }
                            LET_dataGridView.Rows[i].Cells[19].Value = LET_dataGridView.Rows[i].Cells[3].Value;
                            // The asterisk is refreshed here only when cell 3 holds a value.
                            if (LET_dataGridView.Rows[i].Cells[3].Value != null)
                            {
                                sonzai = LET_dataGridView.Rows[i].Cells[19].Value.ToString().Split(':');
                                sonzai[0] = sonzai[0].Trim();
                                sonzai = sonzai[0].Split(' ');
                                DataGridView_ChangeAsterisk(i, dainyu.getValue(), dainyu.getDefaltValue());
                            }
                        }
                        break;
                    case WrapFuncCode.EDIT_MODE_TEXT: // テキストボックス
                        
                        // In hex display the value is written as 0x plus upper-case hexadecimal;
                        // for example 26 gives "0x1A".
                        if (IsHexDisp(dainyu))
                        {
                            int dispVal = int.Parse(dainyu.getValue().ToString());
                            LET_dataGridView.Rows[i].Cells[3].Value = "0x" + dispVal.ToString("X");
                        }
                        else
                        {
                            dainyu.setDecimal((byte)(dainyu.getZokusei() >> 8));
                            // For the value 32767 the cancel bit array chooses the text. 1 or 3
                            // give "999"; 2 leaves cell 3 as it was; 4, 5, 11, 12 or 13 give
                            // "OFF"; 7 gives "Infinit"; 8 gives "Test"; 10 or 16 give "Auto"; 15
                            // gives "Inherit"; 17 gives "Cont."; 18 gives "On/Off". Any other
                            // value is formatted by ToDispString.
                            if (dainyu.getValue() == 32767)
                            {
                                // 暫定暫定
                                if (dainyu.getCancelBitArray() == 1 || dainyu.getCancelBitArray() == 2 || dainyu.getCancelBitArray() == 3)
                                {
                                    if (dainyu.getCancelBitArray() == 1 || dainyu.getCancelBitArray() == 3)
                                    {
                                        LET_dataGridView.Rows[i].Cells[3].Value = "999";// MAX_E4を999表示
                                    }
                                }
                                else if (dainyu.getCancelBitArray() == 4 ||
                                         dainyu.getCancelBitArray() == 5 ||
                                         dainyu.getCancelBitArray() == 11 ||
                                         dainyu.getCancelBitArray() == 12 ||
                                         dainyu.getCancelBitArray() == 13)
                                {
                                    // ファンクションコード専用
                                    LET_dataGridView.Rows[i].Cells[3].Value = "OFF";// MAX_E4をOFF表示
                                }
                                else if (dainyu.getCancelBitArray() == 7)
                                {
                                    LET_dataGridView.Rows[i].Cells[3].Value = "Infinit";
                                }
                                else if (dainyu.getCancelBitArray() == 8)
                                {
                                    LET_dataGridView.Rows[i].Cells[3].Value = "Test";
                                }
                                else if (dainyu.getCancelBitArray() == 10 ||
                                        dainyu.getCancelBitArray() == 16)
                                {
                                    // ファンクションコード専用
                                    LET_dataGridView.Rows[i].Cells[3].Value = "Auto";// MAX_E4をAutoを表示
                                }
                                else if (dainyu.getCancelBitArray() == 15)
                                {
                                    // ファンクションコード専用
                                    LET_dataGridView.Rows[i].Cells[3].Value = "Inherit";// MAX_E4をInherit表示
                                }
                                else if (dainyu.getCancelBitArray() == 17)
                                {
                                    // ファンクションコード専用
                                    LET_dataGridView.Rows[i].Cells[3].Value = "Cont.";// MAX_E4をCont.表示
                                }
                                else if (dainyu.getCancelBitArray() == 18)
                                {
                                    // ファンクションコード専用
                                    LET_dataGridView.Rows[i].Cells[3].Value = "On/Off";// MAX_E4をOn/Off表示
                                }
                                else
                                {
                                    LET_dataGridView.Rows[i].Cells[3].Value = ToDispString(dainyu.getValue(), dainyu.getDataFormat());
                                }
                            }
                            else
                            {
                                LET_dataGridView.Rows[i].Cells[3].Value = ToDispString(dainyu.getValue(),
                                dainyu.getDataFormat());
                            }
                        }

                        // 1パス目値設定
                        LET_DataGridView_SetDefaultValue(i);

                        // Gridに値のセット(最後より１つ上のセルまで(→配列の最後)設定する)
                        LET_dataGridView.Rows[i].Cells[19].Value = LET_dataGridView.Rows[i].Cells[3].Value; // 3を退避用の19に
                        // The default column was refreshed by LET_DataGridView_SetDefaultValue,
                        // and column 19 then copied the new column 3 value. The asterisk update
                        // runs only when that value is not null.
                        if (LET_dataGridView.Rows[i].Cells[3].Value != null)
                        {
                            sonzai = LET_dataGridView.Rows[i].Cells[19].Value.ToString().Split(':');
                            sonzai[0] = sonzai[0].Trim();
                            sonzai = sonzai[0].Split(' ');
                            DataGridView_ChangeAsterisk(i, dainyu.getValue(), dainyu.getDefaltValue());
                        }
                        break;
                }

                // データグリッドの単位欄の展開
                LET_dataGridView.Rows[i].Cells[11].Value = dainyu.getUnit();

                // AddHexFlgToken runs for every row, whatever its edit type, once its value has
                // been written.
                AddHexFlgToken(i);

                if (LET_dataGridView.Rows[i].Cells[3].Value != null)
                {
                    DataGridView_ChangeAsterisk(i, dainyu.getValue(), dainyu.getDefaltValue());
                }
                // The refresh path colours the row through DataGridView_FontColorChange_Write,
                // while the row build uses DataGridView_FontColorChange.
                DataGridView_FontColorChange_Write(i);
            }
        }

        /// <summary>
        /// 全て初期化
        /// </summary>
        private void Init_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing happens when ExistCell reports false or the current cell has no value.
            // Otherwise every selected row is reset, not only the current one.
            if (!ExistCell() || LET_dataGridView.CurrentCell.Value == null)
            {
                return;
            }
            int i;
            WrapFuncCode tmpValue;

            for (i = 0; (i < grid_no + 1); i++)
            {
                tmpValue = funcCodeCollection.getFuncCode(i);
                // 選択された行を初期化する
                if (LET_dataGridView.Rows[i].Selected == true)
                {
                    // The old display text, value, change flag and error flag are saved for undo
                    // before the row is overwritten, so this order is what lets the reset be
                    // undone.
                    LET_DataGridView_UndoSave(i,
                        Convert.ToString(LET_dataGridView.Rows[i].Cells[3].Value),
                        tmpValue.getValue(),
                        tmpValue.getChangeFlg(),
                        tmpValue.getErrorFlg());
                    // プルダウンだったら、プルダウン部分をその番号までスクロールさせる

                    string[] parse;
                    // For a combo, the item is chosen by comparing its key text with column 7 as
                    // strings; for example a column 7 of "2" selects "2: Stop". The match is exact
                    // text, so cell 3 changes only when a key is written exactly as column 7 holds
                    // it.
                    if (tmpValue.getEditTypeFlg() == WrapFuncCode.EDIT_MODE_COMBO)
                    {
                        DataGridViewComboBoxCell target_combobox_cell = (DataGridViewComboBoxCell)LET_dataGridView.Rows[i].Cells[3];
                        int j = 0;
                        String existingData = LET_dataGridView.Rows[i].Cells[7].Value.ToString();
                        while (j < target_combobox_cell.Items.Count)
                        {
                            parse = target_combobox_cell.Items[j].ToString().Split(':');
                            parse[0] = parse[0].Trim();
                            parse = parse[0].Split(' ');
                            if (parse[0] == existingData) // DREFと情報表示オフの場合のFH-4に対応
                            {
                                LET_dataGridView.Rows[i].Cells[3].Value = target_combobox_cell.Items[j].ToString();
                                break;
                            }
                            j++;
                        }

                    }
                    else
                    {
                        // For a text code, the display text of column 7 is copied into column 3
                        // unchanged.
                        LET_dataGridView.Rows[i].Cells[3].Value = LET_dataGridView.Rows[i].Cells[7].Value;
                    }
                    parse = LET_dataGridView.Rows[i].Cells[3].Value.ToString().Split(' ');

                    // The model value is set to the default with nInitState only after the grid
                    // cells are set. The asterisk and colour are then worked out again from the
                    // new value.
                    tmpValue.setValue(tmpValue.getDefaltValue(), nInitState);
                    DataGridView_ChangeAsterisk(i, tmpValue.getValue(), tmpValue.getDefaltValue());
                    DataGridView_FontColorChange(i);
                    // For a kW/HP trigger code, every code is refreshed through
                    // UpdateAllFuncCodeDataGridView.
                    if (tmpValue.IsKwHpTriggerCode())
                    {
                        UpdateAllFuncCodeDataGridView(tmpValue.getCode());
                    }

                    // A unit-change code triggers the same full refresh only while m_bCellUpdating
                    // is clear. The flag stays set for the whole call, so a refresh reached from
                    // inside that call does not start another one.
                    if (tmpValue.IsUnitChangeCode(tmpValue.getCode()))
                    {
                        if (!m_bCellUpdating)
                        {
                            m_bCellUpdating = true;
                            UpdateAllFuncCodeDataGridView(tmpValue.getCode());
                            m_bCellUpdating = false;
                        }
                    }
                }
            } // 全ファンクションコードチェックエンド
        }

        /// <summary>
        /// User1 to User5 each pass their menu check state to SetUserDefList, together with a mask
        /// to AND in and the bits 1, 2, 4, 8 and 16 respectively to OR in.
        /// </summary>
        private void User1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetUserDefList(User1ToolStripMenuItem.Checked, MASK_OR_SEARCH_RADIO_BUTTON, 1);
        }

        private void User2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetUserDefList(User2ToolStripMenuItem.Checked, MASK_BIG_SMALL_NOT_DISTINCTION, 2);
        }

        private void User3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetUserDefList(User3ToolStripMenuItem.Checked, MASK_FULL_HALF_NOT_DISTINCTION, 4);
        }

        private void User4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetUserDefList(User4ToolStripMenuItem.Checked, 247, 8);
        }

        private void User5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetUserDefList(User5ToolStripMenuItem.Checked, 239, 16);
        }

        private void UserReleaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Rows count as chosen here when their column 0 cell is selected, and each chosen
            // entry's user-definition bit array is cleared to 0.
            if (!ExistCell())
            {
                return;
            }
            for (int i = 0; (i < grid_no + 1); i++)
            {
                // 選択された行のユーザー定義を解除する
                if (LET_dataGridView.Rows[i].Cells[0].Selected == true)
                {
                    funcCodeCollection.getFuncCode(i).setUserDefineBitArray(0);
                }
            }


            // When the selected tree node's name starts with 'U', the AfterSelect handler is
            // called directly with null event args to rebuild the list. A null SelectedNode or an
            // empty name throws at this line.
            if (LET_treeView_FuncCode.SelectedNode.Name.ToString()[0] == 'U')
            {
                this.LET_treeView_AfterSelect(sender, null);
            }
        }

        /// <summary>
        /// ユーザー定義リストを設定する
        /// </summary>
        private void SetUserDefList(bool itemChecked, byte defBit, byte undefBit)
        {
            // Nothing changes when ExistCell reports false.
            if (!ExistCell())
            {
                return;
            }

            for (int i = 0; i < grid_no + 1; i++)
            {
                WrapFuncCode tmpValue = funcCodeCollection.getFuncCode(i);
                // 選択された行にユーザー定義番号をセットする
                if (LET_dataGridView.Rows[i].Selected == true)
                {
                    // A checked item ANDs the bit array with defBit, and an unchecked item ORs in
                    // undefBit. For example, for User3 unchecked an array of 1 becomes 1 | 4 = 5,
                    // and checked it is ANDed with MASK_FULL_HALF_NOT_DISTINCTION.
                    if (itemChecked)
                    {
                        tmpValue.setUserDefineBitArray((byte)(tmpValue.getUserDefineBitArray() & defBit));
                    }
                    else
                    {
                        tmpValue.setUserDefineBitArray((byte)(tmpValue.getUserDefineBitArray() | undefBit));
                    }
                }
            }


            // Setting SelectedNode to null and then back to the same node changes the selection
            // twice, which raises AfterSelect again and rebuilds the user list. Assigning the same
            // node directly would not change the selection and so would raise nothing.
            if (LET_treeView_FuncCode.SelectedNode.Name.ToString()[0] == 'U')
            {
                TreeNode tmp;
                tmp = LET_treeView_FuncCode.SelectedNode;
                LET_treeView_FuncCode.SelectedNode = null;
                LET_treeView_FuncCode.SelectedNode = tmp;
            }
        }

        /// <summary>
        /// K1/K2(コマンドコードによるファンクションコードグループ化の絞込み)
        /// 
        /// 各ファイルを送り、列を表示するかどうか決定し送る
        /// とりあえず選択された群の集合データを返す
        /// </summary>
        /// <param name="codeStr"></param>
        /// <returns></returns>
        private int FilterFunctionGroupCode(String codeStr)
        {
            // selectElem stays -1 when no row is shown.
            int i = 0;
            int selectElem = -1;
            Boolean flag = false;

            // securityCode=2
            if (isDecodeSecretCode2())
            {
                while (i <= grid_no)
                {
                    WrapFuncCode tempCode = funcCodeCollection.getFuncCode(i);
                    // flag is cleared for every row, so ViewRow stores each shown index in turn,
                    // and selectElem ends as the last shown row rather than the first.
                    flag = false;

                    // 機密として登録したコードは、2だけが読めるから
                    if (tempCode.getSecret() == 2 || tempCode.getSecret() == 1 ||
                        (tempCode.getDispFlg() == 1 && tempCode.getSecret() == 0 && tempCode.getPWZokuseiFlg() == 0))
                    {
                        ViewRowByNormalCode(i, codeStr, ref flag, ref selectElem);
                        // flag is true here only when this row was just shown, and only such
                        // entries get their print flag set.
                        if (flag)
                        {
                            tempCode.setPrintFlg(1);
                        }
                    }
                    else
                    {
                        // Rows that fail the security test are hidden whatever their group code.
                        LET_dataGridView.Rows[i].Visible = false;
                    }
                    i++;
                }
            }
            //securityCode=1
            else if (isDecodeSecretCode1())
            {
                while (i <= grid_no)
                {
                    WrapFuncCode tempCode = funcCodeCollection.getFuncCode(i);
                    flag = false;
                    if (tempCode.getSecret() == 1 || (tempCode.getDispFlg() == 1
                        && tempCode.getSecret() == 0 && tempCode.getPWZokuseiFlg() == 0))
                    {
                        ViewRowByNormalCode(i, codeStr, ref flag, ref selectElem);
                        if (flag)
                        {
                            tempCode.setPrintFlg(1);
                        }
                    }
                    else
                    {
                        LET_dataGridView.Rows[i].Visible = false;
                    }
                    i++;
                }
            }
            else
            {
                while (i <= grid_no)
                {
                    WrapFuncCode tempCode = funcCodeCollection.getFuncCode(i);
                    flag = false;
                    if (tempCode.getDispFlg() == 1 && tempCode.getSecret() == 0 && tempCode.getPWZokuseiFlg() == 0)
                    {

                        ViewRowByNormalCode(i, codeStr, ref flag, ref selectElem);
                        if (flag)
                        {
                            tempCode.setPrintFlg(1);
                        }
                    }
                    else
                    {
                        LET_dataGridView.Rows[i].Visible = false;
                    }
                    i++;
                }
            }
            return selectElem;
        }

        /// <summary>
        /// 通常のファンクションコードを表示
        /// </summary>
        /// <param name="count"></param>
        /// <param name="codeStr"></param>
        /// <param name="flg"></param>
        /// <param name="ret"></param>
        private void ViewRowByNormalCode(int count, String codeStr, ref bool flg, ref int ret)
        {
            // A row is shown only when its initial equals codeStr exactly and it is not a
            // communication code; every other row is hidden.
            if (funcCodeCollection.getFuncCode(count).getInitial() == codeStr &&
                funcCodeCollection.getFuncCode(count).getCommunicationFlg() != 1) //初期画面を指定している
            {
                ViewRow(count, ref flg, ref ret);
            }
            else
            {
                LET_dataGridView.Rows[count].Visible = false;
            }
        }

        /// <summary>
        /// 列を表示する
        /// </summary>
        /// <param name="count"></param>
        /// <param name="flg"></param>
        /// <param name="ret"></param>
        private void ViewRow(int count, ref bool flg, ref int ret)
        {
            // ViewRow always makes the row visible. It records count in ret only while flg is
            // false and then sets flg, so with a shared flag the first shown index is kept.
            LET_dataGridView.Rows[count].Visible = true;
            if (!flg)
            {
                flg = true;
                ret = count;
            }
        }
        #region "feature #90:Communication Protocol 表示切り替え機能対応"

        /// <summary>
        /// 指定されたファンクションコードの機密属性に依存して、現在のセキュリティレベルで表示できるかを取得する
        /// </summary>
        /// <param name="st">ファンクションコード情報</param>
        /// <returns>表示する場合はtrue</returns>
        private Boolean IsDispSecret(WrapFuncCode st)
        {
            // Secret 0 is always shown, 1 at either decoded level, 2 only at level 2, and 3 never.
            switch (st.getSecret())
            {
                case 0:
                    return true;
                case 1:
                    return isDecodeSecretCode1() || isDecodeSecretCode2();
                case 2:
                    return isDecodeSecretCode2();
                case 3:
                    return false;
                default:
                    // A secret value outside 0 to 3 throws ArgumentException, which escapes from
                    // FilterFunctionCommCode.
                    throw new ArgumentException();
            }
        }
        #endregion
        /// <summary>
        //	e、コマンドコードによるファンクションコードグループ化を取る
        /// </summary>
        /// <param name="codeStr"></param>
        /// <returns></returns>
        private int FilterFunctionCommCode(string codeStr)
        {
            // Here flag is not reset between rows, so selectElem ends as the first shown row, or
            // -1 when none is shown.
            int i = 0;
            int selectElem = -1;
            Boolean flag = false;

            while (i <= grid_no)
            {
                WrapFuncCode tempCode = funcCodeCollection.getFuncCode(i);
                // The tests run in this order: the entry must be a communication code, have a
                // non-zero display flag, pass IsDispSecret, and have an initial equal to codeStr.
                // A row failing any of them is hidden.
                if (tempCode.getCommunicationFlg() != 1) //通信関連以外
                {
                    LET_dataGridView.Rows[i].Visible = false;
                }
                else if (tempCode.getDispFlg() == 0) 
                {
                    LET_dataGridView.Rows[i].Visible = false;
                }
                else if (!IsDispSecret(funcCodeCollection.getFuncCode(i)))
                {

                    LET_dataGridView.Rows[i].Visible = false;
                }
                else if (funcCodeCollection.getFuncCode(i).getInitial() == codeStr)
                {
                    ViewRow(i, ref flag, ref selectElem);

                    tempCode.setPrintFlg(1);
                }
                else
                {
                    LET_dataGridView.Rows[i].Visible = false;
                }

                i++;
            }
            return selectElem;
        }

        /// <summary>
        /// コードのフィルター設定を行う
        /// </summary>
        /// <returns></returns>
        private int FilterAllList()
        {
            // Size comes from getSizeAllFuncCode. Rows whose index exceeds it are hidden, and the
            // others are looked up by row index.
            int Size = funcCodeCollection.getSizeAllFuncCode();
            Boolean security2 = isDecodeSecretCode2();			// securityCode=2
            Boolean security1 = isDecodeSecretCode1();			// securityCode=1
            double mode_try = funcCodeCollection.getVGModel(CODE_VG_MODE);// vg/g mode

            // 全部invisibleにする
            FilterAllInvisible();
            // Each row is tested against the same three security rules as the group filter,
            // without any group or communication test. Rows that pass are shown and flagged for
            // printing, and rows that fail are not touched after FilterAllInvisible.
            foreach (DataGridViewRow row in LET_dataGridView.Rows)
            {
                if (row.Index > Size)
                {
                    row.Visible = false;
                }
                else
                {
                    WrapFuncCode tempCode = funcCodeCollection.getFuncCode(row.Index);
                    if (isDecodeSecretCode2())
                    {
                        if (tempCode.getSecret() == 2 || tempCode.getSecret() == 1 ||
                            (tempCode.getDispFlg() == 1 && tempCode.getSecret() == 0 && tempCode.getPWZokuseiFlg() == 0))
                        {
                            row.Visible = true;
                            tempCode.setPrintFlg(1);
                        }
                    }
                    else if (isDecodeSecretCode1())
                    {
                        if (tempCode.getSecret() == 1 || (tempCode.getDispFlg() == 1 && tempCode.getSecret() == 0 && tempCode.getPWZokuseiFlg() == 0))
                        {
                            row.Visible = true;
                            tempCode.setPrintFlg(1);
                        }
                    }
                    else
                    {
                        if (tempCode.getDispFlg() == 1 && tempCode.getSecret() == 0 && tempCode.getPWZokuseiFlg() == 0)
                        {
                            row.Visible = true;
                            tempCode.setPrintFlg(1);
                        }
                    }
                }
            }
            // Always 0, whatever was shown.
            return 0; // 使われない
        }

        /// <summary>
        /// コードリストフィルター設定を行う
        /// </summary>
        /// <returns></returns>
        private int FilterGroupList()
        {
            // The first row shown is returned, or -1 when no non-communication entry passes the
            // security test.
            int i = 0;
            int Selected_element = -1;
            Boolean flag = false;

            FilterAllInvisible();

            i = 0;
            double mode_result = funcCodeCollection.getVGModel(CODE_VG_MODE);// vg/gモードの

            if (isDecodeSecretCode2())//securityCode=2
            {
                // Every entry passing the level-2 security test is shown, unless it is a
                // communication code.
                while (i < grid_no + 1)
                {
                    WrapFuncCode tempCode = funcCodeCollection.getFuncCode(i);
                    // 機密として登録したコードは、2だけが読めるから
                    if (tempCode.getSecret() == 2 || tempCode.getSecret() == 1 ||
                        (tempCode.getDispFlg() == 1 && tempCode.getSecret() == 0 && tempCode.getPWZokuseiFlg() == 0))
                    {
                        // どのコードをどの群にしなくちゃいけないかを記述する部分
                        
                        if (tempCode.getCommunicationFlg() != 1)
                        {
                            ViewRow(i, ref flag, ref Selected_element);

                            tempCode.setPrintFlg(1);
                        }
                    }
                    i++;
                }

                //メインパネルではファンクションコードの表示、非表示をVG12_36以降で対応
            }
            else if (isDecodeSecretCode1())//securityCode=1
            {
                // Level 1: secret 1 and ordinary entries are shown, unless they are communication
                // codes.
                while (i < grid_no + 1)
                {
                    WrapFuncCode tempCode = funcCodeCollection.getFuncCode(i);

                    if (tempCode.getSecret() == 1 || (tempCode.getDispFlg() == 1 && tempCode.getSecret() == 0 && tempCode.getPWZokuseiFlg() == 0))
                    {
                        // どのコードをどの群にしなくちゃいけないかを記述する部分
                        if (tempCode.getCommunicationFlg() != 1)
                        {
                            ViewRow(i, ref flag, ref Selected_element);
                            tempCode.setPrintFlg(1);
                        }
                    }
                    i++;
                }
            }
            else
            {
                // No level decoded: only ordinary non-communication entries are shown.
                while (i < grid_no + 1)
                {
                    WrapFuncCode tempCode = funcCodeCollection.getFuncCode(i);
                    if (tempCode.getDispFlg() == 1 && tempCode.getSecret() == 0 && tempCode.getPWZokuseiFlg() == 0)
                    {
                        // どのコードをどの群にしなくちゃいけないかを記述する部分
                        if (tempCode.getCommunicationFlg() != 1)
                        {
                            ViewRow(i, ref flag, ref Selected_element);
                            tempCode.setPrintFlg(1);
                        }
                    }
                    i++;
                }
            }

            return Selected_element;
        }

        /// <summary>
        //=================================
        /// f、通信関連のデータグリッド絞込み
        /// </summary>
        /// <returns></returns>
        private int FilterCommunicationList()
        {
            // Selected_element starts at 0 here, so 0 is returned both when row 0 is the first
            // shown and when no row is shown.
            int i = 0;
            int Selected_element = 0;    // 変
            Boolean flag = false;  // 変
            double mode_result = funcCodeCollection.getVGModel(CODE_VG_MODE);// vg/gモードの;
            FilterAllInvisible();

            // This method tests level 1 before level 2, so when both checks report true the
            // level-1 rule applies and secret 2 entries stay hidden.
            if (isDecodeSecretCode1())// securityCode=1
            {
                while (i < grid_no + 1)
                {
                    WrapFuncCode tempCode = funcCodeCollection.getFuncCode(i);
                    if (tempCode.getSecret() == 1 || (tempCode.getDispFlg() == 1 &&
                        tempCode.getSecret() == 0 && tempCode.getPWZokuseiFlg() == 0))
                    {
                        // Only communication codes are shown, the reverse of FilterGroupList.
                        if (tempCode.getCommunicationFlg() == 1)
                        {
                            ViewRow(i, ref flag, ref Selected_element);
                            tempCode.setPrintFlg(1);
                        }
                    }
                    i++;
                }
            }
            //メインパネルではファンクションコードの表示、非表示をVG12_36以降で対応
            else if (isDecodeSecretCode2())// securityCode=2
            {
                while (i < grid_no + 1)
                {
                    WrapFuncCode tempCode = funcCodeCollection.getFuncCode(i);
                    if (tempCode.getSecret() == 2 || tempCode.getSecret() == 1 ||
                        (tempCode.getDispFlg() == 1 && tempCode.getSecret() == 0 && tempCode.getPWZokuseiFlg() == 0))
                    {
                        if (tempCode.getCommunicationFlg() == 1)
                        {
                            ViewRow(i, ref flag, ref Selected_element);
                            tempCode.setPrintFlg(1);
                        }
                    }
                    i++;
                }
            }
            else
            {
                while (i < grid_no + 1)
                {
                    WrapFuncCode tempCode = funcCodeCollection.getFuncCode(i);
                    if (tempCode.getDispFlg() == 1 &&
                        tempCode.getSecret() == 0 && tempCode.getPWZokuseiFlg() == 0)
                    {
                        if (tempCode.getCommunicationFlg() == 1)
                        {
                            ViewRow(i, ref flag, ref Selected_element);
                            tempCode.setPrintFlg(1);
                        }
                    }
                    i++;
                }
            }
            return Selected_element;
        }

        /// <summary>
        //==========================================
        /// d、変更中のファンクションコードの絞込み																	 
        /// </summary>
        /// <returns></returns>
        private int FilterChangeValue()
        {

            // Only rows that are writable (read-only flag 0 or less), are not communication codes
            // and have "*" in column 0 are candidates. The usual security rules then decide
            // whether they are shown.
            int i = 0; // 変
            int Selected_element = -1;  // 変
            Boolean flag = false;  // 変
            double mode_result = funcCodeCollection.getVGModel(CODE_VG_MODE);// vg/g modeの取得
            FilterAllInvisible();
            i = 0; //変

            while (i < grid_no + 1)
            {
                WrapFuncCode tempCode = funcCodeCollection.getFuncCode(i);
                if (tempCode.getReadOnlyFlg() <= 0 && tempCode.getCommunicationFlg() != FuncCodeUtils.ON)
                {
                    // A null value in column 0 makes ToString throw. The empty catch swallows
                    // that, and the row is skipped instead of ending the filter.
                    try
                    {
                        // 変更済み(*)の行か取得
                        if (LET_dataGridView.Rows[i].Cells[0].Value.ToString() == "*")
                        {
                            // At level 2 the row is shown through ViewRow, which already sets it
                            // visible, and it is flagged for printing.
                            if (isDecodeSecretCode2())
                            {
                                if (tempCode.getSecret() == 2 || tempCode.getSecret() == 1 ||
                                    (tempCode.getDispFlg() == 1 && tempCode.getSecret() == 0 && tempCode.getPWZokuseiFlg() == 0))
                                {
                                    ViewRow(i, ref flag, ref Selected_element);
                                    LET_dataGridView.Rows[i].Visible = true;
                                    tempCode.setPrintFlg(1);
                                }
                            }
                            else if (isDecodeSecretCode1())
                            {
                                if (tempCode.getSecret() == 1 || (tempCode.getDispFlg() == 1 && tempCode.getSecret() == 0 && tempCode.getPWZokuseiFlg() == 0))
                                {
                                    ViewRow(i, ref flag, ref Selected_element);
                                    tempCode.setPrintFlg(1);
                                }
                            }
                            else
                            {
                                if (tempCode.getDispFlg() == 1 && tempCode.getSecret() == 0 && tempCode.getPWZokuseiFlg() == 0)
                                {
                                    ViewRow(i, ref flag, ref Selected_element);
                                    tempCode.setPrintFlg(1);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                i++;
            }
            // Returns the first row shown, or -1 when no changed row passes.
            return Selected_element;
        }
        #endregion
    }
}

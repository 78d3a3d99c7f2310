/*
 * Fills a DataGridView with one row per entry of funcCodeCollection, with row i matching
 * collection index i, and filters those rows by a text search. Column 3 holds the shown value, 7
 * the default, 19 a copy of the value and 20 the change flag. Value and default text follow one
 * scheme: hex when IsHexDisp holds, labels picked by the cancel-bit array for 32767 or 0,
 * otherwise ToDispString. Both grid builders leave grid_no on the last row index, which
 * LET_DataGridView_SetValue and the search loops rely on. The search splits retrievalStr into
 * words and shows only the rows that match them under the retrievalState option bits.
 */
using System;


using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using ALRIRIO.Class;
using ALRIRIO.FormSource;
using Microsoft.VisualBasic;

namespace ALRIRIO
{
    //===================================================================================
    // 機　能： FuncCodeFormを管理するクラス
    //===================================================================================
    public partial class FuncCodeForm : Form
    {
        //===================================================================================//
        // リストビュー初期化（ファンクション情報を設定）
        //===================================================================================//
        private void CreateFuncCodeDataGridView()
        {
            //配置されているcontrolの更新を停止
            API.SuspendUpdate(LET_dataGridView);
            // Redraw of the grid and the tree stays suspended for the whole rebuild and is resumed
            // at the end of the method; the try/catch around the linked-code step keeps an
            // exception there from skipping the resume calls.
            API.SuspendUpdate(LET_treeView_FuncCode);

            // 値列のカラムを取得
            CustomColumn cc = (CustomColumn)LET_dataGridView.Columns[3];
            // The grid is cleared and then gets one row per function code, so in this method row
            // index i always addresses collection index i.
            int nAllFuncCodeSize = funcCodeCollection.getSizeAllFuncCode();

            // gridのデーターを消去
            LET_dataGridView.Rows.Clear();

            // ファンクションコードをDataGridViewに設定
            for (int i = 0; i < nAllFuncCodeSize; i++)
            {
                // ファンクションコードクラス取得
                WrapFuncCode funcCode = funcCodeCollection.getFuncCode(i);
                // The column's cell template is switched before each Rows.Add because the new
                // row's value cell is created from it. Edit type 1 gets template 1 and every other
                // type gets template 0, the same choice Init_FuncCodeDataGridView makes.
                if(funcCode.getEditTypeFlg() == 1)
                {
                    cc.SetCellTemplate(1);
                }
                else
                {
                    cc.SetCellTemplate(0);
                }
                
                // 新しい行の追加
                LET_dataGridView.Rows.Add();
                // Rows[i] is the row just added, because the grid was emptied above and rows are
                // appended in order.
                DataGridViewRow row = LET_dataGridView.Rows[i];

                // データ設定
                UpdateFuncCodeDataGridViewRow(row, funcCode);
                // Column 20 carries the change flag. The copy into column 19 that follows must
                // come after UpdateFuncCodeDataGridViewRow so it captures the value just written
                // to column 3.
                row.Cells[20].Value = funcCode.getChangeFlg();
                
                // データのコピーを作る
                row.Cells[19].Value = row.Cells[3].Value;
            }
            // grid_no is the last row index, for example 119 for 120 codes; with an empty
            // collection it becomes -1, so loops that run while i <= grid_no do nothing.
            this.grid_no = nAllFuncCodeSize - 1;

            // Four codes are handled as a linked set. Each one is looked up by the identifier its
            // WrapInvTypeDisplay getter returns.
            WrapFuncCode wrapFuncCodeC21 = null;
            WrapFuncCode wrapFuncCodeF03 = null;

            //増設ローダ連動のためP01,L31追加
            WrapFuncCode wrapFuncCodeP01 = null;
            WrapFuncCode wrapFuncCodeL31 = null;

            // 表示単位の変更可否を取得
            WrapInvTypeDisplay.GetUnitChangeEnable();

            // The empty catch swallows any exception from the lookups or the re-set loop. Such an
            // exception ends the re-set early, but the resume calls after the catch still run.
            try
            {
                wrapFuncCodeC21 = funcCodeCollection.getFuncCode(WrapInvTypeDisplay.GetFuncCodeC21());
                wrapFuncCodeF03 = funcCodeCollection.getFuncCode(WrapInvTypeDisplay.GetFuncCodeF03());

                //増設ローダ連動のためP01,L31追加
                wrapFuncCodeP01 = funcCodeCollection.getFuncCode(WrapInvTypeDisplay.GetFuncCodeP01());
                wrapFuncCodeL31 = funcCodeCollection.getFuncCode(WrapInvTypeDisplay.GetFuncCodeL31());

                // The re-set runs only when all four lookups return an object; if any code is
                // missing, none of them is re-set.
                if (wrapFuncCodeC21 != null && wrapFuncCodeF03 != null && wrapFuncCodeP01 != null && wrapFuncCodeL31 != null)
                {
                    // For each row whose column 1 code text equals one of the four codes, that
                    // code's current value is passed back through setValue together with
                    // nInitState.
                    for (int i = 0; i < nAllFuncCodeSize; i++)
                    {
                        // 連動項目の値を再設定
                        if (LET_dataGridView[1, i].Value.ToString() == wrapFuncCodeC21.getCode())
                        {
                            wrapFuncCodeC21.setValue(wrapFuncCodeC21.getValue(), nInitState);
                        }
                        if (LET_dataGridView[1, i].Value.ToString() == wrapFuncCodeF03.getCode())
                        {
                            wrapFuncCodeF03.setValue(wrapFuncCodeF03.getValue(), nInitState);
                        }

                        //増設ローダ連動のためP01,L31追加
                        if (LET_dataGridView[1, i].Value.ToString() == wrapFuncCodeP01.getCode())
                        {
                            wrapFuncCodeP01.setValue(wrapFuncCodeP01.getValue(), nInitState);
                        }
                        if (LET_dataGridView[1, i].Value.ToString() == wrapFuncCodeL31.getCode())
                        {
                            wrapFuncCodeL31.setValue(wrapFuncCodeL31.getValue(), nInitState);
                        }
                    }
                }
            }
            catch
            {
                // 処理なし
            }
            // 配置されているcontrolを有効に戻す
            API.ResumeUpdate(LET_dataGridView);
            API.ResumeUpdate(LET_treeView_FuncCode);
        }

        //===================================================================================//
        // 値をセットする
        //===================================================================================//
        private void LET_DataGridView_SetValue(DataGridViewTextBoxCell tc, int loopCnt, Boolean setFlg)
        {
            // Computes the display text of the value of collection entry loopCnt into tc, and in
            // some branches also into column 3 of row loopCnt. setFlg controls that write only in
            // the hex branch; the non-hex label branches write column 3 regardless. The closing
            // copy into columns 19 and 20 targets row grid_no, not loopCnt, so callers must call
            // this while grid_no points at the same row, as Init_FuncCodeDataGridView does right
            // after Rows.Add.
            WrapFuncCode wrapFuncCode;

            wrapFuncCode = funcCodeCollection.getFuncCode(loopCnt);

            // 16進数表示の場合、
            // ドキュメントが表示する値をhex形式に変換する関数を呼び出す
            if (IsHexDisp(wrapFuncCode))
            {
                // 数値データは[-]のときに数値変換出来ないので、回避する
                double value = 0;
                if (wrapFuncCode.getValue().ToString() != "-")
                {
                    // Hex text is built from the integer value: for example, 255 becomes "0xFF"
                    // and 10 becomes "0xA". A value that equals "-" or fails the double parse
                    // shows "0x0".
                    if (double.TryParse(wrapFuncCode.getValue().ToString(), System.Globalization.NumberStyles.Any, null, out value))
                    {
                        int tmp = int.Parse(wrapFuncCode.getValue().ToString());
                        tc.Value = "0x" + tmp.ToString("X");
                    }
                    else
                    {
                        // 数値データは[-]のときに数値変換出来ないので、回避する
                        tc.Value = "0x0";
                    }
                }
                else
                {
                    // 数値データは[-]のときに数値変換出来ないので、回避する
                    tc.Value = "0x0";
                }

                // With setFlg false only tc receives the hex text, and column 3 keeps its previous
                // value.
                if (setFlg)
                {
                    LET_dataGridView.Rows[loopCnt].Cells[3].Value = tc.Value;
                }
            }
            else
            {
                // The decimal setting comes from bits 8 to 15 of getZokusei(); for example, 0x0203
                // gives (0x0203 >> 8) & 0xff = 2.
                wrapFuncCode.setDecimal((byte)((wrapFuncCode.getZokusei() >> 8) & 0xff));

                // 32767 is handled as a sentinel. With a non-zero cancel-bit array the text is a
                // label chosen by its number: 7 gives "Infinit", and 10 or 16 give "Auto". Numbers
                // with no branch here, such as 2, 6, 9 or 14, leave both column 3 and tc
                // unchanged. With a cancel-bit array of 0, the formatted number goes to column 3
                // only and tc keeps its previous value.
                if (wrapFuncCode.getValue() == 32767)
                {
                    
                    if(wrapFuncCode.getCancelBitArray()!=0)
                    {
                        // 無効値(32767)指定に対し、999を表示する
                        if (wrapFuncCode.getCancelBitArray() == 1
                            || wrapFuncCode.getCancelBitArray() == 3)
                        {
                            // Each label branch writes the label both to column 3 of row loopCnt
                            // and to tc, so the caller's cell and the grid agree.
                            LET_dataGridView.Rows[loopCnt].Cells[3].Value = "999";
                            tc.Value = "999";
                        }

                        // OFF
                        else if (wrapFuncCode.getCancelBitArray() == 4
                            || wrapFuncCode.getCancelBitArray() == 5
                            || wrapFuncCode.getCancelBitArray() == 11
                            || wrapFuncCode.getCancelBitArray() == 12
                            || wrapFuncCode.getCancelBitArray() == 13)
                        {
                            LET_dataGridView.Rows[loopCnt].Cells[3].Value = "OFF";
                            tc.Value = "OFF";
                        }
                        // Infinit
                        else if (wrapFuncCode.getCancelBitArray() == 7)
                        {
                            LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Infinit";
                            tc.Value = "Infinit";
                        }
                        // Test
                        else if (wrapFuncCode.getCancelBitArray() == 8)
                        {
                            LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Test";
                            tc.Value = "Test";
                        }
                        // 10,16
                        else if (wrapFuncCode.getCancelBitArray() == 10
                                || wrapFuncCode.getCancelBitArray() == 16)
                        {
                            LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Auto";
                            tc.Value = "Auto";
                        }
                        else if (wrapFuncCode.getCancelBitArray() == 15)
                        {
                            LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Inherit";
                            tc.Value = "Inherit";
                        }
                        // （Conventional 017）
                        else if (wrapFuncCode.getCancelBitArray() == 17)
                        {
                            LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Cont.";
                            tc.Value = "Cont.";
                        }
                        // (Conventional 018）Switch
                        else if (wrapFuncCode.getCancelBitArray() == 18)
                        {
                            LET_dataGridView.Rows[loopCnt].Cells[3].Value = "On/Off";
                            tc.Value = "On/Off";
                        }
                    }
                    else
                    {
                        // 値を表示
                        LET_dataGridView.Rows[loopCnt].Cells[3].Value = ToDispString(wrapFuncCode.getValue(), wrapFuncCode.getDataFormat());
                    }
                }
                else
                {
                    // A value of 0 uses a different label table from 32767. Cancel-bit arrays 6 to
                    // 8 give "OFF", 9 to 11 "Inherit", 12 "IntDBR", 13 "Decel" and 14 "Meas", so 7
                    // shows "OFF" here but "Infinit" for 32767. These labels go to both column 3
                    // and tc, while plain numbers here and for every other value go to tc only.
                    if (wrapFuncCode.getValue() == 0)
                    {
                        if (wrapFuncCode.getCancelBitArray() == 6
                                || wrapFuncCode.getCancelBitArray() == 7
                                || wrapFuncCode.getCancelBitArray() == 8)
                        {
                            LET_dataGridView.Rows[loopCnt].Cells[3].Value = "OFF";// off
                            tc.Value = "OFF";
                        }
                        else if (wrapFuncCode.getCancelBitArray() == 9
                                || wrapFuncCode.getCancelBitArray() == 10
                                || wrapFuncCode.getCancelBitArray() == 11)
                        {
                            LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Inherit";
                            tc.Value = "Inherit";
                        }
                        else if (wrapFuncCode.getCancelBitArray() == 12)
                        {
                            LET_dataGridView.Rows[loopCnt].Cells[3].Value = "IntDBR";
                            tc.Value = "IntDBR";
                        }
                        else if (wrapFuncCode.getCancelBitArray() == 13)
                        {
                            LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Decel";
                            tc.Value = "Decel";
                        }
                        else if (wrapFuncCode.getCancelBitArray() == 14)
                        {
                            LET_dataGridView.Rows[loopCnt].Cells[3].Value = "Meas";
                            tc.Value = "Meas";
                        }
                        else
                        {
                            // 値を表示
                            tc.Value = ToDispString(wrapFuncCode.getValue(), wrapFuncCode.getDataFormat());
                        }
                    }
                    else
                    {
                        // 値を表示
                        tc.Value = ToDispString(wrapFuncCode.getValue(), wrapFuncCode.getDataFormat());
                    }
                }
            }
            // 値のコピーを作る(コピーを作っておかないと、unitが切り替わった時に、値が失われる)
            LET_dataGridView.Rows[grid_no].Cells[19].Value = tc.Value;

            // 変更フラグを設定
            LET_dataGridView.Rows[grid_no].Cells[20].Value = wrapFuncCode.getChangeFlg();
        }

        //===================================================================================//
        // デフォルト値をセットする 
        //===================================================================================//
        private void LET_DataGridView_SetDefaultValue(int targetRow)
        {
            // Rewrites only column 7 (the default) of targetRow from the entry's default value,
            // using the hex and 32767 label rules of LET_DataGridView_SetValue. A non-hex default
            // other than 32767 leaves column 7 unchanged.
            WrapFuncCode wrapFuncCode;

            wrapFuncCode = funcCodeCollection.getFuncCode(targetRow);
            if(IsHexDisp(wrapFuncCode)) 
            {
                // 数値データは[-]のときに数値変換出来ないので、回避する
                double value = 0;
                // In the hex branch the "-" and parse guards test the current value, while the hex
                // text is built from the default value; for example, a default of 16 gives "0x10".
                if ( wrapFuncCode.getValue().ToString() != "-" )
                {
                    if( double.TryParse( wrapFuncCode.getValue().ToString(), System.Globalization.NumberStyles.Any , null, out value) )
                    {
                        int tmp=int.Parse(wrapFuncCode.getDefaltValue().ToString().ToString());
                        LET_dataGridView.Rows[targetRow].Cells[7].Value = "0x"+tmp.ToString("X");
                    }
                    else
                    {
                        // 数値データは[-]のときに数値変換出来ないので、回避する
                        LET_dataGridView.Rows[targetRow].Cells[7].Value = "0x0";
                    }
                }
                else
                {
                     LET_dataGridView.Rows[targetRow].Cells[7].Value = "0x0";
                }
            }else{
                // With a 32767 default, a non-zero cancel-bit array selects a label. A number that
                // has no label, or a cancel-bit array of 0, falls back to ToDispString of the
                // default, so column 7 is always written on this path.
                if (wrapFuncCode.getDefaltValue() == 32767)
                {
                    if(wrapFuncCode.getCancelBitArray()!=0)
                    {
                        // 無効値(32767)指定に対し、999を表示する
                        if (wrapFuncCode.getCancelBitArray() == 1
                            || wrapFuncCode.getCancelBitArray() == 3)
                        {
                            LET_dataGridView.Rows[targetRow].Cells[7].Value = "999";
                        }
                        // OFF
                        else if (wrapFuncCode.getCancelBitArray() == 4
                            || wrapFuncCode.getCancelBitArray() == 5
                            || wrapFuncCode.getCancelBitArray() == 11
                            || wrapFuncCode.getCancelBitArray() == 12
                            || wrapFuncCode.getCancelBitArray() == 13)
                        {
                            LET_dataGridView.Rows[targetRow].Cells[7].Value = "OFF";
                        }

                        else if (wrapFuncCode.getCancelBitArray() == 7)
                        {
                            LET_dataGridView.Rows[targetRow].Cells[7].Value = "Infinit";
                        }

                        else if (wrapFuncCode.getCancelBitArray() == 8)
                        {
                            LET_dataGridView.Rows[targetRow].Cells[7].Value = "Test";
                        }

                        // 10,16
                        else if (wrapFuncCode.getCancelBitArray() == 10 || wrapFuncCode.getCancelBitArray() == 16)
                        {
                            LET_dataGridView.Rows[targetRow].Cells[7].Value = "Auto";
                        }
                        else if (wrapFuncCode.getCancelBitArray() == 15)
                        {
                            LET_dataGridView.Rows[targetRow].Cells[7].Value = "Inherit";
                        }

                        // （Conventional 017）
                        else if (wrapFuncCode.getCancelBitArray() == 17)
                        {
                            LET_dataGridView.Rows[targetRow].Cells[7].Value = "Cont.";
                        }
                        // (Conventional 018）Switch
                        else if (wrapFuncCode.getCancelBitArray() == 18)
                        {
                            LET_dataGridView.Rows[targetRow].Cells[7].Value = "On/Off";
                        }
                        else
                        {
                            // 既存の値
                            LET_dataGridView.Rows[targetRow].Cells[7].Value = ToDispString(wrapFuncCode.getDefaltValue(), wrapFuncCode.getDataFormat());
                        }
                    }
                    else
                    {
                        // 既存の値
                        LET_dataGridView.Rows[targetRow].Cells[7].Value = ToDispString(wrapFuncCode.getDefaltValue(), wrapFuncCode.getDataFormat());
                    }
                }
            }
        }

        //===================================================================================//
        // 16進数表示するデータかどうか設定する(17)
        //===================================================================================//
        private void AddHexFlgToken(int loopCnt)
        {
            // Marks column 17 with "Yes" for hex-displayed entries and with "" otherwise. Columns
            // 8 and 9 get the minimum and maximum formatted by ToDataGridString for this entry.
            // Row index and collection index are both loopCnt.
            WrapFuncCode wrapFuncCode;

            wrapFuncCode = funcCodeCollection.getFuncCode(loopCnt);

            DataGridViewRow row = LET_dataGridView.Rows[loopCnt];

            // Hex表示有無
            if (IsHexDisp(wrapFuncCode))
            {
                // hex形式の場合、"Yes"を入れる
                row.Cells[17].Value = "Yes";
            }
            else
            {
                // 通常の場合、空白を入れる
                row.Cells[17].Value = "";
            }

            // 最小値・最大値
            row.Cells[8].Value = ToDataGridString(wrapFuncCode.getMinValue(), wrapFuncCode);  // Min
            row.Cells[9].Value = ToDataGridString(wrapFuncCode.getMaxValue(), wrapFuncCode);  // Max
        }

        //===================================================================================//
        // 値のタブが見つからなかった時の処理
        //===================================================================================//
        private void DummyNoComboBoxContents(int row)
        {
            // Handles an edit-type-1 entry with no list contents. The default, the initial-load
            // copy and the change flag are all set to the string "0", and column 3 gets no items
            // and no value.
            LET_dataGridView.Rows[row].Cells[7].Value = "0";						// ﾃﾞﾌｫﾙﾄ
            LET_dataGridView.Rows[row].Cells[19].Value = "0";						// 初期ロード時の値
            LET_dataGridView.Rows[row].Cells[20].Value = "0";						// ﾃﾞｰﾀ変更ﾌﾗｸﾞ
        }

        //===================================================================================//
        // DataGridViewにファンクション情報を表示
        //===================================================================================//
        private void Init_FuncCodeDataGridView()
        {
            // 値列のカラムを取得
            CustomColumn cc = (CustomColumn)LET_dataGridView.Columns[3];

            // Adds one row per function code without clearing the grid first. The body uses both
            // Rows[i] and Rows[grid_no], which address the same row only when the grid is empty on
            // entry, so an empty grid is a precondition here. After a non-empty loop, grid_no is
            // the index of the last row.
            int i = 0;
            int j = 0;

            String[] wordList;
            String[] wordTemp;

            String value;

            // Each row's visibility at the end of the loop depends on the secret-code level. At
            // level 0 a row is shown only when getDispFlg() is 1, getSecret() is 0 and
            // getPWZokuseiFlg() is 0; level 1 also shows secret 1, and level 2 also shows secret 1
            // and 2. For example, secret 0 with display flag 1 but PW flag 1 is hidden at every
            // level, and secret 3 is always hidden.
            WrapFuncCode funcCode = null;

            // ファンクションコード、データ、備考
            for (; i < funcCodeCollection.getSizeAllFuncCode(); i++)
            {
                // ファンクションコードクラス取得
                funcCode = funcCodeCollection.getFuncCode(i);
                // 編集タイプによりセルの種類を切り替える
                if (funcCode.getEditTypeFlg() == 1)
                {
                    cc.SetCellTemplate(1);
                }
                else
                {
                    cc.SetCellTemplate(0);
                }
                // 新しいrow
                grid_no = LET_dataGridView.Rows.Add();

                // Columns の値を設定
                LET_dataGridView.Rows[grid_no].Cells[0].Value = "";					// 表示順

                // Column 1 holds the code text; CreateFuncCodeDataGridView compares it against the
                // linked codes, and the search matches it like any other column.
                LET_dataGridView.Rows[grid_no].Cells[1].Value = funcCode.getCode(); // Code

                LET_dataGridView.Rows[grid_no].Cells[2].Value = funcCode.getName(); // Name

                j = 1;
                // Only edit types 1 and 2 fill the value and default columns. Any other type
                // leaves columns 3, 7, 19 and 20 empty, while the rest of the row is still filled
                // after the switch.
                int nEditType = funcCode.getEditTypeFlg();

                switch (nEditType)
                {
                    // ドロップダウン・リスト
                    case 1:
                        {
                            Size preferredSize;
                            int nWidth = 0;
                            // The as-cast yields null unless the template chosen for edit type 1
                            // produced a DataGridViewComboBoxCell for this row.
                            DataGridViewComboBoxCell dgvcomboboxcell = LET_dataGridView.Rows[grid_no].Cells[3] as DataGridViewComboBoxCell;
                            dgvcomboboxcell.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;

                            // An empty list string sends the row to DummyNoComboBoxContents
                            // instead of building items.
                            if (funcCode.getListContents() == "" )
                            {
                                DummyNoComboBoxContents(i);
                            }
                            else
                            {
                                j = 1;
                                // Only the text before the first '\0' is used, and it is split on
                                // commas into items; for example, "0: Off,1: On" gives the items
                                // "0: Off" and "1: On".
                                wordList = funcCode.getListContents().Split('\0'); // splitで分ける
                                wordList = wordList[0].Split(',');

                                j = 0;
                                for (; j < wordList.Length; j++)				// まず全部追加しておく
                                {
                                        // 指定したフォントで提供された文字列を描画するのに必要なサイズ
                                        preferredSize = TextRenderer.MeasureText(wordList[j], LET_dataGridView.Font);
                                        // The drop-down grows to fit the widest item. An item
                                        // whose measured width plus COMBO_CHECK_SIZE exceeds the
                                        // current width sets the width to its measured width plus
                                        // COMBO_VISIBLE_SIZE.
                                        if(nWidth < preferredSize.Width + COMBO_CHECK_SIZE)
                                        {
                                            nWidth = preferredSize.Width + COMBO_VISIBLE_SIZE;
                                        }
                    
                                        dgvcomboboxcell.Items.Add(wordList[j]);
                                }
                                // ドロップダウン表示幅を設定
                                if(nWidth!=0)
                                {
                                    // Gridでのテキスト表示位置調整のための処理
                                    dgvcomboboxcell.DropDownWidth = nWidth;
                                }
                                else
                                {
                                    // A width of 0 means no item raised it, and the drop-down
                                    // width falls back to 10.
                                    dgvcomboboxcell.DropDownWidth = 10;
                                }

                                int kouho;
                                // Each item's number is the text before ':' after trimming, cut at
                                // the first space and compared as an integer with the entry's
                                // value. For example, "2 : Auto" gives "2", so a value of 2
                                // selects that item. If no item matches, column 3 stays empty and
                                // column 19 copies that empty value.
                                for (kouho = 0; kouho < wordList.Length; kouho++)// 有効な値を設定する
                                {
                                    wordTemp = wordList[kouho].Split(':');

                                    wordTemp[0] = wordTemp[0].Trim();

                                    wordTemp = wordTemp[0].Split(' ');
                                    // 種類の値を数値に変換
                                    if (int.Parse(wordTemp[0]) == int.Parse(funcCode.getValue().ToString()))
                                    {
                                        LET_dataGridView.Rows[grid_no].Cells[3].Value = wordList[kouho];
                                        break;
                                    }
                                }
                                // Column 19 keeps the selected item text as the initial-load copy.
                                // Column 7 then shows the default as a plain integer, not as item
                                // text.
                                LET_dataGridView.Rows[grid_no].Cells[19].Value = LET_dataGridView.Rows[grid_no].Cells[3].Value;
                                LET_dataGridView.Rows[grid_no].Cells[20].Value = funcCode.getChangeFlg();
                                // ﾃﾞﾌｫﾙﾄ
                                LET_dataGridView.Rows[grid_no].Cells[7].Value = int.Parse(funcCode.getDefaltValue().ToString()).ToString();
                            }
                        }
                        break;

                    // テキスト・ボックス
                    case 2:
                        {
                            // The value text is computed while grid_no already equals this row, so
                            // the copy SetValue makes into columns 19 and 20 lands on this row.
                            DataGridViewTextBoxCell tc = LET_dataGridView.Rows[grid_no].Cells[3] as DataGridViewTextBoxCell;
                            // gridに表示する値
                            LET_DataGridView_SetValue(tc, i, true);

                            // Hex表示有無により初期化する
                            if (IsHexDisp(funcCode))
                            {
                                // hex表示
                                value = "";

                                // 数値データは[-]のときに数値変換出来ないので、回避する
                                double d = 0;
                                // The default's hex text follows the same rule as the value; for
                                // example, a default of 255 gives "0xFF", while "-" or unparsable
                                // text gives "0x0".
                                if (funcCode.getDefaltValue().ToString() != "-")
                                {
                                    if (double.TryParse(funcCode.getDefaltValue().ToString(), System.Globalization.NumberStyles.Any, null, out d))
                                    {
                                        int tmp = int.Parse(funcCode.getDefaltValue().ToString().ToString());
                                        value = "0x" + tmp.ToString("X");
                                    }
                                    else
                                    {
                                        // 数値データは[-]のときに数値変換出来ないので、回避する
                                        value = "0x0";
                                    }
                                }
                                else
                                {
                                    // 数値データは[-]のときに数値変換出来ないので、回避する
                                    value = "0x0";
                                }
                                // ﾃﾞﾌｫﾙﾄ
                                LET_dataGridView.Rows[i].Cells[7].Value = value;
                            }
                            else
                            {
                                // 通常表示
                                // ﾃﾞﾌｫﾙﾄ
                                if (funcCode.getDefaltValue() == 32767)
                                {
                                    // With a 32767 default, a non-zero cancel-bit array picks the
                                    // same labels as LET_DataGridView_SetDefaultValue, with
                                    // ToDispString for unlabeled numbers. A cancel-bit array of 0
                                    // writes nothing here, so column 7 stays empty.
                                    if(funcCode.getCancelBitArray()!=0)
                                    {
                                        // 無効値(32767)指定に対し、999を表示する
                                        if (funcCode.getCancelBitArray() == 1
                                            || funcCode.getCancelBitArray() == 3)
                                        {
                                            LET_dataGridView.Rows[i].Cells[7].Value = "999";
                                        }
                                        // OFF
                                        else if (funcCode.getCancelBitArray() == 4
                                            || funcCode.getCancelBitArray() == 5
                                            || funcCode.getCancelBitArray() == 11
                                            || funcCode.getCancelBitArray() == 12
                                            || funcCode.getCancelBitArray() == 13)
                                        {
                                            LET_dataGridView.Rows[i].Cells[7].Value = "OFF";
                                        }
                                        else if (funcCode.getCancelBitArray() == 7)
                                        {
                                            LET_dataGridView.Rows[i].Cells[7].Value = "Infinit";
                                        }
                                        // Test
                                        else if (funcCode.getCancelBitArray() == 8)
                                        {
                                            LET_dataGridView.Rows[i].Cells[7].Value = "Test";
                                        }
                                        
                                        // 10,16
                                        else if (funcCode.getCancelBitArray() == 10 || funcCode.getCancelBitArray() == 16)
                                        {
                                            LET_dataGridView.Rows[i].Cells[7].Value = "Auto";
                                        }
                                        else if (funcCode.getCancelBitArray() == 15)
                                        {
                                            LET_dataGridView.Rows[i].Cells[7].Value = "Inherit";
                                        }
                                        else if (funcCode.getCancelBitArray() == 17)
                                        {
                                            LET_dataGridView.Rows[i].Cells[7].Value = "Cont.";
                                        }
                                        else if (funcCode.getCancelBitArray() == 18)
                                        {
                                            LET_dataGridView.Rows[i].Cells[7].Value = "On/Off";
                                        }
                                        else
                                        {
                                            LET_dataGridView.Rows[i].Cells[7].Value = ToDispString(funcCode.getDefaltValue(), funcCode.getDataFormat());
                                        }
                                    }
                                }
                                else
                                {
                                    // A default of 0 uses the 0 label table: 6 to 8 give "OFF", 9
                                    // to 11 "Inherit", 12 "IntDBR", 13 "Decel" and 14 "Meas". Any
                                    // other cancel-bit array gets the formatted number.
                                    if (funcCode.getDefaltValue() == 0)
                                    {
                                        if (funcCode.getCancelBitArray() == 6
                                                || funcCode.getCancelBitArray() == 7
                                                || funcCode.getCancelBitArray() == 8)
                                        {
                                            LET_dataGridView.Rows[i].Cells[7].Value = "OFF";// off
                                        }
                                        else if (funcCode.getCancelBitArray() == 9
                                                || funcCode.getCancelBitArray() == 10
                                                || funcCode.getCancelBitArray() == 11)
                                        {
                                            LET_dataGridView.Rows[i].Cells[7].Value = "Inherit";
                                        }
                                        else if (funcCode.getCancelBitArray() == 12)
                                        {
                                            LET_dataGridView.Rows[i].Cells[7].Value = "IntDBR";
                                        }
                                        else if (funcCode.getCancelBitArray() == 13)
                                        {
                                            LET_dataGridView.Rows[i].Cells[7].Value = "Decel";
                                        }
                                        else if (funcCode.getCancelBitArray() == 14)
                                        {
                                            LET_dataGridView.Rows[i].Cells[7].Value = "Meas";
                                        }
                                        else
                                        {
                                            // The formatted default for a 0 default whose
                                            // cancel-bit array has no label.
                                            object o = ToDispString(funcCode.getDefaltValue(), funcCode.getDataFormat());
                                            LET_dataGridView.Rows[grid_no].Cells[7].Value = o;
                                        }
                                    }
                                    else
                                    {
                                        // 値表示
                                        LET_DataGridView_SetValue(tc, i, true);
                                        // ﾃﾞﾌｫﾙﾄ
                                        object o = ToDispString(funcCode.getDefaltValue(), funcCode.getDataFormat());
                                        // For a default that is neither 0 nor 32767, SetValue has
                                        // just run a second time for this row and recomputed the
                                        // same value text. The default is written as plain
                                        // ToDispString text.
                                        LET_dataGridView.Rows[grid_no].Cells[7].Value = o;
                                    }
                                }
                            }

                            break;
                        }
                }

                // 注釈はここで設定する
                value = funcCode.getInfomation();
                // 注釈は\nで改行されているので、先頭行を表示する
                wordList = value.Split('\n');
                // Only the information text up to the first '\n' is shown in column 6. Split
                // always returns at least one element, so wordList[0] exists even for an empty
                // string.
                LET_dataGridView.Rows[grid_no].Cells[6].Value = wordList[0];// 注釈
                // 運転中書込み可否
                setDataGrid_RunWrite(grid_no, (sbyte)funcCode.getNoChangableWhileDrivingFlg());
                // Column 10 holds the step. ChangeUnit runs before getUnit so that column 11 reads
                // the unit after ChangeUnit has been applied.
                LET_dataGridView.Rows[grid_no].Cells[10].Value = funcCode.getStep().ToString();	// ステップ

                // 単位変換のため表示単位を再表示する。 
                funcCode.ChangeUnit(); //ｶﾝﾏ表示形式で表示処理

                LET_dataGridView.Rows[grid_no].Cells[11].Value = funcCode.getUnit();	// 単位
                LET_dataGridView.Rows[grid_no].Cells[14].Value = funcCode.getDataCopy().ToString();	// コピー可否

                // check状態
                if (funcCode.getCancelBitArray().ToString() != "0")
                {
                    // Column 15 is set to "Yes" only for a non-zero cancel-bit array; otherwise it
                    // keeps whatever the new row created.
                    LET_dataGridView.Rows[grid_no].Cells[15].Value = "Yes";
                }
                // 数値タイプの場合,データ種類を格納する。
                LET_dataGridView.Rows[i].Cells[16].Value = funcCode.getDataFormat().ToString();

                // 16進数表示させる場合の処理
                AddHexFlgToken(i);

                // 読み込み専用の有無により初期化する
                setDataGrid_ReadOnly(i, (sbyte)funcCode.getReadOnlyFlg());

                // 比較フラグ(ｿｰﾄ用のため保持)
                LET_dataGridView.Rows[grid_no].Cells[18].Value = "0";

                // 秘密コードの値により表示を変更する
                if (this.isDecodeSecretCode2())
                {
                    // 秘密コード2の場合は、秘密レベルが 0,1,2 の項目
                    if (funcCode.getSecret() != 2 && funcCode.getSecret() != 1 && (funcCode.getDispFlg() != 1 || funcCode.getSecret() != 0 || funcCode.getPWZokuseiFlg() != 0))
                    {
                        // 非表示
                        LET_dataGridView.Rows[grid_no].Visible = false;
                    }
                }
                else if (this.isDecodeSecretCode1())
                {
                    // 秘密コード1の場合は、秘密レベルが 0,1 の項目
                    if (funcCode.getSecret() != 1 && (funcCode.getDispFlg() != 1 || funcCode.getSecret() != 0 || funcCode.getPWZokuseiFlg() != 0))
                    {
                        // 非表示
                        LET_dataGridView.Rows[grid_no].Visible = false;
                    }
                }
                else
                {
                    // 秘密コード0の場合は、秘密レベルが 0 の項目
                    if (funcCode.getDispFlg() != 1 || funcCode.getSecret() != 0 || funcCode.getPWZokuseiFlg() != 0)
                    {
                        // 非表示
                        LET_dataGridView.Rows[grid_no].Visible = false;
                    }
                }
            }
        }

        //==============================================================================
        // function:   検索処理関連
        //==============================================================================
        //--------
        // 検索文字入力ダイアログ前処理
        //--------
        public void Retrieval_Preparation_FuncCodeForm()
        {
            // Fills the search dialog from retrievalStr and retrievalState. Only on OK does it
            // store the new text and flags, run FilterRetrieval and move the tree selection to
            // "RetrievalNode"; the dialog is disposed either way. Bit 0x01 selects AND search
            // (otherwise OR), 0x02 makes the search case-sensitive, and 0x04 makes it tell
            // full-width from half-width text, which is how the AND and OR matchers read these
            // bits.
            VGX_Dialog.Dialog_Retrieval dlgRetrieval = new VGX_Dialog.Dialog_Retrieval();
            dlgRetrieval.StartPosition = FormStartPosition.CenterParent;

            // オプション値をセットする
            dlgRetrieval.TextBoxRetrieval = this.retrievalStr;
            if ((this.retrievalState & 0x01) == 0x01)
            {
                dlgRetrieval.RadioButtonAND = true;
            }
            else
            {
                dlgRetrieval.RadioButtonOR = true;
            }
            dlgRetrieval.CheckBoxCapital = (this.retrievalState & 0x02) == 0x02;
            dlgRetrieval.CheckBoxType = (this.retrievalState & 0x04) == 0x04;

            // show dialog window
            if (dlgRetrieval.ShowDialog() == DialogResult.OK)
            {
                // dataを設定して
                this.retrievalStr = dlgRetrieval.TextBoxRetrieval;
                if (dlgRetrieval.RadioButtonAND)
                {
                    this.retrievalState |= 0x01;
                }
                else
                {
                    // Each option that is switched off is removed by AND-ing retrievalState with
                    // its MASK_ constant.
                    this.retrievalState &= MASK_OR_SEARCH_RADIO_BUTTON;
                }
                if (dlgRetrieval.CheckBoxCapital)
                {
                    this.retrievalState |= 0x02;
                }
                else
                {
                    this.retrievalState &= MASK_BIG_SMALL_NOT_DISTINCTION;
                }
                if (dlgRetrieval.CheckBoxType)
                {
                    this.retrievalState |= 0x04;
                }
                else
                {
                    this.retrievalState &= MASK_FULL_HALF_NOT_DISTINCTION;
                }

                // FilterRetrieval runs only after all three option bits have been updated, so it
                // sees the new options.
                FilterRetrieval();
                
                // 検索結果を表示するためにRetrievalの場所に移動
                LET_ChangeSelectTree("RetrievalNode");
            }

            dlgRetrieval.Dispose();
        }

        //--------
        // 検索
        //--------
        public int Retrieval_FuncCodeForm()
        {
            // Shows the rows that match retrievalStr, hides the rest, and returns the index of the
            // first matching row; 0 is returned for an empty query, for no match, and for a match
            // on row 0 alike. Rows 0 to grid_no are scanned. At secret level 1 only rows of secret
            // 0 or 1 are tested, at level 0 only secret 0, and rows skipped by that filter keep
            // their current visibility. Matching rows also get setPrintFlg(1), which nothing here
            // resets.
            bool flgCapital = false;
            bool flgType = false;

            string[] retrievalArray;
            string[] orSerchArray;
            int i = 0;
            int firstRow = 0;
            // 初めて一致した行か初めて行であるかのフラグ
            bool firstFlg = false;

            // 検索文字が空の場合は何もしない
            if (retrievalStr == "")
            {
                return 0;
            }

            // The word array is copied because Retrieval_AND_FuncCodeForm blanks every word it
            // finds, so AND mode restores the words from the copy before each row. OR mode passes
            // the copy directly, since the OR matcher leaves it unchanged.
            retrievalArray = MakeWord_Retrieval(retrievalStr);
            orSerchArray = new string[retrievalArray.Length];
            retrievalArray.CopyTo(orSerchArray, 0);
            
            flgCapital = (this.retrievalState & 0x02) == 0x02;
            flgType = (this.retrievalState & 0x04) == 0x04;
   
            //VG mode取得
            funcCodeCollection.getVGModel(CODE_VG_MODE);

            // AND検索
            if ((this.retrievalState & 0x01) == 0x01)
            {
               
                // 秘密コード2の場合は
                if (this.isDecodeSecretCode2())
                {
                    // 全ての行を検索
                    for (i = 0; i <= grid_no; i++)
                    {
                        WrapFuncCode funcCode = funcCodeCollection.getFuncCode(i);

                        // 初期化
                        orSerchArray.CopyTo(retrievalArray, 0);

                        // and検索
                        if (Retrieval_AND_FuncCodeForm(retrievalArray, i, flgCapital, flgType) == 1)
                        {
                            // サーチが一致したので表示
                            LET_dataGridView.Rows[i].Visible = true;
                            // funcCodeにもたしておく
                            funcCode.setPrintFlg(1);

                            // 初めて一致したらfirstRowにNoを代入
                            if (firstFlg == false)
                            {
                                firstFlg = true;
                                // firstRow records only the first match in row order; later
                                // matches leave it unchanged.
                                firstRow = i;
                            }
                        }
                        else
                        {
                            // サーチに一致しなかったので非表示
                            LET_dataGridView.Rows[i].Visible = false;
                        }
                    }
                }
                // 秘密コード1の場合は
                else if (this.isDecodeSecretCode1())
                {
                    // 全ての行を検索
                    for (i = 0; i <= grid_no; i++)
                    {
                        WrapFuncCode funcCode = funcCodeCollection.getFuncCode(i);

                        // 秘密レベル1または0の項目
                        if (funcCode.getSecret() == 1 || funcCode.getSecret() == 0)
                        {
                            // 初期化
                            orSerchArray.CopyTo(retrievalArray, 0);

                            // and検索
                            if (Retrieval_AND_FuncCodeForm(retrievalArray, i, flgCapital, flgType) == 1)
                            {
                                // サーチが一致したので表示
                                LET_dataGridView.Rows[i].Visible = true;
                                // funcCodeにもたしておく
                                funcCode.setPrintFlg(1);
				
                                // 初めて一致したらfirstRowにNoを代入
                                if (firstFlg == false)
                                {
                                    firstFlg = true;
                                    firstRow = i;
                                }
                            }
                            else
                            {
                                // サーチに一致しなかったので非表示
                                LET_dataGridView.Rows[i].Visible = false;
                            }
                        }
                    }
                }
                // 秘密コード0の場合は
                else
                {
                    // 全ての行を検索
                    for (i = 0; i <= grid_no; i++)
                    {
                        WrapFuncCode funcCode = funcCodeCollection.getFuncCode(i);

                        // 秘密レベル0の項目
                        if (funcCode.getSecret() == 0)
                        {
                            // 初期化
                            orSerchArray.CopyTo(retrievalArray, 0);

                            // and検索
                            if (Retrieval_AND_FuncCodeForm(retrievalArray, i, flgCapital, flgType) == 1)
                            {
                                // サーチが一致したので表示
                                LET_dataGridView.Rows[i].Visible = true;
                                // funcCodeにもたしておく
                                funcCode.setPrintFlg(1);
				
                                // 初めて一致したらfirstRowにNoを代入
                                if (firstFlg == false)
                                {
                                    firstFlg = true;
                                    firstRow = i;
                                }
                            }
                            else
                            {
                                // サーチに一致しなかったので非表示
                                LET_dataGridView.Rows[i].Visible = false;
                            }
                        }
                    }
                }
            }
            // OR検索
            else
            {
                // 秘密コード2の場合は
                if (this.isDecodeSecretCode2())
                {
                    // 全ての行を検索
                    for (i = 0; i <= grid_no; i++)
                    {
                        WrapFuncCode funcCode = funcCodeCollection.getFuncCode(i);

                        // or検索
                        if (Retrieval_OR_FuncCodeForm(orSerchArray, i, flgCapital, flgType) == 1)
                        {
                            // サーチが一致したので表示
                            LET_dataGridView.Rows[i].Visible = true;
                            // funcCodeにもたしておく
                            funcCode.setPrintFlg(1);

                            // 初めて一致したらfirstRowにNoを代入
                            if (firstFlg == false)
                            {
                                firstFlg = true;
                                firstRow = i;
                            }
                        }
                        else
                        {
                            // サーチに一致しなかったので非表示
                            LET_dataGridView.Rows[i].Visible = false;
                        }
                    }
                }
                // 秘密コード1の場合は
                else if (this.isDecodeSecretCode1())
                {
                    // 全ての行を検索
                    for (i = 0; i <= grid_no; i++)
                    {
                        WrapFuncCode funcCode = funcCodeCollection.getFuncCode(i);

                        // 秘密レベル1または0の項目
                        if (funcCode.getSecret() == 1 || funcCode.getSecret() == 0)
                        {
                            // or検索
                            if (Retrieval_OR_FuncCodeForm(orSerchArray, i, flgCapital, flgType) == 1)
                            {
                                // サーチが一致したので表示
                                LET_dataGridView.Rows[i].Visible = true;
                                // funcCodeにもたしておく
                                funcCode.setPrintFlg(1);
				
                                // 初めて一致したらfirstRowにNoを代入
                                if (firstFlg == false)
                                {
                                    firstFlg = true;
                                    firstRow = i;
                                }
                            }
                            else
                            {
                                // サーチに一致しなかったので非表示
                                LET_dataGridView.Rows[i].Visible = false;
                            }
                        }
                    }
                }
                // 秘密コード0の場合は
                else
                {
                    // 全ての行を検索
                    for (i = 0; i <= grid_no; i++)
                    {
                        WrapFuncCode funcCode = funcCodeCollection.getFuncCode(i);

                        // 秘密レベル0の項目
                        if (funcCode.getSecret() == 0)
                        {
                            // or検索
                            if (Retrieval_OR_FuncCodeForm(orSerchArray, i, flgCapital, flgType) == 1)
                            {
                                // 一致したので表示
                                LET_dataGridView.Rows[i].Visible = true;
                                // funcCodeにもたしておく
                                funcCode.setPrintFlg(1);
				
                                // 初めて一致したらfirstRowにNoを代入
                                if (firstFlg == false)
                                {
                                    firstFlg = true;
                                    firstRow = i;
                                }
                            }
                            else
                            {
                                // 一致しなかったので非表示
                                LET_dataGridView.Rows[i].Visible = false;
                            }
                        }
                    }
                }
            }

            return firstRow;
        }

        //--------
        // and検索
        //--------
        public int Retrieval_AND_FuncCodeForm(string[] retrievalArrey, int rowNo, bool capitalFlg, bool typeFlg)
        {
            // Returns 1 when every search word occurs in some column of row rowNo, with the words
            // possibly spread over different columns, and 0 otherwise. Columns 0 to 15 are checked
            // in order, skipping column 4 and cells with no value. Each found word is overwritten
            // with "" in the caller's array so it counts once. For example, the words {"F0", "Hz"}
            // match when column 1 holds "F03" and column 11 holds "Hz", because temp then reaches
            // 2, the array length.
            string[] wordTemp;
            string gridViewWord = "";
            string retVviwWord = "";
            int temp = 0;
            int j = 0;
            int retrievalOK = 0;
            int column;

            // The entry is fetched with the row index, so row order must equal collection order;
            // it is used only to read the edit type for column 3.
            WrapFuncCode wrapFuncCode = funcCodeCollection.getFuncCode(rowNo);

            for (column = 0; column < 16; column++)
            {
                // 比較値列は検索対象外
                if (column == 4)
                {
                    continue;
                }
		
                // データが入っていない場合は無効
                if (null == LET_dataGridView.Rows[rowNo].Cells[column].Value)
                {
                    continue;
                }

                // 値列はコードテーブルを調べる
                if (column == 3)
                {
                    // 編集タイプ区分
                    if (wrapFuncCode.getEditTypeFlg() == 1)
                    {
                        // For combo-box rows only the leading number of column 3 is compared; for
                        // example, "2 : Auto" yields "2", so the item text in that cell never
                        // matches.
                        wordTemp = LET_dataGridView.Rows[rowNo].Cells[column].Value.ToString().Split(':');
                        wordTemp[0] = wordTemp[0].Trim();
                        wordTemp = wordTemp[0].Split(' ');
                        gridViewWord = wordTemp[0];
                    }
                    else
                    {
                        gridViewWord = LET_dataGridView.Rows[rowNo].Cells[column].Value.ToString();
                    }
                }
                else
                {
                    gridViewWord = LET_dataGridView.Rows[rowNo].Cells[column].Value.ToString();
                }

                // 大文字小文字区別しない場合は小文字に変換する
                if (capitalFlg == false)
                {
                    // When case is not distinguished, both the cell text and each word are
                    // lower-cased, so "ABC" and "abc" match.
                    gridViewWord = gridViewWord.ToLower();
                }

                // 全角半角区別しない場合の処理
                if (typeFlg == false && ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.Language == "ja")
                {
                    // When full-width and half-width are not distinguished and the UI language is
                    // "ja", both sides are converted to narrow characters with StrConv before they
                    // are compared.
                    gridViewWord = Strings.StrConv(gridViewWord, VbStrConv.Narrow, 0);
                }

                // 検索ワード分繰り返す
                j = 0;
                // Words already found are "" and are skipped, but they still count toward the
                // array length that temp must reach.
                for (; j < retrievalArrey.Length; j++)
                {
                    // 検索ワードが入ってない場合は検索しない
                    if (retrievalArrey[j] != "")
                    {
                        retVviwWord = retrievalArrey[j];

                        // 大文字小文字区別しない場合の処理
                        if (capitalFlg == false)
                        {
                            retVviwWord = retVviwWord.ToLower();
                        }

                        // 全角半角区別しない場合の処理
                        if (typeFlg == false && ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.Language == "ja")
                        {
                            retVviwWord = Strings.StrConv(retVviwWord, VbStrConv.Narrow, 0);
                        }

                        // A match is a substring test with IndexOf, so a word can match part of a
                        // longer cell text.
                        if (gridViewWord.IndexOf(retVviwWord) != -1)
                        {
                            temp++;
                            // 一致した検索ワードは空にする
                            retrievalArrey[j] = "";
                        }
                    }
                }
                // This check runs after each column, so the scan stops at the first column by
                // which all the words have been found.
                if (temp == retrievalArrey.Length)
                {
                    retrievalOK = 1;
                    break;
                }
            }

            return retrievalOK;
        }

        //--------
        // 検索（or）
        //--------
        public int Retrieval_OR_FuncCodeForm(string[] retrievalArrey, int rowNo, bool capitalFlg, bool typeFlg)
        {
            // Returns 1 as soon as any search word is a substring of any checked column of row
            // rowNo, and 0 otherwise. Column skipping, column 3 handling and the case and width
            // rules are the same as in the AND search. Unlike the AND search it neither changes
            // the array nor skips empty words; an empty word makes IndexOf return 0, so it matches
            // any non-null cell.
            string[] wordTemp;
            string gridViewWord = "";
            string retVviwWord = "";
            int temp = 0;
            int j = 0;
            int retrievalOK = 0;
            int column;

            WrapFuncCode wrapFuncCode = funcCodeCollection.getFuncCode(rowNo);

            for (column = 0; column < 16; column++)
            {
                // temp is reset for each column, and the inner loop stops at the first word found,
                // so temp is 0 or 1 after each column.
                temp = 0;
                // 比較値列は検索対象外
                if (column == 4)
                {
                    continue;
                }
		
                // データが入っていない場合は無効
                if (null == LET_dataGridView.Rows[rowNo].Cells[column].Value)
                {
                    continue;
                }

                // 値列はコードテーブルを調べる
                if (column == 3)
                {
                    if (wrapFuncCode.getEditTypeFlg() == 1)
                    {
                        wordTemp = LET_dataGridView.Rows[rowNo].Cells[column].Value.ToString().Split(':');
                        wordTemp[0]  = wordTemp[0].Trim();
                        wordTemp = wordTemp[0].Split(' ');
                        gridViewWord = wordTemp[0];
                    }
                    else
                    {
                        gridViewWord = LET_dataGridView.Rows[rowNo].Cells[column].Value.ToString();
                    }
                }
                else
                {
                    gridViewWord = LET_dataGridView.Rows[rowNo].Cells[column].Value.ToString();
                }

                // 大文字小文字区別しない場合は小文字に変換する
                if (capitalFlg == false)
                {
                    gridViewWord = gridViewWord.ToLower();
                }

                // 全角半角区別しない場合の処理
                if (typeFlg == false && ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.Language == "ja")
                {
                    gridViewWord = Strings.StrConv(gridViewWord, VbStrConv.Narrow, 0);
                }

                // 検索ワード分繰り返す
                j = 0;
                for (; j < retrievalArrey.Length; j++)
                {
                    retVviwWord = retrievalArrey[j];

                    // 大文字小文字区別しない場合の処理
                    if (capitalFlg == false)
                    {
                        retVviwWord = retVviwWord.ToLower();
                    }

                    // 全角半角区別しない場合の処理
                    if (typeFlg == false && ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.Language == "ja")
                    {
                        retVviwWord = Strings.StrConv(retVviwWord, VbStrConv.Narrow, 0);
                    }

                    if (gridViewWord.IndexOf(retVviwWord) != -1)
                    {
                        temp++;
                        break;
                    }
                }
                if (temp != 0)
                {
                    retrievalOK = 1;
                    break;
                }
            }

            return retrievalOK;
        }

        //--------
        // 検索文字列を配列化する
        //--------
        private string[] MakeWord_Retrieval(string tmpStr)
        {
            // Splits the query at spaces into words. A double-quoted phrase is kept as one word,
            // spaces included, and then stripped to the text inside the quotes; empty pieces are
            // dropped. For example, ab "c d" e gives "ab", "c d" and "e". Each pass cuts the
            // leading word off tmp and trims the following spaces. The loop ends when no space or
            // quote is left, or when a quoted word has no space after it, and the rest is then
            // added whole.
            string tmp = tmpStr;

            // 検索文字列を区切り終わるまで処理を回す
            int pos;
            int offset = 0;

            string[] allStr;

            System.Collections.ArrayList hikakuStrs = new System.Collections.ArrayList();

            // pos only mirrors offset: the loop runs again while the last search in tmp found a
            // position.
            for (pos = offset; pos >= 0; pos = offset)
            {
                // 空白か"を見つける
                offset = strCspn(tmp, " \"");

                // On a quote, the split point moves to the first space after the closing quote. A
                // missing closing quote, or no space after it, leaves offset at -1, so the rest of
                // tmp becomes the last word.
                if (offset >= 0)
                {
                    // 見つかったのが"の場合
                    if (tmp[offset] == '\"')
                    {
                        // 閉じている " を検索
                        offset = tmp.IndexOf("\"", offset + 1);

                        if (offset != -1)
                        {
                            // 閉じている " 以後の空白を検索
                            offset = tmp.IndexOf(' ', offset);
                        }
                    }

                    // A leading space gives offset 0 and an empty word, which is dropped. The text
                    // after the split point is trimmed of leading spaces before the next pass.
                    if (offset >= 0)
                    {
                        // 検索ワードを取る
                        string retStr = tmp.Substring(0, offset);
                        // "0"は有り得るが、空文字は切る
                        if (retStr != System.String.Empty)
                        {
                            hikakuStrs.Add(retStr);
                        }
                        //文字列切り出し
                        tmp = tmp.Substring(offset);
                        // 先頭の空白を削っておく
                        tmp = tmp.TrimStart(' ');
                    }
                    else if (tmp != System.String.Empty)
                    {
                        hikakuStrs.Add(tmp);
                    }
                }
                else if (tmp != System.String.Empty)
                {
                    hikakuStrs.Add(tmp);
                }

                // After each pass the last word is inspected. If it contains a quote, everything
                // up to the first quote and from the last quote on is removed, so "c d" becomes c
                // d and "abc with no closing quote becomes abc. The result is written back into
                // hikakuStrs.
                allStr = new string[hikakuStrs.Count];
                hikakuStrs.CopyTo(allStr);

                // 最後の要素に"が含まれていれば、"の内側だけを取り出す
                if (allStr.GetUpperBound(0) >= 0)
                {
                    string tmp2 = allStr[allStr.GetUpperBound(0)];

                    int sPos0 = tmp2.IndexOf("\"");
                    if (sPos0 >= 0)
                    {
                        tmp2 = tmp2.Substring(sPos0 + 1);

                        int sPos = tmp2.LastIndexOf("\"");
                        if (sPos >= 0)
                        {
                            tmp2 = tmp2.Substring(0, sPos);
                        }
                        allStr.SetValue(tmp2, allStr.GetUpperBound(0));

                        hikakuStrs[allStr.GetUpperBound(0)] = tmp2;
                    }
                }
            }

            // The final array is rebuilt from hikakuStrs so it includes the word added in the last
            // pass.
            allStr = new string[hikakuStrs.Count];
            hikakuStrs.CopyTo(allStr);

            return allStr;
        }

        //--------
        // 文字列中で、指定した文字のいずれかが最初に現れる位置を返す（無い場合は-1）
        //--------
        private int strCspn( string tmpStr1, string tmpStr2)
        {
            // Returns the index of the first character of tmpStr1 that appears anywhere in
            // tmpStr2, or -1 when none does or when tmpStr1 is empty; for example, "ab c" with "
            // \"" gives 2.
            int temp = -1;
            for (int i = 0; i < tmpStr1.Length; i++)
            {
                for (int j = 0; j < tmpStr2.Length; j++)
                {
                    if (tmpStr1[i] == tmpStr2[j])
                    {
                        temp = i;
                        return temp;
                    }
                }
            }
            return temp;
        }


        //--------
        // 値変更表示初期化書き込み
        //--------
        private void LET_DataGridView_InitComparisonValue()
        {
            // 全行分
            foreach (DataGridViewRow dataGridViewRow in LET_dataGridView.Rows)
            {
                // 初期化
                dataGridViewRow.Cells[18].Value = 0;
                // Every row's column 18 flag is reset to the integer 0 and its column 4 is
                // cleared. Init_FuncCodeDataGridView stores the column 18 flag as the string "0"
                // instead.
                dataGridViewRow.Cells[4].Value = "";
            }
        }

        //--------
        // 値変更表示書き込み
        //--------
        private void LET_DataGridView_SetComparisonValue()
        {
            // Walks the collection in order and writes to the row with the same index, so the grid
            // must hold at least as many rows as there are codes, in collection order. Column 18
            // gets each code's comparison flag.
            int rowIndex = 0;

            foreach (WrapFuncCode wrapFuncCode in funcCodeCollection.getFuncCodes())
            {
                DataGridViewRow dataGridViewRow = LET_dataGridView.Rows[rowIndex];
                rowIndex++;

                dataGridViewRow.Cells[18].Value = wrapFuncCode.getComparisonFlg();
                    // Column 4 is left blank when getPWZokuseiFlg() is 0 and
                    // getPWCompZokuseiFlag() is 1. Otherwise it shows the comparison value
                    // formatted by ToDataGridString.
                    if ((wrapFuncCode.getPWZokuseiFlg() == 0) && 
                        (wrapFuncCode.getPWCompZokuseiFlag() == 1))
                    {
                        dataGridViewRow.Cells[4].Value = "";									// 比較値
                    } else {
                        dataGridViewRow.Cells[4].Value = ToDataGridString(wrapFuncCode.getComparisonValue(), wrapFuncCode);// 比較値
                    }
            }
        }
    }
}

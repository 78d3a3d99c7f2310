/*
 * Handles editing in the function-code grid. It validates text typed into the setting column
 * (column 3), opens an input dialog, restores factory defaults and replays undo entries. It keeps
 * the change asterisk in column 0 and the setting text colour in step with each WrapFuncCode's
 * change and error flags. A grid row index is also the index into funcCodeCollection, so several
 * handlers first check that the row lies inside the collection. ToDataGridString turns numbers
 * into display text and replaces some values with labels such as "999", "OFF" or "Inherit"
 * according to the row's cancel number; CellValidating accepts those same labels back. Edits save
 * the row's previous state through LET_DataGridView_UndoSave before overwriting a cell, and
 * changes to unit-change codes refresh the whole grid under the m_bCellUpdating guard.
 */
using System;
using System.Windows.Forms;
using ALRIRIO.Class;
using System.Data;
using ALRIRIO.FormSource.FuncCodeForm;
using System.Drawing;

namespace ALRIRIO
{
    /// <summary>
    /// ファンクションコード一覧画面のデータグリッド操作関数
    /// </summary>
    public partial class FuncCodeForm : Form
    {
        /// <summary>
        /// DataGridViewのデータ入力完了前の値を検証する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LET_dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Later steps also read this.LET_dataGridView and the undo store directly, so the
            // sender and LET_dataGridView refer to the same grid when this handler is attached to
            // that grid.
            DataGridView dataGridView = (DataGridView)sender;

            // 設定値のチェック
            if (dataGridView.CurrentCell.ColumnIndex != 3)
            {
                // The column is taken from CurrentCell, not from e.ColumnIndex. Edits in any
                // column other than 3 leave setValue untouched.
                return; // 設定値以外は何もしない
            }

            // A cell that has no value yet is skipped, so setValue keeps whatever it held before.
            if (dataGridView.CurrentCell.Value == null)
            {
                return;
            }

            //リスト外からのデータグリッド削除対応
            if (funcCodeCollection.getSizeAllFuncCode() <= dataGridView.CurrentCell.RowIndex)
                return;

            //コンボは入力チェックフェーズは無し？
            if (dataGridView.CurrentCell.GetType() == typeof(DataGridViewCustomComboBoxCell))
            {
                // Combo cells take the chosen list text as it is, with no range or cancel checks.
                // The list itself limits what can be picked.
                setValue = e.FormattedValue.ToString();
                return;
            }

            // These hold the results of the parse styles tried below: plain decimal, decimal
            // digits reread as hexadecimal, and hexadecimal with a prefix stripped.
            double convert2double = 0;
            int convert2Int = 0;
            int parseInt = 0;

            //入力された値とファンコン一致チェック
            WrapFuncCode funcCodeData = this.funcCodeCollection.getFuncCode(dataGridView.CurrentCell.RowIndex);

            // Data format 9 adds a pre-check: the text must parse as an int and be even. For
            // example "4" goes on to the checks below, while "3" or "A" is rejected. On rejection
            // setValue is reset to the cell's current value, not to the undo text used by the
            // other rejection paths.
            if (funcCodeData.getDataFormat() == 9)
            {
                int numberOfHexNumber;

                if ((int.TryParse((string)e.FormattedValue, out numberOfHexNumber)) == false) {
                    Common.dispWarning(Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue_Pre_Value);
                    setValue = this.LET_dataGridView.CurrentCell.Value.ToString();
                    return;
                }
                else {
                    if (numberOfHexNumber % 2 != 0) {
                        Common.dispWarning(Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue_Pre_Value);
                        setValue = this.LET_dataGridView.CurrentCell.Value.ToString();
                        return;
                    }
                }
            }

            //16進数モード確認
            if (funcCodeData.getHexFlg() == 1 && int.TryParse(e.FormattedValue.ToString(), out parseInt))
            {
                // In hex mode, digits that also parse as a decimal int are reread as hexadecimal,
                // so "10" becomes 16 and "255" becomes 597. Text with letters, such as "1F", fails
                // the decimal test and reaches the hexadecimal parse in the last branch instead.
                int cnvVal = 0;

                try
                {
                    // Nine or more digits do not fit in 32 bits and throw here. The catch then
                    // warns and restores the text saved in undoMember[0].stroldCodeValTmp.
                    cnvVal = Convert.ToInt32(e.FormattedValue.ToString(), 16);
                }
                catch (Exception ex)
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue_Pre_Value);
                    setValue = this.stUndo.undoMember[0].stroldCodeValTmp.ToString();
                    return;
                }

                int.TryParse(cnvVal.ToString(), out parseInt);
                // An in-range value is stored in decimal form, so input "10" leaves setValue as
                // "16".
                if (isInOfRange(cnvVal, funcCodeData))
                {
                    setValue = cnvVal.ToString();
                    return;
                }
                else
                {
                    // An out-of-range value is still accepted when the row's cancel number is 1 or
                    // 3 and the converted value is 0x3E7, which is 999 decimal. It is stored as
                    // the text "999". Any other out-of-range value falls through to the warning at
                    // the end of the method.
                    if (is999CancelFlgUp(funcCodeData.getCancelBitArray())
                        && (cnvVal == 0x3E7))
                    {
                        // XLパラメータ読込きゃんせるときの999は OK 0x03E7
                        setValue = "999";
                        return;
                    }
                }
            }
            else if (double.TryParse(e.FormattedValue.ToString(), out convert2double))
            {
                // Plain numbers are range-checked as doubles and reformatted by ToDataGridString.
                // An accepted value can therefore come back as a label rather than digits if it
                // matches a cancel value for the row.
                if (isInOfRange(convert2double, funcCodeData))
                {
                    setValue = ToDataGridString(convert2double, funcCodeData);
                    return;
                }
                else
                {
                    // Out-of-range numbers can still pass when they equal a sentinel for the row's
                    // cancel number: 999 (0x3E7) for cancel 1 or 3, or 32767 (0x7FFF) for the
                    // labelled cancels. The first matching test wins and stores the label text
                    // instead of the number. For example, cancel 8 with input 32767 stores "Test",
                    // and cancel 4 with the same input stores "OFF".
                    if (is999CancelFlgUp(funcCodeData.getCancelBitArray())
                        && (convert2double == 0x3E7))
                    {
                        // XLパラメータ読込きゃんせるときの999は OK 0x03E7
                        setValue = "999";
                        return;
                    }
                    else if (isOFFCancelFlgUp(funcCodeData.getCancelBitArray())
                        && (convert2double == 0x7FFF))
                    {
                        // オフきゃんせるときの0x7FFFは OK
                        setValue = "OFF";
                        return;
                    }
                    else if (isInfinitCancelFlgUp(funcCodeData.getCancelBitArray())
                        && (convert2double == 0x7FFF))
                    {
                        // きゃんせる7のときの0x7FFFは OK
                        setValue = "Infinit";
                        return;
                    }
                    else if (isTESTCancelFlgUp(funcCodeData.getCancelBitArray())
                        && (convert2double == 0x7FFF))
                    {
                        // きゃんせる8のときの0x7FFFは OK
                        setValue = "Test";
                        return;
                    }
                    else if (isAutoCancelFlgUp(funcCodeData.getCancelBitArray())
                        && (convert2double == 0x7FFF))
                    {
                        // きゃんせる10、16のときの0x7FFFは OK
                        setValue = "Auto";
                        return;
                    }
                    else if (isInheritCancelFlgUp(funcCodeData.getCancelBitArray())
                        && (convert2double == 0x7FFF))
                    {
                        // きゃんせる15のときの0x7FFFは OK
                        setValue = "Inherit";
                        return;
                    }
                    else if (isContCancelFlgUp(funcCodeData.getCancelBitArray())
                        && (convert2double == 0x7FFF))
                    {
                        // きゃんせる17のときの0x7FFFは OK
                        setValue = "Cont.";
                        return;
                    }
                    else if (isOnOffCancelFlgUp(funcCodeData.getCancelBitArray())
                        && (convert2double == 0x7FFF))
                    {
                        // きゃんせる18のときの0x7FFFは OK
                        setValue = "On/Off";
                        return;
                    }
                }
            }
            else
            {
                // Text that is not a number is matched against the labels the row's cancel number
                // allows. For example, "OFF" is accepted for cancel 4, 5, 11, 12 or 13. The
                // comparison is exact and case-sensitive, so "off" does not match.
                if (isOFFCancelFlgUp(funcCodeData.getCancelBitArray())
                    && (e.FormattedValue.ToString() == "OFF"))
                {
                    // オフきゃんせるときの OFF は OK
                    setValue = "OFF";
                    return;
                }
                else if (isInfinitCancelFlgUp(funcCodeData.getCancelBitArray())
                    && (e.FormattedValue.ToString() == "Infinit"))
                {
                    // きゃんせる7のときの7FFF は OK
                    setValue = "Infinit";
                    return;
                }
                else if (isTESTCancelFlgUp(funcCodeData.getCancelBitArray())
                    && (e.FormattedValue.ToString() == "Test"))
                {
                    // きゃんせる8のときの7FFF は OK
                    setValue = "Test";
                    return;
                }
                else if (isAutoCancelFlgUp(funcCodeData.getCancelBitArray())
                    && (e.FormattedValue.ToString() == "Auto"))
                {
                    // きゃんせる10、16のときの7FFF は OK
                    setValue = "Auto";
                    return;
                }
                else if (isInheritCancelFlgUp(funcCodeData.getCancelBitArray())
                    && (e.FormattedValue.ToString() == "Inherit"))
                {
                    // きゃんせる15のときの7FFF は OK
                    setValue = "Inherit";
                    return;
                }
                else if (isContCancelFlgUp(funcCodeData.getCancelBitArray())
                    && (e.FormattedValue.ToString() == "Cont."))
                {
                // きゃんせる17のときの7FFF は OK
                    setValue = "Cont.";
                    return;
                }
                else if (isOnOffCancelFlgUp(funcCodeData.getCancelBitArray())
                    && (e.FormattedValue.ToString() == "On/Off"))
                {
                    // きゃんせる18のときの7FFF は OK
                    setValue = "On/Off";
                    return;
                }
                else if (isZeroJumpFlgUpOff(funcCodeData.getCancelBitArray())
                        && (e.FormattedValue.ToString() == "OFF"))
                {
                    // The zero-jump labels follow: "OFF" for cancel 6 to 8, "Inherit" for 9 to 11,
                    // "IntDBR" for 12, "Decel" for 13 and "Meas" for 14. These are the same words
                    // ToDataGridString shows for a zero value with those cancel numbers.
                    setValue = "OFF";
                    return;
                }
                else if (isZeroJumpFlgUpInherit(funcCodeData.getCancelBitArray())
                    && (e.FormattedValue.ToString() == "Inherit"))
                {
                    setValue = "Inherit";
                    return;
                }
                else if (isZeroJumpFlgUpIntdbr(funcCodeData.getCancelBitArray())
                        && (e.FormattedValue.ToString() == "IntDBR"))
                {
                    setValue = "IntDBR";
                    return;
                }
                else if (isZeroJumpFlgUpDecel(funcCodeData.getCancelBitArray())
                        && (e.FormattedValue.ToString() == "Decel"))
                {
                    setValue = "Decel";
                    return;
                }
                else if (isZeroJumpFlgUpMeas(funcCodeData.getCancelBitArray())
                    && (e.FormattedValue.ToString() == "Meas"))
                {
                    setValue = "Meas";
                    return;
                }
                //16進数での入力をチェック
                else if (int.TryParse(this.removeHexPrefix(e.FormattedValue.ToString()),
                                            System.Globalization.NumberStyles.HexNumber,
                                            null,
                                            out convert2Int))
                {
                    // When every label test fails, the text is parsed as hexadecimal after
                    // removeHexPrefix. For example, "1F" gives 31, and the accepted value is
                    // stored as "31".
                    if (isInOfRange(convert2Int, funcCodeData))
                    {
                        setValue = convert2Int.ToString();
                        return;
                    }
                    else
                    {
                        // As in the other numeric branches, 0x3E7 outside the range is accepted
                        // only for cancel 1 or 3 and stored as "999".
                        if (is999CancelFlgUp(funcCodeData.getCancelBitArray())
                            && (convert2Int == 0x3E7))
                        {
                            // XLパラメータ読込きゃんせるときの999は OK 0x03E7
                            setValue = "999";
                            return;
                        }
                    }
                }
                else if (isInfinitCancelFlgUp(funcCodeData.getCancelBitArray())
                            && (e.FormattedValue.ToString() == "Infinit"))
                {
                    setValue = "Infinit";
                    return;
                }
                else if (isTESTCancelFlgUp(funcCodeData.getCancelBitArray())
                            && (e.FormattedValue.ToString() == "Test"))
                {
                    setValue = "Test";
                    return;
                }
                else if (isAutoCancelFlgUp(funcCodeData.getCancelBitArray())
                            && (e.FormattedValue.ToString() == "Auto"))
                {
                    setValue = "Auto";
                    return;
                }
                else if (isInheritCancelFlgUp(funcCodeData.getCancelBitArray())
                            && (e.FormattedValue.ToString() == "Inherit"))
                {
                    setValue = "Inherit";
                    return;
                }
                else if (isContCancelFlgUp(funcCodeData.getCancelBitArray())
                            && (e.FormattedValue.ToString() == "Cont."))
                {
                    setValue = "Cont.";
                    return;
                }
                else if (isOnOffCancelFlgUp(funcCodeData.getCancelBitArray())
                            && (e.FormattedValue.ToString() == "On/Off"))
                {
                    setValue = "On/Off";
                    return;
                }
            }

            // Any input not accepted above lands here. A warning is shown and setValue is reset to
            // the text saved in undoMember[0].stroldCodeValTmp. The event is never cancelled here;
            // only setValue reflects the decision.
            Common.dispWarning(Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue_Pre_Value);
            setValue = this.stUndo.undoMember[0].stroldCodeValTmp.ToString();
        }

        /// <summary>
        /// DataGridViewのセルクリック時の操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LET_dataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a right click opens the user-attribute menu; other buttons do nothing here.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // Clicks on row or column headers report an index of -1 and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            // EndEdit commits any edit in progress before the menu opens, which runs cell
            // validation first.
            LET_dataGridView.EndEdit();

            // filtTmp is the bit mask tested against the row's user-define bits and doubles on
            // each pass. listPos is the first menu item the loop updates.
            int filtTmp = 0x00000001;
            int listPos = 2;

            //何もセルを選択していない場合
            if (true != ExistCell() || funcCodeCollection.getSizeAllFuncCode() <= e.RowIndex)
            {
                // When no cell is selected, or the clicked row lies beyond the collection, the
                // clicked cell becomes current so the following check and the menu act on it.
                DataGridViewCell cell = this.LET_dataGridView[e.ColumnIndex, e.RowIndex];
                this.LET_dataGridView.CurrentCell = cell;
            }

            //リスト外からのデータグリッド削除対応
            if (funcCodeCollection.getSizeAllFuncCode() <= LET_dataGridView.CurrentCell.RowIndex)
                return;

            // ユーザー属性定義のデータを抽出
            WrapFuncCode func = funcCodeCollection.getFuncCode(e.RowIndex);

            // ユーザー属性定義１～６を表示
            while (listPos <= 6)
            {
                // The loop updates menu items 2 to 6 from bits 0 to 4 (masks 1, 2, 4, 8, 16). For
                // example, a bit array of 5 checks items 2 and 4 and clears items 3, 5 and 6. The
                // cast requires those menu positions to hold ToolStripMenuItem entries.
                ToolStripMenuItem menu = (ToolStripMenuItem)this.LET_DataGridView_MenuStrip.Items[listPos++];

                if ((func.getUserDefineBitArray() & filtTmp) == filtTmp)
                {
                    menu.Checked = true;
                }
                else
                {
                    menu.Checked = false;
                }

                filtTmp *= 2;
            }

            // ポップアップメニューを表示
            this.LET_DataGridView_MenuStrip.Show(Control.MousePosition);
        }

        /// <summary>
        /// 変更前の値を取消用に保存する
        /// </summary>
        /// <param name="rowNo">行番号</param>
        /// <param name="codeVal">変更前の表示値</param>
        /// <param name="drcodeval">変更前の設定値</param>
        /// <param name="chg_flg">変更前の変更フラグ</param>
        /// <param name="Inv_flg">変更前のエラーフラグ</param>
        private void LET_DataGridView_UndoSave(int rowNo, string codeVal, double drcodeval, int chg_flg, byte Inv_flg)
        {
            // Callers pass the row's state as it was before their change. Each call therefore has
            // to come before the cell text or the WrapFuncCode value is overwritten.
            this.stUndo.Save(rowNo, codeVal, drcodeval, chg_flg, Inv_flg);
        }

        /// <summary>
        /// ファンクションコードコントロールの取消
        /// </summary>
        public void LET_DataGridView_Undo()
        {
            // Undo runs only when the current entry has saved display text and is still marked
            // undoable. The flag is cleared below, so calling this again on the same entry does
            // nothing.
            if (this.stUndo.CurrentUndo.stroldCodeVal != null
                && (this.stUndo.CurrentUndo.undoFlg == true))
            {
                // The old text goes back into column 3 and the old number into the WrapFuncCode
                // through FuncCodeSetData_UpData. That call can also refresh every row when the
                // code is a unit-change code.
                LET_dataGridView.Rows[this.stUndo.CurrentUndo.Row].Cells[3].Value = this.stUndo.CurrentUndo.stroldCodeVal;
                this.FuncCodeSetData_UpData(this.stUndo.CurrentUndo.Row, this.stUndo.CurrentUndo.droldCodeVal);
                stUndo.CurrentUndo.undoFlg = false;

                // undoinit is cleared only when the restored state had a change flag of 0.
                if (this.stUndo.CurrentUndo.noldChg_Flg == 0)
                {
                    this.stUndo.CurrentUndo.undoinit = false;
                }

                WrapFuncCode func = funcCodeCollection.getFuncCode(this.stUndo.CurrentUndo.Row);

                // The asterisk and the colour are recomputed from the restored value, so they
                // match the state before the undone edit.
                this.DataGridView_ChangeAsterisk(this.stUndo.CurrentUndo.Row
                                , func.getValue()
                                , func.getDefaltValue());
                this.DataGridView_FontColorChange(this.stUndo.CurrentUndo.Row);

                // WinForms throws when CurrentCell is set to a cell in a hidden row, so the
                // selection moves only when the row is visible.
                if ((this.LET_dataGridView.Rows[this.stUndo.CurrentUndo.Row].Visible == true))
                {
                    this.LET_dataGridView.CurrentCell =
                        this.LET_dataGridView.Rows[this.stUndo.CurrentUndo.Row].Cells[3];
                }

                // The undo index steps back one entry and is held at 0 or above.
                this.stUndo.index--;
                if (this.stUndo.index < 0)
                {
                    this.stUndo.index = 0;
                }
            }
        }

        /// <summary>
        /// ファンクションコードのコメント画面
        /// </summary>
        /// <param name="CloseFlg"></param>
        /// <returns></returns>
        public bool NewFuncInfoDialog(bool CloseFlg)
        {
            // The first argument to GetCommentDialog is always false here. CloseFlg is passed
            // through and the dialog's result is returned unchanged.
            return this.GetCommentDialog(false, CloseFlg);
        }

        /// <summary>
        /// 変化値→(calval)
        /// </summary>
        /// <param name="row">行数</param>
        /// <param name="setVal">現在値</param>
        /// <param name="shipmentVal">出寄り値</param>
        private void DataGridView_ChangeAsterisk(int row, double setVal, double shipmentVal)
        {
            // The values are compared by their default string form, so 1.5 and 1.50 count as
            // equal. Column 0 shows "*" only when the text of the current value differs from that
            // of the factory default.
            if (setVal.ToString() != shipmentVal.ToString())
            {		// 現在値と出荷時初期値が異なる場合
                LET_dataGridView.Rows[row].Cells[0].Value = "*";
            }
            else
            {					// 現在値と出荷時初期値が同一の場合
                LET_dataGridView.Rows[row].Cells[0].Value = "";
            }
        }

        private void setVisibleCompareLabels(bool flg)
        {
            // Shows or hides all nine comparison labels and name boxes together, so callers switch
            // them with one flag.
            LET_label_CompParam_DifferentNum.Visible = flg;
            LET_label_CompParam_Different.Visible = flg;
            LET_label_CompParam_Editing.Visible = flg;
            LET_Text_CompParam_EditingName.Visible = flg;
            LET_label_CompParam_Point.Visible = flg;
            LET_label_CompParam_Target.Visible = flg;
            LET_Text_CompParam_TargetName.Visible = flg;
            LET_label_CompParam_Colon1.Visible = flg;
            LET_label_CompParam_Colon2.Visible = flg;
        }

        /// <summary>
        /// ドラッグ＆ドロップ前の幅で並べ替えデータ列を
        /// 再表示（比較）or 隠蔽（読込）
        /// </summary>
        /// <param name="switchFlg"></param>
        private void LET_DataGridView_CompChangeColumns(bool switchFlg)
        {
            // Column 4 is shown only in compare mode, together with the comparison labels.
            if (switchFlg)
            {
                LET_dataGridView.Columns[4].Visible = true;
                this.setVisibleCompareLabels(true);

            }
            else
            {
                LET_dataGridView.Columns[4].Visible = false;
                this.setVisibleCompareLabels(false);
            }

            // In both modes column 3 is then resized to the measured width of its header text plus
            // 20 pixels, replacing any width the user set. For example, a header measured at 60
            // pixels gives a width of 80.
            Size size = TextRenderer.MeasureText(this.LET_dataGridView.Columns[3].HeaderText,
            this.LET_dataGridView.Font);
            this.LET_dataGridView.Columns[3].Width = size.Width + 20;

        }

        /// <summary>
        /// 出荷時初期値をセット（[A4]-[b]）
        /// </summary>
        public void LET_SetFactoryValue()
        {
            if (ExistCell() == false)
            {
                // With no cell selected the user gets a warning. A cell with a null value below
                // returns silently instead.
                Common.dispWarning(Properties.Resources.WarnMsg_NoTargetChangeInitValue);
                return;
            }

            if (LET_dataGridView.CurrentCell.Value == null)
            {
                return;
            }

            // isSetValueChangable shows its own warning when the row cannot be edited.
            if (this.isSetValueChangable() == false)
            {
                return;
            }

            WrapFuncCode func = funcCodeCollection.getFuncCode(LET_dataGridView.CurrentCell.RowIndex);

            //UNDO機能対応
            this.LET_dataGridView.EndEdit();

            // EndEdit runs first so the column 3 text saved for undo is the committed one. The
            // saved state also includes the number and both flags, taken before setValue replaces
            // them.
            LET_DataGridView_UndoSave(LET_dataGridView.CurrentCell.RowIndex, LET_dataGridView.Rows[LET_dataGridView.CurrentCell.RowIndex].Cells[3].Value.ToString(), func.getValue(), func.getChangeFlg(), func.getErrorFlg());

            // The factory default becomes the current value, applied with nInitState.
            func.setValue(func.getDefaltValue(), nInitState);

            DataGridViewCell cell = LET_dataGridView.Rows[LET_dataGridView.CurrentCell.RowIndex].Cells[3];
            //コンボボックスリストの場合は再設定
            if (func.getEditTypeFlg() == (int)VGDef.EditType.SELECT)
            {
                //リストの値が浮動小数点数になった場合の対処。整数として見て直して比較する。
                string val_int = int.Parse(func.getValue().ToString()).ToString();

                // List entries are matched by the integer before the first ':' and first space.
                // For example, value 2 matches an entry "2: A". If no entry matches, the cell
                // keeps its old text. The value is converted through int.Parse, which throws if
                // its string form is not an integer.
                foreach (string item in ((DataGridViewComboBoxCell)cell).Items)
                {
                    if (val_int == item.Split(':')[0].Trim().Split(' ')[0])
                    {
                        cell.Value = item;
                        break;
                    }
                }
            }
            else
            {
                // Other edit types show the default through ToDataGridString, so a default equal
                // to a cancel value appears as its label.
                cell.Value = ToDataGridString(func.getValue(), func);
            }

            this.DataGridView_ChangeAsterisk(LET_dataGridView.CurrentCell.RowIndex
                , func.getValue()
                , func.getDefaltValue());
            // The colour compares column 3 with column 19 to set the change flag, so it runs after
            // column 3 has been rewritten.
            this.DataGridView_FontColorChange(LET_dataGridView.CurrentCell.RowIndex);
            this.DataGridView_ChangeAsterisk(LET_dataGridView.CurrentCell.RowIndex
                , func.getValue()
                , func.getDefaltValue());

            if (func.IsKwHpTriggerCode())
            {
                // KwHp trigger codes refresh the whole grid on every call, with no guard.
                this.UpdateAllFuncCodeDataGridView(func.getCode());
            }
            if (func.IsUnitChangeCode(func.getCode()) == true && this.m_bCellUpdating == false)
            {
                // Unit-change codes refresh the grid only when no refresh is already running. The
                // flag stays set during the call, so nested value updates skip the refresh.
                this.m_bCellUpdating = true;
                this.UpdateAllFuncCodeDataGridView(func.getCode());
                this.m_bCellUpdating = false;
            }
        }

        /// <summary>
        /// いずれかのセルに変更がないかチェック
        /// </summary>
        /// <returns></returns>
        private bool LET_dataGridView_CheckChangeValue()
        {
            // Rows 0 through grid_no inclusive are scanned, so grid_no acts as the last row index.
            // The method returns true at the first change flag of 1 and false when none is found.
            for (int i = 0; i < this.grid_no + 1; i++)
            {
                if (this.funcCodeCollection.getFuncCode(i).getChangeFlg() == 1)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// ファンクションデータ書込み中、データ保存時の設定値の文字色の変更
        /// </summary>
        /// <param name="row_no">行番号</param>
        private void DataGridView_FontColorChange_Write(int row_no)
        {
            WrapFuncCode func = funcCodeCollection.getFuncCode(row_no);

            //変更あり  青
            //変更なし  黒
            if ((func.getChangeFlg() == 0) && (func.getErrorFlg() == 0))
            {
                // Both flags 0 give black. An error flag of 1 wins over the change flag, and a
                // change flag of 1 alone gives blue. If neither flag is 1 but one of them is
                // non-zero, the colour is left as it was.
                this.LET_dataGridView.Rows[row_no].Cells[3].Style.ForeColor = System.Drawing.Color.Black;
            }
            else if (func.getErrorFlg() == 1)
            {
                // The error colour is built from the ARGB components (0, 255, 0, 255).
                this.LET_dataGridView.Rows[row_no].Cells[3].Style.ForeColor = System.Drawing.Color.FromArgb(0, 255, 0, 255);
            }
            else if (func.getChangeFlg() == 1)
            {
                this.LET_dataGridView.Rows[row_no].Cells[3].Style.ForeColor = System.Drawing.Color.Blue;
            }
        }

        /// <summary>
        /// データ内容の変更時の設定値の文字色の変更
        /// </summary>
        /// <param name="row_no">行番号</param>
        private void DataGridView_FontColorChange(int row_no)
        {
            WrapFuncCode func = funcCodeCollection.getFuncCode(row_no);

            int flg = 0;
            if (LET_dataGridView.Rows[row_no].Cells[3].Value == null)
            {
                // An empty setting cell returns before the change flag is touched, so the row
                // keeps its old flag and colour.
                return;
            }

            // The row counts as changed when the column 3 text differs from the column 19 text.
            // When the texts are equal, a column 20 text of "1" still marks it changed. Columns 19
            // and 20 must be non-null, since ToString is called on them.
            if (LET_dataGridView.Rows[row_no].Cells[3].Value.ToString() != LET_dataGridView.Rows[row_no].Cells[19].Value.ToString())
            {
                flg = 1;
            }
            else
            {
                if (LET_dataGridView.Rows[row_no].Cells[20].Value.ToString() == "1")
                {
                    flg = 1;
                }
                else
                {
                    flg = 0;
                }
            }

            // The flag is written to the WrapFuncCode before recolouring, because
            // DataGridView_FontColorChange_Write reads it back from there.
            func.setChangeFlg(flg);
            this.DataGridView_FontColorChange_Write(row_no);
        }

        /// <summary>
        /// 設定値を変更可能かチェックする
        /// </summary>
        /// <returns>チェック結果</returns>
        private bool isSetValueChangable()
        {
            // 現在選択中のNoを取得（行選択モードだから1行しか選択できない）
            int row = LET_dataGridView.CurrentRow.Index;

            // The row comes from CurrentRow, so callers need a current row before calling this.
            WrapFuncCode func = funcCodeCollection.getFuncCode(row);

            // 通信不可? かつ ファンクションセーフティ認証されてない?
            if (func.getCommunicationFlg() == 3
                && this.stateSecretFuncSafe != SECRET_FUNCSAFE_STATE.FUNCSAFE)
            {
                // The checks run in a fixed order, and the first one that fails returns false
                // after its own warning. Communication flag 3 blocks editing unless
                // stateSecretFuncSafe is FUNCSAFE.
                Common.dispWarning(Properties.Resources.WarnMsg_ReadOnly);
                return false;
            }

            // 読取専用?
            if (func.getReadOnlyFlg() == (int)VGDef.ReadOnlyType.READ_ONLY)
            {
                Common.dispWarning(Properties.Resources.WarnMsg_ReadOnly);
                return false;
            }

            // チューニング中は編集不可?
            if (func.getTuningFlg() == (int)VGDef.TuningType.NO_DISP_WHILE_TUNING)
            {
                // Rows marked not shown while tuning get the loader warning rather than the
                // read-only one.
                Common.dispWarning(Properties.Resources.WarnMsg_NoChangableFuncCodeLoader);
                return false;
            }

            // 運転中は変更不可?
            if (func.getOperationCode() == 1)
            {
                // An operation code of 1 blocks editing with the general not-changeable warning.
                Common.dispWarning(Properties.Resources.WarnMsg_NoChangableFuncCode);
                return false;
            }

            // 編集可否制御対象?
            if (func.getLockedFlg() == 1)
            {
                // A locked row is editable only when the code named by getLockCode currently holds
                // one of getUnLockValue's values, compared as strings. For example, unlock values
                // {1, 2} with a lock-code value of 2 return true, while a value of 0 warns and
                // returns false. If no code matches the lock key, the loop ends and the row counts
                // as editable.
                string lock_key = func.getLockCode();

                foreach (WrapFuncCode tmpData in funcCodeCollection.getFuncCodes())
                {
                    if (tmpData.getCode() == lock_key)
                    {
                        foreach (double gateAuthData in func.getUnLockValue())
                        {
                            if (gateAuthData.ToString() == tmpData.getValue().ToString())
                            {
                                return true;
                            }
                        }

                        Common.dispWarning(Properties.Resources.WarnMsg_NoChangableFuncCode);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 入力ダイアログの表示
        /// </summary>
        /// <param name="Click_flg">クリックフラグ</param>
        private void LET_DataGridView_ChangeSetValue(bool Click_flg)
        {
            int cnt;
            // kanji_flg is set from column 17 below and changes both the dialog and the way the
            // result is written to the cell.
            bool kanji_flg = false;

            if (ExistCell() == false)
            {
                return;
            }

            // The editable check runs for column 3 and, when Click_flg is false (Setting
            // button), for any column.
            if ((Click_flg == false || LET_dataGridView.CurrentCell.ColumnIndex == 3) && isSetValueChangable() == false)
            {
                return;
            }

            // cnt is the current row index, used both as the grid row and as the collection index.
            cnt = LET_dataGridView.CurrentCell.RowIndex;
            WrapFuncCode func = funcCodeCollection.getFuncCode(cnt);

            //ソフトバージョンはスルー
            if (func.getZokusei() == 0)
            {
                // Rows whose getZokusei() is 0 are skipped with no warning.
                return;
            }

            //コンボボックスの場合はダブルクリック以外受け付けない(リスト部分のクリック)
            if (Click_flg == true)
            {
                if (LET_dataGridView.CurrentCell.ColumnIndex != 3)
                {
                    // For a click, only column 3 opens the dialog. With Click_flg false, the
                    // current column is not checked.
                    return;
                }
            }

            if (LET_dataGridView.Rows[cnt].Cells[3].ReadOnly == true)
            {
                // Rows made read-only by setDataGrid_ReadOnly never open the dialog.
                return;
            }

            if (LET_dataGridView.CurrentCell.Value == null)
            {
                return;
            }

            //数値のみ受け付け
            if (LET_dataGridView.Rows[cnt].Cells[3].GetType() == typeof(DataGridViewTextBoxCell))
            {
                // Only text box cells get the dialog. EndEdit commits pending typing so the cell
                // text used for undo below is current.
                LET_dataGridView.EndEdit();

                //確認ダイアログ表示
                DataGridViewTextBoxCell cell = LET_dataGridView.Rows[cnt].Cells[3] as DataGridViewTextBoxCell;

                //漢字インデックスの確認
                if (LET_dataGridView.Rows[cnt].Cells[17].Value.ToString() != "")
                {
                    // A non-empty column 17 switches to kanji mode. Column 17 must be non-null,
                    // since ToString is called on it.
                    kanji_flg = true;
                }

                // The cancel number is narrowed to a byte when passed to the dialog.
                int cancel = func.getCancelBitArray();

                // 設定値入力ダイアログ
                VGX_Dialog.Dialog_FuncCodeSet prnDialog = new VGX_Dialog.Dialog_FuncCodeSet(
                        cell
                        , kanji_flg
                        , (byte)cancel
                        , (int)func.getDecimal()
                        , func.getDataFormat()
                        , funcCodeCollection.getMaxFrequency()
                        , funcCodeCollection.getRegion()
                        , funcCodeCollection.getCapacityValue()
                        , false
                        );

                prnDialog.StartPosition = FormStartPosition.CenterParent;
                string setVal = ToDataGridString(func.getValue(), func);
                // The dialog is prefilled with the formatted current value, so a cancel label such
                // as "OFF" appears instead of raw digits.
                prnDialog.SetVal(setVal);

                if (prnDialog.ShowDialog() == DialogResult.OK)
                {
                    //UNDO機能対応
                    LET_DataGridView_UndoSave(cell.RowIndex, cell.Value.ToString(), func.getValue(), func.getChangeFlg(), func.getErrorFlg());

                    if (kanji_flg == true)
                    {
                        // In kanji mode the dialog text is parsed as a decimal int and shown as
                        // uppercase hex with "0x". For example, "26" becomes "0x1A". Text that is
                        // not an integer throws FormatException here.
                        cell.Value = "0x" + int.Parse(prnDialog.GetValue).ToString("X");
                    }
                    else
                    {
                        cell.Value = prnDialog.GetValue;
                    }

                    //UNDO機能対応
                    this.stUndo.undoMember[0].stroldCodeValTmp = LET_dataGridView.CurrentCell.Value.ToString();
                    this.stUndo.undoMember[0].droldCodeValTmp = func.getValue();
                    this.stUndo.undoMember[0].noldChg_Flg = func.getChangeFlg();
                    this.stUndo.undoMember[0].byoldInvWriteflg = func.getErrorFlg();

                    // The dialog's numeric result is written to the WrapFuncCode, possibly
                    // refreshing the whole grid for unit-change codes.
                    this.FuncCodeSetData_UpData(cnt, prnDialog.GetFuncCodeSetData);
                }

                //変更セルあり時のセル設定
                this.DataGridView_ChangeAsterisk(cnt
                    , func.getValue()
                    , func.getDefaltValue());
                // The asterisk and the colour are refreshed whether the dialog returned OK or not,
                // and Invalidate repaints the grid.
                this.DataGridView_FontColorChange(cnt);
                LET_dataGridView.Invalidate();
                prnDialog.Dispose();
            }
        }

        /// <summary>
        /// 本体からの値と出荷時初期値が違う場合データセット
        /// 値のセット
        /// </summary>
        /// <param name="row">セット対象の行番号</param>
        private void SetFuncCodeFactryValue_Set(int row)
        {
            WrapFuncCode funcCodeData = funcCodeCollection.getFuncCode(row);

            //コンボボックスリストの場合は再設定
            if (funcCodeData.getEditTypeFlg() == (int)VGDef.EditType.SELECT)
            {
                // An empty list text leaves both columns untouched for combo rows.
                if (funcCodeData.getListContents() != "")
                {
                    // Only the text before the first '\0' is used, split into entries on commas.
                    // For example, "0: A,1: B" with a default of 1 sets column 3 to "1: B" and
                    // column 7 to "1". If nothing matches, column 3 keeps its old text while
                    // column 7 still gets the default. int.Parse throws on a non-integer leading
                    // word or default.
                    string[] contents = funcCodeData.getListContents().Split(new Char[] { '\0' });
                    contents = contents[0].Split(new Char[] { ',' });

                    int i = 0;
                    for (; i < contents.Length; ++i)
                    {
                        string lst_1 = contents[i].Split(':')[0].Trim();
                        lst_1 = lst_1.Split(' ')[0];
                        //リストの値が浮動小数点数になった場合の対処。整数として見て直して比較する。
                        if (int.Parse(lst_1) == int.Parse(funcCodeData.getDefaltValue().ToString()))
                        {
                            LET_dataGridView.Rows[row].Cells[3].Value = contents[i];
                            break;
                        }
                    }

                    LET_dataGridView.Rows[row].Cells[7].Value = int.Parse(funcCodeData.getDefaltValue().ToString()).ToString();
                }
            }
            else
            {
                // Non-list rows show the formatted default in column 3 and copy the same text into
                // column 7.
                LET_dataGridView.Rows[row].Cells[3].Value = ToDataGridString(funcCodeData.getDefaltValue(), funcCodeData);
                LET_dataGridView.Rows[row].Cells[7].Value = LET_dataGridView.Rows[row].Cells[3].Value;
            }

            // This resets only the display and the change flag. The WrapFuncCode value is not set
            // here, so the asterisk compares whatever getValue currently holds with the default.
            LET_dataGridView.Rows[row].Cells[3].Style.ForeColor = System.Drawing.Color.Black;
            funcCodeData.setChangeFlg(0);

            DataGridView_ChangeAsterisk(row, funcCodeData.getValue(), funcCodeData.getDefaltValue());
        }

        /// <summary>
        /// セレクタで得られた値を文字列にしてセット
        /// </summary>
        /// <param name="row">セット対象の行番号</param>
        /// <param name="setVal">セット値（％とか、（-）とかは無い値）</param>
        private void FuncCodeSetData_UpData(int row, double setVal)
        {
            Cursor oldCursol = Cursor.Current;
            // A wait cursor is shown because a unit-change code can trigger a refresh of every
            // row.
            Cursor.Current = Cursors.WaitCursor;

            // The double is stored through its string form, so 16.0 is passed as "16".
            funcCodeCollection.getFuncCode(row).setValue(setVal.ToString(), nInitState);

            if (funcCodeCollection.getFuncCode(row).IsUnitChangeCode(funcCodeCollection.getFuncCode(row).getCode()) == true && this.m_bCellUpdating == false)
            {
                // The flag stops nested updates from starting a second full refresh while this one
                // runs.
                this.m_bCellUpdating = true;
                UpdateAllFuncCodeDataGridView(funcCodeCollection.getFuncCode(row).getCode());
                this.m_bCellUpdating = false;
            }

            // The previous cursor is put back only after the refresh has finished.
            Cursor.Current = oldCursol;
        }

        /// <summary>
        /// データグリッドに読取専用状態をセットする
        /// </summary>
        /// <param name="row">行番号</param>
        /// <param name="readOnly">読取専用状態（1:読取専用, 0:通常）</param>
        private void setDataGrid_ReadOnly(int row, sbyte readOnly)
        {
            if (readOnly == 1)
            {
                // Only 1 marks the row read-only and shows "Yes" in column 13. Any other value,
                // including negatives, clears the text and makes the whole row editable.
                LET_dataGridView[13, row].Value = "Yes";
                LET_dataGridView.Rows[row].ReadOnly = true;

            }
            else
            {
                LET_dataGridView[13, row].Value = "";
                LET_dataGridView.Rows[row].ReadOnly = false;
            }
        }

        /// <summary>
        /// データグリッドに運転モード中書き込み可設定の値をセットする
        /// </summary>
        /// <param name="row">行番号</param>
        /// <param name="runWrite">運転モード中書き込み可設定値</param>
        private void setDataGrid_RunWrite(int row, sbyte runWrite)
        {
            // 0 shows Str_Enable in column 12, and any other value shows Str_Disable.
            LET_dataGridView[12, row].Value = (runWrite == 0) ? Properties.Resources.Str_Enable : Properties.Resources.Str_Disable;
        }

        /// <summary>
        /// 入力値が等しいかチェックする
        /// </summary>
        /// <param name="d">値</param>
        /// <param name="n">比較する値</param>
        /// <returns>判定</returns>
        private bool isEqualDoubleToInteger(double d, int n)
        {
            // 等しいならtrue
            double min;
            double max;

            // Accepts d in the half-open range [n - 0.5, n + 0.5). For n = 5, the values 4.5 and
            // 5.49 count as equal, but 5.5 does not. The float literal 0.5f is exact, so widening
            // it to double changes nothing.
            min = n - 0.5f;
            max = n + 0.5f;

            if (!(min <= d && d < max))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 999にキャンセルするかチェックする
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool is999Cancel(double value, byte cancel)
        {
            // True only when the value rounds to CANCEL_VALUE, the cancel number is in
            // is0x7FFFDataFlgUp's list, and it is 1 or 3. Both 1 and 3 are in that list, so the
            // result rests on the value and on the cancel number.
            if (isEqualDoubleToInteger(value, CANCEL_VALUE)
                && is0x7FFFDataFlgUp(cancel)
                && is999CancelFlgUp(cancel))	// 999 キャンセル?
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 999キャンセルフラグUP
        /// 1, 3
        /// </summary>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool is999CancelFlgUp(byte cancel)
        {
            // Shared by the formatter and by CellValidating, where cancel 1 or 3 lets 999 (0x3E7)
            // pass outside the range.
            if (cancel == 1
                || cancel == 3)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// InfinitキャンセルフラグUP
        /// 7
        /// </summary>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isInfinitCancelFlgUp(byte cancel)
        {
            if (cancel == 7)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// TESTキャンセルフラグUP
        /// 8
        /// </summary>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isTESTCancelFlgUp(byte cancel)
        {
            if (cancel == 8)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// AutoキャンセルフラグUP
        /// 10, 16
        /// </summary>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isAutoCancelFlgUp(byte cancel)
        {
            // Two cancel numbers, 10 and 16, map to the same "Auto" label in both directions.
            if (cancel == 10
                || cancel == 16)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Inheritキャンセルフラグup
        /// 15
        /// </summary>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isInheritCancelFlgUp(byte cancel)
        {
            // Compares with the COMBO_CHECK_SIZE constant instead of a literal, so the Inherit
            // label depends on that constant.
            if (cancel == COMBO_CHECK_SIZE)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ContキャンセルフラグUP
        /// 17
        /// </summary>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isContCancelFlgUp(byte cancel)
        {
            if (cancel == 17)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// On/OffキャンセルフラグUP
        /// 18
        /// </summary>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isOnOffCancelFlgUp(byte cancel)
        {
            if (cancel == 18)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// OFFにキャンセルするかチェックする（9項 d.c PWMに関する除外条件)"
        /// </summary>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isOFFCancelFlgUp(byte cancel)
        {
            // This list is used both to show "OFF" for the cancel value and to accept "OFF" or
            // 32767 as input.
            if (cancel == 4
                || cancel == 5
                || cancel == 11
                || cancel == 12
                || cancel == 13)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 0にキャンセルするかチェックする
        /// </summary>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isZeroJumpFlgUp(byte cancel)
        {
            // Cancel numbers 2, 3 and 5 are in this list but have no case in ToDataGridString's
            // switch. A zero value with them therefore falls through to hexadecimal or normal
            // formatting.
            if (cancel == 2
                || cancel == 3
                || cancel == 5
                || cancel == 6
                || cancel == 7
                || cancel == 8
                || cancel == 9
                || cancel == 10
                || cancel == 11
                || cancel == 12
                || cancel == 13
                || cancel == 14)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// OFFにキャンセルするキャンセル番号の場合はtrueを返します。（実際のOFF判定は値を見ないといけない)"
        /// </summary>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isZeroJumpFlgUpOff(byte cancel)
        {
            // The five zero-jump label checks below split cancel numbers 6 to 14 into disjoint
            // groups, matching the cases of ToDataGridString's switch.
            if (cancel == 6
                || cancel == 7
                || cancel == 8)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Inheritにキャンセルするかチェックする
        /// </summary>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isZeroJumpFlgUpInherit(byte cancel)
        {
            //Loader時に削除されていたので
            //強制追加
            if (cancel == 9
                || cancel == 10
                || cancel == 11)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// IntDBRにキャンセルするかチェックする
        /// </summary>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isZeroJumpFlgUpIntdbr(byte cancel)
        {
            if (cancel == 12)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Decelにキャンセルするかチェックする
        /// </summary>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isZeroJumpFlgUpDecel(byte cancel)
        {
            if (cancel == 13)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Measにキャンセルするかチェックする
        /// </summary>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isZeroJumpFlgUpMeas(byte cancel)
        {
            if (cancel == 14)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 0x7FFFにキャンセルするかチェックする条件1
        /// </summary>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool is0x7FFFDataFlgUp(byte cancel)
        {
            // Every label check for 999, OFF, Infinit, Test, Auto, Cont. and On/Off uses cancel
            // numbers from this list. Cancel numbers 2, 6, 9 and 14 are absent, so for them only
            // the zero-jump path can produce a label.
            if (cancel == 1 || cancel == 3
                || cancel == 4
                || cancel == 5
                || cancel == 7
                || cancel == 8
                || cancel == 10
                || cancel == 11
                || cancel == 12
                || cancel == 13
                || cancel == 15
                || cancel == 16
                || cancel == 17
                || cancel == 18
                )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// OFFにキャンセルするかチェックする（9項 d.c PWMに関する除外条件)"
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isOFFCancel(double value, byte cancel)
        {
            if (isEqualDoubleToInteger(value, CANCEL_VALUE)
                && is0x7FFFDataFlgUp(cancel)
                && isOFFCancelFlgUp(cancel))	// OFF キャンセル?
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Infinitにキャンセルするかチェックする
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isInfinitCancel(double value, byte cancel)
        {
            // The value, list and number tests follow the same pattern as is999Cancel, with only
            // the final cancel-number test changed.
            if (isEqualDoubleToInteger(value, CANCEL_VALUE)
                && is0x7FFFDataFlgUp(cancel)
                && isInfinitCancelFlgUp(cancel))	// Infinit キャンセル?
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Testにキャンセルするかチェックする
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isTESTCancel(double value, byte cancel)
        {
            if (isEqualDoubleToInteger(value, CANCEL_VALUE)
                && is0x7FFFDataFlgUp(cancel)
                && isTESTCancelFlgUp(cancel))	// TEST キャンセル?
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Autoにキャンセルするかチェックする
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isAutoCancel(double value, byte cancel)
        {
            if (isEqualDoubleToInteger(value, CANCEL_VALUE)
                && is0x7FFFDataFlgUp(cancel)
                && isAutoCancelFlgUp(cancel))	// Auto キャンセル?
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Inheritにキャンセルするかチェックする
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isInheritCancel(double value, byte cancel)
        {
            if (isEqualDoubleToInteger(value, CANCEL_VALUE)
                && is0x7FFFDataFlgUp(cancel)
                && isInheritCancelFlgUp(cancel))	// Inherit? 
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Contにキャンセルするかチェックする
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isContCancel(double value, byte cancel)
        {
            if (isEqualDoubleToInteger(value, CANCEL_VALUE)
                && is0x7FFFDataFlgUp(cancel)
                && isContCancelFlgUp(cancel))	// Cont キャンセル?
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// On/Offにキャンセルするかチェックする
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isOnOffCancel(double value, byte cancel)
        {
            if (isEqualDoubleToInteger(value, CANCEL_VALUE)
                && is0x7FFFDataFlgUp(cancel)
                && isOnOffCancelFlgUp(cancel))	// On/Off キャンセル?
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 0にキャンセルするかチェックする
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="cancel">キャンセル番号</param>
        /// <returns>判定</returns>
        private bool isZeroJump(double value, byte cancel)
        {
            // The test uses exact equality with 0, not the rounding test, so 0.1 is not a zero
            // jump.
            if (value == 0f && isZeroJumpFlgUp(cancel))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 画面表示用にデータを文字列にして返す
        /// </summary>
        /// <param name="value">データの値</param>
        /// <param name="data">ファンクションコードデータ</param>
        /// <returns>変換後のデータ</returns>
        private string ToDataGridString(double value, WrapFuncCode data)
        {
            //cancel = 1 : 999キャンセル、 2 : ゼロジャンプキャンセル 3 : 999キャンセル＋ゼロジャンプキャンセル
            if (this.is999Cancel(value, data.getCancelBitArray()))	// 999 キャンセル?
            {
                // The checks run in a fixed order, and the first match wins: the cancel-value
                // labels, then the zero-jump switch, then hexadecimal, then ToDispString with the
                // data format. For example, cancel 6 with value 0 fails every cancel-value label
                // because 6 is not in is0x7FFFDataFlgUp's list, and the switch then returns "OFF".
                return "999";
            }
            //Cancelがjpn2のときは7FFF(32767)を表示しない様に変更。
            if (this.isOFFCancel(value, data.getCancelBitArray()))	// OFF キャンセル?
            {
                return "OFF";
            }
            if (this.isInfinitCancel(value, data.getCancelBitArray()))	// Infinityキャンセル?
            {
                return "Infinit";
            }
            if (this.isTESTCancel(value, data.getCancelBitArray()))	// TESTキャンセル?
            {
                return "Test";
            }
            if (this.isAutoCancel(value, data.getCancelBitArray()))	// Autoキャンセル?
            {
                return "Auto";
            }
            if (this.isInheritCancel(value, data.getCancelBitArray()))	// Inheritキャンセル?
            {
                return "Inherit";
            }
            if (this.isContCancel(value, data.getCancelBitArray()))	// Contキャンセル?
            {
                return "Cont.";
            }
            if (this.isOnOffCancel(value, data.getCancelBitArray()))	// On/Offキャンセル?
            {
                return "On/Off";
            }


            if (this.isZeroJump(value, data.getCancelBitArray())) 		// ゼロジャンプキャンセル?
            {
                //8項 Ualに関する制限事項  2012年11月29日追記  5.4 [2]
                switch(data.getCancelBitArray())
                {
                    case 6: // 引数id=6(pb3)はOFF
                    case 7: // 引数id=7(pb5)はOFF
                    case 8: // 引数id=8(pb6)はOFF
                        return "OFF";

                    case 9: // 引数id=9(pb8)はInherit
                    case 10: // 引数id=10(pb10)はInherit
                    case 11: // 引数id=11(pb10)はInherit
                        return "Inherit";

                    case 12: // 引数id=12(b.63)はIntDBR
                        return "IntDBR";

                    case 13: // 引数id=13(P3.43)はDecel
                        return "Decel";

                    case 14: // 引数id=14(P3.219)はMeas
                        return "Meas";
                }
            }
            // 16進数表示
            if (this.IsHexDisp(data))
            {
                // Hexadecimal display applies only when no label matched above, so a cancel value
                // still shows its label on a hex row.
                return Common.ToHex(value);
            }

            // 通常名
            return this.ToDispString(value, data.getDataFormat());
        }

        /// <summary>
        /// 属性ページから属性を読み込み、セルの属性値を取得する
        /// </summary>
        /// <param name="row">対象の行</param>
        private void flashZokuseiRead(int row)
        {
            WrapFuncCode func = funcCodeCollection.getFuncCode(row);

            //キュー処理済みの場合は無視する
            if (func.getZokuseiReadFlg() == 0)
            {
                // Rows whose attribute read flag is 0 are left unchanged.
                return;
            }

            // Fills the attribute columns: unit in 11, read-only in 13, run-write in 12, format
            // number in 16. The minimum and maximum in 8 and 9 go through ToDataGridString, so a
            // limit equal to a cancel value shows its label.
            LET_dataGridView[11, row].Value = func.getUnit();
            this.setDataGrid_ReadOnly(row, (sbyte)func.getReadOnlyFlg());
            this.setDataGrid_RunWrite(row, (sbyte)func.getNoChangableWhileDrivingFlg());
            LET_dataGridView[8, row].Value = ToDataGridString(func.getMinValue(), func);
            LET_dataGridView[9, row].Value = ToDataGridString(func.getMaxValue(), func);
            LET_dataGridView[16, row].Value = func.getDataFormat().ToString();
        }

        /// <summary>
        /// ファンクションコード一覧の列表示初期化（ユーザー属性定義は初期値0なので表示しない）
        /// </summary>
        private void LET_DataGridView_Columns_DispInit()
        {
            // Bits 0 to 11 of DispListFlg control columns 6 to 17 in order. For example, a value
            // of 5 (bits 0 and 2) shows columns 6 and 8 and hides the rest.
            int dispListFlg = ALRIRIO.FormSource.FuncCodeForm.SettingFile.DataGridViewSetting.Default.DispListFlg;

            DataGridViewColumnCollection columns = this.LET_dataGridView.Columns;

            columns[6].Visible = (dispListFlg & (1 << 0)) != 0;
            columns[7].Visible = (dispListFlg & (1 << 1)) != 0;
            columns[8].Visible = (dispListFlg & (1 << 2)) != 0;
            columns[9].Visible = (dispListFlg & (1 << 3)) != 0;
            columns[10].Visible = (dispListFlg & (1 << 4)) != 0;
            columns[11].Visible = (dispListFlg & (1 << 5)) != 0;
            columns[12].Visible = (dispListFlg & (1 << 6)) != 0;
            columns[13].Visible = (dispListFlg & (1 << 7)) != 0;
            columns[14].Visible = (dispListFlg & (1 << 8)) != 0;
            columns[15].Visible = (dispListFlg & (1 << 9)) != 0;
            columns[16].Visible = (dispListFlg & (1 << 10)) != 0;
            columns[17].Visible = (dispListFlg & (1 << 11)) != 0;
        }

        /// <summary>
        /// ファンクションコード一覧の印刷の初期化
        /// </summary>
        private void LET_DataGridView_Print_Init()
        {
            // 「詳細印刷」チェックON
            byPrintFlg = ALRIRIO.FormSource.FuncCodeForm.SettingFile.DataGridViewSetting.Default.Flg_Print ? (byte)1 : (byte)0;
        }

        /// <summary>
        /// The base method is not called, so the form never fills its own background; areas not
        /// covered by child controls keep whatever was last drawn there.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //何もしない（ちらつき低減策）
        }
    }
}

/*
 * Filters the function-code grid to match the node selected in the tree, and builds and maintains
 * that tree. When a node is selected, treeView_Upload suspends drawing and calls one Filter
 * method. Each Filter method first hides every row and clears every print flag through
 * FilterAllInvisible. It then shows only the rows that pass both its own test and the current
 * secrecy-decode level, setting the print flag on each shown row, and returns a row index to
 * scroll to. The same tree also handles the secrecy-unlock dialogs, renaming of the five
 * user-defined nodes (names stored as one comma-joined string), and the context menus for sending
 * user definitions and clearing errors.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ALRIRIO.Properties;

namespace ALRIRIO
{
    /// <summary>
    /// ファンクションコード フォーム
    /// </summary>
    public partial class FuncCodeForm : Form
    {
        #region メソッド
        #region フィルタ
        /// <summary>
        /// 選択中GridViewを編集データのみ表示する
        /// </summary>
        /// <returns></returns>
        private int FilterEditValue()
        {
            // Shows only rows whose setting cell (column 3) is drawn in blue, subject to the
            // secrecy level, and returns the row to scroll to, or -1 if none was recorded.
            int row_i = 0;
            // -1 means no row was recorded; treeView_Upload then falls back to row 0 and does not
            // scroll.
            int updateNum = -1;
            // Becomes true once the first row to scroll to has been recorded, so later matches do
            // not overwrite updateNum.
            bool selectFlg = false;

            // Refreshes the model information before any WrapFuncCode is read, so the secrecy and
            // display flags tested below match the current mode.
            funcCodeCollection.getVGModel(CODE_VG_MODE);    // モデル情報取得
            // Starts from a fully hidden grid, so only rows that pass the test below end up
            // visible.
            FilterAllInvisible();

            // Loops through grid_no inclusively. Row indices are used directly as indices into
            // funcCodeCollection, which relies on the first rows of the grid lining up one-to-one
            // with the collection.
            for (row_i = 0; row_i < grid_no + 1; row_i++)
            {
                // The edit state is read from the cell's text colour, not from the data, so this
                // filter depends on whatever code paints edited values blue.
                if (LET_dataGridView.Rows[row_i].Cells[3].Style.ForeColor == Color.Blue)
                {
                    WrapFuncCode fc = funcCodeCollection.getFuncCode(row_i);

                    // At the double-decode level, secret levels 1 and 2 are shown, as well as
                    // ordinary codes (display flag 1, secret 0, PW attribute 0).
                    if (isDecodeSecretCode2())
                    {
                        // 2重機密解除状態
                        if (fc.getSecret() == 2 || fc.getSecret() == 1
                            || (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0))
                        {
                            // Only this branch sets Visible directly; the other levels go through
                            // ViewRow.
                            LET_dataGridView.Rows[row_i].Visible = true;
                            fc.setPrintFlg(1);
                        }
                        // At this level, the first blue row is recorded as the scroll target even
                        // when the secrecy test above left it hidden.
                        if (!selectFlg)
                        {
                            selectFlg = true;
                            // Records the first matching row only.
                            updateNum = row_i;
                        }
                    }
                    else if (isDecodeSecretCode1())
                    {
                        // 機密解除状態
                        if (fc.getSecret() == 1
                            || (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0))
                        {
                            // selectFlg and updateNum are passed by reference, so ViewRow can
                            // record the first shown row as the scroll target.
                            ViewRow(row_i, ref selectFlg, ref updateNum);
                            // Marks the row for printing. FilterAllInvisible cleared this flag on
                            // every row beforehand.
                            fc.setPrintFlg(1);
                        }
                    }
                    else
                    {
                        // 機密未解除状態
                        if (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0)
                        {
                            // With no secrecy decoded, only ordinary codes are shown: display flag
                            // 1, secret 0 and PW attribute 0.
                            ViewRow(row_i, ref selectFlg, ref updateNum);
                            fc.setPrintFlg(1);
                        }
                    }
                }
            }
            // Returns the first recorded row, or -1 when no blue row qualified.
            return updateNum;
        }
        /// <summary>
        /// Shows rows that belong to any user definition, applying the same three secrecy levels
        /// and the same first-row rule as FilterEditValue.
        /// </summary>
        private int FilterUserDefinition()
        {
            int row_i = 0;
            // Stays -1 when no row qualifies.
            int updateNum = -1;
            bool selectFlg = false;

            // Reloads the model information so that the flags read below are current.
            funcCodeCollection.getVGModel(CODE_VG_MODE);    // モデル情報取得
            // Hides all rows and clears print flags before the selective show.
            FilterAllInvisible();

            // Walks the grid rows by index; each index is also used as the position in
            // funcCodeCollection.
            for (row_i = 0; row_i < grid_no + 1; row_i++)
            {
                // The code object is fetched for every row, because this test reads the data
                // rather than cell colours.
                WrapFuncCode fc = funcCodeCollection.getFuncCode(row_i);
                // The user-define value is a bit set with one bit per user group, so any non-zero
                // value means the code is in at least one group. For example, 5 means User1 and
                // User3.
                if (fc.getUserDefineBitArray() != 0)
                {
                    // Double-decode level: secret 1 and 2 codes plus ordinary codes are shown.
                    if (isDecodeSecretCode2())
                    {
                        // Same visibility rule as the other filters at this level.
                        if (fc.getSecret() == 2 || fc.getSecret() == 1
                            || (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0))
                        {
                            // Shown directly, without ViewRow.
                            LET_dataGridView.Rows[row_i].Visible = true;
                            // Flags the row for printing.
                            fc.setPrintFlg(1);
                        }
                        // At this level the first user-defined row is recorded even if it stayed
                        // hidden.
                        if (!selectFlg)
                        {
                            selectFlg = true;
                            // Remembers the row to scroll to.
                            updateNum = row_i;
                        }
                    }
                    else if (isDecodeSecretCode1())
                    {
                        // Single-decode level: secret 1 codes plus ordinary codes.
                        if (fc.getSecret() == 1
                            || (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0))
                        {
                            // ViewRow shows the row and may record it as the scroll target through
                            // the ref arguments.
                            ViewRow(row_i, ref selectFlg, ref updateNum);
                            // Print flag follows visibility.
                            fc.setPrintFlg(1);
                        }
                    }
                    else
                    {
                        // Undecoded: ordinary codes only.
                        if (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0)
                        {
                            // Shown through ViewRow, as at the single-decode level.
                            ViewRow(row_i, ref selectFlg, ref updateNum);
                            // Print flag follows visibility.
                            fc.setPrintFlg(1);
                        }
                    }
                }
            }
            // First recorded row or -1.
            return updateNum;
        }
        /// <summary>
        /// Shows rows whose setting differs from the inverter's value, detected by an exact colour
        /// on the setting cell, under the same secrecy rules as the other filters.
        /// </summary>
        private int FilterInvErrValue()
        {
            int row_i = 0;
            // Stays -1 when no mismatched row is recorded.
            int updateNum = -1;
            bool selectFlg = false;

            // Model information is refreshed before the code flags are read.
            funcCodeCollection.getVGModel(CODE_VG_MODE);    // モデル情報取得
            // Hides everything first.
            FilterAllInvisible();

            // Walks the grid rows by index.
            for (row_i = 0; row_i < grid_no + 1; row_i++)
            {
                // The code object is fetched even for rows the colour test rejects.
                WrapFuncCode fc = funcCodeCollection.getFuncCode(row_i);

                // The comparison uses all four ARGB components, so a colour with the same RGB but
                // a different alpha does not match.
                if (LET_dataGridView.Rows[row_i].Cells[3].Style.ForeColor == Color.FromArgb(0, 255, 0, 255))
                {
                    // インバータとの設定値の不一致
                    if (isDecodeSecretCode2())
                    {
                        // 2重機密解除状態
                        if (fc.getSecret() == 2 || fc.getSecret() == 1
                            || (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0))
                        {
                            // Shown directly at this level.
                            LET_dataGridView.Rows[row_i].Visible = true;
                            // Print flag set for shown rows.
                            fc.setPrintFlg(1);
                        }
                        // The first mismatched row becomes the scroll target, whether or not it
                        // was shown.
                        if (!selectFlg)
                        {
                            selectFlg = true;
                            // Remembers the first mismatched row.
                            updateNum = row_i;
                        }
                    }
                    else if (isDecodeSecretCode1())
                    {
                        // 機密解除状態
                        if (fc.getSecret() == 1
                            || (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0))
                        {
                            // Delegates showing and first-row recording to ViewRow.
                            ViewRow(row_i, ref selectFlg, ref updateNum);
                            // Print flag follows visibility.
                            fc.setPrintFlg(1);
                        }
                    }
                    else
                    {
                        // 機密未解除状態
                        if (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0)
                        {
                            // Shown only if the code is ordinary.
                            ViewRow(row_i, ref selectFlg, ref updateNum);
                            // Print flag follows visibility.
                            fc.setPrintFlg(1);
                        }
                    }
                }
            }
            // First recorded row or -1.
            return updateNum;
        }
        /// <summary>
        /// Shows rows that belong to one user group. user_no is a single-bit mask (1, 2, 4, 8 or
        /// 16) chosen by the tree node.
        /// </summary>
        private int FilterUserDefinitionNo(int user_no)
        {
            int row_i = 0;
            // Stays -1 when no row in the group passes the secrecy test.
            int updateNum = -1;
            bool selectFlg = false;

            // Refreshes model information before reading flags.
            funcCodeCollection.getVGModel(CODE_VG_MODE);    // モデル情報取得
            // Hides everything first.
            FilterAllInvisible();

            // Walks the grid rows by index.
            for (row_i = 0; row_i < grid_no + 1; row_i++)
            {
                // Looks up the code object for the row.
                WrapFuncCode fc = funcCodeCollection.getFuncCode(row_i);
                // Masks the code's group bits with user_no. For example, bits 6 with user_no 4
                // gives 4, which equals user_no, so the row matches User3.
                if ((fc.getUserDefineBitArray() & user_no) == user_no)
                {
                    // Unlike the other filters, every secrecy level here goes through ViewRow, so
                    // the scroll target depends only on ViewRow's handling.
                    if (isDecodeSecretCode2())
                    {
                        if (fc.getSecret() == 2 || fc.getSecret() == 1
                            || (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0))
                        {
                            // Double-decode level shows secret 1 and 2 plus ordinary codes.
                            ViewRow(row_i, ref selectFlg, ref updateNum);
                            // Print flag follows visibility.
                            fc.setPrintFlg(1);
                        }
                    }
                    else if (isDecodeSecretCode1())
                    {
                        // Single-decode level: secret 1 plus ordinary codes.
                        if (fc.getSecret() == 1
                            || (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0))
                        {
                            // Shown through ViewRow.
                            ViewRow(row_i, ref selectFlg, ref updateNum);
                            // Print flag follows visibility.
                            fc.setPrintFlg(1);
                        }
                    }
                    else
                    {
                        // Undecoded: ordinary codes only.
                        if (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0)
                        {
                            // Shown through ViewRow.
                            ViewRow(row_i, ref selectFlg, ref updateNum);
                            // Print flag follows visibility.
                            fc.setPrintFlg(1);
                        }
                    }
                }
            }
            // First recorded row or -1.
            return updateNum;
        }
        /// <summary>
        /// 全てのRow表示削除の被比較、パラメータコピー用の行を削除する
        /// </summary>
        private void DeleteComparisonAddedRows()
        {
            // Rows at positions from the collection size upward are the extra rows that
            // AddFuncCodeRowOriginNoExist appended for comparison.
            int lastNum = funcCodeCollection.getSizeAllFuncCode();
            // Removing at the same index repeatedly shifts the next extra row into place. For
            // example, with 100 codes and 105 rows, 5 removals bring the count back to 100.
            while (lastNum < LET_dataGridView.Rows.Count)
            {
                // Always removes at lastNum, so the rows that mirror the collection are never
                // touched.
                LET_dataGridView.Rows.RemoveAt(lastNum);
            }
        }
        /// <summary>
        /// 全てのRowのprintFlgをオフにし、全てのRowを非表示にする
        /// </summary>
        private void FilterAllInvisible()
        {
            // Commits any pending cell edit before rows are hidden, so the edited value is not
            // left in an editing control on a hidden row.
            LET_dataGridView.EndEdit();
            // Rows below this count mirror collection entries; any rows above it are comparison
            // extras.
            int lastNum = funcCodeCollection.getSizeAllFuncCode();

            foreach (DataGridViewRow lg_row in LET_dataGridView.Rows)
            {
                // Only rows backed by a collection entry have a print flag to clear.
                if (lg_row.Index < lastNum)
                {
                    funcCodeCollection.getFuncCode(lg_row.Index).setPrintFlg(0);
                    // Hidden here; each filter then shows the rows it wants.
                    lg_row.Visible = false;
                }
                else
                {
                    // Extra rows are hidden as well, and are then deleted below.
                    lg_row.Visible = false;
                }
            }
            // Must run after the loop, because removing rows while enumerating the row collection
            // would invalidate the foreach.
            DeleteComparisonAddedRows();
        }
        /// <summary>
        /// Decides whether a code that differs in comparison is listed, based on its read-only and
        /// communication flags and the three display toggles.
        /// </summary>
        private bool IsDispComparisonResult(WrapFuncCode fc)
        {
            // A code is special if it is read-only or has communication flag 1 or 2. Flags 1 and 2
            // come from the same value, so at most one of them is true.
            bool read_only_flg = fc.getReadOnlyFlg() == 1;
            bool comm_flg1 = fc.getCommunicationFlg() == 1;
            bool comm_flg2 = fc.getCommunicationFlg() == 2;

            // The three toggles select which kinds of special codes are listed.
            bool disp_readOnly = this.isDispReadOnly;
            bool disp_commCode = this.isDispCommCode;
            bool disp_hwAdjustment = this.isDispHWAdjustment;


            // Ordinary codes are always listed, whatever the toggles are.
            if(read_only_flg == false && comm_flg1 == false && comm_flg2 == false) {
                return true;
            }

            // All three toggles on: every special code is listed.
            if (disp_readOnly && disp_commCode && disp_hwAdjustment) {
                return true;
            } else if (disp_readOnly && disp_commCode && !disp_hwAdjustment) {
                // Because both flags come from one value, this amounts to "not communication flag
                // 2". For example, a read-only code with flag 0 is listed, but a code with flag 2
                // is not.
                return !comm_flg2 || comm_flg1;
            } else if (disp_readOnly && !disp_commCode && disp_hwAdjustment) {
                // Likewise, this amounts to "not communication flag 1", so flag 1 codes are
                // hidden.
                return comm_flg2 || !comm_flg1;
            } else if (!disp_readOnly && disp_commCode && disp_hwAdjustment) {
                // Read-only display off: a read-only code with flag 0 is hidden. A read-only code
                // with flag 2, and any code with flag 1, is listed.
                if (read_only_flg && comm_flg1 == false) {
                    return comm_flg2;
                } else {
                    return true;
                }
            } else if (disp_readOnly && !disp_commCode && !disp_hwAdjustment) {
                // Only read-only display on: only read-only codes with communication flag 0 are
                // listed.
                return !comm_flg2 && !comm_flg1;
            } else if (!disp_readOnly && disp_commCode && !disp_hwAdjustment) {
                // Only communication display on: only flag 1 codes are listed.
                return comm_flg1;
            } else if (!disp_readOnly && !disp_commCode && disp_hwAdjustment) {
                // Only hardware-adjustment display on: only flag 2 codes are listed.
                return comm_flg2;
            } else {
                // All toggles off: no special code is listed.
                return false;
            }
        }

        /// <summary>
        /// Re-shows grid rows for codes that exist in the editing data but have no counterpart in
        /// the comparison target, and returns how many became visible.
        /// </summary>
        private int DispFuncCodeRowTargetNoExist()
        {
            // Counts only rows actually made visible. FilterComparison adds this count to the
            // difference total.
            int row_i = 0;
             
            // Model information is refreshed before flags are read.
            funcCodeCollection.getVGModel(CODE_VG_MODE);    // モデル情報取得

            foreach (WrapFuncCode fc in funcCodeCollection.getTargetNoExistFuncCode())
            {
                // A code is skipped only when its PW attribute is 1 and its comparison PW
                // attribute is 0. Every other combination goes on to be shown.
                if(fc.getPWZokuseiFlg() != 1 || fc.getPWCompZokuseiFlag() != 0)
                {
                    // Finds the grid row by matching the code text in column 1, which is a linear
                    // search through all rows for each code.
                    foreach (DataGridViewRow lg_row in LET_dataGridView.Rows)
                    {
                        if (fc.getCode() == lg_row.Cells[1].Value.ToString())
                        {
                            // Clears the target-side column, because the target has no value for
                            // this code.
                            lg_row.Cells[4].Value = "";      //右項目を空欄にする
                            // 2重機密
                            if (isDecodeSecretCode2())
                            {
                                // Double-decode level: secret 1 and 2 plus ordinary codes.
                                if (fc.getSecret() == 2 || fc.getSecret() == 1 
                                    || (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0))
                                {
                                    lg_row.Visible = true;
                                    // Counted only when shown.
                                    row_i++;
                                }
                            }
                            // 機密解除中
                            else if (isDecodeSecretCode1())
                            {
                                // Single-decode level: secret 1 plus ordinary codes.
                                if (fc.getSecret() == 1
                                    || (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0))
                                {
                                    lg_row.Visible = true;
                                    // Counted only when shown.
                                    row_i++;
                                }
                            }
                            // 機密未解除中
                            else
                            {
                                // Undecoded: ordinary codes only.
                                if (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0)
                                {
                                    lg_row.Visible = true;
                                    // Counted only when shown.
                                    row_i++;
                                }
                            }
                            // Stops at the first row with this code, so each code is counted at
                            // most once.
                            break;
                        }
                    }
                }
            }
            // Number of target-missing rows made visible.
            return row_i;
        }

        /// <summary>
        /// Appends grid rows for codes that exist only in the comparison target, and returns how
        /// many of those rows are visible.
        /// </summary>
        private int AddFuncCodeRowOriginNoExist()
        {
            // Counts only the appended rows that pass the secrecy test.
            int row_i = 0;

            // Refreshes model information first.
            funcCodeCollection.getVGModel(CODE_VG_MODE);    // モデル情報取得

            // Codes that the comparison target has but the editing data lacks.
            WrapFuncCode[] originNoExistFC = funcCodeCollection.getOriginNoExistFuncCode();   // 比較先元のないコード

            // originNoExistFCの個数の方が多い場合のみ
            if (funcCodeCollection.getSizeAllFuncCode() + originNoExistFC.Length > LET_dataGridView.Rows.Count)
            {
                // Each code gets its own appended row.
                foreach (WrapFuncCode fc in originNoExistFC)
                {
                    // The lookup by code text may throw when the editing data has no such code.
                    // The empty catch then lets the row be appended anyway.
                    try
                    {
                        // Checks the PW attributes of the matching code in the editing data, if
                        // one exists.
                        WrapFuncCode oriFC = funcCodeCollection.getFuncCode(fc.getCode());
                        if(oriFC.getPWZokuseiFlg() == 1 && oriFC.getPWCompZokuseiFlag() == 1)
                        {
                            // Codes whose PW attribute and comparison PW attribute are both 1 are
                            // left out entirely.
                            continue;
                        }
                    }
                    catch { }

                    // New rows go after all rows that mirror the collection, which is where
                    // DeleteComparisonAddedRows later removes them.
                    int numRow = LET_dataGridView.Rows.Add();

                    // Column 1 holds the code, column 2 the name, column 3 the editing value and
                    // column 4 the target value.
                    LET_dataGridView.Rows[numRow].Cells[1].Value = fc.getCode();
                    LET_dataGridView.Rows[numRow].Cells[2].Value = fc.getName(); 
                    // Left blank, because the editing data has no value for this code.
                    LET_dataGridView.Rows[numRow].Cells[3].Value = "";
                    LET_dataGridView.Rows[numRow].Cells[4].Value = fc.getValue();
                    // Starts hidden; the secrecy test below decides whether to show it.
                    LET_dataGridView.Rows[numRow].Visible = false;

                    // 2重機密
                    if (isDecodeSecretCode2())
                    {
                        // Double-decode level: secret 1 and 2 plus ordinary codes.
                        if (fc.getSecret() == 2 || fc.getSecret() == 1
                            || (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0))
                        {
                            LET_dataGridView.Rows[numRow].Visible = true;
                            // Counted only when shown.
                            row_i++;
                        }
                    }
                    // 機密解除中
                    else if (isDecodeSecretCode1())
                    {
                        // Single-decode level: secret 1 plus ordinary codes.
                        if (fc.getSecret() == 1
                            || (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0))
                        {
                            LET_dataGridView.Rows[numRow].Visible = true;
                            // Counted only when shown.
                            row_i++;
                        }
                    }
                    // 機密未解除中
                    else
                    {
                        // Undecoded: ordinary codes only.
                        if (fc.getDispFlg() == 1 && fc.getSecret() == 0 && fc.getPWZokuseiFlg() == 0)
                        {
                            LET_dataGridView.Rows[numRow].Visible = true;
                            // Counted only when shown.
                            row_i++;
                        }
                    }
                }
            }
            // Number of appended rows that are visible; hidden appended rows are not counted.
            return row_i;
        }

        /// <summary>
        /// Builds the comparison view. It lists differing codes, codes missing in the target and
        /// codes found only in the target, fills the comparison header, and returns the first
        /// differing row.
        /// </summary>
        private int FilterComparison()
        {
            // Hides everything and deletes earlier appended rows first, so
            // AddFuncCodeRowOriginNoExist below starts from a clean grid.
            FilterAllInvisible();

            int lastNum = funcCodeCollection.getSizeAllFuncCode();
            int row_i = 0;
            // Defaults to 0, not -1, so even with no differences the grid scrolls to the top row.
            int updateNum = 0;

            funcCodeCollection.getVGModel(CODE_VG_MODE);    // モデル情報取得

            // Only collection-backed rows are examined here; appended rows are handled afterwards.
            for (int i = 0; i < lastNum; i++)
            {
                WrapFuncCode fc = funcCodeCollection.getFuncCode(i);

                // Only codes flagged as differing in comparison are candidates.
                if (fc.getComparisonFlg() == 1)
                {
                    // The toggle filter is applied first, then the secrecy filter through
                    // IsDispSecret.
                    if (IsDispComparisonResult(fc))
                    {
                        if (IsDispSecret(fc))
                        {
                            LET_dataGridView.Rows[i].Visible = true;
                            fc.setPrintFlg(1);
                            row_i++;

                            // The first shown difference becomes the scroll target.
                            if (row_i == 1)
                            {
                                updateNum = i;
                            }
                        }
                    }
                }
            }
            // Adds the target-missing rows to the count. This must run before appending, because
            // it searches the grid by code text.
            row_i += DispFuncCodeRowTargetNoExist();
            // Appended rows are counted too. Together these make up the total shown in the
            // difference label.
            row_i += AddFuncCodeRowOriginNoExist();
            string tmpConnectName = funcCodeCollection.getCmpInverterName();
            string tmpFileName = funcCodeCollection.getCmpFileName();

            LET_Text_CompParam_EditingName.Text = this.Text;
            // Shows the connected inverter's name when it is non-empty, otherwise the comparison
            // file name.
            LET_Text_CompParam_TargetName.Text = !(tmpConnectName == "") ? tmpConnectName : tmpFileName;
            // Shows the total number of visible differences from all three sources.
            LET_label_CompParam_DifferentNum.Text = row_i.ToString();

            // The comparison columns stay on while a comparison is running, even when nothing
            // differs. The non-short-circuit | evaluates both operands, which has no effect here.
            bool isCompChange = isRunComp | (row_i != 0);
            LET_DataGridView_CompChangeColumns(isCompChange);

            // Index of the first shown differing row, or 0.
            return updateNum;
        }

        /// <summary>
        /// DataGridViewを検索結果のみ表示する
        /// </summary>
        /// <returns></returns>
        private int FilterRetrieval()
        {
            // Clears the previous filter before Retrieval_FuncCodeForm shows the matches and
            // returns the row to scroll to.
            FilterAllInvisible();

            return Retrieval_FuncCodeForm();
        }
        #endregion // フィルタ

        #region キー操作
        /// <summary>
        /// 特殊キー入力
        /// </summary>
        /// <param name="e"></param>
        private void FuncCodeForm_KeyDown(object sender, KeyEventArgs e)
        {
            // The key combinations only act while the LET tab is selected.
            if (FuncCode_tabControl.SelectedTab.Name == "LET_tabPage")
            {
                if (e.KeyCode == Keys.F && e.Control && e.Shift) // Ctrl＋Shift＋F
                {
                    // Ctrl+Shift+F asks for the password for the first decode level.
                    LET_SpecialInputKey(1);
                }
                if (e.KeyCode == Keys.L && e.Control && e.Shift) // Ctrl＋Shift＋L
                {
                    // Ctrl+Shift+L asks for the password for the second decode level.
                    LET_SpecialInputKey(2);
                }
            }
        }
        #endregion

        /// <summary>
        /// パラメータ選択時の動作
        /// </summary>
        /// <param name="codeNo">ファンクションコード</param>
        /// <param name="shipmentVal">ファンクションコードの数値</param>
        private void SelectPrm_SetValue(string codeNo, string shipmentVal)
        {
            // Fills the code label and the setting text box. treeView_Upload passes empty strings
            // to clear them after each refresh.
            LET_FuncCodeLabel.Text = codeNo;
            LET_SettingtextBox.Text = shipmentVal;
        }

        #region 機密解除フォーム表示
        /// <summary>
        /// ファンクションコードの特別追加
        /// </summary>
        private void LET_SpecialInputKey(byte selectFlg)
        {
            // Prompts for a password. selectFlg says which decode level the key combination
            // requested (1 or 2).
            VGX_Dialog.Dialog_PasswordInput dlgpw = new VGX_Dialog.Dialog_PasswordInput();
            dlgpw.StartPosition = FormStartPosition.CenterParent;
            // If the dialog is cancelled, nothing changes.
            if (dlgpw.ShowDialog() == DialogResult.OK)
            {
                bool isSuccessDecode = false;
                // The entered text must equal the fixed password for the requested level. A
                // correct password entered through the other key combination falls through to the
                // error message.
                if (selectFlg == 1 && dlgpw.GetPassword == "2332")
                {
                    // Returns early when this level is already decoded, so the tree is not
                    // rebuilt.
                    if (isDecodeSecretCode1()) { return; }
                    this.stateSecretDecode = SECRET_DECODE_STATE.DECODE_1;
                    // Flags that the tree has to be rebuilt.
                    isSuccessDecode = true;
                }
                else if (selectFlg == 2 && dlgpw.GetPassword == "0303")
                {
                    // Returns early when the double decode is already in effect.
                    if (isDecodeSecretCode2()) { return; }
                    this.stateSecretDecode = SECRET_DECODE_STATE.DECODE_2;
                    isSuccessDecode = true;
                }
                else
                {
                    // Wrong password, or a password for the other level.
                    Common.dispInfoOK(Resources.InfoMsg_PasswordError);
                }

                if (isSuccessDecode)
                {
                    // Rebuilds the group and communication subtrees, because the set of visible
                    // initials depends on the decode state.
                    LET_MakeTree_GroupNode();
                    LET_MakeTree_CommNode();

                    // Moves the selection to the root node after the rebuild.
                    LET_treeView_FuncCode.SelectedNode = LET_treeView_FuncCode.Nodes[0];
                }
            }
            // Releases the password dialog after use.
            dlgpw.Dispose();
        }

        /// <summary>
        /// 行コメント表示用の設定をする
        /// </summary>
        private bool GetCommentDialog(bool new_flg, bool flg_Close)
        {
            // rowIndex and colIndex are only read in the new-request branch.
            int rowIndex = 0;
            int colIndex = 0;
            // Column 2 is the name column; a new request only opens the info dialog from there.
            const int col_name = 2;

            //データ欄選択?
            if (new_flg)
            {
                // A new request needs a current cell; without one it returns false.
                if (!ExistCell()) { return false; }
                rowIndex = LET_dataGridView.CurrentCell.RowIndex;
                colIndex = LET_dataGridView.CurrentCell.ColumnIndex;
            }

            //強制閉じか?
            if (flg_Close)
            {
                // Closing takes priority over everything else and always reports success.
                VGX_Dialog.Dialog_PrmInfo.Instance.Close();
                return true;
            }

            // 新規情報要求
            if (new_flg)
            {
                // A null Owner is taken to mean the shared dialog is not open, so a second request
                // does not reopen it.
                if (colIndex == col_name && VGX_Dialog.Dialog_PrmInfo.Instance.Owner == null)
                {
                    // Owning it by the parent form keeps it above that form.
                    VGX_Dialog.Dialog_PrmInfo.Instance.Owner = this.ParentForm;
                    VGX_Dialog.Dialog_PrmInfo.Instance.StartPosition = FormStartPosition.CenterParent;
                    // Fills the dialog from the current row before it is shown.
                    PrmInfo_UpDate(rowIndex);
                    VGX_Dialog.Dialog_PrmInfo.Instance.Show();
                    // Updates the parent's related control after the dialog opens.
                    ParentControlCheckedChange();
                }
            }
            // 情報更新
            else
            {
                // When the dialog already has an owner, this branch does nothing and returns true.
                if (VGX_Dialog.Dialog_PrmInfo.Instance.Owner == null)
                {
                    // Without a current cell, the user is warned and false is returned.
                    if (ExistCell())
                    {
                        VGX_Dialog.Dialog_PrmInfo.Instance.Owner = this.ParentForm;
                        VGX_Dialog.Dialog_PrmInfo.Instance.StartPosition = FormStartPosition.CenterParent;
                        // Loads the info for the current row, then shows the dialog.
                        PrmInfo_UpDate(LET_dataGridView.CurrentCell.RowIndex);
                        VGX_Dialog.Dialog_PrmInfo.Instance.Show();
                        ParentControlCheckedChange();
                    }
                    else
                    {
                        // Warns that no function code is selected.
                        Common.dispWarning(Resources.WarnMsg_NoTargetFuncCode);
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion // 機密解除フォーム表示

        /// <summary>
        ///  DataGridViewのヘッダーを中央揃えにする
        /// </summary>
        private void LET_Init_DataGridView_Header()
        {
            //Row Header Cellをセンタリングする
            LET_dataGridView.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;      // Number
            // Centres every header. One column index comes from the COMBO_CHECK_SIZE constant
            // instead of a literal.
            LET_dataGridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;      // code;
            LET_dataGridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;      // name;
            LET_dataGridView.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;      // Setting;
            LET_dataGridView.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;      // Inverter;
            LET_dataGridView.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;      // Factor;
            LET_dataGridView.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;      // Change;
            LET_dataGridView.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;      // Min;
            LET_dataGridView.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;      // Max;
            LET_dataGridView.Columns[9].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;      // Unit;
            LET_dataGridView.Columns[10].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;     // Default;
            LET_dataGridView.Columns[11].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;     // Function;
            LET_dataGridView.Columns[12].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;     // Unique;
            LET_dataGridView.Columns[13].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;     // Property;
            LET_dataGridView.Columns[14].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;     // Security;
            LET_dataGridView.Columns[COMBO_CHECK_SIZE].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;    // Displayed;
            LET_dataGridView.Columns[16].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;     // Username;
            LET_dataGridView.Columns[17].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;     // Comment;
        }
        #region TreeView

        /// <summary>
        /// 機密解除の一時パスワード解除する
        /// </summary>
        public void FuncSafeUnlock()
        {
            // Records whether the unlock dialog succeeded, separately from the state field. The
            // state field may be reset below.
            bool flgUnlock = false;

            // The unlock dialog is given the collection so it can check against it.
            VGX_Dialog.Dialog_FuncSafeUnlock dlgFSUnlock = new VGX_Dialog.Dialog_FuncSafeUnlock(funcCodeCollection);
            if (dlgFSUnlock.ShowDialog() == DialogResult.OK)
            {
                // OK puts the form into the function-safe unlocked state.
                this.stateSecretFuncSafe = SECRET_FUNCSAFE_STATE.FUNCSAFE;
                flgUnlock = true;
            }
            // If the user asked to change the password, the change dialog is shown and the state
            // is set back to NO. flgUnlock keeps its value, so a successful unlock still updates
            // SF00 and rebuilds the tree.
            if (dlgFSUnlock.GetChangeFlg())
            {
                VGX_Dialog.Dialog_FuncSafeChangePass dlgFSChange = new VGX_Dialog.Dialog_FuncSafeChangePass(funcCodeCollection);
                dlgFSChange.ShowDialog();
                this.stateSecretFuncSafe = SECRET_FUNCSAFE_STATE.NO;
            }

            if (flgUnlock)
            {
                // Linear search for the code "SF00"; only the first match is updated.
                for (int cntAll = 0; cntAll < funcCodeCollection.getSizeAllFuncCode(); cntAll++)
                {
                    WrapFuncCode fc = funcCodeCollection.getFuncCode(cntAll);
                    if (fc.getCode() == "SF00")
                    {
                        // Sets SF00 to 1, passing nInitState as the second argument.
                        fc.setValue(1, this.nInitState);
                        break;
                    }
                }

                // Rebuilds the group and communication subtrees so they reflect the new state.
                LET_MakeTree_GroupNode();
                LET_MakeTree_CommNode();

                // Selects the root after the rebuild.
                LET_treeView_FuncCode.SelectedNode = LET_treeView_FuncCode.Nodes[0];
            }
        }

        /// <summary>ファンクションコード表示エリア(ツリー) RootNode</summary>
        private TreeNode RootNode
        {
            // Every fixed index in this file is relative to this node: child 0 is the group node,
            // child 4 the user node and child 5 the communication node.
            get { return LET_treeView_FuncCode.Nodes[0]; }
        }

        #region LET_TreeView
        /// <summary>
        /// LET_TreeView初期化
        /// </summary>
        private void Init_LET_TreeView()
        {
            // Node names are set before the handlers are attached, since the handlers switch on
            // those names.
            SetTreeNodeNames();
            // Label edits are validated and stored by the AfterLabelEdit handler.
            LET_treeView_FuncCode.AfterLabelEdit += new NodeLabelEditEventHandler(LET_treeView_FuncCode_AfterLabelEdit);
            LET_treeView_FuncCode.NodeMouseClick += new TreeNodeMouseClickEventHandler(LET_treeView_FuncCode_NodeMouseClick);
            LET_treeView_FuncCode.KeyDown += new KeyEventHandler(LET_treeView_FuncCode_KeyDown);
        }

        /// <summary>
        /// F2が押されたときにユーザ定義の選択時であれば、リネームを行う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void LET_treeView_FuncCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Only F2 starts a rename.
            if (e.KeyCode != Keys.F2) { return; }
            if (LET_treeView_FuncCode.SelectedNode == null) { return; }
            // Only the five user nodes can be renamed; the parent UserNode and all other nodes
            // cannot.
            if (isUserDefinedNode(LET_treeView_FuncCode.SelectedNode.Name))
            {
                // LabelEdit is turned on before BeginEdit, which needs label editing enabled on
                // the tree.
                LET_treeView_FuncCode.LabelEdit = true;
                LET_treeView_FuncCode.SelectedNode.BeginEdit();
            }
        }

        private void Init_LET_TreeView_UserNode()
        {
            // The stored names are one comma-joined string, which is why commas are rejected in
            // AfterLabelEdit.
            string[] userName = funcCodeCollection.getUserDefineNames().Split(',');
            // Applied only when there are exactly five names; any other count leaves the default
            // texts in place.
            if (userName.Length == 5)
            {
                for (int cnt = 0; cnt < userName.Length; cnt++)
                {
                    // Sets each child of the user node (root child 4) in order.
                    RootNode.Nodes[4].Nodes[cnt].Text = userName[cnt];
                    // Context-menu items 2 to 6 mirror the five user names and are the source that
                    // Set_UserDefineName saves from.
                    LET_DataGridView_MenuStrip.Items[cnt + 2].Text = userName[cnt];
                }
            }
        }


        /// <summary>
        /// ユーザ定義テキスト編集後処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LET_treeView_FuncCode_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Reads the first character of the node name; only names starting with 'U' are treated
            // as user nodes below.
            char uCode = e.Node.Name.ToString()[0];
            //ユーザ名が空だったら、リネーム失敗
            if (e.Label == null || e.Label == "")
            {
                //編集をキャンセル
                e.CancelEdit = true;
                // A null Label means the edit was cancelled or left unchanged. Null and empty are
                // both rejected without a warning.
                return;
            }
            //カンマが含まれていたら、リネーム失敗
            if (e.Label.Contains(","))
            {
                // Commas would corrupt the comma-joined storage, so they are rejected with a
                // warning.
                Common.dispWarning(Resources.WarnMsg_UserName);
                e.CancelEdit = true;
                return;
            }
            //ユーザ名に無効文字が含まれていたら、リネーム失敗
            if (!Common.IsAllowMultiByteText(e.Label))
            {
                // Rejected when Common.IsAllowMultiByteText reports characters it does not allow.
                Common.dispWarning(Resources.WarnMsg_EncodingMiss);
                e.CancelEdit = true;
                return;
            }

            // Non-user nodes reach the else branch and are cancelled.
            if (uCode == 'U')
            {
                //リネーム処理
                switch (e.Node.Name)
                {
                    case "UserNode":
                        // The parent UserNode also starts with 'U', but it cannot be renamed.
                        e.CancelEdit = true;
                        break;
                    case "User1":
                        // Each user node maps to its menu item: User1 to item 2, up to User5 to
                        // item 6.
                        LET_DataGridView_MenuStrip.Items[2].Text = e.Label;
                        break;
                    case "User2":
                        LET_DataGridView_MenuStrip.Items[3].Text = e.Label;
                        break;
                    case "User3":
                        LET_DataGridView_MenuStrip.Items[4].Text = e.Label;
                        break;
                    case "User4":
                        LET_DataGridView_MenuStrip.Items[5].Text = e.Label;
                        break;
                    case "User5":
                        LET_DataGridView_MenuStrip.Items[6].Text = e.Label;
                        break;
                    // Any other name starting with 'U' is cancelled and nothing is saved.
                    default:
                        //編集をキャンセル
                        e.CancelEdit = true;
                        return;
                }
                // Runs only after the menu item has been updated, since it saves from the menu
                // texts.
                Set_UserDefineName();
            }
            else
            {
                //バーチャルパネルはユーザ定義ではない
                e.CancelEdit = true;
                // The edit is cancelled.
                return;
            }
        }

        private void Set_UserDefineName()
        {
            // Joins menu items 2 to 6 with commas, in the order that Init_LET_TreeView_UserNode
            // splits them back.
            funcCodeCollection.setUserDefineNames(
                  this.LET_DataGridView_MenuStrip.Items[2].Text
                + "," + this.LET_DataGridView_MenuStrip.Items[3].Text
                + "," + this.LET_DataGridView_MenuStrip.Items[4].Text
                + "," + this.LET_DataGridView_MenuStrip.Items[5].Text
                + "," + this.LET_DataGridView_MenuStrip.Items[6].Text
            );
        }

        /// <summary>
        /// Shows column 5 only for error nodes, then refreshes the grid with a wait cursor.
        /// </summary>
        private void LET_treeView_AfterSelect(Object sender, TreeViewEventArgs e)
        {
            // エラーログ表示時はTripFactor表示
            if (isErrorNode(LET_treeView_FuncCode.SelectedNode.Name))
            {
                // Column 5 is the factor column, shown only while an error node is selected.
                LET_dataGridView.Columns[5].Visible = true;
            }
            else
            {
                LET_dataGridView.Columns[5].Visible = false;
            }

            // The wait cursor covers the possibly slow grid refresh.
            Cursor.Current = Cursors.WaitCursor;
            treeView_Upload();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// ツリー要素更新
        /// </summary>
        public void treeView_Upload()
        {
            //現在したのセルの状態を記録しておく
            if (LET_dataGridView.CurrentCell != null)
            {
                // Remembers the current cell so it can be selected again after filtering, if it is
                // still visible.
                this.latestSelectedCell = LET_dataGridView.CurrentCell;
            }
            else
            {
                this.latestSelectedCell = null;
            }

            // Drawing is suspended on both controls while rows are hidden and shown, and resumed
            // at the end.
            API.SuspendUpdate(LET_treeView_FuncCode);
            API.SuspendUpdate(LET_dataGridView);

            // Reset to -1 so that any path not setting it falls through to 0 below.
            this.codeNum = -1;    // 選択したコード行

            TreeNode node = LET_treeView_FuncCode.SelectedNode;
            if (node == null)
            {
                // With no selected node, no filter runs.
                return;
            }

            // Comparison columns are turned off by default; FilterComparison turns them back on
            // when a comparison is shown.
            LET_DataGridView_CompChangeColumns(false);

            int nodeLevel = node.Level;

            switch (nodeLevel)
            {
                //Allを選択したときの処理
                case 0:
                    // Level 0 is the root, which shows all codes.
                    this.codeNum = FilterAllList();
                    break;

                //各種項目が選択されてときの処理
                case 1:
                    // Level 1 nodes are the categories, each dispatched to its own filter by name.
                    string nodeName1 = node.Name;
                    switch (nodeName1)
                    {
                        case "GroupNode":
                            this.codeNum = FilterGroupList();
                            break;
                        case "ShipmentNode":
                            this.codeNum = FilterChangeValue();
                            break;
                        case "EditNode":
                            this.codeNum = FilterEditValue();
                            break;
                        case "InvErrNode":
                            this.codeNum = FilterInvErrValue();
                            break;
                        case "UserNode":
                            this.codeNum = FilterUserDefinition();
                            break;
                        case "CommunicationNode":
                            codeNum = FilterCommunicationList();
                            break;
                        case "ComparisonNode":
                            this.codeNum = FilterComparison();
                            break;
                        case "RetrievalNode":
                            this.codeNum = FilterRetrieval();
                            break;
                    }
                    break;
                //ファンクションコードが選択されてときの処理
                case 2:
                    // Strips "Code" from the node name to get the initial. For example, "XCode"
                    // becomes "X", the initial that LET_AddSecretNode used for that node.
                    string selectedCode = node.Name.Replace("Code", "");
                    switch (node.Parent.Name)
                    {
                        case "GroupNode":
                            // These two filters do not hide rows themselves, so rows are hidden
                            // here first.
                            FilterAllInvisible();
                            this.codeNum = FilterFunctionGroupCode(selectedCode);
                            break;
                        case "CommunicationNode":
                            FilterAllInvisible();
                            this.codeNum = FilterFunctionCommCode(selectedCode);
                            break;
                        case "UserNode":
                            // User nodes map to single bits: User1 is 1, User2 is 2, User3 is 4,
                            // User4 is 8 and User5 is 16.
                            switch (node.Name)
                            {
                                case "User1":
                                    this.codeNum = FilterUserDefinitionNo(1);
                                    break;
                                case "User2":
                                    this.codeNum = FilterUserDefinitionNo(2);
                                    break;
                                case "User3":
                                    this.codeNum = FilterUserDefinitionNo(4);
                                    break;
                                case "User4":
                                    this.codeNum = FilterUserDefinitionNo(8);
                                    break;
                                case "User5":
                                    this.codeNum = FilterUserDefinitionNo(16);
                                    break;
                            }
                            break;
                    }
                    break;
                // Deeper levels show all codes.
                default:
                    LET_DataGridView_CompChangeColumns(false);
                    this.codeNum = FilterAllList();
                    break;
            }

            if (latestSelectedCell != null)
            {
                // The previous cell is restored only if its row is still visible after filtering.
                if (latestSelectedCell.Visible)
                {
                    //前回のセルが表示されてるときはそのセルを選択する
                    LET_dataGridView.CurrentCell = latestSelectedCell;
                }
            }

            // Scrolls the chosen row to the top only if it is visible; setting the first displayed
            // row to a hidden row is not attempted.
            if (this.codeNum != -1)
            {
                if (LET_dataGridView.Rows[this.codeNum].Visible == true)
                {
                    LET_dataGridView.FirstDisplayedScrollingRowIndex = this.codeNum; //該当項目の位置へ移動
                }
            }
            else
            {
                // No match: codeNum becomes 0 and no scrolling is done.
                this.codeNum = 0;
            }

            // Highlights the selected node after filtering.
            repaintTreeNodeColor(LET_treeView_FuncCode.Nodes);

            // Clears the code label and the value box.
            SelectPrm_SetValue("", "");
            // Resumes drawing of both controls.
            API.ResumeUpdate(LET_treeView_FuncCode);
            API.ResumeUpdate(LET_dataGridView);
        }

        /// <summary>
        /// ツリーのグループノード
        /// </summary>
        private void LET_MakeTree_GroupNode()
        {
            // Clears the group subtree (root child 0) before rebuilding it from the codes.
            RootNode.Nodes[0].Nodes.Clear();
            // Group nodes are built from codes whose communication flag is 0 or 3.
            LET_AddSecretNode(0, 0, 3);     // この二つの数字は通信ファンクションコードかどうかを表す
        }
        /// <summary>
        /// ツリーの通信コードノードの作成
        /// </summary>
        private void LET_MakeTree_CommNode()
        {
            // Clears the communication subtree (root child 5) before rebuilding it.
            RootNode.Nodes[5].Nodes.Clear();
            // Communication nodes are built from codes whose communication flag is 1 or 8.
            LET_AddSecretNode(5, 1, 8);     // この二つの数字は通信ファンクションコードかどうかを表す
        }

        private void LET_AddSecretNode(int nodeNo, byte communicationCodeflg1, byte communicationCodeflg2)
        {
            // Tracks the initials already added, so each initial gets one node, in order of first
            // appearance.
            ArrayList groupList = new ArrayList();

            string intial = "";

            // Refreshes model information before the codes are walked.
            funcCodeCollection.getVGModel(CODE_VG_MODE);

            foreach (WrapFuncCode fc in funcCodeCollection.getFuncCodes())
            {
                intial = fc.getInitial();
                
                // 機密事項表示可能の場合
                if (IsDispSecret(fc))
                {
                    // Codes passing IsDispSecret also need secret 1 or 2, or a PW attribute of 0.
                    if (fc.getSecret() == 1 || fc.getSecret() == 2 || fc.getPWZokuseiFlg() == 0)
                    {
                        // The duplicate check comes before the flag check. An initial is only
                        // recorded when a matching code is found, so a later code with the same
                        // initial can still add the node.
                        if (!groupList.Contains(intial))
                        {
                            // Accepts either of the two flag values passed in.
                            if (fc.getCommunicationFlg() == communicationCodeflg1 || fc.getCommunicationFlg() == communicationCodeflg2)
                            {
                                groupList.Add(intial);

                                TreeNode groupNode = new TreeNode();
                                groupNode.Text = intial + Resources.Str_Code;
                                // The name "<initial>Code" is what treeView_Upload strips back to
                                // the initial.
                                groupNode.Name = intial + "Code";
                                RootNode.Nodes[nodeNo].Nodes.Add(groupNode);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ファンクションコード内容をツリーから切り替える
        /// </summary>
        /// <param name="tmpStr"></param>
        private void LET_ChangeSelectTree(string tmpStr)
        {
            // Selects the root child whose name matches; if more than one matches, the last one
            // wins.
            for (int cnt = 0; cnt < RootNode.Nodes.Count; cnt++)
            {
                if (RootNode.Nodes[cnt].Name == tmpStr)
                {
                    LET_treeView_FuncCode.SelectedNode = RootNode.Nodes[cnt];
                }
            }
            // Refreshes explicitly, instead of relying on the selection change to trigger a
            // refresh.
            LET_treeView_FuncCode.Focus();
            treeView_Upload();
        }


        /// <summary>
        /// ツリーのマウスクリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LET_treeView_FuncCode_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            //左クリックの判定
            if (e.Button == MouseButtons.Left)
            {
                //ユーザ定義の判定
                if (isUserDefinedNode(e.Node.Name))
                {
                    //ユーザ定義を編集可にする
                    LET_treeView_FuncCode.LabelEdit = true;
                }
                else
                {
                    //ユーザ定義を編集不可にする
                    LET_treeView_FuncCode.LabelEdit = false;
                }
                // エラーログ表示時はTripFactor表示
                if (isErrorNode(e.Node.Name))
                {
                    // Column 5 visibility follows the clicked node, as in AfterSelect.
                    LET_dataGridView.Columns[5].Visible = true;
                }
                else
                {
                    LET_dataGridView.Columns[5].Visible = false;
                }
            }
            //右クリックの判定
            if (e.Button == MouseButtons.Right)
            {
                //現在選択中のノードを右クリックしたノードに再定義
                LET_treeView_FuncCode.SelectedNode = e.Node;
                //ユーザ定義の判定
                if (isUserDefinedNode(e.Node.Name))
                {
                    //ユーザ定義を編集可にする
                    LET_treeView_FuncCode.LabelEdit = true;
                    // Opens the rename/send menu at the mouse position.
                    LET_TreeView_MenuStrip.Show(Control.MousePosition);
                }
                else if (isErrorNode(e.Node.Name))
                {
                    // Error nodes get the error menu; LabelEdit is left as it was.
                    LET_TreeView_MenuStrip_Err.Show(Control.MousePosition);
                }
                else
                {
                    //ユーザ定義を編集不可にする
                    LET_treeView_FuncCode.LabelEdit = false;
                }
            }
        }

        /// <summary>
        /// ノードの名前変更メニュークリック時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NameChange_MToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (LET_treeView_FuncCode.SelectedNode != null)
            {
                // Starts editing the selected node; the right-click handler enabled LabelEdit for
                // user nodes. The new label is checked in AfterLabelEdit.
                LET_treeView_FuncCode.SelectedNode.BeginEdit();
            }
        }

        /// <summary>
        /// ユーザ定義コード送信メニュークリック時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendUserDef_MToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = LET_treeView_FuncCode.SelectedNode;
            if (node == null)
            {
                return;
            }

            // Stays 0 unless the selected node is a user node under UserNode, in which case
            // nothing is sent otherwise.
            int userNo = 0;
            int nodeLevel = node.Level;

            if (nodeLevel == 2)
            {
                // Only level-2 children of UserNode qualify.
                switch (node.Parent.Name)
                {
                    case "UserNode":
                        switch (node.Name)
                        {
                            case "User1":
                                userNo = 1;
                                break;
                            case "User2":
                                userNo = 2;
                                break;
                            case "User3":
                                userNo = 4;
                                break;
                            case "User4":
                                userNo = 8;
                                break;
                            case "User5":
                                userNo = 16;
                                break;
                        }
                        break;
                }
            }

            if (userNo != 0)
            {
                // Sends the group's bit together with its displayed name.
                WriteUserDefToInverter(userNo, node.Text);
            }
        }

        /// <summary>
        /// エラー履歴クリアメニュークリック時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ErrClear_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears error data, then repaints rows so their colours match the cleared state.
            funcCodeCollection.clearError();
            int lastNum = funcCodeCollection.getSizeAllFuncCode();
            foreach (DataGridViewRow lg_row in LET_dataGridView.Rows)
            {
                // Stops at the first appended comparison row, since those rows have no entry in
                // the collection.
                if (lastNum <= lg_row.Index)
                {
                    break;
                }

                DataGridView_FontColorChange(lg_row.Index);
            }
        }
        #endregion

        /// <summary>
        /// ツリーの表示色を再設定
        /// </summary>
        /// <param name="nodes"></param>
        private void repaintTreeNodeColor(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                // Highlights only the selected node, in silver; every other node is set to white.
                n.BackColor = (n == LET_treeView_FuncCode.SelectedNode) ? Color.Silver : Color.White;
                // Recurses into child nodes, so the whole tree is repainted from the nodes passed
                // in.
                repaintTreeNodeColor(n.Nodes);
            }
        }

        /// <summary>
        /// ユーザ定義ノードか
        /// </summary>
        /// <param name="nodeName">ノード名</param>
        /// <returns></returns>
        private bool isUserDefinedNode(string nodeName)
        {
            // Exactly these five names count as user nodes; the parent "UserNode" does not.
            if (nodeName == "User1" || nodeName == "User2" || nodeName == "User3" || nodeName == "User4" || nodeName == "User5")
            {
                return true;
            }
            return false;
        }
        #endregion
        #endregion
    }
}

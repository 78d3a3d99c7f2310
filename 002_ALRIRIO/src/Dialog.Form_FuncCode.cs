/*
 * Runs the function-code grid of FuncCodeForm: it wires the DataGridView events, saves each cell's
 * value before an edit for undo, turns special display words into stored numbers, and writes each
 * validated value back into funcCodeCollection. Control moves from CellEnter or CellClick, which
 * start editing, to CellBeginEdit, which saves the old value in stUndo. CellValidated then reads
 * the new text from setValue, records an undo entry through LET_dataGridView_CellEndEdit, and
 * stores the value through the hex path or setCancelNum. After that it reloads the definition file
 * for M23/M24 and refreshes dependent rows. The handlers share stUndo.CurrentUndo, setValue,
 * IsSaveFile, m_bCellUpdating and codeNum, and setValue must be filled before CellValidated runs,
 * since it is cleared to null at the end.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ALRIRIO.Class;
using System.Drawing.Drawing2D;
using VGX_Dialog;
using Microsoft.VisualBasic;
using ALRIRIO;

namespace ALRIRIO
{
    /// <summary>
    /// 静止時機能コードを表示・修正するダイアログ
    /// </summary>
	public partial class FuncCodeForm : Form
	{
		/// <summary>
		/// Puts the user-defined names into the context menu, starting at item index 2. For
		/// example, "A,B" sets the text of items 2 and 3. The menu needs at least names+2 items, or
		/// the indexer throws.
		/// </summary>
		private void Init_DataGridView_MenuStrip()
        {
			string[] UserDefines = funcCodeCollection.getUserDefineNames().Split(',');
		    for(int i = 0; i < UserDefines.Length; ++i)
            {
                LET_DataGridView_MenuStrip.Items[i + 2].Text = UserDefines[i];
            }
        }

        /// <summary>
        /// Each handler attached here is detached one-for-one by RemoveDataGridViewEvent, so the
        /// two must be kept in step when a handler is added.
        /// </summary>
        private void SetDataGridViewEvent()
        {
            LET_dataGridView.CellPainting += LET_dataGridView_CellPainting;
            LET_dataGridView.CellDoubleClick += LET_dataGridView_CellDoubleClick;
            LET_dataGridView.CellClick += dataGridView_CellClick;
            LET_dataGridView.CellMouseClick += LET_dataGridView_CellMouseClick;
            LET_dataGridView.CellEnter += LET_dataGridView_CellEnter;
            LET_dataGridView.CellValidating += LET_dataGridView_CellValidating;
            LET_dataGridView.KeyDown += LET_dataGridView_KeyDown;
            LET_dataGridView.CellValidated += LET_dataGridView_CellValidated;
            SetValidatedCellEvent();
            LET_dataGridView.CellMouseDown += LET_dataGridView_CellMouseDown;
            // Removing with a new delegate instance works because delegates compare equal when
            // they have the same target and method.
            LET_dataGridView.CellBeginEdit += new DataGridViewCellCancelEventHandler(LET_dataGridView_CellBeginEdit);
            LET_dataGridView.DataError += new DataGridViewDataErrorEventHandler(LET_dataGridView_CellError);            
        }

        private void RemoveDataGridViewEvent()
        {
            LET_dataGridView.CellPainting -= LET_dataGridView_CellPainting;
            LET_dataGridView.CellDoubleClick -= LET_dataGridView_CellDoubleClick;
            LET_dataGridView.CellClick -= dataGridView_CellClick;
            LET_dataGridView.CellMouseClick -= LET_dataGridView_CellMouseClick;
            LET_dataGridView.CellEnter -= LET_dataGridView_CellEnter;
            LET_dataGridView.CellValidating -= LET_dataGridView_CellValidating;
            LET_dataGridView.KeyDown -= LET_dataGridView_KeyDown;
            LET_dataGridView.CellValidated -= LET_dataGridView_CellValidated;
            LET_dataGridView.CellMouseDown -= LET_dataGridView_CellMouseDown;
            LET_dataGridView.CellBeginEdit -= new DataGridViewCellCancelEventHandler(LET_dataGridView_CellBeginEdit);
            LET_dataGridView.DataError -= new DataGridViewDataErrorEventHandler(LET_dataGridView_CellError);
        }

        private void LET_dataGridView_CellError(object sender, EventArgs e)
        {

        }

        /// <summary>
		/// 機能コードのUNDO可能メンバにデータ保存
		/// </summary>
		private void LET_dataGridView_CellEndEdit()
		{
			// undoFlgTmp is set by CellValidated only when the text really changed, so an
			// unchanged edit adds no undo entry. Clearing it afterwards stops the same snapshot
			// from being saved twice.
			if(stUndo.CurrentUndo.undoFlgTmp)
			{
				LET_DataGridView_UndoSave(stUndo.CurrentUndo.oldRowNoTmp,
										  stUndo.CurrentUndo.stroldCodeValTmp,
										  stUndo.CurrentUndo.droldCodeValTmp,
										  stUndo.CurrentUndo.noldChg_Flg,
										  stUndo.CurrentUndo.byoldInvWriteflg);
				stUndo.CurrentUndo.undoFlgTmp = false;
			}
		}


		/// <summary>
		/// 編集開始前の値をアンドゥ用に保存する
		/// </summary>
		private void LET_dataGridView_CellBeginEdit(object sender, EventArgs e)
		{
			// A null or empty cell has nothing to restore, so no snapshot is taken and the earlier
			// undo values stay as they were.
			if (LET_dataGridView.CurrentCell.Value == null)
			{
				return;
			}

			if (LET_dataGridView.CurrentCell.Value.ToString() == "")
			{
				return;
			}

			WrapFuncCode st = funcCodeCollection.getFuncCode(LET_dataGridView.CurrentCell.RowIndex);

			stUndo.undoMember[0].stroldCodeValTmp = LET_dataGridView.CurrentCell.Value.ToString();
			stUndo.undoMember[0].droldCodeValTmp = st.getValue();
			stUndo.undoMember[0].noldChg_Flg = st.getChangeFlg();
			stUndo.undoMember[0].byoldInvWriteflg = st.getErrorFlg();

			string strValue = "";
			// A combo cell shows text such as "12 ABC : text". Splitting on ':', trimming, then
			// splitting on ' ' leaves the leading token "12" as the value.
			if (LET_dataGridView.CurrentCell.GetType() == typeof(ALRIRIO.Class.DataGridViewCustomComboBoxCell))
			{
				/* ドロップダウンメニューを押してデータを選択している場合の処理 */
				string[] strDispData = LET_dataGridView.CurrentCell.Value.ToString().Split(':');
				strDispData[0] = strDispData[0].Trim();
				strDispData = strDispData[0].Split(' ');
				strValue = strDispData[0];
			}
			else
			{
				/* 16進粋入力時は10進に変換後、格納する。 */
				strValue = LET_dataGridView.CurrentCell.Value.ToString();
			}

			// A non-empty column 17 marks the row as hex. The value is read in base 16 and kept as
			// decimal text, so "1F" becomes "31".
			if (LET_dataGridView.Rows[LET_dataGridView.CurrentCell.RowIndex].Cells[17].Value.ToString() != "")
			{
				strValue = Double.Parse(Convert.ToInt32(strValue, 16).ToString()).ToString();
			}

			/* 0を表す特殊表示を数値に置き換える */
			if (((st.getCancelBitArray() == 6 || st.getCancelBitArray() == 7 || st.getCancelBitArray() == 8) && strValue == "OFF")
				|| ((st.getCancelBitArray() == 9 || st.getCancelBitArray() == 10 || st.getCancelBitArray() == 11) && strValue == "Inherit")
				|| (st.getCancelBitArray() == 12 && strValue == "IntDBR")
				|| (st.getCancelBitArray() == 13 && strValue == "Decel")
				|| (st.getCancelBitArray() == 14 && strValue == "Meas"))
			{
				// For these cancel types the words name the value 0, so they are turned into "0"
				// before any Double.Parse below.
				strValue = "0";
			}

			/* 特殊表示を数値に置き換えて変更前の値を保存する */
			if (st.getCancelBitArray() == 1 || st.getCancelBitArray() == 2 || st.getCancelBitArray() == 3)
			{
				/* 機能解除小数以上（数値＋特殊記号の場合） */
				if (st.getCancelBitArray() == 1 || st.getCancelBitArray() == 3)
				{
					// For cancel types 1 and 3, the number 999 is the "cancelled" display and is
					// stored as 32767; any other number is stored as it is.
					if (Double.Parse(strValue) == 999)
					{
						stUndo.CurrentUndo.droldCodeValTmp = 32767;
					}
					else
					{
						stUndo.CurrentUndo.droldCodeValTmp = Double.Parse(strValue);
					}
				}
					/* 機能解除等の値が直接入る場合（99などで足切り判定を行っていない） */
				else if (st.getCancelBitArray() == 2)
				{
					stUndo.CurrentUndo.droldCodeValTmp = Double.Parse(strValue);
				}
			}
			else
			{
				/*-- 機能解除小数以上（数値＋特殊記号の場合） 補間制御１ パラメータ２更新 補間制御２ パラメータ２更新--*/
				if (st.getCancelBitArray() == 4 || st.getCancelBitArray() == 5 || st.getCancelBitArray() == 11 || st.getCancelBitArray() == 12 || st.getCancelBitArray() == 13)
				{
					// In each branch below, one word for the cancel type stands for 32767 and any
					// other text must parse as a number, or Double.Parse throws.
					if (strValue == "OFF")
					{
						stUndo.CurrentUndo.droldCodeValTmp = 32767;
					}
					else
					{
						stUndo.CurrentUndo.droldCodeValTmp = Double.Parse(strValue);
					}
				}
					/* 機能解除小数以上（数値＋特殊記号の場合）引込線・切冷却パルス、補間制御１ パラメータ３更新、補間制御２ パラメータ３更新*/
				else if (st.getCancelBitArray() == 7)
				{
					if (strValue == "Infinit")
					{
						stUndo.CurrentUndo.droldCodeValTmp = 32767;
					}
					else
					{
						stUndo.CurrentUndo.droldCodeValTmp = Double.Parse(strValue);
					}
				}
					/* ワンポイント溶接回数 */
				else if (st.getCancelBitArray() == 8)
				{
					if (strValue == "Test")
					{
						stUndo.CurrentUndo.droldCodeValTmp = 32767;
					}
					else
					{
						stUndo.CurrentUndo.droldCodeValTmp = Double.Parse(strValue);
					}
				}
					/* JOB-NO.の0xFFF対応 0xFFF変化しか行わないためTrue/Falseで判定できる */
				else if (st.getCancelBitArray() == 10 || st.getCancelBitArray() == 16)
				{
					if (strValue == "Auto")
					{
						stUndo.CurrentUndo.droldCodeValTmp = 32767;
					}
					else
					{
						stUndo.CurrentUndo.droldCodeValTmp = Double.Parse(strValue);
					}
				}
					/* AFQR-INH入力設定 */
				else if (st.getCancelBitArray() == 15)
				{
					if (strValue == "Inherit")
					{
						stUndo.CurrentUndo.droldCodeValTmp = 32767;
					}
					else
					{
						stUndo.CurrentUndo.droldCodeValTmp = Double.Parse(strValue);
					}
				}
					/* 溶接長変化時間 */
				else if (st.getCancelBitArray() == 17)
				{
					if (strValue == "Cont.")
					{
						stUndo.CurrentUndo.droldCodeValTmp = 32767;
					}
					else
					{
						stUndo.CurrentUndo.droldCodeValTmp = Double.Parse(strValue);
					}
				}
					/* 等間隔溶接有効フラグ*/
				else if (st.getCancelBitArray() == 18)
				{
					if (strValue == "On/Off")
					{
						stUndo.CurrentUndo.droldCodeValTmp = 32767;
					}
					else
					{
						stUndo.CurrentUndo.droldCodeValTmp = Double.Parse(strValue);
					}
				}
				else
				{
					stUndo.CurrentUndo.droldCodeValTmp = Double.Parse(strValue);
				}
			}

			/*-- 変更前の値を保存--*/
			stUndo.CurrentUndo.oldRowNoTmp = LET_dataGridView.CurrentCell.RowIndex;
			// Column 3 text, not the edited cell's text, is saved as the old display string, and
			// CellValidated compares the new value against it.
			stUndo.CurrentUndo.stroldCodeValTmp = LET_dataGridView.Rows[LET_dataGridView.CurrentCell.RowIndex].Cells[3].Value.ToString();

			//ファイルに変更が入ったので、保存されていない状態になった
			IsSaveFile = true;
		}
		/// <summary>
        /// クリック位置に応じて選択モードを切り替える
        /// </summary>
        private void LET_dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
	    {
		    // A row index of -1 is the column header. Clicking it switches to column selection,
		    // and when no valid current cell exists, the cell in row codeNum of that column is
		    // selected. Row 0 is skipped because of the codeNum != 0 test.
		    if (e.RowIndex == -1)
		    {
			    /* RowIndex = -1はColumnHeaderとみなす */
			    LET_dataGridView.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
			    if (!ExistCell())
			    {
				    if (codeNum != 0)
				    {
					    LET_dataGridView.CurrentCell = LET_dataGridView.Rows[codeNum].Cells[e.ColumnIndex];
					    LET_dataGridView.Rows[codeNum].Cells[e.ColumnIndex].Selected = true;
				    }
			    }
			    /* 背景色の描画処理 */
			    LET_dataGridView.Invalidate();
		    }
		    else
		    {
			    LET_dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		    }
	    }

		private void dataGridView_CellClick(object sender, EventArgs e)
        {
	        // Clicks on a row past the function-code count, or on a row whose column 3 is null,
	        // are ignored.
	        if (!ExistCell()
	            || LET_dataGridView.Rows[LET_dataGridView.CurrentCell.RowIndex].Cells[3].Value == null)
            {
                return;
            }

			int nowRowIndex = LET_dataGridView.CurrentCell.RowIndex;
            if (LET_dataGridView.CurrentCell.ColumnIndex == (int)Define.eSetValue)
            {
                if (!isSetValueChangable())
                    return;
            }

            // The drop-down opens only on a second click on the same combo cell. ClickRow and
            // ClickColumn hold the previous click and are updated just below. The cast assumes
            // BeginEdit has created a combo editing control.
            if (LET_dataGridView.CurrentCell.GetType() == typeof(DataGridViewCustomComboBoxCell) &&
                stUndo.CurrentUndo.ClickRow == LET_dataGridView.CurrentCell.RowIndex &&
                stUndo.CurrentUndo.ClickColumn == LET_dataGridView.CurrentCell.ColumnIndex)
            {

                /*-- 選択状態にする--*/
                LET_dataGridView.BeginEdit(false);
                ((DataGridViewComboBoxEditingControl)LET_dataGridView.EditingControl).DroppedDown = true;
            }

            stUndo.CurrentUndo.ClickRow = LET_dataGridView.CurrentCell.RowIndex;
            stUndo.CurrentUndo.ClickColumn = LET_dataGridView.CurrentCell.ColumnIndex;
			// Saving column 3 here lets the undo comparison in CellValidated work even when
			// CellBeginEdit returned early on an empty value.
			stUndo.CurrentUndo.stroldCodeValTmp = LET_dataGridView.Rows[LET_dataGridView.CurrentCell.RowIndex].Cells[3].Value.ToString();

			/*-- 機能コードが選択された状態を通知する --*/
			SelectPrm_SetValue(LET_dataGridView.Rows[nowRowIndex].Cells[1].Value.ToString(),
                                LET_dataGridView.Rows[nowRowIndex].Cells[7].Value.ToString());

			//情報ダイアログが表示されている場合、情報を更新する
			PrmInfo_UpDate(nowRowIndex);
		}

		private void PrmInfo_UpDate(int row)
        {
			// The information dialog is refreshed only while it has an Owner. The text is "code:
			// name", two line breaks, the range caption, and the code's range information.
			if (VGX_Dialog.Dialog_PrmInfo.Instance.Owner != null )
            {
				string str = "";

				string funcCode = LET_dataGridView.Rows[row].Cells[(int)Define.eCode].Value.ToString();
				string defineName = LET_dataGridView.Rows[row].Cells[(int)Define.eName].Value.ToString();
				str = funcCode + ":       " + defineName + System.Environment.NewLine + System.Environment.NewLine;
				str += ALRIRIO.Properties.Resources.Str_SettingRangeIs;
				str += funcCodeCollection.getFuncCode(row).getInfomation();
                VGX_Dialog.Dialog_PrmInfo.Instance.SetText = str;
            }
        }

		/// <summary>
		/// CurrentCellが定義されているかチェックする
		/// </summary>
		/// <returns></returns>
		private bool ExistCell()
		{
            // Returns false when there is no current cell, or when its row index is not below the
            // number of function codes. With 50 codes, row 50 counts as not existing.
            return !(LET_dataGridView.CurrentCell == null ||
				    funcCodeCollection.getSizeAllFuncCode() <= LET_dataGridView.CurrentCell.RowIndex);
		}

		private void LET_dataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
	        if (!ExistCell())
	        {
		        return;
	        }

			int nowRowIndex = LET_dataGridView.CurrentCell.RowIndex;
			if (LET_dataGridView.Rows[nowRowIndex].Cells[(int)Define.eSetValue].Value == null)
			{
				return;
			}

			/*-- パラメータが選択された事をパラメータサーチ画面に通知する --*/
			SelectPrm_SetValue(LET_dataGridView.Rows[nowRowIndex].Cells[(int)Define.eCode].Value.ToString(),
                                LET_dataGridView.Rows[nowRowIndex].Cells[(int)Define.eGroupName].Value.ToString());

			//情報ダイアログが表示されている場合、情報を更新する
			PrmInfo_UpDate(nowRowIndex);

            // Non-combo set-value cells go straight into edit mode with their text selected.
            // Clipboard copy is turned off here and turned back on in CellValidated.
            if (LET_dataGridView.CurrentCell.ColumnIndex == (int)Define.eSetValue &&
                LET_dataGridView.CurrentCell.GetType() != typeof(DataGridViewCustomComboBoxCell))
            {
                if (!isSetValueChangable())
                    return;

                /*-- セルをコピーできないようにする--*/
                LET_dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;

                /*-- 選択状態にする--*/
                LET_dataGridView.BeginEdit(true);
            }
		}

		private void LET_dataGridView_CellDoubleClick(object sender, EventArgs e)
         {
			if (!ExistCell())
			{
				return;
			}

			// Row 0 is left out of LET_DataGridView_ChangeSetValue. The comment dialog still opens
			// for every valid cell.
			if (LET_dataGridView.CurrentCell.RowIndex != 0)
			{
				LET_DataGridView_ChangeSetValue(true);
			}

			if (LET_dataGridView.CurrentCell.ColumnIndex == (int)Define.eSetValue)
			{
				IsSaveFile = true;
			}

			// コメントダイアログ表示
			GetCommentDialog(true, false);
		}

		private void LET_dataGridView_TraceBackMode_CellDoubleClick(object sender, EventArgs e)
        {
			if (LET_dataGridView.CurrentCell == null)
			{
				return;
			}

			// コメントダイアログ表示
			GetCommentDialog(true, false);
        }

		private void LET_dataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
			if (!ExistCell())
			{
				return;
			}

			// Does the same as a header click in CellMouseDown, but without the codeNum != 0
			// check.
			LET_dataGridView.CurrentCell = LET_dataGridView.Rows[codeNum].Cells[e.ColumnIndex];
			LET_dataGridView.Rows[codeNum].Cells[e.ColumnIndex].Selected = true;
			LET_dataGridView.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
        }

        /// <summary>
		/// DataGridViewのColumnHeader部分の描画を変更する
		/// </summary>
		private void LET_dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			//ColumnHeaderの分はe.RowIndexに-1が入って描画イベントが入る
			if (e.RowIndex == -1)
			{
				/* 選択されたセルは反転処理を行わない…背景色と文字列色の変更 */
				Color cColor1, cColor2;
				// Both branches pick the cell's BackColor for both gradient ends, so the header
				// fills with one flat color whether or not it is selected.
				if ((e.PaintParts & DataGridViewPaintParts.SelectionBackground) == DataGridViewPaintParts.SelectionBackground &&
					(e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
				{
					cColor1 = e.CellStyle.BackColor;
					cColor2 = e.CellStyle.BackColor;
				}
				else
				{
					cColor1 = e.CellStyle.BackColor;
					cColor2 = e.CellStyle.BackColor;
				}

				/* セルのBackColorで指定された色でFillRectangle */
				using (LinearGradientBrush b = new LinearGradientBrush(e.CellBounds, cColor1, cColor2, LinearGradientMode.Horizontal))
				{
					e.Graphics.FillRectangle(b, e.CellBounds);
				}

				/* 描画する */
				DataGridViewPaintParts paintParts = e.PaintParts;

				e.CellStyle.SelectionForeColor = Color.Black;
				e.Paint(e.ClipBounds, paintParts);

				// Handled stops the grid from painting the header again over the custom fill.
				e.Handled = true;
				return;
			}

			// Body cells are only adjusted while the grid has focus, so the current row is not
			// highlighted when focus is elsewhere.
			if (!LET_dataGridView.Focused)
			{
				return;
			}

			/* 選択セルはない場合に、背景・文字色を指定色にイベント発生行を指定して表示させる */
			if (!LET_dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected && ExistCell())
			{
				// When a cell in the current row is painted unselected, it is selected again
				// together with column 0. This keeps the current row highlighted.
				if (LET_dataGridView.CurrentCell.RowIndex == e.RowIndex)
				{
					LET_dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
					LET_dataGridView.Rows[e.RowIndex].Cells[0].Selected = true;
				}
			}
		}

		private void LET_dataGridView_KeyDown(object sender, KeyEventArgs e)
		{
			/*-- レコードが存在しない場合はClick操作無効--*/
			if (!ExistCell()) { return;}

			// Keys with modifiers and the arrow keys only move or extend the selection, so they
			// pass through with no editing side effects.
			if (e.Control || e.Shift || e.Alt
					|| e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Right || e.KeyCode == Keys.Left)
			{
				/*-- 矢印キーでセルが変更された場合--*/
				return;
			}

            if (LET_dataGridView.CurrentCell.ColumnIndex == (int)Define.eSetValue &&
                LET_dataGridView.CurrentCell.GetType() == typeof(DataGridViewCustomComboBoxCell))
			{
                if (!isSetValueChangable())
                    return;
				/* セルをコピーできないようにする */
				LET_dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
			}
		}

		private void LET_dataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
		{
			// Copy is turned back on first, so cells left through any return below still allow
			// copying.
			int rowIndex = LET_dataGridView.CurrentCell.RowIndex;
			LET_dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
			// A null setValue means no new text was captured, so nothing is written and no undo
			// entry is made.
			if (setValue == null)
			{
				return;
			}
			if (LET_dataGridView.Rows[rowIndex].Cells[(int)Define.eSetValue].Value == null)
			{
				LET_dataGridView.CurrentCell.Value = setValue;
				return;
			}
			// An undo entry is recorded only when the text really differs from the value saved
			// before the edit. The new text is setValue: Mono raises CellValidated before the
			// edited value reaches the cell.
			if (setValue != stUndo.CurrentUndo.stroldCodeValTmp)
			{
				stUndo.CurrentUndo.undoFlgTmp = true;
				LET_dataGridView_CellEndEdit();
			}

			// From here on setValue is the cell's value, and the hex path or setCancelNum stores
			// it in the function code.
			LET_dataGridView.CurrentCell.Value = setValue;

			if (LET_dataGridView.CurrentCell.Value.ToString() == "")
			{
				return;
			}

			WrapFuncCode st = funcCodeCollection.getFuncCode(rowIndex);

			if (IsHexDisp(st))
			{
				if (setValue.StartsWith("0x"))
				{
					LET_dataGridView.CurrentCell.Value = setValue;
				}
				else
				{
					// Decimal input is shown as hex, for example "26" becomes "0x1A", while
					// st.setValue still gets the original setValue text.
					LET_dataGridView.CurrentCell.Value = "0x" + Int32.Parse(setValue).ToString("X");
				}
				st.setValue(setValue, nInitState);
			}
			else
			{
				setCancelNum(rowIndex);
			}

			/*-- 変更済みフラグの立っている行をアスタリスクで表示--*/
			DataGridView_ChangeAsterisk(LET_dataGridView.CurrentCell.RowIndex, st.getValue(), st.getDefaltValue());

			// 電圧・容量コードが変更された場合、定義ファイルを切り替える
			if (e.ColumnIndex == (int)Define.eSetValue)
			{
				string sCode = LET_dataGridView.Rows[rowIndex].Cells[(int)Define.eCode].Value.ToString();
				if (sCode.Equals("M23"))
				{
					string strOldFile = funcCodeCollection.getOpenDspFile();
					ushort usCode = Convert.ToUInt16(st.getValue());
					// The voltage code is masked with COMBO_CHECK_SIZE before it is turned into a
					// voltage index.
					usCode &= COMBO_CHECK_SIZE;
					int nOldvolt = NVolt;
					try
					{
						int nNewvolt = API.ToVoltageIndex(usCode, NInitSetVal, NKisyu);
						NVolt = nNewvolt;
					}
					catch
					{
						Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue);
						// If the code has no voltage index, NVolt stays as it was and the value
						// and text from before the edit are put back. The definition file is still
						// reloaded below.
						st.setValue(stUndo.CurrentUndo.droldCodeVal.ToString(), nInitState);
						LET_dataGridView.Rows[rowIndex].Cells[(int)Define.eSetValue].Value = stUndo.CurrentUndo.stroldCodeVal;
					}

					try
					{
						funcCodeCollection.changeDefineFile(FileNamePath, nKisyu, nInitSetVal, nVolt, nCapa, m_nCustomizableOnly);
					}
					catch
					{
						// If the new definition file fails to load, the old voltage and value are
						// put back and the previous file is reloaded, so the grid and collection
						// stay matched.
						NVolt = nOldvolt;
						Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_InvalidSystemCodes);
						st.setValue(stUndo.CurrentUndo.droldCodeVal.ToString(), nInitState);
						LET_dataGridView.Rows[rowIndex].Cells[(int)Define.eSetValue].Value = stUndo.CurrentUndo.stroldCodeVal;
						funcCodeCollection.changeDefineFile(strOldFile, nKisyu, nInitSetVal, nVolt, nCapa, m_nCustomizableOnly);
					}

					UpdateAllFuncCodeDataGridView("M23");
				}
				else if(sCode.Equals("M24"))
				{
					string strOldFile = funcCodeCollection.getOpenDspFile();
					ushort usCode = Convert.ToUInt16(st.getValue());
					try
					{
						int nNewcapa = API.ToCapacityIndex(usCode, NInitSetVal, NKisyu, NVolt);
						NCapa = nNewcapa;
					}
					catch
					{
						Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_InvalidSystemCodes);
						st.setValue(stUndo.CurrentUndo.droldCodeVal.ToString(), nInitState);
						LET_dataGridView.Rows[rowIndex].Cells[(int)Define.eSetValue].Value = stUndo.CurrentUndo.stroldCodeVal;
					}
					// The capacity change reloads the currently open file, with the new capacity
					// index if the conversion succeeded.
					funcCodeCollection.changeDefineFile(strOldFile, nKisyu, nInitSetVal, nVolt, nCapa, m_nCustomizableOnly);
					UpdateAllFuncCodeDataGridView("M24");
				}
			}

			//キロワットアップトリガコード?
			if (st.IsKwHpTriggerCode())
			{
				UpdateAllFuncCodeDataGridView(st.getCode());
			}

			//単位の変更があるコードだった場合、対象セルに単位表示をする。また他の同単位のコードにも表示をさせる。
			if (st.IsUnitChangeCode(st.getCode()) && !m_bCellUpdating)
			{
				// m_bCellUpdating blocks a second unit refresh from starting while one is already
				// running through UpdateAllFuncCodeDataGridView.
				m_bCellUpdating = true;
				UpdateAllFuncCodeDataGridView(st.getCode());
				m_bCellUpdating = false;

			}

			/* 色変更 */
			DataGridView_FontColorChange(LET_dataGridView.CurrentCell.RowIndex);

			// Clearing setValue makes a later validation with no fresh text return early at the
			// top.
			setValue = null;
		}


		private void setCancelNum(int row)
		{
			string strValue = "";

			WrapFuncCode st = funcCodeCollection.getFuncCode(row);

			/* メニューを選択して表示した値をそのまま取得 */
			if (LET_dataGridView.CurrentCell.GetType() == typeof(DataGridViewCustomComboBoxCell))
			{
				// Reads the leading token of the chosen combo text in the same way as
				// CellBeginEdit, so "0 OFF : x" gives "0".
				string[] strDispData = setValue.Split(':');
				strDispData[0] = strDispData[0].Trim();
				strDispData = strDispData[0].Split(' ');
				strValue = strDispData[0];
			}
			else
			{
				strValue = LET_dataGridView.CurrentCell.Value.ToString();
			}

			/* 機能解除系 */
			if (st.getCancelBitArray() == 1 || st.getCancelBitArray() == 3)
			{
				// The first chain maps each cancel type's special word, or 999 for types 1 and 3,
				// to 32767 and returns. For example, type 7 with "Infinit" stores 32767.
				if (Double.Parse(strValue) == 999)
				{
					FuncCodeSetData_UpData(row, 32767);
					return;
				}
			}
			else if (st.getCancelBitArray() == 4 || st.getCancelBitArray() == 5
				|| st.getCancelBitArray() == 11 || st.getCancelBitArray() == 12
				|| st.getCancelBitArray() == 13)
			{
				if (strValue == "OFF")
				{
					FuncCodeSetData_UpData(row, 32767);
					return;
				}
			}
			else if (st.getCancelBitArray() == 7)
			{
				if (strValue == "Infinit")
				{
					FuncCodeSetData_UpData(row, 32767);
					return;
				}
			}
			else if (st.getCancelBitArray() == 8)
			{
				if (strValue == "Test")
				{
					FuncCodeSetData_UpData(row, 32767);
					return;
				}
			}
			else if (st.getCancelBitArray() == 10 || st.getCancelBitArray() == 16)
			{
				/* JOB-NO.，プロ制値機番 */
				if (strValue == "Auto")
				{
					FuncCodeSetData_UpData(row, 32767);
					return;
				}
			}
			else if (st.getCancelBitArray() == 15)
			{
				if (strValue == "Inherit")
				{
					FuncCodeSetData_UpData(row, 32767);
					return;
				}
			}
			else if (st.getCancelBitArray() == 17)
			{
				if (strValue == "Cont.")
				{
					FuncCodeSetData_UpData(row, 32767);
					return;
				}
			}
			else if (st.getCancelBitArray() == 18)
			{
				if (strValue == "On/Off")
				{
					FuncCodeSetData_UpData(row, 32767);
					return;
				}
			}

			// The second chain maps words that mean zero to 0. Type 7 with "OFF" reaches here
			// because it does not match "Infinit", and stores 0.
			if (st.getCancelBitArray() == 6 || st.getCancelBitArray() == 7
				|| st.getCancelBitArray() == 8)
			{
				if (strValue == "OFF")
				{
					FuncCodeSetData_UpData(row, 0);
					return;
				}
			}
			else if (st.getCancelBitArray() == 9 || st.getCancelBitArray() == 10
				|| st.getCancelBitArray() == 11)
			{
				if (strValue == "Inherit")
				{
					FuncCodeSetData_UpData(row, 0);
					return;
				}
			}
			else if (st.getCancelBitArray() == 12)
			{
				if (strValue == "IntDBR")
				{
					FuncCodeSetData_UpData(row, 0);
					return;
				}
			}
			else if (st.getCancelBitArray() == 13)
			{
				if (strValue == "Decel")
				{
					FuncCodeSetData_UpData(row, 0);
					return;
				}
			}
			else if (st.getCancelBitArray() == 14)
			{
				if (strValue == "Meas")
				{
					FuncCodeSetData_UpData(row, 0);
					return;
				}
			}
			else
			{
				FuncCodeSetData_UpData(row, Double.Parse(strValue));
			}

			// Text that matched no special word for its cancel type must be numeric here, or
			// Double.Parse throws.
			FuncCodeSetData_UpData(row, Double.Parse(strValue));
		}

		private bool CheckCancelNum(byte cancelSts, int flgBig)
		{
			// Returns true only when the cancel state equals flgBig exactly.
			if (cancelSts == flgBig)
			{
				return true;
			}
			return false;
		}


		private string removeHexPrefix(string s)
        {
	        if (!s.Contains("0x"))
	        {
		        return s;
	        }
	        // The prefix is removed only at the start: "0x1A" gives "1A", while "A0x1" and "1A"
	        // are returned unchanged.
	        if (s.IndexOf("0x") != 0)
            {
	            return s;
            }
	        return s.Substring(2);
        }

		private bool isInOfRange(double d, WrapFuncCode st)
		{
			// When the cancel type allows a zero jump, 0 is accepted even outside the range. For
			// example, with min 10 and max 100, 0 returns true but 5 returns false.
			if (isZeroJumpFlgUp(st.getCancelBitArray()))
			{
				if (d == (double)0)
				{
					return true;
				}
			}

			if (st.getMinValue() <= d && d <= st.getMaxValue())
			{
				return true;
			}
			return false;
		}

        private bool isInOfRange(int n, WrapFuncCode funcCode)
		{
			if (isZeroJumpFlgUp(funcCode.getCancelBitArray()))
			{
				if (n == 0)
				{
					return true;
				}
			}

			// Both bounds are inclusive, so the min and max values themselves are in range.
			if (funcCode.getMinValue() <= n && n <= funcCode.getMaxValue())
			{
				return true;
			}
			return false;
		}
	}
}

/*
 * Combo box cell that lets the base class paint normally and then paints over it. It fills the
 * background with the grid's selection color or normal color, draws the border and the focus
 * rectangle, and redraws the text as the first token of the item that matches Value. Along the way
 * it compares that token with column 7 of the same row, stores the result in val_change, and
 * writes "*" or "" into column 0 of the row. So painting also edits the grid's data. The brush
 * lives in a static field shared by every instance, and Paint reassigns it on each call. Selected
 * cells, and all cells in the current cell's row, get the selection color. When there is no
 * current cell, unselected cells get the normal color.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace  ALRIRIO.Class
{
    /// <summary>
    /// 書式変更可能なコンボボックスのデータグリッドビューセル
    /// </summary>
    public class DataGridViewCustomComboBoxCell : DataGridViewComboBoxCell
    {
        #region  プロパティ

        /// <summary>
        /// 値変更フラグ プロパティ
        /// </summary>
        public bool Val_change
        {
            // The constructor sets this to false, and Paint recomputes it whenever Value matches
            // an item, so a value set here lasts only until that cell is painted again.
            get { return val_change; }
            set { this.val_change = value; }
        }

        #endregion

        #region  クラス変数

        /// <summary>
        /// ブラシ
        /// </summary>
        private static Brush bgBrush = Brushes.White;

        /// <summary>
        /// 値変更フラグ
        /// </summary>
        private bool val_change;

        #endregion

        #region  コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataGridViewCustomComboBoxCell() : base()
        {
            // 値変更フラグを初期化する
            this.Val_change = false;

            // 最大本数を１２に設定
            this.MaxDropDownItems = 12;
        }

        #endregion

        #region  メソッド

        /// <summary>
        /// セルの複製の作成
        /// </summary>
        /// <returns>DataGridViewCustomComboBoxCell</returns>
        public override object Clone()
        {
            // 複製対象のインスタンスをDataGridViewCustomComboBoxCellにキャストする
            DataGridViewCustomComboBoxCell rtn = (DataGridViewCustomComboBoxCell)base.Clone();

            // 値変更フラグを複製する
            if (rtn != null)
            {
                // The cast assumes base.Clone built an instance of this derived type; the flag is
                // a field of this class only, so it has to be copied by hand.
                rtn.val_change = this.val_change;
            }
            return rtn;
        }

        /// <summary>
        /// DataGridViewCellのコンテンツを描画
        /// </summary>
        /// <param name="graphics">描画対象のGraphicsオブジェクト</param>
        /// <param name="clipBounds">DataGridViewのRectangle</param>
        /// <param name="cellBounds">DataGridViewCellのRectangle</param>
        /// <param name="rowIndex">DataGridViewCell行のインデックス</param>
        /// <param name="elementState">DataGridViewElementStates列挙</param>
        /// <param name="value">DataGridViewCellの値</param>
        /// <param name="formattedValue">DataGridViewCellの表示用に書式設定された値</param>
        /// <param name="errorText">DataGridViewCellに関連付けられたエラーメッセージ</param>
        /// <param name="cellStyle">DataGridViewCellStyle</param>
        /// <param name="advancedBorderStyle">DataGridViewAdvancedBorderStyle</param>
        /// <param name="paintParts">DataGridViewCellのPaint メソッドで描画する場所を指定するビットごとに組み合わせて使用可能なフラグの組み合わせを表す列挙</param>
        protected override void Paint(Graphics graphics,
                     Rectangle clipBounds,
                     Rectangle cellBounds,
                     int rowIndex,
                     DataGridViewElementStates elementState,
                     object value,
                     object formattedValue,
                     string errorText,
                     DataGridViewCellStyle cellStyle,
                     DataGridViewAdvancedBorderStyle advancedBorderStyle,
                     DataGridViewPaintParts paintParts)
        {
            // 親クラスで、デフォルトの描画
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            // nullの場合、何もしない
            if (this.DataGridView == null)
            {
                // Outside a grid only the base painting remains, because every later step reads
                // rows, columns or styles through DataGridView.
                return;
            }

            // 現在地が選択されているセルか、判定
            if (this.DataGridView.Rows[this.RowIndex].Cells[this.ColumnIndex].Selected)
            {
                // 選択中は選択色にする
                bgBrush = new SolidBrush(DataGridView.DefaultCellStyle.SelectionBackColor);
            }
            else if (this.DataGridView.CurrentCell == null)
            {
                // 選択されていない場合（何かの理由で現在地がない場合も考慮）
                // では、通常の背景色にする
                bgBrush = new SolidBrush(DataGridView.DefaultCellStyle.BackColor);
            }
            else if (this.RowIndex == this.DataGridView.CurrentCell.RowIndex)
            {
                // 現在の行は選択色にする
                bgBrush = new SolidBrush(DataGridView.DefaultCellStyle.SelectionBackColor);
            }
            else
            {
                // それ以外は、通常の色に設定する
                bgBrush = new SolidBrush(this.DataGridView.DefaultCellStyle.BackColor);
            }

            // 背景を描く
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                // 現在地がこのセルか、判定
                if (this.DataGridView.CurrentCell == this.DataGridView.Rows[this.RowIndex].Cells[this.ColumnIndex])
                {
                    // 現在地の場合、背景の幅を狭める
                    cellBounds.Size = new Size(cellBounds.Size.Width - 20, cellBounds.Size.Height);
                }

                // 背景を描く
                graphics.FillRectangle(bgBrush, cellBounds);
            }

            // 枠線を描く
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                // 枠線の描画
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // フォーカスを描く
            DrawFocus(graphics, cellBounds);

            // 値がなければ、抜ける
            if (this.Value == null)
            {
                // With no value there is no text, and val_change and the column 0 mark keep
                // whatever an earlier paint left.
                return;
            }

            // 現在の値
            string strNowValue = this.Value.ToString();

            // コンボボックスのアイテムを順に調べる
            for (int i = 0; i < base.Items.Count; i++)
            {
                // アイテムの文字列
                string str = this.Items[i].ToString();

                // コンボボックスのアイテムとヒットしたか
                if (strNowValue == str)
                {
                    // 表示する文字列を取り出す
                    string str1 = "";
                    // Example: for the item "AB 12 : text", splitting on ':' gives "AB 12 ",
                    // trimming gives "AB 12", and splitting on ' ' gives "AB". An item with no ':'
                    // keeps the whole string as the first part.
                    string[] stsz = str.Split(new char[] { ':' });
                    // The trim matters: without it a leading space would make the space split
                    // return an empty first part, and the displayed token would be "".
                    stsz[0] = stsz[0].Trim();
                    stsz = stsz[0].Split(new char[] { ' ' });
                    // Only this first token is displayed, and it is what gets compared with column
                    // 7.
                    str1 = stsz[0];

                    // 機能コード名称の変更が行われているか、判定する
                    if (str1 == this.DataGridView.Rows[this.RowIndex].Cells[7].Value.ToString())
                    {
                        // 変更なし
                        val_change = false;
                    }
                    else
                    {
                        // 変更あり
                        val_change = true;
                    }

                    // フォントカラーを変更
                    SelectFontColor(cellStyle);

                    // テキストの位置調整
                    int paintX = str1.Length * 5 + int.Parse(((int)DataGridView.Font.Size).ToString());
                    // The text box is placed paintX pixels left of the cell's right edge. Example:
                    // the token "AB12" with a 9-point font gives paintX = 4*5+9 = 29; in a
                    // 100-pixel cell X moves right by 71, so the text starts 29 pixels from the
                    // right.
                    cellBounds.X = cellBounds.X + (DataGridView.Rows[this.RowIndex].Cells[this.ColumnIndex].Size.Width - paintX);
                    // Drops the text 4 pixels below the top of the cell; the rectangle's height is
                    // left unchanged.
                    cellBounds.Y += 4;
                    // On the current cell the text moves 20 more pixels left. This matches the
                    // 20-pixel strip that the background fill left as the base class drew it.
                    if (this.DataGridView.CurrentCell == this.DataGridView.Rows[this.RowIndex].Cells[this.ColumnIndex])
                    {
                        // 現在地の場合、調整する
                        cellBounds.X = cellBounds.X - 20;
                    }
                    // 現在の値を表示
                    TextRenderer.DrawText(graphics, str1, cellStyle.Font, cellBounds, cellStyle.ForeColor, TextFormatFlags.Default);
                }
            }
        }

        /// <summary>
        /// フォーカスを描く
        /// </summary>
        /// <param name="graphics">描画対象のGraphicsオブジェクト</param>
        /// <param name="cellBounds">DataGridViewCellのRectangle</param>
        private void DrawFocus(Graphics graphics, Rectangle cellBounds)
        {
            // 現在地がなければ、抜ける
            if (this.DataGridView.CurrentCell == null)
            {
                // Only the current cell gets a focus rectangle. It uses the cellBounds passed in,
                // which Paint has already narrowed by 20 pixels on the current cell when the
                // Background part was painted.
                return;
            }

            // 現在地か、判定
            if ((this.DataGridView.CurrentCell.RowIndex == this.RowIndex) &&
                (this.DataGridView.CurrentCell.ColumnIndex == this.ColumnIndex))
            {
                // 現在地を描く
                ControlPaint.DrawFocusRectangle(graphics, cellBounds, Color.White, SystemColors.Highlight);
            }
        }

        /// <summary>
        /// 選択中に色を変更
        /// </summary>
        /// <param name="cellstyle">DataGridViewCustomComboBoxCellのスタイル</param>
        private void SelectFontColor(DataGridViewCellStyle cellstyle)
        {
            // 列選択でもセル選択でもないか
            if (!this.DataGridView.Columns[this.ColumnIndex].Selected && !this.DataGridView.Rows[this.RowIndex].Cells[this.ColumnIndex].Selected)
            {
                // 値が変更されているか、判定
                if (val_change == false)
                {
                    // 変更ありの印を消す
                    this.DataGridView.Rows[this.RowIndex].Cells[0].Value = "";
                    // Returning here keeps the "*" line below from overwriting the cleared mark.
                    // When the column or the cell is selected, column 0 is left untouched and only
                    // the text color changes to white.
                    return;
                }

                // 変更ありの印を付ける
                this.DataGridView.Rows[this.RowIndex].Cells[0].Value = "*";
            }
            else
            {
                // 選択中は白に設定する
                cellstyle.ForeColor = Color.White;
            }
        }

        #endregion
    }
}

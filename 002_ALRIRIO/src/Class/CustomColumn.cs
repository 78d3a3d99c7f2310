/*
 * A grid column whose cell type, for rows added afterwards, is switched between text box and combo
 * box cells by SetCellTemplate.
 */
using System.Windows.Forms;

namespace ALRIRIO.Class
{
    /// <summary>
    /// 行毎にセルの種類を切り替える列 (設定値列)。
    /// 行を追加する前に SetCellTemplate でテンプレートを選ぶと、追加した行のセルがその種類になる。
    /// </summary>
    public class CustomColumn : DataGridViewColumn
    {
        /// <summary>コンボボックスのセル</summary>
        private const int CELL_COMBOBOX = 1;

        /// <summary>
        /// Starts with a text box template, so rows added before any SetCellTemplate call get text
        /// cells.
        /// </summary>
        public CustomColumn() : base(new DataGridViewTextBoxCell())
        {
        }

        /// <summary>
        /// セルのテンプレートを選ぶ。1: コンボボックス (DataGridViewCustomComboBoxCell)、それ以外: テキストボックス
        /// </summary>
        public void SetCellTemplate(int cellType)
        {
            if (cellType == CELL_COMBOBOX)
            {
                this.CellTemplate = new DataGridViewCustomComboBoxCell();
            }
            else
            {
                this.CellTemplate = new DataGridViewTextBoxCell();
            }
        }
    }
}

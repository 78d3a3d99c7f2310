using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// Mono の WinForms で .NET と違う動きを埋める部分
    /// </summary>
    public partial class FuncCodeForm
    {
        /// <summary>
        /// ツリーのノード名 (FuncCodeForm.resx の LET_treeView_FuncCode.Nodes の並び)。
        /// 絞込みはノード名で行う (LET_treeView_AfterSelect)。
        /// </summary>
        private static readonly string[] TREE_NODE_NAMES =
        {
            "GroupNode", "ShipmentNode", "EditNode", "InvErrNode", "UserNode",
            "CommunicationNode", "ComparisonNode", "RetrievalNode",
        };

        /// <summary>
        /// リソースから作ったツリーのノードに名前が無ければ付ける
        /// (Mono の TreeNode はシリアライズされた Name を復元しない)。
        /// </summary>
        private void SetTreeNodeNames()
        {
            TreeNode root = LET_treeView_FuncCode.Nodes[0];
            if (root.Name != "")
            {
                return;
            }
            root.Name = "AllNode";
            for (int i = 0; i < TREE_NODE_NAMES.Length && i < root.Nodes.Count; i++)
            {
                root.Nodes[i].Name = TREE_NODE_NAMES[i];
            }
            TreeNode userNode = root.Nodes[4];
            for (int i = 0; i < userNode.Nodes.Count; i++)
            {
                userNode.Nodes[i].Name = "User" + (i + 1);
            }
        }

        /// <summary>CellValidated が決めた設定値の表示 (null: 無し)</summary>
        private object validatedCellValue;

        /// <summary>
        /// 設定値セルの編集の確定後に、CellValidated が決めた表示に戻す。
        /// Mono は CellValidated の後で入力した文字列をセルに書くので、範囲外の値やキャンセル語・16 進の
        /// 表示が入力のままになる (.NET では CellValidated の前に書くので何も変わらない)。
        /// </summary>
        private void SetValidatedCellEvent()
        {
            LET_dataGridView.CellValidated += (sender, e) =>
            {
                validatedCellValue = (e.ColumnIndex == (int)ColumnType.VALUE) ? LET_dataGridView[e.ColumnIndex, e.RowIndex].Value : null;
            };
            LET_dataGridView.CellEndEdit += (sender, e) =>
            {
                if (validatedCellValue != null && e.ColumnIndex == (int)ColumnType.VALUE)
                {
                    LET_dataGridView[e.ColumnIndex, e.RowIndex].Value = validatedCellValue;
                }
                validatedCellValue = null;
            };
        }
    }
}

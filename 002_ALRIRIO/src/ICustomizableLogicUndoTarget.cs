using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// アンドゥを実行できるコントロールが実装するインターフェース
    /// </summary>
    public interface ICustomizableLogicUndoTarget : Interface.ISelectable
    {
        /// <summary>
        /// 削除取消の対象バッファ番号であるか
        /// </summary>
        bool IsPossibleUndoDeleted
        {
            // This is true when this control's buffer can be the target of undoing a delete.
            get;
        }

        /// <summary>
        /// 操作対象コントロールのスナップショットを作成する
        /// </summary>
        void CreateSnapshot();

        /// <summary>
        /// 作成したスナッポショットを別のスナップショットへコピーする
        /// </summary>
        /// <returns>コピー取得した内容</returns>
        CustomizableLogicUndoSnapshot CopySnapshot();

        /// <summary>
        /// 削除取消可能削除種別削除
        /// </summary>
        /// <param name="undoSnapshot">スナップショット</param>
        void DeletePossibleUndo(CustomizableLogicUndoSnapshot undoSnapshot);

        /// <summary>
        /// 「移動」を取り消しを行う
        /// </summary>
        /// <param name="undoSnapshot">スナップショット</param>
        void UndoMove(CustomizableLogicUndoSnapshot undoSnapshot);

        /// <summary>
        /// 「新規」を取り消しを行う
        /// </summary>
        /// <param name="undoSnapshot">スナップショット</param>
        void UndoAdd(CustomizableLogicUndoSnapshot undoSnapshot);

        /// <summary>
        /// Undoクラスから、「削除取消」を取り消しを行う
        /// </summary>
        /// <param name="snapshot">スナップショット</param>
        void UndoDelete(CustomizableLogicUndoSnapshot snapshot);
        
        /// <summary>
        /// バッファが削除されたときに呼び出される
        /// </summary>
        /// <param name="eOperation">操作種別</param>
        /// <param name="undoSnapshot">スナップショット</param>
        void OnBufferRemoved(
            CustomizableLogicDef.UndoOperations eOperation,
            CustomizableLogicUndoSnapshot undoSnapshot);
        
        /// <summary>
        /// Undoクラスから、ショートカットキーでブロックが移動する操作が行われたときにブロック自身が持つ機能
        /// </summary>
        /// <param name="undoSnapshot">スナップショット</param>
        void OnMoved(CustomizableLogicUndoSnapshot undoSnapshot);

        /// <summary>
        /// 移動に戻る
        /// </summary>
        /// <param name="undoSnapshot">スナップショット</param>
        void RedoMove(CustomizableLogicUndoSnapshot undoSnapshot);
    }
}

using System;
using System.Windows.Forms;

namespace ALRIRIO
{
    /// <summary>
    /// 書き込み対象設定機能付きコントロールが実装するインターフェース
    /// </summary>
    public interface ICustomizableLogicWriteToInverterTarget
        {
        /// <summary>
        /// 書き込み対象管理フラグ
        /// </summary>
        bool IsWriteTarget
        {
            // Only controls returning true here are asked for function codes by
            // CollectWriteFunctionCode.
            get;
        }

        /// <summary>
        /// 書き込み対象機能コードコレクション
        /// </summary>
        /// <param name="writeFuncCodeList">カスタマイズ可能ロジック書き込み機能コードリスト</param>
        /// <returns>true:取得成功、false:取得失敗</returns>
        bool CollectWriteFunctionCode(CustomizableLogicInverterFunctionCodeList writeFuncCodeList);

        /// <summary>
        /// 比較結果として、画面に異なる部分があることを
        /// 表示します。
        /// </summary>
        /// <param name="bDifference">true:差異あり</param>
        void SetCompareResult(Boolean bDifference);
    }
}

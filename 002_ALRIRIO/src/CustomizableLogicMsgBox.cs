using System.Windows.Forms;
using CommonParts;
using CustomControl;

namespace ALRIRIO
{
    /// <summary>
    /// メッセージボックスの種類
    /// </summary>
    public static class CustomizableLogicMsgBox
    {
        /// <summary>
        /// Common.dispError()呼出しの糖衣構文。「ファイルの読み込みに失敗しました。@1」形式のメッセージを表示する。
        /// </summary>
        /// <param name="strFileName">ファイル名</param>
        public static void ShowFileReadFailed(string strFileName)
        {
            // ファイルの読み込みに失敗しました。
            // File read failed.
            Common.dispError(string.Format(CustomizableLogicResources.Common_ReadFailed, strFileName));
        }

        /// <summary>
        /// Common.dispError()呼出しの糖衣構文。「ファイルの書き込みに失敗しました。@1」形式のメッセージを表示する。
        /// </summary>
        /// <param name="strFileName">ファイル名</param>
	    public static void ShowFileWriteFailed(string strFileName)
        {
            // ファイルの書き込みに失敗しました。
            // File write failed.
            Common.dispError(string.Format(CustomizableLogicResources.Common_WriteFailed, strFileName));
        }

        /// <summary>
        /// Common.dispWarning()呼出しの糖衣構文。
        /// </summary>
        /// <param name="nMaxLength">変数・定数の最大文字数</param>
        public static void ShowStringLengthOver(int nMaxLength)
        {
            // 最大文字数@1文字（全角時は@2全角）を超えました。
            Common.dispWarning(string.Format(
                CustomizableLogicResources.Common_StringLengthOver_Format,
                nMaxLength,
                nMaxLength / 2));
        }
        
        /// <summary>
        /// Common.dispWarning()呼出しの糖衣構文。
        /// </summary>
        /// <typeparam name="TValue">値の型</typeparam>
        /// <param name="minimum">管理対象の値の範囲の下限値</param>
        /// <param name="maximum">管理対象の値の範囲の上限値</param>
        public static void ShowRangeOver<TValue>(TValue minimum, TValue maximum)
        {
            // 値が範囲外です。( @1 [開始] - @2 [終了] )".
            Common.dispWarning(string.Format(
                CustomizableLogicResources.Common_RangeOver_Format,
                minimum,
                maximum));
        }
        
        /// <summary>
        /// Common.dispWarning()呼出しの糖衣構文。
        /// </summary>
        /// <param name="numericUpDown">CustomRangeNumericUpDownコントロール</param>
        public static void ShowRangeOver(CustomRangeNumericUpDown numericUpDown)
        {
            // 値が範囲外です。( @1 [開始] - @2 [終了] )".
            ShowRangeOver(numericUpDown.UpDownMinimum, numericUpDown.UpDownMaximum);
        }
    }
}

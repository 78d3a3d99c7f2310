using ALRIRIO.Properties;

namespace VGX_Dialog
{
    /// <summary>
    /// インバータ (タッチパネル) への書込中の進捗ダイアログ
    /// </summary>
    public unsafe class InfoDialog_CommWrite : InfoDialog_Comm
    {
        /// <param name="mode">未使用 (0)</param>
        /// <param name="pnCommState">通信状態 (-1 通信中、0 通信終了、1 キャンセル中)</param>
        /// <param name="pnCancelFlg">呼び出し側のキャンセルフラグ</param>
        /// <param name="tpFlg">1: タッチパネル</param>
        public InfoDialog_CommWrite(int mode, int* pnCommState, int* pnCancelFlg, WrapFuncCodeCollection funcCodeCollection, int tpFlg)
            : base((tpFlg == 1) ? Resources.Str_TPWrite : Resources.Str_InvWrite, pnCommState, funcCodeCollection)
        {
        }
    }
}

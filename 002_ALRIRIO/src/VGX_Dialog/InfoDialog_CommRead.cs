using ALRIRIO.Properties;

namespace VGX_Dialog
{
    /// <summary>
    /// インバータ (タッチパネル) からの読込中の進捗ダイアログ
    /// </summary>
    public unsafe class InfoDialog_CommRead : InfoDialog_Comm
    {
        /// <param name="mode">未使用 (0)</param>
        /// <param name="pnCancelFlg">呼び出し側のキャンセルフラグ</param>
        /// <param name="pnCommState">通信状態 (0 通信終了、1 キャンセル中)</param>
        /// <param name="tpFlg">1: タッチパネル</param>
        public InfoDialog_CommRead(int mode, int* pnCancelFlg, int* pnCommState, WrapFuncCodeCollection funcCodeCollection, int tpFlg)
            : base((tpFlg == 1) ? Resources.Str_TPRead : Resources.Str_InvRead, pnCommState, funcCodeCollection)
        {
        }
    }
}

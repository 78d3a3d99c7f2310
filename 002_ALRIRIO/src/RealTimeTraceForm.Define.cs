namespace ALRIRIO
{
    /// <summary>
    /// グラフ制御とトレースの定義（C ヘッダの #define と列挙）
    /// </summary>
    public partial class RealTimeTraceForm
    {
        #region -- define --
        private const int ON = 1;                       // 表示・有効
        private const int DEF_TRUE = 1;                 // トリガ対象チャンネル
        private const int GRP_VGL_ANALOG = 0;           // 波形種別：アナログ
        private const int GRP_VGL_DIGITAL = 1;          // 波形種別：デジタル
        private const int FUNC_GRP_GLD_DISABLE = 0;     // カーソル追従モード 無効
        private const int FUNC_GRP_GLD_ENABLE = 1;      // カーソル追従モード 有効
        #endregion

        #region -- enum --
        /// <summary>
        /// グラフ消去の種類
        /// </summary>
        private enum ERASE_KIND : short
        {
            ERASE_ALL = 0,          // 全消去
        }

        /// <summary>
        /// グラフ描画モード
        /// </summary>
        private enum FUNC_DRW : short
        {
            FUNC_GRP_DRW_CIRCLE1 = 0,   // 全体を描画
        }

        /// <summary>
        /// グラフの横移動（FuncGrpXMove の移動量）
        /// </summary>
        private enum FUNC_STROKE : int
        {
            FUNC_GRP_SCROLL_UP_1SCRN = 0,   // 移動なし：表示を更新する
        }

        /// <summary>
        /// トレースバックのバンク情報読出し結果（RtmDoc.ReadTraceBackBankInfo の戻り値）
        /// </summary>
        private enum TRACE_ERROR : int
        {
            ERR_SUCCESS = 0,            // 正常
            ERR_NOT_SELECT_BANK = -1,   // バンク番号が範囲外
            ERR_NOT_CONNECT_INV = -2,   // 送信失敗（インバータ未接続）
            ERR_TBM_END = -3,           // トレースバック機能なし
            ERR_READ_FILE = -4,         // バンク情報の読出し失敗
        }
        #endregion
    }
}

namespace VGX_Dialog
{
    /// <summary>
    /// データ種別の番号 (データフォーマットの下位バイト)。Dialog_FuncCodeSet の設定幅の計算で使う。
    /// 加速・減速時間の 12/13 は MEGA 系の数値の表で空いている番号、VG7 系だけの種別はその後に続く空き番号。
    /// </summary>
    internal enum DATA_INDEX
    {
        DATA_KASOKU = 12,       // 加速時間１２０
        DATA_DECKASOKU = 13,    // 減速時間１２０
        DATA_OPE_1 = 30,        // 機外操作条件設定
        DATA_OPE_2 = 31,        // 本体操作ﾊﾟﾈﾙ操作条件設定2
        DATA_OPE_3 = 32,        // 本体操作ﾊﾟﾈﾙ操作条件設定3
        DATA_RS485_1 = 34,      // RS485設定
        DATA_RS485_2 = 36,
        DATA_RS485_3 = 38,
        DATA_GENMEN_2 = 39,     // 減免キャンセル2
        DATA_INV_TYPE = 46,     // 機種
        DATA_MOKU_SYOKI = 47,   // 目標値 初期値
        DATA_SIM = 48,          // 簡単シミュレーション
        DATA_RTC_3 = 49,        // RTC
    }
}

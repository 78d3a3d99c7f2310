using System;

namespace ALRIRIO
{
    #region LogicUI制御列挙型

    #region LogicUI DisplayType

    /// <summary>
    /// グラフィカアイコンエディタ　スケジュールバー線の表示種別
    /// </summary>
    public enum ScheduleDisplayType
    {
        /// <summary>
        /// 不正値 
        /// </summary>
        Invalid     = 0,

        /// <summary>
        /// 演算結果から出力
        /// </summary>
        Run         = 1,

        /// <summary>
        /// 出力端子から受け取る
        /// </summary>
        Output      = 2,

        /// <summary>
        /// それ以外
        /// </summary>
        Both        = 3
    }

    #endregion
    #endregion

    /// <summary>
    /// スケジュールバーのサイズ変更時のハンドラ
    /// </summary>
    public delegate void ScheduleBarSizeChangedHandler(Object sender, EventArgs e);

    #region 月日機能スケジュール配置

    /// <summary>
    /// 休日の指定種別
    /// </summary>
    public enum HolidayType
    {
        /// <summary>
        /// This has the value 0. Holidays are chosen by day of the week.
        /// </summary>
        Week,   // 曜日
        /// <summary>
        /// This has the value 1. Holidays are chosen by calendar date.
        /// </summary>
        Day     // 日付
    }

    #endregion
}

namespace ALRIRIO
{
    /// <summary>
    /// 曜日
    /// </summary>
    public enum WeekName
    {
        /// <summary>
        /// 月曜日
        /// </summary>
        Monday,

        /// <summary>
        /// 火曜日
        /// </summary>
        Tuesday,

        /// <summary>
        /// 水曜日
        /// </summary>
        Wednesday,

        /// <summary>
        /// 木曜日
        /// </summary>
        Thursday,

        /// <summary>
        /// 金曜日
        /// </summary>
        Friday,

        /// <summary>
        /// 土曜日
        /// </summary>
        Saturday,

        /// <summary>
        /// 日曜日
        /// </summary>
        Sunday,

        /// <summary>
        /// 不正値
        /// </summary>
        Invalid
    }
}

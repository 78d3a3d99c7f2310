namespace ALRIRIO
{
    /// <summary>
    /// 週名
    /// </summary>
    public enum WeekOfMonth
    {
        /// <summary>
        /// 1週目
        /// </summary>
        _1st,

        /// <summary>
        /// 2週目
        /// </summary>
        _2nd,

        /// <summary>
        /// 3週目
        /// </summary>
        _3rd,

        /// <summary>
        /// 4週目
        /// </summary>
        _4th,

        /// <summary>
        /// 最終週目
        /// </summary>
        _Last,

        /// <summary>
        /// 不正値
        /// </summary>
        Invalid
    }
}

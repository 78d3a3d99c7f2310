namespace ALRIRIO
{
    /// <summary>
    /// 月名
    /// </summary>
    public enum MonthName
    {
        /// <summary>
        /// １月
        /// </summary>
        January = 1,

        /// <summary>
        /// ２月
        /// </summary>
        February = 2,

        /// <summary>
        /// ３月
        /// </summary>
        March = 3,

        /// <summary>
        /// ４月
        /// </summary>
        April = 4,

        /// <summary>
        /// ５月
        /// </summary>
        May = 5,

        /// <summary>
        /// ６月
        /// </summary>
        June = 6,

        /// <summary>
        /// ７月
        /// </summary>
        July = 7,

        /// <summary>
        /// ８月
        /// </summary>
        August = 8,

        /// <summary>
        /// ９月
        /// </summary>
        September = 9,

        /// <summary>
        /// １０月
        /// </summary>
        October = 10,

        /// <summary>
        /// １１月
        /// </summary>
        November = 11,

        /// <summary>
        /// １２月
        /// </summary>
        December = 12,

        /// <summary>
        /// 不正値
        /// </summary>
        Invalid = 13
    }
}

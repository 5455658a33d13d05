namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// 表示时间单位。
    /// </summary>
    public enum XlsTimeUnit
    {
        /// <summary>
        /// 天。
        /// </summary>
        Day,

        /// <summary>
        /// 月。
        /// </summary>
        Month,

        /// <summary>
        /// 年。
        /// </summary>
        Year,
    }
}

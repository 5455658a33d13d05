namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// 表示拆分类型。
    /// </summary>
    public enum XlsSplitType
    {
        /// <summary>
        /// 按位置拆分。
        /// </summary>
        Position,

        /// <summary>
        /// 按值拆分。
        /// </summary>
        Value,

        /// <summary>
        /// 按百分比拆分。
        /// </summary>
        Percent,

        /// <summary>
        /// 自定义拆分。
        /// </summary>
        Custom,
    }
}

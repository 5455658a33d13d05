namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// 表示矩形样式。
    /// </summary>
    public enum XlsRectangleStyle
    {
        /// <summary>
        /// 常规。
        /// </summary>
        Regular = 0,

        /// <summary>
        /// 带阴影。
        /// </summary>
        Shadowed = 4,
    }
}

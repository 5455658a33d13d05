namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// 表示可见性类型。
    /// </summary>
    public enum XlsVisibility
    {
        /// <summary>
        /// 可见。
        /// </summary>
        Visible,

        /// <summary>
        /// 隐藏。
        /// </summary>
        Hidden,

        /// <summary>
        /// 强隐藏。
        /// </summary>
        StrongHidden,
    }
}

namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// 表示单元格的垂直对齐样式。
    /// </summary>
    public enum XlsVerticalAlignment
    {
        /// <summary>
        /// 靠上对齐。
        /// </summary>
        Top,

        /// <summary>
        /// 居中对齐。
        /// </summary>
        Center,

        /// <summary>
        /// 靠下对齐。
        /// </summary>
        Bottom,

        /// <summary>
        /// 两端对齐。
        /// </summary>
        Justify,

        /// <summary>
        /// 分散对齐。
        /// </summary>
        Distributed,
    }
}

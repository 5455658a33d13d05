namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// 表示刻度线类型。
    /// </summary>
    public enum XlsTickMarkType
    {
        /// <summary>
        /// 没有刻度线。
        /// </summary>
        None,

        /// <summary>
        /// 指向轴内。
        /// </summary>
        Inside,

        /// <summary>
        /// 指向轴外。
        /// </summary>
        Outside,

        /// <summary>
        /// 穿过轴。
        /// </summary>
        Cross,
    }
}

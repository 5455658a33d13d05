namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// 表示刻度标签的位置类型。
    /// </summary>
    public enum XlsTickLabelPositionType
    {
        /// <summary>
        /// 不显示标签。
        /// </summary>
        None,

        /// <summary>
        /// 显示于底部或左侧。
        /// </summary>
        Low,

        /// <summary>
        /// 显示于顶部或右侧。
        /// </summary>
        High,

        /// <summary>
        /// 显示于坐标轴边。
        /// </summary>
        NextToAxis,
    }
}

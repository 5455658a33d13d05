namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// 表示趋势线类型。
    /// </summary>
    public enum XlsTrendLineType
    {
        /// <summary>
        /// 多项式。
        /// </summary>
        Polynomial = 0,

        /// <summary>
        /// 指数。
        /// </summary>
        Exponential = 1,

        /// <summary>
        /// 对数。
        /// </summary>
        Logarithmic = 2,

        /// <summary>
        /// 幂。
        /// </summary>
        Power = 3,

        /// <summary>
        /// 移动平均。
        /// </summary>
        MovingAverage = 4,

        /// <summary>
        /// 线性。
        /// </summary>
        Linear = 5,
    }
}

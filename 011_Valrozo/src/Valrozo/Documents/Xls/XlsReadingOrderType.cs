using System;

namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// 表示文本可读的方向。
    /// </summary>
    [Flags]
    public enum XlsReadingOrderType
    {
        /// <summary>
        /// 根据内容推测方向。
        /// </summary>
        Context,

        /// <summary>
        /// 从左向右。
        /// </summary>
        LeftToRight,

        /// <summary>
        /// 从右向左。
        /// </summary>
        RightToLeft,
    }
}

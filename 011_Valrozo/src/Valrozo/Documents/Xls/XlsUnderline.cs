using System;

namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// 表示单元格的下划线类型。
    /// </summary>
    public enum XlsUnderline
    {
        /// <summary>
        /// 无下划线。
        /// </summary>
        None,

        /// <summary>
        /// 单下划线。
        /// </summary>
        Single,

        /// <summary>
        /// 双下划线。
        /// </summary>
        Double,

        /// <summary>
        /// 当前区域会计用单下划线。
        /// </summary>
        SingleAccounting = 0x21,

        /// <summary>
        /// 当前区域会计用双下划线。
        /// </summary>
        DoubleAccounting,
    }
}

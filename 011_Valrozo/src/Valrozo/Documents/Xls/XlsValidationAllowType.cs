using System;
using System.Collections.Generic;

namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// 表示数据验证时允许输入值类型。
    /// </summary>
    public enum XlsValidationAllowType
    {
        /// <summary>
        /// 任意值。
        /// </summary>
        AnyValue,

        /// <summary>
        /// 整数值。
        /// </summary>
        WholeNumber,

        /// <summary>
        /// 小数值。
        /// </summary>
        Decimal,

        /// <summary>
        /// 列表取值。
        /// </summary>
        List,

        /// <summary>
        /// 日期值。
        /// </summary>
        Date,

        /// <summary>
        /// 时间值。
        /// </summary>
        Time,

        /// <summary>
        /// 文本长度有效值。
        /// </summary>
        TextLength,

        /// <summary>
        /// 自定义有效值。
        /// </summary>
        Custom,
    }
}

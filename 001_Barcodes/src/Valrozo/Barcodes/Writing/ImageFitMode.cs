namespace Valrozo.Barcodes
{
    /// <summary>
    /// 图片渲染模式.
    /// </summary>
    public enum ImageFitMode
    {
        /// <summary>
        /// 图片流式渲染模式. 图片的尺寸大小根据连接内容的尺寸变化而自动调整大小.
        /// </summary>
        Flow = 0x0000,

        /// <summary>
        /// 图片显示大小精确. 图片的尺寸大小将严格按照宽度和高度设置的值渲染.
        /// </summary>
        FitWidthHeight = 0X0003,

        /// <summary>
        /// 与图片最佳大小匹配. 图片的宽度和高度将优先与文本高度相同.
        /// 这样它的宽度和高度将与文本渲染的字符高度成比例, 同时在此模式下将忽略宽度和高度设置.
        /// </summary>
        BestFit = 0x0004,

        /// <summary>
        /// The image keeps the width and height settings; the symbol is not scaled.
        /// </summary>
        None = 0x0005,

        /// <summary>
        /// The symbol is scaled to the image width.
        /// </summary>
        FitWidth = 0x0001,

        /// <summary>
        /// The symbol is scaled to the image height.
        /// </summary>
        FitHeight = 0x0002
    }
}

namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// 表示纹理类型。
    /// </summary>
    public enum XlsTextureType
    {
        /// <summary>
        /// 自定义图片。
        /// </summary>
        UserDefined = -1,

        /// <summary>
        /// 纸莎纸。
        /// </summary>
        Papyrus = 1,

        /// <summary>
        /// 画布。
        /// </summary>
        Canvas,

        /// <summary>
        /// 粗斜纹布。
        /// </summary>
        Denim,

        /// <summary>
        /// 编织垫。
        /// </summary>
        WovenMat,

        /// <summary>
        /// 水滴。
        /// </summary>
        WaterDroplets,
        
        /// <summary>
        /// 牛皮纸。
        /// </summary>
        PaperBag,

        /// <summary>
        /// 鱼化石。
        /// </summary>
        FishFossil,

        /// <summary>
        /// 沙。
        /// </summary>
        Sand,

        /// <summary>
        /// 绿色大理石。
        /// </summary>
        GreenMarble,

        /// <summary>
        /// 白色大理石。
        /// </summary>
        WhiteMarble,

        /// <summary>
        /// 棕色大理石。
        /// </summary>
        BrownMarble,

        /// <summary>
        /// 花岗石。
        /// </summary>
        Granite,

        /// <summary>
        /// 报纸。
        /// </summary>
        Newsprint,

        /// <summary>
        /// 再生纸。
        /// </summary>
        RecycledPaper,

        /// <summary>
        /// 羊皮纸。
        /// </summary>
        Parchment,

        /// <summary>
        /// 信纸。
        /// </summary>
        Stationery,

        /// <summary>
        /// 蓝色薄纸。
        /// </summary>
        BlueTissuePaper,

        /// <summary>
        /// 粉色薄纸。
        /// </summary>
        PinkTissuePaper,

        /// <summary>
        /// 紫网格。
        /// </summary>
        PurpleMesh,

        /// <summary>
        /// 花束。
        /// </summary>
        Bouquet,

        /// <summary>
        /// 软木。
        /// </summary>
        Cork,

        /// <summary>
        /// 深色木纹。
        /// </summary>
        Walnut,

        /// <summary>
        /// 橡木。
        /// </summary>
        Oak,

        /// <summary>
        /// 中等木纹。
        /// </summary>
        MediumWood,
    }
}

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Perset black and white mode types
    /// </summary>
    public enum BlackWhiteModeType
    {
        Color,
        Auto,
        Gray,
        LightGray,
        InvGray,
        GrayWhite,
        BlackGray,
        BlackWhite,
        Black,
        White,
        Hidden
    }
}

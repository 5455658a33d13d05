namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Perset blip compression types
    /// </summary>
    public enum BlipCompressionType
    {
        Email,
        Screen,
        Print,
        HighQualityPrint,
        None
    }
}

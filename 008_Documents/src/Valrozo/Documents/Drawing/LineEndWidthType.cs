namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Width of end cap
    /// </summary>
    public enum LineEndWidthType
    {
        Small,
        Medium,
        Large
    }
}

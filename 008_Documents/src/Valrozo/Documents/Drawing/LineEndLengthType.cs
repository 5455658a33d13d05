namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Length of end cap
    /// </summary>
    public enum LineEndLengthType
    {
        Small,
        Medium,
        Large
    }
}

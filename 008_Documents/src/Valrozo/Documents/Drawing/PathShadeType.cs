namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Perset path shade types
    /// </summary>
    public enum PathShadeType
    {
        Shape,
        Circle,
        Rectangle
    }
}

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Cap style
    /// </summary>
    public enum LineCapType
    {
        Round,
        Square,
        Flat
    }
}

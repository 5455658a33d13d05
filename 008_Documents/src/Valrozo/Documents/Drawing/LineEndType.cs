namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Type of end cap
    /// </summary>
    public enum LineEndType
    {
        None,
        Triangle,
        Stealth,
        Diamond,
        Oval,
        Arrow
    }
}

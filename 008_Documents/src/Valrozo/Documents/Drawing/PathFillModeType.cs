namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// How to fill the path when the fill of the parent is set to specific gradient
    /// </summary>
    public enum PathFillModeType
    {
        Darken = 4,
        DarkenLess = 5,
        Lighten = 2,
        LightenLess = 3,
        None = 0,
        Norm = 1
    }
}

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Index for colors in a color scheme element
    /// </summary>
    public enum ColorSchemeIndexType
    {
        Dark1,
        Light1,
        Dark2,
        Light2,
        Accent1,
        Accent2,
        Accent3,
        Accent4,
        Accent5,
        Accent6,
        Hyperlink,
        FollowedHyperlink
    }
}

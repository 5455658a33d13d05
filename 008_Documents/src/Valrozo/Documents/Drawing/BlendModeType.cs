namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Represents the blend mode to be used for different pieces of the page
    /// as they get composited
    /// </summary>
    public enum BlendModeType
    {
        Overlay,
        Multiply,
        Screen,
        /// <summary>
        /// Destination color is simply replaced with source 
        /// color wherever source is darker than destination.
        /// </summary>
        Darken,
        /// <summary>
        /// Destination color is simply replaced with source 
        /// color wherever source is lighter than destination.
        /// </summary>
        Lighten
    }
}

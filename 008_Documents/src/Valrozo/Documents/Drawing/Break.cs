namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Represents the element of break.
    /// </summary>
    public class Break : IParagraphElement
    {
        /// <summary>
        /// Gets and sets character properties of break.
        /// </summary>
        public TextCharacterProperties RunProperties { get; set; }
    }
}

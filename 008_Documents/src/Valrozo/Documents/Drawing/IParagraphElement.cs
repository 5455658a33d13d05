namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// A piece of a paragraph: a text run, a line break or a field.
    /// </summary>
    public interface IParagraphElement
    {
    }
}

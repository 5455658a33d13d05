/// <summary>
/// A store of barcode settings kept as text under "Section.Name" keys: the report item's custom
/// properties, the designer's custom properties, or a barcode and its style.
/// </summary>
internal abstract class CustomPropertyStore
{
    /// <summary>
    /// Reads the text stored under the name; false when the store has nothing for it.
    /// </summary>
    internal abstract bool TryGetText(string name, out string value);

    /// <summary>
    /// Stores the text under the name.
    /// </summary>
    internal abstract void SetText(string name, string value);
}

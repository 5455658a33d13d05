/// <summary>
/// Texts of the exceptions that the element layer throws.
/// </summary>
internal static class Messages
{
    public const string InnerXmlNotSupported = "This element does not take inner XML; only null or an empty string may be set.";

    public const string NotImplemented = "This operation is not available on this element.";

    public const string ReadOnlyCollection = "The collection is read-only.";
}

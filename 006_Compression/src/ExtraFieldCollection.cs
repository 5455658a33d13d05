using System.Collections;

/// <summary>
/// The extra fields of a zip entry.
/// </summary>
internal class ExtraFieldCollection : CollectionBase
{
}

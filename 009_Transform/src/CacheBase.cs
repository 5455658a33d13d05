/// <summary>
/// Source of the header and footer pieces that a font table callback writes.
/// </summary>
internal abstract class CacheBase
{
}

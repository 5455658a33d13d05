/// <summary>
/// Adds nothing to UnsupportedTokenFactory and inherits all of its behaviour unchanged.
/// </summary>
internal class DefaultTypeMapper : UnsupportedTokenFactory
{
}

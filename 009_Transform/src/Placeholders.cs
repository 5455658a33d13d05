// Temporary: empty declarations that let the licence code build while the format tree classes of
// the same names are still listed in NotYetBuilt. Deleted once those classes build.
internal struct Operand
{
}

internal abstract class RtfWriterBase2 : ParserBase
{
}

internal abstract class CacheBase
{
}

internal class RtfGroupTracker
{
}

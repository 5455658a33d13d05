/// <summary>
/// Base of the writers that build the format tree (RtfWriter from RTF, TextFormatter from HTML).
/// </summary>
internal abstract class RtfWriterBase2 : ParserBase
{
}

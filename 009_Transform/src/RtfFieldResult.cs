using System.IO;

/// <summary>
/// An input stream that carries an RTF reader already started on it and the mode it found
/// (RtfWriterOptions tests for it, so the reader is reused and the mode detection is not run
/// twice): aml the stream, amm the reader, amn 0 until the stream is taken, e() the mode.
/// </summary>
internal abstract class RtfFieldResult : Stream
{
	internal Stream aml;

	internal RtfReader amm;

	internal int amn;

	internal abstract OutputMode e();
}

using System.IO;

/// <summary>
/// An input stream that carries an RTF reader already started on it and the mode it found
/// (RtfToHtmlConverter tests for it, so the reader is reused and the mode detection is not run
/// twice): Source the stream, Reader the reader, Taken 0 until the stream is taken, GetMode() the
/// mode.
/// </summary>
internal abstract class RtfFieldResult : Stream
{
	internal Stream Source;

	internal RtfReader Reader;

	internal int Taken;

	internal abstract OutputMode GetMode();
}

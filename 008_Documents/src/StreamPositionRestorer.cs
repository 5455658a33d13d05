/*
 * Remembers a stream position and seeks back to it on Dispose. A using block can therefore move
 * the stream freely and have it returned to that position afterwards.
 */
using System;
using System.IO;
namespace Valrozo.Documents.Spreadsheets.Formats {

internal class StreamPositionRestorer : IDisposable
{
	// Fields
	private long savedPosition;
	private Stream targetStream;
	
	// Properties
	public long GetSavedPosition()
	{
		return savedPosition;
	}
	
	private void SetSavedPosition(long value)
	{
		savedPosition = value;
	}
	
	public Stream GetTargetStream()
	{
		return targetStream;
	}
	
	private void SetTargetStream(Stream value)
	{
		targetStream = value;
	}
	
	// Methods
	public StreamPositionRestorer(RecordStreamWriter writer) : this(writer.GetStream())
	{
	}
	/// <summary>
	/// For a range, the saved position is the range's offset rather than the stream's current
	/// position, so disposing seeks to the range's start.
	/// </summary>
	public StreamPositionRestorer(StreamRange range)
	{
		this.SetSavedPosition(range.GetOffset());
		this.SetTargetStream(range.GetStream());
	}
	public StreamPositionRestorer(Stream stream)
	{
		this.SetSavedPosition(stream.Position);
		this.SetTargetStream(stream);
	}
	
	public void Dispose()
	{
		// Seeking from the beginning treats the saved value as an absolute position.
		this.GetTargetStream().Seek(this.GetSavedPosition(), SeekOrigin.Begin);
	}
}
}

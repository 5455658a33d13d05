using System;

/// <summary>
/// Base of stores that are read and written at explicit positions.
/// </summary>
internal abstract class RandomAccessStream : IDisposable
{
	internal abstract int Read(long position, byte[] buffer, int offset, int count);

	internal abstract void Write(long position, byte[] buffer, int offset, int count);

	internal abstract void SetLength(long value);

	internal abstract long Length { get; }

	protected virtual void Close()
	{
	}

	public void Dispose()
	{
		this.Close();
	}
}
